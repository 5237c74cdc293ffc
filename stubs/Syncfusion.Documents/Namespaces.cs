// Stands in for namespaces that the app's files name in using lines but take nothing from
// (Syncfusion.Pdf.Brushes, Syncfusion.Pdf.Interactive, Syncfusion.OfficeChart,
// Syncfusion.PdfGridConverter, Syncfusion.SfGridConverter.Xamarin): each holds one internal
// marker so that the namespace exists.
namespace Syncfusion.Pdf.Brushes { internal static class NamespaceMarker { } }
namespace Syncfusion.Pdf.Interactive { internal static class NamespaceMarker { } }
namespace Syncfusion.OfficeChart { internal static class NamespaceMarker { } }
namespace Syncfusion.PdfGridConverter { internal static class NamespaceMarker { } }
namespace Syncfusion.SfGridConverter.Xamarin { internal static class NamespaceMarker { } }
