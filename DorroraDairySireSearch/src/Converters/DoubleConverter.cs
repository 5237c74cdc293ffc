/*
 * Turns bound double values into display text, both for XAML bindings and for direct calls from
 * code. When the value is not a double, the result is the translated "NotApplicable" text. The
 * instance Convert serves bindings. The two static overloads serve code, and the overload with a
 * decimals count leaves the rounding to TraitValueAdjustor.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class DoubleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A double is formatted with the "{0}" pattern in the thread's current culture, so 3.5
            // shows as "3.5" or "3,5" depending on that culture. Null or any other type gives the
            // not-applicable text.
            if (value is double val)
            {
                CultureInfo clonedCulture = (CultureInfo)culture.Clone();
                return string.Format("{0}", val);
            }
            else
                return TranslationHelper.Translate("NotApplicable");
        }

        /// <summary>
        /// Conversion is one-way; writing a value back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        // Allows us to call the conversion directly from XAML C# Extensions file
        public static object Convert(object value)
        {
            if (value is double val)
            {
                return string.Format("{0}", val);
            }
            return TranslationHelper.Translate("NotApplicable");
        }

        // Updated so that we can send a value to reflect the number of decimals to include in our display
        public static object Convert(object value, int numberOfDecimals, bool returnOriginalIfNotDouble = false)
        {
            // Non-double input returns the input itself when returnOriginalIfNotDouble is true,
            // and the not-applicable text otherwise.
            if (value is double val)
            {
                // A null result from the adjustor becomes an empty string.
                return TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(val, numberOfDecimals) ?? "";
            }
            else if (returnOriginalIfNotDouble)
            {
                return value;
            }
            else
            {
                return TranslationHelper.Translate("NotApplicable");
            }
        }
    }
}
