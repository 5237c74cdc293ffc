/*
 * Wraps a MarketSegments value with a translated display name.
 */
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.Models
{
    public class MarketSegmentPickerModel
    {
        public MarketSegments MarketSegment { get; set; }

        public string DisplayName
        {
            get
            {
                // The enum member name serves as the translation key and is looked up again on
                // every read.
                return TranslationHelper.Translate(MarketSegment.ToString());
            }
        }
    }
}
