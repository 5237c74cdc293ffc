using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// A view the app's style targets (BackgroundColor).
    /// </summary>
    public class RangeOptionFilterViewSlim : ContentView
    {
    }
}
