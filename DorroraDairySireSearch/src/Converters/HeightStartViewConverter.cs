/*
 * Ignores the bound value and returns a star-sized grid length chosen by platform: 1.3* on Android
 * and 2* everywhere else.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class HeightStartViewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Star sizes split the leftover space by ratio. Beside a single 1* sibling, this row
            // or column gets 1.3/2.3 of the space on Android and 2/3 elsewhere.
            if (Device.RuntimePlatform == Device.Android)
            {
                return new GridLength(1.3, GridUnitType.Star);
            }
            else
            {
                return new GridLength(2, GridUnitType.Star);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
