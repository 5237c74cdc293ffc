using System;

namespace Dorrora.DairySireSearch.Services
{
    /// <summary>
    /// The one setting for the backend's address: Url, taken from the DSS_BACKEND_URL environment
    /// variable unless set in code. Left empty, every address keeps its usual value.
    /// </summary>
    public static class BackendAddress
    {
        public static string Url { get; set; } = Environment.GetEnvironmentVariable("DSS_BACKEND_URL");

        public static string SyncService => string.IsNullOrEmpty(Url) ? "https://sire-search-backend.example" : Url;

        public static string MobileBackend => string.IsNullOrEmpty(Url) ? "https://mobile-backend.example" : Url;

        /// <summary>
        /// The port the reachability check tries: 80, or the port Url names.
        /// </summary>
        public static int ReachabilityPort => string.IsNullOrEmpty(Url) ? 80 : new Uri(Url).Port;
    }
}
