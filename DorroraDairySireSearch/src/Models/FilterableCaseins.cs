/*
 * Builds the fixed option lists for the beta casein and kappa casein filters. Each list is a new
 * observable collection of multiple-selection items, all unselected.
 */
using Dorrora.DairySireSearch.Models.Filters;
using System.Collections.ObjectModel;

namespace Dorrora.DairySireSearch.Models
{
    public class FilterableCaseins
    {
        /// <summary>
        /// Returns three entries in a fixed order. A fresh collection is created on each call, so
        /// changing selections in one list never touches a list another caller received.
        /// </summary>
        public static ObservableCollection<MultipleSelectionItem> PopulateBetaCaseinList()
        {
            ObservableCollection<MultipleSelectionItem> filters = new ObservableCollection<MultipleSelectionItem>();
            filters.Add(new MultipleSelectionItem { Text = "A1A1", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "A1A2", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "A2A2", IsSelected = false });

            return filters;
        }

        /// <summary>
        /// Returns six kappa casein entries in alphabetical order, all unselected, rebuilt on every
        /// call.
        /// </summary>
        public static ObservableCollection<MultipleSelectionItem> PopulateKappaCaseinList()
        {
            ObservableCollection<MultipleSelectionItem> filters = new ObservableCollection<MultipleSelectionItem>();
            filters.Add(new MultipleSelectionItem { Text = "AA", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "AB", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "AE", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "BB", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "BE", IsSelected = false });
            filters.Add(new MultipleSelectionItem { Text = "EE", IsSelected = false });

            return filters;
        }

    }
}
