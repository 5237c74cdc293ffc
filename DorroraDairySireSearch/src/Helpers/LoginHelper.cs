using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Microsoft.AppCenter.Crashes;
using Microsoft.WindowsAzure.MobileServices;
using Newtonsoft.Json;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// Static helper that owns sign-in and sign-out state; all state lives in SettingsHelper, so
    /// nothing here survives beyond those settings.
    /// </summary>
    public static class LoginHelper
    {
        public static string loginFailedMessage = string.Empty;

        public static event EventHandler OnSignIn = new EventHandler((a, b) => { });
        public static EventHandler LoginStatusChanged;
        /// <summary>
        /// Returns true only when the whole login sequence completes; any exception inside is
        /// swallowed and reported as false.
        /// </summary>
        public static async Task<bool> Login(int authenticationMethod)
        {
            try
            {
                bool isLoginSuccess = false;

                // Method 5 skips the authenticator entirely and relies on the user already being
                // signed in, so no loading screen is shown on this path.
                if (authenticationMethod == 5)
                {    //No values needed.  Only dependent on User being in current Tenant.
                    isLoginSuccess = true;
                }
                else
                {
                    isLoginSuccess = await ApplicationContext.Authenticator.AuthenticateAsync(authenticationMethod);
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("SyncingPersonalSettings"));
                }

                // Also reached for method 5 never, since it is forced to true; the hide call
                // covers the screen shown above.
                if (!isLoginSuccess)  //Login failure
                {
                    await LoadingScreenHelper.HideLoadingScreen();

                    return false;
                }

                // A failed user pull is ignored so login can continue with whatever user rows are
                // already local.
                try
                {
                    await AppSyncService.Instance.PullAsyncUser();
                }
                catch (Exception ex) { }

                // Must run after the pull above, otherwise an existing remote user would be missed
                // and a duplicate created.
                var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);

                //Check if user is in Distributor Table.  If so mark them as an Employee and allow them to active the User section.
                await LoginHelper.SetIsDistributorEmployeeSetting();

                // Holds only the MarketSegment key when built locally; on the DB path it may carry
                // every setting stored for the user.
                var settings = new Dictionary<string, string>();
                if (user == null)
                {   //User did not exist in Database.  Create a new entry in the DB.
                    Models.UserDetail newUser = new Models.UserDetail()
                    {
                        Id = Guid.NewGuid().ToString(),
                        UserId = SettingsHelper.MobileServiceUserId,
                        LoginEmailAddress = SettingsHelper.LoginEmail
                    };

                    // Only a local value that matches a MarketSegments enum name is written; an
                    // empty or unknown value leaves SettingsString unset.
                    if (Enum.GetValues(typeof(Models.MarketSegments)).OfType<Models.MarketSegments>().Any(x => x.ToString() == SettingsHelper.LocalMarketSegment))
                    {   //Current Market Setting is valid so push it to the DB.
                        settings.Add("MarketSegment", SettingsHelper.LocalMarketSegment);
                        newUser.SettingsString = JsonConvert.SerializeObject(settings);
                    }

                    await AppRepository.Instance.UserRepository.Save(newUser);
                }
                else
                {   //If setting (MarketSegment specifically) is not valid then pull it from the DB.  If DB does not have valid then save the local one to the DB.
                    // A valid local segment wins and replaces the stored settings with a
                    // dictionary holding only MarketSegment, dropping other stored keys.
                    if (Enum.GetValues(typeof(Models.MarketSegments)).OfType<Models.MarketSegments>().Any(x => x.ToString() == SettingsHelper.LocalMarketSegment))
                    {   //Current Market Setting is valid so push it to the DB.
                        settings.Add("MarketSegment", SettingsHelper.LocalMarketSegment);
                        user.SettingsString = JsonConvert.SerializeObject(settings);
                    }
                    else
                    {   //If setting (MarketSegment specifically) is not valid then pull it from the DB.  If DB does not have valid then save the local one to the DB.
                        // Null from the DB keeps the empty dictionary, so the lookup below simply
                        // finds nothing.
                        var settingFromDB = user.GetDeserializedSettings();
                        if (settingFromDB != null)
                        {
                            settings = settingFromDB;
                        }

                        if (settings.TryGetValue("MarketSegment", out string marketSetting))
                        {
                            // A blank stored segment leaves both the local setting and the user's
                            // SettingsString untouched.
                            if (!string.IsNullOrWhiteSpace(marketSetting))
                            {
                                SettingsHelper.LocalMarketSegment = marketSetting;
                                user.SettingsString = JsonConvert.SerializeObject(settings);
                            }
                        }
                    }

                    // The email is refreshed on every login so the stored row follows the current
                    // sign-in account.
                    user.LoginEmailAddress = SettingsHelper.LoginEmail;
                    await AppRepository.Instance.UserRepository.Save(user);
                }

                SettingsHelper.CurrentUserLoginMethod = authenticationMethod;
                SettingsHelper.ShouldUserBeLoggedOut = false;
                
                // Runs after the user is saved so rows created while signed out can be attached to
                // this user before the full pull.
                await AppRepository.Instance.AssignDataWithNoUserToCurrentUser();

                await ApplicationContext.UpdateCurrentUser();

                //Force an initial Pull on all the individual tables at login to catch data in remote DB that were pushed there previously before the login
                await AppSyncService.Instance.PullAsyncAll(false, false, false);

                //update user individualized list's duplicate name if device to device sync occurred. If not no action occurs.
                await AppRepository.Instance.SavedFavoriteBullListRepository.UpdateListNameIfDuplicateListName();
                //Invoke event to refresh
                LoginStatusChanged.Invoke(null, null);

                // LoginStatusChanged is invoked without a null check, so it must have a subscriber
                // or the resulting exception turns this into false.
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Rethrows after logging, so a network failure here aborts Login and makes it return
        /// false.
        /// </summary>
        public static async Task SetIsDistributorEmployeeSetting()
        {
            try
            {
                HttpClient httpClient = new HttpClient();
                // 120000 ms is a two-minute timeout.
                httpClient.Timeout = TimeSpan.FromMilliseconds(120000);
                httpClient.DefaultRequestHeaders.Add("X-ZUMO-APPLICATION", "YOUR_MOBILE_APP_KEY");
                httpClient.DefaultRequestHeaders.Add("ZUMO-API-VERSION", "2.0.0");

                // Missing email is sent as an empty query value rather than failing.
                var uri = string.Format("{0}/api/DistributorController/VerifyDistributor?emailaddress={1}", BackendAddress.MobileBackend, Uri.EscapeDataString(SettingsHelper.LoginEmail ?? string.Empty));
                var res = await httpClient.GetAsync(new Uri(uri));
                if (res.IsSuccessStatusCode)
                {
                    var json = await res.Content.ReadAsStringAsync();
                    // Any response body containing the text true marks the user as an employee;
                    // every other response, including non-success status, clears the flag.
                    if (json.Contains("true"))
                    {
                        SettingsHelper.IsDistributorEmployee = true;
                    }
                    else
                    {
                        SettingsHelper.IsDistributorEmployee = false;
                    }
                }
                else
                {
                    SettingsHelper.IsDistributorEmployee = false;
                }
            }
            catch (Exception ex)
            {
                await Logger.Log($"Issue with Verifying Distributor: Email={SettingsHelper.LoginEmail} --- Exception={ex.GetBaseException()}");
                throw;
            }
        }

        //Show a default alert telling the user if they successfully logged in or if they failed to login.  Enters this process when redirecting from login web page.
        public static async Task DisplayLoginMessageBasedOnIfTokenExists()
        {
            // Hides the loading screen first so the alert is not drawn behind it.
            try
            {
                await LoadingScreenHelper.HideLoadingScreen();

                if (LoginHelper.VerifyLoginDoesTokenExist() == true)
                {   //Login was Successful
                    await Skyline.Forms.AppNavigation.DisplayAlert(TranslationHelper.Translate("LoginSuccessHeader"), TranslationHelper.Translate("LoginSuccessDescription") + " --- " + SettingsHelper.LoginEmail, TranslationHelper.Translate("Ok"));
                    // Leaves the login page only on success; on failure the user stays to retry.
                    await Skyline.Forms.AppNavigation.PopAsync();
                }
                else
                {   //Login failure.
                    await Skyline.Forms.AppNavigation.DisplayAlert(TranslationHelper.Translate("LoginFailureHeader"), TranslationHelper.Translate("LoginFailureDescription"), TranslationHelper.Translate("Ok"));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Only an empty string counts as no token; a null token is treated as present.
        /// </summary>
        public static bool VerifyLoginDoesTokenExist()
        {
            if (SettingsHelper.MobileServiceUserToken != string.Empty)
            {   //Here is the token verification to see if login was successful.
                return true;
            }

            return false;
        }

        //An Event Invoked here to refresh the screen to hide the pushLoginButton.
        public static async Task Logout(bool byPassLogOutConformation = false)
        {
            // Passing true skips the prompt and the loading screen, for callers that sign out
            // without user interaction.
            bool shouldSignOut;

            if (byPassLogOutConformation == true)
            {
                shouldSignOut = true;
            }
            else
            {
                shouldSignOut = await Skyline.Forms.AppNavigation.DisplayAlert(
                    TranslationHelper.Translate("LogoutTitle"),
                    TranslationHelper.Translate("LogoutMessage"),
                    TranslationHelper.Translate("Logout"),
                    TranslationHelper.Translate("Cancel"));
            }

            if (shouldSignOut)
            {
                if (byPassLogOutConformation == false)
                {
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("SigningOut"));
                }

                var logout = true;
                var force = false;
                // Pending offline changes are pushed up to three times before giving up, so user
                // data is not lost on purge.
                if (AppSyncService.Client.SyncContext.PendingOperations > 0)
                {
                    var pushTryCount = 0;
                    try
                    {
                        //attemp to sync the data so any unsynced data will go up to the server
                        do
                        {
                            await AppSyncService.Instance.PushAsync(false);
                            pushTryCount++;
                        } while (AppSyncService.Client.SyncContext.PendingOperations > 0 && pushTryCount < 3);
                    }
                    catch (Exception ex)
                    {
                        //leave so we can attempt a logout
                        Logger.Log(ex, false);
                    }

                    // If changes are still pending the user chooses between discarding them and
                    // staying signed in.
                    if (AppSyncService.Client.SyncContext.PendingOperations > 0)
                    {
                        if (await Skyline.Forms.AppNavigation.DisplayAlert(
                            TranslationHelper.Translate("Warning"),
                            TranslationHelper.Translate("LogoutPendingChanges"),
                            TranslationHelper.Translate("Logout"),
                            TranslationHelper.Translate("Cancel"))
                        )
                        {
                            force = true;
                        }
                        else
                        {
                            // Cancelling here keeps every credential and local table as they are.
                            logout = false;
                        }
                    }
                }

                if (logout)
                {
                    //need to delete the db changes and lets get out of here
                    try
                    {
                        // force tells the purge to drop tables even with pending operations;
                        // failures are only logged so sign-out still completes.
                        await AppSyncService.Instance.PurgeUserSpecifcTables(force);
                    }
                    catch (Exception ex)
                    {
                        //We are trying to log out, no further processing needed if something fails at this point - just make it gets logged
                        Logger.Log(ex, false);
                    }

                    // Revoking must happen before the token is cleared below, because the request
                    // sends MobileServiceUserToken.
                    if (SettingsHelper.DidUseAppleSignIn)
                    {
                        await RevokeAppleToken();
                    }

                    // An Azure AD token will be revoked when a user requests the /logout endpoint in a web
                    // application. It is important to note that requesting the /logout endpoint only removes
                    // the cookies from the session in the user agent. Its ESTScookie must be destroyed in
                    // order to expire the server-side session (https://docs.microsoft.com/en-us/azure/app-service/app-service-authentication-overview).
                    // Apple sign back im works the same as AD.
                    await AppSyncService.Client.LogoutAsync();

                    //Delete the encrypted Facebook, Google, etc. info
                    ApplicationContext.Authenticator.ClearCache();
                    
                    // The email is kept for Apple sign-in users.
                    if (!SettingsHelper.DidUseAppleSignIn)
                    {
                        SettingsHelper.LoginEmail = string.Empty;
                    }

                    SettingsHelper.MobileServiceUserToken = string.Empty;
                    SettingsHelper.MobileServiceUserId = string.Empty;
                    SettingsHelper.IsDorroraEmployee = false;
                    SettingsHelper.IsDistributorEmployee = false;
                    SettingsHelper.ShouldUserBeLoggedOut = false;
                    // Resetting the login method marks the app as signed out for the rest of the
                    // app.
                    SettingsHelper.CurrentUserLoginMethod = (int)Authenticator.AuthenticationStatus.notAuthenticated;

                    ApplicationContext.CurrentUser = null;

                    LoginStatusChanged.Invoke(null, null);
                }

                if (byPassLogOutConformation == false)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }
            }
        }

        /// <summary>
        /// Does nothing unless both the Apple code and the service token are present; the response
        /// is not inspected, so a failed revoke goes unnoticed.
        /// </summary>
        public static async Task RevokeAppleToken()
        {
            if (!string.IsNullOrEmpty(SettingsHelper.AppleAuthCode) && !string.IsNullOrEmpty(SettingsHelper.MobileServiceUserToken))
            {
                var endPoint = "https://appleid.apple.com/auth/revoke";
                using (var client = new HttpClient())
                {
                    var data = new[]
                    {
                        new KeyValuePair<string, string>("client_id", AppInfo.PackageName),
                        new KeyValuePair<string, string>("client_secret", SettingsHelper.AppleAuthCode),
                        new KeyValuePair<string, string>("token", SettingsHelper.MobileServiceUserToken),
                        new KeyValuePair<string, string>("token_type_hint", "access_token")
                    };

                    var result = await client.PostAsync(endPoint, new FormUrlEncodedContent(data));
                }
            }
        }
    }
}
