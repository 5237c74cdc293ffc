using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Shared
{
    /// <summary>
    /// XAML markup extension {shared:ImageSource File}: the image of that file name, as the app's
    /// other images are named.
    /// </summary>
    [ContentProperty("Source")]
    public class ImageSourceExtension : IMarkupExtension
    {
        public string Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            return ImageSource.FromFile(Source);
        }
    }
}
