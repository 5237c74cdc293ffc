using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;

namespace Dorrora.DairySireSearch.Repository
{
    public class MarketingListBullRepository
    {
        /// <summary>
        /// Returns a task, so a caller can await the replace before reading the bull's lists, and its
        /// exceptions reach that caller.
        /// </summary>
        public async Task Save(List<MarketingListBull> marketingLists, string bullKey)
        {
            // Replaces all marketing-list rows for the bull: old rows are deleted one by one
            // before the new list is inserted.
            var existing = await AppRepository.DairySireSearchDatabase.QueryAsync<MarketingListBull>("Select Id From MarketingListBull Where BullKey = ?", bullKey);
            foreach (var existList in existing)
            {
                await AppRepository.DairySireSearchDatabase.DeleteAsync<MarketingListBull>(existList.Id);
            }
            // An empty list still clears existing rows, leaving the bull with none.
            if (marketingLists.Any())
            {
                await AppRepository.DairySireSearchDatabase.InsertAllAsync(marketingLists, false);

            }
        }




    }
}
