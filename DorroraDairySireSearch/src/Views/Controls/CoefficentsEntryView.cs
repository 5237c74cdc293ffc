using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// Holds the FontSize that the app's style sets for this view.
    /// </summary>
    public class CoefficentsEntryView : ContentView
    {
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(CoefficentsEntryView), -1.0);
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }
    }
}
