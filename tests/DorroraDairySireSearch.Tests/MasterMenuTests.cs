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
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // Jobs 2 and 13: the master menu opens each of its pages, shows its settings, contact and legal panels,
    // and hands calls, e-mail and the legal links to the device;
    // the language page changes the language.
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
            // Wi-Fi only, signed out: the backend counts as unreachable unless a call ignores the setting.
            await Host.Run(() => menu.IsWifiOnlyToggled = true);
            Assert.False(await ConnectivityService.Instance.IsConnectedAndReachable());
            Assert.True(await ConnectivityService.Instance.IsConnectedAndReachable(true));
            await Host.Run(() => menu.IsWifiOnlyToggled = false);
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
            // Contact Us shows the number and address it dials and mails.
            var contact = TestApp.All(menu.ContactUsContentView).OfType<Xamarin.Forms.Label>().Select(l => l.Text).ToList();
            Assert.Contains("800.555.0123", contact);
            Assert.Contains("info@breeders-coop.example", contact);
            Assert.Contains("[Device] open " + ApplicationContext.EndUserLicenseAgreementURI, printed.ToString());
            Assert.Contains("[Device] open " + ApplicationContext.PrivacyPolicyURI, printed.ToString());

            // Another language, chosen on the language page: stored, and the main screens rebuilt on the start page.
            await Tap(menu.SelectLanguageClickedCommand);
            var language = (LanguageViewModel)Assert.IsType<LanguageView>(AppNavigation.GetCurrentPage()).BindingContext;
            var shell = app.MainPage;
            await Host.Run(() => language.SelectedLanguage = language.Languages.First(l => l.Culture.Name == "fr-FR"));
            Host.Answers.Enqueue(TranslationHelper.Translate("Later"));
            await Tap(language.SelectLanguageCommand);
            Assert.Equal("fr-FR", SettingsHelper.SelectedLanguage);
            Assert.NotSame(shell, app.MainPage);
            Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            Assert.Equal(errors, Host.Errors.Count);
        }
    }
}
