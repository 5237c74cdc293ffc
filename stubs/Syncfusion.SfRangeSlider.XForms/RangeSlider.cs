// Stand-in for the vendor range slider assembly (Syncfusion.SfRangeSlider.XForms). The app imports
// this namespace and names its assembly in XAML, but uses no slider member, so it holds nothing.
namespace Syncfusion.SfRangeSlider.XForms
{
    internal static class NamespaceMarker
    {
    }
}
