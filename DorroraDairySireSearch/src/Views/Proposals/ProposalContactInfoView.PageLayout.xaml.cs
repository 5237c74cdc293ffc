/*
 * Builds the contact-information page in code: a top bar with a centered logo, a scrolling form
 * whose four entries bind to the view model's Document fields, a bottom bar with reset and confirm
 * commands, and an action-menu overlay whose visibility binds two-way to IsActionMenuVisible.
 * Sizes, colors and images come from application resources.
 */
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Syncfusion.XForms.TextInputLayout;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CachedImage = FFImageLoading.Forms.CachedImage;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    public partial class ProposalContactInfoView : ContentPage
    {
        private ContentButton btnBack, kebabButton, btnPricingReset, btnConfirmPricing, CloseActionMenuButton;
        private DorroraHamburgerMenuButton hamburgerMenu;
        private TapGestureRecognizer ContentTapGesture;
        private Entry entName, entOrganization, entPhone, entEmail;
        private SfTextInputLayout txtInName, txtInOrganization, txtInPhone, txtInEmail;
        private Grid ActionMenuGrid;
        private ContentView ActionMenu;

        /// <summary>
        /// ActionMenu is added to pageLayout after rootLayout, so when visible it draws over the
        /// page and its tint catches taps.
        /// </summary>
        private void InitializeComponent()
        {
            BindingContext = new ProposalContactInfoViewModel();

            // Top bar: back button, hamburger menu, logo and kebab button
            btnBack = new ContentButton
            {
                Margin = new Thickness(0, 3.5),
                HeightRequest = GetResource<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.Start,
                Content = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = GetResource<double>("BackIconHeight"),
                    Source = GetResource<ImageSource>("ArrowLeftString")
                }
            };
            btnBack.SetBinding(ContentButton.CommandProperty, "OnBackClickedCommand");

            hamburgerMenu = new DorroraHamburgerMenuButton();
            Grid.SetColumn(hamburgerMenu, 1);

            var backGrid = new Grid { ColumnSpacing = 0 };
            backGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            backGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            backGrid.Children.Add(btnBack);
            backGrid.Children.Add(hamburgerMenu);

            var logo = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = GetResource<double>("LogoHeight"),
                Source = GetResource<ImageSource>("DorroraLogoString")
            };
            Grid.SetColumn(logo, 1);

            ContentTapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            ContentTapGesture.Tapped += ShowActionMenu_Tapped;

            kebabButton = new ContentButton
            {
                Margin = new Thickness(0, 3.5, 5, 3.5),
                HeightRequest = GetResource<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.End,
                IsVisible = false,
                VerticalOptions = LayoutOptions.Center,
                Content = new Image
                {
                    Aspect = Aspect.AspectFit,
                    HorizontalOptions = LayoutOptions.Start,
                    Source = "moreinfo_primary.png",
                    VerticalOptions = LayoutOptions.Center
                }
            };
            Grid.SetColumn(kebabButton, 2);
            kebabButton.GestureRecognizers.Add(ContentTapGesture);

            var kebabStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(kebabStack, 2);
            kebabStack.Children.Add(kebabButton);

            var topBar = new Grid
            {
                Padding = GetResource<Thickness>("TopBarPadding"),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = GetResource<double>("NavBarMinHeight")
            };
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            topBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            topBar.Children.Add(backGrid);
            topBar.Children.Add(logo);
            topBar.Children.Add(kebabStack);

            // Contact information form
            var header = new BoxView
            {
                BackgroundColor = GetResource<Color>("Background"),
                HeightRequest = 75,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetRow(header, 0);
            Grid.SetColumnSpan(header, 2);

            var titleLabel = new Label
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetResource<Xamarin.Forms.Style>("H3_Label"),
                Text = Translate("ContactInformation"),
                TextColor = GetResource<Color>("White"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(titleLabel, 0);
            Grid.SetColumnSpan(titleLabel, 2);

            var proposedByLabel = new Label
            {
                Margin = new Thickness(20, 10, 0, 0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = GetResource<Xamarin.Forms.Style>("H5_Label"),
                Text = Translate("ProposalInfoProposedBy"),
                TextColor = GetResource<Color>("Black"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            Grid.SetRow(proposedByLabel, 1);

            entName = new Entry
            {
                ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
                TextColor = GetResource<Color>("DarkGray")
            };
            entName.SetBinding(Entry.TextProperty, "Document.Name");
            txtInName = new SfTextInputLayout
            {
                Margin = new Thickness(10, 15, 10, 0),
                FocusedColor = GetResource<Color>("Action"),
                Hint = Translate("ProposalInfoName"),
                InputView = entName
            };
            Grid.SetRow(txtInName, 2);
            Grid.SetColumnSpan(txtInName, 2);

            entOrganization = new Entry
            {
                ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
                TextColor = GetResource<Color>("DarkGray")
            };
            entOrganization.SetBinding(Entry.TextProperty, "Document.OrganizationName");
            txtInOrganization = new SfTextInputLayout
            {
                Margin = new Thickness(10, 5, 10, 0),
                ErrorText = "Not a valid email",
                FocusedColor = GetResource<Color>("Action"),
                Hint = Translate("ProposalInfoOrgName"),
                InputView = entOrganization
            };
            Grid.SetRow(txtInOrganization, 3);
            Grid.SetColumnSpan(txtInOrganization, 2);

            entPhone = new Entry
            {
                ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
                TextColor = GetResource<Color>("DarkGray")
            };
            entPhone.SetBinding(Entry.TextProperty, "Document.PhoneNumber");
            txtInPhone = new SfTextInputLayout
            {
                Margin = new Thickness(10, 5, 10, 0),
                ErrorText = "Not a valid phone number",
                FocusedColor = GetResource<Color>("Action"),
                Hint = Translate("ProposalInfoPhoneNumber"),
                InputView = entPhone
            };
            Grid.SetRow(txtInPhone, 4);
            Grid.SetColumnSpan(txtInPhone, 2);

            entEmail = new Entry
            {
                ClearButtonVisibility = ClearButtonVisibility.WhileEditing,
                TextColor = GetResource<Color>("DarkGray")
            };
            entEmail.SetBinding(Entry.TextProperty, "Document.EmailAddress");
            entEmail.TextChanged += entEmail_TextChanged;
            txtInEmail = new SfTextInputLayout
            {
                Margin = new Thickness(10, 5, 10, 0),
                ErrorText = "Not a valid email address",
                FocusedColor = GetResource<Color>("Action"),
                Hint = Translate("ProposalInfoEmailAddress"),
                InputView = entEmail
            };
            Grid.SetRow(txtInEmail, 5);
            Grid.SetColumnSpan(txtInEmail, 2);

            var formGrid = new Grid { BackgroundColor = Color.White };
            formGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            formGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            formGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            formGrid.Children.Add(header);
            formGrid.Children.Add(titleLabel);
            formGrid.Children.Add(proposedByLabel);
            formGrid.Children.Add(txtInName);
            formGrid.Children.Add(txtInOrganization);
            formGrid.Children.Add(txtInPhone);
            formGrid.Children.Add(txtInEmail);

            var contentGrid = new Grid
            {
                BackgroundColor = GetResource<Color>("Action"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 15,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            contentGrid.Children.Add(formGrid);

            var contentFrame = new Frame
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                CornerRadius = 0,
                HasShadow = false,
                BorderColor = Color.Transparent,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Content = new ScrollView
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Content = contentGrid
                }
            };

            // Bottom bar: reset and confirm buttons
            btnPricingReset = new ContentButton
            {
                Margin = new Thickness(5, 3.5),
                HeightRequest = GetResource<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Content = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 35,
                    Source = GetResource<ImageSource>("ResetAllPrimaryString"),
                    WidthRequest = 35
                }
            };
            btnPricingReset.SetBinding(ContentButton.CommandProperty, "OnResetClickedCommand");

            btnConfirmPricing = new ContentButton
            {
                Margin = new Thickness(0, 3.5, 5, 3.5),
                HeightRequest = GetResource<double>("IconHeight"),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center,
                Content = new CachedImage
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 35,
                    Source = GetResource<ImageSource>("DonePrimaryString"),
                    WidthRequest = 35
                }
            };
            Grid.SetColumn(btnConfirmPricing, 2);
            btnConfirmPricing.SetBinding(ContentButton.CommandProperty, "OnConfrimContactInfoClickedCommand");

            var bottomBar = new Grid
            {
                Padding = GetResource<Thickness>("BottomBarPadding"),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = GetResource<double>("NavBarMinHeight")
            };
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bottomBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            bottomBar.Children.Add(btnPricingReset);
            bottomBar.Children.Add(btnConfirmPricing);

            // Action menu overlay
            var overlay = new BoxView
            {
                BackgroundColor = GetResource<Color>("LightGray"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Opacity = 0.55,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var overlayTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            overlayTap.Tapped += CloseActionMenuTapped;
            overlay.GestureRecognizers.Add(overlayTap);

            CloseActionMenuButton = new ContentButton
            {
                Margin = new Thickness(0, 0, 0, 10),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = new Image
                {
                    Margin = new Thickness(5, 0),
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 25,
                    HorizontalOptions = LayoutOptions.Center,
                    Source = "close_primary.png",
                    VerticalOptions = LayoutOptions.Center,
                    WidthRequest = 25
                }
            };
            var closeTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            closeTap.Tapped += CloseActionMenuTapped;
            CloseActionMenuButton.GestureRecognizers.Add(closeTap);

            ActionMenuGrid = new Grid
            {
                Padding = new Thickness(10, 15),
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                IsVisible = true,
                MinimumWidthRequest = 225,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.StartAndExpand,
                Margin = Device.RuntimePlatform == Device.iOS ? new Thickness(0, 25, 0, 0) : new Thickness(0)
            };
            ActionMenuGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ActionMenuGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            ActionMenuGrid.Children.Add(CloseActionMenuButton);

            var actionMenuLayout = new Grid();
            actionMenuLayout.Children.Add(overlay);
            actionMenuLayout.Children.Add(ActionMenuGrid);

            ActionMenu = new ContentView { Content = actionMenuLayout };
            ActionMenu.SetBinding(VisualElement.IsVisibleProperty, "IsActionMenuVisible", BindingMode.TwoWay);

            var rootLayout = new StackLayout();
            rootLayout.Children.Add(topBar);
            rootLayout.Children.Add(contentFrame);
            rootLayout.Children.Add(bottomBar);

            var pageLayout = new Grid();
            pageLayout.Children.Add(rootLayout);
            pageLayout.Children.Add(ActionMenu);

            Content = pageLayout;
        }

        private static T GetResource<T>(string key)
        {
            var value = Application.Current.Resources[key];

            if (value is T typed)
                return typed;
            // OnPlatform and OnIdiom convert implicitly to the value for the current platform or
            // device type.
            if (value is OnPlatform<T> onPlatform)
                return onPlatform;
            if (value is OnIdiom<T> onIdiom)
                return onIdiom;
            // A string resource becomes an ImageSource through its implicit string conversion.
            if (value is string text && typeof(T) == typeof(ImageSource))
                return (T)(object)(ImageSource)text;

            // Anything else is cast directly and throws if the type does not match.
            return (T)value;
        }

        private static string Translate(string key)
        {
            // Runs the translate markup extension from code, with no service provider, to get the
            // localized text.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
