// Stand-in for the vendor rotator's control namespace (Syncfusion.SfRotator.XForms.Control): a file
// of the app imports it but uses nothing from it.
namespace Syncfusion.SfRotator.XForms.Control
{
    internal static class NamespaceMarker
    {
    }
}
