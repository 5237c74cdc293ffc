/*
 * Orders bull list rows by retail price for a sort that accepts a custom comparer, reading
 * SortDirection to flip the result for descending order. Rows with no price are placed after
 * priced rows whichever way the sort runs.
 */
using System.Collections.Generic;
using Syncfusion.Data;
using Dorrora.DairySireSearch.Models;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class PriceComparer : IComparer<object>, ISortDirection
    {
        public int Compare(object x, object y)
        {
            // Both items must be bull list rows; any other type makes the cast throw.
            BullListDisplayModel first = (BullListDisplayModel)x;
            BullListDisplayModel second = (BullListDisplayModel)y;
            // Unpriced bulls sort after priced bulls in either direction and compare equal
            // to each other.
            if (first.RetailPrice.HasValue != second.RetailPrice.HasValue)
                return first.RetailPrice.HasValue ? -1 : 1;
            // Example: prices 500 and 300 give 1 when ascending, so 300 comes first, and -1 when
            // descending. Equal prices fall through to 0.
            if (first.RetailPrice > second.RetailPrice && first.RetailPrice.HasValue && second.RetailPrice.HasValue)
                return SortDirection == ListSortDirection.Ascending ? 1 : -1;
            else if (first.RetailPrice < second.RetailPrice && first.RetailPrice.HasValue && second.RetailPrice.HasValue)
                return SortDirection == ListSortDirection.Ascending ? -1 : 1;
            else
                return 0;
        }

        public ListSortDirection SortDirection { get; set; }
    }
}
