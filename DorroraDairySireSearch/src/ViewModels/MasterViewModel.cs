using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.DTO;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.App;
using Dorrora.DairySireSearch.Views.Notifications;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Plugin.Messaging;
using Skyline.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;
using static Dorrora.DairySireSearch.ApplicationContext;
using Newtonsoft.Json;
using Microsoft.AppCenter.Analytics;
using Dorrora.DairySireSearch.Views.Filters;
using Dorrora.DairySireSearch.Views.Bull;

namespace Dorrora.DairySireSearch.ViewModels
{
    public class MasterViewModel : BasePageViewModel
    {

        public int RowHeight { get; set; } = 25;
        private ContentView settingsContentView;
        private ContentView contactUsContentView;
        private ContentView legalContentView;
        private bool isSettingsContentViewVisible = false, isContactUsContentViewVisible = false, isLegalContentViewVisible = false, isCurrentContentViewVisible = false;
        private ObservableCollection<NavigationMenuItem> navigationMenuItems;
        private double minimumListViewHeight = 400;

        //Setting String Constants
        private string signInString = TranslationHelper.Translate("SignIn") + " | " + TranslationHelper.Translate("CreateAccount");
        private Dictionary<string, string> settings = new Dictionary<string, string>();
        private FastObservableCollection<Language> languages;
        public Language selectedLanguage;
        private UserDetail user;

        public string SignInString
        {
            get { return signInString; }
            set
            {
                signInString = value;
                OnPropertyChanged("SignInString");
            }
        }

        public void UpdateProperties()
        {
        }

        private bool hasUnreadNewsItems = false;
        public bool HasUnreadNewsItems
        {
            get { return hasUnreadNewsItems; }
            set
            {
                hasUnreadNewsItems = value;
                OnPropertyChanged("HasUnreadNewsItems");
            }
        }

        public MasterViewModel()
        {
            //init Commands
            HomeClickedCommand = new Command(OnHomeClicked);
            BullSearchTappedCommand = new Command(OnBullSearchTapped);
            VIPGeneticsTappedCommand = new Command(OnVIPGeneticsTapped);
            FavoritesTappedCommand = new Command(OnFavoritesTapped);
            SavedFiltersTappedCommand = new Command(OnSavedFiltersTapped);
            SelectLanguageClickedCommand = new Command(OnSelectLanguageClickedCommand);
            SettingsClickedCommand = new Command(OnSettingsClickedCommand);
            ContactUsClickedCommand = new Command(OnContactUsClickedCommand);
            AboutClickedCommand = new Command(OnAboutClickedCommand);
            LegalClickedCommand = new Command(OnLegalClickedCommand);
            NewsClickedCommand = new Command(OnNewsClickedAsyncCommand);
            OnFieldRepViewTappedCommand = new Command(OnFieldRepViewTapped);
            EULAClickedCommand = new Command(OnEULAClicked);
            PrivacyClickedCommand = new Command(OnPrivacyClicked);
            OnBackClickedCommand = new Command((object selectedItem) => OnBackClicked(null));
            RefreshBullDataCommand = new Command(OnRefreshBullDataClicked);
            ContactUsCallClickedCommand = new Command(OnPhoneTappedAsync);
            ContactUsEmailClickedCommand = new Command(OnEmailTapped);
            SignOutClickedCommand = new Command(OnSignOutClicked);
            ReDownloadAllBullDataCommand = new Command(OnReDownloadAllBullDataClicked);
            SyncPersonalSettingsCommand = new Command(OnSyncPersonalSettingClicked);
            OpenSettingsCommand = new Command(OnOpenSettingsClicked);
            GetNewNewsClickedCommand = new Command(OnGetNewNewsClicked);
            BeefXDairyTappedCommand = new Command(OnBeefXDairyViewTapped);
            LoginClickedCommand = new Command(OnLoginClicked);
            RemoveAccountClickedCommand = new Command(OnRemoveAccountClickedCommand);

            CheckIfUnreadNewsItemsExist();
            languages = LanguageHelper.PopulateLanguages();
            MarketingLists = new FastObservableCollection<MarketingList>();
            SetSelectedLanguage();
            LoadSettings();

            PopNavigationMenuItems();

            NewsItemService.NewsItemsSynced += CheckNotifications;
            LoginHelper.LoginStatusChanged += UpdateMenuWithLoginStatus;
        }

