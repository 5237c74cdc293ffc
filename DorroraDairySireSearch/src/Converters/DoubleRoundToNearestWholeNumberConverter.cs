/*
 * Shows a double rounded to the nearest whole number, with no sign prefix added. Non-double values
 * give the translated "NotApplicable" text. The binding path and the static path produce the same
 * strings.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class DoubleRoundToNearestWholeNumberConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double val)
            {
                CultureInfo clonedCulture = (CultureInfo)culture.Clone();
                // Both sign branches build the same text. Midpoints round away from zero, so 2.5
                // gives "3" and -2.5 gives "-3". The interpolation formats with the thread's
                // current culture.
                if (val >= 0)
                    return $"{Math.Round(val, MidpointRounding.AwayFromZero)}";
                return $"{Math.Round(val, MidpointRounding.AwayFromZero)}";
            }
            else
                return TranslationHelper.Translate("NotApplicable");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        // Allows us to call the conversion directly from XAML C# Extensions file
        public static object Convert(object value)
        {
            if (value is double val)
            {
                if (val >= 0)
                    return $"{Math.Round(val, MidpointRounding.AwayFromZero)}";
                return $"{Math.Round(val, MidpointRounding.AwayFromZero)}";
            }
            return TranslationHelper.Translate("NotApplicable");
        }
    }
}
