/*
 * Fills a Jersey bull's highlight-traits view model from a Models.Bull in the same order
 * HolsteinHighlightTraitsViewModel uses, with JPI instead of TPI and an extra udder-index row.
 * SetGeneralAttributes sets SelectedBull and runs the inherited favorite, VIP and
 * pedigree-visibility helpers. It then copies headline values into bindable properties, appends
 * trait rows to Traits, and builds the pedigree view. IsDorrora drives both the ICC label and the
 * choice between PregCheck rows and a single sire conception rate row.
 */
using System;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Views.Bull;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// This class is used to display the main verbage of a jersey bull
    /// </summary>
    public class JerseyHighlightTraitsViewModel : BaseHighlightTraitsViewModel
    {
        // Properties
        private double iCC;

        /// <summary>
        /// Holds the bull's IsDorrora flag once SetGeneralAttributes runs, and is false before
        /// then.
        /// </summary>
        private bool isICCLabelVisible = false;

        /// <summary>
        /// Backing value for JPI; a bull with no JPI leaves it at 0.
        /// </summary>
        private double jPI;

        /// <summary>
        /// Public constructor
        /// </summary>
        public JerseyHighlightTraitsViewModel()
        {
        }

        // Public Properties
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
                // The literal must match the property name, and the notification fires even when
                // the value is unchanged.
                OnPropertyChanged("ICC");
            }
        }

        /// <summary>
        /// Property to set the ICC label visible on the highlight trait details page
        /// </summary>
        public bool IsICCLabelVisible
        {
            get { return isICCLabelVisible; }
            set
            {
                isICCLabelVisible = value;
                OnPropertyChanged("IsICCLabelVisible");
            }
        }

        /// <summary>
        /// The bulls JPI value
        /// </summary>
        public double JPI
        {
            get
            {
                return jPI;
            }
            set
            {
                jPI = value;
                OnPropertyChanged("JPI");
            }
        }

        /// <summary>
        /// Sets all the general attributes for the highlight traits page
        /// </summary>
        /// <param name="bull">The bull that we are getting the attributes from</param>
        public override void SetGeneralAttributes(Models.Bull bull)
        {
            // Set before the parameterless helpers below, which work from the view model's own
            // state.
            SelectedBull = bull;
            SetBullFavoriteIcon();
            SetIsVIP();
            CheckAndSetIsPedigreeVisible(bull);

            // Only a null name falls back to the literal placeholder; an empty name stays empty,
            // unlike the registration-number fallback in the Holstein class.
            ShortName = bull.Name ?? "Bull Name";
            LongName = !string.IsNullOrEmpty(bull.LongName) ? bull.LongName : string.Empty;

            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";

            CurrentProof = bull.Proof;

            // A missing ICC shows as 0.
            ICC = bull.ICC.GetValueOrDefault();

            IsICCLabelVisible = bull.IsDorrora.GetValueOrDefault();

            // A null merit shows as 2, not 0, while a stored 0 is kept as 0; the same holds for
            // cheese merit below.
            LifetimeNetMerit = bull.LifetimeNetMerit == null ? 2 : bull.LifetimeNetMerit.GetValueOrDefault();

            LifetimeCheeseMerit = bull.LifetimeCheeseMerit == null ? 2 : bull.LifetimeCheeseMerit.GetValueOrDefault();

            // A null IsActive counts as inactive, and "N/A" appears only when the Inactive
            // translation itself is null.
            Status = !bull.IsActive.GetValueOrDefault() ? TranslationHelper.Translate("Inactive") ?? ("N/A") : TranslationHelper.Translate("Active");

            JPI = bull.JPI.GetValueOrDefault();

            // Rows are appended without clearing Traits, so the collection should start empty;
            // this call order is the row order.
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("Milk"), DoublePrefaceConverter.Convert(bull.Milk).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("CombinedFatAndProtein"), DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein).ToString()));
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("DaughterPregnancyRate"), DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate).ToString()));
            // The label switches to the URUI key when the bull is unregistered or its NAAB code
            // contains "XD" (a case-sensitive match). A null code counts as not containing it.
            Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(bull.IsUnregistered || (bull.NAABCode?.Contains("XD") ?? false) ? TranslationHelper.Translate("URUI") : TranslationHelper.Translate("JerseyUdderIndex"), DoublePrefaceConverter.Convert(bull.JerseyUdderIndex, 1).ToString()));

            // Flagged bulls get up to three PregCheck rows, each only when its value exists. Other
            // bulls get one sire conception rate row.
            if (bull.IsDorrora.GetValueOrDefault())
            {
                if (bull.PregCheckValue.HasValue)
                {
                    // Reliability is rounded to a whole percent, so 92.4 shows as "Rel 92%".
                    Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheck"), ConvertValue(bull.PregCheckValue.GetValueOrDefault(), bull.IsDorrora), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckReliability.GetValueOrDefault())}%"));
                }

                if (bull.PregCheckPlusValue.HasValue)
                {
                    // The converted value is wrapped in the translated PregCheckPlusStringFormat
                    // pattern.
                    Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheckPlus"), string.Format(TranslationHelper.Translate("PregCheckPlusStringFormat"), ConvertValue(bull.PregCheckPlusValue.GetValueOrDefault(), bull.IsDorrora)), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckPlusReliability.GetValueOrDefault())}%"));
                }

                if (bull.PregCheckPlusTwoValue.HasValue)
                {
                    // Has its own label key but reuses the PregCheckPlus format pattern.
                    Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("PregCheckPlusTwoValue"), string.Format(TranslationHelper.Translate("PregCheckPlusStringFormat"), ConvertValue(bull.PregCheckPlusTwoValue.GetValueOrDefault(), bull.IsDorrora)), $"{TranslationHelper.Translate("Rel")} {Math.Round(bull.PregCheckPlusTwoReliability.GetValueOrDefault())}%"));
                }
            }
            else
            {
                // This reliability is printed as stored, with no rounding.
                Traits.Add(BullDetailTraitDisplayModel.CreateDetailTraitModel(TranslationHelper.Translate("SireConceptionRate"), DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate).ToString(), $"{TranslationHelper.Translate("Rel")} {bull.SireConceptionRateReliablity}%"));
            }

            // Built last, after every trait row has been added.
            Pedigree = new BullPedigreeView(bull);
        }

        /// <summary>
        /// This matches the Holstein ConvertValue, so keep the two in step. isDorrora.Value throws
        /// when the flag is null and the value is missing.
        /// </summary>
        private string ConvertValue(double? value, bool? isDorrora)
        {
            // Nullable ToString yields an empty string for no value, otherwise the
            // culture-formatted number.
            var convertedValue = value.ToString();

            if (convertedValue == string.Empty && !isDorrora.Value)
            {
                // With no value, an unflagged bull gets the translated NotApplicable text.
                return TranslationHelper.Translate("NotApplicable");
            }
            else if (convertedValue == string.Empty && isDorrora.Value)
            {
                // With no value, a flagged bull gets a blank cell.
                return string.Empty;
            }

            return convertedValue;
        }
    }
}
