using System.Linq;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {


        private static double getMin(double a, double b)
        {
            return (a < b) ? a : b;
        }

        private static double getMax(double a, double b)
        {
            return (a > b) ? a : b;
        }

        // Business Rules for rendering buttons on filter page
        private bool IsDorroraTheOnlyCompany()
        { 
            // Only the first filter item named "Company" is used; if it is missing or not a
            // SelectMultipleFilterItem, selectedItems ends up null and the result is false.
            var companyFilterItem = filter.FilterItems.Where(c => c.Name == "Company").FirstOrDefault() as SelectMultipleFilterItem;
            var selectedItems = companyFilterItem?.Items.Where(j => j.IsSelected);

            // A null here means no company filter exists, not that nothing is selected; an empty
            // selection falls through to the final false.
            if (selectedItems == null)
            {
                return false;
            }
             
            // If the selected items contain DORRORA, and more than one (1) item, return false  
            if (selectedItems.Any(f => f.Text == "DORRORA") && selectedItems.Count() > 1)
            {
                return false;
            }

            // If the selected items contain DORRORA, and only one (1) item, return true
            else if (selectedItems.Any(f => f.Text == "DORRORA") && selectedItems.Count() == 1)
            {
                return true;
            }

            // default case, (will cover when DORRORA is not selected)
            return false;
        } 
    }
}
