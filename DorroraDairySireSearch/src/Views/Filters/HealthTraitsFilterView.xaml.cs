/*
 * Builds a health-trait filter page in code: a top bar with back and menu buttons and a logo, a
 * scrolling area with a header and three filter lists split by two section banners, and a bottom
 * bar with reset and done buttons. The page creates its own HealthTraitsFilterViewModel as binding
 * context, so every command, list source and list height is a binding path resolved against that
 * view model. Each list's grid row, height and minimum height are bound to one shared view model
 * property, so row and list resize together. Colors, sizes, styles, images and the item template
 * come from application resources through FromResources, and visible text comes through Translate.
 */
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    using Style = Xamarin.Forms.Style;
    public partial class HealthTraitsFilterView : ContentPage
    {
        /// <summary>
        /// These controls are assigned while the bar and filter builders run, so they stay null
        /// until the constructor has called InitializeComponent.
        /// </summary>
        private ContentButton btnBack, resetButton;
        private DorroraHamburgerMenuButton hamburgerMenu;
        /// <summary>
        /// The three lists end up in rows 2, 4 and 6 of the filter grid, each placed and bound by
        /// ConfigureFilterList.
        /// </summary>
        private Skyline.Forms.StackLayoutList listView, additionalListView, CDNListView;

        public HealthTraitsFilterView()
        {
            // The hosting NavigationPage's bar is hidden because the page draws its own top bar
            // with a back button bound to the view model.
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        /// <summary>
        /// The view model is set as binding context here, and child controls inherit it once the
        /// root grid becomes Content. The top bar stays in the default row 0, the filter frame sets
        /// row 1 itself and the bottom bar sets row 3, so each builder owns its own placement.
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = FromResources<Color>("White");
            BindingContext = new HealthTraitsFilterViewModel();

            var rootGrid = new Grid();
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            rootGrid.Children.Add(CreateTopBar());
            rootGrid.Children.Add(CreateFilterArea());
            rootGrid.Children.Add(CreateBottomBar());

            Content = rootGrid;
        }

        /// <summary>
        /// Star, Auto, Star columns give the two outer columns equal shares of the spare width, so
        /// the logo in the middle Auto column sits centered while the back and menu buttons share
        /// the left column.
        /// </summary>
        private View CreateTopBar()
        {
            var topBar = new Grid
            {
                Padding = FromResources<Thickness>("TopBarPadding"),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = FromResources<double>("NavBarMinHeight")
            };
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            // Zero spacing keeps the back and menu buttons side by side; both Auto columns take
            // exactly their content width.
            var navigationGrid = new Grid { ColumnSpacing = 0 };
            navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            navigationGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            btnBack = new ContentButton
            {
                Margin = new Thickness(0, 3.5),
                HeightRequest = FromResources<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.Start,
                Content = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = FromResources<double>("BackIconHeight"),
                    Source = FromResources<ImageSource>("ArrowLeftString")
                }
            };
            // The command resolves against the page's view model through the inherited binding
            // context, not against the button itself.
            btnBack.SetBinding(ContentButton.CommandProperty, "OnBackClickedCommand");
            navigationGrid.Children.Add(btnBack);

            hamburgerMenu = new DorroraHamburgerMenuButton();
            // The menu button goes in column 1, right of the back button in column 0.
            Grid.SetColumn(hamburgerMenu, 1);
            navigationGrid.Children.Add(hamburgerMenu);

            topBar.Children.Add(navigationGrid);

            var logo = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = FromResources<double>("LogoHeight"),
                Source = FromResources<ImageSource>("DorroraLogoString")
            };
            Grid.SetColumn(logo, 1);
            topBar.Children.Add(logo);

            return topBar;
        }

        /// <summary>
        /// The filter grid has eight rows in order: header, eye icon, list, banner, list, banner,
        /// list, and a 15-unit bottom spacer. Its columns are 65, star, 65 and 35 units wide, so
        /// 165 units are fixed and the star column takes the rest.
        /// </summary>
        private View CreateFilterArea()
        {
            var filterGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // List rows take a bound height instead of Auto; ConfigureFilterList binds the list's
            // own height to the same path, so row and list stay equal.
            filterGrid.RowDefinitions.Add(CreateBoundRow("MinMaxFilterListHeight"));
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            filterGrid.RowDefinitions.Add(CreateBoundRow("AdditionalMinMaxFilterListHeight"));
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            filterGrid.RowDefinitions.Add(CreateBoundRow("CDNMinMaxFilterListHeight"));
            filterGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(15) });
            // Only the eye icon uses a single column, the 35-unit last one; header, banners and
            // lists all span the four columns.
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
            filterGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });

            var filterByLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Style = FromResources<Style>("H5_Label"),
                Text = Translate("FilterBullsBy"),
                TextColor = FromResources<Color>("White"),
                VerticalTextAlignment = TextAlignment.Center
            };
            var healthFilterLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                Style = FromResources<Style>("H5_Label"),
                Text = Translate("HealthFilter"),
                TextColor = Color.White,
                VerticalTextAlignment = TextAlignment.Center
            };
            // Two translated labels stack vertically with no spacing beside the 50 by 50 icon
            // added in headerContent.
            var headerText = new StackLayout
            {
                Margin = new Thickness(5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                Spacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Children = { filterByLabel, healthFilterLabel }
            };
            var headerContent = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                Children =
                {
                    new CachedImage
                    {
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 50,
                        Source = FromResources<ImageSource>("HealthIconString"),
                        WidthRequest = 50
                    },
                    headerText
                }
            };
            var header = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Children =
                {
                    new Frame
                    {
                        // The 10-unit bottom margin separates the colored header band from the eye
                        // icon row below.
                        Margin = new Thickness(0, 0, 0, 10),
                        Padding = new Thickness(10, 0),
                        BackgroundColor = FromResources<Color>("DairyHealth"),
                        CornerRadius = 0,
                        HasShadow = false,
                        OutlineColor = Color.Transparent,
                        Content = headerContent
                    }
                }
            };
            // Spanning all four columns lets the colored header band cover the full width of the
            // grid.
            Grid.SetRow(header, 0);
            Grid.SetColumnSpan(header, 4);
            filterGrid.Children.Add(header);

            var eyeIconLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Children =
                {
                    new CachedImage
                    {
                        // The -15 bottom margin reduces the room the 20-unit icon claims from its
                        // Auto row by 15 units.
                        Margin = new Thickness(0, 0, 15, -15),
                        Aspect = Aspect.AspectFit,
                        HeightRequest = 20,
                        HorizontalOptions = LayoutOptions.End,
                        Source = FromResources<ImageSource>("EyeIconString"),
                        WidthRequest = 20
                    }
                }
            };
            // Row 1, column 3 puts the icon at the right edge, above the first list.
            Grid.SetRow(eyeIconLayout, 1);
            Grid.SetColumn(eyeIconLayout, 3);
            filterGrid.Children.Add(eyeIconLayout);

            listView = new Skyline.Forms.StackLayoutList();
            // The three lists are set up the same way apart from row, items path and height path;
            // this one sits in row 2, takes items from MinMaxFilters and its height from
            // MinMaxFilterListHeight.
            ConfigureFilterList(listView, 2, "MinMaxFilters", "MinMaxFilterListHeight");
            filterGrid.Children.Add(listView);

            // The banner in row 3 separates the first list from the additional list in row 4.
            filterGrid.Children.Add(CreateSectionFrame(3, "AdditionalHealthTraits"));

            additionalListView = new Skyline.Forms.StackLayoutList();
            ConfigureFilterList(additionalListView, 4, "AdditionalMinMaxFilters", "AdditionalMinMaxFilterListHeight");
            filterGrid.Children.Add(additionalListView);

            // The banner in row 5 separates the additional list from the list in row 6.
            filterGrid.Children.Add(CreateSectionFrame(5, "CDNFunctionalTraits"));

            CDNListView = new Skyline.Forms.StackLayoutList();
            ConfigureFilterList(CDNListView, 6, "CDNMinMaxFilters", "CDNMinMaxFilterListHeight");
            filterGrid.Children.Add(CDNListView);

            // The ScrollView lets the grid grow taller than the screen; the bound list heights add
            // directly to the scrollable height.
            var scrollView = new ScrollView
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = filterGrid
            };

            var filterFrame = new Frame
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                CornerRadius = 0,
                HasShadow = false,
                OutlineColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = scrollView
            };
            // The frame sets its own root row, 1.
            Grid.SetRow(filterFrame, 1);

            return filterFrame;
        }

        private View CreateBottomBar()
        {
            var bottomBar = new Grid
            {
                Padding = FromResources<Thickness>("BottomBarPadding"),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = FromResources<double>("NavBarMinHeight")
            };
            // Row 3 is the last root row.
            Grid.SetRow(bottomBar, 3);
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            resetButton = new ContentButton
            {
                Margin = new Thickness(5, 3.5),
                HeightRequest = FromResources<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Content = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 35,
                    Source = FromResources<ImageSource>("ResetAllPrimaryString"),
                    WidthRequest = 35
                }
            };
            Grid.SetColumn(resetButton, 0);
            // The reset button triggers the view model's OnRemoveAllClickedCommand.
            resetButton.SetBinding(ContentButton.CommandProperty, "OnRemoveAllClickedCommand");
            bottomBar.Children.Add(resetButton);

            var doneButton = new ContentButton
            {
                Margin = new Thickness(0, 3.5, 5, 3.5),
                HeightRequest = FromResources<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Content = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Spacing = 0,
                    VerticalOptions = LayoutOptions.Center,
                    Children =
                    {
                        new CachedImage
                        {
                            Aspect = Aspect.AspectFit,
                            HeightRequest = 35,
                            Source = FromResources<ImageSource>("DonePrimaryString"),
                            WidthRequest = 35
                        }
                    }
                }
            };
            Grid.SetColumn(doneButton, 2);
            // The done button triggers the view model's OnDoneClickedCommand.
            doneButton.SetBinding(ContentButton.CommandProperty, "OnDoneClickedCommand");
            bottomBar.Children.Add(doneButton);

            return bottomBar;
        }

        /// <summary>
        /// Returns a row whose Height follows the named view model property, so the row resizes
        /// whenever that value changes.
        /// </summary>
        private static RowDefinition CreateBoundRow(string heightPath)
        {
            var row = new RowDefinition();
            row.SetBinding(RowDefinition.HeightProperty, heightPath);
            return row;
        }

        /// <summary>
        /// Places a list in the given filter-grid row across all four columns and binds both its
        /// HeightRequest and MinimumHeightRequest to heightPath. Binding the minimum as well keeps
        /// layout from squeezing the list below the height the view model asks for. For example,
        /// the call for row 4 reads items from AdditionalMinMaxFilters and height from
        /// AdditionalMinMaxFilterListHeight, the same path its row got from CreateBoundRow.
        /// </summary>
        private static void ConfigureFilterList(Skyline.Forms.StackLayoutList list, int row, string itemsPath, string heightPath)
        {
            Grid.SetRow(list, row);
            Grid.SetColumnSpan(list, 4);
            list.Margin = new Thickness(20, 0, 5, 10);
            list.SetBinding(VisualElement.HeightRequestProperty, heightPath);
            list.HorizontalOptions = LayoutOptions.FillAndExpand;
            // All three lists render their items with the same resource template, so a change to
            // it affects every list.
            list.ItemTemplate = FromResources<DataTemplate>("MinMaxFilterDataTemplate");
            list.SetBinding(Skyline.Forms.StackLayoutList.ItemsSourceProperty, itemsPath);
            list.SetBinding(VisualElement.MinimumHeightRequestProperty, heightPath);
            list.VerticalOptions = LayoutOptions.FillAndExpand;
        }

        /// <summary>
        /// Builds a full-width colored banner with a translated title and places it in the given
        /// row; it is used for rows 3 and 5.
        /// </summary>
        private static View CreateSectionFrame(int row, string titleKey)
        {
            var frame = new Frame
            {
                Margin = new Thickness(0, 10, 0, 10),
                Padding = new Thickness(10, 0),
                BackgroundColor = FromResources<Color>("DairyHealth"),
                CornerRadius = 0,
                HasShadow = false,
                OutlineColor = Color.Transparent,
                Content = new Label
                {
                    Margin = new Thickness(10, 15, 10, 15),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Style = FromResources<Style>("H5_Label"),
                    Text = Translate(titleKey),
                    TextColor = FromResources<Color>("White")
                }
            };
            Grid.SetRow(frame, row);
            Grid.SetColumnSpan(frame, 4);
            return frame;
        }

        /// <summary>
        /// Looks up a key in the application-wide resources and casts the value to T; every size,
        /// color, style, image and template on the page goes through it.
        /// </summary>
        private static T FromResources<T>(string key)
        {
            var value = Application.Current.Resources[key];
            // Image keys hold file names; XAML's converter makes the ImageSource, so does this.
            if (typeof(T) == typeof(ImageSource) && value is string file)
                return (T)(object)ImageSource.FromFile(file);
            // Unboxing needs the exact stored type, so a resource stored as the int 44 but
            // requested as double throws InvalidCastException.
            return (T)value;
        }

        /// <summary>
        /// Resolves a text key through the same TranslateExtension that XAML markup would use,
        /// called directly with no service provider, and casts the result to string.
        /// </summary>
        private static string Translate(string key)
        {
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
