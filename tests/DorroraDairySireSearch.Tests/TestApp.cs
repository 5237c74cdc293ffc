using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    /// <summary>The app started as a user starts it, over the shared backend stand-in.</summary>
    static class TestApp
    {
        // The app's work begun on the main thread and not ended: each of its async handlers (its start, a tap's
        // command, a page's event) counts from its first step to its last, while the main thread runs its steps.
        sealed class AppWork : SynchronizationContext
        {
            int running;

            public bool Running => Volatile.Read(ref running) > 0;

            public override void OperationStarted() => Interlocked.Increment(ref running);

            public override void OperationCompleted() => Interlocked.Decrement(ref running);

            public override void Post(SendOrPostCallback d, object state) => Host.Dispatcher.Post(d, state);

            public override void Send(SendOrPostCallback d, object state) => Host.Dispatcher.Send(d, state);

            public override SynchronizationContext CreateCopy() => this;
        }

        static AppWork work;

        /// <summary>Waits until the app's work is over: none of its async handlers still running, the main thread quiet.</summary>
        public static void WaitForTheAppsWork()
        {
            long end = Environment.TickCount64 + 120000;
            while (!Host.Settle(500) || work.Running)
                Assert.True(Environment.TickCount64 < end, "The app's work did not end");
        }

        /// <summary>
        /// Points the data folder at the folder (else a new empty one) once the app an earlier test started has
        /// ended its work: the settings follow the data folder at each write, so a sync, a download or the
        /// licence's settings still under way would land in the new folder.
        /// </summary>
        public static async Task<string> UseDataFolder(string folder = null)
        {
            Host.Init();
            if (work == null)
            {
                work = new AppWork();
                await Host.Run(() => SynchronizationContext.SetSynchronizationContext(work));
            }
            WaitForTheAppsWork();
            folder ??= Directory.CreateTempSubdirectory().FullName;
            Environment.SetEnvironmentVariable(DataFolder.Variable, folder);
            return folder;
        }

        // A new install: an empty data folder, no bulls on the device (the database connection lasts
        // the whole test process) and no answers left over from other tests.
        public static async Task<string> NewInstall()
        {
            string folder = await UseDataFolder();
            BackendAddress.Url = TestBackend.Url;
            Host.Answers.Clear();
            await Host.Run(() => AppRepository.Instance.BullRepository.DeleteAllBulls());
            return folder;
        }

        // A first start: the licence accepted with a marketing list and a language, the bull download prompt answered.
        public static async Task<Application> AcceptLicence(string downloadAnswer, string marketingList = "ml-eu", string language = "de-DE")
        {
            var app = await Host.StartApp();
            WaitForTheAppsWork();
            var licence = Assert.IsType<EULAAcceptView>(Host.VisiblePages(app).Last());
            var viewModel = (EULAAcceptViewModel)licence.BindingContext;
            await Host.Run(() =>
            {
                viewModel.SelectedMarketingList = viewModel.MarketingLists.First(list => list.Id == marketingList);
                viewModel.SelectedLanguage = viewModel.Languages.First(l => l.Culture.Name == language);
            });
            Host.Answers.Enqueue(TranslationHelper.Translate(downloadAnswer));
            await Host.Run(() => viewModel.OnAgreeClickedCommand.Execute(null));
            WaitForTheAppsWork();
            return app;
        }

        /// <summary>The app started again over the data folder, as the phone starts it after it was closed.</summary>
        public static async Task Restart(string folder)
        {
            await UseDataFolder(folder);
            BackendAddress.Url = TestBackend.Url;
            await Host.StartApp();
            Assert.True(Host.Settle(500, 60000));
        }

        /// <summary>
        /// Signs in from the master menu's sign-in page with a provider's button, through the sign-in stand-in, as the
        /// e-mail given (else the stand-in's own).
        /// </summary>
        public static async Task SignIn(MasterViewModel menu, Func<LoginViewModel, ICommand> provider, string email = null)
        {
            await Host.Run(() => menu.LoginClickedCommand.Execute(null));
            Assert.True(Host.Settle());
            var login = (LoginViewModel)Assert.IsType<LoginView>(AppNavigation.GetCurrentPage()).BindingContext;
            Environment.SetEnvironmentVariable(Authenticate.EmailVariable, email);
            try
            {
                await Host.Run(() => provider(login).Execute(null));
                Assert.True(Host.Settle());
            }
            finally
            {
                Environment.SetEnvironmentVariable(Authenticate.EmailVariable, null);
            }
            Assert.True(LoginHelper.VerifyLoginDoesTokenExist());
        }

        /// <summary>The favorite list of that name, opened from the menu's favorites, with its action menu shown.</summary>
        public static async Task<BullFavoritesPage> OpenFavoriteListActions(MasterViewModel menu, string name)
        {
            await Host.Run(() => menu.FavoritesTappedCommand.Execute(null));
            Assert.True(Host.Settle());
            var lists = Find<SfDataGrid>(AppNavigation.GetCurrentPage());
            await Host.Run(() => lists.Tap(lists.View.Records.Select(r => (Models.SavedFavoriteBullList)r.Data).ToList().FindIndex(l => l.SavedFavoriteBullListName == name) + 1, 0));
            // The page loads the list's bulls from the database, which the main thread does not wait on.
            WaitForTheAppsWork();
            var favorites = Assert.IsType<BullFavoritesPage>(AppNavigation.GetCurrentPage());
            var actions = favorites.FindByName<ContentButton>("kebabButton");
            await Host.Run(() => { foreach (var tap in actions.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(actions); });
            Assert.True(Host.Settle());
            return favorites;
        }

        /// <summary>An element and every element under it.</summary>
        public static IEnumerable<Element> All(Element root) =>
            new[] { root }.Concat(((IElementController)root).LogicalChildren.SelectMany(All));

        public static TView Find<TView>(Page page, Func<TView, bool> match = null) where TView : Element =>
            All(page).OfType<TView>().First(v => match == null || match(v));

        public static MasterViewModel Menu(Application app) => (MasterViewModel)((MasterDetailPage)app.MainPage).Master.BindingContext;
    }
}
