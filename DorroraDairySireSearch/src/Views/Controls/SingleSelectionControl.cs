/*
 * Declares bindable properties for the font size and the three top-line text alignments that the
 * app's style applies to this control. Each CLR property only forwards to GetValue and SetValue,
 * so values from a style, a binding or code are all stored through the bindable property.
 */
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// Holds the FontSize and the alignments of the three top lines that the app's style sets for
    /// this control.
    /// </summary>
    public class SingleSelectionControl : ContentView
    {
        /// <summary>
        /// The value stays -1.0 until a style or binding supplies a size.
        /// </summary>
        public static readonly BindableProperty FontSizeProperty =
            BindableProperty.Create("FontSize", typeof(double), typeof(SingleSelectionControl), -1.0);
        public double FontSize
        {
            get { return (double)GetValue(FontSizeProperty); }
            set { SetValue(FontSizeProperty, value); }
        }

        /// <summary>
        /// XAML finds this field by the property name plus the Property suffix, so the registered
        /// string and both names have to stay in step.
        /// </summary>
        public static readonly BindableProperty Top_1_HorizontalTextAlignmentProperty =
            BindableProperty.Create("Top_1_HorizontalTextAlignment", typeof(TextAlignment), typeof(SingleSelectionControl), TextAlignment.Start);
        public TextAlignment Top_1_HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(Top_1_HorizontalTextAlignmentProperty); }
            set { SetValue(Top_1_HorizontalTextAlignmentProperty, value); }
        }

        /// <summary>
        /// Defaults to Start, the same as the first and third alignments.
        /// </summary>
        public static readonly BindableProperty Top_2_HorizontalTextAlignmentProperty =
            BindableProperty.Create("Top_2_HorizontalTextAlignment", typeof(TextAlignment), typeof(SingleSelectionControl), TextAlignment.Start);
        public TextAlignment Top_2_HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(Top_2_HorizontalTextAlignmentProperty); }
            set { SetValue(Top_2_HorizontalTextAlignmentProperty, value); }
        }

        /// <summary>
        /// No binding mode is given, so bindings on it are OneWay.
        /// </summary>
        public static readonly BindableProperty Top_3_HorizontalTextAlignmentProperty =
            BindableProperty.Create("Top_3_HorizontalTextAlignment", typeof(TextAlignment), typeof(SingleSelectionControl), TextAlignment.Start);
        public TextAlignment Top_3_HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(Top_3_HorizontalTextAlignmentProperty); }
            set { SetValue(Top_3_HorizontalTextAlignmentProperty, value); }
        }
    }
}