        public ContentView SettingsContentView
        {
            get { return settingsContentView; }
            set
            {
                settingsContentView = value;
                OnPropertyChanged("SettingsContentView");
            }
        }

        public ContentView ContactUsContentView
        {
            get { return contactUsContentView; }
            set
            {
                contactUsContentView = value;
                OnPropertyChanged("ContactUsContentView");
            }
        }

        public ContentView LegalContentView
        {
            get { return legalContentView; }
            set
            {
                legalContentView = value;
                OnPropertyChanged("LegalContentView");
            }
        }

        public bool IsSettingsContentViewVisible
        {
            get { return isSettingsContentViewVisible; }
            set
            {
                isSettingsContentViewVisible = value;
                OnPropertyChanged("IsSettingsContentViewVisible");
            }
        }

        public bool IsContactUsContentViewVisible
        {
            get { return isContactUsContentViewVisible; }
            set
            {
                isContactUsContentViewVisible = value;
                OnPropertyChanged("IsContactUsContentViewVisible");
            }
        }

        public bool IsLegalContentViewVisible
        {
            get { return isLegalContentViewVisible; }
            set
            {
                isLegalContentViewVisible = value;
                OnPropertyChanged("IsLegalContentViewVisible");
            }
        }

        private void CheckNotifications(object sender, EventArgs e)
        {
            CheckIfUnreadNewsItemsExist();
        }

        private void UpdateMenuWithLoginStatus(object sender, EventArgs e)
        {
            PopNavigationMenuItems();
        }

        public ObservableCollection<NavigationMenuItem> NavigationMenuItems
        {
            get { return navigationMenuItems; }
            set
            {
                navigationMenuItems = value;
                OnPropertyChanged("NavigationMenuItems");
            }
        }

        /// <summary>
        /// Replaces the menu with the given entries; only menu items are kept.
        /// </summary>
        public void SetNavigationMenuItems(BaseNavigationMenuItemComposite[] navigationMenuItems)
        {
            NavigationMenuItems = new ObservableCollection<NavigationMenuItem>(navigationMenuItems.OfType<NavigationMenuItem>());
        }

        /// <summary>
        /// Runs the entry's own command, as a tap on its row does.
        /// </summary>
        public void NavigateToMenuItem(BaseNavigationMenuItemComposite menuItem, bool animated)
        {
            NavigationMenuItem navigationMenuItem = menuItem as NavigationMenuItem;
            navigationMenuItem?.Command.Execute(null);
        }

        public bool IsCurrentContentViewVisible
        {
            get { return isCurrentContentViewVisible; }
            set
            {
                isCurrentContentViewVisible = value;
                OnPropertyChanged("IsCurrentContentViewVisible");
            }
        }

