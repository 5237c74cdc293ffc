namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// An index choice of the "Index" filter; Trait.Code picks the index the bulls are ranked by.
    /// </summary>
    public class IndexSelectionItem : SelectionItem
    {
        public Trait Trait { get; set; }
    }
}
