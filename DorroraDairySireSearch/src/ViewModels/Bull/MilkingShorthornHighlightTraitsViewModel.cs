/*
 * Builds the highlight panel for a Milking Shorthorn bull. SetGeneralAttributes sets the identity
 * fields, proof, merit values and status, then appends four display rows to Traits and creates a
 * pedigree view for the bull. PPR is a separate property that notifies the view when it changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Views.Bull;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class MilkingShorthornHighlightTraitsViewModel : BaseHighlightTraitsViewModel, INotifyPropertyChanged
    {
        public MilkingShorthornHighlightTraitsViewModel() { }

        public double? PPR
        {
            get { return pPR; }
            set
            {
                pPR = value;
                OnPropertyChanged();
            }
        }
        double? pPR;

        public override void SetGeneralAttributes(Models.Bull bull)
        {
            this.SelectedBull = bull;
            SetBullFavoriteIcon();
            SetIsVIP();
            CheckAndSetIsPedigreeVisible(bull);

            // The registration number is shown when the bull has no name.
            this.ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;
            this.LongName = !string.IsNullOrEmpty(bull.LongName) ? bull.LongName : string.Empty;

            this.BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            this.NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";

            this.CurrentProof = bull.Proof;

            // A missing merit value shows as 0 through GetValueOrDefault.
            this.LifetimeNetMerit = bull.LifetimeNetMerit.GetValueOrDefault();

            this.LifetimeCheeseMerit = bull.LifetimeCheeseMerit.GetValueOrDefault();

            // The ?? operator binds tighter than the conditional, so "N/A" can only replace a null
            // translation of "Inactive"; an active bull gets the translated "Active" text as it
            // is.
            this.Status = bull.IsActive.GetValueOrDefault() == true ? TranslationHelper.Translate("Active") : TranslationHelper.Translate("Inactive") ?? "N/A";
            this.PPR = bull.PPR;
            // Rows are appended without clearing Traits first, so each call adds four more rows to
            // whatever the collection already holds.
            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Milk"),
                                                                     DoublePrefaceConverter.Convert(bull.Milk, true).ToString()));

            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CombinedFatAndProtein"),
                DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein, true).ToString()));

            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterPregnancyRate"),
                DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate).ToString()));

            // The third argument is a reliability note; a reliability of 85 gives "Rel 85%" with a
            // translated "Rel" prefix.
            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireConceptionRate"),
                            DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.SireConceptionRateReliablity}%"));

            this.Pedigree = new BullPedigreeView(bull);
        }


    }
}
