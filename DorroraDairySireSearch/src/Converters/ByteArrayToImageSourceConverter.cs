using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    /// <summary>
    /// Shows image bytes (such as a stored news item's picture) as an ImageSource; null or any
    /// non-byte[] value gives no image.
    /// </summary>
    public class ByteArrayToImageSourceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is byte[] bytes)
            {
                return ImageSource.FromStream(() => new MemoryStream(bytes));
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
