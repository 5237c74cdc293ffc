/*
 * Synchronizes news items between the cloud API and the local repository. NewsItemUpdatesExist
 * compares the server's last-updated time with the newest one stored locally to decide whether a
 * sync is worthwhile. GetNewsItemsAsync fetches items changed since that local date, purges local
 * items older than three months and saves the mapped results. Saving raises the static
 * NewsItemsSynced event so listeners learn that the sync has finished.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Mappers;
using Dorrora.DairySireSearch.Repository;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.Services
{
    public class NewsItemService
    {

        public bool AppOpenedFromNotificationClick { get; set; }


        // Event provides the trigger mechanism to signal updates are completed
        public static EventHandler NewsItemsSynced;

        public async Task GetNewsItemsAsync()
        {
            var dateThreshold = await AppRepository.Instance.NewsItemRepository.GetLatestUpdateDate();
            List<NewsItemDetail> newsItemDetailList = new List<NewsItemDetail>();            

            Dictionary<string, string> parameters = new Dictionary<string, string>();
            // The newest local update date is the threshold, sent in round-trip ("o") ISO 8601
            // format so that only items newer than what the device holds are requested.
            parameters.Add("dateTimeOffsetThreshold", dateThreshold.ToString("o"));
            newsItemDetailList = await AppSyncService.Client.InvokeApiAsync<List<NewsItemDetail>>("NewsItem/GetRecentNewsItemDetails", HttpMethod.Get, parameters);

            // Purge all NewsItem records older than 3 months.
            await AppRepository.Instance.NewsItemRepository.PurgeNewsItemsOlderThan(DateTimeOffset.UtcNow.AddMonths(-3));

            // The purge runs before saving, so freshly fetched items are never removed by it.
            await SaveNewsItems(newsItemDetailList);
        }

        public async Task<bool> NewsItemUpdatesExist()
        {
            // Returns false without contacting the server when offline or when news is disabled.
            if (!ConnectivityService.Instance.IsConnected())
                return false;

            // If News is disabled don't hit cloud services.
            if (ApplicationContext.IsNewsDisabled)
                return false;

            var latestUpdateDateOnClient = await AppRepository.Instance.NewsItemRepository.GetLatestUpdateDate();
            var newDataExists = false;

            try
            {
                var parameters = new Dictionary<string, string>();
                var latestUpdateDateOnServer = await AppSyncService.Client.InvokeApiAsync<DateTimeOffset?>("NewsItem/GetNewsItemLastUpdated", HttpMethod.Get, parameters);                
                // A null server date means there is nothing to fetch. For example, a server time
                // of 10:05 against a client time of 10:00 gives true, while equal times give
                // false.
                newDataExists = latestUpdateDateOnServer.HasValue && latestUpdateDateOnServer > latestUpdateDateOnClient;                
            }            
            catch (HttpRequestException)
            {
                // This is most commonly caused by lack of connectivity, don't treat it as an error
                return false;
            }
            catch (Exception)
            {
            }
            // Any non-HTTP failure is swallowed and the false set above is returned.
            return newDataExists;
        }

        private async Task SaveNewsItems(List<NewsItemDetail> newsItemDetailList)
        {            
            var newsItemList = NewsItemMapper.ToNewsItemList(newsItemDetailList);
            await AppRepository.Instance.NewsItemRepository.SaveNewsItemData(newsItemList);
            // Raised with a null sender and null args, and only after the repository save has
            // completed.
            NewsItemsSynced(null, null);
        }

        public async Task DeleteAllNewsItems()
        {
            // Removes every locally stored news item, whatever its age.
            await AppRepository.Instance.NewsItemRepository.DeleteAll();
        }
    }
}
