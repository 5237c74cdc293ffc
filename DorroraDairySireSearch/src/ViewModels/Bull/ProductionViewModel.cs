/*
 * Feeds the production section of a bull's detail page. PopulateProductionView copies identity
 * fields and appends production trait rows, adding feed-saved and robot rows only for certain
 * breed codes. For the codes "HO", "JE" and "XD" it also fills a second, Zoetis trait list that
 * the view can expand or collapse. The tap command flips IsZoetisExpanded, which also updates the
 * arrow icon.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class ProductionViewModel : BaseBullViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts false, so the Zoetis list begins collapsed, showing the left arrow icon.
        /// </summary>
        bool isZoetisExpanded = false;

        ObservableCollection<BullDetailTraitDisplayModel> productionTraits;

        ObservableCollection<BullDetailTraitDisplayModel> productionZoetisTraits;

        /// <summary>
        /// Set true for the "HO", "JE" and "XD" breed codes, not only for "HO".
        /// </summary>
        bool isHolstein;
        public bool IsHolstein
        {
            get { return isHolstein; }
            set
            {
                isHolstein = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both trait collections start empty because PopulateProductionView and SetZoetisTraits
        /// only add to them.
        /// </summary>
        public ProductionViewModel()
        {
            ZoetisHideExpandTapCommand = new Command((selectedItem) => OnZoetisHideExpandTapped(null));
            ProductionTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
            ProductionZoetisTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }

        public bool IsZoetisExpanded
        {
            get { return isZoetisExpanded; }
            set
            {
                isZoetisExpanded = value;
                OnPropertyChanged();
                // The icon is computed from the flag, so its change must be raised along with the
                // flag's own change for the view to refresh the arrow.
                OnPropertyChanged(nameof(HideOrExpandZoetisIcon));
            }
        }

        public string HideOrExpandZoetisIcon
        {
            get
            {
                if (isZoetisExpanded)
                {
                    return "arrowdown.png";
                }
                else
                {
                    return "arrowleft.png";
                }
            }
        }

        public ObservableCollection<BullDetailTraitDisplayModel> ProductionZoetisTraits
        {
            get { return productionZoetisTraits; }
            set
            {
                productionZoetisTraits = value;
                OnPropertyChanged();
            }
        }

        public ObservableCollection<BullDetailTraitDisplayModel> ProductionTraits
        {
            get { return productionTraits; }
            set
            {
                productionTraits = value;
                OnPropertyChanged();
            }
        }

        public ICommand ZoetisHideExpandTapCommand { get; private set; }


        /// <summary>
        /// Rows are appended and nothing is cleared first, so a second call on the same instance
        /// repeats every row.
        /// </summary>
        public void PopulateProductionView(Models.Bull bull)
        {
            this.SelectedBull = bull;
            SetBullFavoriteIcon();
            // ShortName takes the name exactly as given, with no fallback when it is empty.
            this.ShortName = bull.Name;

            this.NAABCode = bull.NAABCode;

            this.BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            // Commas are removed from the converted currency text, and the reliability note reads
            // "Rel 80%" for a reliability of 80.
            ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("LifetimeNetMerit"),
                              DoubleCurrencyPrefaceConverter.Convert(bull.LifetimeNetMerit).ToString()?.Replace(",", ""), $"{TranslationHelper.Translate("Rel")} {bull.LifetimeNetMeritReliability}%"));

            ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("LifetimeCheeseMerit"),
                             DoubleCurrencyPrefaceConverter.Convert(bull.LifetimeCheeseMerit).ToString()?.Replace(",", "")));


            ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Milk"),
                             DoublePrefaceConverter.Convert(bull.Milk, true).ToString()));

            // The percentage always shows two decimals, so a fat percent of 4.2 is displayed as
            // "4.20%".
            ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Fat"),
                             DoublePrefaceConverter.Convert(bull.Fat, true).ToString(), Convert.ToDecimal(bull.FatPercent).ToString("0.00") + "%"));

            ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Protein"),
                             DoublePrefaceConverter.Convert(bull.Protein, true).ToString(), Convert.ToDecimal(bull.ProteinPercent).ToString("0.00") + "%"));

            ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CombinedFatAndProtein"),
                             DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein, true).ToString()));

            // Feed saved is listed only for breed code "HO".
            if (bull.Breed == "HO")
            {
                ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("FeedSaved"),
                             DoublePrefaceConverter.Convert(bull.FeedSaved, true).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.FeedSavedReliability}%"));
            }
            // For these three codes, the robot composite row is added, the Zoetis list is filled
            // and IsHolstein is set true; every other breed sets it false.
            if (bull.Breed == "HO" || bull.Breed == "JE" || bull.Breed == "XD")
            {
                ProductionTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("RobotComposite"),
                             bull.RobotComposite.ToString()));
                IsHolstein = true;
                SetZoetisTraits(bull);
            }
            else
            {
                IsHolstein = false;
            }
        }

        /// <summary>
        /// Appends three Zoetis index rows using the currency converter; the list is not cleared,
        /// so repeated calls add duplicate rows.
        /// </summary>
        public void SetZoetisTraits(Models.Bull bull)
        {
            ProductionZoetisTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DairyWellnessProfitIndex"),
                             DoubleCurrencyPrefaceConverter.Convert(bull.DairyWellnessProfitIndex).ToString()));

            ProductionZoetisTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("WellnessTraitIndex"),
                             DoubleCurrencyPrefaceConverter.Convert(bull.WellnessTraitIndex).ToString()));

            ProductionZoetisTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CalfWellnessTraitIndex"),
                             DoubleCurrencyPrefaceConverter.Convert(bull.CalfWellnessTraitIndex).ToString()));
        }

        private void OnZoetisHideExpandTapped(object selectedItem)
        {
            // Each tap toggles the section and records the same analytics event, whether the
            // section opens or closes.
            IsZoetisExpanded = !IsZoetisExpanded;
            Analytics.TrackEvent("General_Production_Zoetis");

        }

    }
}
