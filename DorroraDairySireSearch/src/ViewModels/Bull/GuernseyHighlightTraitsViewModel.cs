/*
 * Fills a Guernsey highlight-traits view from one bull record in a single SetGeneralAttributes
 * call. Names, codes and status become display strings, and the nullable merits and PTI become
 * numbers, with 0 for a missing value. Four performance rows are then appended to the inherited
 * Traits collection, and a pedigree view is built for the same bull.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Xamarin.Essentials;
using Dorrora.DairySireSearch.Views.Bull;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class GuernseyHighlightTraitsViewModel : BaseHighlightTraitsViewModel
    {
        private double pTI;
        public GuernseyHighlightTraitsViewModel()
        {
        }

        public double PTI
        {
            get
            {
                return pTI;
            }

            set
            {
                pTI = value;
                OnPropertyChanged("PTI");
            }
        }

        public override void SetGeneralAttributes(Dorrora.DairySireSearch.Models.Bull bull)
        {
            this.SelectedBull = bull;
            SetBullFavoriteIcon();
            SetIsVIP();
            CheckAndSetIsPedigreeVisible(bull);
            this.ShortName = (!String.IsNullOrEmpty(bull.Name)) ? bull.Name : bull.RegistrationNumber;
            this.LongName = (!String.IsNullOrEmpty(bull.LongName)) ? bull.LongName : string.Empty;
            this.BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            this.NAABCode = (!String.IsNullOrEmpty(bull?.NAABCode)) ? bull.NAABCode : "N/A";
            this.CurrentProof = bull.Proof;
            // GetValueOrDefault turns a missing merit into 0, so a missing value and a real zero
            // look the same; PTI below works the same way.
            this.LifetimeNetMerit = bull.LifetimeNetMerit.GetValueOrDefault();
            this.LifetimeCheeseMerit = bull.LifetimeCheeseMerit.GetValueOrDefault();
            // The ?? operator binds tighter than ?:, so the "N/A" fallback applies only on the
            // inactive branch, when that translation returns null. A null IsActive counts as
            // inactive.
            this.Status = (!bull.IsActive.GetValueOrDefault()) ? TranslationHelper.Translate("Inactive") ?? "N/A" : TranslationHelper.Translate("Active");
            this.PTI = bull.PTI.GetValueOrDefault();

            // Performance information
            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Milk"), DoublePrefaceConverter.Convert(bull.Milk, true).ToString()));
            // Like the Milk row, this row uses DoublePrefaceConverter with true; the two rate rows
            // below are rounded to the nearest tenth instead. Rows are only appended here, never
            // cleared.
            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CombinedFatAndProtein"), DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein, true).ToString()));
            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterPregnancyRate"), DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate).ToString()));
            // Only this row carries a third value: a reliability label made of the translated
            // "Rel" text and the stored reliability followed by a percent sign.
            this.Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.SireConceptionRateReliablity}%"));

            // Pedigree Information
            this.Pedigree = new BullPedigreeView(bull);
        }
    }
}
