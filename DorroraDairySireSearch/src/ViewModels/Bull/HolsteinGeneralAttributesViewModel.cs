/*
 * Copies one bull record into bindable display properties for a Holstein general-attributes view
 * through a single SetGeneralAttributes call. Nullable flags become translated labels or "N/A".
 * The polled, red-carrier and recessive flags are then derived from those labels or strings. The
 * AAa and DMS setters filter their input, clearing any value that contains letters, and DMS also
 * regroups digit strings with a comma. Every setter raises a change notification under its
 * property's name.
 */
using System;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class HolsteinGeneralAttributesViewModel : BaseGeneralAttributesViewModel
    {
        /// <summary>
        /// Both visibility flags start hidden until SetGeneralAttributes derives them.
        /// </summary>
        private bool isRedCarrierVisible = false;
        private bool isPolledVisible = false;
        private string redOrRedCarrier;
        /// <summary>
        /// Both counts show "N/A" until SetGeneralAttributes overwrites them.
        /// </summary>
        private string numberOfHerds = "N/A";
        private string numberOfDaughters = "N/A";
        private string companyLabelText;
        private bool isDaughterProven = false;
        private string genomicOrDaughterProven;
        private string aAa;
        private string dMS;
        private string registeredHolsteinAncestry;
        private bool hasRecessivesOrHaplotypes = false;
        /// <summary>
        /// Holds the bull's raw recessive or haplotype text; HasRecessivesOrHaplotypes follows
        /// whether this text is empty.
        /// </summary>
        private string positiveRecessivesOrHaplotypes;

        public HolsteinGeneralAttributesViewModel()
        {
        }

        public bool IsRedCarrierVisible
        {
            get
            {
                return isRedCarrierVisible;
            }

            set
            {
                isRedCarrierVisible = value;
                OnPropertyChanged("IsRedCarrierVisible");
            }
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

        public string RedOrRedCarrier
        {
            get
            {
                return redOrRedCarrier;
            }

            set
            {
                redOrRedCarrier = value;
                OnPropertyChanged("RedOrRedCarrier");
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

        public string AAa
        {
            get
            {
                return aAa;
            }

            set
            {
                // A value that is null or contains any ASCII letter is stored as an empty string. Only
                // letter-free values are kept, with trailing whitespace removed.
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

        public string DMS
        {
            get
            {
                return dMS;
            }

            set
            {
                // As with AAa, a value that is null or contains any letter is stored as an empty string.
                if (value == null || System.Text.RegularExpressions.Regex.Matches(value, "[a-zA-Z]").Count > 0)
                {
                    dMS = String.Empty;
                }
                else
                {
                    // Existing commas are dropped first so that the separator is inserted in one
                    // place only.
                    value = value?.Replace(",", "");
                    // When the trimmed text has at least 6 characters, ", " is inserted after the
                    // third character. So "123,456" becomes "123456" and then "123, 456", while
                    // "12345" stays as is. The length test ignores surrounding spaces but the
                    // insert position counts them, so " 123456" becomes " 12, 3456".
                    this.dMS = (value?.Trim().Length >= 6) ? value?.Insert(3, ", ")?.TrimEnd((char[])null) : value?.TrimEnd((char[])null);
                }

                OnPropertyChanged("DMS");
            }
        }

        public string RegisteredHolsteinAncestry
        {
            get
            {
                return registeredHolsteinAncestry;
            }

            set
            {
                registeredHolsteinAncestry = value;
                OnPropertyChanged("RegisteredHolsteinAncestry");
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

        /// <summary>
        /// bull must be non-null, since its members are read directly.
        /// </summary>
        public override void SetGeneralAttributes(Dorrora.DairySireSearch.Models.Bull bull)
        {
            SelectedBull = bull;
            SetBullFavoriteIcon();
            // Only IsGenomicOnly == true gives the "Nominator" label; null and false both give
            // "Company".
            CompanyLabelText = (bull.IsGenomicOnly == true) ? Helpers.TranslationHelper.Translate("Nominator") : Helpers.TranslationHelper.Translate("Company");
            ShortName = (!String.IsNullOrEmpty(bull.Name)) ? bull.Name : bull.RegistrationNumber;
            BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
            NAABCode = (!String.IsNullOrEmpty(bull?.NAABCode)) ? bull.NAABCode : "N/A";
            Polled = (bull.Polled == null) ? "" : (bull.Polled == true) ? Helpers.TranslationHelper.Translate("Polled") : Helpers.TranslationHelper.Translate("NotPolled");
            // True only for bull.Polled == false. A null value yields an empty Polled and true
            // yields the "Polled" text, and both keep the flag hidden.
            IsPolledVisible = (String.IsNullOrEmpty(Polled) || Polled == Helpers.TranslationHelper.Translate("Polled")) ? false : true;
            GenomicOrDaughterProven = (bull.IsDaughterProven == null) ? "N/A" : (bull.IsDaughterProven == true) ? Helpers.TranslationHelper.Translate("DaughterProven") : Helpers.TranslationHelper.Translate("GenomicProven");
            // The daughter-proven flag is raised to true for daughter-proven bulls and reset to
            // false otherwise.
            if (bull.IsDaughterProven != null && GenomicOrDaughterProven != "N/A" && bull.IsDaughterProven == true)
            {
                IsDaughterProven = true;
            }
            else
            {
                IsDaughterProven = false;
            }
            // Unlike NumberOfHerds there is no null check, so the "N/A" default is replaced by
            // whatever ToString returns.
            NumberOfDaughters = bull.NumberOfDaughters.ToString();
            NumberOfHerds = (bull.NumberOfHerds == null) ? "N/A" : bull.NumberOfHerds.ToString();
            PositiveRecessivesOrHaplotypes = bull.RecessivesOrHaplotypes;
            // HasRecessivesOrHaplotypes reflects only the current bull.
            if (!String.IsNullOrEmpty(PositiveRecessivesOrHaplotypes))
            {
                HasRecessivesOrHaplotypes = true;
            }
            else
            {
                HasRecessivesOrHaplotypes = false;
            }

            DateOfBirth = bull.BirthDate;
            Company = bull.Controller;
            BetaCasein = bull.BetaCasein;
            // Trailing whitespace is trimmed; a null value stays null.
            KappaCasein = bull.KappaCasein?.TrimEnd((char[])null);
            AAa = bull.AAA;
            // A percent sign is appended to the RHA value's default text; for example, 99.5
            // becomes "99.5%".
            RegisteredHolsteinAncestry = bull.RHA.ToString() + "%";
            RedOrRedCarrier = (bull.IsRedOrRedCarrier == null) ? "N/A" : (bull.IsRedOrRedCarrier == true) ? Helpers.TranslationHelper.Translate("RedOrRedCarrier") : Helpers.TranslationHelper.Translate("NotRedOrRedCarrier");
            // Unlike Polled, a null here becomes the non-empty "N/A". The flag is therefore true
            // both for "N/A" and for the "NotRedOrRedCarrier" text, and only a red or red-carrier
            // bull hides it.
            IsRedCarrierVisible = (String.IsNullOrEmpty(RedOrRedCarrier) || RedOrRedCarrier == Helpers.TranslationHelper.Translate("RedOrRedCarrier")) ? false : true;
            // Passes through the DMS setter, so any letter clears the value and a long digit
            // string is regrouped.
            DMS = bull.DMS;
        }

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
    }
}
