namespace Dorrora.DairySireSearch.DTO
{
    /// <summary>
    /// A master-menu entry as MasterView's item buttons hand it back through CommandParameter.
    /// The view only casts to this type, so it declares no members of its own.
    /// </summary>
    public class BaseNavigationMenuItemComposite
    {
    }
}
