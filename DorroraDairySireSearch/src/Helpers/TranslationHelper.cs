using System;
using System.Reflection;
using System.Globalization;
using System.Threading;
using Xamarin.Forms;
using Dorrora.DairySireSearch.DependencyServices;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// This class is a wrapper around the resource file
    /// Call Translate with the key you want from the
    /// resource file to get it back.
    /// </summary>
    public static class TranslationHelper
    {

        /// <summary>
        /// Must match the name of the embedded resource in this assembly, or GetString cannot find
        /// the resource set.
        /// </summary>
        private const string ResourceId = "Dorrora.DairySireSearch.Resources.Resources";

        /// <summary>
        /// Runs before any member is first used, so a saved language is applied before the first
        /// Translate call.
        /// </summary>
        static TranslationHelper()
        {
            CheckAndSetSelectedLanguage();
        }

        /// <summary>
        /// Translates the specified key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns>Returns value from resource file with given key</returns>
        public static string Translate(string key)
        {
            // A null key gives an empty string, so bindings show nothing rather than throwing.
            if (key == null)
                return "";

            var language = typeof(TranslationHelper);
            var info = language.GetTypeInfo();
            var assembly = info.Assembly;

            var resourceManager = new System.Resources.ResourceManager(ResourceId, assembly);

            // The lookup uses Resources.Resources.Culture, not the thread culture, so that
            // property must be set on every platform.
            var ret = resourceManager.GetString(key, Resources.Resources.Culture);
            if (ret != null)
            {
                return ret;
            }

            // A key with no entry comes back marked, for example "* Ok", so untranslated text
            // stands out on screen.
            return "* " + key;
        }

        /// <summary>
        /// Returns a boolean value indicating whether 
        /// there is a language saved from a prior selection
        /// </summary>
        /// <returns>a boolean value indicating whether 
        /// there is a language saved from a prior selection</returns>
        public static bool CheckForSavedLanguageSelection()
        {
            //true indicates selection found
            //false indicates no selection saved
            return !String.IsNullOrWhiteSpace(SettingsHelper.SelectedLanguage);
        }

        /// <summary>
        /// Check for a saved language selection for the user.
        /// If detected, the saved language selection is used
        /// othwerise the application defaults to "en"
        /// </summary>
        /// <returns>CultureInfo for the display language</returns>
        public static CultureInfo CheckAndSetSelectedLanguage()
        {
            //attempt to retrieve saved language selection from our preferences in isolated storage
            if (!String.IsNullOrWhiteSpace(SettingsHelper.SelectedLanguage))
            {
                //create the CultureInfo object for that language
                CultureInfo info = new CultureInfo(SettingsHelper.SelectedLanguage);
                //set the CultureInfo becasue we need to adjust deviceinfo etc
                SetCurrentCulture(info);
                //return the selected culture
                return info;
            }

            else
                return new CultureInfo("en-US");
        }

        /// <summary>
        /// Check for a saved language selection for the user.
        /// If detected, the saved language selection is used
        /// othwerise the application defaults to "en"
        /// </summary>
        /// <returns>CultureInfo for the display language</returns>
        public static CultureInfo CheckSelectedLanguage()
        {
            //attempt to retrieve saved language selection from our preferences in isolated storage
            if (!String.IsNullOrWhiteSpace(SettingsHelper.SelectedLanguage))
            {
                //create the CultureInfo object for that language
                CultureInfo info = new CultureInfo(SettingsHelper.SelectedLanguage);
                //return the selected culture
                return info;
            }
            else
                return new CultureInfo("en-US");
        }

        /// <summary>
        /// Used to adjust the platform and app's Culture values based on the 
        /// CultureInfo that was created/ passed based on the selected language/ culture
        /// </summary>
        /// <param name="savedLanguageSelection">CultureInfo of the selected language/ culture</param>
        public static void SetCurrentCulture(CultureInfo savedLanguageSelection)
        {
            // Mobile platforms push the locale through the ILocalize dependency service.
            // DependencyService.Get returns null if no implementation is registered.
            if (Device.RuntimePlatform == Device.iOS || Device.RuntimePlatform == Device.Android)
            {
                Resources.Resources.Culture = savedLanguageSelection;
                DependencyService.Get<ILocalize>().SetLocale(savedLanguageSelection);
            }
            else
            {
                // On other platforms only the calling thread's cultures change.
                Thread.CurrentThread.CurrentCulture = savedLanguageSelection;
                Thread.CurrentThread.CurrentUICulture = savedLanguageSelection;
            }

            Resources.Resources.Culture = savedLanguageSelection;

        }

    }
}
