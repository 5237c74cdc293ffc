/*
 * Narrows the bull sequence held in filteredBullQuery by one filter at a time. Most methods keep
 * bulls whose trait falls in an inclusive min–max range. ApplyIndexFilter restricts to a breed and
 * ranks by a chosen index, ApplyKappaCaseinFilter unions text matches, and
 * ApplyPolledNotPolledFilter selects on the Polled flag. Each method starts from whatever
 * filteredBullQuery holds when it is called and returns a deferred LINQ sequence without
 * enumerating it, so the filter item's values are read only when the result is iterated. None of
 * these methods assigns filteredBullQuery itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Models;
using Dorrora.Style;

namespace Dorrora.DairySireSearch.Services
{
	public partial class FilterService
	{
		/// <summary>
		/// Keeps bulls whose value is non-null and lies between SelectedMinItem and
		/// SelectedMaxItem, with both ends inclusive. With min 2 and max 6, values 2, 4 and 6 pass,
		/// while 7 and null do not. If min exceeds max, nothing passes.
		/// </summary>
		private IEnumerable<Bull> ApplyHealthExpectedFutureInbreedingFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.ExpectedFutureInbreeding != null &&
					   c.ExpectedFutureInbreeding >= filterItem.SelectedMinItem &&
					   c.ExpectedFutureInbreeding <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		/// <summary>
		/// Uses the same range test as the other min–max filters, so a bull lacking a heifer
		/// conception rate is excluded even when the range covers every recorded value.
		/// </summary>
		private IEnumerable<Bull> ApplyHealthHeiferConceptionRateFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.HeiferConceptionRate != null &&
				       c.HeiferConceptionRate >= filterItem.SelectedMinItem &&
				       c.HeiferConceptionRate <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthMastitisResistanceFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.MastitisResistance != null &&
					   c.MastitisResistance >= filterItem.SelectedMinItem &&
					   c.MastitisResistance <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthDigitalDermatitisFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.DigitalDermatitis != null &&
					   c.DigitalDermatitis >= filterItem.SelectedMinItem &&
					   c.DigitalDermatitis <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		/// <summary>
		/// The null check makes the exclusion explicit: a lifted comparison against a null
		/// MilkingSpeed would already yield false, so bulls without a value never pass.
		/// </summary>
		private IEnumerable<Bull> ApplyHealthMilkingSpeedFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.MilkingSpeed != null &&
					   c.MilkingSpeed >= filterItem.SelectedMinItem &&
					   c.MilkingSpeed <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthMilkingTemperamentFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.MilkingTemperament != null &&
					   c.MilkingTemperament >= filterItem.SelectedMinItem &&
					   c.MilkingTemperament <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		/// <summary>
		/// The three pregnancy-check filters each test their own property (PregCheckValue,
		/// PregCheckPlusValue, PregCheckPlusTwoValue), so a range chosen for one does not constrain
		/// the others.
		/// </summary>
		private IEnumerable<Bull> ApplyHealthPregCheckFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.PregCheckValue != null &&
					   c.PregCheckValue >= filterItem.SelectedMinItem &&
					   c.PregCheckValue <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthPregCheckPlusFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.PregCheckPlusValue != null &&
					   c.PregCheckPlusValue >= filterItem.SelectedMinItem &&
					   c.PregCheckPlusValue <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthPregCheckPlusTwoFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.PregCheckPlusTwoValue != null &&
					   c.PregCheckPlusTwoValue >= filterItem.SelectedMinItem &&
					   c.PregCheckPlusTwoValue <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthProductiveLifeFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.ProductiveLife != null &&
					   c.ProductiveLife >= filterItem.SelectedMinItem &&
					   c.ProductiveLife <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthSireConceptionRateFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.SireConceptionRate != null &&
					   c.SireConceptionRate >= filterItem.SelectedMinItem &&
					   c.SireConceptionRate <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyHealthSomaticCellScoreFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.SomaticCellScore != null &&
					   c.SomaticCellScore >= filterItem.SelectedMinItem &&
					   c.SomaticCellScore <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccAgeAtFirstCalvingFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.AgeAtFirstCalving != null &&
					   c.AgeAtFirstCalving >= filterItem.SelectedMinItem &&
					   c.AgeAtFirstCalving <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccCheeseMaximizerFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.CheeseMaximizer != null &&
					   c.CheeseMaximizer >= filterItem.SelectedMinItem &&
					   c.CheeseMaximizer <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccFertilityAndFitnessFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.FertilityAndFitness != null &&
				       c.FertilityAndFitness >= filterItem.SelectedMinItem &&
				       c.FertilityAndFitness <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccFertilityFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.Fertility != null &&
				       c.Fertility >= filterItem.SelectedMinItem &&
				       c.Fertility <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccHealthFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.Health != null &&
				       c.Health >= filterItem.SelectedMinItem &&
				       c.Health <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		/// <summary>
		/// Filters on the ICC property by range and drops bulls without a value, unlike the ICC
		/// case of ApplyIndexFilter, which keeps them.
		/// </summary>
		private IEnumerable<Bull> ApplyIccICCFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.ICC != null &&
				       c.ICC >= filterItem.SelectedMinItem &&
				       c.ICC <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccProductionEfficiencyFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.ProductionEfficiency != null &&
				       c.ProductionEfficiency >= filterItem.SelectedMinItem &&
				       c.ProductionEfficiency <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		private IEnumerable<Bull> ApplyIccSustainabilityFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.Sustainability != null &&
				       c.Sustainability >= filterItem.SelectedMinItem &&
				       c.Sustainability <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		/// <summary>
		/// Restricts the sequence to bulls of the given breed and orders them from highest to
		/// lowest on the index picked by the trait code. SelectedItem is cast with as, so it must
		/// be an IndexSelectionItem with a non-null Trait, or reading Code throws. When sorting
		/// descending on a nullable key, nulls come after every value.
		/// </summary>
		private IEnumerable<Bull> ApplyIndexFilter(SelectOneFilterItem filterItem, string breed)
		{
			IEnumerable<Bull> filteredRecords = null;
			string code = (filterItem.SelectedItem as IndexSelectionItem).Trait.Code;
			switch (code)
			{
				case "ICC":
					// Bulls of the breed are kept whether or not ICC is set, so those without a
					// value appear at the end of the order.
					filteredRecords = filteredBullQuery.Where(i => i.Breed == breed && (i.ICC != null && i.ICC != null || i.ICC == null)).OrderByDescending(i => i.ICC);
					break;
				case "TPI":
					// TPI and JPI drop bulls with no score, so a breed that lacks the index yields
					// an empty sequence.
					filteredRecords = filteredBullQuery.Where(i => i.Breed == breed && i.TPI != null && i.TPI != null).OrderByDescending(i => i.TPI);
					break;
				case "JPI":
					filteredRecords = filteredBullQuery.Where(i => i.Breed == breed && i.JPI != null && i.JPI != null).OrderByDescending(i => i.JPI);
					break;
				case "CM":
					filteredRecords = filteredBullQuery.Where(i => i.Breed == breed && i.LifetimeCheeseMerit != null).OrderByDescending(i => i.LifetimeCheeseMerit);
					break;
				// Any other code, including an unrecognised one, ranks by LifetimeNetMerit and
				// drops bulls without it.
				default:
					filteredRecords = filteredBullQuery.Where(i => i.Breed == breed && i.LifetimeNetMerit != null).OrderByDescending(i => i.LifetimeNetMerit);
					break;
			}

			return filteredRecords;
		}

		/// <summary>
		/// Builds the union of matches over every selected item. The first selected item seeds the
		/// sequence, and each later one is added with Union, which drops repeats under Bull's
		/// default equality. Matching is a case-insensitive substring test. With items A2 and A1
		/// selected, a bull whose KappaCasein is a2a1 matches both yet appears once. When no item
		/// is selected, the method returns null.
		/// </summary>
		private IEnumerable<Bull> ApplyKappaCaseinFilter(SelectMultipleFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			foreach (MultipleSelectionItem item in filterItem.Items)
			{
				// The foreach variable is a fresh item on each pass, so each Where keeps its own
				// item's text rather than the last one. A null Text becomes the empty string,
				// which every non-blank KappaCasein contains, so such an item matches every bull
				// that has a value.
				if (filteredRecords == null && item.IsSelected)
					filteredRecords = filteredBullQuery
						.Where(f => !string.IsNullOrWhiteSpace(f.KappaCasein) &&
						       f.KappaCasein.ToUpper().Contains((item.Text ?? string.Empty).ToUpper()));
				else if (item.IsSelected)
					filteredRecords = filteredRecords.Union(filteredBullQuery
						.Where(f => !string.IsNullOrWhiteSpace(f.KappaCasein) &&
						       f.KappaCasein.ToUpper().Contains((item.Text ?? string.Empty).ToUpper())));
			}

			return filteredRecords;
		}

		/// <summary>
		/// DisplayText is compared exactly and case-sensitively. Any text other than Polled,
		/// NotPolled or Both leaves the result null.
		/// </summary>
		private IEnumerable<Bull> ApplyPolledNotPolledFilter(SelectOneFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			if (filterItem.SelectedItem.DisplayText == "Polled")
			{
				filteredRecords = filteredBullQuery
					.Where(b => b.Polled != null &&
					       b.Polled == true);
			}
			else if (filterItem.SelectedItem.DisplayText == "NotPolled")
			{
				filteredRecords = filteredBullQuery
					.Where(b => b.Polled != null &&
					       b.Polled == false);
			}
			else if (filterItem.SelectedItem.DisplayText == "Both")
			{
				// Both keeps every bull, including those whose polled status is unknown.
				filteredRecords = filteredBullQuery
					.Where(b => b.Polled == true ||
						   b.Polled == false ||
						   b.Polled == null);
			}

			return filteredRecords;
		}

		/// <summary>
		/// Uses the same inclusive range test, applied to combined fat and protein. A bull missing
		/// the value is excluded.
		/// </summary>
		private IEnumerable<Bull> ApplyProCombinedFatAndProteinFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.CombinedFatAndProtein != null &&
				       c.CombinedFatAndProtein >= filterItem.SelectedMinItem &&
				       c.CombinedFatAndProtein <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}

		/// <summary>
		/// Fat is a separate property from CombinedFatAndProtein, and this range test reads only
		/// Fat.
		/// </summary>
		private IEnumerable<Bull> ApplyProFatFilter(SelectMinMaxFilterItem filterItem)
		{
			IEnumerable<Bull> filteredRecords = null;
			filteredRecords = filteredBullQuery
				.Where(c => c.Fat != null &&
				       c.Fat >= filterItem.SelectedMinItem &&
				       c.Fat <= filterItem.SelectedMaxItem);

			return filteredRecords;
		}
	}
}
