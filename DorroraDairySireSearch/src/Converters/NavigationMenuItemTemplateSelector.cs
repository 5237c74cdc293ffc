/*
 * Picks the data template for each navigation menu entry from the flags on its NavigationMenuItem.
 * The five template properties are set by whoever creates the selector, and one of them is
 * returned for each item.
 */
using Xamarin.Forms;
using Dorrora.DairySireSearch.Models;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class NavigationMenuItemTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ItemTemplate { get; set; }
        public DataTemplate SubItemTemplate { get; set; }
        public DataTemplate NewsItemTemplate { get; set; }
        public DataTemplate NextPageTemplate { get; set; }
        public DataTemplate SignInTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var menuItem = item as NavigationMenuItem;

            // The flags are tested in a fixed order: news, sub-item, next-page, then sign-in. An
            // item with several flags set gets the first match, and an item with none gets
            // ItemTemplate. Items are expected to be NavigationMenuItem instances.
            if (menuItem.IsNews)
            {
                return NewsItemTemplate;
            }
            else if (menuItem.IsSubItem)
            {
                return SubItemTemplate;
            }
            else if (menuItem.IsNextPageItem)
            {
                return NextPageTemplate;
            }
            else if (menuItem.IsSignInItem)
            {
                return SignInTemplate;
            }

            return ItemTemplate;
        }
    }
}
