// Stand-in for the vendor data grid's pager namespace (Syncfusion.SfDataGrid.XForms.DataPager): a
// file of the app imports it but uses nothing from it.
namespace Syncfusion.SfDataGrid.XForms.DataPager
{
    internal static class NamespaceMarker
    {
    }
}
