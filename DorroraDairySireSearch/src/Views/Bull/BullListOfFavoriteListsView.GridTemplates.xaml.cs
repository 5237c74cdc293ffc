/*
 * Builds the visual pieces of the favorite-lists grid in code: a grid style with fixed header and
 * alternate-row colours, and three cell templates for remove, edit and select columns. Each
 * template factory returns a DataTemplate whose lambda runs once per realized cell, producing a
 * padded StackLayout inside a ViewCell. Icons and colours come from FindStaticResource, which
 * checks the page's resources before the application's.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Views.Shared;
using FFImageLoading.Forms;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullListOfFavoriteListsView : ContentPage
    {
        /// <summary>
        /// Only the header and alternate-row colours are overridden; every other grid colour comes
        /// from the base DataGridStyle.
        /// </summary>
        public class AlternateRowsGridStyle : DataGridStyle
        {
            public AlternateRowsGridStyle() : base() { }

            public override Color GetHeaderBackgroundColor()
            {
                return Color.FromHex("#E1E0E0");
            }

            public override Color GetAlternatingRowBackgroundColor()
            {
                return Color.FromHex("#f9f9f9");
            }

        }

        private object FindStaticResource(string key)
        {
            // A key defined on the page takes precedence over one with the same key at application
            // level.
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            // There is no further fallback, so a key must exist in one of the two dictionaries.
            return Application.Current.Resources[key];
        }

        private DataTemplate CreateRemoveCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // The resource is read as a string and converted to an ImageSource through
                // Xamarin.Forms' implicit string conversion.
                var imgRemove = new CachedImage
                {
                    StyleId = "imgRemove",
                    HeightRequest = 35d,
                    WidthRequest = 35d,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Source = (ImageSource)(string)FindStaticResource("GarbageIconString")
                };

                // Padding of 17 on every side around a 35-unit image gives a 69-by-69 cell content
                // area.
                var layout = new StackLayout { Padding = new Thickness(17d) };
                layout.Children.Add(imgRemove);

                return new ViewCell { View = layout };
            });
        }

        private DataTemplate CreateEditCellTemplate()
        {
            return new DataTemplate(() =>
            {
                var imgEdit = new CachedImage
                {
                    StyleId = "imgRemove",
                    HeightRequest = 35d,
                    WidthRequest = 35d,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Source = (ImageSource)(string)FindStaticResource("EditIconString")
                };

                var layout = new StackLayout { Padding = new Thickness(17d) };
                layout.Children.Add(imgEdit);

                return new ViewCell { View = layout };
            });
        }

        private DataTemplate CreateSelectCellTemplate()
        {
            return new DataTemplate(() =>
            {
                // On iOS and UWP the checkbox gets a 10-unit left margin; other platforms get
                // none.
                var selectCheckbox = new SfCheckBox
                {
                    StyleId = "selectCheckbox",
                    CheckedColor = (Color)FindStaticResource("Action"),
                    CornerRadius = 0d,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.UWP
                        ? new Thickness(10, 0, 0, 0)
                        : new Thickness(0, 0, 0, 0)
                };
                // The binding resolves against each row's data item, so that item needs an
                // IsSelected property.
                selectCheckbox.SetBinding(ToggleButton.IsCheckedProperty, "IsSelected");

                var layout = new StackLayout { Padding = new Thickness(17d) };
                layout.Children.Add(selectCheckbox);

                return new ViewCell { View = layout };
            });
        }
    }
}