        public async void PopNavigationMenuItems()
        {
            ObservableCollection<NavigationMenuItem> menuItems = NavigationMenuItems = new ObservableCollection<NavigationMenuItem>();

            Action signInAction = () => { OnLoginClicked(null); };
            NavigationMenuItem signIn = new NavigationMenuItem("account_primary.png", SignInString, signInAction, false, false, false, true, true);
            NavigationMenuItems.Add(signIn);

            Action homeAction = () => { OnHomeClicked(null); };
            NavigationMenuItem home = new NavigationMenuItem("home_primary.png", TranslationHelper.Translate("Home"), homeAction);
            NavigationMenuItems.Add(home);

            Action bullSearchAction = () => { OnBullSearchTapped(); };
            NavigationMenuItem bullSearch = new NavigationMenuItem("search_primary.png", TranslationHelper.Translate("BullSearch"), bullSearchAction);
            NavigationMenuItems.Add(bullSearch);

            Action favoritesAction = () => { OnFavoritesTapped(); };
            NavigationMenuItem favorites = new NavigationMenuItem("favorite_primary.png", TranslationHelper.Translate("Favorites"), favoritesAction, false, true);
            NavigationMenuItems.Add(favorites);

            Action savedFiltersAction = () => { OnSavedFiltersTapped(); };
            NavigationMenuItem savedFilters = new NavigationMenuItem("filter_primary.png", TranslationHelper.Translate("SavedFilters"), savedFiltersAction, false, true);
            NavigationMenuItems.Add(savedFilters);

            Action repLocatorAction = () => { OnFieldRepViewTapped(); };
            NavigationMenuItem repLocator = new NavigationMenuItem("rep_primary.png", TranslationHelper.Translate("RepLocator"), repLocatorAction);

            bool canShowVIPGenetics = await this.CanShowVIPGenetics();
            if (menuItems != NavigationMenuItems)
            {
                return;
            }
            if (canShowVIPGenetics)
            {
                Action vipGeneticsAction = () => { OnVIPGeneticsTapped(); };
                NavigationMenuItem vipGenetics = new NavigationMenuItem("vip_startview.png", TranslationHelper.Translate("VIPGenetics"), vipGeneticsAction);
                NavigationMenuItems.Add(vipGenetics);
            }

            Action beefXDairyAction = () => { OnBeefXDairyViewTapped(); };
            NavigationMenuItem beefXDairy = new NavigationMenuItem("BeefXDairyIcon.png", TranslationHelper.Translate("BeefXDairyProgram"), beefXDairyAction);
            NavigationMenuItems.Add(beefXDairy);

            Action newsAction = () => { OnNewsClickedAsyncCommand(null); };
            NavigationMenuItem news = new NavigationMenuItem("news_icon.png", TranslationHelper.Translate("News"), newsAction, true, false);
            NavigationMenuItems.Add(news);

            Action settingsAction = () => { OnSettingsClickedCommand(null); };
            NavigationMenuItem settings = new NavigationMenuItem("settings_primary.png", TranslationHelper.Translate("Settings"), settingsAction, isBottomSectionEntry: true);
            NavigationMenuItems.Add(settings);

            Action contactUsAction = () => { OnContactUsClickedCommand(null); };
            NavigationMenuItem contactUs = new NavigationMenuItem("contact_primary.png", TranslationHelper.Translate("ContactUs"), contactUsAction, isBottomSectionEntry: true);
            NavigationMenuItems.Add(contactUs);

            Action aboutAction = () => { OnAboutClickedCommand(null); };
            NavigationMenuItem about = new NavigationMenuItem("about_primary.png", TranslationHelper.Translate("AboutThisApp"), aboutAction);
            NavigationMenuItems.Add(about);

            Action legalAction = () => { OnLegalClickedCommand(null); };
            NavigationMenuItem legal = new NavigationMenuItem("legal_primary.png", TranslationHelper.Translate("Legal"), legalAction, isBottomSectionEntry: true);
            NavigationMenuItems.Add(legal);

            Action removeAccountAction = () => { OnRemoveAccountClickedCommand(null); };
            NavigationMenuItem removeAcct = new NavigationMenuItem("removeAccount.png", TranslationHelper.Translate("RemoveAccount"), removeAccountAction, false, false, false, false, true, true);
            NavigationMenuItems.Add(removeAcct);

            Action signOutAction = () => { OnSignOutClicked(); };
            NavigationMenuItem signOut = new NavigationMenuItem("exit_primary.png", TranslationHelper.Translate("SignOut"), signOutAction, false, false, false, false, true, true);
            NavigationMenuItems.Add(signOut);

            MinimumListViewHeight = (NavigationMenuItems.Count * 45) + 15;
        }

        public double MinimumListViewHeight
        {
            get { return minimumListViewHeight; }
            set
            {
                minimumListViewHeight = value;
                OnPropertyChanged("MinimumListViewHeight");
            }
        }

        public void SetSelectedLanguage()
        {
            CultureInfo currentCulture = TranslationHelper.CheckAndSetSelectedLanguage();

            String displayName = UtilitiesHelper.UppercaseFirstCharacter(currentCulture.NativeName.Split(' ')[0]);
            SelectedLanguage = Languages.Where(language => (language.DisplayName == displayName)).FirstOrDefault();
        }

