/*
 * Turns a bound bool into a grid row or column size for one-way bindings: true gives one star, so
 * the row takes its share of space, while false or null gives zero and collapses it.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    public class BoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Equals(value, null))
                return new GridLength(0);

            // Any non-null value that is not a bool throws InvalidCastException at this cast.
            var check = (bool)value;

            if (check == true)
            {
                return new GridLength(1, GridUnitType.Star);
            }
            else
            {
                return new GridLength(0);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
