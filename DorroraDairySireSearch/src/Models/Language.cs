/*
 * Pairs a display name with a CultureInfo. The constructor sets both, and either can be replaced
 * later through its setter.
 */
using System.Globalization;

namespace Dorrora.DairySireSearch.Models
{
    public class Language
    {
        public string DisplayName { get; set; }
        public CultureInfo Culture { get; set; }

        public Language(string displayName, CultureInfo cultureInfo)
        {
            DisplayName = displayName;
            Culture = cultureInfo;
        }
    }
}
