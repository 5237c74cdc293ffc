using System.Collections.ObjectModel;

namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// A filter of several options (companies, casein variants); FilterService keeps a bull that
    /// matches any selected option.
    /// </summary>
    public class SelectMultipleFilterItem : FilterItem
    {
        public ObservableCollection<MultipleSelectionItem> Items { get; set; } = new ObservableCollection<MultipleSelectionItem>();
    }
}
