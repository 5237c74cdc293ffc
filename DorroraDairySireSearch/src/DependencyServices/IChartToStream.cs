/*
 * Declares a platform service that renders a Syncfusion chart into a stream asynchronously.
 */
using System.IO;
using System.Threading.Tasks;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IChartToStream
    {
        Task<Stream> GetStream(SfChart chart);
    }
}
