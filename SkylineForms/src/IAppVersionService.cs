/*
 * Contract for reporting the app's version as a string.
 */
using Xamarin.Forms;

namespace Skyline.Forms
{
    public interface IAppVersionService
    {
        string GetAppVersion();
    }
}
