/*
 * Builds the bull attribute view in code: bull information, two status tags, then a ten-row grid
 * of prices, dates, company, casein and herd figures, each row shown or hidden by view-model
 * flags.
 */
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull {
	using Style = Xamarin.Forms.Style;
	[XamlCompilation(XamlCompilationOptions.Compile)]
	[global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Views\\Bull\\BrownSwissGeneralAttributesView.xaml")]
	public partial class BrownSwissGeneralAttributesView : global::Xamarin.Forms.ContentView {
		/// <summary>
		/// Set only in InitializeComponent, so it is null until the constructor has called that
		/// method.
		/// </summary>
		private Grid gridGenAttributes;

		/// <summary>
		/// Builds the view in code: sets a fresh view model, then a header of two status tags above
		/// a ten-row, two-column grid whose rows hide per bull.
		/// </summary>
		private void InitializeComponent() {
			var resources = Application.Current.Resources;

			BindingContext = new BrownSwissGeneralAttributesViewModel();

			var genomicLabel = new Label {
				BackgroundColor = Color.Transparent,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)resources["H5_Label"],
				TextColor = (Color)resources["DarkGray"],
				VerticalTextAlignment = TextAlignment.Center
			};
			genomicLabel.SetBinding(Label.TextProperty, "GenomicOrDaughterProven");

			var genomicFrame = new Frame {
				Margin = new Thickness(0, 0, 0, 0),
				Padding = new Thickness(10, 5),
				BackgroundColor = Color.LightGray,
				HasShadow = false,
				OutlineColor = Color.Transparent,
				Content = genomicLabel
			};

			var polledLabel = new Label {
				BackgroundColor = Color.Transparent,
				HorizontalTextAlignment = TextAlignment.Center,
				Style = (Style)resources["H5_Label"],
				TextColor = (Color)resources["DarkGray"],
				VerticalTextAlignment = TextAlignment.Center
			};
			polledLabel.SetBinding(Label.TextProperty, "Polled");

			var polledFrame = new Frame {
				Padding = new Thickness(10, 5),
				BackgroundColor = Color.LightGray,
				HasShadow = false,
				OutlineColor = Color.Transparent,
				Content = polledLabel
			};
			polledFrame.SetBinding(VisualElement.IsVisibleProperty, "IsPolledVisible");

			var headerStack = new StackLayout {
				Margin = new Thickness(0, 0, 0, 10),
				Orientation = StackOrientation.Horizontal,
				Spacing = 10
			};
			headerStack.Children.Add(genomicFrame);
			headerStack.Children.Add(polledFrame);

			gridGenAttributes = new Grid {
				StyleId = "gridGenAttributes",
				ColumnSpacing = 2,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Start
			};
			for (int row = 0; row < 10; row++)
				gridGenAttributes.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			gridGenAttributes.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			gridGenAttributes.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

			void AddBox(int row, string styleKey, string visibilityPath) {
				var box = new BoxView { Style = (Style)resources[styleKey] };
				if (visibilityPath != null)
					box.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
				gridGenAttributes.Children.Add(box, 0, 2, row, row + 1);
			}

			Label AddTitle(int row, string visibilityPath) {
				var label = new Label { Style = (Style)resources["TraitGridTitleStyle"] };
				if (visibilityPath != null)
					label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
				gridGenAttributes.Children.Add(label, 0, row);
				return label;
			}

			string Translate(string key) {
				return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
			}

			void AddValue(int row, string textPath, string visibilityPath) {
				var label = new Label { Style = (Style)resources["TraitGridValueStyle"] };
				if (visibilityPath != null)
					label.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
				label.SetBinding(Label.TextProperty, textPath);
				gridGenAttributes.Children.Add(label, 1, row);
			}

			AddBox(0, "TraitGridPrimaryBoxStyle", "RetailPriceStringIsVisible");
			AddTitle(0, "RetailPriceStringIsVisible").Text = Translate("Conventional");
			AddValue(0, "RetailPriceString", "RetailPriceStringIsVisible");

			AddBox(1, "TraitGridAlternateBoxStyle", "PriceString501IsVisible");
			AddTitle(1, "PriceString501IsVisible").Text = Translate("FiveZeroOneTM");
			AddValue(1, "PriceString501", "PriceString501IsVisible");

			AddBox(2, "TraitGridPrimaryBoxStyle", "PriceString601IsVisible");
			AddTitle(2, "PriceString601IsVisible").Text = Translate("SixZeroOneTM");
			AddValue(2, "PriceString601", "PriceString601IsVisible");

			AddBox(3, "TraitGridPrimaryBoxStyle", null);
			AddTitle(3, null).Text = Translate("DOB");
			AddValue(3, "DateOfBirth", null);

			AddBox(4, "TraitGridAlternateBoxStyle", null);
			AddTitle(4, null).SetBinding(Label.TextProperty, "CompanyLabelText");
			AddValue(4, "Company", null);

			AddBox(5, "TraitGridPrimaryBoxStyle", null);
			var betaCaseinTitle = AddTitle(5, null);
			betaCaseinTitle.Margin = new Thickness(10, 0, 0, 0);
			betaCaseinTitle.Text = Translate("BetaCasein");
			AddValue(5, "BetaCasein", null);

			AddBox(6, "TraitGridAlternateBoxStyle", null);
			AddTitle(6, null).Text = Translate("KappaCasein");
			AddValue(6, "KappaCasein", null);

			AddBox(7, "TraitGridPrimaryBoxStyle", "IsDaughterProven");
			AddTitle(7, "IsDaughterProven").Text = Translate("NumberOfHerds");
			AddValue(7, "NumberOfHerds", "IsDaughterProven");

			AddBox(8, "TraitGridAlternateBoxStyle", "IsDaughterProven");
			AddTitle(8, "IsDaughterProven").Text = Translate("NumberOfDaughters");
			AddValue(8, "NumberOfDaughters", "IsDaughterProven");

			AddBox(9, "TraitGridPrimaryBoxStyle", "HasRecessivesOrHaplotypes");
			AddTitle(9, "HasRecessivesOrHaplotypes").Text = Translate("RecessivesOrHaplotypes");
			AddValue(9, "PositiveRecessivesOrHaplotypes", "HasRecessivesOrHaplotypes");

			var outerStack = new StackLayout {
				Margin = new Thickness(5, 0),
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.CenterAndExpand
			};
			outerStack.Children.Add(new BullInformationView());
			outerStack.Children.Add(headerStack);
			outerStack.Children.Add(gridGenAttributes);

			Content = outerStack;
		}
	}
}
