/*
 * Picks a fixed item width for one-way bindings from the main page's width, and ignores the bound
 * value. It uses the same width bands as CarouselItemHeightConverter, so a missing page (width 0)
 * and widths of exactly 330 or 370 land on the final 300.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    /// <summary>
    /// This is a misnomer and is actually setting the item width of the Rotator list view item at runtime
    /// </summary>
    public class CarouselItemWidthConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parentControlWidth = Xamarin.Forms.Application.Current?.MainPage?.Width;

            double actualWidth = parentControlWidth ?? 0;

            if ((actualWidth < 330) && (actualWidth != 0))
            {
                return 315;
            }
            else if ((actualWidth > 330) && (actualWidth < 370))
            {
                return 340;
            }
            else if ((actualWidth > 370) && (actualWidth < 500))
            {
                // Between 370 and 500, iOS gives 350 from width 414 up and 275 below it; other
                // platforms get 300.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    if (actualWidth >= 414)
                        return 350;
                    return 275;
                }
                return 300;
            }
            else if (actualWidth >= 500)
            {
                // Unlike the height bands, this band ignores the platform: exactly 500 gives 400
                // and anything wider gives 495.
                if (actualWidth > 500)
                {
                    return 495;
                }
                return 400;
            }

            return 300;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
