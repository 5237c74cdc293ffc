// Stand-in for the App Center SDK core (Microsoft.AppCenter): no network; it keeps what the app
// tells it (started services, enabled flags, tracked events) and can print it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.AppCenter
{
    public static class AppCenter
    {
        static readonly List<string> log = new List<string>();

        public static void Start(string appSecret, params Type[] services)
        {
            Record("Start " + string.Join(", ", services.Select(s => s.Name)));
        }

        /// <summary>Everything the app has told App Center, in order.</summary>
        public static IReadOnlyList<string> Log
        {
            get { lock (log) return log.ToArray(); }
        }

        public static void Print(TextWriter writer)
        {
            foreach (var line in Log)
                writer.WriteLine("[AppCenter] " + line);
        }

        internal static void Record(string line)
        {
            lock (log) log.Add(line);
        }
    }
}
