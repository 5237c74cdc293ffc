/*
 * Builds the health section of a bull detail page from one bull record. PopulateHealthTraits is
 * the entry point. It fills the main HealthTraits list and sets breed-dependent visibility flags,
 * then calls SetCDCBFunctionalTraits and SetCDNFunctionalTraits to fill two further lists shown in
 * collapsible groups. Each group header toggles through its own command, and the expanded state
 * also selects the arrow icon name. HealthInformationHeight is derived from the row count of the
 * main list.
 */
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Views.Bull;
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class HealthTraitsViewModel : BaseBullViewModel
    {
        private ObservableCollection<BullDetailTraitDisplayModel> healthCDNTraits;
        private ObservableCollection<BullDetailTraitDisplayModel> healthCDCBTraits;
        private ObservableCollection<BullDetailTraitDisplayModel> healthTraits;
        private bool isMastitisResistanceShown;
        private bool isDigitalDermatitisShown;
        /// <summary>
        /// These two flags mirror which PregCheck rows PopulateHealthTraits added to HealthTraits.
        /// </summary>
        private bool showPregCheck;
        private bool showPregCheckPlusTwo;
        /// <summary>
        /// Starts at 350 and is replaced by a row-count-based value in PopulateHealthTraits.
        /// </summary>
        private int healthInformationHeight = 350;
        private bool isCDNExpanded = false;
        private bool isCDCBExpanded = false;
        private bool isHolsteinJerseyOrMixedBreed = false;

        public HealthTraitsViewModel()
        {
            // Both lambdas ignore the command parameter and pass null, and neither handler reads
            // its argument.
            CDNHideExpandTapCommand = new Command((selectedItem) => OnCDNHideExpandTapped(null));
            CDCBHideExpandTapCommand = new Command((selectedItem) => OnCDCBHideExpandTapped(null));

            // The three lists are created once here and afterwards only appended to. Running
            // PopulateHealthTraits twice on one instance would therefore add every row again.
            HealthTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
            HealthCDNTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
            HealthCDCBTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }

        public int HealthInformationHeight
        {
            get
            {
                return healthInformationHeight;
            }

            set
            {
                healthInformationHeight = value;
                OnPropertyChanged("HealthInformationHeight");
            }
        }

        public ICommand CDNHideExpandTapCommand { get; private set; }

        public ICommand CDCBHideExpandTapCommand { get; private set; }

        public ObservableCollection<BullDetailTraitDisplayModel> HealthCDNTraits
        {
            get
            {
                return healthCDNTraits;
            }

            set
            {
                healthCDNTraits = value;
                OnPropertyChanged("HealthCDNTraits");
            }
        }

        public ObservableCollection<BullDetailTraitDisplayModel> HealthCDCBTraits
        {
            get
            {
                return healthCDCBTraits;
            }

            set
            {
                healthCDCBTraits = value;
                OnPropertyChanged("HealthCDCBTraits");
            }
        }

        public ObservableCollection<BullDetailTraitDisplayModel> HealthTraits
        {
            get
            {
                return healthTraits;
            }

            set
            {
                healthTraits = value;
                OnPropertyChanged("HealthTraits");
            }
        }

        public string HideOrExpandCDNIcon
        {
            get
            {
                if (isCDNExpanded)
                {
                    return "arrowdown.png";
                }
                else
                {
                    return "arrowleft.png";
                }
            }
        }

        public bool IsCDNExpanded
        {
            get
            {
                return isCDNExpanded;
            }

            set
            {
                isCDNExpanded = value;
                OnPropertyChanged("IsCDNExpanded");
                // The icon property has no setter of its own, so without this notification a bound
                // arrow would not change when the group toggles.
                OnPropertyChanged("HideOrExpandCDNIcon");
            }
        }

        public string HideOrExpandCDCBIcon
        {
            get
            {
                if (isCDCBExpanded)
                {
                    return "arrowdown.png";
                }
                else
                {
                    return "arrowleft.png";
                }
            }
        }

        public bool IsCDCBExpanded
        {
            get
            {
                return isCDCBExpanded;
            }

            set
            {
                isCDCBExpanded = value;
                OnPropertyChanged("IsCDCBExpanded");
                // As with CDN, the CDCB arrow refreshes only through this notification.
                OnPropertyChanged("HideOrExpandCDCBIcon");
            }
        }

        public bool IsHolsteinJerseyOrMixedBreed
        {
            get
            {
                return isHolsteinJerseyOrMixedBreed;
            }

            set
            {
                isHolsteinJerseyOrMixedBreed = value;
                OnPropertyChanged("IsHolsteinJerseyOrMixedBreed");
            }
        }

        public bool IsMastitisResistanceShown
        {
            get
            {
                return isMastitisResistanceShown;
            }

            set
            {
                isMastitisResistanceShown = value;
                OnPropertyChanged("IsMastitisResistanceShown");
            }
        }

        public bool IsDigitalDermatitisShown
        {
            get
            {
                return isDigitalDermatitisShown;
            }

            set
            {
                isDigitalDermatitisShown = value;
                OnPropertyChanged("IsDigitalDermatitisShown");
            }
        }

        public bool ShowPregCheck
        {
            get
            {
                return showPregCheck;
            }

            set
            {
                showPregCheck = value;
                OnPropertyChanged("ShowPregCheck");
            }
        }

        public bool ShowPregCheckPlusTwo
        {
            get
            {
                return showPregCheckPlusTwo;
            }

            set
            {
                showPregCheckPlusTwo = value;
                OnPropertyChanged("ShowPregCheckPlusTwo");
            }
        }

        public void PopulateHealthTraits(Dorrora.DairySireSearch.Models.Bull bull)
        {
            SelectedBull = bull;
            SetBullFavoriteIcon();
            // Unlike the general-attributes view models, no fallback is applied here, so a missing
            // name or NAAB code is shown as given.
            ShortName = bull.Name;
            NAABCode = bull.NAABCode;
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            // A null NAABCode makes the Contains test null, which is not equal to true. So only
            // breed HO or JE, or a code containing "XD", sets the flag. This line must run before
            // SetCDCBFunctionalTraits, which reads the flag.
            IsHolsteinJerseyOrMixedBreed = (bull.Breed == "HO" || bull.Breed == "JE" || bull.NAABCode?.Contains("XD") == true) ? true : false;

            // These rows are always added, in this order, whatever the breed.
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("ProductiveLife"), DoubleRoundToNearestTenthConverter.Convert(bull.ProductiveLife).ToString()));
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CowLivability"), DoubleRoundToNearestTenthConverter.Convert(bull.CowLivability).ToString()));
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("HeiferLivability"), DoubleRoundToNearestTenthConverter.Convert(bull.HeiferLivability).ToString()));
            // Formatted with exactly two decimals; for example, 2.9 is shown as "2.90".
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SomaticCellScore"), Convert.ToDecimal(bull.SomaticCellScore).ToString("0.00") ?? ""));
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterPregnancyRate"), DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate).ToString()));
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CowConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.CowConceptionRate).ToString()));
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("HeiferConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.HeiferConceptionRate).ToString()));
            // The reliability is interpolated as stored and is not rounded, unlike the PregCheck
            // reliabilities below.
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.SireConceptionRateReliablity}%"));

            // PregCheck rows are filled for every breed except HO and JE.
            if (!(bull.Breed == "HO" || bull.Breed == "JE") || bull.Breed == "XD")
            {
                ShowPregCheck = true;
                // A missing reliability counts as 0. Math.Round uses banker's rounding by default,
                // so 72.5 shows as "Rel 72%" and 73.5 as "Rel 74%".
                HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheck"), ConvertValue(bull.PregCheckValue, bull.IsDorrora), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckReliability.GetValueOrDefault())}%"));
                // The PregCheckPlus row is added only when its value exists; unlike
                // PregCheckPlusTwo, no visibility flag tracks it.
                if (bull.PregCheckPlusValue != null)
                {
                    HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheckPlus"), string.Format(TranslationHelper.Translate("PregCheckPlusStringFormat"), ConvertValue(bull.PregCheckPlusValue, bull.IsDorrora)), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckPlusReliability.GetValueOrDefault())}%"));
                }
                if (bull.PregCheckPlusTwoValue != null)
                {
                    ShowPregCheckPlusTwo = true;
                    // Shares the PregCheckPlusStringFormat template with the PregCheckPlus row;
                    // only the label key and the values differ.
                    HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheckPlusTwoValue"), string.Format(TranslationHelper.Translate("PregCheckPlusStringFormat"), ConvertValue(bull.PregCheckPlusTwoValue, bull.IsDorrora)), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckPlusTwoReliability.GetValueOrDefault())}%"));
                }
                else
                {
                    ShowPregCheckPlusTwo = false;
                }
            }
            else
            {
                // ShowPregCheckPlusTwo is not touched on this path, so it keeps its previous
                // value, which is false on a new instance.
                ShowPregCheck = false;
            }

            // CDCB traits are filled for every breed, but only when IsHolsteinJerseyOrMixedBreed
            // is true.
            SetCDCBFunctionalTraits(bull);

            // Rounded to one decimal, with a missing value counted as 0; for example, 8.46 shows
            // as "8.5%" and null as "0%".
            HealthTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("ExpectedFutureInbreeding"), $"{Math.Round(bull.ExpectedFutureInbreeding.GetValueOrDefault(), 1)}%"));

            // Counts only HealthTraits rows, at 36 units each. An HO bull has 8 fixed rows plus
            // the inbreeding row, so 9 × 36 = 324. A non-HO, non-JE bull with both PregCheck plus
            // values has 12 rows, giving 432.
            HealthInformationHeight = HealthTraits.Count * 36;
            // CDN rows go into their own list after the height is set, so they never affect
            // HealthInformationHeight.
            SetCDNFunctionalTraits(bull);
        }

        /// <summary>
        /// A null value formats as an empty string. It is then shown as "NotApplicable" unless
        /// isDorrora is true, in which case the cell stays blank.
        /// </summary>
        private string ConvertValue(double? value, bool? isDorrora)
        {
            // Nullable double's ToString gives an empty string for null, which is the only case
            // the checks below catch. Any other value keeps its default text; for example, 1.5
            // gives "1.5", with the current culture's decimal separator.
            string convertedValue = value.ToString();
            // isDorrora is cast only when the value is null, because && stops at the first false
            // test.
            if (convertedValue == string.Empty && !(bool)isDorrora)
            {
                return TranslationHelper.Translate("NotApplicable");
            }
            else if (convertedValue == string.Empty && (bool)isDorrora)
            {
                return string.Empty;
            }

            return convertedValue;
        }

        public void SetCDNFunctionalTraits(Dorrora.DairySireSearch.Models.Bull bull)
        {
            // Three rows are always added, and the next two depend on breed. An HO bull ends with
            // 5 CDN rows, JE, AY or XD with 4, and any other breed with 3.
            HealthCDNTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("BodyConditionScore"), bull.BodyConditionScore.ToString()));
            HealthCDNTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("MilkingSpeed"), bull.MilkingSpeed.ToString()));
            HealthCDNTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("MilkingTemperament"), bull.MilkingTemperament.ToString()));

            // Here "XD" is matched against the Breed field, whereas IsHolsteinJerseyOrMixedBreed
            // looks for "XD" in the NAAB code.
            if ((bull.Breed == "HO" || bull.Breed == "JE" || bull.Breed == "AY") || bull.Breed == "XD")
            {
                HealthCDNTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("MastitisResistance"), bull.MastitisResistance.ToString()));
                IsMastitisResistanceShown = true;
            }
            else
            {
                IsMastitisResistanceShown = false;
            }

            if (bull.Breed == "HO")
            {
                HealthCDNTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DigitalDermatitis"), bull.DigitalDermatitis.ToString()));
                IsDigitalDermatitisShown = true;
            }
            else
            {
                IsDigitalDermatitisShown = false;
            }
        }

        public void SetCDCBFunctionalTraits(Dorrora.DairySireSearch.Models.Bull bull)
        {
            // When the flag is false, no rows are added and HealthCDCBTraits stays empty.
            if (IsHolsteinJerseyOrMixedBreed)
            {
                // All six CDCB rows use DoublePrefaceConverter with false.
                HealthCDCBTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Hypocalcemia"), DoublePrefaceConverter.Convert(bull.CDCBHypocaicemia, false).ToString()));
                HealthCDCBTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DisplacedAbomasum"), DoublePrefaceConverter.Convert(bull.CDCBDisplacedAbomasum, false).ToString()));
                HealthCDCBTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Ketosis"), DoublePrefaceConverter.Convert(bull.CDCBKetosis, false).ToString()));
                HealthCDCBTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Mastitis"), DoublePrefaceConverter.Convert(bull.CDCBMastitis, false).ToString()));
                HealthCDCBTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Metritis"), DoublePrefaceConverter.Convert(bull.CDCBMetritis, false).ToString()));
                HealthCDCBTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("RetainedPlacenta"), DoublePrefaceConverter.Convert(bull.CDCBRetainedPlacenta, false).ToString()));
            }
        }

        private void OnCDNHideExpandTapped(object selectedItem)
        {
            IsCDNExpanded = !IsCDNExpanded;
            // Each tap flips the group and sends an analytics event, whether the group opens or
            // closes.
            Analytics.TrackEvent("General_Health_CDN");
        }

        private void OnCDCBHideExpandTapped(object selectedItem)
        {
            IsCDCBExpanded = !IsCDCBExpanded;
            Analytics.TrackEvent("General_Health_CDCB");
        }
    }
}
