// Stand-in for the Xam.Plugins.Settings plugin (Plugin.Settings): settings kept in a JSON file,
// settings.json in the app's data folder (DSS_DATA_DIR, default ~/.dairysiresearch), so they
// survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings.Abstractions
{
    public interface ISettings
    {
        T GetValueOrDefault<T>(string key, T defaultValue);
        bool AddOrUpdateValue<T>(string key, T value);
    }
}

namespace Plugin.Settings
{
    public static class CrossSettings
    {
        static readonly Lazy<ISettings> current = new Lazy<ISettings>(() => new JsonFileSettings());

        public static ISettings Current => current.Value;
    }

    /// <summary>
    /// Reads the file when first used and again whenever DSS_DATA_DIR points elsewhere; every write
    /// saves the whole file.
    /// </summary>
    public class JsonFileSettings : ISettings
    {
        readonly object gate = new object();
        string loadedPath;
        Dictionary<string, JsonElement> values;

        public static string FilePath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("DSS_DATA_DIR");
                if (string.IsNullOrEmpty(dir))
                    dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".dairysiresearch");
                return Path.Combine(dir, "settings.json");
            }
        }

        public T GetValueOrDefault<T>(string key, T defaultValue)
        {
            lock (gate)
            {
                return Load().TryGetValue(key, out var value) ? value.Deserialize<T>() : defaultValue;
            }
        }

        public bool AddOrUpdateValue<T>(string key, T value)
        {
            lock (gate)
            {
                Load()[key] = JsonSerializer.SerializeToElement(value);
                Directory.CreateDirectory(Path.GetDirectoryName(loadedPath));
                File.WriteAllText(loadedPath, JsonSerializer.Serialize(values, new JsonSerializerOptions { WriteIndented = true }));
                return true;
            }
        }

        Dictionary<string, JsonElement> Load()
        {
            var path = FilePath;
            if (path != loadedPath)
            {
                values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path))
                    : new Dictionary<string, JsonElement>();
                loadedPath = path;
            }
            return values;
        }
    }
}
