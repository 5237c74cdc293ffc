/*
 * Copies one bull record into bindable display properties for a Guernsey general-attributes view.
 * SetGeneralAttributes is the single entry point. It fills both inherited and local properties,
 * turning nullable flags into translated labels or "N/A" and deriving a visibility flag from one
 * of those labels. Every setter raises a change notification under its property's name so bound
 * views refresh. The AAa setter also filters its input before storing it.
 */
using System;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class GuernseyGeneralAttributesViewModel : BaseGeneralAttributesViewModel
    {
        /// <summary>
        /// Hidden by default; SetGeneralAttributes turns it on only for a bull whose Polled value
        /// is false.
        /// </summary>
        private bool isPolledVisible = false;
        /// <summary>
        /// Both counts show "N/A" until SetGeneralAttributes overwrites them.
        /// </summary>
        private string numberOfHerds = "N/A";
        private string numberOfDaughters = "N/A";
        private string companyLabelText;
        private bool isDaughterProven = false;
        private string genomicOrDaughterProven;
        private string aAa;

        public GuernseyGeneralAttributesViewModel()
        {
        }

        public bool IsPolledVisible
        {
            get
            {
                return isPolledVisible;
            }

            set
            {
                isPolledVisible = value;
                OnPropertyChanged("IsPolledVisible");
            }
        }

        public string CompanyLabelText
        {
            get
            {
                return companyLabelText;
            }

            set
            {
                companyLabelText = value;
                OnPropertyChanged("CompanyLabelText");
            }
        }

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

        public bool IsDaughterProven
        {
            get
            {
                return isDaughterProven;
            }

            set
            {
                isDaughterProven = value;
                OnPropertyChanged("IsDaughterProven");
            }
        }

        public string GenomicOrDaughterProven
        {
            get
            {
                return genomicOrDaughterProven;
            }

            set
            {
                genomicOrDaughterProven = value;
                OnPropertyChanged("GenomicOrDaughterProven");
            }
        }

        public string AAa
        {
            get
            {
                return aAa;
            }

            set
            {
                // A value that is null or contains any ASCII letter is not stored; the field is cleared.
                // Only letter-free values are kept, with trailing whitespace removed. The change
                // notification is raised in every case.
                if (value == null || System.Text.RegularExpressions.Regex.Matches(value, "[a-zA-Z]").Count > 0)
                {
                    aAa = String.Empty;
                }
                else
                {
                    // For example, "435 " is stored as "435", while "A2" is cleared by the branch
                    // above.
                    aAa = value?.TrimEnd((char[])null);
                }

                OnPropertyChanged("AAa");
            }
        }

        public override void SetGeneralAttributes(Dorrora.DairySireSearch.Models.Bull bull)
        {
            // bull must be non-null, since IsGenomicOnly and the other members are read from it
            // directly.
            SelectedBull = bull;
            SetBullFavoriteIcon();

            // Only IsGenomicOnly == true gives the "Nominator" label; null and false both give
            // "Company".
            CompanyLabelText = (bull.IsGenomicOnly == true) ? Helpers.TranslationHelper.Translate("Nominator") : Helpers.TranslationHelper.Translate("Company");

            // Falls back to the registration number when Name is null or empty.
            ShortName = (!String.IsNullOrEmpty(bull.Name)) ? bull.Name : bull.RegistrationNumber;
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            NAABCode = (!String.IsNullOrEmpty(bull?.NAABCode)) ? bull.NAABCode : "N/A";
            // There are three outcomes: null gives an empty string, true gives the translated
            // "Polled" text, and false gives the translated "NotPolled" text.
            Polled = (bull.Polled == null) ? "" : (bull.Polled == true) ? Helpers.TranslationHelper.Translate("Polled") : Helpers.TranslationHelper.Translate("NotPolled");
            // True only when Polled is neither empty nor the "Polled" text, which is the
            // bull.Polled == false case; a null value hides the flag just as true does.
            IsPolledVisible = (String.IsNullOrEmpty(Polled) || Polled == Helpers.TranslationHelper.Translate("Polled")) ? false : true;
            DateOfBirth = bull.BirthDate;
            Company = bull.Controller;

            // Null maps to the literal "N/A", which the check below compares against.
            GenomicOrDaughterProven = (bull.IsDaughterProven == null) ? "N/A" : (bull.IsDaughterProven == true) ? Helpers.TranslationHelper.Translate("DaughterProven") : Helpers.TranslationHelper.Translate("GenomicProven");
            // IsDaughterProven is true only when the bull is daughter proven, and false otherwise.
            if (bull.IsDaughterProven != null && GenomicOrDaughterProven != "N/A" && bull.IsDaughterProven == true)
            {
                IsDaughterProven = true;
            }
            else
            {
                IsDaughterProven = false;
            }
            // Unlike NumberOfHerds there is no null check here, so the "N/A" default is replaced
            // by whatever ToString returns.
            NumberOfDaughters = bull.NumberOfDaughters.ToString();
            NumberOfHerds = (bull.NumberOfHerds == null) ? "N/A" : bull.NumberOfHerds.ToString();
            BetaCasein = bull.BetaCasein;
            // Trailing whitespace is trimmed; a null value stays null through the
            // null-conditional.
            KappaCasein = bull.KappaCasein?.TrimEnd((char[])null);
            // Routed through the AAa setter, so the letter filter applies instead of a direct
            // copy.
            AAa = bull.AAA;
        }
    }
}
