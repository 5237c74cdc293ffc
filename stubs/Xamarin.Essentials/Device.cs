// Stand-in for Xamarin.Essentials' device information (DeviceInfo, DevicePlatform, DeviceIdiom,
// AppInfo): the platform is the one the host set in Xamarin.Forms; the device is a desktop.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public enum DevicePlatform
    {
        Unknown,
        Android,
        iOS,
        UWP
    }

    public enum DeviceIdiom
    {
        Phone,
        Desktop
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform
        {
            get
            {
                try
                {
                    return Enum.TryParse(Xamarin.Forms.Device.RuntimePlatform, out DevicePlatform platform) ? platform : DevicePlatform.Unknown;
                }
                catch (InvalidOperationException)
                {
                    // no host has started Xamarin.Forms
                    return DevicePlatform.Unknown;
                }
            }
        }

        public static DeviceIdiom Idiom => DeviceIdiom.Desktop;

        public static Version Version => Environment.OSVersion.Version;
    }

    public static class AppInfo
    {
        public static string PackageName => Assembly.GetEntryAssembly()?.GetName().Name ?? "";
    }
}
