// Stand-in for the vendor list view assembly's own namespace (Syncfusion.SfListView.XForms): a file
// of the app imports it but uses nothing from it.
namespace Syncfusion.SfListView.XForms
{
    internal static class NamespaceMarker
    {
    }
}
