/*
 * Holds app-wide settings and shared state in one static class: fixed strings and numbers for
 * filters, markets, sync timing, sign-in and service addresses, plus mutable static values that
 * any caller can read or write. Platform code supplies the authenticator once through
 * SetAuthenticator. UpdateCurrentUser loads CurrentUser by the id held in SettingsHelper and
 * raises IsUserUpdating while the lookup runs. Initialize starts the sync service without waiting
 * for it. A fixed table pairs cultures with currency codes and names. Every value is static, so
 * all pages and services share one copy, with no locking around it.
 */
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch
{
    public static class ApplicationContext
    {
        /// <summary>
        /// Const values are copied into each call site as literals when it compiles, so changing
        /// one here reaches only code that is rebuilt against it.
        /// </summary>
        public const string CrashLogFileName = "CrashLog.txt";
        public const string GenomicProven = "GenomicProven";
        public const string DaughterProven = "DaughterProven";
        public const string Both = "Both";
        public const string None = "None";
        public const string ConventionalUSDomestic = "ConventionalUSDomestic";
        public const string ConventionalInternational = "ConventionalInternational";
        public const string SexedSemenUSDomestic = "SexedSemenUSDomestic";
        public const string SexedSemenInternational = "SexedSemenInternational";
        public const string UnitedStates = "United States";
        public const string Canada = "Canada";
        public const string International = "International";        
        public const string ExcludeVIP = "ExcludeVIP";
        public const string IncludeVIP = "IncludeVIP";
        public const string VIPOnly = "VIPOnly";
        public const int SlowSyncFrequencyInMinutes = 10;
        public const int PURGE_NEWS_ITEM_THRESHOLD_IN_MONTHS = 3;
        public const int MAX_SELECTION = 25;
        public const string Polled = "Polled";
        public const string NotPolled = "NotPolled";
        public const string NotRed = "NotRedOrRedCarrier";
        public const string RedCarrier = "RedOrRedCarrier";
        public const string MarketSegmentSettingsKey = "MarketSegment";
        /// <summary>
        /// Integer codes for sign-in providers; the five values are distinct, so a single int
        /// identifies one provider.
        /// </summary>
        public const int Microsoft = 1;
        public const int Google = 2;
        public const int Facebook = 3;
        public const int MicrosoftAD = 4;
        public const int Apple = 5;

        public const string ServiceEndPoint = "https://siresearch-service.example";
        public const string ShareServiceEndPoint = "https://bullsearch.example";

        public const string Authority = "https://login.windows.net/<tenant-id>/v2.0";
        public const string MicrosoftAuthority = "https://login.microsoftonline.com/9188040d-6c67-4c5b-b112-36a304b66dad/v2.0";
        public const string AnalyticsConfig = "ios=TBD";
        public const string ResourceId = "<resource-id>";
        public const string ClientId = "<client-id>";
        public const string MicrosoftClientId = "<microsoft-client-id>";

        // Service bus string
        public const string URLScheme = "bullsearchprod";        
        public const string ListenConnectionString = "Endpoint=sb://siresearch-namespace.servicebus.example/;SharedAccessKeyName=DefaultListenSharedAccessSignature;SharedAccessKey=<shared-access-key>";
        public const string NotificationHubName = "DairySiresearchApp-PROD";
        public const string AppLinkDataHost = "bullsearch.example";

        public static bool IsNewsDisabled
        {
            get
            {
                // Always returns false; being a get-only computed property, it cannot be switched
                // at run time and only changes by editing this code.
                return false;
            }
        }

        /// <summary>
        /// Public mutable field that starts true; any caller can change it for the whole app.
        /// </summary>
        public static bool ShouldUseSaveFilter = true;

        /// <summary>
        /// Null until SetAuthenticator is called; the private setter makes that method the only way
        /// to assign it.
        /// </summary>
        public static IAuthenticate Authenticator { get; private set; }

        public static void SetAuthenticator(IAuthenticate authenticator)
        {
            Authenticator = authenticator;
        }

        /// <summary>
        /// Returns void, so callers cannot await it: sync initialization may still be running when
        /// this returns, and a failure in it cannot be observed through a returned task.
        /// </summary>
        public static async void Initialize()
        {
            await AppSyncService.Instance.InitializeAsync();
        }
        

        /// <summary>
        /// Stays null until UpdateCurrentUser finds a user or another caller assigns it.
        /// </summary>
        public static UserDetail CurrentUser { get; set; }
        public static bool IsUserUpdating { get; set; }

        public static bool DidUserChange = false;

        public static async Task UpdateCurrentUser()
        {            
            // Set before the await so that other code can see a lookup is in progress; it is
            // cleared once the lookup completes.
            IsUserUpdating = true;
            // With an empty stored id the lookup is skipped and CurrentUser keeps whatever value
            // it already had.
            if (SettingsHelper.MobileServiceUserId != string.Empty)
            {
                CurrentUser = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            }
            IsUserUpdating = false;            
        }

        /// <summary>
        /// Each entry pairs a culture with an ISO currency code and a display name, listed
        /// alphabetically by name. Culture is not a unique key: ur-PK appears for both PKR and LKR,
        /// so a first-match search by culture returns PKR; search by CurrencyCode when the currency
        /// matters. The cultures are built when the class is first used, so a culture name the
        /// platform does not support would make that first use fail.
        /// </summary>
        public static readonly CountryCurrencyModel[] CurrenciesList = new CountryCurrencyModel[]
        {
           new CountryCurrencyModel() { Culture = new CultureInfo("es-AR"), CurrencyCode = "ARS", CurrencyName = "Argentina Peso" },
           new CountryCurrencyModel() { Culture = new CultureInfo("en-AU"), CurrencyCode = "AUD", CurrencyName = "Australia Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-BO"), CurrencyCode = "BOB", CurrencyName = "Bolivia Bolíviano" },
           new CountryCurrencyModel() { Culture = new CultureInfo("pt-BR"), CurrencyCode = "BRL", CurrencyName = "Brazil Real" },
           new CountryCurrencyModel() { Culture = new CultureInfo("bg-BG"), CurrencyCode = "BGN", CurrencyName = "Bulgaria Lev" },

           new CountryCurrencyModel() { Culture = new CultureInfo("en-CA"), CurrencyCode = "CAD", CurrencyName = "Canada Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-CL"), CurrencyCode = "CLP", CurrencyName = "Chile Peso" },
           new CountryCurrencyModel() { Culture = new CultureInfo("zh-CN"), CurrencyCode = "CNY", CurrencyName = "China Yuan Renminbi" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-CO"), CurrencyCode = "COP", CurrencyName = "Colombia Peso" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-CR"), CurrencyCode = "CRC", CurrencyName = "Costa Rica Colon" },
           new CountryCurrencyModel() { Culture = new CultureInfo("hr-HR"), CurrencyCode = "HRK", CurrencyName = "Croatia Kuna" },
           new CountryCurrencyModel() { Culture = new CultureInfo("cs-CZ"), CurrencyCode = "CZK", CurrencyName = "Czech Republic Koruna" },
           new CountryCurrencyModel() { Culture = new CultureInfo("da-DK"), CurrencyCode = "DKK", CurrencyName = "Denmark Krone" },

           new CountryCurrencyModel() { Culture = new CultureInfo("ar-EG"), CurrencyCode = "EGP", CurrencyName = "Egypt Pound" },
           new CountryCurrencyModel() { Culture = new CultureInfo("lb-LU"), CurrencyCode = "EUR", CurrencyName = "Euro Member Countries" },
           new CountryCurrencyModel() { Culture = new CultureInfo("zh-HK"), CurrencyCode = "HKD", CurrencyName = "Hong Kong Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("hu-HU"), CurrencyCode = "HUF", CurrencyName = "Hungary Forint" },

           new CountryCurrencyModel() { Culture = new CultureInfo("hi-IN"), CurrencyCode = "INR", CurrencyName = "India Rupee" },
           new CountryCurrencyModel() { Culture = new CultureInfo("id-ID"), CurrencyCode = "IDR", CurrencyName = "Indonesia Rupiah" },
           new CountryCurrencyModel() { Culture = new CultureInfo("fa-IR"), CurrencyCode = "IRR", CurrencyName = "Iran Rial" },
           new CountryCurrencyModel() { Culture = new CultureInfo("he-IL"), CurrencyCode = "ILS", CurrencyName = "Israel Shekel" },
           new CountryCurrencyModel() { Culture = new CultureInfo("ja-JP"), CurrencyCode = "JPY", CurrencyName = "Japan Yen" },

           new CountryCurrencyModel() { Culture = new CultureInfo("kk-KZ"), CurrencyCode = "KZT", CurrencyName = "Kazakhstan Tenge" },
           new CountryCurrencyModel() { Culture = new CultureInfo("ko-KR"), CurrencyCode = "KRW", CurrencyName = "Korea (South) Won" },

           new CountryCurrencyModel() { Culture = new CultureInfo("ms-MY"), CurrencyCode = "MYR", CurrencyName = "Malaysia Ringgit" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-MX"), CurrencyCode = "MXN", CurrencyName = "Mexico Peso" },

           new CountryCurrencyModel() { Culture = new CultureInfo("en-NZ"), CurrencyCode = "NZD", CurrencyName = "New Zealand Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("nb-NO"), CurrencyCode = "NOK", CurrencyName = "Norway Krone" },

           new CountryCurrencyModel() { Culture = new CultureInfo("ur-PK"), CurrencyCode = "PKR", CurrencyName = "Pakistan Rupee" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-PY"), CurrencyCode = "PYG", CurrencyName = "Paraguay Guarani" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-PE"), CurrencyCode = "PEN", CurrencyName = "Peru Sol" },
           new CountryCurrencyModel() { Culture = new CultureInfo("fil-PH"), CurrencyCode = "PHP", CurrencyName = "Philippines Peso" },
           new CountryCurrencyModel() { Culture = new CultureInfo("pl-PL"), CurrencyCode = "PLN", CurrencyName = "Poland Zloty" },

           new CountryCurrencyModel() { Culture = new CultureInfo("ro-RO"), CurrencyCode = "RON", CurrencyName = "Romania Leu" },
           new CountryCurrencyModel() { Culture = new CultureInfo("ru-RU"), CurrencyCode = "RUB", CurrencyName = "Russia Ruble" },
           new CountryCurrencyModel() { Culture = new CultureInfo("sr-Cyrl-RS"), CurrencyCode = "RSD", CurrencyName = "Serbia Dinar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("zh-SG"), CurrencyCode = "SGD", CurrencyName = "Singapore Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("zu-ZA"), CurrencyCode = "ZAR", CurrencyName = "South Africa Rand" },
           new CountryCurrencyModel() { Culture = new CultureInfo("ur-PK"), CurrencyCode = "LKR", CurrencyName = "Sri Lanka Rupee" },
           new CountryCurrencyModel() { Culture = new CultureInfo("sv-SE"), CurrencyCode = "SEK", CurrencyName = "Sweden Krona" },
           new CountryCurrencyModel() { Culture = new CultureInfo("de-CH"), CurrencyCode = "CHF", CurrencyName = "Switzerland Franc" },

           new CountryCurrencyModel() { Culture = new CultureInfo("zh-TW"), CurrencyCode = "TWD", CurrencyName = "Taiwan New Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("th-TH"), CurrencyCode = "THB", CurrencyName = "Thailand Baht" },
           new CountryCurrencyModel() { Culture = new CultureInfo("tr-TR"), CurrencyCode = "TRY", CurrencyName = "Turkey Lira" },
           new CountryCurrencyModel() { Culture = new CultureInfo("uk-UA"), CurrencyCode = "UAH", CurrencyName = "Ukraine Hryvnia" },
           new CountryCurrencyModel() { Culture = new CultureInfo("en-GB"), CurrencyCode = "GBP", CurrencyName = "United Kingdom Pound" },
           new CountryCurrencyModel() { Culture = new CultureInfo("en-US"), CurrencyCode = "USD", CurrencyName = "United States Dollar" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-UY"), CurrencyCode = "UYU", CurrencyName = "Uruguay Peso" },
           new CountryCurrencyModel() { Culture = new CultureInfo("es-VE"), CurrencyCode = "VEF", CurrencyName = "Venezuela Bolívar" }
        };
        /// <summary>
        /// Static readonly rather than const, so other code reads this value at run time instead of
        /// compiling it in.
        /// </summary>
        public static readonly string PrivacyPolicyURI = "https://www.breeding-coop.example/privacy/privacy-dairy-bull-search-app/";
        public static readonly string EndUserLicenseAgreementURI = "https://bullsearch.example/Legal/EULA.cshtml";
    }
}
