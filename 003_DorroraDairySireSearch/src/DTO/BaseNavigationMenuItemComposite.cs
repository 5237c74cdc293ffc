using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.DTO
{
    /// <summary>
    /// A master-menu entry as MasterView's item buttons hand it back through CommandParameter;
    /// the menu's entries (Models.NavigationMenuItem) are of this type.
    /// </summary>
    public class BaseNavigationMenuItemComposite : ObservableModel
    {
    }
}
