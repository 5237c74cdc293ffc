/*
 * Picks a row height for one-way bindings from the device idiom first and the platform second, and
 * ignores the bound value; the main page width only matters on iOS phones.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    /// <summary>
    /// This is a misnomer and is actually setting the RowHeight of the Rotator list view at runtime
    /// </summary>
    public class CarouselRowHeightConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var parentControlWidth = Xamarin.Forms.Application.Current?.MainPage?.Width;

            double actualWidth = parentControlWidth ?? 0;
            
            // Idiom wins over platform: any desktop or tablet, whether iOS, Android or UWP, gets
            // 450 before the platform checks run.
            if (Device.Idiom == TargetIdiom.Desktop)
            {
                return 450;
            }
            else if(Device.Idiom == TargetIdiom.Tablet)
            {
                return 450;
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                return 300;
            }

            if (Device.RuntimePlatform == Device.iOS)
            {
                // An iOS phone at width 414 or wider gets 350; a narrower one, or one with no page
                // yet (width 0), gets 300.
                if (actualWidth >= 414)
                {
                    return 350;
                }
                return 300;
            }

            // Default value for other platforms
            return 200;
            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
