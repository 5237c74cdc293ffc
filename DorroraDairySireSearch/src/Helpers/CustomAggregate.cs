using System;
using System.Collections;
using System.Reflection;
using Syncfusion.Data;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// Summary of the bull name column in the bull list's average row: the other columns show
    /// their averages, so this one carries the row's label (read through "{ShortName}").
    /// </summary>
    public class CustomAggregate : ISummaryAggregate
    {
        public string ShortName { get; set; }

        public Action<IEnumerable, string, PropertyInfo> CalculateAggregateFunc()
        {
            return (items, property, pd) =>
            {
                ShortName = TranslationHelper.Translate("AveragesColon");
            };
        }
    }
}
