/*
 * Sets up the Xamarin.Forms application and decides what happens on launch, on resume and when an
 * app link arrives. The constructor registers the component license and applies the saved
 * language. It then builds a master-detail root whose navigation stack starts on the EULA page
 * until an acceptance time is stored, and hands both pages to AppNavigation. OnStart and OnResume
 * both run HandleStartup, a database move, a marketing-list pull and HandleLoginEmailProcess, then
 * sync user data when a user is known. HandleStartup keeps the user on the EULA page until EULA,
 * language and an existing marketing list are all in place, and only then refreshes news and
 * offers a bull data download. App links are split into a page name and an id query value, then
 * routed to a news item or a bull page.
 */
using System;
using System.Web;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Notifications;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Skyline.Forms;
using Syncfusion.Licensing;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration.WindowsSpecific;
using Application = Xamarin.Forms.Application;

namespace Dorrora.DairySireSearch
{
    public partial class App : Application
    {
        public static object RootViewController { get; set; }

        public App()
        {
            // Registered first, before InitializeComponent builds any XAML.
            SyncfusionLicenseProvider.RegisterLicense("YOUR_SYNCFUSION_LICENSE_KEY");
            // Runs before the resources and XAML load, so any translation looked up while they
            // build sees the selected language.
            TranslationHelper.CheckAndSetSelectedLanguage();
            // App.Resources.xaml.cs's converters, icon strings, styles and templates, which App.xaml's styles use.
            InitializeResources();
            InitializeComponent();
            ApplicationContext.Initialize();
            var rootPage = new MasterDetailView();
            // A stored EULA acceptance time equal to the DateTime.MinValue sentinel (in UTC form)
            // means no acceptance was saved, so the stack starts on EULAAcceptView; any other
            // value starts on StartView.
            var navigationPage =  SettingsHelper.UserAcceptedEULADateTime == DateTime.MinValue.ToUniversalTime() ? new NavigationPage(new EULAAcceptView()) : new NavigationPage(new StartView());
            // AppNavigation gets both pages before the root's Detail and MainPage are set; every
            // later push, pop and alert in this class goes through it.
            AppNavigation.Initialize(navigationPage, rootPage);
            rootPage.Detail = navigationPage;
            MainPage = rootPage;
            NavigationPage.SetHasNavigationBar(this, false);
            // Windows-specific toolbar placement; other platforms ignore this platform
            // configuration.
            MainPage.On<Xamarin.Forms.PlatformConfiguration.Windows>().SetToolbarPlacement(ToolbarPlacement.Bottom);
        }

        /// <summary>
        /// Order matters: App Center starts first so analytics and crash reporting cover the rest,
        /// the user is refreshed only when a mobile service id is stored, and the marketing list is
        /// pulled before HandleStartup looks up the selected list.
        /// </summary>
        protected override async void OnStart()
        {
            // An exception ends the sequence at that step, so the later steps are skipped; it is
            // caught and not rethrown, so it does not escape this async void method.
            try
            {
                AppCenter.Start("uwp=YOUR_UWP_APPCENTER_SECRET;android=YOUR_ANDROID_APPCENTER_SECRET;ios=YOUR_IOS_APPCENTER_SECRET",
                    typeof(Analytics), typeof(Crashes));
                await Analytics.SetEnabledAsync(true);
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    await ApplicationContext.UpdateCurrentUser();
                }
                await AppSyncService.Instance.PullAsyncMarketingList();
                await HandleStartup(true);
                await AppRepository.Instance.MoveDataFromOneSqliteDBToTheOther();
                await HandleLoginEmailProcess();
                // With a login token present, rows saved with no user are assigned to the current
                // user before the full pull, and the duplicate list name check runs after it.
                if (LoginHelper.VerifyLoginDoesTokenExist())
                {
                    await AppRepository.Instance.AssignDataWithNoUserToCurrentUser();
                    await AppSyncService.Instance.PullAsyncAll(false, false, false);
                    await AppRepository.Instance.SavedFavoriteBullListRepository.UpdateListNameIfDuplicateListName();
                }
            }
            catch (Exception e)
            {
                e.GetBaseException();
            }
        }

