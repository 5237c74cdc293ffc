/*
 * Orders BullListDisplayModel rows by price for Syncfusion data sorting. It uses RetailPrice501
 * when that has a value, otherwise RetailPrice601, otherwise 0. SortDirection comes from
 * ISortDirection and flips the sign of every non-zero result.
 */
using System.Collections.Generic;
using Syncfusion.Data;
using Dorrora.DairySireSearch.Models;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class SexedPriceComparer : IComparer<object>, ISortDirection
    {
        public int Compare(object x, object y)
        {
            // Both arguments must be BullListDisplayModel instances, or the casts throw.
            BullListDisplayModel first = (BullListDisplayModel)x;
            BullListDisplayModel second = (BullListDisplayModel)y;
            //Use the first non null value to compare
            double firstToCompare = first.RetailPrice501 ?? first.RetailPrice601 ?? 0;
            double secondToCompare = second.RetailPrice501 ?? second.RetailPrice601 ?? 0;
            // Suppose x has 501 null and 601 of 30, and y has 501 of 25. Then 30 > 25, so
            // ascending returns 1 and descending returns -1. Equal prices, including two rows with
            // no price at all, return 0.
            if (firstToCompare > secondToCompare)
                return SortDirection == ListSortDirection.Ascending ? 1 : -1;
            else if (firstToCompare < secondToCompare)
                return SortDirection == ListSortDirection.Ascending ? -1 : 1;
            else
                return 0;
        }

        public ListSortDirection SortDirection { get; set; }
    }
}
