using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Skyline.Forms;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Notifications;
using Microsoft.AppCenter.Analytics;
using Dorrora.DairySireSearch.Views;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views.App;

namespace Dorrora.DairySireSearch.ViewModels
{
    /// <summary>
    /// Gathers the user's choices for one proposal PDF. Document is handed to the pricing, cover
    /// image and contact pages as the same instance, and they edit it in place. Its values are read
    /// here when the PDF is built.
    /// </summary>
    public class StartViewModel : BasePageViewModel
    {
        private int greenCutoutWidth;

        // This will prevent spamming the navigation button which could cause a stack of bull search pages and crash the app
        private bool isNavigating = false;
        private bool hasUnreadNotifications = false;
        private bool isVIPGeneticsVisible = false;
        private double navigationRowHeight = 75;
        private double imageHeight = 0;

        public StartViewModel()
        {
            MenuClickedCommand = new Command(OnMenuClicked);
            OpenBullSearchCommand = new Command(x => OnOpenBullSearch(x));
            OnBeefXDairyTappedCommand = new Command(OnBeefXDairyTapped);
            OnNewsTappedCommand = new Command(OnNewsTapped);
            OpenVIPGeneticsCommand = new Command(OnVIPGeneticsTapped);
            NewsItemService.NewsItemsSynced += CheckNotifications;
            // This is not awaited, so IsVIPGeneticsVisible is still false when the constructor
            // returns. It turns true only after the fetch finishes, so any row height computed
            // before then uses 3 rows.
            SetIsVIPGeneticsVisible();
        }

        public ICommand MenuClickedCommand { get; private set; }

        public ICommand OnBeefXDairyTappedCommand { get; private set; }

        private async void OnBeefXDairyTapped()
        {
            await AppNavigation.PushAsync(new BeefXDairyView());
            Analytics.TrackEvent("BeefXDairy");
        }

        public ICommand OnNewsTappedCommand { get; private set; }
        private async void OnNewsTapped()
        {
            await AppNavigation.PushAsync(new NotificationsView());
        }

        public ICommand OpenVIPGeneticsCommand { get; private set; }
        private async void OnVIPGeneticsTapped()
        {
            await AppNavigation.PushAsync(new VIPGeneticsView());
        }

        public ICommand OpenBullSearchCommand { get; private set; }

        private async void OnOpenBullSearch(object analyticsEvent)
        {
            if (isNavigating)
                return;

            // The flag is cleared only after the push completes, so taps made while the page is
            // being pushed are ignored. The analytics event is sent after navigation, and only
            // when the command parameter is a string.
            isNavigating = true;
            await AppNavigation.PushAsync(new BullSearchView());
            isNavigating = false;

            if(analyticsEvent is string)
            {
                Analytics.TrackEvent(analyticsEvent as string);
            }
        }

        private void OnMenuClicked()
        {
            // This expects MainPage to be a MasterDetailPage whose Master is bound to a
            // MasterViewModel. Any other setup throws a null reference here.
            var masterDetailPage = Application.Current.MainPage as MasterDetailPage;
            masterDetailPage.IsPresented = true;
            var masterMenuViewModel = masterDetailPage.Master.BindingContext as MasterViewModel;
            masterMenuViewModel.CheckIfUnreadNewsItemsExist();
        }

        public async Task CheckIfUnreadNewsItemsExist()
        {
            var repo = AppRepository.Instance.NewsItemRepository;
            var hasUnread = await repo.CheckIfAnyUnreadNotifications();
            HasUnreadNotifications = hasUnread;
            OnPropertyChanged("HasUnreadNotifications");
        }

        private async void CheckNotifications(object sender, EventArgs e)
        {
            await CheckIfUnreadNewsItemsExist();
        }

        public bool HasUnreadNotifications
        {
            get
            {
                return hasUnreadNotifications;
            }
            set
            {
                hasUnreadNotifications = value;
                OnPropertyChanged("HasUnreadNotifications");
            }
        }

        public bool IsVIPGeneticsVisible
        {
            get
            {
                return isVIPGeneticsVisible;
            }
            set
            {
                isVIPGeneticsVisible = value;
                OnPropertyChanged("IsVIPGeneticsVisible");
            }
        }

        public async void SetIsVIPGeneticsVisible()
        {
            var repo = AppRepository.Instance.MarketingListRepository;
            var selectedMarketingList = await repo.Fetch(SettingsHelper.MarketingList);
            // A marketing list that is not found, or has DisplayVIPBulls false, hides the VIP
            // page.
            if (selectedMarketingList?.DisplayVIPBulls == true)
            {
                IsVIPGeneticsVisible = true;
            }
            else
            {
                IsVIPGeneticsVisible = false;
            }
        }

        public double NavigationRowHeight
        {
            get
            {
                return navigationRowHeight;
            }
            set
            {
                navigationRowHeight = value;
                OnPropertyChanged("NavigationRowHeight");
            }
        }

        public double ImageHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
                OnPropertyChanged("ImageHeight");
            }
        }

        public void SetNavigationSectionRowHeight()
        {
            // Showing the VIP genetics entry adds a fourth row.
            var totalRows = IsVIPGeneticsVisible ? 4 : 3;
            var pageHeight = (Application.Current?.MainPage?.Height) ?? 600;
            // Splits the height left below the image evenly across the navigation rows. This reads
            // ImageHeight, so call SetImageHeight first. For example, an 800-high page with a 320
            // image and 4 rows gives 120 per row, or 160 with 3 rows. With no MainPage the page
            // height is taken as 600.
            var rowHeight = (pageHeight - ImageHeight) / totalRows;
            NavigationRowHeight = rowHeight;
        }

        public void SetImageHeight()
        {
            var PageWidth = (Application.Current?.MainPage?.Width) ?? 400;
            // With no MainPage the height is taken as 400 here, not 600 as in the row height
            // calculation. An 800-high page caps the image at 320.
            var halfPageHeight = ((Application.Current?.MainPage?.Height) ?? 400) * 2 / 5;  // no more than 40% page height
            var pageWidthAdjustedImageHeight = .669051878354204 * PageWidth; // scales the image height to the page width to save space
            // For example, a 400-wide page gives 267.6. On a 600-high page the cap is 240, so 240
            // is used.
            ImageHeight = pageWidthAdjustedImageHeight > halfPageHeight ? halfPageHeight : pageWidthAdjustedImageHeight;  // take the smaller of the sizes to save some space
        }

        public int GreenCutoutWidth
        {
            get
            {
                return greenCutoutWidth;
            }
            set
            {
                greenCutoutWidth = value;
                OnPropertyChanged("GreenCutoutWidth");
                // SearchNowWidth has no setter, so this is the only place that notifies bindings
                // of its change.
                OnPropertyChanged("SearchNowWidth");
            }
        }

        // If the image width changes, update this value to maintain the width percentage between the green cutout width and the "Search Now" width.
        public int SearchNowWidth => (int)decimal.Round(greenCutoutWidth * .55m);
    }
}
