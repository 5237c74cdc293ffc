/*
 * Builds the list cell for one navigation menu entry: an icon and a text label laid out side by
 * side in a two-column grid, wrapped in a button whose command and visibility come from the bound
 * entry. Fonts, sizes and colours are read by key, first from this page's resources and then from
 * the application's.
 */
using Dorrora.DairySireSearch.Views.Controls;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views
{
    public partial class MasterView : ContentPage
    {
        private ViewCell CreateNavigationMenuItemCell()
        {
            var image = new Image
            {
                Margin = new Thickness(5.0),
                Aspect = Aspect.AspectFit,
                HeightRequest = 25.0,
                WidthRequest = 25.0,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            // This binding and the ones below resolve against the cell's binding context, so that
            // object needs Image, Text, Command and IsVisible members.
            image.SetBinding(Image.SourceProperty, "Image");

            var label = new Label
            {
                FontFamily = (string)GetStaticResource("Light"),
                FontSize = (double)GetStaticResource("H6"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                MinimumHeightRequest = 50.0,
                MinimumWidthRequest = 50.0,
                TextColor = (Color)GetStaticResource("MediumGray"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Column 1 is the Star column, so the label takes whatever width is left after the
            // auto-sized icon column (25 plus a 5 margin on each side, 35 in all), and long text
            // is cut off at the tail.
            Grid.SetColumn(label, 1);
            label.SetBinding(Label.TextProperty, "Text");

            var grid = new Grid
            {
                ColumnSpacing = 7.5,
                RowSpacing = 0.0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            grid.Children.Add(image);
            grid.Children.Add(label);

            var navigationMenuItemButton = new ContentButton
            {
                StyleId = "navigationMenuItemButton",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsEnabled = false,
                MinimumHeightRequest = 50.0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(navigationMenuItemButton, 2);
            navigationMenuItemButton.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(10.0, 5.0));
            // OneWay, because the cell only reads the entry's command and never writes it back.
            navigationMenuItemButton.SetBinding(ContentButton.CommandProperty, "Command", BindingMode.OneWay);
            navigationMenuItemButton.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");
            navigationMenuItemButton.SetValue(ContentView.ContentProperty, grid);

            return new ViewCell { View = navigationMenuItemButton };
        }

        /// <summary>
        /// Looks in the page's own dictionary first, so a page-level value overrides an app-wide
        /// one with the same key; only a key missing there falls back to the application
        /// dictionary.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }
    }
}
