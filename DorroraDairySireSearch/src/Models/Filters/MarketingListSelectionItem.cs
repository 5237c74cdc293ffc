using Newtonsoft.Json;

namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// A region choice of the "MarketingList" filter. A null MarketingList stands for the NAAB
    /// active list.
    /// </summary>
    public class MarketingListSelectionItem : SelectionItem
    {
        /// <summary>
        /// Written without a type name, nor its members (its byte[] Version): MarketingList lives in
        /// the models assembly, and a saved filter may only name types of the assembly that holds Filter.
        /// </summary>
        [JsonProperty(TypeNameHandling = TypeNameHandling.None, ItemTypeNameHandling = TypeNameHandling.None)]
        public MarketingList MarketingList { get; set; }
    }
}
