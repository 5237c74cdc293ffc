/*
 * Lets AppNavigation add or remove the Android toolbar menu.
 */
namespace Skyline.Forms
{
    public interface IMasterDetailView
    {
        void AddToolbarMenu();
        void RemoveToolbarMenu();
    }
}
