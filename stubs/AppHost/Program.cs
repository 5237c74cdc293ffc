// The start program: does what the phone's launcher does, from the command line.
//   dotnet run --project stubs/AppHost -- [--backend URL] [applink]
// Starts the app against the backend named by --backend or DSS_BACKEND_URL, else against the
// backend stand-in (stubs/MobileBackend) started here on a free loopback port, with its data in
// DSS_DATA_DIR (default ~/.dairysiresearch), waits for start-up to settle, hands in the app link if
// one is given, then prints the page stack with each page's title and visible texts. Alerts and
// action sheets are printed as they come, answered with their first button.
using System;
using System.Threading.Tasks;

namespace AppHost
{
    public static class Program
    {
        public const string BackendVariable = "DSS_BACKEND_URL";

        public static async Task<int> Main(string[] args)
        {
            string backend = Environment.GetEnvironmentVariable(BackendVariable);
            string appLink = null;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--backend" && i + 1 < args.Length)
                    backend = args[++i];
                else
                    appLink = args[i];
            }
            if (string.IsNullOrEmpty(backend))
                backend = Host.StartBackend();
            Environment.SetEnvironmentVariable(BackendVariable, backend);
            Host.Print($"Backend: {backend}");
            Host.Print($"Data folder: {DataFolder.Path}");

            var app = await Host.StartApp();
            Settle("start-up");
            if (appLink != null)
            {
                Host.Print("APP LINK: " + appLink);
                await Host.Run(() => app.SendOnAppLinkRequestReceived(new Uri(appLink)));
                Settle("the app link");
            }
            string pages = null;
            await Host.Run(() => pages = Host.Describe(app));
            Host.Print("PAGES:");
            Host.Print(pages.TrimEnd());
            return Host.Errors.Count == 0 ? 0 : 1;
        }

        static void Settle(string what)
        {
            if (!Host.Settle())
                Host.Print($"(still busy after {what}; printing what is shown now)");
        }
    }
}
