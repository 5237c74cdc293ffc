/*
 * Returns a news item height derived from the main page's size, ignoring the bound value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class ScreenHeightToNewsItemHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The main page's Width, not its Height, is read, with 210 used when there is no
            // application or main page. The result is 70% of that: width 400 gives 280, and the
            // fallback gives 147.
            double height = Application.Current?.MainPage?.Width ?? 210;

            height *= .7;
            return height;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
