/*
 * Keeps one shared MasterView, created the first time this static class is used.
 */
using Dorrora.DairySireSearch.Views;

namespace Dorrora.DairySireSearch.Helpers
{
    public static class MasterViewHelper
    {
        private static MasterView masterView = new MasterView();

        public static void UpdateLoginLogoutLabelText()
        {
        }
    }
}
