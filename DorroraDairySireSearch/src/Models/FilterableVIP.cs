/*
 * Builds the three VIP filter choices as new selection items, in a fixed order.
 */
using Dorrora.DairySireSearch.Models.Filters;
using System.Collections.ObjectModel;

namespace Dorrora.DairySireSearch.Models
{
    public class FilterableVIP
    {
        public static ObservableCollection<SelectionItem> PopulateVIPList()
        {
            ObservableCollection<SelectionItem> filters = new ObservableCollection<SelectionItem>();

            // Only DisplayText is set, using these fixed texts, and the list is rebuilt on each
            // call.
            filters.Add(new SelectionItem { DisplayText = "IncludeVIP" });
            filters.Add(new SelectionItem { DisplayText = "ExcludeVIP" });
            filters.Add(new SelectionItem { DisplayText = "VIPOnly" });

            return filters;
        }
    }
}
