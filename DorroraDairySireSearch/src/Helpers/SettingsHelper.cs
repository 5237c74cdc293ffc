/*
 * Stores the app's persistent preferences as typed static properties over the Plugin.Settings
 * store. Each property reads its key with a fallback default and writes straight back under the
 * same key. The class itself caches nothing, so each set is visible to the next get. A few members
 * add logic on top: ResetDownloadStatus clears the bull download progress, setting
 * UserChoseToGetBullDataLater to true stamps the time, and IsReadyToShowNewBullsAlert reads that
 * stamp and may clear the flag as a side effect. Reads and writes go through the key constants, so
 * changing a key's string value orphans whatever was saved under the old string.
 */
using System;

using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters. 
    /// </summary>
    public static class SettingsHelper
    {
        /// <summary>
        /// The key strings are what gets persisted, and some differ from their constant names
        /// (MobileServiceUserTokenKey stores under "UserMobileServiceTokenKey"). Each key must stay
        /// unique, or two properties would share one stored value.
        /// </summary>
        public const string SelectedLanguageKey = "SelectedLanguage";
        public const string BullsAreLoadedKey = "BullsAreLoadedKey";
        public const string ShouldUserBeLoggedOutKey = "ShouldUserBeLoggedOutKey";
        public const string DidUseAppleSignInKey = "DidUseAppleSignInKey";

        public const string LatestBullCountKey = "LatestBullCount";
        public const string BullDataDownloadCountKey = "BullDataDownloadCountKey";
        public const string IsBullTraitMinMaxDataDownloadedKey = "IsBullTraitMinMaxDataDownloadedKey";
        public const string UserChoseToGetBullDataLaterKey = "UserChoseToGetBullDataLaterKey";
        public const string UserChoseToGetBullDataLaterTimestampKey = "UserChoseToGetBullDataLaterTimestampKey";
        public const string MobileServiceUserTokenKey = "UserMobileServiceTokenKey";
        public const string MobileServiceUserIdKey = "UserIdMobileServiceTokenKey";
        public const string IsWifiOnlyKey = "IsWifiOnlyKey";

        /// <summary>
        /// The number of hours IsReadyToShowNewBullsAlert waits, after the user postponed the bull
        /// data download, before alerting again.
        /// </summary>
        const int checkForNewBullDataVersionTimeThreshold = 12;

        public const string LastUsedCurrencyKey = "LastUsedCurrencyKey";
        public const string DefaultProposalPricingSemenTypeKey = "DefaultProposalPricingSemenTypeKey";
        public const string IsDorroraEmployeeKey = "IsDorroraEmployeeKey";
        public const string IsDistributorEmployeeKey = "IsDistributorEmployeeKey";

        public const string TablesNeedingPurgeAfterSchemaChangeKey = "TablesNeedingPurgeAfterSchemaChangeKey";
        public const string LastSlowSyncTimestampKey = "LastSlowSyncTimestampKey";
        public const string LocalMarketSegmentKey = "LocalMarketSegmentKey";

        public const string CurrentUserLoginMethodKey = "LoginMethodKey";
        public const string UserAcceptedEULADateTimeKey = "UserAcceptedEULADateTimeKey";
        public const string BreedCodeKey = "BreedCodeKey";
        public const string TraitCodeKey = "TraitCodeKey";
        public const string LoginEmailKey = "LoginEmailKey";
        public const string AppleLoginEmailKey = "AppleLoginEmailKey";
        public const string AppleAuthCodeKey = "AppleAuthCodeKey";

        public const string MarketingListKey = "MarketingListKey";

        #region Setting Constants

        /// <summary>
        /// Each default is what the matching property returns while its key has never been written,
        /// so these values describe a fresh install.
        /// </summary>
        public static readonly string SelectedLanguageDefault = string.Empty;
        public static readonly bool BullsAreLoadedDefault = false;
        public static readonly bool ShouldUserBeLoggedOutDefault = false;
        public static readonly bool DidUseAppleSignInDefault = false;
        /// <summary>
        /// ResetDownloadStatus writes this same -1 back, so after a reset the count reads as it
        /// does on a fresh install.
        /// </summary>
        public static readonly int LastestBullCountDefault = -1;
        public static readonly int BullDataDownloadCountDefault = 0;
        public static readonly bool IsBullTraitMinMaxDataDownloadedDefault = false;
        public static readonly bool UserChoseToGetBullDataLaterDefault = false;
        /// <summary>
        /// MinValue only matters once the flag is set, and the flag's setter writes a real
        /// timestamp at that point.
        /// </summary>
        public static readonly DateTime UserChoseToGetBullDataLaterTimestampDefault = DateTime.MinValue;
        public static readonly string MobileServiceUserTokenDefault = string.Empty;
        public static readonly string MobileServiceUserIdDefault = string.Empty;
        public static readonly bool IsWifiOnlyDefault = false;

        /// <summary>
        /// Unlike most defaults here this one is not empty, so LastUsedCurrency yields "USD" until
        /// another currency is saved.
        /// </summary>
        public static readonly string LastUsedCurrencyDefault = "USD";
        public static readonly int DefaultProposalPricingSemenTypeDefault = 0;
        public static readonly bool IsDorroraEmployeeDefault = false;
        public static readonly bool IsDistributorEmployeeDefault = false;
        public static readonly string TablesNeedingPurgeAfterSchemaChangeDefault = string.Empty;
        public static readonly DateTime LastSlowSyncTimestampDefault= DateTime.MinValue;
        public static readonly string LocalMarketSegmentDefault = "";
        public static readonly int CurrentUserLoginMethodDefault = 0;

        public static readonly DateTime UserAcceptedEULADateTimeDefault = DateTime.MinValue;
        public static readonly string BreedCodeDefault = "";
        public static readonly string TraitCodeDefault = "";
        public static readonly string LoginEmailDefault = "";
        public static readonly string AppleLoginEmailDefault = "";
        public static readonly string AppleAuthCodeDefault = "";

        public static readonly string MarketingListDefault = "";

        #endregion

        /// <summary>
        /// Resolved from CrossSettings on every access rather than held in a field, so every
        /// property uses whatever store the plugin currently exposes.
        /// </summary>
        private static ISettings AppSettings => CrossSettings.Current;

        /// <summary>
        /// True when either stored employee flag is set; the distributor flag is read from the
        /// store only when the first flag is false.
        /// </summary>
        public static bool IsEitherADorroraEmployeeOrDistributor()
        {
            if (IsDorroraEmployee || IsDistributorEmployee) return true;
            return false;
        }

        /// <summary>
        /// Empty means no language is chosen; TranslationHelper treats empty or whitespace this way
        /// and falls back to en-US.
        /// </summary>
        public static string SelectedLanguage
        {
            get => AppSettings.GetValueOrDefault(SelectedLanguageKey, SelectedLanguageDefault);
            set => AppSettings.AddOrUpdateValue(SelectedLanguageKey, value);
        }

        public static bool BullsAreLoaded
        {
            get => AppSettings.GetValueOrDefault(BullsAreLoadedKey, BullsAreLoadedDefault);
            set => AppSettings.AddOrUpdateValue(BullsAreLoadedKey, value);
        }

        public static bool ShouldUserBeLoggedOut
        {
            get => AppSettings.GetValueOrDefault(ShouldUserBeLoggedOutKey, ShouldUserBeLoggedOutDefault);
            set => AppSettings.AddOrUpdateValue(ShouldUserBeLoggedOutKey, value);
        }

        public static bool DidUseAppleSignIn
        {
            get => AppSettings.GetValueOrDefault(DidUseAppleSignInKey, DidUseAppleSignInDefault);
            set => AppSettings.AddOrUpdateValue(DidUseAppleSignInKey, value);
        }

        /// <summary>
        /// Read with LastestBullCountDefault, so a count that was never written and a count that
        /// was reset both read -1.
        /// </summary>
        public static int LatestBullCount
        {
            get => AppSettings.GetValueOrDefault(LatestBullCountKey, LastestBullCountDefault);
            set => AppSettings.AddOrUpdateValue(LatestBullCountKey, value);
        }

        /// <summary>
        /// Starts at 0 and is set back to 0 by ResetDownloadStatus; this class only stores the
        /// count and never increments it.
        /// </summary>
        public static int BullDataDownloadCount
        {
            get => AppSettings.GetValueOrDefault(BullDataDownloadCountKey, BullDataDownloadCountDefault);
            set => AppSettings.AddOrUpdateValue(BullDataDownloadCountKey, value);
        }
        /// <summary>
        /// Puts the download counts and the trait min/max flag back to their default values. It
        /// leaves UserChoseToGetBullDataLaterTimestamp as it was, since only a true assignment
        /// writes the timestamp.
        /// </summary>
        public static void ResetDownloadStatus()
        {
            LatestBullCount = -1;
            BullDataDownloadCount = 0;
            IsBullTraitMinMaxDataDownloaded = false;
            //if the user skipped the download, then made any changes, the counts will be off
            //so when the reset function is called clear that state out as well.
            UserChoseToGetBullDataLater = false;
        }

        /// <summary>
        /// Cleared by ResetDownloadStatus together with the two counts above.
        /// </summary>
        public static bool IsBullTraitMinMaxDataDownloaded
        {
            get => AppSettings.GetValueOrDefault(IsBullTraitMinMaxDataDownloadedKey, IsBullTraitMinMaxDataDownloadedDefault);
            set => AppSettings.AddOrUpdateValue(IsBullTraitMinMaxDataDownloadedKey, value);
        }

        public static bool UserChoseToGetBullDataLater
        {
            get => AppSettings.GetValueOrDefault(UserChoseToGetBullDataLaterKey, UserChoseToGetBullDataLaterDefault);
            // The flag is saved before the stamp. A true write always refreshes the timestamp with
            // local DateTime.Now, even if the flag was already true, while a false write leaves
            // the old stamp in place.
            set 
            { 
                AppSettings.AddOrUpdateValue(UserChoseToGetBullDataLaterKey, value);
                if (value)
                {
                    UserChoseToGetBullDataLaterTimestamp = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Written automatically by the UserChoseToGetBullDataLater setter; setting the timestamp
        /// directly does not change the flag, and IsReadyToShowNewBullsAlert only reads the
        /// timestamp while the flag is true.
        /// </summary>
        public static DateTime UserChoseToGetBullDataLaterTimestamp
        {
            get => AppSettings.GetValueOrDefault(UserChoseToGetBullDataLaterTimestampKey, UserChoseToGetBullDataLaterTimestampDefault);
            set => AppSettings.AddOrUpdateValue(UserChoseToGetBullDataLaterTimestampKey, value);
        }

        /// <summary>
        /// The token and the id live under separate keys and are read and written independently, so
        /// setting one does not change the other.
        /// </summary>
        public static string MobileServiceUserToken
        {
            get => AppSettings.GetValueOrDefault(MobileServiceUserTokenKey, MobileServiceUserTokenDefault);
            set => AppSettings.AddOrUpdateValue(MobileServiceUserTokenKey, value);
        }

        public static string MobileServiceUserId
        {
            get => AppSettings.GetValueOrDefault(MobileServiceUserIdKey, MobileServiceUserIdDefault);
            set => AppSettings.AddOrUpdateValue(MobileServiceUserIdKey, value);
        }

        public static bool IsWifiOnly
        {
            get => AppSettings.GetValueOrDefault(IsWifiOnlyKey, IsWifiOnlyDefault);
            set => AppSettings.AddOrUpdateValue(IsWifiOnlyKey, value);
        }

        /// <summary>
        /// A getter with a side effect. When the postpone flag is false it returns true at once.
        /// Otherwise it returns true only after more than 12 hours have passed since the stamp, and
        /// in that case it also clears the flag, so later reads take the first branch.
        /// </summary>
        public static bool IsReadyToShowNewBullsAlert
        {
            get
            {
                bool result = false;

                if (UserChoseToGetBullDataLater == false)
                {
                    result = true;
                }
                else
                {
                    // The difference between the current UTC time and the stored stamp must
                    // strictly exceed 12 hours: a difference of 20.0 gives true, and exactly 12.0
                    // gives false.
                    result = (DateTime.Now.ToUniversalTime() - UserChoseToGetBullDataLaterTimestamp).TotalHours > checkForNewBullDataVersionTimeThreshold;
                    if(result == true)
                    {
                        // Clearing through the setter with false leaves the stamp untouched, and
                        // the alert stays enabled until the flag is set to true again.
                        UserChoseToGetBullDataLater = false;
                    }
                }
                return result;
            }
        }

        public static string LastUsedCurrency
        {
            get => AppSettings.GetValueOrDefault(LastUsedCurrencyKey, LastUsedCurrencyDefault);
            set => AppSettings.AddOrUpdateValue(LastUsedCurrencyKey, value);
        }

        public static int DefaultProposalPricingSemenType
        {
            get => AppSettings.GetValueOrDefault(DefaultProposalPricingSemenTypeKey, DefaultProposalPricingSemenTypeDefault);
            set => AppSettings.AddOrUpdateValue(DefaultProposalPricingSemenTypeKey, value);
        }

        public static bool IsDorroraEmployee
        {
            get => AppSettings.GetValueOrDefault(IsDorroraEmployeeKey, IsDorroraEmployeeDefault);
            set => AppSettings.AddOrUpdateValue(IsDorroraEmployeeKey, value);
        }

        public static bool IsDistributorEmployee
        {
            get => AppSettings.GetValueOrDefault(IsDistributorEmployeeKey, IsDistributorEmployeeDefault);
            set => AppSettings.AddOrUpdateValue(IsDistributorEmployeeKey, value);
        }

        public static string TablesNeedingPurgeAfterSchemaChange
        {
            get => AppSettings.GetValueOrDefault(TablesNeedingPurgeAfterSchemaChangeKey, TablesNeedingPurgeAfterSchemaChangeDefault);
            set => AppSettings.AddOrUpdateValue(TablesNeedingPurgeAfterSchemaChangeKey, value);
        }

        /// <summary>
        /// Like UserAcceptedEULADateTime, this reads DateTime.MinValue until a value is first
        /// saved.
        /// </summary>
        public static DateTime LastSlowSyncTimestamp
        {
            get => AppSettings.GetValueOrDefault(LastSlowSyncTimestampKey, LastSlowSyncTimestampDefault);
            set => AppSettings.AddOrUpdateValue(LastSlowSyncTimestampKey, value);
        }

        public static string LocalMarketSegment
        {
            get => AppSettings.GetValueOrDefault(LocalMarketSegmentKey, LocalMarketSegmentDefault);
            set => AppSettings.AddOrUpdateValue(LocalMarketSegmentKey, value);
        }

        public static int CurrentUserLoginMethod
        {
            get => AppSettings.GetValueOrDefault(CurrentUserLoginMethodKey, CurrentUserLoginMethodDefault);
            set => AppSettings.AddOrUpdateValue(CurrentUserLoginMethodKey, value);
        }


        public static DateTime UserAcceptedEULADateTime
        {
            get => AppSettings.GetValueOrDefault(UserAcceptedEULADateTimeKey, UserAcceptedEULADateTimeDefault);
            set => AppSettings.AddOrUpdateValue(UserAcceptedEULADateTimeKey, value);
        }

        public static string BreedCode
        {
            get => AppSettings.GetValueOrDefault(BreedCodeKey, BreedCodeDefault);
            set => AppSettings.AddOrUpdateValue(BreedCodeKey, value);
        }
        public static string TraitCode
        {
            get => AppSettings.GetValueOrDefault(TraitCodeKey, TraitCodeDefault);
            set => AppSettings.AddOrUpdateValue(TraitCodeKey, value);
        }

        /// <summary>
        /// LoginEmail and AppleLoginEmail use separate keys, so saving an Apple sign-in email does
        /// not overwrite the regular login email.
        /// </summary>
        public static string LoginEmail
        {
            get => AppSettings.GetValueOrDefault(LoginEmailKey, LoginEmailDefault);
            set => AppSettings.AddOrUpdateValue(LoginEmailKey, value);
        }

        public static string AppleLoginEmail
        {
            get => AppSettings.GetValueOrDefault(AppleLoginEmailKey, AppleLoginEmailDefault);
            set => AppSettings.AddOrUpdateValue(AppleLoginEmailKey, value);
        }

        public static string AppleAuthCode
        {
            get => AppSettings.GetValueOrDefault(AppleAuthCodeKey, AppleAuthCodeDefault);
            set => AppSettings.AddOrUpdateValue(AppleAuthCodeKey, value);
        }

        public static string MarketingList
        {
            get => AppSettings.GetValueOrDefault(MarketingListKey, MarketingListDefault);
            set => AppSettings.AddOrUpdateValue(MarketingListKey, value);
        }
    }
}
