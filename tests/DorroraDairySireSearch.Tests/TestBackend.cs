using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.Tests
{
    /// <summary>
    /// One backend stand-in for the whole test run: the app's mobile-services clients are process-wide
    /// and keep the first address they are built with.
    /// </summary>
    static class TestBackend
    {
        /// <summary>Every request the backend stand-in has answered, one per line.</summary>
        public static readonly StringWriter Requests = new StringWriter();

        static readonly Lazy<string> url = new Lazy<string>(() =>
        {
            var backend = new MobileBackend.BackendServer { Log = TextWriter.Synchronized(Requests) };
            backend.Start();
            return backend.Url;
        }, LazyThreadSafetyMode.ExecutionAndPublication);

        public static string Url => url.Value;

        /// <summary>The requests the backend stand-in answered while the work ran.</summary>
        public static async Task<string> RequestsDuring(Func<Task> work)
        {
            int from = Requests.ToString().Length;
            await work();
            return Requests.ToString().Substring(from);
        }
    }
}
