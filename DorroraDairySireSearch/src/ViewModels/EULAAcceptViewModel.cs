/*
 * Runs the screen where the user accepts the licence terms and picks a region and a language. The
 * constructor builds the commands, decides whether the "terms updated" notice shows, fills the
 * language list and starts an asynchronous load of the marketing lists, which then restores
 * earlier choices. Picking a marketing list also picks its default language, and picking a
 * language switches the current culture and re-notifies every translated label so bound text
 * redraws. Agreeing writes the choices to settings and merges the marketing list into the stored
 * user's settings JSON. It then replaces the main page and, depending on connectivity and stored
 * bull data, offers a bull data download or caches the bulls already stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Xamarin.Essentials;

using Xamarin.Forms;
using Skyline.Forms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;
using Page = Xamarin.Forms.Page;
using Application = Xamarin.Forms.Application;

namespace Dorrora.DairySireSearch.ViewModels
{
    public class EULAAcceptViewModel : BasePageViewModel
    {
        private bool showUpdateText;
        public bool ShowUpdateText
        {
            get => showUpdateText;
            set
            {
                showUpdateText = value;
                OnPropertyChanged();
            }
        }

        public ICommand OnAgreeClickedCommand { get; set; }
        public EULAAcceptViewModel()
        {
            EULAClickedCommand = new Command(OnEULAClicked);
            PrivacyClickedCommand = new Command(OnPrivacyClicked);
            OnAgreeClickedCommand = new Command(AgreeClicked);
            // True only for a returning user: an acceptance time was stored before (not MinValue)
            // and a marketing list is saved, so the screen is being shown again rather than on
            // first run.
            ShowUpdateText = (SettingsHelper.UserAcceptedEULADateTime != DateTime.MinValue &&
                    !string.IsNullOrEmpty(SettingsHelper.MarketingList));
            // Filled before LoadData runs, because both LoadData and the SelectedMarketingList
            // setter search Languages.
            languages = LanguageHelper.PopulateLanguages();
            // Must exist before LoadData, which appends into it with AddItems instead of replacing
            // it.
            MarketingLists = new FastObservableCollection<MarketingList>();
            // LoadData is async void, so the constructor returns before the marketing lists and
            // the restored selections arrive.
            LoadData();
        }

        /// <summary>
        /// All three settings are written before the first await, so they are stored even if the
        /// user lookup or save that follows does not finish.
        /// </summary>
        async void AgreeClicked()
        {
            // Once this is no longer MinValue, ShowUpdateText will be true on a later visit as
            // long as a marketing list is also saved.
            SettingsHelper.UserAcceptedEULADateTime = DateTime.Now;
            SettingsHelper.MarketingList = SelectedMarketingList.Id;
            SettingsHelper.SelectedLanguage = SelectedLanguage.Culture.ToString();

            // update user record based on what is in SettingsHelper and sync to cloud
            // this is so even if we don't get update from cloud later, the few settings 
            // in SettingsHelper would still be passed along to other devices the 
            // next time the user has an update pushed to the cloud
            UserDetail user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            // With no matching user record, the choices live only in the local settings.
            if (user != null)
            {
                Dictionary<string, string> settings = new Dictionary<string, string>();
                // Existing settings are kept so only MarketingListKey changes; for example
                // {"A":"1"} with list id "X" becomes {"A":"1","MarketingListKey":"X"}.
                var settingFromDB = user.GetDeserializedSettings();
                if (settingFromDB != null)
                {
                    settings = settingFromDB;
                }
                settings["MarketingListKey"] = SelectedMarketingList.Id.ToString();
                user.SettingsString = Newtonsoft.Json.JsonConvert.SerializeObject(settings);

                await AppRepository.Instance.UserRepository.Save(user);
            }

            // Not awaited, so AgreeClicked returns as soon as the navigation and bull data checks
            // have started.
            GoToStartViewAsync();
        }

        /// <summary>
        /// Swaps in the start view first, so the prompts below appear over the new main page. Every
        /// path except a confirmed download ends in CacheBulls.
        /// </summary>
        private async void GoToStartViewAsync()
        {
            ReloadMasterDetailView();

            if (await ConnectivityService.Instance.IsConnectedAndReachable(false) && SettingsHelper.IsReadyToShowNewBullsAlert)
            {
                bool isBullDataRefreshRequired = await BullDataService.Instance.IsBullDataRefreshRequired();

                // No prompt is shown while a loading screen is already up.
                if (isBullDataRefreshRequired && !LoadingScreenHelper.IsLoadingScreenVisible)
                {

                    bool response;

                    // One of three prompts is chosen: no stored bulls gives the first-run wording;
                    // a download count still at its default gives the new-data wording; any other
                    // count gives the resume wording. All three answer Yes or Later.
                    if (!await AppRepository.Instance.BullRepository.BullDataExists())
                    {
                        //if no bull data, it means this is first run or the user data was purged due
                        //to app price change from one pricing group to another 
                        response = await AppNavigation.DisplayAlert(
                            TranslationHelper.Translate("NewBullDataFirstRunTitle"),
                            TranslationHelper.Translate("NewBullDataMessage"),
                            TranslationHelper.Translate("Yes"),
                            TranslationHelper.Translate("Later"));
                    }
                    else if (SettingsHelper.BullDataDownloadCount == SettingsHelper.BullDataDownloadCountDefault)
                    {
                        // bull data download aborted
                        response = await AppNavigation.DisplayAlert(
                            TranslationHelper.Translate("NewBullDataTitle"),
                            TranslationHelper.Translate("NewBullDataMessage"),
                            TranslationHelper.Translate("Yes"),
                            TranslationHelper.Translate("Later"));

                    }
                    else
                    {
                        // bull data download paused
                        response = await AppNavigation.DisplayAlert(
                            TranslationHelper.Translate("ResumeBullDataTitle"),
                            TranslationHelper.Translate("ResumeBullDataMessage"),
                            TranslationHelper.Translate("Yes"),
                            TranslationHelper.Translate("Later"));

                    }


                    // On Yes the bull data is downloaded and the stack is popped to the start
                    // view, and after that news items may be fetched too.
                    if (response)
                    {
                        await BullDataService.Instance.GetBullDataAsync();
                        await AppNavigation.PopToRootAsync();

                        // When the app was opened from a notification click, the && skips the
                        // update check and no news fetch happens.
                        bool isNewsItemDataRefreshRequired = !AppSyncService.Instance.NewsItemService.AppOpenedFromNotificationClick
                            && await AppSyncService.Instance.NewsItemService.NewsItemUpdatesExist();
                        if (await ConnectivityService.Instance.IsConnectedAndReachable(true) & isNewsItemDataRefreshRequired)
                        {
                            await AppSyncService.Instance.GetNewNewsItemData();
                        }
                    }
                    else
                    {
                        await AppNavigation.DisplayAlert(
                            TranslationHelper.Translate("GetBullDataLaterTitle"),
                            TranslationHelper.Translate("GetBullDataLaterMessage"),
                            TranslationHelper.Translate("Ok"));

                        // The refusal is stored in settings, and the bulls already on the device
                        // are cached for use.
                        SettingsHelper.UserChoseToGetBullDataLater = true;
                        AppRepository.Instance.BullRepository.CacheBulls();
                   }
                }
                else
                {
                    AppRepository.Instance.BullRepository.CacheBulls();
                }
            }
            else
            {
                AppRepository.Instance.BullRepository.CacheBulls();
            }
        }

        /// <summary>
        /// Builds a new master-detail shell whose detail is a navigation page rooted at the start
        /// view. AppNavigation is given both pages before they become MainPage, so the alerts and
        /// PopToRootAsync in GoToStartViewAsync run against the new pages.
        /// </summary>
        public void ReloadMasterDetailView()
        {
            Views.MasterDetailView app = new Views.MasterDetailView();
            NavigationPage navigationPage = new NavigationPage(new Views.StartView());
            AppNavigation.Initialize(navigationPage, app);
            app.Detail = navigationPage;

            Application.Current.MainPage = app;
            // Hides the navigation bar and, on Windows, places the page toolbar at the bottom.
            NavigationPage.SetHasNavigationBar(Application.Current, false);
            Xamarin.Forms.PlatformConfiguration.WindowsSpecific.Page.SetToolbarPlacement(Application.Current.MainPage.On<Xamarin.Forms.PlatformConfiguration.Windows>(), ToolbarPlacement.Bottom);
        }


        public ICommand EULAClickedCommand { get; private set; }

        private void OnEULAClicked()
        {
            // The launch is not awaited; the URI comes from ApplicationContext.
            Launcher.OpenAsync(new Uri(ApplicationContext.EndUserLicenseAgreementURI));
        }
        public ICommand PrivacyClickedCommand { get; private set; }

        private void OnPrivacyClicked()
        {
            Launcher.OpenAsync(new Uri(ApplicationContext.PrivacyPolicyURI));
        }

        private FastObservableCollection<Language> languages;
        public FastObservableCollection<Language> Languages
        {
            get => languages;
            set
            {
                languages = value;
                OnPropertyChanged();
            }
        }

        public Language selectedLanguage;
        public Language SelectedLanguage
        {
            get => selectedLanguage;
            set
            {
                selectedLanguage = value;
                OnPropertyChanged();
                // CanContinue depends on this value, so bound controls are told to read it again.
                OnPropertyChanged(nameof(CanContinue));
                // A null value, for example when a region's default language is not in the list,
                // clears the selection without touching the current culture.
                if (selectedLanguage != null)
                {
                    // The culture is set before the label notifications below, so when those
                    // getters are read again they translate with the new culture.
                    TranslationHelper.SetCurrentCulture(SelectedLanguage.Culture);
                    SettingsHelper.SelectedLanguage = SelectedLanguage.Culture.ToString();

                    OnPropertyChanged(nameof(EULADescriptionString));
                    OnPropertyChanged(nameof(EULALinkString));
                    OnPropertyChanged(nameof(UpdatedEULAMessageString));
                    OnPropertyChanged(nameof(PrivacyPolicyString));
                    OnPropertyChanged(nameof(IAgreeString));
                    OnPropertyChanged(nameof(SelectLanguageString));
                    OnPropertyChanged(nameof(SelectRegionString));
                }
            }
        }
        /// <summary>
        /// These labels are translated on every read and never cached, which is why the
        /// SelectedLanguage setter raises a change for each one.
        /// </summary>
        public string EULADescriptionString => TranslationHelper.Translate("EULALinkText");
        public string EULALinkString => TranslationHelper.Translate("EULALink");
        public string UpdatedEULAMessageString => TranslationHelper.Translate("EULAUpdatedText");
        public string PrivacyPolicyString => TranslationHelper.Translate("PrivacyPolicy");

        public string SelectLanguageString => TranslationHelper.Translate("SelectLanguage");
        public string IAgreeString => TranslationHelper.Translate("IAgree");

        public string SelectRegionString => TranslationHelper.Translate("SelectRegion");

        private MarketingList selectedMarketingList;
        public MarketingList SelectedMarketingList
        {
            get => selectedMarketingList;
            set
            {
                // When set, this looks up the language whose culture name equals
                // DefaultLanguageCode; for example "de-DE" matches CultureInfo("de-DE").
                selectedMarketingList = value;

                OnPropertyChanged();
                OnPropertyChanged(nameof(CanContinue));

                // Select language automatically.
                if (selectedMarketingList != null)
                    SelectedLanguage = Languages.Where(x => x.Culture.ToString() == selectedMarketingList.DefaultLanguageCode).FirstOrDefault();
            }
        }

        private FastObservableCollection<MarketingList> marketingLists;
        public FastObservableCollection<MarketingList> MarketingLists
        {
            get => marketingLists;
            set
            {
                marketingLists = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Loads the stored lists sorted by name. If none are stored and the device is online, it
        /// pulls them from the cloud and loads them again; if it is offline, it shows an alert that
        /// is not awaited. It then restores the saved marketing list and the current language.
        /// </summary>
        public async void LoadData()
        {
            MarketingLists.AddItems((await AppRepository.Instance.MarketingListRepository.FetchAll()).OrderBy(x => x.Name));

            // start the cloud sync only if there is internet and no data was found for marketing lists
            if (await ConnectivityService.Instance.IsConnectedAndReachable(false) && !MarketingLists.Any())
            {
                await AppSyncService.Instance.PullAsyncMarketingList();

                MarketingLists.AddItems((await AppRepository.Instance.MarketingListRepository.FetchAll()).OrderBy(x => x.Name));
            }
            else if (!await ConnectivityService.Instance.IsConnectedAndReachable(false))
            {

                AppNavigation.DisplayAlert(TranslationHelper.Translate("ConnectionRequired"), TranslationHelper.Translate("ConnectionRequiredDetail"), TranslationHelper.Translate("Ok"));
            }

            // AddItems fills the collection in place, so the property change is raised to make
            // bindings refresh.
            OnPropertyChanged(nameof(MarketingLists));

            // select the proper marketing list from before data refresh
            string marketingList = SettingsHelper.MarketingList;
            // Null when no id is saved or the saved id is not among the loaded lists, and then the
            // language is not changed here.
            SelectedMarketingList = MarketingLists.Where(x=> x.Id == marketingList).FirstOrDefault();

            // select appropriate language
            CultureInfo culture = TranslationHelper.CheckAndSetSelectedLanguage();
            // should be in first space delimited token of NativeName and capitalized
            string displayName = UtilitiesHelper.UppercaseFirstCharacter(culture.NativeName.Split(' ')[0]);
            // Runs after the marketing list is restored, so the saved or current culture wins over
            // the list's default language. For example a NativeName of "Deutsch (Deutschland)"
            // gives "Deutsch". It is null if the culture is not in the list.
            SelectedLanguage = Languages.Where(x => x.DisplayName == displayName).FirstOrDefault();
        }


        /// <summary>
        /// True only once both a language and a marketing list are chosen.
        /// </summary>
        public bool CanContinue 
        { 
            get 
            { 
                return SelectedLanguage != null && SelectedMarketingList != null;
            } 
        }

    }
}