        /// <summary>
        /// Signs the user out when a token exists but no login email is stored, or when the forced
        /// sign-out setting is on.
        /// </summary>
        private static async System.Threading.Tasks.Task HandleLoginEmailProcess()
        {
            // && binds tighter than ||, so this reads (token and empty email) or
            // ShouldUserBeLoggedOut; the forced flag alone is enough, even with no token.
            if (LoginHelper.VerifyLoginDoesTokenExist() && SettingsHelper.LoginEmail == string.Empty || SettingsHelper.ShouldUserBeLoggedOut)
            {
                await LoginHelper.Logout(true);
                // A true result, the SignIn choice, opens LoginView; Ok just leaves the user
                // signed out.
                bool doesUserWantToSignIn = await AppNavigation.DisplayAlert(
                    TranslationHelper.Translate("AutoSignOutTitle"), TranslationHelper.Translate("AutoSignOutMessage"),
                    TranslationHelper.Translate("SignIn"), TranslationHelper.Translate("Ok"));
                if (doesUserWantToSignIn)
                {
                    await AppNavigation.PushAsync(new LoginView());
                }
            }
            // The distributor-employee setting is refreshed whether or not a sign-out happened,
            // but only when the connectivity check passes.
            if (await ConnectivityService.Instance.IsConnectedAndReachable(true))
            {
                await LoginHelper.SetIsDistributorEmployeeSetting();
            }
        }

        protected override async void OnAppLinkRequestReceived(Uri uri)
        {
            base.OnAppLinkRequestReceived(uri);
            try
            {
                var queryDictionary = HttpUtility.ParseQueryString(uri.Query);
                // For the path "/links/NewsItem?id=42", trimming and splitting on '/' gives
                // [links, NewsItem?id=42]; splitting the second part on '?' gives page NewsItem,
                // and id comes from the parsed query as 42.
                var pathAndQuery = uri.PathAndQuery.Trim('/');
                var pathAndQueryParsed = pathAndQuery.Split('/');
                var directory = pathAndQueryParsed[0];
                // A URI with a single path segment has no index 1, so this throws and falls to the
                // catch below.
                var pageAndId = pathAndQueryParsed[1];
                var pageAndIdParsed = pageAndId.Split('?');
                var page = pageAndIdParsed[0];
                // id is null when the query has no id key, and it is passed on unchanged.
                var id = queryDictionary["id"];

                switch (page)
                {
                    case ("NewsItem"):
                        await DeepLinkToNewItemDetail(id);
                        break;
                    case ("Highlights"):
                        await DeepLinkToBullHighlightsAsync(id);
                        break;
                    default:
                        // Unknown page names throw so they reach the same catch as other parsing
                        // errors.
                        throw new ApplicationException("Could not parse URI");
                }
            }
            catch (Exception)
            {
                // Any failure, including one thrown inside the deep-link helpers, pops to root
                // before the parsing alert.
                await AppNavigation.PopToRootAsync();
                var title = TranslationHelper.Translate("DeepLinkParsingIssueTitle");
                var message = TranslationHelper.Translate("DeepLinkParsingIssueMessage");
                await AppNavigation.DisplayAlert(title, message, TranslationHelper.Translate("Ok"));
            }
        }

        /// <summary>
        /// Looks up the item before any navigation; a missing item pops to root and shows an alert
        /// instead of opening the detail page.
        /// </summary>
        private async System.Threading.Tasks.Task DeepLinkToNewItemDetail(string id)
        {
            var newsItem = await AppRepository.Instance.NewsItemRepository.GetNewsItemForDisplay(id);
            if (newsItem == null)
            {
                var title = TranslationHelper.Translate("DeepLinkNewsItemNotFoundTitle");
                var message = TranslationHelper.Translate("DeepLinkNewsItemNotFoundMessage");
                await AppNavigation.PopToRootAsync();
                await AppNavigation.DisplayAlert(title, message, TranslationHelper.Translate("Ok"));
                return;
            }

            // The loading screen covers only the pop and push; finally hides it even if navigation
            // throws, and that exception then reaches the caller's catch.
            await LoadingScreenHelper.ShowLoadingScreen();
            try
            {
                await AppNavigation.PopToRootAsync();
                await AppNavigation.PushAsync(new NotificationDetailView(), newsItem);
            }
            finally
            {
                await LoadingScreenHelper.HideLoadingScreen();
            }
        }
        
