/*
 * Builds the pedigree panel for one bull from that bull's own record. Setting CurrentBull to a
 * non-null bull runs SetPedigreeAsync, which uses the registration numbers to decide which of
 * sire, dam, maternal grandsire and maternal great-grandsire exist, and copies their display text
 * into bindable properties. For each male ancestor it then looks up the full bull record within
 * the current bull's selected marketing list. A match is stored and makes that ancestor's icon
 * visible. The three tap commands reuse the stored record, or repeat the lookup if there is none,
 * log an analytics event and open a BullView for it. The maternal chain runs in order: the
 * great-grandsire is considered only when dam and grandsire are both present, and only after the
 * grandsire lookup has been awaited.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Bull;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using System.Windows.Input;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class BullPedigreeViewModel : BasePageViewModel
    {
        #region Private Fields

        /// <summary>
        /// Full ancestor records returned by the repository lookups. Each stays null until a lookup
        /// finds a match in the marketing list, and a later lookup that misses sets it back to
        /// null. The tap handlers pass these records to BullView.
        /// </summary>
        private Models.Bull currentBull;
        private Models.Bull sire;
        private Models.Bull maternalGrandSire;
        private Models.Bull maternalGreatGrandSire;

        /// <summary>
        /// The icon flags start false and are written only by the GetAndSet lookups, so an icon
        /// appears only after a lookup finds the record.
        /// </summary>
        private bool isSireIconVisible = false;
        private bool isMGSIconVisible = false;
        private bool isMGGSIconVisible = false;
        /// <summary>
        /// Presence flags recomputed in SetPedigreeAsync from whether the matching registration
        /// number on CurrentBull is null or empty.
        /// </summary>
        private bool hasSire;
        private bool hasDam;
        private bool hasMGS;
        private bool hasMGGS;

        /// <summary>
        /// Display strings derived from CurrentBull fields. Some are concatenations of breed,
        /// country and registration number, built in the Set methods below.
        /// </summary>
        private string sireShortName;
        private string sireLongName;
        private string sireBreed;
        private string sireCountry;
        private string sireRegistrationNumber;
        private string damName;
        private string damBreed;
        private string damCountry;
        private string damRegistrationNumber;
        private string mGSShortName;
        private string mGSLongName;
        private string mGSBreed;
        private string mGSCountry;
        private string mGSRegistrationNumber;
        private string mGGSShortName;
        private string mGGSLongName;
        private string mGGSBreed;
        private string mGGSCountry;
        private string mGGSRegistrationNumber;
        #endregion "Private Fields"
        #region "Constructor"
        public BullPedigreeViewModel()
        {
            // Each command ignores its parameter and passes null, because none of the tap handlers
            // reads its argument.
            SireTapCommand = new Command(selectedItem => OnSireTappedAsync(null));
            MGSTapCommand = new Command(selectedItem => OnMGSTappedAsync(null));
            MGGSTapCommand = new Command(selectedItem => OnMGGSTappedAsync(null));
        }
        #endregion "Constructor"
        #region "Public Properties"
        public Models.Bull CurrentBull
        {
            get => currentBull;
            // The change notification is raised before the pedigree rebuild. A null value only
            // raises the notification and leaves every ancestor property as it was.
            set
            {
                currentBull = value;
                OnPropertyChanged(nameof(CurrentBull));
                if (value != null)
                {
                    // This call is not awaited, so the setter returns while the repository lookups
                    // are still running. Ancestor records and icons update through their own
                    // property notifications as each lookup completes.
                    SetPedigreeAsync();
                }
            }
        }

        public Models.Bull Sire
        {
            get => sire;
            set
            {
                sire = value;
                OnPropertyChanged(nameof(Sire));
            }
        }

        public Models.Bull MaternalGrandSire
        {
            get => maternalGrandSire;
            set
            {
                maternalGrandSire = value;
                OnPropertyChanged(nameof(MaternalGrandSire));
            }
        }

        public Models.Bull MaternalGreatGrandSire
        {
            get => maternalGreatGrandSire;
            set
            {
                maternalGreatGrandSire = value;
                OnPropertyChanged(nameof(MaternalGreatGrandSire));
            }
        }

        public bool HasSire
        {
            get => hasSire;
            set
            {
                hasSire = value;
                OnPropertyChanged(nameof(HasSire));
            }
        }

        public bool IsSireIconVisible
        {
            get => isSireIconVisible;
            set
            {
                isSireIconVisible = value;
                OnPropertyChanged(nameof(IsSireIconVisible));
            }
        }

        public bool IsMGSIconVisible
        {
            get => isMGSIconVisible;
            set
            {
                isMGSIconVisible = value;
                OnPropertyChanged(nameof(IsMGSIconVisible));
            }
        }

        public bool IsMGGSIconVisible
        {
            get => isMGGSIconVisible;
            set
            {
                isMGGSIconVisible = value;
                OnPropertyChanged(nameof(IsMGGSIconVisible));
            }
        }

        public bool HasDam
        {
            get => hasDam;
            set
            {
                hasDam = value;
                OnPropertyChanged(nameof(HasDam));
            }
        }

        public bool HasMGS
        {
            get => hasMGS;
            set
            {
                hasMGS = value;
                OnPropertyChanged(nameof(HasMGS));
            }
        }

        public bool HasMGGS
        {
            get => hasMGGS;
            set
            {
                hasMGGS = value;
                OnPropertyChanged(nameof(HasMGGS));
            }
        }

        public string SireShortName
        {
            get => sireShortName;
            set
            {
                sireShortName = value;
                OnPropertyChanged(nameof(SireShortName));
            }
        }

        public string SireLongName
        {
            get => sireLongName;
            set
            {
                sireLongName = value;
                OnPropertyChanged(nameof(SireLongName));
            }
        }

        public string SireBreed
        {
            get => sireBreed;
            set
            {
                sireBreed = value;
                OnPropertyChanged(nameof(SireBreed));
            }
        }

        public string SireCountry
        {
            get => sireCountry;
            set
            {
                sireCountry = value;
                OnPropertyChanged(nameof(SireCountry));
            }
        }

        public string SireRegistrationNumber
        {
            get => sireRegistrationNumber;
            set
            {
                sireRegistrationNumber = value;
                OnPropertyChanged(nameof(SireRegistrationNumber));
            }
        }

        public string DamName
        {
            get => damName;
            set
            {
                damName = value;
                OnPropertyChanged(nameof(DamName));
            }
        }

        public string DamBreed
        {
            get => damBreed;
            set
            {
                damBreed = value;
                OnPropertyChanged(nameof(DamBreed));
            }
        }

        public string DamCountry
        {
            get => damCountry;
            set
            {
                damCountry = value;
                OnPropertyChanged(nameof(DamCountry));
            }
        }

        public string DamRegistrationNumber
        {
            get => damRegistrationNumber;
            set
            {
                damRegistrationNumber = value;
                OnPropertyChanged(nameof(DamRegistrationNumber));
            }
        }

        public string MGSShortName
        {
            get => mGSShortName;
            set
            {
                mGSShortName = value;
                OnPropertyChanged(nameof(MGSShortName));
            }
        }

        public string MGSLongName
        {
            get => mGSLongName;
            set
            {
                mGSLongName = value;
                OnPropertyChanged(nameof(MGSLongName));
            }
        }

        public string MGSBreed
        {
            get => mGSBreed;
            set
            {
                mGSBreed = value;
                OnPropertyChanged(nameof(MGSBreed));
            }
        }

        public string MGSCountry
        {
            get => mGSCountry;
            set
            {
                mGSCountry = value;
                OnPropertyChanged(nameof(MGSCountry));
            }
        }

        public string MGSRegistrationNumber
        {
            get => mGSRegistrationNumber;
            set
            {
                mGSRegistrationNumber = value;
                OnPropertyChanged(nameof(MGSRegistrationNumber));
            }
        }

        public string MGGSShortName
        {
            get => mGGSShortName;
            set
            {
                mGGSShortName = value;
                OnPropertyChanged(nameof(MGGSShortName));
            }
        }

        public string MGGSLongName
        {
            get => mGGSLongName;
            set
            {
                mGGSLongName = value;
                OnPropertyChanged(nameof(MGGSLongName));
            }
        }

        public string MGGSBreed
        {
            get => mGGSBreed;
            set
            {
                mGGSBreed = value;
                OnPropertyChanged(nameof(MGGSBreed));
            }
        }

        public string MGGSCountry
        {
            get => mGGSCountry;
            set
            {
                mGGSCountry = value;
                OnPropertyChanged(nameof(MGGSCountry));
            }
        }

        public string MGGSRegistrationNumber
        {
            get => mGGSRegistrationNumber;
            set
            {
                mGGSRegistrationNumber = value;
                OnPropertyChanged(nameof(MGGSRegistrationNumber));
            }
        }

        #endregion "Public Properties"
        #region "Methods"
        /// <summary>
        /// Fills the sire branch first, then walks dam, grandsire and great-grandsire in nested
        /// order. Each deeper level is checked only when the level above exists. The method reads
        /// CurrentBull without a null check, which relies on the setter calling it only for a
        /// non-null bull.
        /// </summary>
        public async void SetPedigreeAsync()
        {
            HasSire = CheckCurrentBullHasSire(); //Set whether the current bull has a sire based on the Sire Registration Number
            if (HasSire) {
                // This call is not awaited, so the sire lookup can still be in flight while the
                // maternal branch is filled.
                SetSirePropertiesAsync();
            }
            
            // Both maternal flags are reset before the dam check. Without this, a bull with no dam
            // would keep the grandsire and great-grandsire flags left by a previously shown bull.
            HasMGS = false;
            HasMGGS = false;
            HasDam = CheckCurrentBullHasDam();
            if (HasDam) {
                SetDamProperties();
                
                HasMGS = CheckCurrentBullHasMGS();
                if (HasMGS) {
                    // Awaited so that the grandsire's fields and lookup finish before the
                    // great-grandsire is checked and filled.
                    await SetMaternalGrandSirePropertiesAsync();
                    HasMGGS = CheckCurrentBullHasMGGS();
                    if (HasMGGS) {
                        SetMaternalGreatGrandSirePropertiesAsync();
                    }
                }
            }
        }
        /// <summary>
        /// An ancestor counts as present when its registration number on CurrentBull is neither
        /// null nor empty. Names are not considered here.
        /// </summary>
        public bool CheckCurrentBullHasDam() => !(string.IsNullOrEmpty(CurrentBull.DamRegistrationNumber));

        public bool CheckCurrentBullHasSire() => !(string.IsNullOrEmpty(CurrentBull.SireRegistrationNumber));

        public bool CheckCurrentBullHasMGS() => !(string.IsNullOrEmpty(CurrentBull.MGSRegistrationNumber));

        public bool CheckCurrentBullHasMGGS() => !(string.IsNullOrEmpty(CurrentBull.MGGSRegistrationNumber));

        /// <summary>
        /// The null-conditional operator makes this return false while no grandsire record has been
        /// loaded, instead of throwing.
        /// </summary>
        public bool CheckCurrentMGSHasSire() => !(string.IsNullOrEmpty(MaternalGrandSire?.SireRegistrationNumber));

        public async void SetSirePropertiesAsync()
        {
            // Breed and country are copied as they are. The composite registration string and the
            // short name depend on whether a sire short name exists.
            SireBreed = CurrentBull.SireBreed;
            SireCountry = CurrentBull.SireCountry;
            // With a short name, the registration line is breed, country and number joined
            // together, for example "HO", "USA" and "123" give "HOUSA123". Without a short name it
            // is null, and the number moves into the short-name slot on the next line.
            SireRegistrationNumber = (!string.IsNullOrEmpty(CurrentBull.SireShortName)) ? CurrentBull.SireBreed + CurrentBull.SireCountry + CurrentBull.SireRegistrationNumber : null;
            // For example, an empty short name with registration "123" gives SireShortName "123"
            // and a null SireRegistrationNumber, so the number is not displayed twice.
            SireShortName = (!string.IsNullOrEmpty(CurrentBull.SireShortName)) ? CurrentBull.SireShortName : CurrentBull.SireRegistrationNumber;
            SireLongName = CurrentBull.SireLongName;
            // The display fields are set before this lookup, so the sire's text can show even when
            // the lookup returns nothing.
            await GetAndSetSire();
        }


        public void SetDamProperties()
        {
            // When the dam has no name, the composite breed + country + number string becomes the
            // name.
            DamName = (!string.IsNullOrEmpty(CurrentBull.DamName)) ? CurrentBull.DamName : CurrentBull.DamBreed + CurrentBull.DamCountry + CurrentBull.DamRegistrationNumber;
            DamBreed = CurrentBull.DamBreed;
            DamCountry = CurrentBull.DamCountry;
            // The composite string goes here only when a dam name exists. For example, a dam with
            // no name gets DamName "HOUSA456" and a null DamRegistrationNumber.
            DamRegistrationNumber = (!string.IsNullOrEmpty(CurrentBull.DamName)) ? CurrentBull.DamBreed + CurrentBull.DamCountry + CurrentBull.DamRegistrationNumber : null;
        }

        /// <summary>
        /// Returns a Task, unlike the sire and great-grandsire setters, so SetPedigreeAsync can
        /// wait for the grandsire lookup before moving to the great-grandsire.
        /// </summary>
        public async Task SetMaternalGrandSirePropertiesAsync()
        {
            MGSBreed = CurrentBull.MGSBreed;
            MGSCountry = CurrentBull.MGSCountry;
            // As with the sire, the composite registration line appears only when a short name
            // exists.
            MGSRegistrationNumber = (!string.IsNullOrEmpty(CurrentBull.MGSShortName)) ? CurrentBull.MGSBreed + CurrentBull.MGSCountry + CurrentBull.MGSRegistrationNumber : null;
            // The short name falls back through three choices: the short name, then the long name,
            // then the composite breed + country + number string. A grandsire with only a long
            // name therefore shows that long name and a null registration line.
            MGSShortName = (!string.IsNullOrEmpty(CurrentBull.MGSShortName)) ? CurrentBull.MGSShortName : (!string.IsNullOrEmpty(CurrentBull.MGSLongName)) ? CurrentBull.MGSLongName : CurrentBull.MGSBreed + CurrentBull.MGSCountry + CurrentBull.MGSRegistrationNumber;
            MGSLongName = CurrentBull.MGSLongName;
            await GetAndSetMaternalGrandSire();
        }

        public async void SetMaternalGreatGrandSirePropertiesAsync()
        {
            MGGSBreed = CurrentBull.MGGSBreed;
            MGGSCountry = CurrentBull.MGGSCountry;
            // Here the composite line depends on whether the registration number is present, not
            // on a name. HasMGGS already requires that number, so through SetPedigreeAsync this
            // line is filled.
            MGGSRegistrationNumber = (!string.IsNullOrEmpty(CurrentBull.MGGSRegistrationNumber)) ? CurrentBull.MGGSBreed + CurrentBull.MGGSCountry + CurrentBull.MGGSRegistrationNumber : null;
            // The short name comes from the MGGSName field and falls back to the composite string
            // when that field is null or empty.
            MGGSShortName = (!string.IsNullOrEmpty(CurrentBull.MGGSName)) ? CurrentBull.MGGSName : CurrentBull.MGGSBreed + CurrentBull.MGGSCountry + CurrentBull.MGGSRegistrationNumber;
            MGGSLongName = CurrentBull.MGGSLongName;
            await GetAndSetMaternalGreatGrandSire();
        }

        /// <summary>
        /// Looks up the grandsire by breed, country and registration number, limited to
        /// CurrentBull.SelectedMarketingList. A miss gives null, which hides the icon and clears
        /// MaternalGrandSire.
        /// </summary>
        public async Task GetAndSetMaternalGrandSire() {
            var currentMGS = await AppRepository.Instance.BullRepository.GetBullByBreedCountryRegNo(CurrentBull.MGSBreed, CurrentBull.MGSCountry, CurrentBull.MGSRegistrationNumber, CurrentBull.SelectedMarketingList);
            IsMGSIconVisible = currentMGS != null ? true : false; //For the icon to be visible depends on whether the maternal grand sire is in the current marketing list.
            MaternalGrandSire = currentMGS ?? null; //Used to open the new BullView to show the maternal grand sire of the current bull
        }
        public async Task GetAndSetSire() {
            // Same lookup as for the grandsire, using the sire's breed, country and number within
            // the same marketing list. A null result hides the sire icon and clears Sire.
            var currentSire = await AppRepository.Instance.BullRepository.GetBullByBreedCountryRegNo(CurrentBull.SireBreed, CurrentBull.SireCountry, CurrentBull.SireRegistrationNumber, CurrentBull.SelectedMarketingList);
            IsSireIconVisible = currentSire != null ? true : false;
            Sire = currentSire ?? null;
        }

        public async Task GetAndSetMaternalGreatGrandSire()
        {
            // Same marketing-list lookup, for the maternal great-grandsire.
            var currentMGGS = await AppRepository.Instance.BullRepository.GetBullByBreedCountryRegNo(CurrentBull.MGGSBreed, CurrentBull.MGGSCountry, CurrentBull.MGGSRegistrationNumber, CurrentBull.SelectedMarketingList);
            IsMGGSIconVisible = currentMGGS != null ? true : false; //For the icon to be visible depends on whether the maternal great grand sire is in the current marketing list.
            MaternalGreatGrandSire = currentMGGS ?? null; //Used to open the new BullView to show the maternal great grand sire of the current bull
        }

        #endregion "Methods"
        #region "Commands"
        public ICommand SireTapCommand { get; private set; }
        /// <summary>
        /// Retries the lookup only when no sire record is held, so a record that was already loaded
        /// is reused without another repository call.
        /// </summary>
        private async void OnSireTappedAsync(object selectedItem)
        {
            if (Sire == null)
                {
                    await GetAndSetSire();
                }
            // The alert is shown only when TrackEvent or PushAsync throws. The retry lookup above
            // runs outside this try.
            try
            {
                Analytics.TrackEvent("BullPedigree_Sire");
                await AppNavigation.PushAsync(new BullView(), Sire); //Open a page that shows the Sire
            }
            catch
            {
                ShowBullNotFoundAlertAsync();
            }
        }

        public ICommand MGSTapCommand { get; private set; }
        /// <summary>
        /// Same flow as the sire tap, using the maternal grandsire record and its own analytics
        /// event name.
        /// </summary>
        private async void OnMGSTappedAsync(object selectedItem)
        {
            if (MaternalGrandSire == null)
                {
                    await GetAndSetMaternalGrandSire();
                }
            try
            {
                Analytics.TrackEvent("BullPedigree_MGS");
                // The record passed here may still be null if the retry lookup also found nothing.
                await AppNavigation.PushAsync(new BullView(), MaternalGrandSire); //Open a page that shows the maternal grand sire
            }
            catch
            {
                ShowBullNotFoundAlertAsync();
            }
        }

        public ICommand MGGSTapCommand { get; private set; }
        /// <summary>
        /// Same flow again, for the maternal great-grandsire.
        /// </summary>
        private async void OnMGGSTappedAsync(object selectedItem)
        {
            if (MaternalGreatGrandSire == null)
                {
                    await GetAndSetMaternalGreatGrandSire();
                }
            try
            {
                Analytics.TrackEvent("BullPedigree_MGGS");
                    await AppNavigation.PushAsync(new BullView(), MaternalGreatGrandSire); //Open a page that shows the maternal great grand sire
                }
            catch
            {
                ShowBullNotFoundAlertAsync();
            }
        }

        /// <summary>
        /// Shows a translated title, message and button label through AppNavigation. The catch
        /// blocks call it without awaiting, so the tap handler finishes before the alert is
        /// dismissed.
        /// </summary>
        public async void ShowBullNotFoundAlertAsync()
        {
            string messageTitle = TranslationHelper.Translate("BullNotFound");
            string message = TranslationHelper.Translate("BullNotFoundMessage");
            string okMessage = TranslationHelper.Translate("GoBackToCurrentBull");
            await AppNavigation.DisplayAlert(messageTitle, message, okMessage);
        }

        #endregion
    }
}
