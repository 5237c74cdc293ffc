/*
 * Narrows the bull list held in the class's shared field filteredBullQuery, one trait at a time,
 * for the conformation and health filters. Each range method adds a LINQ Where to that query,
 * keeping bulls whose trait lies between the filter item's selected minimum and maximum, both ends
 * included. Each method returns a new query and does not write it back to filteredBullQuery, so
 * the caller must store or chain the result before applying the next filter. The proof-status
 * method chooses its predicate by the selected option's display text. The DMS method passes the
 * query through unchanged.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;


namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {

        /// <summary>
        /// Keeps a bull only when JPI is at least SelectedMinItem and at most SelectedMaxItem, so
        /// with a range of 1 to 2 a bull at 2 passes and one at 2.1 is dropped.
        /// </summary>
        private IEnumerable<Bull> ApplyConformJPIFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            // Where is deferred: the lambda captures filterItem, so the min and max are read when
            // the result is enumerated, not when this method runs, and changing the selection
            // before enumeration changes what comes back.
            filteredBulls = filteredBullQuery.Where(c => c.JPI >= filterItem.SelectedMinItem && c.JPI <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformMobilityFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.Mobility >= filterItem.SelectedMinItem && c.Mobility <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformPPRFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.PPR >= filterItem.SelectedMinItem && c.PPR <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        /// <summary>
        /// PredictedTransmittingAbilityType is tested with the same numeric &gt;= and &lt;= bounds
        /// as the other traits.
        /// </summary>
        private IEnumerable<Bull> ApplyConformPredictedTransmittingAbilityTypeFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.PredictedTransmittingAbilityType >= filterItem.SelectedMinItem && c.PredictedTransmittingAbilityType <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformPTIFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.PTI >= filterItem.SelectedMinItem && c.PTI <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        /// <summary>
        /// Rear-leg, rear-teat and rear-udder methods below differ only in which Bull property the
        /// range test reads.
        /// </summary>
        private IEnumerable<Bull> ApplyConformRearLegsRearViewFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearLegsRearView >= filterItem.SelectedMinItem && c.RearLegsRearView <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformRearLegsSideViewFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearLegsSideView >= filterItem.SelectedMinItem && c.RearLegsSideView <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformRearTeatPlacementFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearTeatPlacement >= filterItem.SelectedMinItem && c.RearTeatPlacement <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformRearTeatRearViewFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearTeatRearView >= filterItem.SelectedMinItem && c.RearTeatRearView <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformRearTeatSideViewFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearTeatSideView >= filterItem.SelectedMinItem && c.RearTeatSideView <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformRearUdderHeightFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearUdderHeight >= filterItem.SelectedMinItem && c.RearUdderHeight <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformRearUdderWidthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RearUdderWidth >= filterItem.SelectedMinItem && c.RearUdderWidth <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        /// <summary>
        /// Inclusive range test on RumpAngle; if SelectedMinItem is greater than SelectedMaxItem,
        /// no bull can satisfy both comparisons and the result is empty.
        /// </summary>
        private IEnumerable<Bull> ApplyConformRumpAngleFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.RumpAngle >= filterItem.SelectedMinItem && c.RumpAngle <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformStatureFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.Stature >= filterItem.SelectedMinItem && c.Stature <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformStrengthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.Strength >= filterItem.SelectedMinItem && c.Strength <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformTeatLengthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.TeatLength >= filterItem.SelectedMinItem && c.TeatLength <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformThurlWidthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.ThurlWidth >= filterItem.SelectedMinItem && c.ThurlWidth <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        /// <summary>
        /// Same inclusive range test, applied to TPI.
        /// </summary>
        private IEnumerable<Bull> ApplyConformTPIFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.TPI >= filterItem.SelectedMinItem && c.TPI <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformUdderCleftFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.UdderCleft >= filterItem.SelectedMinItem && c.UdderCleft <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        /// <summary>
        /// Filters on the composite udder value alone, separately from the individual udder traits
        /// around it.
        /// </summary>
        private IEnumerable<Bull> ApplyConformUdderCompositeFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.UdderComposite >= filterItem.SelectedMinItem && c.UdderComposite <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyConformUdderDepthFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.UdderDepth >= filterItem.SelectedMinItem && c.UdderDepth <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        /// <summary>
        /// Ignores filterItem entirely and returns the current query as it is, so choosing this
        /// filter keeps every bull.
        /// </summary>
        private IEnumerable<Bull> ApplyDMSFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery;
            return filteredBulls;
        }

        /// <summary>
        /// Picks one of three predicates by comparing the selected option's DisplayText with fixed
        /// strings.
        /// </summary>
        private IEnumerable<Bull> ApplyGenoimcVersusDaughterProvenFilter(SelectOneFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            // The comparison is exact and case-sensitive, so any other text matches no branch.
            // "Both" keeps bulls that are genomic proven, daughter proven, or whose genomic status
            // is null, so bulls with an unknown genomic status also pass.
            if (filterItem.SelectedItem.DisplayText == "GenomicProven")
                filteredBulls = filteredBullQuery.Where(b => b.IsGenomicProven == true);
            else if (filterItem.SelectedItem.DisplayText == "DaughterProven")
                filteredBulls = filteredBullQuery.Where(b => b.IsDaughterProven == true);
            else if (filterItem.SelectedItem.DisplayText == "Both")
                filteredBulls = filteredBullQuery.Where(b => b.IsGenomicProven == true || b.IsDaughterProven == true || b.IsGenomicProven == null);
            // Returns null when DisplayText matches none of the three strings, since filteredBulls
            // is only assigned inside a matching branch.
            return filteredBulls;
        }

        //health fliters
        private IEnumerable<Bull> ApplyHealthBodyConditionScoreFilter(SelectMinMaxFilterItem filterItem)
        {
            // Health filters use the same inclusive min/max pattern as the conformation filters;
            // this one reads BodyConditionScore.
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.BodyConditionScore >= filterItem.SelectedMinItem && c.BodyConditionScore <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyHealthCowConceptionRateFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            // Keeps bulls whose CowConceptionRate falls within the selected range, endpoints
            // included.
            filteredBulls = filteredBullQuery.Where(c => c.CowConceptionRate >= filterItem.SelectedMinItem && c.CowConceptionRate <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyHealthCowLivabilityFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            // Cow livability and heifer livability are separate properties, so each needs its own
            // filter method.
            filteredBulls = filteredBullQuery.Where(c => c.CowLivability >= filterItem.SelectedMinItem && c.CowLivability <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyHealthHeiferLivabilityFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            filteredBulls = filteredBullQuery.Where(c => c.HeiferLivability >= filterItem.SelectedMinItem && c.HeiferLivability <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }

        private IEnumerable<Bull> ApplyHealthDaughterPregnancyRateFilter(SelectMinMaxFilterItem filterItem)
        {
            IEnumerable<Bull> filteredBulls = null;
            // Inclusive range on DaughterPregnancyRate; like the other methods it builds on
            // whatever filteredBullQuery holds when it is called.
            filteredBulls = filteredBullQuery.Where(c => c.DaughterPregnancyRate >= filterItem.SelectedMinItem && c.DaughterPregnancyRate <= filterItem.SelectedMaxItem);
            return filteredBulls;
        }
    }
}
