namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// One filter of a Filter. Name is the key FilterService switches on; MappingName is the bull
    /// column the list shows for it. An item narrows the list only while both IsFilterActive and
    /// ShouldFilter are true.
    /// </summary>
    public class FilterItem
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string MappingName { get; set; }
        public string FilterOptionGroup { get; set; }
        public bool IsFilterActive { get; set; }
        public bool ShouldFilter { get; set; }

        /// <summary>
        /// The concrete type's name, e.g. "SelectOneFilterItem". Written to JSON with the rest, but
        /// always taken from the type, never read back.
        /// </summary>
        public string FilterType
        {
            get { return GetType().Name; }
        }

        /// <summary>
        /// Set by the bull list when the user sorts on this item's column.
        /// </summary>
        public bool SortField { get; set; }
        public bool SortAscending { get; set; }
        public bool IsGridConventional { get; set; }
    }
}
