namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// A breed choice of the "Breed" filter; FilterService matches Breed.Code against the bull's
    /// breed.
    /// </summary>
    public class BreedSelectionItem : SelectionItem
    {
        public Breed Breed { get; set; }
    }
}
