/*
 * Builds a menu-entry cell in code: a button holding a grid with an icon, a wrapping label and a
 * right arrow. The icon, label text and button command are bound by name to the item the cell
 * shows, so that item must expose Image, Text and Command. Label styling comes from
 * FindStaticResource, which checks the view's own resources before the application's.
 */
using Dorrora.DairySireSearch.Views.Controls;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views
{
    public partial class MasterView
    {
        /// <summary>
        /// Returns the ViewCell typed as object, so callers must cast it back before using it as a
        /// cell.
        /// </summary>
        private object CreateMenuItemCell()
        {
            var settingsButton = new ContentButton
            {
                StyleId = "SettingsButton",
                Padding = new Thickness(10, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsEnabled = false,
                MinimumHeightRequest = 50,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(settingsButton, 10);
            settingsButton.SetBinding(ContentButton.CommandProperty, new Binding("Command", BindingMode.TwoWay));

            var grid = new Grid
            {
                ColumnSpacing = 7.5,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            // Column 0 fits the icon (25 units plus a 5-unit margin on each side, 35 in all);
            // column 1 takes the remaining width.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var icon = new Image
            {
                Margin = new Thickness(5),
                Aspect = Aspect.AspectFit,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25
            };
            icon.SetBinding(Image.SourceProperty, new Binding("Image"));
            grid.Children.Add(icon);

            var label = new Label
            {
                FontFamily = (string)FindStaticResource("Light"),
                FontSize = (double)FindStaticResource("H6"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                MinimumHeightRequest = 50,
                MinimumWidthRequest = 50,
                TextColor = (Color)FindStaticResource("MediumGray"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(label, 1);
            label.SetBinding(Label.TextProperty, new Binding("Text"));
            grid.Children.Add(label);

            var arrow = new Image
            {
                Margin = new Thickness(5, 5, 0, 5),
                Aspect = Aspect.AspectFit,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.End,
                Source = ImageSource.FromFile("arrow_right_primary.png"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25
            };
            // The arrow shares column 1 with the label, but its End alignment places it at the
            // right edge.
            Grid.SetColumn(arrow, 1);
            grid.Children.Add(arrow);

            settingsButton.Content = grid;

            return new ViewCell { View = settingsButton };
        }

        /// <summary>
        /// Checking the view's own dictionary first lets a local entry override an application
        /// entry with the same key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // This is reached when the view has no dictionary or lacks the key.
            return Application.Current.Resources[key];
        }
    }
}
