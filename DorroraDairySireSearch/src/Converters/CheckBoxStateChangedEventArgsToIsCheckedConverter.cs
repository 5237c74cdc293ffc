/*
 * Unwraps a Syncfusion checkbox StateChangedEventArgs into its IsChecked value for one-way
 * bindings.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Syncfusion.XForms.Buttons;

namespace Dorrora.DairySireSearch.Converters
{
    public class CheckBoxStateChangedEventArgsToIsCheckedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as-cast gives null for any other type, so the value must be a
            // StateChangedEventArgs or the next line throws NullReferenceException.
            var args = value as StateChangedEventArgs;
            return args.IsChecked;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("Only one way bindings are supported with this converter");
        }
    }
}
