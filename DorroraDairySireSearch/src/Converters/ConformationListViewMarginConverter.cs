/*
 * Returns a list view margin chosen only by platform, and ignores the bound value: iOS and Android
 * get a top margin of 40, UWP a top margin of 56, and any other platform 30 on every side.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    public class ConformationListViewMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
            {
                return new Thickness(0, 40, 0, 0);
            }
            else if (Device.RuntimePlatform == Device.UWP)
            {
                return new Thickness(0, 56, 0, 0);
            }
            // Other platforms get a uniform margin rather than a top-only one.
            return new Thickness(30);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
