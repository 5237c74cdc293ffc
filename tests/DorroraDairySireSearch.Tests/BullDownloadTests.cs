using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.Views;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // The bull download on first start, the refresh check, a changed bull picked up, the full
    // re-download, and a broken download resumed.
    [Collection("Host")]
    public class BullDownloadTests
    {
        const string SterlingKey = "HOUSA0003100000";

        static string T(string key) => TranslationHelper.Translate(key);

        [Fact]
        public async Task BullsDownloadedAfterTheLicenceNeedNoRefreshOnTheNextStartUntilABullChanges()
        {
            // The first-run prompt answered Yes: the bulls are downloaded from the backend.
            await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Yes");
            Assert.Equal("STERLING", (await AppRepository.Instance.BullRepository.GetBullByBullKey(SterlingKey))?.ShortName);

            // A second start finds nothing new: no prompt, straight to the start page.
            int alerts = Host.Alerts.Count;
            app = await Host.StartApp();
            Assert.True(Host.Settle());
            Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            Assert.Equal(alerts, Host.Alerts.Count);

            // A bull changed on the backend is fetched by the menu's refresh, through the change feed.
            using (var http = new HttpClient())
                (await http.PostAsync(TestBackend.Url + "/api/bulldetail",
                    new StringContent("{\"Idx\":1,\"a7\":\"DEMO HOLSTEIN STERLING-ET REFRESHED\"}", Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
            var menu = TestApp.Menu(app);
            string requests = await TestBackend.RequestsDuring(async () =>
            {
                await Host.Run(() => menu.RefreshBullDataCommand.Execute(null));
                Assert.True(Host.Settle(3000));
            });
            Assert.Contains("/api/bulldetail/GetChangedBullDetails", requests);
            Assert.Equal("DEMO HOLSTEIN STERLING-ET REFRESHED", (await AppRepository.Instance.BullRepository.GetBullByBullKey(SterlingKey)).LongName);
            Assert.False(await BullDataService.Instance.IsBullDataRefreshRequired());

            // The full re-download, confirmed: the bulls are deleted and fetched again page by page.
            Host.Answers.Enqueue(T("Ok"));
            requests = await TestBackend.RequestsDuring(async () =>
            {
                await Host.Run(() => menu.ReDownloadAllBullDataCommand.Execute(null));
                Assert.True(Host.Settle(3000));
            });
            Assert.Contains("/api/bulldetail/getbulldetails?skip=0", requests);
            Assert.Equal("DEMO HOLSTEIN STERLING-ET REFRESHED", (await AppRepository.Instance.BullRepository.GetBullByBullKey(SterlingKey)).LongName);

            // Wi-Fi only with nobody signed in: the re-download answers that there is no connection and keeps the bulls.
            await Host.Run(() => menu.IsWifiOnlyToggled = true);
            await Host.Run(() => menu.ReDownloadAllBullDataCommand.Execute(null));
            Assert.True(Host.Settle(3000));
            await Host.Run(() => menu.IsWifiOnlyToggled = false);
            Assert.StartsWith("ALERT: " + T("NoConnectionAlertTitle") + " |", Host.Alerts.Last());
            Assert.NotNull(await AppRepository.Instance.BullRepository.GetBullByBullKey(SterlingKey));
        }

        [Fact]
        public async Task ADownloadBrokenAfterItsPageWasSavedResumesFromThatPageWhenTheMenuGetsTheBulls()
        {
            await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Later");
            // The page fetched and saved, then the app stopped before storing the bulls.
            await Host.Run(async () =>
            {
                using (var http = new HttpClient())
                    await BullDataService.Instance.GetBullDetailsAsync(http, 0, 5000, 14, await BullDataService.Instance.GetBullDataLatestAsync(), false);
            });
            Assert.Null(await AppRepository.Instance.BullRepository.GetBullByBullKey(SterlingKey));

            // The menu's refresh offers the download; Yes stores the bulls from the saved page without fetching it again.
            var menu = TestApp.Menu(app);
            Host.Answers.Enqueue(T("Yes"));
            string requests = await TestBackend.RequestsDuring(async () =>
            {
                await Host.Run(() => menu.RefreshBullDataCommand.Execute(null));
                Assert.True(Host.Settle(3000));
            });
            Assert.DoesNotContain("getbulldetails", requests);
            Assert.Equal("STERLING", (await AppRepository.Instance.BullRepository.GetBullByBullKey(SterlingKey))?.ShortName);
        }
    }
}
