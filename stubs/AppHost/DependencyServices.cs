// Stands in for the phone project's implementations of the app's DependencyService interfaces
// (Dorrora.DairySireSearch.DependencyServices), done for this machine: files live in the data
// folder, saved and shared files are written there and their paths printed, toasts are printed.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.DependencyServices;
using Xamarin.Forms;

namespace AppHost
{
    /// <summary>The app's data folder: DSS_DATA_DIR, else ~/.dairysiresearch.</summary>
    public static class DataFolder
    {
        public const string Variable = "DSS_DATA_DIR";

        public static string Path
        {
            get
            {
                string path = Environment.GetEnvironmentVariable(Variable);
                if (string.IsNullOrEmpty(path))
                    path = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dairysiresearch");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string Combine(params string[] parts) => System.IO.Path.Combine(new[] { Path }.Concat(parts).ToArray());

        /// <summary>Writes a file the app hands over (an export, a PDF) into the data folder and prints where.</summary>
        public static string WriteFile(string what, string filename, string contentType, MemoryStream stream)
        {
            string path = Combine(filename);
            File.WriteAllBytes(path, stream.ToArray());
            Host.Print($"{what}: {path} ({contentType})");
            return path;
        }
    }

    public static class AppServices
    {
        public static void Register()
        {
            DependencyService.Register<ILocalStorageService, LocalStorageService>();
            DependencyService.Register<ISave, FileSaver>();
            DependencyService.Register<ISaveWindows, FileSaver>();
            DependencyService.Register<IShareFile, FileSharer>();
            DependencyService.Register<IToast, Toast>();
            DependencyService.Register<ILocalize, Localize>();
            DependencyService.Register<IAppVersion, AppVersion>();
            DependencyService.Register<IPathToBytes, PathToBytes>();
            DependencyService.Register<IOpenSettings, OpenSettings>();
            DependencyService.Register<INotificationService, NotificationService>();
            DependencyService.Register<IAuthenticate, Authenticate>();
        }
    }

    public sealed class LocalStorageService : ILocalStorageService
    {
        public void SaveFile(string fileName, string text) => File.WriteAllText(DataFolder.Combine(fileName), text);

        public void SaveFile(string folder, string filename, string text)
        {
            Directory.CreateDirectory(DataFolder.Combine(folder));
            File.WriteAllText(DataFolder.Combine(folder, filename), text);
        }

        public string LoadFile(string fileName) => Read(DataFolder.Combine(fileName));

        public string LoadFile(string folder, string fileName) => Read(DataFolder.Combine(folder, fileName));

        // A file never written reads as empty.
        static string Read(string path) => File.Exists(path) ? File.ReadAllText(path) : string.Empty;

        public bool FileExists(string fileName) => File.Exists(DataFolder.Combine(fileName));

        public void DeleteFile(string filename) => File.Delete(DataFolder.Combine(filename));

        public void DeleteAllFiles(string folder)
        {
            string path = DataFolder.Combine(folder);
            if (Directory.Exists(path))
                foreach (string file in Directory.GetFiles(path))
                    File.Delete(file);
        }

        public string DatabaseFilePath(string filename) => DataFolder.Combine(filename);
    }

    public sealed class FileSaver : ISave, ISaveWindows
    {
        public void Save(string filename, string contentType, MemoryStream stream) => DataFolder.WriteFile("SAVED", filename, contentType, stream);

        Task ISaveWindows.Save(string filename, string contentType, MemoryStream stream)
        {
            Save(filename, contentType, stream);
            return Task.CompletedTask;
        }
    }

    public sealed class FileSharer : IShareFile
    {
        public void ShareFile(string filename, string contentType, MemoryStream stream, string title = "")
        {
            string path = DataFolder.WriteFile("SHARED", filename, contentType, stream);
            if (!string.IsNullOrEmpty(title))
                Host.Print($"SHARE TITLE: {title} ({path})");
        }
    }

    public sealed class Toast : IToast
    {
        public void Show(string message) => Host.Print("TOAST: " + message);
    }

    public sealed class Localize : ILocalize
    {
        public CultureInfo GetCurrentCultureInfo() => CultureInfo.CurrentUICulture;

        // The whole process (every thread) follows the chosen language, as a phone's locale does.
        public void SetLocale(CultureInfo ci)
        {
            CultureInfo.DefaultThreadCurrentCulture = ci;
            CultureInfo.DefaultThreadCurrentUICulture = ci;
            CultureInfo.CurrentCulture = ci;
            CultureInfo.CurrentUICulture = ci;
        }
    }

    public sealed class AppVersion : IAppVersion
    {
        public string GetAppVersion() => typeof(IAppVersion).Assembly.GetName().Version.ToString();
    }

    public sealed class PathToBytes : IPathToBytes
    {
        // A bare name is looked up beside the app (its packaged files), then in the data folder.
        public byte[] ToBytes(string path)
        {
            string found = new[] { path, Path.Combine(AppContext.BaseDirectory, path), DataFolder.Combine(path) }.FirstOrDefault(File.Exists);
            return File.ReadAllBytes(found ?? path);
        }
    }

    public sealed class OpenSettings : IOpenSettings
    {
        public void OpenSettingsOnDevice() => Host.Print("OPEN DEVICE SETTINGS");
    }

    /// <summary>Push-notification registration: each registration is kept, with the language it was made for.</summary>
    public sealed class NotificationService : INotificationService
    {
        public static readonly List<string> Registrations = new List<string>();

        public void Reregister()
        {
            string registration = $"{DateTime.UtcNow:o} {CultureInfo.CurrentUICulture.Name}";
            lock (Registrations)
                Registrations.Add(registration);
            Host.Print("NOTIFICATIONS REGISTERED: " + registration);
        }
    }
}
