/*
 * Keeps news items in the local database and shapes them for display. Display reads load the whole
 * table and drop deleted items in memory, and the unread check counts the undeleted items not yet
 * viewed. Incoming items are inserted or updated by Id. The read-marking methods set HasBeenViewed
 * and write items back, and the bulk version then raises NewsItemService.NewsItemsSynced.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Services;

namespace Dorrora.DairySireSearch.Repository
{
    public class NewsItemRepository
    {
        public NewsItemRepository()
        {
        }

        public async Task<List<NewsItem>> GetNewsItemsForDisplay()
        {
            var newsItemList = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().ToListAsync();
            // Newest UpdatedAt comes first, and deleted items are filtered out only after the full
            // table is read.
            var filteredNewsItemList = newsItemList.Where(x => x.Deleted.Equals(false)).OrderByDescending(ni => ni.UpdatedAt).ToList();
            return filteredNewsItemList;
        }

        public async Task<NewsItem> GetNewsItemForDisplay(string id)
        {
            var newItemList = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().ToListAsync();
            // Returns null when the Id is not stored or the item is marked deleted.
            var newsItem = newItemList.Where(x => x.Deleted.Equals(false) && x.Id == id).FirstOrDefault();
            return newsItem;
        }

        public async Task<bool> CheckIfAnyUnreadNotifications()
        {
            var newsItemList = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().ToListAsync();
            var filteredNewsItemList = newsItemList.Where(x => x.Deleted.Equals(false));
            // A single unviewed, undeleted item makes the result true, and an empty table gives
            // false.
            int NewsItemUnreadCount = filteredNewsItemList.Count(notification => notification.HasBeenViewed == false);
            return (NewsItemUnreadCount > 0);
        }

        public async Task SaveNewsItemData(List<NewsItem> newsItems)
        {
            foreach (NewsItem newsItem in newsItems)
            {
                // Each incoming item costs one lookup by Id, and Ids not found are inserted.
                var existingNewsItem = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().Where(ni => ni.Id == newsItem.Id).FirstOrDefaultAsync();
                if (existingNewsItem is null)
                {
                    await AppRepository.DairySireSearchDatabase.InsertAsync(newsItem);
                }
                else
                {
                    // An item whose UpdatedAt is unchanged is skipped even if its other fields
                    // differ. Otherwise the incoming object overwrites the stored row, including
                    // its HasBeenViewed value.
                    if (existingNewsItem.UpdatedAt != newsItem.UpdatedAt)
                    {
                        await AppRepository.DairySireSearchDatabase.UpdateAsync(newsItem);
                    }
                }
            }
        }

        public async Task<bool> NewsItemsExists()
        {
            var count = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().CountAsync();
            return (count > 0);
        }

        public async Task<DateTimeOffset> GetLatestUpdateDate()
        {
            var latestUpdateDateList = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().OrderByDescending(ni => ni.UpdatedAt).ToListAsync();
            var latestUpdateDate = latestUpdateDateList.FirstOrDefault();
            // An empty table yields DateTimeOffset.MinValue, which sorts before any real date.
            return latestUpdateDate != null ? latestUpdateDate.UpdatedAt.Value : DateTimeOffset.MinValue;
        }

        public async Task PurgeNewsItemsOlderThan(DateTimeOffset date)
        {
            // Deletes rows whose UpdatedAt is earlier than date, so rows stamped exactly at date
            // stay.
            await AppRepository.DairySireSearchDatabase.Table<NewsItem>().DeleteAsync(ni => ni.UpdatedAt < date);
        }

        public async Task MarkAllAsReadAndSaveNewsItems(List<NewsItem> newsItems)
        {
            // Works only on the undeleted items that the display list returns, marking each one
            // viewed and updating it.
            var allNewsItems = await this.GetNewsItemsForDisplay();

            foreach (NewsItem existingNewsItem in allNewsItems)
            {
                var newsItem = await AppRepository.DairySireSearchDatabase.Table<NewsItem>().Where(ni => ni.Id == existingNewsItem.Id).FirstOrDefaultAsync();
                if (newsItem is null)
                {
                    await AppRepository.DairySireSearchDatabase.InsertAsync(existingNewsItem);
                }
                else
                {
                    existingNewsItem.HasBeenViewed = true;
                    await AppRepository.DairySireSearchDatabase.UpdateAsync(existingNewsItem);
                }
            }
            // Raised once after all updates finish, with a null sender and null arguments.
            NewsItemService.NewsItemsSynced.Invoke(null, null);
        }

        public async Task MarkAsReadAndSaveNewsItem(NewsItem newsItem)
        {
            newsItem.HasBeenViewed = true;
            // Writes every field of the passed object, not only the flag.
            await AppRepository.DairySireSearchDatabase.UpdateAsync(newsItem);
        }

        public async Task DeleteAll()
        {
            await AppRepository.DairySireSearchDatabase.DeleteAllAsync<NewsItem>();
        }
    }
}
