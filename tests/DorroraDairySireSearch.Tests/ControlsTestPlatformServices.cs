using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Dorrora.DairySireSearch.Tests
{
    /// <summary>
    /// Test stand-in for the Forms platform services, only so Device.RuntimePlatform answers.
    /// </summary>
    internal class ControlsTestPlatformServices : IPlatformServices
    {
        public ControlsTestPlatformServices(string runtimePlatform)
        {
            RuntimePlatform = runtimePlatform;
        }

        /// <summary>
        /// Runs the action with Device.RuntimePlatform answering the given platform, then puts
        /// back the services that were there (none, if Forms was not set up).
        /// </summary>
        public static void RunOn(string runtimePlatform, Action action)
        {
            IPlatformServices previous = null;
            try
            {
                previous = Device.PlatformServices;
            }
            catch (InvalidOperationException)
            {
            }
            Device.PlatformServices = new ControlsTestPlatformServices(runtimePlatform);
            try
            {
                action();
            }
            finally
            {
                Device.PlatformServices = previous;
            }
        }

        public string RuntimePlatform { get; }

        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Unspecified;

        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => throw new NotSupportedException();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => throw new NotSupportedException();

        public string GetMD5Hash(string input) => throw new NotSupportedException();

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();

        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => throw new NotSupportedException();

        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();

        public void QuitApplication() => throw new NotSupportedException();
    }
}
