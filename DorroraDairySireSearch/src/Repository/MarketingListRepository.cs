/*
 * Builds the marketing list filter choices: one translated entry that carries no list, then each
 * stored marketing list in Name order.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;

namespace Dorrora.DairySireSearch.Repository
{
    public class MarketingListRepository : RepositoryBase<MarketingList>
    {
        public async Task<ObservableCollection<SelectionItem>> GetFilterItems()
        {
            var options = new ObservableCollection<SelectionItem>();

            // Because its MarketingList is null, choosing this entry can be told apart from
            // choosing any real list.
            options.Add(new MarketingListSelectionItem { DisplayText = TranslationHelper.Translate("NAABActive"), MarketingList = null });

            // Reads through the base sync table, which is created first if it does not exist yet.
            var lists = await FetchAll();
            foreach (var marketingList in lists.OrderBy(x => x.Name))
            {
                options.Add(new MarketingListSelectionItem { DisplayText = marketingList.Name, MarketingList = marketingList });
            }

            return options;
        }
    }
}