        public FastObservableCollection<Language> Languages
        {
            get { return languages; }
            set
            {
                languages = value;
                OnPropertyChanged("Languages");
            }

        }

        public Language SelectedLanguage
        {
            get { return selectedLanguage; }
            set
            {
                selectedLanguage = value;
                OnPropertyChanged("SelectedLanguage");
                OnSelectLanguageClicked();
            }
        }

        public void OnSelectLanguageClicked()
        {

            if (SelectedLanguage != null && SettingsHelper.SelectedLanguage != SelectedLanguage.Culture.ToString())
            {
                string oldLanguage = SettingsHelper.SelectedLanguage;
                TranslationHelper.SetCurrentCulture(SelectedLanguage.Culture);
                //Update Language Setting
                SettingsHelper.SelectedLanguage = SelectedLanguage.Culture.Name;

                DependencyService.Get<INotificationService>().Reregister();

                ReloadMasterViewWithMenuChanges();

            }
        }

        public void ReloadMasterViewWithMenuChanges()
        {
            try
            {
                Device.InvokeOnMainThreadAsync(() =>
                {
                    MasterDetailView masterDetailView = new MasterDetailView();
                    NavigationPage detailPage = new NavigationPage(new StartView());
                    AppNavigation.Initialize(detailPage, masterDetailView);
                    masterDetailView.Detail = detailPage;
                    Application.Current.MainPage = masterDetailView;
                });
            }
            catch (Exception e)
            {
                e.GetBaseException();
            }

        }

        public ICommand RefreshBullDataCommand { get; private set; }

        public ICommand ReDownloadAllBullDataCommand { get; private set; }

        public ICommand SyncPersonalSettingsCommand { get; private set; }

        public bool IsWifiOnlyToggled
        {
            get
            {
                isWifiOnlyToggled = SettingsHelper.IsWifiOnly;
                return isWifiOnlyToggled;
            }

            set
            {
                isWifiOnlyToggled = value;
                SettingsHelper.IsWifiOnly = value;
                Analytics.TrackEvent($"Settings_IsWifiOnly: {value}");

                OnPropertyChanged("IsWifiOnlyToggled");
            }
        }

        private bool isWifiOnlyToggled;

        private MarketingList selectedMarketingList;

        public MarketingList SelectedMarketingList
        {
            get
            {
                return selectedMarketingList;
            }

            set
            {
                selectedMarketingList = value;
                OnPropertyChanged("SelectedMarketingList");

                OnMarketingListChanged();
            }
        }

        public FastObservableCollection<MarketingList> MarketingLists
        {
            get
            {

                return marketingLists;
            }

            set
            {
                marketingLists = value;
                OnPropertyChanged("MarketingLists");
            }
        }

        private FastObservableCollection<MarketingList> marketingLists;

        private async Task LoadUserSettings()
        {
            user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            if (user != null && user.SettingsString != null)
            {
                string marketingListSetting;
                Dictionary<string, string> settingFromDB = user.GetDeserializedSettings();

                if (settingFromDB != null)
                {
                    settings = settingFromDB;
                }
                if (settings.TryGetValue("MarketingListKey", out marketingListSetting))
                {
                    if (!string.IsNullOrWhiteSpace(marketingListSetting))
                    {
                        MarketingList marketingListPickerItem = MarketingLists.FirstOrDefault(x => x.Id == marketingListSetting);
                        if (marketingListPickerItem != null)
                        {
                            SelectedMarketingList = marketingListPickerItem;
                            SettingsHelper.MarketingList = SelectedMarketingList.Id;
                        }
                    }
                }
            }
            else if (user == null)
            {
                string marketingList = SettingsHelper.MarketingList;
                SelectedMarketingList = MarketingLists.Where(x => x.Id == marketingList).FirstOrDefault();
            }
        }

