using System;
using System.Globalization;
using Xamarin.Forms;

namespace Skyline.Forms
{
    /// <summary>
    /// Turns true into false and false into true, both ways. A non-bool value throws on the cast.
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
