/*
 * Builds the news page in code: first the page resources, then four item templates handed to a
 * NotificationDataTemplateSelector, then a new NotificationsViewModel as binding context, and
 * finally a white Grid inside an AbsoluteLayout holding the top bar, a translated title and the
 * list. The list's items and selected item are bound two-way to NotificationsList and
 * CurrentNotification. The selector receives each template under a slot named for whether a
 * notification has an image and a call to action.
 */
using System.Linq;
using Dorrora.DairySireSearch.ViewModels.Notifications;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Notifications
{
    using Style = Xamarin.Forms.Style;

	///@cond EXCLUDE
	public partial class NotificationsView : ContentPage
    {
        private Grid Grid;
        private Grid TopBar;
        private ContentButton backButton;
        private DorroraHamburgerMenuButton hamburgerMenu;
        private Syncfusion.ListView.XForms.SfListView listNotifications;

        /// <summary>
        /// App resources such as TopBarPadding, NavBarMinHeight and IconHeight are read by key and
        /// cast directly, so a missing key or a value of another type fails while the page is being
        /// built.
        /// </summary>
        private void InitializeComponent()
        {
            var pageResources = new ResourceDictionary();
            Resources = pageResources;

            var noImageStackLayoutMargin = new Skyline.Forms.OnPlatformWithWindows<Thickness>();
            noImageStackLayoutMargin.Android = new Thickness(0, 5, 0, 0);
            noImageStackLayoutMargin.Windows = new Thickness(0, 5, 0, 0);
            noImageStackLayoutMargin.iOS = new Thickness(0, 5, 0, 15);
            pageResources.Add("NoImageStackLayoutMargin", noImageStackLayoutMargin);
            pageResources.Add("inverseBooleanConverter", new Skyline.Forms.InverseBooleanConverter());
            pageResources.Add("screenHeightToNewsItemHeightConverter", new Dorrora.DairySireSearch.Converters.ScreenHeightToNewsItemHeightConverter());

            var notificationsListView = new DataTemplate(LoadNotificationsListViewTemplate);
            pageResources.Add("NotificationsListView", notificationsListView);
            var notificationsListViewNoCallToAction = new DataTemplate(LoadNotificationsListViewNoCallToActionTemplate);
            pageResources.Add("NotificationsListViewNoCallToAction", notificationsListViewNoCallToAction);
            var notificationsListViewNoImage = new DataTemplate(LoadNotificationsListViewNoImageTemplate);
            pageResources.Add("NotificationsListViewNoImage", notificationsListViewNoImage);
            var notificationsListViewNoImageNoCallToAction = new DataTemplate(LoadNotificationsListViewNoImageNoCallToActionTemplate);
            pageResources.Add("NotificationsListViewNoImageNoCallToAction", notificationsListViewNoImageNoCallToAction);

            var dataTemplateSelector = new Dorrora.DairySireSearch.Converters.NotificationDataTemplateSelector();
            dataTemplateSelector.ImageNoCallToActionTemplate = notificationsListViewNoCallToAction;
            dataTemplateSelector.ImageTemplate = notificationsListView;
            dataTemplateSelector.NoImageNoCallToActionTemplate = notificationsListViewNoImageNoCallToAction;
            dataTemplateSelector.NoImageTemplate = notificationsListViewNoImage;
            pageResources.Add("dataTemplateSelector", dataTemplateSelector);

            BindingContext = new NotificationsViewModel();

            var appResources = Application.Current.Resources;

            var absoluteLayout = new AbsoluteLayout();

            Grid = new Grid();
            Grid.StyleId = "Grid";
            AbsoluteLayout.SetLayoutBounds(Grid, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(Grid, AbsoluteLayoutFlags.All);
            Grid.BackgroundColor = Color.White;
            Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            TopBar = new Grid();
            TopBar.StyleId = "TopBar";
            TopBar.Padding = (Thickness)appResources["TopBarPadding"];
            TopBar.BackgroundColor = Color.White;
            TopBar.HorizontalOptions = LayoutOptions.FillAndExpand;
            TopBar.MinimumHeightRequest = (double)appResources["NavBarMinHeight"];
            TopBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            TopBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            TopBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var buttonsGrid = new Grid();
            buttonsGrid.ColumnSpacing = 0;
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            buttonsGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            backButton = new ContentButton();
            backButton.StyleId = "backButton";
            backButton.Margin = new Thickness(0, 3.5);
            backButton.SetBinding(ContentButton.CommandProperty, new Binding("OnBackClickedCommand"));
            backButton.HeightRequest = (double)appResources["IconHeight"];
            backButton.HorizontalOptions = LayoutOptions.Start;

            var backImage = new FFImageLoading.Forms.CachedImage();
            backImage.Aspect = Aspect.AspectFit;
            backImage.HeightRequest = (double)appResources["BackIconHeight"];
            backImage.Source = (ImageSource)(string)appResources["ArrowLeftString"];
            backButton.Content = backImage;
            buttonsGrid.Children.Add(backButton);

            hamburgerMenu = new DorroraHamburgerMenuButton();
            hamburgerMenu.StyleId = "hamburgerMenu";
            Grid.SetColumn(hamburgerMenu, 1);
            buttonsGrid.Children.Add(hamburgerMenu);
            TopBar.Children.Add(buttonsGrid);

            var logoHomeButton = new DorroraLogoHomeButton();
            Grid.SetColumn(logoHomeButton, 1);
            TopBar.Children.Add(logoHomeButton);
            Grid.Children.Add(TopBar);

            var titleLabel = new Label();
            Grid.SetRow(titleLabel, 1);
            titleLabel.Margin = new Thickness(0, 10, 0, 0);
            titleLabel.FontFamily = (string)appResources["Regular"];
            titleLabel.HorizontalOptions = LayoutOptions.CenterAndExpand;
            titleLabel.HorizontalTextAlignment = TextAlignment.Center;
            titleLabel.Style = (Style)appResources["H4_Label"];
            titleLabel.Text = (string)new TranslateExtension { Text = "News" }.ProvideValue(null);
            titleLabel.TextColor = (Color)appResources["MediumGray"];
            titleLabel.VerticalOptions = LayoutOptions.Center;
            titleLabel.VerticalTextAlignment = TextAlignment.Center;
            Grid.Children.Add(titleLabel);

            listNotifications = new Syncfusion.ListView.XForms.SfListView();
            listNotifications.StyleId = "listNotifications";
            Grid.SetRow(listNotifications, 2);
            listNotifications.SetValue(Xamarin.Forms.Layout.PaddingProperty, new Thickness(5, 0, 5, 5));
            listNotifications.AutoFitMode = Syncfusion.ListView.XForms.AutoFitMode.DynamicHeight;
            listNotifications.HorizontalOptions = LayoutOptions.FillAndExpand;
            listNotifications.ItemSpacing = new Thickness(25);
            listNotifications.ItemTemplate = dataTemplateSelector;
            listNotifications.SetBinding(Syncfusion.ListView.XForms.SfListView.ItemsSourceProperty, new Binding("NotificationsList", BindingMode.TwoWay));
            listNotifications.SetBinding(Syncfusion.ListView.XForms.SfListView.SelectedItemProperty, new Binding("CurrentNotification", BindingMode.TwoWay));
            listNotifications.VerticalOptions = LayoutOptions.FillAndExpand;
            Grid.Children.Add(listNotifications);

            absoluteLayout.Children.Add(Grid);
            Content = absoluteLayout;
        }

        /// <summary>
        /// Each loader fixes one (withImage, withCallToAction) pair; for example, the NoImage
        /// loader passes (false, true), which drops the picture and keeps the button.
        /// </summary>
        private object LoadNotificationsListViewTemplate() => CreateNotificationItem(true, true);

        private object LoadNotificationsListViewNoCallToActionTemplate() => CreateNotificationItem(true, false);

        private object LoadNotificationsListViewNoImageTemplate() => CreateNotificationItem(false, true);

        private object LoadNotificationsListViewNoImageNoCallToActionTemplate() => CreateNotificationItem(false, false);

        /// <summary>
        /// One news item: its picture (when it has one), title and texts, its call to action (when
        /// it has one) and the share button.
        /// </summary>
        private static View CreateNotificationItem(bool withImage, bool withCallToAction)
        {
            var appResources = Application.Current.Resources;
            var item = new StackLayout();
            if (withImage)
            {
                var image = new Image { Aspect = Aspect.AspectFill };
                // The item's Image bytes go through the app-wide ByteArrayToImageSourceConverter.
                image.SetBinding(Image.SourceProperty, new Binding("Image", converter: (IValueConverter)appResources["ByteArrayToImageSourceConverter"]));
                item.Children.Add(image);
            }
            var title = new Label { Style = (Style)appResources["H4_Label"] };
            title.SetBinding(Label.TextProperty, "Title");
            item.Children.Add(title);
            foreach (var text in new[] { "Description", "LongDescription" })
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, text);
                item.Children.Add(label);
            }
            if (withCallToAction)
            {
                var callToAction = new Button();
                callToAction.SetBinding(Button.CommandProperty, "NotificationCallToActionCommand");
                // Even in the call-to-action variants, each item can still hide the button through
                // IsCallToActionVisible.
                callToAction.SetBinding(VisualElement.IsVisibleProperty, "IsCallToActionVisible");
                callToAction.SetBinding(Button.TextProperty, "CallToActionButtonText");
                item.Children.Add(callToAction);
            }
            // The share button is added in every variant, last and aligned to the end.
            var share = new ContentButton
            {
                HorizontalOptions = LayoutOptions.End,
                Content = new FFImageLoading.Forms.CachedImage { HeightRequest = (double)appResources["IconHeight"], Source = (string)appResources["ShareBlackString"] }
            };
            share.SetBinding(ContentButton.CommandProperty, "OnShareClickedCommand");
            item.Children.Add(share);
            return item;
        }
    }
		///@endcond
}
