/*
 * Sets up the favorites page for bulls: the constructor creates its view model, picks the layout
 * direction from the current language and sets the initial toggle icon. Each time the page
 * appears, it asks the app to set the header and footer to "Favorites" and enables grid view on
 * the view model. The toggle button flips a local flag and its icon, then runs the view model's
 * toggle-grid command. A code-built cell template shows each bull's short name, code, registration
 * and a VIP icon, with styles looked up first in page resources and then in application resources.
 */
using System;
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.Style.Forms;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullFavoritesPage : ContentPage
    {
        /// <summary>
        /// Per instance, so each new page starts collapsed with the plus icon and the flag false.
        /// </summary>
        bool isClicked = false;
        public BullFavoritesPage()
        {
            AppSettings.CurrentLanguage = AppSettings.CurrentLanguage;
            BullFavoritesViewModel viewModel = new BullFavoritesViewModel();
            BindingContext = viewModel;  
            viewModel.LoadBarView = false;
            // Flow direction is set before InitializeComponent, so the page already has its
            // direction when its XAML content is built.
            if (LocalizationHelper.IsArabic())
                this.FlowDirection= FlowDirection.RightToLeft;
            else
                this.FlowDirection = FlowDirection.LeftToRight;
            InitializeComponent();
            // This must come after InitializeComponent, because imgToggle is only created when the
            // XAML loads; the plus icon matches isClicked being false.
            imgToggle.Source = "add_circle_green_24dp.png";


        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The cast requires Application.Current to be an App instance, or this throws before
            // grid view is enabled.
            MessagingCenter.Send<App, string>((App)Xamarin.Forms.Application.Current, "SetHeaderAndFooter", "Favorites");
            ((BullFavoritesViewModel)this.BindingContext).IsGridViewEnabled = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// The icon shows the plus while isClicked is false and the cancel icon while it is true.
        /// The view model's command is still called on each click; if that command is null, the
        /// icon flips but nothing else happens.
        /// </summary>
        private void btnToggle_Clicked(object sender, EventArgs e)
        {
            if (isClicked)
            {
                isClicked = false;
                imgToggle.Source = "add_circle_green_24dp.png";
            }
            else
            {
                isClicked = true;
                imgToggle.Source = "baseline_cancel_24.png";
            }

            ((BullFavoritesViewModel)this.BindingContext).ToggleGridVisibilityCommand?.Execute(null);
        }

        /// <summary>
        /// Page-level resources take precedence. If the key is also missing from the application
        /// dictionary, its indexer throws KeyNotFoundException rather than returning null.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
                return value;
            return Xamarin.Forms.Application.Current.Resources[key];
        }

        private DataTemplate CreateFavoriteBullTemplate()
        {
            // The factory runs once for each cell it creates, so each cell gets its own set of
            // controls and bindings.
            return new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    ColumnSpacing = 0,
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                // The grid has two columns and two rows. Column 0 fits the name, column 1 takes
                // the remaining width for icons, and row 1 holds the details.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

                Label shortNameLabel = new Label
                {
                    Margin = new Thickness(10, 5, 5, 0),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Style = (Xamarin.Forms.Style)FindResource("H5_Label"),
                    TextColor = (Color)FindResource("Action"),
                    VerticalTextAlignment = TextAlignment.Center
                };
                shortNameLabel.SetBinding(Label.TextProperty, "ShortName");
                Grid.SetRow(shortNameLabel, 0);
                Grid.SetColumn(shortNameLabel, 0);
                grid.Children.Add(shortNameLabel);

                StackLayout detailsLayout = new StackLayout
                {
                    Margin = new Thickness(10, 0, 0, 10),
                    Spacing = 2,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(detailsLayout, 1);
                // Spanning both columns lets the code and registration lines use the full width
                // beneath the name and icons.
                Grid.SetColumnSpan(detailsLayout, 2);

                Label codeLabel = new Label
                {
                    Style = (Xamarin.Forms.Style)FindResource("BodyOne_Label"),
                    VerticalTextAlignment = TextAlignment.Center
                };
                codeLabel.SetBinding(Label.TextProperty, "NAABCode");
                detailsLayout.Children.Add(codeLabel);

                Label registrationLabel = new Label
                {
                    Style = (Xamarin.Forms.Style)FindResource("BodyTwo_Label"),
                    VerticalTextAlignment = TextAlignment.Center
                };
                registrationLabel.SetBinding(Label.TextProperty, "BreedCountryRegistration");
                detailsLayout.Children.Add(registrationLabel);

                grid.Children.Add(detailsLayout);

                FlexLayout iconLayout = new FlexLayout
                {
                    Direction = FlexDirection.Row,
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.Start,
                    VerticalOptions = LayoutOptions.Center
                };
                Grid.SetRow(iconLayout, 0);
                Grid.SetColumn(iconLayout, 1);

                CachedImage vipImage = new CachedImage
                {
                    Margin = new Thickness(3, 2),
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.Start
                };
                // Visibility comes from the item's IsVIP value through the converter, while the
                // image source is the same resource for every cell.
                vipImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVIP", converter: (IValueConverter)FindResource("NullableBoolToVisibilityConverter")));
                vipImage.Source = (ImageSource)FindResource("VIPIconString");
                iconLayout.Children.Add(vipImage);

                grid.Children.Add(iconLayout);

                return new ViewCell { View = grid };
            });
        }
    }
}
