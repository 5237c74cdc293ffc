using Xamarin.Forms;

namespace Skyline.Forms
{
    /// <summary>
    /// A resource value with one setting per platform. Where it is read as T, the value for
    /// Device.RuntimePlatform is taken: Android, iOS, or Windows for UWP and WPF. Any other
    /// platform gets default(T).
    /// </summary>
    public class OnPlatformWithWindows<T>
    {
        public T Android { get; set; }

        public T iOS { get; set; }

        public T Windows { get; set; }

        public static implicit operator T(OnPlatformWithWindows<T> onPlatform)
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    return onPlatform.Android;
                case Device.iOS:
                    return onPlatform.iOS;
                case Device.UWP:
                case Device.WPF:
                    return onPlatform.Windows;
                default:
                    return default(T);
            }
        }
    }
}
