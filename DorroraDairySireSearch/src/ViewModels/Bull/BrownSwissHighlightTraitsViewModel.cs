/*
 * Fills the highlight tab for a Brown Swiss bull from one Bull record in a single call,
 * SetGeneralAttributes. It sets the shared header, merit and pedigree properties of the base
 * class, adds PPR, and appends four performance rows to Traits. The favorite icon and VIP badge
 * come from lookups that run without being awaited, so they update after the method has returned.
 */
using System;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Views.Bull;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Highlight-traits view model for Brown Swiss bulls. It adds PPR to the base properties and fills
    /// the performance trait list.
    /// </summary>
    public class BrownSwissHighlightTraitsViewModel : BaseHighlightTraitsViewModel
    {
        /// <summary>
        /// PPR is nullable, so a bull without one keeps null rather than showing 0.
        /// </summary>
        private double? pPR;

        public BrownSwissHighlightTraitsViewModel()
        {
        }

        public double? PPR
        {
            get { return pPR; }
            set
            {
                pPR = value;
                OnPropertyChanged("PPR");
            }
        }

        public override void SetGeneralAttributes(Models.Bull bull)
        {
            // SelectedBull must be set first: SetBullFavoriteIcon and SetIsVIP read it, not the
            // bull argument.
            SelectedBull = bull;
            SetBullFavoriteIcon();
            SetIsVIP();
            CheckAndSetIsPedigreeVisible(bull);
            ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;
            LongName = !string.IsNullOrEmpty(bull.LongName) ? bull.LongName : string.Empty;
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";
            CurrentProof = bull.Proof;
            LifetimeNetMerit = bull.LifetimeNetMerit.GetValueOrDefault();
            LifetimeCheeseMerit = bull.LifetimeCheeseMerit.GetValueOrDefault();
            // A null IsActive counts as inactive; "N/A" shows only when the "Inactive" translation
            // comes back null.
            Status = !bull.IsActive.GetValueOrDefault() ? TranslationHelper.Translate("Inactive") ?? "N/A" : TranslationHelper.Translate("Active");
            PPR = bull.PPR;

            // Rows are appended to Traits in a fixed order: milk, fat and protein, pregnancy rate,
            // conception rate. Only the conception row carries a reliability text, which is the
            // translated "Rel" label, the value and "%".
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Milk"), DoublePrefaceConverter.Convert(bull.Milk, true).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CombinedFatAndProtein"), DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein, true).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterPregnancyRate"), DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.SireConceptionRateReliablity}%"));

            Pedigree = new BullPedigreeView(bull);
        }
    }
}
