namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// One choice of a SelectOneFilterItem. DisplayText is also the key the filter rules compare,
    /// e.g. "Both" or "VIPOnly".
    /// </summary>
    public class SelectionItem
    {
        public string DisplayText { get; set; }
    }
}