        public async void OnMarketingListChanged()
        {
            if (SelectedMarketingList != null)
            {
                if (selectedMarketingList.Id != SettingsHelper.MarketingList)
                {
                    if (user != null)
                    {
                        SettingsHelper.MarketingList = SelectedMarketingList.Id;
                        settings["MarketingListKey"] = SettingsHelper.MarketingList;
                        user.SettingsString = JsonConvert.SerializeObject(settings);
                        await AppRepository.Instance.UserRepository.Save(user);
                        Analytics.TrackEvent("Settings_MarketingList: " + SettingsHelper.MarketingList);
                    }
                    else
                    {
                        SettingsHelper.MarketingList = SelectedMarketingList.Id;
                        Analytics.TrackEvent("Settings_MarketingList: " + SettingsHelper.MarketingList);
                    }
                    ReloadMasterViewWithMenuChanges();
                }
            }
        }

        private async void OnSyncPersonalSettingClicked()
        {
            await this.SaveSettingsIfChanged();
            await AppSyncService.Instance.PullAsyncAll(forceSyncNow: false, userHasChanged: false, ignoreWifiOnlySetting: true);
            await this.LoadUserSettings();
            await LoginHelper.SetIsDistributorEmployeeSetting();
            Analytics.TrackEvent($"Settings_SyncPersonalSettings");
        }

        private bool AreSettingsChanged()
        {
            if (user != null)
            {
                settings.TryGetValue("MarketingListKey", out string displayLanguageValue);

                if (selectedMarketingList?.Id.ToString() != displayLanguageValue)
                {
                    return true;
                }
            }
            else
            {
                if ((selectedMarketingList?.Id.ToString() ?? "") != SettingsHelper.MarketingList) { return true; }
            }
            return false;
        }

        public async Task SaveSettingsIfChanged()
        {
            if (this.AreSettingsChanged())
            {
                if (user != null)
                {
                    settings["MarketingListKey"] = selectedMarketingList?.Id.ToString() ?? "";
                    user.SettingsString = JsonConvert.SerializeObject(settings);


                    await AppRepository.Instance.UserRepository.Save(user);
                    SettingsHelper.MarketingList = selectedMarketingList?.Id.ToString() ?? "";
                    Analytics.TrackEvent("Settings_MarketingList: " + SettingsHelper.MarketingList);

                }
                else
                {
                    SettingsHelper.MarketingList = selectedMarketingList?.Id.ToString() ?? "";
                    Analytics.TrackEvent("Settings_MarketingList: " + SettingsHelper.MarketingList);

                }
            }
        }

        private async void OnRefreshBullDataClicked()
        {
            Analytics.TrackEvent($"Settings_RefreshBullDataOnly");
            bool isConnected = await ConnectivityService.Instance.IsConnectedAndReachable();

            if (isConnected)
            {
                bool bullDataExists = await AppRepository.Instance.BullRepository.BullDataExists();
                if (bullDataExists)
                {
                    Task<bool> isBullDataRefreshRequired = BullDataService.Instance.IsBullDataRefreshRequired();

                    if (await isBullDataRefreshRequired)
                    {
                        await BullDataService.Instance.GetBullDataAsync();

                        await AppNavigation.PopToRootAsync();
                    }
                    else
                    {
                        await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoNewDataTitle"), TranslationHelper.Translate("NoNewDataMessage"), TranslationHelper.Translate("Ok"));
                        await AppNavigation.PopToRootAsync();
                    }
                }
                else
                {
                    //Bull Data does not exist for user, prompt to download
                    bool response = false;
                    response = await AppNavigation.DisplayAlert(TranslationHelper.Translate("NewBullDataFirstRunTitle"), TranslationHelper.Translate("NewBullDataMessage"), TranslationHelper.Translate("Yes"), TranslationHelper.Translate("Later"));

                    if (response)
                    {
                        await BullDataService.Instance.GetBullDataAsync();
                        await AppNavigation.PopToRootAsync();

                        Analytics.TrackEvent($"Settings_SuccessfulBullDataDownload");
                    }
                    else
                    {
                        await AppNavigation.DisplayAlert(TranslationHelper.Translate("GetBullDataLaterTitle"), TranslationHelper.Translate("GetBullDataLaterMessage"), TranslationHelper.Translate("Ok"));
                        SettingsHelper.UserChoseToGetBullDataLater = true;
                        await AppNavigation.PopToRootAsync();
                    }
                }
            }
            else
            {
                //Device is not conneected - Inform User
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoConnectionAlertTitle"), TranslationHelper.Translate("NoConnectionAlertMessage"), TranslationHelper.Translate("Ok"));
                Analytics.TrackEvent($"Settings_UnSuccessfulBullDataDownload");
            }
        }

