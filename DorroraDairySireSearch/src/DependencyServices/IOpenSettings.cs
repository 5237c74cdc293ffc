/*
 * Declares a platform call that opens the device's settings.
 */
namespace Dorrora.DairySireSearch.DependencyServices
{
    public interface IOpenSettings
    {
        void OpenSettingsOnDevice();
    }
}
