/*
 * Backs the login screen: the constructor binds each button command to a handler. Each provider
 * handler calls LoginHelper.Login with a LoginProvider value, then
 * LoginHelper.DisplayLoginMessageBasedOnIfTokenExists to report the outcome. Apple sign-in first
 * runs the Xamarin.Essentials Apple authenticator and copies its user id, token, email and
 * authorization code into SettingsHelper before logging in, so SettingsHelper is the state these
 * steps share. The back and guest handlers only navigate, and every sign-in handler turns an
 * exception into a translated error alert.
 */
using System;
using System.Windows.Input;
using Dorrora.DairySireSearch.Helpers;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels
{
    public class LoginViewModel : BaseViewModel
    {
        #region Events
        public event EventHandler OnSignIn = delegate { };
        #endregion

        #region Properties
        /// <summary>
        /// True only on iOS 13 or later, the same test OnAppleSignInRequest makes before calling
        /// the authenticator; for example, iOS 12.4 gives Major 12 and so false.
        /// </summary>
        public bool IsAppleSignInAvailable { get { return DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Version.Major >= 13; } }
        #endregion

        #region Commands
        public ICommand SignInWithAppleCommand { get; set; }
        #endregion

        #region Constructor
        public LoginViewModel()
        {
            // Each command ignores its parameter and passes null, since none of the handlers read
            // selectedItem.
            OnBackClickedCommand = new Command((object selectedItem) => OnBackClicked((object)null));
            OnSigninAzureActiveDirectoryClickedCommand = new Command((object selectedItem) => OnSigninAzureActiveDirectoryClicked((object)null));
            OnSigninFacebookClickedCommand = new Command((object selectedItem) => OnSigninFacebookClicked((object)null));
            OnSigninGoogleClickedCommand = new Command((object selectedItem) => OnSigninGoogleClicked((object)null));
            OnSigninMicrosoftClickedCommand = new Command((object selectedItem) => OnSigninMicrosoftClicked((object)null));
            ContinueAsGuestCommand = new Command((object selectedItem) => OnContinueAsGuest((object)null)); 
            SignInWithAppleCommand = new Command(async () => OnAppleSignInRequest());
        }

        /// <summary>
        /// Being async void, it cannot hand exceptions back to the command, so the try/catch below
        /// has to handle every failure here.
        /// </summary>
        private async void OnAppleSignInRequest()
        {
            try
            {
                WebAuthenticatorResult r = null;

                // On any other platform or older iOS, r stays null and the method ends without
                // logging in or showing anything.
                if (DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Version.Major >= 13)
                {
                    Analytics.TrackEvent("iOSLogin_Apple");
                    r = await AppleSignInAuthenticator.AuthenticateAsync(
                        new AppleSignInAuthenticator.Options
                        {
                            IncludeEmailScope = true,
                            IncludeFullNameScope = true,
                        });
                }

                if (r is {})
                {
                    // These keys are read with the dictionary indexer, so a response missing one
                    // of them throws and the catch below shows that as an alert.
                    SettingsHelper.MobileServiceUserId = r.Properties["user_id"];
                    SettingsHelper.MobileServiceUserToken = r.Properties["id_token"];
                    // The stored Apple email is written only while it is empty, so a later Apple
                    // sign-in keeps the first email it recorded.
                    if (String.IsNullOrEmpty(SettingsHelper.AppleLoginEmail))
                    {
                        SettingsHelper.AppleLoginEmail = r.Properties["email"];
                    }

                    SettingsHelper.AppleAuthCode = r.Properties["authorization_code"];
                    // With no login email stored yet, it takes the email from this response;
                    // otherwise it becomes the stored Apple email, so an earlier different address
                    // is replaced by AppleLoginEmail.
                    SettingsHelper.LoginEmail = String.IsNullOrEmpty(SettingsHelper.LoginEmail) ? r.Properties["email"] : SettingsHelper.AppleLoginEmail;
                    SettingsHelper.DidUseAppleSignIn = true;

                    // The loading screen is shown after the settings are written and before the
                    // Login call starts.
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("Loading"));
                    var result = await LoginHelper.Login((int)LoginProvider.Apple);
                    await LoginHelper.DisplayLoginMessageBasedOnIfTokenExists();
                }
            }
            catch (Exception e)
            {
                // Apple sign-in failures and cancellations are shown to the user in an alert.
                var baseException = e.GetBaseException();
                // Only the innermost exception's Message reaches the user here, while the other
                // provider handlers show its full ToString text.
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("Error"), baseException.Message, TranslationHelper.Translate("Ok"));
            }
        }
        #endregion

        #region OnBackClicked
        public ICommand OnBackClickedCommand { get; set; }

        /// <summary>
        /// Pops one page off the navigation stack.
        /// </summary>
        private async void OnBackClicked(Object selectedItem)
        {
            await AppNavigation.PopAsync();
        }
        #endregion

        #region OnSigninAzureActiveDirectoryClicked
        public ICommand OnSigninAzureActiveDirectoryClickedCommand { get; set; }

        private async void OnSigninAzureActiveDirectoryClicked(Object selectedItem)
        {
            try
            {
                // The provider is passed as the LoginProvider enum cast to int, and the message
                // step afterwards reports the outcome.
                var result = await LoginHelper.Login((int)LoginProvider.WindowsAzureActiveDirectory);
                await LoginHelper.DisplayLoginMessageBasedOnIfTokenExists();
            }
            catch (Exception ex)
            {
                // GetBaseException unwraps to the innermost exception, and ToString puts its type,
                // message and stack trace into the alert.
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("Error"), ex.GetBaseException().ToString(), TranslationHelper.Translate("Ok"));
            }
        }
        #endregion

        #region OnSigninFacebookClicked
        public ICommand OnSigninFacebookClickedCommand { get; set; }

        private async void OnSigninFacebookClicked(Object selectedItem)
        {
            try
            {
                // Same flow as the Azure Active Directory handler, with the Facebook provider
                // value.
                var result = await LoginHelper.Login((int)LoginProvider.Facebook);
                await LoginHelper.DisplayLoginMessageBasedOnIfTokenExists();
            }
            catch (Exception ex)
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("Error"), ex.GetBaseException().ToString(), TranslationHelper.Translate("Ok"));
            }
        }
        #endregion

        #region OnSigninGoogleClicked
        public ICommand OnSigninGoogleClickedCommand { get; set; }

        private async void OnSigninGoogleClicked(Object selectedItem)
        {
            try
            {
                // Same flow as the Azure Active Directory handler, with the Google provider value.
                var result = await LoginHelper.Login((int)LoginProvider.Google);
                await LoginHelper.DisplayLoginMessageBasedOnIfTokenExists();
            }
            catch (Exception ex)
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("Error"), ex.GetBaseException().ToString(), TranslationHelper.Translate("Ok"));
            }
        }
        #endregion

        #region OnSigninMicrosoftClicked
        public ICommand OnSigninMicrosoftClickedCommand { get; set; }

        private async void OnSigninMicrosoftClicked(Object selectedItem)
        {
            try
            {
                // Same flow as the Azure Active Directory handler, with the Microsoft account
                // provider value.
                var result = await LoginHelper.Login((int)LoginProvider.MicrosoftAccount);
                await LoginHelper.DisplayLoginMessageBasedOnIfTokenExists();
            }
            catch (Exception ex)
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("Error"), ex.GetBaseException().ToString(), TranslationHelper.Translate("Ok"));
            }
        }
        #endregion

        #region OnContinueAsGuest
        public ICommand ContinueAsGuestCommand { get; set; }
        /// <summary>
        /// First pops the navigation stack back to its root page, then closes the modal page, in
        /// that order.
        /// </summary>
        private async void OnContinueAsGuest(Object selectedItem)
        {
            await AppNavigation.PopToRootAsync();
            await AppNavigation.PopModalAsync();
        }
        #endregion
    }
}
