/*
 * Drives a bull search page where the user either picks a breed and one of its traits, or types a
 * direct search string. The constructor wires up the commands and loads the breeds. It then
 * selects the first breed, which fills Traits and selects its first trait; both codes are written
 * to SettingsHelper. A breed change always rebuilds Traits and resets the trait selection to index
 * 0, and then the trait handler updates SelectedTrait, the Go button and the arrow visibility.
 * Each search first checks SettingsHelper.BullsAreLoaded, then shows a loading screen, logs an
 * analytics event and navigates to a list, bull or filter view with either the search string or a
 * BreedTraitSearchModel.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Filters;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    internal class BullSearchViewModel : BasePageViewModel
    {

        #region Backing Fields
        private string loginButtonText;
        private bool isBusy;
        private bool isLoggedIn = false;
        private bool isTraitsVisible;
        private bool isGoVisible;
        /// <summary>
        /// Holds null until the user types; the DirectSearchString getter turns null into an empty
        /// string for readers.
        /// </summary>
        private string directSearchString;

        private Breed selectedBreed;
        private FastObservableCollection<Trait> traits;
        private Trait selectedTrait;
        #endregion
        /// <summary>
        /// Bound in the constructor to a lambda that ignores its parameter and always passes null
        /// to OnBackClicked.
        /// </summary>
        public ICommand OnBackClickedCommand { get; set; }

        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        #region Constructor
        /// <summary>
        /// Breeds must be filled before SetDefaultSelectedBreedAndTrait runs, because the breed
        /// handler looks up the selected breed in that collection.
        /// </summary>
        public BullSearchViewModel()
        {

            DirectSearchCommand = new Command(OnDirectSearchClicked);
            SearchByTraitClickedCommand = new Command(OnSearchByTraitClicked);
            ClearTraitSearchClickedCommand = new Command(OnClearTraitSearchClicked);
            AddFiltersClickedCommand = new Command(OnAddFilterClicked);
            OnBackClickedCommand = new Command<object>(selectedItem => OnBackClicked(null));
            PreviousBreedCommand = new Command(PreviousBreedClicked);
            NextBreedCommand = new Command(NextBreedClicked);
            PreviousTraitCommand = new Command(PreviousTraitClicked);
            NextTraitCommand = new Command(NextTraitClicked);
            MenuClickedCommand = new Command(OnMenuClicked);
            BreedSelectedIndexChangedCommand = new Command<int>(BreedSelectedIndexChanged);
            TraitSelectedIndexChangedCommand = new Command<int>(TraitSelectedIndexChanged);

            Breeds = new FastObservableCollection<Breed>(Breed.GetBreeds());

            // This call sets SelectedBreed, Traits, SelectedTrait, the Go button, the arrow flags
            // and the SettingsHelper codes, so the page opens in a usable state.
            SetDefaultSelectedBreedAndTrait();

        }
        #endregion


        #region Breed Navigation Commands

        /// <summary>
        /// Changing this only raises a change notification. The breed-dependent state is updated by
        /// BreedSelectedIndexChanged, which runs through BreedSelectedIndexChangedCommand or is
        /// called directly.
        /// </summary>
        private int selectedBreedIndex = 0;
        public int SelectedBreedIndex
        {
            get
            {
                return selectedBreedIndex;
            }
            set
            {
                selectedBreedIndex = value;
                OnPropertyChanged(nameof(SelectedBreedIndex));
            }
        }

        /// <summary>
        /// The rule is read from the backing field against Breeds.Count. For example, with 4
        /// breeds, index 0 hides Previous, index 3 hides Next, and index 1 or 2 shows both arrows.
        /// </summary>
        private void CheckAndSetPreviousAndNextVisibilityBasedOnSelectedBreedIndex()
        {
            if (selectedBreedIndex == 0)
            {
                IsPreviousBreedVisible = false;
                IsNextBreedVisible = true;
            }
            else if (selectedBreedIndex == (Breeds.Count - 1))
            {
                IsPreviousBreedVisible = true;
                IsNextBreedVisible = false;
            }
            else
            {
                IsPreviousBreedVisible = true;
                IsNextBreedVisible = true;
            }
        }


        private bool isPreviousBreedVisible = false;
        public bool IsPreviousBreedVisible
        {
            get
            {
                return isPreviousBreedVisible;
            }
            set
            {
                isPreviousBreedVisible = value;
                OnPropertyChanged(nameof(IsPreviousBreedVisible));
            }
        }

        private bool isNextBreedVisible = true;
        public bool IsNextBreedVisible
        {
            get
            {
                return isNextBreedVisible;
            }
            set
            {
                isNextBreedVisible = value;
                OnPropertyChanged(nameof(IsNextBreedVisible));
            }
        }



        /// <summary>
        /// Steps back one position and never below 0. It changes only SelectedBreedIndex and leaves
        /// the selected breed and the arrows to the index-changed handler.
        /// </summary>
        private void PreviousBreedClicked()
        {
            var breedEndIndex = Breeds.Count - 1;

            if (SelectedBreedIndex - 1 >= 0)
            {
                SelectedBreedIndex -= 1;
            }
        }

        /// <summary>
        /// For example, with 4 breeds the last index is 3: index 2 moves to 3, and a click at 3
        /// does nothing.
        /// </summary>
        private void NextBreedClicked()
        {
            var breedEndIndex = Breeds.Count - 1;
            if (SelectedBreedIndex + 1 <= breedEndIndex)
            {
                SelectedBreedIndex += 1;
            }
        }

        #endregion

        #region Trait Navigation Commands
        /// <summary>
        /// Traits are reselected from position 0 after every breed change, so this index always
        /// refers to the current breed's Traits.
        /// </summary>
        private int selectedTraitIndex = 0;
        public int SelectedTraitIndex
        {
            get
            {
                return selectedTraitIndex;
            }
            set
            {
                selectedTraitIndex = value;
                OnPropertyChanged(nameof(SelectedTraitIndex));
            }
        }

        /// <summary>
        /// Follows the same rule as the breed arrows but measures against Traits.Count, so it has
        /// to run after Traits has been replaced for the new breed.
        /// </summary>
        private void CheckAndSetPreviousAndNextVisibilityBasedOnSelectedTraitIndex()
        {
            if (selectedTraitIndex == 0)
            {
                IsPreviousTraitVisible = false;
                IsNextTraitVisible = true;
            }
            else if (selectedTraitIndex == (Traits.Count - 1))
            {
                IsPreviousTraitVisible = true;
                IsNextTraitVisible = false;
            }
            else
            {
                IsPreviousTraitVisible = true;
                IsNextTraitVisible = true;
            }
        }


        private bool isPreviousTraitVisible = false;
        public bool IsPreviousTraitVisible
        {
            get
            {
                return isPreviousTraitVisible;
            }
            set
            {
                isPreviousTraitVisible = value;
                OnPropertyChanged(nameof(IsPreviousTraitVisible));
            }
        }

        private bool isNextTraitVisible = true;
        public bool IsNextTraitVisible
        {
            get
            {
                return isNextTraitVisible;
            }
            set
            {
                isNextTraitVisible = value;
                OnPropertyChanged(nameof(IsNextTraitVisible));
            }
        }


        /// <summary>
        /// Moves back one trait, stopping at 0. The selected trait itself is updated only through
        /// TraitSelectedIndexChanged.
        /// </summary>
        private void PreviousTraitClicked()
        {
            var traitEndIndex = Traits.Count - 1;


            if (SelectedTraitIndex - 1 >= 0)
            {
                SelectedTraitIndex -= 1;
            }
        }

        /// <summary>
        /// Moves forward one trait, stopping at Traits.Count - 1. For example, with 5 traits it
        /// stops at index 4.
        /// </summary>
        private void NextTraitClicked()
        {
            var traitEndIndex = Traits.Count - 1;
            if (SelectedTraitIndex + 1 <= traitEndIndex)
            {
                SelectedTraitIndex += 1;
            }
        }

        /// <summary>
        /// Finds the breed whose Index property equals the given value, and keeps the current breed
        /// if none matches. It then stores the breed code, sets the arrows and replaces Traits with
        /// that breed's traits. Finally it selects trait 0 both as the index and through
        /// TraitSelectedIndexChanged.
        /// </summary>
        private async void BreedSelectedIndexChanged(int selectedIndex)
        {
            var breed = Breeds.FirstOrDefault(b => b.Index == selectedIndex) ?? null;
            SelectedBreed = breed ?? selectedBreed;
            SettingsHelper.BreedCode = SelectedBreed.Code;
            CheckAndSetPreviousAndNextVisibilityBasedOnSelectedBreedIndex();
            Traits = new FastObservableCollection<Trait>(selectedBreed.Traits);

            // On UWP, when the trait index is already 0, it is first set to 2 and the method waits
            // 1 ms before setting it back to 0. Bound views therefore see the index pass through
            // another value. Other platforms go straight to 0.
            if (Device.RuntimePlatform == Device.UWP)
            {
                if (selectedTraitIndex == 0)
                {
                    SelectedTraitIndex = 2;
                    await Task.Delay(1);
                }
            }
            // Setting the index alone does not choose a trait, so the handler below is called
            // explicitly for position 0.
            SelectedTraitIndex = 0;

            TraitSelectedIndexChanged(0);
        }

        /// <summary>
        /// Looks up a trait by its Index property and falls back to the current trait when none
        /// matches. It then stores the trait code, shows Go when a trait is selected and updates
        /// the trait arrows.
        /// </summary>
        private void TraitSelectedIndexChanged(int selectedIndex)
        {
            var trait = Traits.FirstOrDefault(b => b.Index == selectedIndex) ?? null;
            SelectedTrait = trait ?? selectedTrait;
            SettingsHelper.TraitCode = SelectedTrait.Code;
            IsGoVisible = SelectedTrait != null ? true : false;
            CheckAndSetPreviousAndNextVisibilityBasedOnSelectedTraitIndex();
        }

        /// <summary>
        /// On UWP the breed handler can pause at its Task.Delay, so the trait call below may run
        /// before that handler resets the trait index to 0. That handler then selects trait 0 again
        /// when it resumes.
        /// </summary>
        private void SetDefaultSelectedBreedAndTrait()
        {
            SelectedBreedIndex = 0;
            BreedSelectedIndexChanged(0);
            TraitSelectedIndexChanged(0);
        }

        #endregion

        #region Properties
        public string LoginButtonText
        {
            get
            {
                return loginButtonText;
            }
            set
            {
                loginButtonText = value;
                OnPropertyChanged(nameof(LoginButtonText));
            }
        }
        public bool IsBusy
        {
            get
            {
                return isBusy;
            }
            set
            {
                isBusy = value;
                OnPropertyChanged(nameof(IsBusy));
            }
        }
        public bool IsTraitsVisible
        {
            get
            {
                return isTraitsVisible;
            }
            set
            {
                isTraitsVisible = value;
                OnPropertyChanged(nameof(IsTraitsVisible));
            }
        }
        public bool IsGoVisible
        {
            get
            {
                return isGoVisible;
            }
            set
            {
                isGoVisible = value;
                OnPropertyChanged(nameof(IsGoVisible));
            }
        }

        /// <summary>
        /// Never returns null, so callers such as OnDirectSearchClicked can read Length directly.
        /// </summary>
        public string DirectSearchString
        {
            get { return directSearchString ?? ""; }
            set
            {
                directSearchString = value;
                OnPropertyChanged(nameof(DirectSearchString));
            }
        }
        #endregion
        /// <summary>
        /// Set once in the constructor from Breed.GetBreeds; every breed lookup and arrow bound
        /// uses this collection.
        /// </summary>
        public FastObservableCollection<Breed> Breeds { get; set; }

        public Breed SelectedBreed
        {
            get
            {
                return selectedBreed;
            }
            set
            {
                selectedBreed = value;
                OnPropertyChanged(nameof(SelectedBreed));
            }
        }
        public FastObservableCollection<Trait> Traits
        {
            get
            {
                return traits;
            }
            set
            {
                traits = value;
                OnPropertyChanged(nameof(Traits));
            }
        }
        public Trait SelectedTrait
        {
            get
            {
                return selectedTrait;
            }
            set
            {
                selectedTrait = value;
                OnPropertyChanged(nameof(SelectedTrait));
            }
        }
        public ICommand AddFiltersClickedCommand { get; private set; }
        public ICommand DirectSearchCommand { get; private set; }
        public ICommand PreviousBreedCommand { get; private set; }
        public ICommand NextBreedCommand { get; private set; }
        public ICommand PreviousTraitCommand { get; private set; }
        public ICommand NextTraitCommand { get; private set; }
        public ICommand BreedSelectedIndexChangedCommand { get; private set; }
        public ICommand TraitSelectedIndexChangedCommand { get; private set; }
        public ICommand MenuClickedCommand { get; private set; }

        public ICommand LoginClickedCommand { get; private set; }

        #region Methods
        /// <summary>
        /// Requires at least 3 characters, with whitespace counted and no trimming. For example,
        /// "ab" shows the not-enough-info alert and "abc" runs DirectSearch.
        /// </summary>
        private async void OnDirectSearchClicked()
        {
            if (DirectSearchString.Length >= 3)
            {
                await DirectSearch();
            }
            else
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NotEnoughInfo"), TranslationHelper.Translate("NotEnoughInfoText"), TranslationHelper.Translate("Close"));
            }
        }


        /// <summary>
        /// With bulls loaded, it pushes the filter view with the current breed and trait codes. The
        /// loading screen is hidden here only if the push throws, and the success event is logged
        /// in either case.
        /// </summary>
        private async void OnAddFilterClicked()
        {
            if (SettingsHelper.BullsAreLoaded)
            {
                await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingFilters"));
                try
                {
                    var uploadModel = new BreedTraitSearchModel() { BreedCode = selectedBreed.Code, TraitCode = SelectedTrait.Code };
                    await AppNavigation.PushAsync(new FilterOptionsView(), uploadModel);
                }
                catch (Exception)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }
                Analytics.TrackEvent("BullSearch_AddFilterClickedSuccess");
            }
            else
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoBullsLoadedTitle"), TranslationHelper.Translate("NoBullsLoadedMessage"), TranslationHelper.Translate("Ok"));
                Analytics.TrackEvent("BullSearch_AddFilterClickedFailure");
            }
        }

        /// <summary>
        /// Counts the matches first. More than one match opens the bull list with the raw search
        /// string. Otherwise it loads the bulls with the stored marketing list and opens the first
        /// one, or shows a no-bulls-found alert.
        /// </summary>
        private async Task DirectSearch()
        {
            if (SettingsHelper.BullsAreLoaded)
            {
                // Builds a label for the loading screen and analytics. For example, "abc" becomes
                // "(" plus the translated SearchedBy text, a space, "abc" and ")". A string that
                // is only whitespace produces an empty label.
                var searchString = string.IsNullOrWhiteSpace(DirectSearchString) ? string.Empty : $"({TranslationHelper.Translate("SearchedBy")} {DirectSearchString})";
                await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("FindingBulls"), searchString);
                Analytics.TrackEvent("BullSearch_Direct", new Dictionary<string, string> { { "SearchString", searchString } });
                try
                {
                    bool multipleResults = await CheckIfDirectSearchReturnsMultipleResults();
                    if (multipleResults)
                    {
                        await AppNavigation.PushAsync(new BullListView(), DirectSearchString);
                    }
                    else
                    {
                        var bulls = await AppRepository.Instance.BullRepository.GetBullsForDisplay(DirectSearchString, SettingsHelper.MarketingList);
                        IsBusy = false;
                        var bull = bulls.FirstOrDefault();
                        if (bull != null)
                        {
                            // In the single-result branch the loading screen is hidden before
                            // navigating or alerting. In the multiple-result branch above it is
                            // hidden only if something throws.
                            await LoadingScreenHelper.HideLoadingScreen();
                            await AppNavigation.PushAsync(new BullView(), bull);
                        }
                        else
                        {
                            await LoadingScreenHelper.HideLoadingScreen();
                            await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoBullsFoundTitle"), TranslationHelper.Translate("NoBullsFoundMessage"), TranslationHelper.Translate("Close"));
                        }
                    }
                }
                catch (Exception)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }
            }
            else
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoBullsLoadedTitle"), TranslationHelper.Translate("NoBullsLoadedMessage"), TranslationHelper.Translate("Ok"));
            }
        }

        /// <summary>
        /// Returns true for two or more matches, so both zero and one match fall through to the
        /// single-bull path in DirectSearch. The count query receives only the search string, with
        /// no marketing list.
        /// </summary>
        public async Task<bool> CheckIfDirectSearchReturnsMultipleResults()
        {
            int bullCount = await Repository.AppRepository.Instance.BullRepository.GetBullsForDisplayCount(DirectSearchString);
            return bullCount > 1;
        }
        #endregion

        public ICommand SearchByTraitClickedCommand { get; private set; }
        /// <summary>
        /// Builds the loading-screen label, logs the breed and trait codes, and pushes the bull
        /// list with a BreedTraitSearchModel. The loading screen is hidden here only when the push
        /// throws.
        /// </summary>
        private async void OnSearchByTraitClicked()
        {
            if (SettingsHelper.BullsAreLoaded)
            {
                string searchString = string.Empty;
                // For breed XD with trait JPI, the label uses the translation of URPI. In every
                // other case the trait code itself is the translation key.
                if (selectedBreed.Code == "XD" && selectedTrait.Code == "JPI")
                {
                    searchString = $"({TranslationHelper.Translate("Breed")}: {selectedBreed.Code}, {TranslationHelper.Translate("Index")}: {TranslationHelper.Translate("URPI")})";
                }
                else
                {
                    searchString = $"({TranslationHelper.Translate("Breed")}: {selectedBreed.Code}, {TranslationHelper.Translate("Index")}: {TranslationHelper.Translate(selectedTrait.Code)})";
                }
                await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("FindingBulls"), searchString);
                Analytics.TrackEvent("BullSearch_BreedTrait", new Dictionary<string, string> { { "Breed", selectedBreed.Code }, { "Trait", selectedTrait.Code } });
                try
                {
                    await AppNavigation.PushAsync(new BullListView(), new BreedTraitSearchModel() { BreedCode = selectedBreed.Code, TraitCode = SelectedTrait.Code });
                }
                catch (Exception)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }
            }
            else
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoBullsLoadedTitle"), TranslationHelper.Translate("NoBullsLoadedMessage"), TranslationHelper.Translate("Ok"));
                Analytics.TrackEvent("BullSearch_ShowBullsClickedFailure");
            }

        }

        public ICommand ClearTraitSearchClickedCommand { get; private set; }
        private void OnClearTraitSearchClicked()
        {
            // Picks the breed with code HO and clears the trait. SelectedBreedIndex, Traits, the
            // first trait and the stored settings codes then follow that breed.
            SelectedBreed = Breeds.FirstOrDefault(breed => breed.Code == "HO");
            SelectedTrait = null;
            // The breed's Index property doubles as the picker position here, and it is the same
            // value BreedSelectedIndexChanged matches against Breed.Index.
            SelectedBreedIndex = SelectedBreed.Index;
            BreedSelectedIndexChanged(SelectedBreedIndex);
        }

        /// <summary>
        /// Opens the side menu by setting IsPresented. This requires the application's main page to
        /// be a MasterDetailPage, because the as cast gives null for any other page type.
        /// </summary>
        private void OnMenuClicked()
        {
            var mainPage = (Application.Current.MainPage as MasterDetailPage);
            mainPage.IsPresented = true;
        }


    }
}
