using System.Collections.ObjectModel;
using System.Linq;

namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// A filter with one chosen option out of SelectionItems.
    /// </summary>
    public class SelectOneFilterItem : FilterItem
    {
        /// <summary>
        /// Choices that keep every bull. Choosing one of them, or nothing, leaves the item inactive.
        /// </summary>
        private static readonly string[] keepAllChoices = { "Both", "IncludeVIP" };

        private SelectionItem selectedItem;

        public ObservableCollection<SelectionItem> SelectionItems { get; set; } = new ObservableCollection<SelectionItem>();

        /// <summary>
        /// Setting the choice also sets IsFilterActive: true for a real choice, false for none or
        /// for a keep-all choice such as "Both".
        /// </summary>
        public SelectionItem SelectedItem
        {
            get
            {
                return selectedItem;
            }
            set
            {
                selectedItem = value;
                IsFilterActive = !string.IsNullOrEmpty(value?.DisplayText) && !keepAllChoices.Contains(value.DisplayText);
            }
        }

        /// <summary>
        /// True once the user picked a choice, so code defaults no longer replace it.
        /// </summary>
        public bool DidChange { get; set; }
    }
}
