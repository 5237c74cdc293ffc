/*
 * Combines a bound flag with the app-wide ApplicationContext.IsNewsDisabled switch to decide
 * whether news content shows.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class NewsVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // While news is enabled, a bool value passes through unchanged, whether true or false.
            if (value != null && value is bool)
            {
                // If News is disabled = hidden
                if (!ApplicationContext.IsNewsDisabled)
                {
                    return (bool)value;
                }
            }
            // This line is reached in two cases. When news is disabled it returns false whatever
            // the value. When news is enabled but the value is null or not a bool, it returns
            // true.
            return !ApplicationContext.IsNewsDisabled;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
