/*
 * Builds the bull pedigree layout in code: a new BullPedigreeViewModel becomes the binding
 * context, then a sire card and a dam grid are stacked, with the dam grid holding the maternal
 * grandsire and great-grandsire rows indented 40 and 80 units. The sire, grandsire and
 * great-grandsire cards are ContentButtons bound to tap commands and Has… visibility flags. The
 * static helpers build each card's caption, name and registration labels from application
 * resources.
 */
namespace Dorrora.DairySireSearch.Views.Bull
{
	using Xamarin.Forms;
	using Xamarin.Forms.Xaml;
	using FFImageLoading.Forms;
	using Dorrora.DairySireSearch.ViewModels.Bull;
	using Dorrora.DairySireSearch.Views.Controls;
	using Dorrora.DairySireSearch.Views.Shared;

	public partial class BullPedigreeView : ContentView
	{
		private void InitializeComponent()
		{
			BindingContext = new BullPedigreeViewModel();

			var root = new StackLayout { Spacing = 0d };

			// Sire
			var sireGrid = new Grid();
			sireGrid.SetBinding(VisualElement.IsVisibleProperty, "HasSire");
			sireGrid.Children.Add(new BoxView { Style = (Style)FindAppResource("TraitGridPrimaryBoxStyle") });
			sireGrid.Children.Add(CreateArrowImage("IsSireIconVisible"));
			sireGrid.Children.Add(CreateAncestorStack(
				"Sire",
				CreateNameLabel("SireShortName", "IsSireIconVisible"),
				CreateRegistrationLabel("SireRegistrationNumber"),
				new Thickness(0d)));

			var sireButton = new ContentButton
			{
				HorizontalOptions = LayoutOptions.Center,
				Content = sireGrid
			};
			sireButton.SetBinding(ContentButton.CommandProperty, "SireTapCommand");
			sireButton.SetBinding(VisualElement.IsVisibleProperty, "HasSire");
			root.Children.Add(sireButton);

			// Dam and maternal line
			var damGrid = new Grid();
			damGrid.SetBinding(VisualElement.IsVisibleProperty, "HasDam");
			damGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			damGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			damGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var damBox = new BoxView
			{
				BackgroundColor = (Color)FindAppResource("VeryLightGray"),
				Opacity = 0.5d
			};
			Grid.SetRowSpan(damBox, 1);
			damGrid.Children.Add(damBox);

			var damNameLabel = new Label
			{
				Margin = new Thickness(10d, 0d, 0d, 0d),
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.Start,
				Style = (Style)FindAppResource("H6_Label"),
				TextColor = (Color)FindAppResource("DarkGray"),
				VerticalTextAlignment = TextAlignment.Center
			};
			damNameLabel.SetBinding(Label.TextProperty, "DamName");
			damGrid.Children.Add(CreateAncestorStack(
				"Dam",
				damNameLabel,
				CreateRegistrationLabel("DamRegistrationNumber"),
				new Thickness(0d)));

			// Maternal grandsire
			var mgsGrid = new Grid();
			mgsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mgsGrid.Children.Add(new BoxView { Style = (Style)FindAppResource("TraitGridPrimaryBoxStyle") });
			mgsGrid.Children.Add(CreateArrowImage("IsMGSIconVisible"));
			mgsGrid.Children.Add(CreateAncestorStack(
				"MaternalGrandSire",
				CreateNameLabel("MGSShortName", "IsMGSIconVisible"),
				CreateRegistrationLabel("MGSRegistrationNumber"),
				new Thickness(0d)));

			var mgsButton = new ContentButton
			{
				Margin = new Thickness(40d, 0d, 0d, 0d),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Content = mgsGrid
			};
			Grid.SetRow(mgsButton, 1);
			mgsButton.SetBinding(ContentButton.CommandProperty, "MGSTapCommand");
			mgsButton.SetBinding(VisualElement.IsVisibleProperty, "HasMGS");
			damGrid.Children.Add(mgsButton);

			// Maternal great-grandsire
			var mggsGrid = new Grid();
			mggsGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			mggsGrid.Children.Add(new BoxView
			{
				BackgroundColor = (Color)FindAppResource("VeryLightGray"),
				Opacity = 0.5d
			});
			mggsGrid.Children.Add(CreateArrowImage("IsMGGSIconVisible"));
			mggsGrid.Children.Add(CreateAncestorStack(
				"MaternalGreatGrandSire",
				CreateNameLabel("MGGSShortName", "IsMGGSIconVisible"),
				CreateRegistrationLabel("MGGSRegistrationNumber"),
				new Thickness(0d, 0d, 0d, 10d)));

			var mggsButton = new ContentButton
			{
				Margin = new Thickness(80d, 0d, 0d, 0d),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Content = mggsGrid
			};
			Grid.SetRow(mggsButton, 2);
			mggsButton.SetBinding(ContentButton.CommandProperty, "MGGSTapCommand");
			mggsButton.SetBinding(VisualElement.IsVisibleProperty, "HasMGGS");
			damGrid.Children.Add(mggsButton);

			root.Children.Add(damGrid);

			Content = root;
		}

