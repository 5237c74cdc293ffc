/*
 * Builds the start page's view tree in code, with a new StartViewModel as its binding context.
 * InitializeComponent lays out a grid of two columns split 45/55: an auto-height top bar, a row
 * whose height is bound to ImageHeight, a fixed 40-unit row, and a star row that holds the
 * navigation list. The bull image spans the two middle rows, and the search-now overlay sits in
 * the right column of the image row. Helper methods build each navigation button and separator,
 * and all styles, images and text are read through GetResource and Translate.
 */
using FFImageLoading.Forms;
using Xamarin.Forms;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;

namespace Dorrora.DairySireSearch.Views
{
    using Style = Xamarin.Forms.Style;

    public partial class StartView : ContentPage
    {
        private ContentPage PageView;
        private StartViewModel vm;
        private DorroraHamburgerMenuButton hamburgerMenu;
        private Image BullCutOut, GreenCutout;
        private Grid NavigationSection;
        private ContentButton BullSearchButton, VIPGeneticsButton, BeefXDairyButton, NewsButton;

        /// <summary>
        /// Every string-path binding on the child views below resolves against vm, which they reach
        /// through the BindingContext they inherit from this page.
        /// </summary>
        private void InitializeComponent()
        {
            PageView = this;
            vm = new StartViewModel();
            BackgroundColor = Color.Transparent;
            BindingContext = vm;

            var mainGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0
            };
            AbsoluteLayout.SetLayoutBounds(mainGrid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(mainGrid, AbsoluteLayoutFlags.All);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            var imageRow = new RowDefinition();
            imageRow.SetBinding(RowDefinition.HeightProperty, "ImageHeight");
            mainGrid.RowDefinitions.Add(imageRow);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.45, GridUnitType.Star) });
            mainGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.55, GridUnitType.Star) });

            // Top bar with menu button and logo
            var topBar = new Grid
            {
                Padding = GetResource<Thickness>("TopBarPadding"),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = GetResource<double>("NavBarMinHeight")
            };
            Grid.SetColumnSpan(topBar, 2);
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });

            hamburgerMenu = new DorroraHamburgerMenuButton();
            topBar.Children.Add(hamburgerMenu);

            var logo = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = GetResource<double>("LogoHeight"),
                Source = GetResource<ImageSource>("DorroraLogoString")
            };
            Grid.SetColumn(logo, 1);
            topBar.Children.Add(logo);
            mainGrid.Children.Add(topBar);

            // Background image
            BullCutOut = new Image
            {
                Aspect = Aspect.AspectFill,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Source = GetResource<ImageSource>("BullSearchImageString")
            };
            Grid.SetRow(BullCutOut, 1);
            Grid.SetColumnSpan(BullCutOut, 2);
            Grid.SetRowSpan(BullCutOut, 2);
            BullCutOut.SetBinding(VisualElement.MinimumHeightRequestProperty, "ImageHeight");
            mainGrid.Children.Add(BullCutOut);

            // "Search now" shortcut
            var searchNowBox = new ViewBox
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(searchNowBox, 1);
            Grid.SetColumn(searchNowBox, 1);
            searchNowBox.SetBinding(VisualElement.WidthProperty, new Binding("GreenCutoutWidth", BindingMode.OneWayToSource));
            var searchNowTap = new TapGestureRecognizer
            {
                CommandParameter = "LandingPage_SearchBullNow",
                NumberOfTapsRequired = 1
            };
            searchNowTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenBullSearchCommand");
            searchNowBox.GestureRecognizers.Add(searchNowTap);

            var searchNowGrid = new Grid();
            GreenCutout = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.End,
                Source = GetResource<ImageSource>("GreenCutoutString"),
                VerticalOptions = LayoutOptions.End
            };
            searchNowGrid.Children.Add(GreenCutout);

            var searchNowStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                Margin = new Thickness(14, 0, 5, 40)
            };
            var searchNowLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                Text = Translate("SearchNow"),
                TextColor = Color.White,
                Style = GetResource<Style>("H5_Label"),
                Margin = new Thickness(0, 0, 0, 1),
                VerticalTextAlignment = TextAlignment.End
            };
            searchNowStack.Children.Add(searchNowLabel);
            var arrow = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.Start,
                Source = GetResource<ImageSource>("ArrowRightWhiteString"),
                WidthRequest = 25
            };
            searchNowStack.Children.Add(arrow);
            searchNowGrid.Children.Add(searchNowStack);
            searchNowBox.SetValue(ViewBox.ContentProperty, searchNowGrid);
            mainGrid.Children.Add(searchNowBox);

            // Navigation section
            NavigationSection = new Grid
            {
                Padding = new Thickness(25, 0),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 400,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(NavigationSection, 3);
            Grid.SetColumnSpan(NavigationSection, 2);
            for (int row = 0; row < 7; row++)
            {
                NavigationSection.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }

            BullSearchButton = CreateNavigationButton(0, "OpenBullSearchCommand", "LandingPage_BullSearch", "BullSearchIconString", "BullSearch");
            NavigationSection.Children.Add(BullSearchButton);

            var vipSeparator = CreateSeparator(1);
            vipSeparator.SetBinding(VisualElement.IsVisibleProperty, "IsVIPGeneticsVisible");
            NavigationSection.Children.Add(vipSeparator);

            VIPGeneticsButton = CreateNavigationButton(2, "OpenVIPGeneticsCommand", "LandingPage_VIPGenetics", "VIPStartPageIconString", "VIPGenetics");
            VIPGeneticsButton.SetBinding(VisualElement.IsVisibleProperty, "IsVIPGeneticsVisible");
            NavigationSection.Children.Add(VIPGeneticsButton);

            NavigationSection.Children.Add(CreateSeparator(3));

            BeefXDairyButton = CreateNavigationButton(4, "OnBeefXDairyTappedCommand", null, "BeefXDairyIconImageString", "BeefXDairyProgram");
            NavigationSection.Children.Add(BeefXDairyButton);

            NavigationSection.Children.Add(CreateSeparator(5));

            NewsButton = CreateNavigationButton(6, "OnNewsTappedCommand", null, "NewsIconImageString", "News");
            NavigationSection.Children.Add(NewsButton);

            mainGrid.Children.Add(NavigationSection);

            var rootLayout = new AbsoluteLayout();
            rootLayout.Children.Add(mainGrid);
            Content = rootLayout;
        }

        /// <summary>
        /// Places the button in the given navigation row and binds its Command to commandPath on
        /// the view model. Its content is a 50x50 icon in an auto column beside a word-wrapped
        /// label that fills the remaining star column.
        /// </summary>
        private static ContentButton CreateNavigationButton(int row, string commandPath, string commandParameter, string iconKey, string textKey)
        {
            var button = new ContentButton
            {
                Padding = new Thickness(10),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(button, row);
            button.SetBinding(ContentButton.CommandProperty, commandPath);
            // A null parameter, as passed for the BeefXDairy and News buttons, leaves
            // CommandParameter unset.
            if (commandParameter != null)
            {
                button.SetValue(ContentButton.CommandParameterProperty, commandParameter);
            }
            // All four buttons bind to the same NavigationRowHeight, so in TwoWay mode a
            // HeightRequest set on any one of them is written back to that shared view-model
            // value.
            button.SetBinding(VisualElement.HeightRequestProperty, new Binding("NavigationRowHeight", BindingMode.TwoWay));

            var grid = new Grid
            {
                ColumnSpacing = 15,
                RowSpacing = 0
            };
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var icon = new Image
            {
                Margin = new Thickness(0, 5),
                Aspect = Aspect.AspectFit,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.Center,
                Source = GetResource<ImageSource>(iconKey),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 50
            };
            grid.Children.Add(icon);

            var label = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                MinimumWidthRequest = 50,
                Style = GetResource<Style>("H6_Label"),
                Text = Translate(textKey),
                TextColor = GetResource<Color>("MediumGray"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(label, 1);
            grid.Children.Add(label);

            button.Content = grid;
            return button;
        }

        private static BoxView CreateSeparator(int row)
        {
            var separator = new BoxView
            {
                BackgroundColor = GetResource<Color>("LightGray"),
                HeightRequest = 2,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(separator, row);
            return separator;
        }

        private static T GetResource<T>(string key)
        {
            var value = Application.Current.Resources[key];
            // Image keys hold file names; XAML's converter makes the ImageSource, so does this.
            if (typeof(T) == typeof(ImageSource) && value is string file)
                return (T)(object)ImageSource.FromFile(file);
            // Any other type is unboxed or cast directly, so the stored value must already be a T;
            // for example, a resource stored as an int but read as a double throws
            // InvalidCastException.
            return (T)value;
        }

        private static string Translate(string key)
        {
            // Calls the markup extension outside XAML with no service provider and casts the
            // result to string.
            return (string)new TranslateExtension { Text = key }.ProvideValue(null);
        }
    }
}
