/*
 * Copies one Bull model onto bindable display properties for a Brown Swiss bull's general
 * attributes. Each setter stores its value and raises OnPropertyChanged with the property's name,
 * so bound views refresh. SetGeneralAttributes does all the work: it stores the bull in
 * SelectedBull and then derives labels, fallbacks and visibility flags from it. Missing values
 * become "N/A" or an empty string, and labels come from TranslationHelper. The flags are set on
 * every call, so nothing carries over from a previously shown bull.
 */
using System;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Helpers;
using autoMapper = AutoMapper;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    internal class BrownSwissGeneralAttributesViewModel : BaseGeneralAttributesViewModel
    {
		private string companyLabelText;
		private string genomicOrDaughterProven;
		private bool hasRecessivesOrHaplotypes = false;
		private bool isDaughterProven = false;
		private bool isPolledVisible;
		/// <summary>
		/// Shown as "N/A" until SetGeneralAttributes assigns a value, as with numberOfHerds.
		/// </summary>
		private string numberOfDaughters = "N/A";
		private string numberOfHerds = "N/A";
		private string positiveRecessivesOrHaplotypes;

		public BrownSwissGeneralAttributesViewModel()
        {
        }

		public string CompanyLabelText
		{
			get { return companyLabelText; }
			set
			{
				companyLabelText = value;
				OnPropertyChanged("CompanyLabelText");
			}
		}

		public string GenomicOrDaughterProven
		{
			get { return genomicOrDaughterProven; }
			set
			{
				genomicOrDaughterProven = value;
				OnPropertyChanged("GenomicOrDaughterProven");
			}
		}

		public bool HasRecessivesOrHaplotypes
		{
			get { return hasRecessivesOrHaplotypes; }
			set
			{
				hasRecessivesOrHaplotypes = value;
				OnPropertyChanged("HasRecessivesOrHaplotypes");
			}
		}

		public bool IsDaughterProven
		{
			get { return isDaughterProven; }
			set
			{
				isDaughterProven = value;
				OnPropertyChanged("IsDaughterProven");
			}
		}

		public bool IsPolledVisible
		{
			get { return isPolledVisible; }
			set
			{
				isPolledVisible = value;
				OnPropertyChanged("IsPolledVisible");
			}
		}

		public string NumberOfDaughters
		{
			get { return numberOfDaughters; }
			set
			{
				numberOfDaughters = value;
				OnPropertyChanged("NumberOfDaughters");
			}
		}

		public string NumberOfHerds
		{
			get { return numberOfHerds; }
			set
			{
				numberOfHerds = value;
				OnPropertyChanged("NumberOfHerds");
			}
		}

		public string PositiveRecessivesOrHaplotypes
		{
			get { return positiveRecessivesOrHaplotypes; }
			set
			{
				positiveRecessivesOrHaplotypes = value;
				OnPropertyChanged("PositiveRecessivesOrHaplotypes");
			}
		}

		public override void SetGeneralAttributes(Models.Bull bull)
		{
			SelectedBull = bull;

			SetBullFavoriteIcon();
			// Only IsGenomicOnly == true picks "Nominator"; both false and null pick "Company".
			CompanyLabelText = bull.IsGenomicOnly == true ? TranslationHelper.Translate("Nominator") : TranslationHelper.Translate("Company");
			// Falls back to the registration number when the name is null or empty.
			ShortName = !string.IsNullOrEmpty(bull.Name) ? bull.Name : bull.RegistrationNumber;
			BreedCountryRegistrationNumber = bull.BreedCountryRegistrationNumber;
			NAABCode = !string.IsNullOrEmpty(bull?.NAABCode) ? bull.NAABCode : "N/A";
			// Null Polled gives "", true gives the translated "Polled" and false gives
			// "NotPolled".
			Polled = bull.Polled != null ? (bool)(bull.Polled) ? TranslationHelper.Translate("Polled") : TranslationHelper.Translate("NotPolled") : "";
			// This compares translated text, so the flag is true only when Polled was set from a
			// true bull.Polled above.
			IsPolledVisible = (!string.IsNullOrEmpty(Polled) && Polled == TranslationHelper.Translate("Polled")) ? true : false;
			DateOfBirth = bull.BirthDate;
			Company = bull.Controller;
			// Null gives "N/A", true gives "DaughterProven" and false gives "GenomicProven".
			GenomicOrDaughterProven = bull.IsDaughterProven != null ? (bool)bull.IsDaughterProven ? TranslationHelper.Translate("DaughterProven") : TranslationHelper.Translate("GenomicProven") : "N/A";
			// IsDaughterProven is true only for a daughter-proven bull.
			if (bull.IsDaughterProven != null && GenomicOrDaughterProven != "N/A" && (bool)bull.IsDaughterProven)
			{
				IsDaughterProven = true;
			}
			else
			{
				IsDaughterProven = false;
			}
			NumberOfDaughters = bull.NumberOfDaughters.ToString();
			// A null herd count becomes "N/A" rather than an empty string.
			NumberOfHerds = bull.NumberOfHerds == null ? "N/A" : bull.NumberOfHerds.ToString();
			PositiveRecessivesOrHaplotypes = bull.RecessivesOrHaplotypes;
			// Like IsDaughterProven, this flag reflects only the current bull.
			if(!string.IsNullOrEmpty(PositiveRecessivesOrHaplotypes))
			{
				HasRecessivesOrHaplotypes = true;
			}
			else
			{
				HasRecessivesOrHaplotypes = false;
			}

			BetaCasein = bull.BetaCasein;
			// The null-conditional keeps a null KappaCasein null, and TrimEnd strips trailing
			// whitespace from a present value.
			KappaCasein = bull.KappaCasein?.TrimEnd();
		}
    }
}
