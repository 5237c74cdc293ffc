/*
 * Gives list rows alternating background colors, based on each item's position in a Syncfusion
 * SfListView.
 */
using System;
using System.Globalization;
using Xamarin.Forms;
using Syncfusion.ListView.XForms;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class IndexToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The ConverterParameter must be the SfListView itself. The bound value is the row's
            // item, and its position is found among the view's displayed items.
            SfListView sfListView = parameter as SfListView;
            var index = sfListView.DataSource.DisplayItems.IndexOf(value);
            // Even positions (0, 2, 4) get #E9E9E9 and odd positions get #F2F2F2. An item that is
            // not found gives -1, and -1 % 2 is -1 in C#, so it takes the odd color.
            if (index % 2 == 0)
            {
                return Color.FromHex("#E9E9E9");
            }
            else
            {
                return Color.FromHex("#F2F2F2");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
