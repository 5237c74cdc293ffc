/*
 * Sizes a box view from the main page's width at the moment of conversion, using fixed width
 * brackets and ignoring the bound value.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class StartViewBoxViewWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The width is 0 when there is no application or main page, and 0 is treated as
            // unknown.
            double screenWidth = Application.Current?.MainPage?.Width ?? 0;

            // The comparisons are strict. Below 330 (but not 0) gives 236.25, between 330 and 370
            // gives 255, between 370 and 500 gives 273.75, and above 500 gives 371.25. A width of
            // 360, for example, gives 255.
            if (screenWidth < 330 && screenWidth != 0)
            {
                return 236.25;
            }
            else if (screenWidth > 330 && screenWidth < 370)
            {
                return 255;
            }
            else if (screenWidth > 370 && screenWidth < 500)
            {
                return 273.75;
            }
            else if (screenWidth > 500)
            {
                //iPad is set to 371.25
                return 371.25;
            }
            else
            {
                // Reached for width 0 and for widths of exactly 330, 370 or 500, all of which give
                // 225.
                return 225;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
