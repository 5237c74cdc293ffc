/*
 * Runs the language picker. It builds a fixed list of twelve cultures, each shown by the
 * capitalised first word of its native name, and preselects the culture that TranslationHelper
 * reports. Selecting applies and saves the culture, re-registers notifications and logs an
 * analytics event. It then sends a user who has not accepted the licence terms to that screen.
 * Otherwise it may offer the first bull download and then rebuilds the main page.
 */
using Skyline.Forms;
using System.Globalization;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Repository;
using Microsoft.AppCenter.Analytics;
using Dorrora.DairySireSearch.DependencyServices;

namespace Dorrora.DairySireSearch.ViewModels
{
    public class LanguageViewModel : BasePageViewModel
    {
        private Language selectedLanguage;
        public LanguageViewModel()
        {
            PopulateLanguages();
            // The command reads the SelectedLanguage property and not the command parameter.
            SelectLanguageCommand = new Command((selectedItem) => OnSelectLanguageClicked(SelectedLanguage));
            // Must follow PopulateLanguages, because it searches the list that call builds.
            SetSelectedLanguage();
        }

        private void SetSelectedLanguage()
        {
            // Uses the same display-name rule as PopulateLanguages: "français (France)" becomes
            // "Français". A culture outside the twelve leaves SelectedLanguage null.
            CultureInfo culture = TranslationHelper.CheckAndSetSelectedLanguage();
            // should be in first space delimited token of NativeName and capitalized
            SelectedLanguage = languages.Where(language => language.DisplayName == UppercaseFirstCharacter(culture.NativeName.Split(' ')[0])).FirstOrDefault();
        }

        /// <summary>
        /// PopulateLanguages assigns this backing property directly, so no change notification is
        /// raised during construction.
        /// </summary>
        private FastObservableCollection<Language> languages { get; set; }

        public FastObservableCollection<Language> Languages
        {
            get => languages;
            set
            {
                languages = value;
                OnPropertyChanged();
            }
        }

        public Language SelectedLanguage
        {
            get => selectedLanguage;
            set
            {
                selectedLanguage = value;
                OnPropertyChanged();
            }
        }

        public ICommand SelectLanguageCommand { get; private set; }

        private async void OnSelectLanguageClicked(object selectedItem)
        {
            TranslationHelper.SetCurrentCulture(SelectedLanguage.Culture);
            // Saves the culture name, for example "fr-FR", after TranslationHelper has switched to
            // it.
            SettingsHelper.SelectedLanguage = SelectedLanguage.Culture.Name;
            DependencyService.Get<INotificationService>().Reregister();
            Analytics.TrackEvent("Language", new System.Collections.Generic.Dictionary<string, string>()
            {
                { "SelectedLanguage", SelectedLanguage.Culture.Name }
            });

            // The licence check comes before any bull data prompt, and that branch returns without
            // rebuilding the main page.
            bool didUserAcceptedEULA = await AppSyncService.Instance.EULAService.DoesUserHaveAccetpedEULA();
            
            if (!didUserAcceptedEULA)
            {
                // Stops a second licence page from being pushed when one is already on top.
                if (AppNavigation.GetCurrentPage() is Views.EULAAcceptView)
                    return;

                    await AppNavigation.PushAsync(new Views.EULAAcceptView());
                return;
            }

            // The download is offered only when online and no bull data is stored; in every other
            // case it goes straight to the rebuild.
            if (await ConnectivityService.Instance.IsConnectedAndReachable())
            {
                if (!await AppRepository.Instance.BullRepository.BullDataExists())
                {
                    bool response = false;

                    response = await AppNavigation.DisplayAlert(
                        TranslationHelper.Translate("NewBullDataFirstRunTitle"),
                        TranslationHelper.Translate("NewBullDataMessage"),
                        TranslationHelper.Translate("Yes"),
                        TranslationHelper.Translate("Later"));

                    if (response)
                    {
                        await BullDataService.Instance.GetBullDataAsync();
                    }
                    else
                    {
                        await AppNavigation.DisplayAlert(TranslationHelper.Translate("GetBullDataLaterTitle"), TranslationHelper.Translate("GetBullDataLaterMessage"), TranslationHelper.Translate("Ok"));
                        SettingsHelper.UserChoseToGetBullDataLater = true;
                    }
                }
            }

            ReloadMasterDetailViewWithSelectedLanguage();
        }

        /// <summary>
        /// Replaces MainPage with a new master-detail shell rooted at the start view and hands both
        /// pages to AppNavigation first.
        /// </summary>
        public void ReloadMasterDetailViewWithSelectedLanguage()
        {
            Views.MasterDetailView app = new Views.MasterDetailView();
            NavigationPage navigationPage = new NavigationPage(new Views.StartView());
            AppNavigation.Initialize(navigationPage, app);
            app.Detail = navigationPage;

            Application.Current.MainPage = app;
        }

        /// <summary>
        /// Each call makes a new collection, and its order sets the display order.
        /// </summary>
        public void PopulateLanguages()
        {
            languages = new FastObservableCollection<Language>();
            CultureInfo en = new CultureInfo("en-US");
            languages.Add(new Language(UppercaseFirstCharacter(en.NativeName.Split(' ')[0]), en));
            CultureInfo cs = new CultureInfo("cs-CZ");
            languages.Add(new Language(UppercaseFirstCharacter(cs.NativeName.Split(' ')[0]), cs));
            CultureInfo zh = new CultureInfo("zh-CN");
            languages.Add(new Language(UppercaseFirstCharacter(zh.NativeName.Split(' ')[0]), zh));
            CultureInfo de = new CultureInfo("de-DE");
            languages.Add(new Language(UppercaseFirstCharacter(de.NativeName.Split(' ')[0]), de));
            CultureInfo es = new CultureInfo("es-MX");
            languages.Add(new Language(UppercaseFirstCharacter(es.NativeName.Split(' ')[0]), es));
            CultureInfo fr = new CultureInfo("fr-FR");
            languages.Add(new Language(UppercaseFirstCharacter(fr.NativeName.Split(' ')[0]), fr));
            CultureInfo it = new CultureInfo("it-IT");
            languages.Add(new Language(UppercaseFirstCharacter(it.NativeName.Split(' ')[0]), it));
            CultureInfo ja = new CultureInfo("ja-JP");
            languages.Add(new Language(UtilitiesHelper.UppercaseFirstCharacter(ja.NativeName.Split(' ')[0]), ja));
            CultureInfo hu = new CultureInfo("hu-HU");
            languages.Add(new Language(UppercaseFirstCharacter(hu.NativeName.Split(' ')[0]), hu));
            CultureInfo nl = new CultureInfo("nl-NL");
            languages.Add(new Language(UtilitiesHelper.UppercaseFirstCharacter(nl.NativeName.Split(' ')[0]), nl));
            CultureInfo pt = new CultureInfo("pt-BR");
            languages.Add(new Language(UppercaseFirstCharacter(pt.NativeName.Split(' ')[0]), pt));
            CultureInfo ru = new CultureInfo("ru-RU");
            languages.Add(new Language(UppercaseFirstCharacter(ru.NativeName.Split(' ')[0]), ru));
        }

        /// <summary>
        /// Null or empty input gives an empty string; otherwise only the first character is
        /// upper-cased with the current culture, so "español" becomes "Español".
        /// </summary>
        public string UppercaseFirstCharacter(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }
            char[] a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }
    }
}
