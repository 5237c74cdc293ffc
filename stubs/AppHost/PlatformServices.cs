// Stands in for the phone platform's Xamarin.Forms services (what Forms.Init hands in on a device),
// with no renderer: main-thread calls, timers, the animation ticker, named font sizes, streams,
// the app's isolated storage, and the system styles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace AppHost
{
    public sealed class PlatformServices : IPlatformServices
    {
        static readonly HttpClient Http = new HttpClient();
        static readonly HashSet<Timer> Timers = new HashSet<Timer>();
        readonly Dispatcher _dispatcher;

        public PlatformServices(Dispatcher dispatcher)
        {
            _dispatcher = dispatcher;
        }

        public bool IsInvokeRequired => !_dispatcher.IsCurrent;

        /// <summary>
        /// Always Android, whatever machine runs the host; on a device this names the platform that
        /// is actually running.
        /// </summary>
        public string RuntimePlatform => Device.Android;

        /// <summary>
        /// Always Light; on a device this follows the system's light or dark setting.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _dispatcher.Enqueue(action);

        public Ticker CreateTicker() => new HostTicker(_dispatcher);

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input))).ToLowerInvariant();

        // The sizes a phone gives for each named size.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 96;
                case NamedSize.Title: return 24;
                case NamedSize.Subtitle: return 16;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            var response = await Http.GetAsync(uri, cancellationToken);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication() => new IsolatedStore(Path.Combine(DataFolder.Path, "IsolatedStorage"));

        /// <summary>
        /// Only prints the URI; on a device the URI is handed to the system to open.
        /// </summary>
        public void OpenUriAction(Uri uri) => Host.Print("OPEN URI: " + uri);

        /// <summary>Calls back on the main thread every interval while the callback returns true.</summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _dispatcher.Enqueue(() =>
            {
                bool again = false;
                try
                {
                    again = callback();
                }
                finally
                {
                    if (again)
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                    else
                        lock (Timers) { Timers.Remove(timer); timer.Dispose(); }
                }
            }));
            lock (Timers) Timers.Add(timer);
            timer.Change(interval, Timeout.InfiniteTimeSpan);
        }

        public void QuitApplication() => Host.Print("QUIT");

        // Only pages are platform-enabled here; a page takes the room it is given.
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(new Size(double.IsInfinity(widthConstraint) ? 0 : widthConstraint,
                double.IsInfinity(heightConstraint) ? 0 : heightConstraint));
        }

        sealed class HostTicker : Ticker
        {
            readonly Dispatcher _dispatcher;
            Timer _timer;

            public HostTicker(Dispatcher dispatcher)
            {
                _dispatcher = dispatcher;
            }

            protected override void EnableTimer()
            {
                // Signals every 16 ms from a thread-pool timer through the dispatcher's queue, not
                // from the display's frame callbacks as on a device.
                _timer = new Timer(_ => _dispatcher.Enqueue(() => SendSignals()), null, 16, 16);
            }

            protected override void DisableTimer()
            {
                _timer?.Dispose();
                _timer = null;
            }
        }

        sealed class IsolatedStore : IIsolatedStorageFile
        {
            readonly string _root;

            public IsolatedStore(string root)
            {
                _root = root;
                Directory.CreateDirectory(root);
            }

            string Full(string path) => Path.Combine(_root, path);

            public Task CreateDirectoryAsync(string path)
            {
                Directory.CreateDirectory(Full(path));
                return Task.CompletedTask;
            }

            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));

            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));

            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) =>
                Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }

    /// <summary>The system styles (Device.Styles) a phone hands in, with its text sizes.</summary>
    public sealed class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var styles = new ResourceDictionary();
            styles[Device.Styles.TitleStyleKey] = LabelStyle(24);
            styles[Device.Styles.SubtitleStyleKey] = LabelStyle(16);
            styles[Device.Styles.BodyStyleKey] = LabelStyle(16);
            styles[Device.Styles.CaptionStyleKey] = LabelStyle(12);
            styles[Device.Styles.ListItemTextStyleKey] = LabelStyle(16);
            styles[Device.Styles.ListItemDetailTextStyleKey] = LabelStyle(14);
            return styles;
        }

        static Style LabelStyle(double fontSize)
        {
            var style = new Style(typeof(Label));
            style.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = fontSize });
            return style;
        }
    }
}
