// Stand-in for Xamarin.Essentials' device information (DeviceInfo, DevicePlatform, DeviceIdiom,
// AppInfo): the platform is the one the host set in Xamarin.Forms; the device is a desktop.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        internal DevicePlatform(string name) => this.name = name;

        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");
        public static DevicePlatform Unknown { get; } = new DevicePlatform("Unknown");

        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? "";
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public readonly struct DeviceIdiom : IEquatable<DeviceIdiom>
    {
        readonly string name;

        DeviceIdiom(string name) => this.name = name;

        public static DeviceIdiom Phone { get; } = new DeviceIdiom("Phone");
        public static DeviceIdiom Desktop { get; } = new DeviceIdiom("Desktop");

        public bool Equals(DeviceIdiom other) => name == other.name;
        public override bool Equals(object obj) => obj is DeviceIdiom other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? "";
        public static bool operator ==(DeviceIdiom left, DeviceIdiom right) => left.Equals(right);
        public static bool operator !=(DeviceIdiom left, DeviceIdiom right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform
        {
            get
            {
                try
                {
                    return new DevicePlatform(Xamarin.Forms.Device.RuntimePlatform);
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
