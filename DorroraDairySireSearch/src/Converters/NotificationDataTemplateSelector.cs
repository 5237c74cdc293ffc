/*
 * Picks one of four news templates, depending on whether the item has an image and whether it has
 * a call to action.
 */
using System;
using Xamarin.Forms;
using Dorrora.DairySireSearch.Models;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace Dorrora.DairySireSearch.Converters
{
    public class NotificationDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ImageTemplate { get; set; }
        public DataTemplate ImageNoCallToActionTemplate { get; set; }
        public DataTemplate NoImageTemplate { get; set; }
        public DataTemplate NoImageNoCallToActionTemplate { get; set; }
        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An Image that is not null together with a CallToAction that is neither null nor
            // empty gives ImageTemplate. An image without a call to action gives
            // ImageNoCallToActionTemplate, and the two NoImage templates mirror this. Items are
            // expected to be NewsItem instances.
            return (item as NewsItem).Image != null ? !String.IsNullOrEmpty((item as NewsItem).CallToAction) ? ImageTemplate : ImageNoCallToActionTemplate : !String.IsNullOrEmpty((item as NewsItem).CallToAction) ? NoImageTemplate : NoImageNoCallToActionTemplate;
        }
    }
}
