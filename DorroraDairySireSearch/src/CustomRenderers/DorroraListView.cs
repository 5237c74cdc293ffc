/*
 * Adds three bindable properties to the list view: border color, border width and padding. Each
 * one reads and writes through its own BindableProperty, so styles and bindings can set it like
 * any built-in property.
 */
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.CustomRenderers
{
    /// <summary>
    /// A ListView with the border and padding that the app's style sets for it.
    /// </summary>
    public class DorroraListView : ListView
    {
        /// <summary>
        /// With nothing assigned, this holds Color.Default.
        /// </summary>
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create("BorderColor", typeof(Color), typeof(DorroraListView), Color.Default);
        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }

        /// <summary>
        /// The default is written as 0.0, not 0, so it matches the declared double type of the
        /// property.
        /// </summary>
        public static readonly BindableProperty BorderWidthProperty =
            BindableProperty.Create("BorderWidth", typeof(double), typeof(DorroraListView), 0.0);
        public double BorderWidth
        {
            get { return (double)GetValue(BorderWidthProperty); }
            set { SetValue(BorderWidthProperty, value); }
        }

        /// <summary>
        /// Padding is declared on this type with its own bindable property and starts as an
        /// all-zero Thickness.
        /// </summary>
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create("Padding", typeof(Thickness), typeof(DorroraListView), default(Thickness));
        public Thickness Padding
        {
            get { return (Thickness)GetValue(PaddingProperty); }
            set { SetValue(PaddingProperty, value); }
        }
    }
}
