/*
 * Fills the general-attributes panel for a Milking Shorthorn bull. SetGeneralAttributes copies the
 * bull's fields onto bindable properties, replacing missing values with fallbacks and translated
 * labels. The AAa and polled values are cleaned or translated as they are set, and each change
 * notifies the view.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class MilkingShorthornGeneralAttributesViewModel : BaseGeneralAttributesViewModel, INotifyPropertyChanged
    {
        bool isPolledVisible;
        private string aAa;
        public MilkingShorthornGeneralAttributesViewModel() { }

        public bool IsPolledVisible
        {
            get { return isPolledVisible; }

            set
            {
                isPolledVisible = value;
                OnPropertyChanged();
            }
        }

        public string AAa
        {
            get { return aAa; }
            set
            {
                // Null, or any ASCII letter in the value, leaves an empty string; otherwise
                // trailing spaces are trimmed, so "123 " becomes "123" and "A12" becomes an empty
                // string.
                if (value == null || Regex.Matches(value, "[a-zA-Z]").Count > 0)
                    aAa = string.Empty;
                else
                    aAa = value?.TrimEnd();
                OnPropertyChanged();
            }
        }

        public string CompanyLabelText
        {
            get { return companyLabelText; }
            set
            {
                companyLabelText = value;
                OnPropertyChanged();
            }
        }
        private string companyLabelText;

        public override void SetGeneralAttributes(Models.Bull bull)
        {
            this.SelectedBull = bull;
            SetBullFavoriteIcon();

            // Genomic-only bulls get the nominator label instead of the company label.
            CompanyLabelText = bull.IsGenomicOnly == true ? TranslationHelper.Translate("Nominator") : TranslationHelper.Translate("Company");

            this.ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;

            this.BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;

            this.NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";

            // Null polled data gives an empty string, true gives the translated "Polled" and false
            // gives the translated "NotPolled"; only the true case makes the polled marker visible
            // below.
            Polled = bull.Polled == null ? string.Empty : bull.Polled == true ? TranslationHelper.Translate("Polled") : TranslationHelper.Translate("NotPolled");

            this.IsPolledVisible = !string.IsNullOrEmpty(Polled) && Polled == TranslationHelper.Translate("Polled") ? true : false;

            this.DateOfBirth = bull.BirthDate;

            this.Company = bull.Controller;

            this.BetaCasein = bull.BetaCasein;

            this.KappaCasein = bull.KappaCasein?.TrimEnd();

            this.AAa = bull.AAA;
        }
    }
}
