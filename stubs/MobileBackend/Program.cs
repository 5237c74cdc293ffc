// Stands in for the app's mobile backend: the start command of the stand-in server (BackendServer).
using System;
using System.Threading;

namespace MobileBackend
{
    public static class Program
    {
        /// <summary>
        /// Usage: MobileBackend [port]. Without a port, a free one is chosen.
        /// </summary>
        public static void Main(string[] args)
        {
            var server = new BackendServer { Log = Console.Out };
            server.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
            Console.WriteLine("Mobile backend stand-in listening on " + server.Url);
            Console.WriteLine("Point the app at it with DSS_BACKEND_URL=" + server.Url + "; Ctrl+C stops it.");
            var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stopped.Set();
            };
            stopped.Wait();
            server.Stop();
        }
    }
}
