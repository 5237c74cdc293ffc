/*
 * Maps a bound bool to a colour for one-way bindings: true gives DorroraColors.Action, while false
 * and null both give DorroraColors.DarkGray, so the two look the same.
 */
using System;
using System.Globalization;
using Dorrora.Style.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Converters
{
    public class BullInDataBoolToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (Equals(value, null))
                return DorroraColors.DarkGray;

            // Any non-null value that is not a bool throws InvalidCastException at this cast.
            var check = (bool)value;

            if (check == true)
            {
                return DorroraColors.Action;
            }
            else
            {
                return DorroraColors.DarkGray;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
