using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Newtonsoft.Json.Linq;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class LoginTests
    {
        // The sign-in page as a user reaches it: past the licence, from the master menu.
        static async Task<(MasterViewModel, LoginViewModel)> LoginPage()
        {
            await TestApp.NewInstall();
            var menu = TestApp.Menu(await TestApp.AcceptLicence("Later"));
            await Host.Run(() => menu.LoginClickedCommand.Execute(null));
            Assert.True(Host.Settle());
            return (menu, (LoginViewModel)Assert.IsType<LoginView>(AppNavigation.GetCurrentPage()).BindingContext);
        }

        static async Task Tap(ICommand command)
        {
            await Host.Run(() => command.Execute(null));
            Assert.True(Host.Settle());
        }

        static async Task Post(HttpClient http, string table, ModelBase row) =>
            (await http.PostAsync(BackendAddress.SyncService.TrimEnd('/') + "/tables/" + table,
                new StringContent(JsonConvert.SerializeObject(row, new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() }), Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        [Fact]
        public async Task SignInPullsTheUsersFavoritesPushesTheirFilterAndSignOutOrRemoveAccountClearsTheToken()
        {
            var (menu, login) = await LoginPage();
            // The user as the backend already knows them (the mobile-services stand-in signs Google in as this id).
            var user = new UserDetail { Id = Guid.NewGuid().ToString(), UserId = "sid:google-" + Environment.UserName };
            string name = "Remote " + Guid.NewGuid().ToString("N"), filter = "Filter " + Guid.NewGuid().ToString("N");
            using var http = new HttpClient();
            await Post(http, "UserDetail", user);
            await Post(http, "SavedFavoriteBullList", new SavedFavoriteBullList { Id = Guid.NewGuid().ToString(), UserId = user.Id, SavedFavoriteBullListName = name });
            async Task<string> Rows(string table) => await http.GetStringAsync(BackendAddress.SyncService.TrimEnd('/') + "/tables/" + table + "?__includeDeleted=true");

            // Signed in as the sample distributor: the backend knows the e-mail, so proposals are open to them.
            Environment.SetEnvironmentVariable(Authenticate.EmailVariable, "rep@distributor.example");
            try
            {
                await Tap(login.OnSigninGoogleClickedCommand);
            }
            finally
            {
                Environment.SetEnvironmentVariable(Authenticate.EmailVariable, null);
            }
            Assert.Equal(user.UserId, SettingsHelper.MobileServiceUserId);
            Assert.True(SettingsHelper.IsEitherADorroraEmployeeOrDistributor());
            Assert.Contains(name, (await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName));

            // Their favorite list, opened from the menu's favorites, offers "Create proposal" in its action menu.
            await Tap(menu.FavoritesTappedCommand);
            var lists = TestApp.Find<SfDataGrid>(AppNavigation.GetCurrentPage());
            await Host.Run(() => lists.Tap(lists.View.Records.Select(r => (SavedFavoriteBullList)r.Data).ToList().FindIndex(l => l.SavedFavoriteBullListName == name) + 1, 0));
            Assert.True(Host.Settle());
            var favorites = Assert.IsType<BullFavoritesPage>(AppNavigation.GetCurrentPage());
            var actions = favorites.FindByName<ContentButton>("kebabButton");
            await Host.Run(() => { foreach (var tap in actions.GestureRecognizers.OfType<TapGestureRecognizer>()) tap.SendTapped(actions); });
            Assert.True(Host.Settle());
            Assert.True(favorites.FindByName<ContentButton>("btnCreateProposal").IsVisible);

            // A filter saved while signed in reaches the backend under the user.
            await Host.Run(() => new FilterOptionsViewModel().OnSaveFilter(filter));
            Assert.True(Host.Settle());
            var pushed = JArray.Parse(await Rows("SavedFilter")).Single(r => (string)r["savedFilterName"] == filter);
            Assert.Equal(user.Id, (string)pushed["userId"]);

            await Tap(menu.SignOutClickedCommand);
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
            Assert.DoesNotContain(name, (await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName));

            // Signed in again, the account removed: the user's row is deleted on the backend and the token is gone.
            await Tap(menu.LoginClickedCommand);
            await Tap(((LoginViewModel)AppNavigation.GetCurrentPage().BindingContext).OnSigninGoogleClickedCommand);
            Assert.NotEqual("", SettingsHelper.MobileServiceUserToken);
            Assert.False(SettingsHelper.IsEitherADorroraEmployeeOrDistributor());
            await Tap(menu.RemoveAccountClickedCommand);
            Assert.True((bool)JArray.Parse(await Rows("UserDetail")).Single(r => (string)r["id"] == user.Id)["deleted"]);
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
        }

        [Fact]
        public async Task ContinueAsGuestAsksTheBackendForNoUserData()
        {
            var (_, login) = await LoginPage();
            string after = await TestBackend.RequestsDuring(() => Tap(login.ContinueAsGuestCommand));
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
            Assert.DoesNotContain("/tables/UserDetail", after);
            Assert.DoesNotContain("/tables/SavedFavoriteBullList", after);
        }
    }
}