        private async void OnReDownloadAllBullDataClicked()
        {
            bool isConnected = await ConnectivityService.Instance.IsConnectedAndReachable();

            if (isConnected)
            {
                bool response = false;
                response = await AppNavigation.DisplayAlert(TranslationHelper.Translate("Warning"), TranslationHelper.Translate("RefreshAllBullDataMessage"), TranslationHelper.Translate("Ok"), TranslationHelper.Translate("Cancel"));

                if (response)
                {
                    Analytics.TrackEvent($"Settings_RefreshAllBullData");
                    await BullDataService.Instance.DeleteAllBullsFromTable();
                    await BullDataService.Instance.GetBullDataAsync();
                    await AppNavigation.PopToRootAsync();
                }
            }
            else
            {
                //Device is not conneected - Inform User
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoConnectionAlertTitle"), TranslationHelper.Translate("NoConnectionAlertMessage"), TranslationHelper.Translate("Ok"));
                Analytics.TrackEvent($"Settings_UnSuccessfulBullDataDownload");
            }
        }

        /// <summary>
        /// Intent to go to Device OS Settings
        /// </summary>
        public ICommand OpenSettingsCommand { get; private set; }
        private void OnOpenSettingsClicked()
        {
            DependencyService.Get<IOpenSettings>().OpenSettingsOnDevice();
        }

        public async void LoadSettings()
        {
            this.MarketingLists.AddItems((await AppRepository.Instance.MarketingListRepository.FetchAll()).OrderBy(x => x.Name));
            this.OnPropertyChanged("MarketingLists");

            await LoadUserSettings();
        }

        public ICommand GetNewNewsClickedCommand { get; private set; }

        private async void OnGetNewNewsClicked()
        {
            Analytics.TrackEvent($"Settings_GetNewNewsItems");
            bool isNewsItemDataRefreshRequired = false;
            if (!AppSyncService.Instance.NewsItemService.AppOpenedFromNotificationClick)
            {
                isNewsItemDataRefreshRequired = await AppSyncService.Instance.NewsItemService.NewsItemUpdatesExist();
            }

            bool isConnected = await (ConnectivityService.Instance.IsConnectedAndReachable(true));

            if (isConnected && isNewsItemDataRefreshRequired)
            {
                bool response = await AppNavigation.DisplayAlert(TranslationHelper.Translate("NewsNewNewsTitle"), TranslationHelper.Translate("NewsNewNewsMessage"), TranslationHelper.Translate("Yes"), TranslationHelper.Translate("Later"));

                if (response)
                {
                    await LoadingScreenHelper.ShowLoadingScreen("Getting News");
                    try
                    {
                        await AppSyncService.Instance.GetNewNewsItemData();
                    }
                    catch (Exception ex)
                    {
                        ex.GetBaseException();
                    }
                    await LoadingScreenHelper.HideLoadingScreen();
                }
            }
            else
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NewsNoNewsTitle"), TranslationHelper.Translate("NewsNoNewsMessage"), TranslationHelper.Translate("Ok"));
            }
        }

        public override Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            CheckIfUnreadNewsItemsExist();
            this.PopNavigationMenuItems();

            return base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        public override Task OnPageReturned(Type previousPage, object viewParameter)
        {
            CheckIfUnreadNewsItemsExist();
            this.PopNavigationMenuItems();

            return base.OnPageReturned(previousPage, viewParameter);
        }

        public ICommand HomeClickedCommand { get; private set; }

        async void OnHomeClicked(object selectedItem)
        {
            //Set page to start page

            await AppNavigation.PushAsync(new StartView(), true);
        }

        public ICommand LoginClickedCommand { get; private set; }

