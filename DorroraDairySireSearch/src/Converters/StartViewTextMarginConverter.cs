/*
 * Picks a text margin from the main page's size, ignoring the bound value. The width chooses a
 * bracket, and in the 370 to 500 bracket the height refines the choice. Both sizes are 0 when
 * there is no application or main page.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class StartViewTextMarginConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double screenHeight = Application.Current?.MainPage?.Height ?? 0;
            double screenWidth = Application.Current?.MainPage?.Width ?? 0;

            // Thickness takes left, top, right, bottom. Every branch shifts the text left with a
            // negative left margin, and the bottom margin grows with the width bracket: 5, 10, 15
            // or 22.5, then 25.
            if (screenWidth < 330 && screenWidth != 0)
            {
                return new Thickness(-17.5, 0, 0, 5);
            }
            else if (screenWidth > 330 && screenWidth < 370)
            {
                var height = screenHeight;
                return new Thickness(-10, 0, 0, 10);
            }
            else if (screenWidth > 370 && screenWidth < 500)
            {
                // Heights below 800 get a bottom margin of 15, and taller pages get 22.5. A 414 by
                // 896 page, for example, gets (-10, 0, 0, 22.5).
                if (screenHeight < 800)
                {
                    return new Thickness(-10, 0, 0, 15);
                }
                else
                {
                    return new Thickness(-10, 0, 0, 22.5);
                }
            }
            else if (screenWidth > 500)
            {
                return new Thickness(-10, 0, 0, 25);
            }
            else
            {
                // Width 0 and widths of exactly 330, 370 or 500 get (-10, 0, 0, 10).
                return new Thickness(-10, 0, 0, 10);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