        /// <summary>
        /// The link's id value is used as the bull key.
        /// </summary>
        private async System.Threading.Tasks.Task DeepLinkToBullHighlightsAsync(string bullKey)
        {
            var bull = await AppRepository.Instance.BullRepository.GetBullByBullKey(bullKey);
            if (bull == null)
            {
                var title = TranslationHelper.Translate("DeepLinkBullNotFoundTitle");
                var message = TranslationHelper.Translate("DeepLinkBullNotFoundMessage");
                await AppNavigation.PopToRootAsync();
                await AppNavigation.DisplayAlert(title, message, TranslationHelper.Translate("Ok"));
                return;
            }

            await LoadingScreenHelper.ShowLoadingScreen();
            try
            {
                // This message is built in English from the bull name, unlike the translated alert
                // text.
                LoadingScreenHelper.UpdateMessage("Loading " + bull.Name);
                await AppNavigation.PopToRootAsync();
                await AppNavigation.PushAsync(new BullView(), bull);
            }
            finally
            {
                await LoadingScreenHelper.HideLoadingScreen();
            }
        }

        protected override void OnSleep()
        {

        }

        /// <summary>
        /// Same steps as OnStart with differences: HandleStartup(false) skips bull caching,
        /// HandleStartup runs before the marketing list pull, the sync depends on a stored
        /// MobileServiceUserId rather than a login token, and there is no try/catch.
        /// </summary>
        protected override async void OnResume()
        {
            await HandleStartup(false);
            await AppRepository.Instance.MoveDataFromOneSqliteDBToTheOther();
            await AppSyncService.Instance.PullAsyncMarketingList();
            await HandleLoginEmailProcess();
            if (SettingsHelper.MobileServiceUserId != string.Empty)
            {
                await AppSyncService.Instance.PullAsyncAll(false, false, false);
                await AppRepository.Instance.SavedFavoriteBullListRepository.UpdateListNameIfDuplicateListName();
            }

            // After the sync the marketing list gate is checked again; a null result or one with
            // an empty Id counts as missing.
            var selectedMarketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
            bool doesSelectedMarketingListExist = string.IsNullOrEmpty(selectedMarketingList?.Id) ? false : true;
            bool didUserAcceptedEULA = await AppSyncService.Instance.EULAService.DoesUserHaveAccetpedEULA();
            // An empty setting or a list not found shows the alert only when EULA is accepted,
            // then pushes EULAAcceptView unless it is already on top, so repeated resumes do not
            // stack copies.
            if (string.IsNullOrEmpty(SettingsHelper.MarketingList) || !doesSelectedMarketingListExist)
            {
                if (!doesSelectedMarketingListExist && didUserAcceptedEULA)
                {
                    await AppNavigation.DisplayAlert(TranslationHelper.Translate("Oops"), 
                        TranslationHelper.Translate("MissingMarketingListMessage"), TranslationHelper.Translate("Ok"));
                }

                if (AppNavigation.GetCurrentPage() is EULAAcceptView) return;
                await AppNavigation.PushAsync(new EULAAcceptView(), true);
                return;
            }
        }

