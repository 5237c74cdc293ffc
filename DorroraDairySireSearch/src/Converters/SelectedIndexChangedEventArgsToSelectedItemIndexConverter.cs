/*
 * Turns a Syncfusion rotator's selection-changed event arguments into the index the rotator now
 * has selected.
 */
using System;
using System.Globalization;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{public class SelectedIndexChangedEventArgsToSelectedItemIndexConverter : IValueConverter

{
    /// <summary>
    /// The value must be SelectedIndexChangedEventArgs. The index is read from the sending
    /// rotator's SelectedIndex property.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var args = value as SelectedIndexChangedEventArgs;
        return args.Rotator.SelectedIndex;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
}
