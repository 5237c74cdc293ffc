/*
 * Declares the shared filter state of the partial FilterService class and gives a new instance an
 * empty bull list, a new breed selection and a default price type.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using System.Collections.Generic;

namespace Dorrora.DairySireSearch.Services
{
    public partial class FilterService
    {
        private Filter filter { get; set; }
        private IEnumerable<Bull> filteredBullQuery { get; set; }
        /// <summary>
        /// Static, so one query is shared by every FilterService instance.
        /// </summary>
        private static IEnumerable<Bull> minMaxQuery;
        private List<Bull> originalListOfBulls { get; set; }

        private BreedSelectionItem selectedFilterBreed { get; set; }
        private static string priceType;


        public FilterService()
        {
            originalListOfBulls = new List<Bull>();
            selectedFilterBreed = new BreedSelectionItem();
            // priceType is static, so each new FilterService resets it for all instances.
            priceType = "ConventionalUSDomestic";
        }
    }
}
