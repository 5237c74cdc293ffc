/*
 * Empty internal class with only a parameterless constructor.
 */
namespace Skyline.Forms.ViewModels
{
    internal class IPageNavigation
    {
        public IPageNavigation()
        {
        }
    }
}
