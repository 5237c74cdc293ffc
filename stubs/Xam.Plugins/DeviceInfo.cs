// Stand-in for the Xam.Plugins.DeviceInfo plugin (Plugin.DeviceInfo): reports this machine as a
// desktop device.
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Plugin.DeviceInfo.Abstractions;

namespace Plugin.DeviceInfo.Abstractions
{
    public enum Platform
    {
        Unknown,
        Android,
        iOS,
        Windows,
        macOS,
        Linux
    }

    public interface IDeviceInfo
    {
        string DeviceName { get; }
        string Manufacturer { get; }
        string Model { get; }
        Platform Platform { get; }
        string Version { get; }
        string AppVersion { get; }
    }
}

namespace Plugin.DeviceInfo
{
    public static class CrossDeviceInfo
    {
        static readonly Lazy<IDeviceInfo> current = new Lazy<IDeviceInfo>(() => new DesktopDeviceInfo());

        public static IDeviceInfo Current => current.Value;
    }

    class DesktopDeviceInfo : IDeviceInfo
    {
        public string DeviceName => Environment.MachineName;

        /// <summary>
        /// A fixed value here, whereas the plugin reports the device's actual maker.
        /// </summary>
        public string Manufacturer => "Desktop";

        public string Model => RuntimeInformation.OSDescription;

        public Platform Platform =>
            OperatingSystem.IsWindows() ? Platform.Windows :
            OperatingSystem.IsMacOS() ? Platform.macOS :
            OperatingSystem.IsLinux() ? Platform.Linux : Platform.Unknown;

        public string Version => Environment.OSVersion.Version.ToString();

        public string AppVersion => Assembly.GetEntryAssembly()?.GetName().Version?.ToString() ?? "";
    }
}
