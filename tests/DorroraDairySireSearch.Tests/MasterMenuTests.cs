/*
 * Drives the master menu of a freshly installed app whose licence was accepted with the VIP
 * region, checking the page, panel or device output behind each entry. Every step runs on the host
 * through Host.Run and then waits on Host.Settle, so each assertion sees the state after
 * navigation has finished. Device actions are checked in captured console text. The test ends by
 * switching the language and requires that no host error was added at any point.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.App;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Filters;
using Dorrora.DairySireSearch.Views.Notifications;
using Skyline.Forms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // The master menu's rows open each of its pages, shows its settings, contact and legal panels,
    // and hands calls, e-mail and the legal links to the device;
    // the language page changes the language.
    [Collection("Host")]
    public class MasterMenuTests
    {
        /// <summary>
        /// Expected row texts go through the same translation as the menu, so they match whatever
        /// language the app is showing.
        /// </summary>
        static string T(string key) => TranslationHelper.Translate(key);

        [Fact]
        public async Task EachMenuEntryOpensItsPageOrPanelOrDeviceAction()
        {
            await TestApp.NewInstall();
            // A region with VIP genetics, so the menu has that row too.
            var app = await TestApp.AcceptLicence("Later", "ml-vip");
            var menu = TestApp.Menu(app);
            var master = ((MasterDetailPage)app.MainPage).Master;
            // Baseline count: the final assertion requires that no host error was recorded during
            // this test, whatever was recorded before it.
            int errors = Host.Errors.Count;
            // Each command runs on the host, and the test fails unless Host.Settle reports true
            // within its limits.
            async Task Tap(ICommand command)
            {
                await Host.Run(() => command.Execute(null));
                Assert.True(Host.Settle(300, 30000));
            }
            // A menu row, found by its text, is tapped where a finger lands: its first tappable view.
            View Row(string text)
            {
                Element row = TestApp.Find<Label>(master, label => label.Text == text);
                // Walks up from the label to the nearest view with a tap recognizer. If no
                // ancestor has one, the walk reaches a null parent and the test fails rather than
                // tapping the wrong element.
                while (!(row is View view && view.GestureRecognizers.OfType<TapGestureRecognizer>().Any()))
                    row = row.Parent;
                return (View)row;
            }
            async Task TapRow(string text)
            {
                var row = Row(text);
                // Fires the first recognizer with the row as sender, as a real tap would.
                await Host.Run(() => row.GestureRecognizers.OfType<TapGestureRecognizer>().First().SendTapped(row));
                Assert.True(Host.Settle(300, 30000));
            }

            // Rows are tapped in order, each from the page the previous one opened; Home comes
            // last and returns to the start page. The sign-in row uses the view model's own text
            // because the menu shows it while signed out.
            foreach (var (row, page) in new (string, Type)[]
            {
                (T("BullSearch"), typeof(BullSearchView)),
                (T("VIPGenetics"), typeof(VIPGeneticsView)),
                (T("Favorites"), typeof(BullListOfFavoriteListsView)),
                (T("SavedFilters"), typeof(SavedFiltersPage)),
                (T("BeefXDairyProgram"), typeof(BeefXDairyView)),
                (T("News"), typeof(NotificationsView)),
                (T("AboutThisApp"), typeof(AboutView)),
                (menu.SignInString, typeof(LoginView)),
                (T("Home"), typeof(StartView)),
            })
            {
                await TapRow(row);
                Assert.IsType(page, AppNavigation.GetCurrentPage());
            }
            await Tap(menu.SelectLanguageClickedCommand);
            Assert.IsType<LanguageView>(AppNavigation.GetCurrentPage());

            await TapRow(T("Settings"));
            Assert.True(menu.IsCurrentContentViewVisible && menu.IsSettingsContentViewVisible);
            Assert.IsType<SettingsContentView>(menu.SettingsContentView);
            // Wi-Fi only, signed out: the backend counts as unreachable unless a call ignores the setting.
            await Host.Run(() => menu.IsWifiOnlyToggled = true);
            Assert.False(await ConnectivityService.Instance.IsConnectedAndReachable());
            Assert.True(await ConnectivityService.Instance.IsConnectedAndReachable(true));
            // Switched back off, so the steps that follow are not run under the Wi-Fi-only rule.
            await Host.Run(() => menu.IsWifiOnlyToggled = false);
            await TapRow(T("ContactUs"));
            Assert.True(menu.IsContactUsContentViewVisible && !menu.IsSettingsContentViewVisible);
            Assert.IsType<ContactUsContentView>(menu.ContactUsContentView);
            await TapRow(T("Legal"));
            Assert.True(menu.IsLegalContentViewVisible && !menu.IsContactUsContentViewVisible);
            Assert.IsType<LegalContentView>(menu.LegalContentView);
            // Back closes the whole content area, not just the Legal panel.
            await Tap(menu.OnBackClickedCommand);
            Assert.False(menu.IsCurrentContentViewVisible || menu.IsLegalContentViewVisible);

            // The host prints device actions to the console. Output is redirected to a writer and
            // restored in finally, so a failing tap cannot leave the console redirected for later
            // tests.
            var console = Console.Out;
            var printed = new StringWriter();
            Console.SetOut(printed);
            try
            {
                await Tap(menu.ContactUsCallClickedCommand);
                await Tap(menu.ContactUsEmailClickedCommand);
                await Tap(menu.EULAClickedCommand);
                await Tap(menu.PrivacyClickedCommand);
            }
            finally
            {
                Console.SetOut(console);
            }
            // The dialled number is digits only, while the Contact Us panel shows it in the dotted
            // form checked below.
            Assert.Contains("[Device] dial 18005550123", printed.ToString());
            Assert.Contains("[Device] e-mail to info@breeders-coop.example, subject: DORRORA Dairy Bull Search", printed.ToString());
            // Contact Us shows the number and address it dials and mails.
            var contact = TestApp.All(menu.ContactUsContentView).OfType<Xamarin.Forms.Label>().Select(l => l.Text).ToList();
            Assert.Contains("800.555.0123", contact);
            Assert.Contains("info@breeders-coop.example", contact);
            // The EULA and privacy entries open the addresses held by ApplicationContext.
            Assert.Contains("[Device] open " + ApplicationContext.EndUserLicenseAgreementURI, printed.ToString());
            Assert.Contains("[Device] open " + ApplicationContext.PrivacyPolicyURI, printed.ToString());

            // Another language, chosen on the language page: stored, and the main screens rebuilt on the start page.
            await Tap(menu.SelectLanguageClickedCommand);
            var language = (LanguageViewModel)Assert.IsType<LanguageView>(AppNavigation.GetCurrentPage()).BindingContext;
            var shell = app.MainPage;
            // Selection is made on the host. First throws if no fr-FR entry is offered.
            await Host.Run(() => language.SelectedLanguage = language.Languages.First(l => l.Culture.Name == "fr-FR"));
            // Queued before the command, which asks a question. The answer is translated now,
            // before the switch takes effect.
            Host.Answers.Enqueue(TranslationHelper.Translate("Later"));
            await Tap(language.SelectLanguageCommand);
            Assert.Equal("fr-FR", SettingsHelper.SelectedLanguage);
            // A new MainPage instance proves the shell was rebuilt, not just relabelled.
            Assert.NotSame(shell, app.MainPage);
            Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            Assert.Equal(errors, Host.Errors.Count);
        }
    }
}
