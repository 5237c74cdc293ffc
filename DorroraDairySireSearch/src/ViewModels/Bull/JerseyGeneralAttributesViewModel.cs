using System;
using System.Text.RegularExpressions;
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// This class is used to display the main verbage of a jersey bull
    /// </summary>
    public class JerseyGeneralAttributesViewModel : BaseGeneralAttributesViewModel
    {
        // Properties
        private string aAa;

        private string bBR;

        private string companyLabelText;

        private string dMS;

        private string genomicOrDaughterProven;

        private bool hasRecessivesOrHaplotypes = false;

        private bool isDaughterProven = false;

        private bool isPolledVisible;

        private string numberOfDaughters = "N/A";

        private string numberOfHerds = "N/A";

        private string positiveRecessivesOrHaplotypes;

        /// <summary>
        /// Public constructor
        /// </summary>
        public JerseyGeneralAttributesViewModel()
        {
        }

        /// <summary>
        /// The bulls AAA value
        /// </summary>
        public string AAa
        {
            get
            {
                return aAa;
            }
            set
            {
                // Any letter in the value rejects it, and the field is cleared.
                if (value == null || Regex.Matches(value, "[a-zA-Z]").Count > 0)
                {
                    aAa = string.Empty;
                }
                else
                {
                    // Trailing whitespace is removed, so padded values compare and display
                    // cleanly.
                    aAa = value?.TrimEnd();
                }

                OnPropertyChanged("AAa");
            }
        }

        /// <summary>
        /// The bulls BBR value
        /// </summary>
        public string BBR
        {
            get
            {
                return bBR;
            }
            set
            {
                bBR = value;
                OnPropertyChanged("BBR");
            }
        }

        /// <summary>
        /// The bulls company label text
        /// </summary>
        public string CompanyLabelText
        {
            get { return companyLabelText; }
            set
            {
                companyLabelText = value;
                OnPropertyChanged("CompanyLabelText");
            }
        }

        /// <summary>
        /// The bulls DMS
        /// </summary>
        public string DMS
        {
            get
            {
                return dMS;
            }
            set
            {
                // As with AAa, a value containing letters clears the stored DMS.
                if (value == null || Regex.Matches(value, "[a-zA-Z]").Count > 0)
                {
                    dMS = string.Empty;
                }
                else
                {
                    // Existing commas are stripped first so the separator is never inserted twice.
                    value = value?.Replace(",", "");
                    // When the trimmed value has at least six characters, ", " is inserted after
                    // the third character, e.g. "123456" becomes "123, 456". Shorter values are
                    // only right-trimmed.
                    dMS = value?.Trim().Length >= 6 ? value?.Insert(3, ", ")?.TrimEnd() : value?.TrimEnd();
                }

                OnPropertyChanged("DMS");
            }
        }

        /// <summary>
        /// The bulls genomic or daughter proven label
        /// </summary>
        public string GenomicOrDaughterProven
        {
            get { return genomicOrDaughterProven; }
            set
            {
                genomicOrDaughterProven = value;
                OnPropertyChanged("GenomicOrDaughterProven");
            }
        }

        /// <summary>
        /// A boolean stating whether or not the bull has a recessive or haplotype
        /// </summary>
        public bool HasRecessivesOrHaplotypes
        {
            get
            {
                return hasRecessivesOrHaplotypes;
            }
            set
            {
                hasRecessivesOrHaplotypes = value;
                OnPropertyChanged("HasRecessivesOrHaplotypes");
            }
        }

        /// <summary>
        /// Whether or not the bull is daughter proven
        /// </summary>
        public bool IsDaughterProven
        {
            get { return isDaughterProven; }
            set
            {
                isDaughterProven = value;
                OnPropertyChanged("IsDaughterProven");
            }
        }

        /// <summary>
        /// Property to set the Polled text visible on general attributes page
        /// </summary>
        public bool IsPolledVisible
        {
            get { return isPolledVisible; }
            set
            {
                isPolledVisible = value;
                OnPropertyChanged("IsPolledVisible");
            }
        }

        /// <summary>
        /// The bull number of daughters
        /// </summary>
        public string NumberOfDaughters
        {
            get
            {
                return numberOfDaughters;
            }
            set
            {
                numberOfDaughters = value;
                OnPropertyChanged("NumberOfDaughters");
            }
        }

        /// <summary>
        /// The bulls number of herds
        /// </summary>
        public string NumberOfHerds
        {
            get
            {
                return numberOfHerds;
            }
            set
            {
                numberOfHerds = value;
                OnPropertyChanged("NumberOfHerds");
            }
        }

        /// <summary>
        /// The bulls positive recessives or haplotypes
        /// </summary>
        public string PositiveRecessivesOrHaplotypes
        {
            get
            {
                return positiveRecessivesOrHaplotypes;
            }
            set
            {
                positiveRecessivesOrHaplotypes = value;
                OnPropertyChanged("PositiveRecessivesOrHaplotypes");
            }
        }

        /// <summary>
        /// Sets all the general attributes for the general attributes page
        /// </summary>
        /// <param name="bull">The bull that we are getting the attributes from</param>
        public override void SetGeneralAttributes(Models.Bull bull)
        {
            SelectedBull = bull;
            SetBullFavoriteIcon();

            // Set the general attributes label for the company field
            CompanyLabelText = bull.IsGenomicOnly == true ? TranslationHelper.Translate("Nominator") : TranslationHelper.Translate("Company");

            ShortName = bull.Name ?? "Bull Name";
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";

            Polled = bull.Polled == null ? string.Empty : bull.Polled.GetValueOrDefault() ? TranslationHelper.Translate("Polled") : TranslationHelper.Translate("NotPolled");
            // Compared against the translated text, so this is true only when the bull is polled;
            // "NotPolled" and a missing value both hide the label.
            IsPolledVisible = !string.IsNullOrEmpty(Polled) && Polled == TranslationHelper.Translate("Polled");

            DateOfBirth = bull.BirthDate;

            Company = bull.Controller;
            // A null IsDaughterProven displays "N/A", so the proven state is never guessed.
            GenomicOrDaughterProven = bull.IsDaughterProven == null ? "N/A" : bull.IsDaughterProven.GetValueOrDefault() ? TranslationHelper.Translate("DaughterProven") : TranslationHelper.Translate("GenomicProven");
            AAa = bull.AAA;

            // IsDaughterProven is true only for a daughter-proven bull.
            if (bull.IsDaughterProven != null && (GenomicOrDaughterProven != "N/A" && bull.IsDaughterProven.GetValueOrDefault()))
            {
                IsDaughterProven = true;
            }
            else
            {
                IsDaughterProven = false;
            }

            // A null count gives an empty string from ToString, replacing the "N/A" default; herds
            // are handled explicitly below.
            NumberOfDaughters = bull.NumberOfDaughters.ToString();
            NumberOfHerds = !bull.NumberOfHerds.HasValue ? "N/A" : bull.NumberOfHerds.ToString();
            PositiveRecessivesOrHaplotypes = bull.RecessivesOrHaplotypes;

            // The flag reflects only the current bull.
            if (!string.IsNullOrEmpty(PositiveRecessivesOrHaplotypes))
            {
                HasRecessivesOrHaplotypes = true;
            }
            else
            {
                HasRecessivesOrHaplotypes = false;
            }

            BetaCasein = bull.BetaCasein;
            KappaCasein = bull.KappaCasein?.TrimEnd();
            // A null BBR renders as "%" on its own.
            BBR = bull.BBR.ToString() + "%";
            DMS = bull.DMS;
        }
    }
}
