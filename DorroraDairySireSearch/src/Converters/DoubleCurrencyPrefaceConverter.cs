/*
 * Shows a double as whole US dollars, with a leading plus for zero and positive amounts. The en-US
 * culture is fixed, so the device culture never changes the currency sign or the separators. The
 * binding path and the static path format the same way and differ only for non-double input.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class DoubleCurrencyPrefaceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double val)
            {
                CultureInfo cult = CultureInfo.CreateSpecificCulture("en-US");
                // Pattern 1 places the minus sign before the dollar sign, so -1234.5 shows as
                // "-$1,235".
                cult.NumberFormat.CurrencyNegativePattern = 1;
                // The value is rounded half away from zero before C0 formats it without decimals,
                // so 1234.5 becomes "+$1,235" and 0 becomes "+$0". The sign test uses the value
                // before rounding.
                if(val >= 0)
                    return string.Format(cult, "+{0:C0}", Math.Round(val, MidpointRounding.AwayFromZero));
                return string.Format(cult, "{0:C0}", Math.Round(val, MidpointRounding.AwayFromZero));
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
                CultureInfo cult = CultureInfo.CreateSpecificCulture("en-US");
                cult.NumberFormat.CurrencyNegativePattern = 1;
                if (val >= 0)
                    return string.Format(cult, "+{0:C0}", Math.Round(val, MidpointRounding.AwayFromZero));
                return string.Format(cult, "{0:C0}", Math.Round(val, MidpointRounding.AwayFromZero));
            }
            // Unlike the binding path, non-double input here gives an empty string instead of the
            // translated not-applicable text.
            return string.Empty;
        }
    }
}
