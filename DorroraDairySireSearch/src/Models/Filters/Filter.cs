using System.Collections.Generic;

namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// The set of filter items one bull search is narrowed by. FilterService applies the active
    /// items in list order; the whole object is stored as JSON for saved filters.
    /// </summary>
    public class Filter
    {
        public List<FilterItem> FilterItems { get; set; } = new List<FilterItem>();
    }
}
