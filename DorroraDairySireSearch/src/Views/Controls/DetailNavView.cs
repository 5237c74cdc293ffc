using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// A Frame the app's style targets; it adds the BorderWidth that style sets.
    /// </summary>
    public class DetailNavView : Frame
    {
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create("BorderWidth", typeof(double), typeof(DetailNavView), 0.0);
        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }
    }
}
