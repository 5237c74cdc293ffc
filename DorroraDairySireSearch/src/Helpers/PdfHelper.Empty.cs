using Xamarin.Essentials;
using Xamarin.Forms;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Dorrora.DairySireSearch.Entities;
using Syncfusion.Pdf.Graphics;
using Syncfusion.PdfGridConverter;
using System.Net.Http;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
    }
}
