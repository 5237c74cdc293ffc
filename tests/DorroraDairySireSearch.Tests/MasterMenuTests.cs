using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using AppHost;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.App;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Filters;
using Dorrora.DairySireSearch.Views.Notifications;
using Skyline.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // Job 13: the master menu opens each of its pages, shows its settings, contact and legal panels,
    // and hands calls, e-mail and the legal links to the device.
    [Collection("Host")]
    public class MasterMenuTests
    {
        [Fact]
        public async Task EachMenuEntryOpensItsPageOrPanelOrDeviceAction()
        {
            await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Later");
            var menu = TestApp.Menu(app);
            int errors = Host.Errors.Count;
            async Task Tap(ICommand command)
            {
                await Host.Run(() => command.Execute(null));
                Assert.True(Host.Settle(300, 30000));
            }

            foreach (var (command, page) in new (ICommand, Type)[]
            {
                (menu.BullSearchTappedCommand, typeof(BullSearchView)),
                (menu.VIPGeneticsTappedCommand, typeof(VIPGeneticsView)),
                (menu.FavoritesTappedCommand, typeof(BullListOfFavoriteListsView)),
                (menu.SavedFiltersTappedCommand, typeof(SavedFiltersPage)),
                (menu.BeefXDairyTappedCommand, typeof(BeefXDairyView)),
                (menu.NewsClickedCommand, typeof(NotificationsView)),
                (menu.AboutClickedCommand, typeof(AboutView)),
                (menu.LoginClickedCommand, typeof(LoginView)),
                (menu.SelectLanguageClickedCommand, typeof(LanguageView)),
                (menu.HomeClickedCommand, typeof(StartView)),
            })
            {
                await Tap(command);
                Assert.IsType(page, AppNavigation.GetCurrentPage());
            }

            await Tap(menu.SettingsClickedCommand);
            Assert.True(menu.IsCurrentContentViewVisible && menu.IsSettingsContentViewVisible);
            Assert.IsType<SettingsContentView>(menu.SettingsContentView);
            await Tap(menu.ContactUsClickedCommand);
            Assert.True(menu.IsContactUsContentViewVisible && !menu.IsSettingsContentViewVisible);
            Assert.IsType<ContactUsContentView>(menu.ContactUsContentView);
            await Tap(menu.LegalClickedCommand);
            Assert.True(menu.IsLegalContentViewVisible && !menu.IsContactUsContentViewVisible);
            Assert.IsType<LegalContentView>(menu.LegalContentView);
            await Tap(menu.OnBackClickedCommand);
            Assert.False(menu.IsCurrentContentViewVisible || menu.IsLegalContentViewVisible);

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
            Assert.Contains("[Device] dial 18005550123", printed.ToString());
            Assert.Contains("[Device] e-mail to info@breeders-coop.example, subject: DORRORA Dairy Bull Search", printed.ToString());
            Assert.Contains("[Device] open " + ApplicationContext.EndUserLicenseAgreementURI, printed.ToString());
            Assert.Contains("[Device] open " + ApplicationContext.PrivacyPolicyURI, printed.ToString());
            Assert.Equal(errors, Host.Errors.Count);
        }
    }
}
