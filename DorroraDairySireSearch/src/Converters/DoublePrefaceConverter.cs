/*
 * Shows a double as signed text: zero and positive values get a leading plus, and negatives keep
 * their own minus sign. The binding path and the first static overload print the full value. The
 * second static overload hands rounding to a set number of decimals to TraitValueAdjustor and adds
 * the plus to its result.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class DoublePrefaceConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is double val)
            {
                CultureInfo clonedCulture = (CultureInfo)culture.Clone();
                // 4.2 shows as "+4.2" and 0 as "+0", while -4.2 stays "-4.2". The decimal
                // separator comes from the thread's current culture.
                if (val >= 0)
                    return string.Format("+{0}", val);
                return string.Format("{0}", val);
            }
            else
                return TranslationHelper.Translate("NotApplicable");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        // Allows us to call the conversion directly from XAML C# Extensions file
        public static object Convert(object value, bool shouldReturnNA = true)
        {
            // For a non-double value, shouldReturnNA chooses between the translated not-applicable
            // text, which is the default, and an empty string.
            if (value is double val)
            {
                if (val >= 0)
                    return string.Format("+{0}", val);
                return string.Format("{0}", val);
            }
            return shouldReturnNA ? TranslationHelper.Translate("NotApplicable") : string.Empty;
        }

        // Updated so that we can send a value to reflect the number of decimals to include in our display
        public static object Convert(object value, int numberOfDecimals)
        {
            if (value is double val)
            {
                // The plus is put before the adjustor's text for non-negative values. On the
                // negative branch a null result from the adjustor becomes an empty string.
                return (val >= 0) ? "+" + TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(val, numberOfDecimals) : (TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(val, numberOfDecimals) ?? "");
            }
            return TranslationHelper.Translate("NotApplicable");
        }
    }
}
