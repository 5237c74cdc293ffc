using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// Frames one piece of content (the full-screen background image of the loading and licence
    /// pages); the page sets its width from the main page's width.
    /// </summary>
    public class ViewBox : ContentView
    {
    }
}
