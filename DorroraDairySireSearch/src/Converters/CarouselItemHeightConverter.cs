/*
 * Picks a fixed item height for one-way bindings from the main page's width and the platform, and
 * ignores the bound value. The width bands are open at 330 and 370, so those exact widths fall
 * through to the final 255. A width of 0, when there is no page yet, also gives 255.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    /// <summary>
    /// This is a misnomer and is actually setting the RowHeight of the Rotator list view item at runtime
    /// </summary>
    public class CarouselItemHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parentControlWidth = Xamarin.Forms.Application.Current?.MainPage?.Width;

            double actualWidth = parentControlWidth ?? 0;

            if ((actualWidth < 330) && (actualWidth != 0))
            {
                return 175;
            }
            else if ((actualWidth > 330) && (actualWidth < 370))
            {
                return 255;
            }
            else if ((actualWidth > 370) && (actualWidth < 500))
            {
                // For widths between 370 and 500, iOS splits at 414: a width of 375 gives 250 and
                // 414 gives 310, while other platforms get 300.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    if (actualWidth >= 414)
                        return 310;
                    return 250;
                }
                return 300;
            }
            else if (actualWidth >= 500)
            {
                if (Device.RuntimePlatform == Device.iOS)
                {
                    return 450;
                }

                // Off iOS, only a width of exactly 500 reaches 350; 501 and up gives 450.
                if (actualWidth > 500)
                {
                    return 450;
                }
                return 350;
            }
            
            return 255;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
