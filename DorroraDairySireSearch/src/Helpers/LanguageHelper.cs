using System.Globalization;
using Dorrora.DairySireSearch.Models;
using Skyline.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// The languages the app offers, for the licence page's and the menu's language pickers.
    /// </summary>
    public static class LanguageHelper
    {
        /// <summary>
        /// The order here is the order the pickers show. Each display name is the first word of the
        /// culture's native name with its first letter capitalised, the form the pages compare the
        /// saved culture against. A culture name unknown to the platform throws here.
        /// </summary>
        public static FastObservableCollection<Language> PopulateLanguages()
        {
            var languages = new FastObservableCollection<Language>();
            foreach (string name in new[] { "en-US", "cs-CZ", "zh-CN", "de-DE", "es-MX", "fr-FR", "it-IT", "ja-JP", "hu-HU", "nl-NL", "pt-BR", "ru-RU" })
            {
                CultureInfo culture = new CultureInfo(name);
                languages.Add(new Language(UtilitiesHelper.UppercaseFirstCharacter(culture.NativeName.Split(' ')[0]), culture));
            }
            return languages;
        }
    }
}
