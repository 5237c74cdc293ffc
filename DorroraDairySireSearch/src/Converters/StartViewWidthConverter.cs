/*
 * Picks a start view width from the main page's width using fixed brackets, ignoring the bound
 * value. The width is 0 when there is no application or main page.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class StartViewWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double screenWidth = Application.Current?.MainPage?.Width ?? 0;

            // The comparisons are strict. Below 330 (but not 0) gives 315, between 330 and 370
            // gives 340, between 370 and 500 gives 365, and above 500 gives 495.
            if (screenWidth < 330 && screenWidth != 0)
            {
                return 315;
            }
            else if (screenWidth > 330 && screenWidth < 370)
            {
                return 340;
            }
            else if (screenWidth > 370 && screenWidth < 500)
            {
                return 365;
            }
            else if (screenWidth > 500)
            {
                return 495;
            }
            else
            {
                // Width 0 and widths of exactly 330, 370 or 500 get 300.
                return 300;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
