/*
 * Picks a start view font size from the main page's width using fixed brackets, ignoring the bound
 * value. The width is 0 when there is no application or main page.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class StartViewTextSizeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double screenWidth = Application.Current?.MainPage?.Width ?? 0;

            // The comparisons are strict. Below 330 (but not 0) gives 17, between 330 and 370
            // gives 19, between 370 and 500 gives 21, and above 500 gives 25.
            if (screenWidth < 330 && screenWidth != 0)
            {
                return 17;
            }
            else if (screenWidth > 330 && screenWidth < 370)
            {
                return 19;
            }
            else if (screenWidth > 370 && screenWidth < 500)
            {
                return 21;
            }
            else if (screenWidth > 500)
            {
                return 25;
            }
            else
            {
                // Width 0 and widths of exactly 330, 370 or 500 get 17.
                return 17;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
