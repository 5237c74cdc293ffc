using System;
using System.IO;
using System.Linq;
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
    [Collection("Host")]
    public class BullDownloadTests
    {
        [Fact]
        public async Task BullsDownloadedAfterTheLicenceAreStoredAndNeedNoRefresh()
        {
            Environment.SetEnvironmentVariable("DSS_DATA_DIR", Directory.CreateTempSubdirectory().FullName);
            var backend = new MobileBackend.BackendServer();
            backend.Start();
            BackendAddress.Url = backend.Url;
            try
            {
                var app = await Host.StartApp();
                Assert.True(Host.Settle());
                var licence = Assert.IsType<EULAAcceptView>(Host.VisiblePages(app).Last());
                var viewModel = (EULAAcceptViewModel)licence.BindingContext;
                await Host.Run(() =>
                {
                    viewModel.SelectedMarketingList = viewModel.MarketingLists.First(list => list.Id == "ml-eu");
                    viewModel.SelectedLanguage = viewModel.Languages.First(language => language.Culture.Name == "de-DE");
                });

                // The first-run prompt answered Yes: the bulls are downloaded from the backend.
                Host.Answers.Enqueue(TranslationHelper.Translate("Yes"));
                await Host.Run(() => viewModel.OnAgreeClickedCommand.Execute(null));
                Assert.True(Host.Settle(3000));

                Assert.Equal("STERLING", (await AppRepository.Instance.BullRepository.GetBullByBullKey("HOUSA0003100000"))?.ShortName);
                Assert.False(await BullDataService.Instance.IsBullDataRefreshRequired());
            }
            finally
            {
                backend.Stop();
                BackendAddress.Url = null;
            }
        }
    }
}
