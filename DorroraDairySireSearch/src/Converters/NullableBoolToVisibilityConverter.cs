/*
 * Turns an optional bool into a plain bool for one-way visibility bindings.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class NullableBoolToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null gives false and a bool returns itself. Any other type also gives false, so only
            // a true value makes the element visible.
            if (object.Equals(value, null))
            {
                return false;
            }
            else if (value is bool)
            {
                bool temp = (bool)value;
                return temp;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
