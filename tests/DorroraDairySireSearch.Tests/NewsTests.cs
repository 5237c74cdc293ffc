/*
 * Gets a fresh install past the licence and resumes it, so the start-up check loads the news, then
 * walks that news through the app. It goes from list to item detail and sharing, then through app
 * links: a news item, a bull's Highlights page, and an unknown page. Helpers wrap every
 * interaction in Host.Run plus Host.Settle, and the test ends requiring an empty host error list.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Notifications;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Notifications;
using Syncfusion.ListView.XForms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // The news fetched from the backend stand-in is listed, an item opens from its
    // app link with its text and shares its link, a Highlights link opens the bull, and a link to
    // an unknown page shows the parse-issue alert.
    [Collection("Host")]
    public class NewsTests
    {
        /// <summary>
        /// en-US is given explicitly, so the English labels asserted later match the text on
        /// screen.
        /// </summary>
        static async Task<Application> StartPastLicence()
        {
            // The licence shows on a first start; the bull download is left for later.
            await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Later", "ml-eu", "en-US");
            // Back in the app, the start-up check fetches the news from the backend.
            await Host.Run(() => app.SendResume());
            // A longer settle than other steps, because resuming triggers the news fetch.
            Assert.True(Host.Settle(1000, 60000));
            Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            return app;
        }

        /// <summary>
        /// Host.Run takes an action, so the description is captured through a local.
        /// </summary>
        static async Task<string> Shown(Application app)
        {
            string shown = null;
            await Host.Run(() => shown = Host.Describe(app));
            return shown;
        }

        static async Task Link(Application app, string link)
        {
            // The link reaches the app the way the platform delivers an opened URL.
            await Host.Run(() => app.SendOnAppLinkRequestReceived(new Uri(link)));
            Assert.True(Host.Settle(500, 30000));
        }

        [Fact]
        public async Task NewsIsListedAnItemOpensAndSharesAndAppLinksOpenTheirPages()
        {
            var app = await StartPastLicence();
            // The start page's view model is read from the top of the visible stack.
            var start = (StartViewModel)Host.VisiblePages(app).Last().BindingContext;
            await Host.Run(() => start.OnNewsTappedCommand.Execute(null));
            Assert.True(Host.Settle(500, 30000));
            Assert.IsType<NotificationsView>(Host.VisiblePages(app).Last());
            string list = await Shown(app);
            Assert.Contains("Label: New proofs are out", list);
            Assert.Contains("Label: Featured sire: STERLING", list);
            // The German item is listed too, although the app language is en-US.
            Assert.Contains("Label: Neue Zuchtwerte", list);

            // A tap on a row opens that item and marks its row read.
            var rows = TestApp.Find<SfListView>(Host.VisiblePages(app).Last());
            // Single throws unless exactly one row has this id.
            var tapped = rows.ItemsSource.Cast<NewsItem>().Single(n => n.Id == "news-1");
            Assert.False(tapped.HasBeenViewed);
            // Setting the list's selected item stands in for a finger tap on the row.
            await Host.Run(() => rows.SelectedItem = tapped);
            Assert.True(Host.Settle(500, 30000));
            Assert.Same(tapped, ((NotificationDetailViewModel)Assert.IsType<NotificationDetailView>(Host.VisiblePages(app).Last()).BindingContext).Notification);
            Assert.True(tapped.HasBeenViewed);

            // An app link with a news id opens that item's detail directly, here a second item not
            // opened before.
            await Link(app, "https://sire-search.example/Pages/NewsItem?id=news-2");
            var detail = Assert.IsType<NotificationDetailView>(Host.VisiblePages(app).Last());
            string shown = await Shown(app);
            Assert.Contains("Label: STERLING combines production with health traits.", shown);
            Assert.Contains("Button: Navigate To Bull", shown);

            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                // Shared output appears on the console, so it is captured the same way as the
                // device actions.
                await Host.Run(() => detail.FindByName<ContentButton>("shareButton").Command.Execute(null));
                Assert.True(Host.Settle(200, 10000));
            }
            finally
            {
                Console.SetOut(console);
            }
            // The share text is the quoted title, a colon, the body, then the item's link.
            Assert.Contains("[Device] share \"Featured sire: STERLING\": A high ICC Holstein sire. https://sire-search.example/Pages/NewsItem?id=news-2", printed.ToString());

            // Before the bulls are on the phone the link's bull is not found: the tap leaves the item open.
            await Host.Run(() => TestApp.Find<Button>(detail, b => b.Text == "Navigate To Bull").Command.Execute(null));
            Assert.True(Host.Settle(500, 30000));
            Assert.Same(detail, Host.VisiblePages(app).Last());
            // The bull is written straight into the local database under the key the item points
            // to. The same button now opens it.
            await Host.Run(async () => await AppRepository.DairySireSearchDatabase.InsertOrReplaceAsync(new Bull { BullKey = "HOUSA0003100000", Breed = "HO", Country = "USA", RegistrationNumber = "0003100000", ShortName = "STERLING" }));
            await Host.Run(() => TestApp.Find<Button>(detail, b => b.Text == "Navigate To Bull").Command.Execute(null));
            Assert.True(Host.Settle(500, 30000));
            Assert.Equal("STERLING", ((BullViewModel)Assert.IsType<BullView>(Host.VisiblePages(app).Last()).BindingContext).CurrentBull.ShortName);
            // A Highlights link carries a bull key and opens that bull's page.
            await Link(app, "https://sire-search.example/Pages/Highlights?id=HOUSA0003100000");
            Assert.IsType<BullView>(Host.VisiblePages(app).Last());

            // An unrecognised page name ends on the start page with the parse-issue alert.
            await Link(app, "https://sire-search.example/Pages/Unknown?id=1");
            Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            Assert.Contains(Host.Alerts, alert => alert.StartsWith("ALERT: " + TranslationHelper.Translate("DeepLinkParsingIssueTitle") + " | " + TranslationHelper.Translate("DeepLinkParsingIssueMessage")));
            // Stricter than a count check: no host error may exist at all.
            Assert.Empty(Host.Errors);
        }
    }
}