        /// <summary>
        /// With cacheBulls true (as OnStart passes), CacheBulls runs on every path that does not
        /// start a download; OnResume passes false and never caches here.
        /// </summary>
        public async System.Threading.Tasks.Task HandleStartup(bool cacheBulls)
        {
            // Skips everything, including the gate, while a bull data call is in progress.
            if (BullDataService.Instance.IsInServiceCall)
            {
                return;
            }
            bool hasSavedLanguageSelection = TranslationHelper.CheckForSavedLanguageSelection();
            bool didUserAcceptedEULA = await AppSyncService.Instance.EULAService.DoesUserHaveAccetpedEULA();
            var selectedMarketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
            bool doesSelectedMarketingListExist = string.IsNullOrEmpty(selectedMarketingList?.Id) ? false : true;

            // Any one missing condition sends the user to EULAAcceptView; for example, EULA
            // accepted but a saved list id that no longer fetches a list shows the missing-list
            // alert first, then the EULA page.
            if (!didUserAcceptedEULA || hasSavedLanguageSelection == false || string.IsNullOrEmpty(SettingsHelper.MarketingList) || !doesSelectedMarketingListExist)
            {
                if (!doesSelectedMarketingListExist && didUserAcceptedEULA)
                {
                    await AppNavigation.DisplayAlert(TranslationHelper.Translate("Oops"), 
                        TranslationHelper.Translate("MissingMarketingListMessage"), TranslationHelper.Translate("Ok"));
                }

                if (AppNavigation.GetCurrentPage() is EULAAcceptView)
                {
                    return;
                }
                await AppNavigation.PushAsync(new EULAAcceptView(), true);
                return;
            }

            // News refresh is skipped when the app was opened from a notification click; &&
            // short-circuits, so NewsItemUpdatesExist is not called in that case.
            bool isNewsItemDataRefreshRequired = !AppSyncService.Instance.NewsItemService.AppOpenedFromNotificationClick &&
                                                 await AppSyncService.Instance.NewsItemService.NewsItemUpdatesExist();
            if (await ConnectivityService.Instance.IsConnectedAndReachable(true) && isNewsItemDataRefreshRequired)
            {
                await AppSyncService.Instance.GetNewNewsItemData();
            }

            if (await ConnectivityService.Instance.IsConnectedAndReachable(false) &&  SettingsHelper.IsReadyToShowNewBullsAlert)
            {
                bool isBullDataRefreshRequired = await BullDataService.Instance.IsBullDataRefreshRequired();
                // No prompt while a loading screen is up; that case falls to the else branch and
                // only caches.
                if (isBullDataRefreshRequired && !LoadingScreenHelper.IsLoadingScreenVisible)
                {
                    bool response;
                    // A download count equal to its default picks the new-data wording; any other
                    // count picks the resume wording.
                    if (SettingsHelper.BullDataDownloadCount == SettingsHelper.BullDataDownloadCountDefault)
                    {
                        response = await
                            AppNavigation.DisplayAlert(TranslationHelper.Translate("NewBullDataTitle"),
                                TranslationHelper.Translate("NewBullDataMessage"),
                                TranslationHelper.Translate("Yes"), TranslationHelper.Translate("Later"));
                    }
                    else
                    {
                        response = await AppNavigation.DisplayAlert(TranslationHelper.Translate("ResumeBullDataTitle"),
                            TranslationHelper.Translate("ResumeBullDataMessage"),
                            TranslationHelper.Translate("Yes"), TranslationHelper.Translate("Later"));
                    }

                    if (response)
                    {
                        // Accepting downloads and pops to root, with no caching call on this path.
                        await BullDataService.Instance.GetBullDataAsync();
                        await AppNavigation.PopToRootAsync();
                    }
                    else
                    {
                        await AppNavigation.DisplayAlert(
                            TranslationHelper.Translate("GetBullDataLaterTitle"),
                            TranslationHelper.Translate("GetBullDataLaterMessage"),
                            TranslationHelper.Translate("Ok"));
                        // Declining is recorded in settings after the explanatory alert.
                        SettingsHelper.UserChoseToGetBullDataLater = true;
                        if (cacheBulls)
                        {
                            AppRepository.Instance.BullRepository.CacheBulls();
                        }
                    }
                }
                else
                {
                    if (cacheBulls)
                    {
                        AppRepository.Instance.BullRepository.CacheBulls();
                    }
                }
            }
            else
            {
                if (cacheBulls)
                {
                    AppRepository.Instance.BullRepository.CacheBulls();
                }
            }

            // Reached only when the gate passes and no service call is running; the early returns
            // leave this flag as it was.
            AppSyncService.Instance.NewsItemService.AppOpenedFromNotificationClick = false;
        }


        /// <summary>
        /// Sends non-blank CrashLog.txt content to Logger with an "(APP CRASH) - " prefix, then
        /// writes an empty string back so the same text is not logged again.
        /// </summary>
        private async void LogPreviousCrash()
        {
            var localStorage = DependencyService.Get<ILocalStorageService>();
            var crashText = localStorage.LoadFile("CrashLog.txt");
            if (!string.IsNullOrWhiteSpace(crashText))
            {
                await Logger.Log("(APP CRASH) - " + crashText);
            }
            localStorage.SaveFile("CrashLog.txt", string.Empty);
        }

        /// <summary>
        /// Opens LanguageView only when no language selection is saved.
        /// </summary>
        private static async void LaunchSelectLanguageIfNoSelectionSavedAsync()
        {
            var hasSavedLanguageSelection = TranslationHelper.CheckForSavedLanguageSelection();
            if (!hasSavedLanguageSelection)
            {
                await AppNavigation.PushAsync(new LanguageView());
            }
        }
    }
}
