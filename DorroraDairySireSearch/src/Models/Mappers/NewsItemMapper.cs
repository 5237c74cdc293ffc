/*
 * Turns news item details into NewsItem models, one at a time or as a whole list. ToNewsItem
 * copies every field across unchanged except HasBeenViewed. ToNewsItemList calls ToNewsItem on
 * each element in turn, so the output list keeps the input's length and order.
 */
using System.Collections.Generic;

namespace Dorrora.DairySireSearch.Models.Mappers
{
    public static class NewsItemMapper
    {
        public static NewsItem ToNewsItem(this NewsItemDetail newsItemDetail)
        {
            var newsItem = new NewsItem
            {
                Title = newsItemDetail.Title,
                Description = newsItemDetail.Description,
                LongDescription = newsItemDetail.LongDescription,
                ImageURL = newsItemDetail.ImageURL,
                Image = newsItemDetail.Image,
                CallToAction = newsItemDetail.CallToAction,
                CallToActionParameter = newsItemDetail.CallToActionParameter,
                Language = newsItemDetail.Language,
                HasBeenViewed = false,
                Deleted = newsItemDetail.Deleted,
                Id = newsItemDetail.Id,
                UpdatedAt = newsItemDetail.UpdatedAt,
                CreatedAt = newsItemDetail.CreatedAt,
                Version = newsItemDetail.Version
            };
            
            return newsItem;
        }

        public static List<NewsItem> ToNewsItemList(this List<NewsItemDetail> newsItemDetailList)
        {
            var returnList = new List<NewsItem>();

            // An empty input gives an empty list; a null list, or a null element inside it,
            // throws.
            foreach(var newsItem in newsItemDetailList)
            {
                var newBull = newsItem.ToNewsItem();
                returnList.Add(newBull);
            }

            return returnList;
        }
    }
}
