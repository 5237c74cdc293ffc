/*
 * Builds in code the view for one templated item: a single-cell grid that stacks a rounded image
 * frame and a rounded label frame of the same 150x50 size. The image binds to ImageString and the
 * label to DisplayName on the item's binding context. Application Resources must already hold
 * Color values under "Background" and "Highlight" before this runs.
 */
using Xamarin.Forms;

namespace Dorrora.DairySireSearch
{
	public partial class App : Application
	{
		internal object LoadDataTemplate()
		{
			// Neither frame is given a row or column, so both sit in cell 0,0 and overlap, with
			// the later-added label frame drawn on top; the bottom padding of 15 spaces
			// consecutive items.
			var grid = new Grid
			{
				Padding = new Thickness(0, 0, 0, 15),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				RowSpacing = 0
			};

			var imageFrame = new Frame
			{
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				BackgroundColor = (Color)Resources["Background"],
				CornerRadius = 25,
				HeightRequest = 50,
				HorizontalOptions = LayoutOptions.Center,
				IsClippedToBounds = true,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 150
			};

			var image = new Image
			{
				Margin = new Thickness(0, 0, 0, 0),
				Aspect = Aspect.AspectFit,
				HeightRequest = 50,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 150
			};
			image.SetBinding(Image.SourceProperty, new Binding("ImageString", BindingMode.OneWay));

			imageFrame.Content = image;
			grid.Children.Add(imageFrame);

			var labelFrame = new Frame
			{
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				BackgroundColor = Color.Transparent,
				CornerRadius = 25,
				HeightRequest = 50,
				HorizontalOptions = LayoutOptions.Center,
				IsClippedToBounds = true,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 150
			};

			var label = new Label
			{
				Margin = new Thickness(10),
				BackgroundColor = Color.Transparent,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.Center,
				HorizontalTextAlignment = TextAlignment.Center,
				IsVisible = false,
				TextColor = (Color)Resources["Highlight"],
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			label.SetBinding(Label.TextProperty, new Binding("DisplayName", BindingMode.OneWay));

			labelFrame.Content = label;
			grid.Children.Add(labelFrame);

			return grid;
		}
	}
}
