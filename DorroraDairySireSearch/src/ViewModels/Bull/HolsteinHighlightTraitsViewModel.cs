/*
 * Fills a Holstein bull's highlight-traits view model from a Models.Bull. SetGeneralAttributes
 * copies names, codes, proof, ICC, merits, status and TPI into bindable properties, appends
 * display rows to the inherited Traits collection, and builds the pedigree view. Each setter here
 * raises a change notification under its property's name. Missing numbers mostly become 0 through
 * GetValueOrDefault, and missing text falls back to the registration number, an empty string or
 * "N/A". The IsDorrora flag decides both the ICC label and which fertility rows are added, with
 * ConvertValue formatting the PregCheck figures.
 */
using System;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Views.Bull;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// This class is used to display the main verbage of a holstein bull
    /// </summary>
    public class HolsteinHighlightTraitsViewModel : BaseHighlightTraitsViewModel
    {
        // Properties
        private double iCC;
        /// <summary>
        /// Stays false until SetGeneralAttributes copies the bull's IsDorrora flag into it.
        /// </summary>
        private bool isICCLabelVisible = false;
        private double tPI;

        /// <summary>
        /// Public constructor
        /// </summary>
        public HolsteinHighlightTraitsViewModel()
        {
        }

        // Public Properties
        /// <summary>
        /// Property to set the ICC label visible on the highlight trait details page
        /// </summary>
        public bool IsICCLabelVisible
        {
            get { return isICCLabelVisible; }
            set
            {
                isICCLabelVisible = value;
                // The literal must match the property name exactly, and the notification is raised
                // even when the value is unchanged.
                OnPropertyChanged("IsICCLabelVisible");
            }
        }

        /// <summary>
        /// The bulls ICC value
        /// </summary>
        public double ICC
        {
            get
            {
                return iCC;
            }
            set
            {
                iCC = value;
                OnPropertyChanged("ICC");
            }
        }

        /// <summary>
        /// The bulls TPI value
        /// </summary>
        public double TPI
        {
            get
            {
                return tPI;
            }
            set
            {
                tPI = value;
                OnPropertyChanged("TPI");
            }
        }

        // Public Methods

        public override void SetGeneralAttributes(Models.Bull bull)
        {
            // SelectedBull is set first because the two helpers that follow take no argument and
            // so work from the view model's own state.
            SelectedBull = bull;
            SetBullFavoriteIcon();
            SetIsVIP();

            // Falls back to the registration number when the name is null or empty.
            ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;
            LongName = !string.IsNullOrEmpty(bull.LongName) ? bull.LongName : string.Empty;
            
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";

            CurrentProof = bull.Proof;

            CheckAndSetIsPedigreeVisible(bull);

            // A missing ICC shows as 0.
            ICC = bull.ICC.GetValueOrDefault();

            // The ICC label is shown only for bulls flagged IsDorrora; a null flag hides it.
            IsICCLabelVisible = bull.IsDorrora.GetValueOrDefault();

            LifetimeNetMerit = bull.LifetimeNetMerit.GetValueOrDefault();

            LifetimeCheeseMerit = bull.LifetimeCheeseMerit.GetValueOrDefault();

            // A null IsActive counts as inactive. "N/A" is used only if the Inactive translation
            // comes back null, since ?? binds tighter than the conditional.
            Status = !bull.IsActive.GetValueOrDefault() ? TranslationHelper.Translate("Inactive") ?? ("N/A") : TranslationHelper.Translate("Active");

            TPI = bull.TPI.GetValueOrDefault();

            // Rows are appended to Traits without clearing it, so the collection should hold no
            // earlier rows; the order of these calls fixes the row order.
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Milk"), DoublePrefaceConverter.Convert(bull.Milk).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CombinedFatAndProtein"), DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterPregnancyRate"), DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate).ToString()));
            // Calving ease is rounded to one decimal and always shows one place: 1.96 becomes 2.0
            // and shows as "2.0%", and a null value shows as "0.0%".
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireCalvingEase"), Math.Round(bull.SireCalvingEase.GetValueOrDefault(), 1).ToString("0.0") + "%", $"{TranslationHelper.Translate("Rel")} {bull.SireCalvingEaseReliability}%"));

            // IsDorrora bulls show up to three PregCheck rows, each added only when its value is
            // present; all other bulls get a single sire conception rate row instead.
            if (bull.IsDorrora.GetValueOrDefault())
            {
                if (bull.PregCheckValue.HasValue)
                {
                    // Reliability is rounded to a whole percent, so 87.6 shows as "Rel 88%".
                    Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheck"), ConvertValue(bull.PregCheckValue.GetValueOrDefault(), bull.IsDorrora), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckReliability.GetValueOrDefault())}%"));
                }

                if (bull.PregCheckPlusValue.HasValue)
                {
                    // The converted value is placed into the translated PregCheckPlusStringFormat
                    // pattern rather than shown bare.
                    Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheckPlus"), string.Format(TranslationHelper.Translate("PregCheckPlusStringFormat"), ConvertValue(bull.PregCheckPlusValue.GetValueOrDefault(), bull.IsDorrora)), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckPlusReliability.GetValueOrDefault())}%"));
                }

                if (bull.PregCheckPlusTwoValue.HasValue)
                {
                    // Uses its own label key but shares the PregCheckPlus format pattern.
                    Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheckPlusTwoValue"), string.Format(TranslationHelper.Translate("PregCheckPlusStringFormat"), ConvertValue(bull.PregCheckPlusTwoValue.GetValueOrDefault(), bull.IsDorrora)), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckPlusTwoReliability.GetValueOrDefault())}%"));
                }
            }
            else
            {
                // This reliability is printed as stored, without rounding.
                Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.SireConceptionRateReliablity}%"));
            }

            // Built last, from the same bull, after all trait rows are in place.
            Pedigree = new BullPedigreeView(bull);
        }

        private string ConvertValue(double? value, bool? isDorrora)
        {
            // Nullable ToString returns an empty string when there is no value and the
            // culture-formatted number otherwise.
            var convertedValue = value.ToString();

            // isDorrora.Value throws if the flag is null and the value is missing.
            if (convertedValue == string.Empty && !isDorrora.Value)
            {
                // With no value, a bull not flagged IsDorrora gets the translated NotApplicable
                // text.
                return TranslationHelper.Translate("NotApplicable");
            }
            else if(convertedValue == string.Empty && isDorrora.Value)
            {
                // With no value, a flagged bull gets a blank cell instead.
                return string.Empty;
            }

            return convertedValue;
        }
    }
}
