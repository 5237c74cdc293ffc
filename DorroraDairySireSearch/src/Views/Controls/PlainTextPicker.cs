using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// A Picker the app's style targets (FontSize, HorizontalTextAlignment).
    /// </summary>
    public class PlainTextPicker : Picker
    {
    }
}
