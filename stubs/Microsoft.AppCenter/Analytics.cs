// Stand-in for App Center Analytics (Microsoft.AppCenter.Analytics): keeps the enabled flag and
// the events tracked while enabled in AppCenter.Log; nothing is sent anywhere.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Microsoft.AppCenter.Analytics
{
    public static class Analytics
    {
        static bool enabled = true;

        public static Task SetEnabledAsync(bool isEnabled)
        {
            enabled = isEnabled;
            AppCenter.Record("Analytics enabled: " + isEnabled);
            return Task.CompletedTask;
        }

        public static Task<bool> IsEnabledAsync()
        {
            return Task.FromResult(enabled);
        }

        public static void TrackEvent(string name, IDictionary<string, string> properties = null)
        {
            if (!enabled)
                return;
            var props = properties == null ? "" : " {" + string.Join(", ", properties.Select(p => p.Key + "=" + p.Value)) + "}";
            AppCenter.Record("Event " + name + props);
        }
    }
}
