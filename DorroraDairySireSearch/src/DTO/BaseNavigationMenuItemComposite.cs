using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.DTO
{
    /// <summary>
    /// A master-menu entry as MasterView's item buttons hand it back through CommandParameter;
    /// the menu's entries (Models.NavigationMenuItem) are of this type.
    /// </summary>
    public class BaseNavigationMenuItemComposite : ObservableModel
    {
        public bool HasStarGroup { get; set; }
        public bool IsVisibleAprMemo { get; set; }
        public string Superscript { get; set; }
        public bool HasNextLevelMenuItems { get; set; }
        public bool IsVisibleSelectMenu { get; set; }
        public bool PdfAvailable { get; set; }
    }
}
