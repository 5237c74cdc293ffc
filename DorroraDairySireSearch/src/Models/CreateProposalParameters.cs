using Dorrora.DairySireSearch.Models.Filters;
using System.Collections.Generic;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// What the proposal page is opened with: the bulls, the title and the filters in use.
    /// </summary>
    public class CreateProposalParameters
    {
        public List<Bull> Bulls { get; set; }
        public string Title { get; set; }
        public List<FilterItem> Filters { get; set; }
    }
}
