/*
 * Shows a bound translation key as translated text through TranslationHelper.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    class TranslateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a string or null, because any other type fails the cast.
            return TranslationHelper.Translate((string)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back always yields null.
            return null;
        }
    }
}
