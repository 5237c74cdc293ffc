/*
 * Declares platform access for reading the device's current culture and setting the locale.
 */
using System.Globalization;

namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface ILocalize
    {
        CultureInfo GetCurrentCultureInfo();
        void SetLocale(CultureInfo ci);
    }
}