		private static object FindAppResource(string key)
		{
			return Application.Current.Resources[key];
		}

		private static string Translate(string key)
		{
			// The extension is called directly with a null service provider, so each caption is
			// resolved once while the view is built and does not change afterwards.
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
		}

		private static CachedImage CreateArrowImage(string visibilityPath)
		{
			var image = new CachedImage
			{
				Margin = new Thickness(5d),
				Aspect = Aspect.AspectFit,
				HeightRequest = 25d,
				WidthRequest = 25d,
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				Opacity = 0.5d,
				Source = ImageSource.FromFile("arrow_right_primary.png")
			};
			// The same flag drives the name label's colour in CreateNameLabel, so the arrow and
			// the colour stay in step.
			image.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
			return image;
		}

		private static StackLayout CreateAncestorStack(string captionKey, Label nameLabel, Label registrationLabel, Thickness detailsMargin)
		{
			var captionLabel = new Label
			{
				Margin = new Thickness(5d, 5d, 0d, 0d),
				FontAttributes = FontAttributes.Italic,
				FontSize = Device.GetNamedSize(NamedSize.Micro, typeof(Label)),
				HorizontalOptions = LayoutOptions.Start,
				Style = (Style)FindAppResource("Caption_Label"),
				Text = Translate(captionKey),
				TextColor = (Color)FindAppResource("MediumGray"),
				VerticalTextAlignment = TextAlignment.Center
			};

			// Only the great-grandsire card passes a non-zero margin: 10 units at the bottom,
			// closing the dam grid's last row.
			var details = new StackLayout
			{
				Margin = detailsMargin,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Orientation = StackOrientation.Vertical,
				Spacing = 0d
			};
			details.Children.Add(nameLabel);
			details.Children.Add(registrationLabel);

			var stack = new StackLayout
			{
				Padding = new Thickness(5d),
				HorizontalOptions = LayoutOptions.Start,
				Spacing = 0d
			};
			stack.Children.Add(captionLabel);
			stack.Children.Add(details);
			return stack;
		}

		private static Label CreateNameLabel(string namePath, string inDataPath)
		{
			var label = new Label
			{
				Margin = new Thickness(10d, 0d, 0d, 0d),
				FontAttributes = FontAttributes.Bold,
				HorizontalOptions = LayoutOptions.Start,
				Style = (Style)FindAppResource("H6_Label"),
				VerticalTextAlignment = TextAlignment.Center
			};
			label.SetBinding(Label.TextProperty, namePath);
			// The colour is not a fixed resource; the application converter derives it from the
			// bound in-data flag.
			label.SetBinding(Label.TextColorProperty, new Binding(inDataPath, converter: (IValueConverter)FindAppResource("BullInDataBoolToColorConverter")));
			return label;
		}

		private static Label CreateRegistrationLabel(string registrationPath)
		{
			var label = new Label
			{
				Margin = new Thickness(10d, 0d, 0d, 10d),
				HorizontalOptions = LayoutOptions.Start,
				Opacity = 0.8d,
				Style = (Style)FindAppResource("BodyOne_Label"),
				TextColor = (Color)FindAppResource("MediumGray"),
				VerticalTextAlignment = TextAlignment.Center
			};
			label.SetBinding(Label.TextProperty, registrationPath);
			return label;
		}
	}
}
