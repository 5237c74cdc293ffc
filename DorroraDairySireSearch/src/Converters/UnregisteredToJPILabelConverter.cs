/*
 * Chooses which translated label to show from an optional bool: the "URPI" text for true, and the
 * "JPI" text for false or null.
 */
using System;
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class UnregisteredToJPILabelConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null is treated the same as false.
            if (object.Equals(value, null))
            {
                return TranslationHelper.Translate("JPI");
            }
            else
            {
                // A non-null value must be a bool, or the unboxing throws.
                bool temp = (bool)value;
                if (temp)
                {
                    return TranslationHelper.Translate("URPI");
                }
                else
                {
                    return TranslationHelper.Translate("JPI");
                }
                
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
