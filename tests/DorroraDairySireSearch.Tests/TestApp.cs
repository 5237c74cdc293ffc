using System;
using System.Collections.Generic;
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
    /// <summary>The app started as a user starts it, over the shared backend stand-in.</summary>
    static class TestApp
    {
        // A new install: an empty data folder, no bulls on the device (the database connection lasts
        // the whole test process) and no answers left over from other tests.
        public static async Task<string> NewInstall()
        {
            string folder = Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable("DSS_DATA_DIR", folder);
            BackendAddress.Url = TestBackend.Url;
            Host.Init();
            Host.Answers.Clear();
            await Host.Run(() => AppRepository.Instance.BullRepository.DeleteAllBulls());
            return folder;
        }

        // A first start: the licence accepted with a marketing list and a language, the bull download prompt answered.
        public static async Task<Application> AcceptLicence(string downloadAnswer, string marketingList = "ml-eu", string language = "de-DE")
        {
            var app = await Host.StartApp();
            Assert.True(Host.Settle());
            var licence = Assert.IsType<EULAAcceptView>(Host.VisiblePages(app).Last());
            var viewModel = (EULAAcceptViewModel)licence.BindingContext;
            await Host.Run(() =>
            {
                viewModel.SelectedMarketingList = viewModel.MarketingLists.First(list => list.Id == marketingList);
                viewModel.SelectedLanguage = viewModel.Languages.First(l => l.Culture.Name == language);
            });
            Host.Answers.Enqueue(TranslationHelper.Translate(downloadAnswer));
            await Host.Run(() => viewModel.OnAgreeClickedCommand.Execute(null));
            Assert.True(Host.Settle(3000));
            return app;
        }

        /// <summary>An element and every element under it.</summary>
        public static IEnumerable<Element> All(Element root) =>
            new[] { root }.Concat(((IElementController)root).LogicalChildren.SelectMany(All));

        public static TView Find<TView>(Page page, Func<TView, bool> match = null) where TView : Element =>
            All(page).OfType<TView>().First(v => match == null || match(v));

        public static MasterViewModel Menu(Application app) => (MasterViewModel)((MasterDetailPage)app.MainPage).Master.BindingContext;
    }
}
