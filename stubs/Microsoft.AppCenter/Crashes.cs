// Stand-in for App Center Crashes (Microsoft.AppCenter.Crashes): the app only names the service
// when starting App Center, so it has no members.
namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
