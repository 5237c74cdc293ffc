using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// Holds the BarBackgroundColor that the app's style sets for this control.
    /// </summary>
    public class EffectiveEditorUserControl : ContentView
    {
        public static readonly BindableProperty BarBackgroundColorProperty =
            BindableProperty.Create("BarBackgroundColor", typeof(Color), typeof(EffectiveEditorUserControl), Color.Default);
        public Color BarBackgroundColor
        {
            get { return (Color)GetValue(BarBackgroundColorProperty); }
            set { SetValue(BarBackgroundColorProperty, value); }
        }
    }
}
