/*
 * Declares a platform service that reports the app's version as a string.
 */
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IAppVersion
    {
        string GetAppVersion();
    }
}
