/*
 * Shows a double rounded to one decimal place, with a leading plus for zero and positive values,
 * so 1.26 becomes "+1.3" and -1.26 becomes "-1.3". No percent sign is added. Non-double values
 * give the translated "NotApplicable" text, both through bindings and through the static call.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class DoubleRoundToNearestTenthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double val)
            {
                CultureInfo clonedCulture = (CultureInfo)culture.Clone();
                // Math.Round with one digit rounds a midpoint to even, then "0.0" forces exactly
                // one decimal, so 3 shows as "+3.0". The decimal separator comes from the thread's
                // current culture.
                if (val >= 0)
                    return "+" + string.Format("{0:0.0}", Math.Round(val, 1));
                return string.Format("{0:0.0}", Math.Round(val, 1)) ?? "";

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
                    return "+" + string.Format("{0:0.0}", Math.Round(val, 1));
                return string.Format("{0:0.0}", Math.Round(val, 1)) ?? "";
            }
            return TranslationHelper.Translate("NotApplicable");
        }
    }
}
