/*
 * Runs a first start from a fresh install through the licence page. Choosing a marketing list sets
 * or clears the language, and the agree button takes taps only when both are chosen. Agreeing
 * leads to the start page, with the region, the language and the licence acceptance stored.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.Views;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class FirstStartTests
    {
        [Fact]
        public async Task LicenceIsAcceptedWithLanguageAndMarketingListThenStartPageShows()
        {
            await TestApp.NewInstall();
            var app = await Host.StartApp();
            Assert.True(Host.Settle());
            var licence = Assert.IsType<EULAAcceptView>(Host.VisiblePages(app).Last());
            var viewModel = (EULAAcceptViewModel)licence.BindingContext;
            var agree = licence.FindByName<Button>("confirmButton");
            Assert.Contains(viewModel.MarketingLists, list => list.Id == "ml-eu");

            // No marketing list chosen: the agree button takes no taps.
            Assert.Null(viewModel.SelectedMarketingList);
            // InputTransparent is what blocks taps on the agree button, so it is the state checked
            // instead of IsEnabled.
            Assert.True(agree.InputTransparent);

            // A region whose language the app does not list: the language picker clears and agree waits for a language.
            await Host.Run(() => viewModel.SelectedMarketingList = viewModel.MarketingLists.First(list => list.Id == "ml-vip"));
            Assert.Null(viewModel.SelectedLanguage);
            Assert.True(agree.InputTransparent);

            // A region whose language is listed: the picker takes it, the app's culture follows, agree takes taps.
            await Host.Run(() => viewModel.SelectedMarketingList = viewModel.MarketingLists.First(list => list.Id == "ml-eu"));
            Assert.Equal("de-DE", viewModel.SelectedLanguage.Culture.Name);
            CultureInfo culture = null;
            // CurrentUICulture is per thread, so it is read inside Host.Run on the app's thread,
            // where the language choice set it.
            await Host.Run(() => culture = CultureInfo.CurrentUICulture);
            Assert.Equal("de-DE", culture.Name);
            Assert.False(agree.InputTransparent);
            // The answer is queued before agreeing, so the dialog raised by the agree step is
            // answered with the translated Later.
            Host.Answers.Enqueue(TranslationHelper.Translate("Later"));
            await Host.Run(() => viewModel.OnAgreeClickedCommand.Execute(null));
            Assert.True(Host.Settle());

            Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            string shown = null;
            await Host.Run(() => shown = Host.Describe(app));
            Assert.Contains("Label: Bull search", shown);
            Assert.Equal("ml-eu", SettingsHelper.MarketingList);
            Assert.Equal("de-DE", SettingsHelper.SelectedLanguage);
            Assert.True(await AppSyncService.Instance.EULAService.DoesUserHaveAccetpedEULA());
            Assert.Empty(Host.Errors);
        }
    }
}
