/*
 * Declares two bindable image sources on a content view, one for the plain state and one for the
 * checked state, both null until set.
 */
using Xamarin.Forms;

namespace Skyline.Forms
{
    /// <summary>
    /// Image-based check box; the app's style sets its unchecked and checked images.
    /// </summary>
    public class Checkbox : ContentView
    {
        /// <summary>
        /// Keyed by nameof, so a XAML setter or binding on Image resolves to this property.
        /// </summary>
        public static readonly BindableProperty ImageProperty = BindableProperty.Create(
            nameof(Image), typeof(ImageSource), typeof(Checkbox), null);

        public static readonly BindableProperty CheckedImageProperty = BindableProperty.Create(
            nameof(CheckedImage), typeof(ImageSource), typeof(Checkbox), null);

        public ImageSource Image
        {
            get { return (ImageSource)GetValue(ImageProperty); }
            set { SetValue(ImageProperty, value); }
        }

        public ImageSource CheckedImage
        {
            get { return (ImageSource)GetValue(CheckedImageProperty); }
            set { SetValue(CheckedImageProperty, value); }
        }
    }
}
