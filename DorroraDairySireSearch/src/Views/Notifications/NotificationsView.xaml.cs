using System;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Controls;
using Dorrora.DairySireSearch.ViewModels.Notifications;
using Syncfusion.ListView.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Skyline.Forms;


namespace Dorrora.DairySireSearch.Views.Notifications
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationsView : ContentPage
    {
        public NotificationsView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            // Any exception during setup is swallowed, so the page can still open without its
            // handlers or iOS padding.
            try
            {
                InitializeComponent();
                listNotifications.SelectionChanged += ListNotifications_SelectionChanged;
                listNotifications.Loaded += ListNotifications_Loaded;
                
                // Because the top bar doesn't have a Safe Area, we need to apply it ourselves
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    // Change the Top Bar based on iPhone model
                    TopBar.Padding = new Thickness(10, iOSSafeAreaModel.Top, 10, 5);
                }
            }
            catch (Exception)
            {
            }
        }

        private void ListNotifications_Loaded(object sender, ListViewLoadedEventArgs e)
        {
            // Redraw the ListView
            Device.BeginInvokeOnMainThread(
                async () =>
                {
                    // The short delay lets the list finish its first layout before the rows are
                    // redrawn.
                    await Task.Delay(100);

                    // ReRender rows
                    listNotifications.RefreshListViewItem(-1, -1, false);
                });
        }

        private void ListNotifications_SelectionChanged(object sender, ItemSelectionChangedEventArgs e)
        {
            // The tapped row is the view model's CurrentNotification (bound): open it before the selection clears.
            (BindingContext as NotificationsViewModel).OpenNotificationDetails();

            // Unselect all rows
            listNotifications.SelectedItems.Clear();
        }

        protected override async void OnDisappearing()
        {
            //Make sure we're leaving 'back' this page, not navigating to the notification detail screen
            if (AppNavigation.GetCurrentPage().GetType() != typeof(NotificationDetailView))
            {
                var vm = BindingContext as NotificationsViewModel;
                await vm.MarkNotificationsListAsRead();
            }

            // This runs only after the mark-as-read call has completed, because the method awaits
            // it first.
            base.OnDisappearing();
        }

        protected override bool OnBackButtonPressed()
        {
            var vm = BindingContext as NotificationsViewModel;
            vm.OnBackClickedCommand.Execute(null);

            // Returning true tells Xamarin.Forms the hardware back press is handled, so the page
            // is not popped automatically; navigation is left to the view model's back command.
            return true;
        }

        protected override async void OnAppearing()
        {
            // This awaits the unread-news check before base.OnAppearing runs, so the base call
            // comes after the menu marker has been refreshed.
            await (hamburgerMenu.BindingContext as DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();
            
            base.OnAppearing();
        }
    }
}
