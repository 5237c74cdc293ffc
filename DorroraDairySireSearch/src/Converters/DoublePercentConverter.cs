/*
 * Formats a double that already holds a percentage as signed text with one decimal place and a
 * percent sign. The value is not multiplied by 100, so 12.34 shows as "+12.3%". Non-double values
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
    public class DoublePercentConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double val)
            {
                CultureInfo clonedCulture = (CultureInfo)culture.Clone();
                // Math.Round with one digit rounds a midpoint to even, then "0.0" forces exactly
                // one decimal, so 2 gives "+2.0%" and -3.46 gives "-3.5%". Zero counts as
                // non-negative and shows "+0.0%". The decimal separator comes from the thread's
                // current culture.
                if(val >= 0)
                    return $"+{string.Format("{0:0.0}", Math.Round(val, 1))}%";
                return $"{string.Format("{0:0.0}", Math.Round(val, 1))}%";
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
                    return $"+{string.Format("{0:0.0}", Math.Round(val, 1))}%";
                return $"{string.Format("{0:0.0}", Math.Round(val, 1))}%";
            }
            return TranslationHelper.Translate("NotApplicable");
        }
    }
}