        async void OnLoginClicked(object selectedItem)
        {
            bool isLoggedIn = LoginHelper.VerifyLoginDoesTokenExist();

            if (!isLoggedIn)
            {
                Page currentPage = AppNavigation.GetCurrentPage();
                if (!(currentPage is LoginView))
                {
                    await AppNavigation.PushAsync(new LoginView());
                }
                else
                {
                    MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                    mainPage.IsPresented = false;
                }
            }
        }

        public ICommand BullSearchTappedCommand { get; private set; }

        public async void OnBullSearchTapped()
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is BullSearchView))
            {
                await AppNavigation.PushAsync(new BullSearchView());
            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
            Analytics.TrackEvent("Menu_BullSearch");

        }

        public ICommand VIPGeneticsTappedCommand { get; private set; }

        public async void OnVIPGeneticsTapped()
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is VIPGeneticsView))
            {
                await AppNavigation.PushAsync(new VIPGeneticsView());
            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
            Analytics.TrackEvent("Menu_VIPGenetics");
        }

        public ICommand FavoritesTappedCommand { get; set; }

        public async void OnFavoritesTapped()
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is BullListOfFavoriteListsView))
            {
                await AppNavigation.PushAsync(new BullListOfFavoriteListsView(), false);
            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
        }

        public ICommand SavedFiltersTappedCommand { get; set; }

        public async void OnSavedFiltersTapped()
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is SavedFiltersPage))
            {
                await AppNavigation.PushAsync(new SavedFiltersPage(), false);
            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
        }

        public ICommand BeefXDairyTappedCommand { get; set; }

        public async void OnBeefXDairyViewTapped()
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is BeefXDairyView))
            {
                await AppNavigation.PushAsync(new BeefXDairyView());
                Analytics.TrackEvent($"BeefXDairy");
            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
        }

        public ICommand OnFieldRepViewTappedCommand { get; set; }
        public async void OnFieldRepViewTapped()
        {
        }

        public ICommand NewsClickedCommand { get; private set; }

        async void OnNewsClickedAsyncCommand(object selectedItem)
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is NotificationsView))
            {
                await AppNavigation.PushAsync(new NotificationsView());

            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
        }

        public async void CheckIfUnreadNewsItemsExist()
        {
            //Get the notifications list from the DB
            List<NewsItem> notifications = new List<NewsItem>();
            NewsItemRepository repo = AppRepository.Instance.NewsItemRepository;
            bool hasUnread = await repo.CheckIfAnyUnreadNotifications();
            //Set Flag appropriately
            HasUnreadNewsItems = hasUnread;
            OnPropertyChanged("HasUnreadNewsItems");
        }

        public ICommand OnBackClickedCommand { get; set; }

        void OnBackClicked(object selectedItem)
        {
            IsCurrentContentViewVisible = false;
            IsSettingsContentViewVisible = false;
            IsContactUsContentViewVisible = false;
            IsLegalContentViewVisible = false;
        }

        public ICommand SelectLanguageClickedCommand { get; private set; }

        async void OnSelectLanguageClickedCommand(object selectedItem)
        {
            await AppNavigation.PopToRootAsync();
            await AppNavigation.PushAsync(new LanguageView());
        }
        public ICommand OnAnalyticsEnabledChangedCommand
        {
            get
            {
                return new Command<bool>(async (isChecked) =>
                {
                    await Analytics.SetEnabledAsync(isChecked);
                });
            }
        }

        private bool isAnalyticsEnabled = true;
        public bool IsAnalyticsEnabled
        {
            get { return isAnalyticsEnabled; }
            set
            {
                isAnalyticsEnabled = value;
                OnPropertyChanged("IsAnalyticsEnabled");
            }
        }

        public ICommand SettingsClickedCommand { get; private set; }

        public async void OnSettingsClickedCommand(object selectedItem)
        {
            await this.LoadUserSettings();
            IsCurrentContentViewVisible = true;
            IsSettingsContentViewVisible = true;
            IsLegalContentViewVisible = false;
            IsContactUsContentViewVisible = false;
            if (SettingsContentView == null)
            {
                SettingsContentView = new SettingsContentView();
                SettingsContentView.BindingContext = this;

                IsAnalyticsEnabled = await Analytics.IsEnabledAsync();
            }
        }

        public ICommand ContactUsCallClickedCommand { get; private set; }

        public ICommand ContactUsEmailClickedCommand { get; private set; }
        private async void OnPhoneTappedAsync()
        {
            await PhoneDialerHelper.Call(number: "18005550123");
            Analytics.TrackEvent("ContactUs_Phone");
        }

        private void OnEmailTapped()
        {
            if (CrossMessaging.Current.EmailMessenger.CanSendEmail)
            {
                StringBuilder strBldr = new StringBuilder();
                strBldr.AppendLine("Device Name: " + Plugin.DeviceInfo.CrossDeviceInfo.Current.DeviceName);
                strBldr.AppendLine("Device Type: " + Plugin.DeviceInfo.CrossDeviceInfo.Current.Manufacturer + " " + Plugin.DeviceInfo.CrossDeviceInfo.Current.Model);
                strBldr.AppendLine(String.Format("Device OS Version: {0} {1}", Plugin.DeviceInfo.CrossDeviceInfo.Current.Platform, Plugin.DeviceInfo.CrossDeviceInfo.Current.Version));
                strBldr.AppendLine("Application Version: " + Plugin.DeviceInfo.CrossDeviceInfo.Current.AppVersion);
                strBldr.AppendLine("Please Do Not Edit the Above Information. Thank You" + Environment.NewLine + Environment.NewLine);

                var email = new EmailMessageBuilder()
                 .To("info@breeders-coop.example")
                 .Subject("DORRORA Dairy Bull Search")
                 .Body(strBldr.ToString())
                 .Build();

                CrossMessaging.Current.EmailMessenger.SendEmail(email);
                Analytics.TrackEvent("ContactUs_Email");
            }
        }

        public ICommand ContactUsClickedCommand { get; private set; }

        public void OnContactUsClickedCommand(object selectedItem)
        {
            IsContactUsContentViewVisible = true;
            IsCurrentContentViewVisible = true;
            IsSettingsContentViewVisible = false;
            IsLegalContentViewVisible = false;
            if (ContactUsContentView == null)
            {
                ContactUsContentView = new ContactUsContentView();
                ContactUsContentView.BindingContext = this;
            }
        }

        public ICommand EULAClickedCommand { get; private set; }

        private void OnEULAClicked()
        {
            Launcher.OpenAsync(new Uri(ApplicationContext.EndUserLicenseAgreementURI));
        }

        public ICommand PrivacyClickedCommand { get; private set; }

        private void OnPrivacyClicked()
        {
            Launcher.OpenAsync(new Uri(ApplicationContext.PrivacyPolicyURI));
        }

        public ICommand AboutClickedCommand { get; private set; }

        async void OnAboutClickedCommand(object selectedItem)
        {
            Page currentPage = AppNavigation.GetCurrentPage();
            if (!(currentPage is AboutView))
            {
                await AppNavigation.PushAsync(new AboutView());

            }
            else
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
            }
        }

        public ICommand LegalClickedCommand { get; private set; }

        public void OnLegalClickedCommand(object selectedItem)
        {
            IsLegalContentViewVisible = true;
            IsCurrentContentViewVisible = true;
            IsSettingsContentViewVisible = false;
            IsContactUsContentViewVisible = false;
            if (LegalContentView == null)
            {
                LegalContentView = new LegalContentView();
                LegalContentView.BindingContext = this;
            }
        }

        public ICommand RemoveAccountClickedCommand { get; private set; }

        public void OnRemoveAccountClickedCommand(object selectedItem)
        {
            Task task = AccountDeletionHelper.DeleteAccount();
        }

        public ICommand SignOutClickedCommand { get; private set; }
        private async void OnSignOutClicked()
        {
            if (LoginHelper.VerifyLoginDoesTokenExist())
            {
                await LoginHelper.Logout();
                this.PopNavigationMenuItems();
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                mainPage.IsPresented = false;
                await AppNavigation.PopToRootAsync();
            }
        }

        private async Task<bool> CanShowVIPGenetics()
        {
            MarketingList currentMarketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
            if (currentMarketingList?.DisplayVIPBulls ?? false)
            {
                return true;
            }
            return false;
        }
    }
}
