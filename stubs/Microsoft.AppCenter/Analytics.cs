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

        // The flag is stored off the caller's thread, so the caller's await resumes through its
        // main-thread queue, as it does with the service on a phone.
        public static Task SetEnabledAsync(bool isEnabled)
        {
            AppCenter.Record("Analytics enabled: " + isEnabled);
            return Task.Run(() => enabled = isEnabled);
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
