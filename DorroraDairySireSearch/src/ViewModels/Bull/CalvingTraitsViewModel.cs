/*
 * Builds the calving rows for one bull into CalvingTraits, which starts empty and only grows.
 * PopulateCalvingTraits first fills the header fields kept by the base view model, then appends
 * rows chosen by breed code. Each value is rounded to one decimal place, and a reliability note is
 * added when the bull has one.
 */
using System;
using System.Collections.ObjectModel;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Calving page: the same rows as the calving section of the bull PDF. Calving ease is listed
    /// for HO and BS, stillbirth for HO only, early first calving for every breed.
    /// </summary>
    public class CalvingTraitsViewModel : BaseBullViewModel
    {
        private ObservableCollection<BullDetailTraitDisplayModel> calvingTraits;

        public CalvingTraitsViewModel()
        {
            CalvingTraits = new ObservableCollection<BullDetailTraitDisplayModel>();
        }

        public ObservableCollection<BullDetailTraitDisplayModel> CalvingTraits
        {
            get { return calvingTraits; }
            set
            {
                calvingTraits = value;
                OnPropertyChanged("CalvingTraits");
            }
        }

        /// <summary>
        /// Rows are appended, so calling this twice on one instance lists each trait twice.
        /// </summary>
        public void PopulateCalvingTraits(Models.Bull bull)
        {
            SelectedBull = bull;
            SetBullFavoriteIcon();
            // Falls back to the registration number when the name is null or empty.
            ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;
            // A null or empty NAAB code is shown as "N/A".
            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            if (bull.Breed == "HO" || bull.Breed == "BS")
            {
                // A null trait value reads as 0 through GetValueOrDefault and shows as "0.0%"; a
                // value of 3.46 rounds to 3.5 and shows as "3.5%".
                CalvingTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireCalvingEase"), $"{Math.Round(bull.SireCalvingEase.GetValueOrDefault(), 1):0.0}%", ReliabilityText(bull.SireCalvingEaseReliability)));
                CalvingTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterCalvingEase"), $"{Math.Round(bull.DaughterCalvingEase.GetValueOrDefault(), 1):0.0}%", ReliabilityText(bull.DaughterCalvingEaseReliability)));

                // Inside this block only HO passes, so BS bulls get the two calving ease rows
                // without the stillbirth rows.
                if (bull.Breed != "BS")
                {
                    CalvingTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireStillbirth"), $"{Math.Round(bull.SireStillbirth.GetValueOrDefault(), 1):0.0}%", ReliabilityText(bull.SireStillbirthReliability)));
                    CalvingTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterStillbirth"), $"{Math.Round(bull.DaughterStillbirth.GetValueOrDefault(), 1):0.0}%", ReliabilityText(bull.DaughterStillbirthReliability)));
                }
            }

            // Added for every breed, with no reliability text, after any breed-specific rows.
            CalvingTraits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("EarlyFirstCalving"), DoublePrefaceConverter.Convert(Math.Round(bull.EarlyFirstCalving.GetValueOrDefault(), 1), true).ToString()));
        }

        private string ReliabilityText(double? reliability)
        {
            // A reliability of 72 gives the translated "Rel" word, a space and "72%"; null gives
            // an empty string, so the row shows no note.
            return reliability == null ? string.Empty : $"{TranslationHelper.Translate("Rel")} {reliability}%";
        }
    }
}
