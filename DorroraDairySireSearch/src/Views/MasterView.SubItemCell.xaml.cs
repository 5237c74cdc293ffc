/*
 * Builds, in code, a list cell for a navigation sub-item: a 25x25 image and a word-wrapping label
 * side by side in a grid, placed inside an indented ContentButton whose command comes from the
 * bound item. FindResource supplies the label's font, size and color by key, and each value is
 * cast straight to the type the label needs, so each key must exist and hold that type when a cell
 * is created.
 */
using Dorrora.DairySireSearch.Views.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views {
	public partial class MasterView : ContentPage {
		/// <summary>
		/// Looks in the page's own resources first, so a page entry overrides an application entry
		/// with the same key.
		/// </summary>
		private object FindResource(string key) {
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}

		private ViewCell CreateNavigationMenuSubItemCell() {
			var image = new Image {
				Margin = new Thickness(5),
				Aspect = Aspect.AspectFit,
				HeightRequest = 25,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 25
			};
			// Bindings resolve against the cell's binding context, so each item needs Image, Text
			// and Command properties.
			image.SetBinding(Image.SourceProperty, "Image");

			var label = new Label {
				FontFamily = (string)FindResource("Light"),
				FontSize = (double)FindResource("H6"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.WordWrap,
				MinimumHeightRequest = 50,
				MinimumWidthRequest = 50,
				TextColor = (Color)FindResource("MediumGray"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			// Column 1 is the star-sized column, so the label gets whatever width the auto-sized
			// image column leaves.
			Grid.SetColumn(label, 1);
			label.SetBinding(Label.TextProperty, "Text");

			var grid = new Grid {
				ColumnSpacing = 7.5,
				RowSpacing = 0,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.Children.Add(image);
			grid.Children.Add(label);

			var navigationMenuSubItemButton = new ContentButton {
				StyleId = "navigationMenuSubItemButton",
				Margin = new Thickness(30, 0, 0, 0),
				Padding = new Thickness(10, 5),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				IsEnabled = false,
				MinimumHeightRequest = 50,
				VerticalOptions = LayoutOptions.CenterAndExpand
			};
			Grid.SetRow(navigationMenuSubItemButton, 3);
			navigationMenuSubItemButton.SetBinding(ContentButton.CommandProperty, new Binding("Command", BindingMode.TwoWay));
			navigationMenuSubItemButton.Content = grid;

			return new ViewCell { View = navigationMenuSubItemButton };
		}
	}
}
