/*
 * Checks sign-in and sign-out against the local sync backend. Rows posted straight to the backend
 * are pulled in on sign-in, and a filter saved while signed in is pushed under the user. A known
 * distributor e-mail opens proposals, and sign-out or account removal clears the token. The guest
 * choice closes the sign-in page with nobody signed in.
 */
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
using Dorrora.DairySireSearch.Views.Controls;
using Newtonsoft.Json.Linq;
using Skyline.Forms;
using System.Windows.Input;
using Newtonsoft.Json;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class LoginTests
    {
        /// <summary>
        /// Settling after the command waits for the work it started, so the asserts see its end
        /// state.
        /// </summary>
        static async Task Tap(ICommand command)
        {
            await Host.Run(() => command.Execute(null));
            Assert.True(Host.Settle());
        }

        /// <summary>
        /// Rows are serialised with camel-case names to match the backend's columns, as read back
        /// below (userId, savedFilterName). EnsureSuccessStatusCode throws on a failed insert, so
        /// the test stops there.
        /// </summary>
        static async Task Post(HttpClient http, string table, ModelBase row) =>
            (await http.PostAsync(BackendAddress.SyncService.TrimEnd('/') + "/tables/" + table,
                new StringContent(JsonConvert.SerializeObject(row, new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() }), Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        [Fact]
        public async Task SignInPullsTheUsersFavoritesPushesTheirFilterAndSignOutOrRemoveAccountClearsTheToken()
        {
            await TestApp.NewInstall();
            var menu = TestApp.Menu(await TestApp.AcceptLicence("Later"));
            // The user as the backend already knows them (the mobile-services stand-in signs Google in as this id).
            var user = new UserDetail { Id = Guid.NewGuid().ToString(), UserId = "sid:google-" + Environment.UserName };
            string name = "Remote " + Guid.NewGuid().ToString("N"), filter = "Filter " + Guid.NewGuid().ToString("N");
            using var http = new HttpClient();
            // The user and their list exist only on the backend before sign-in, so finding the
            // list locally afterwards shows it was pulled.
            await Post(http, "UserDetail", user);
            await Post(http, "SavedFavoriteBullList", new SavedFavoriteBullList { Id = Guid.NewGuid().ToString(), UserId = user.Id, SavedFavoriteBullListName = name });
            // __includeDeleted=true also returns rows marked deleted, which the account-removal
            // check relies on.
            async Task<string> Rows(string table) => await http.GetStringAsync(BackendAddress.SyncService.TrimEnd('/') + "/tables/" + table + "?__includeDeleted=true");

            // Signed in as the sample distributor: the backend knows the e-mail, so proposals are open to them.
            await TestApp.SignIn(menu, login => login.OnSigninGoogleClickedCommand, "rep@distributor.example");
            Assert.Equal(user.UserId, SettingsHelper.MobileServiceUserId);
            Assert.True(SettingsHelper.IsEitherADorroraEmployeeOrDistributor());
            Assert.Contains(name, (await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName));

            // Their favorite list, opened from the menu's favorites, offers "Create proposal" in its action menu.
            var favorites = await TestApp.OpenFavoriteListActions(menu, name);
            Assert.True(favorites.FindByName<ContentButton>("btnCreateProposal").IsVisible);

            // A filter saved while signed in reaches the backend under the user.
            await Host.Run(() => new FilterOptionsViewModel().OnSaveFilter(filter));
            Assert.True(Host.Settle());
            // The filter row is found by its unique name. Its userId is the user's row Id, not the
            // sid: value.
            var pushed = JArray.Parse(await Rows("SavedFilter")).Single(r => (string)r["savedFilterName"] == filter);
            Assert.Equal(user.Id, (string)pushed["userId"]);

            // Sign-out empties the token and drops the user's lists from the local store.
            await Tap(menu.SignOutClickedCommand);
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
            Assert.DoesNotContain(name, (await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName));

            // Signed in again, the account removed: the user's row is deleted on the backend and the token is gone.
            await TestApp.SignIn(menu, login => login.OnSigninGoogleClickedCommand);
            // Signed in again without the e-mail, the user is neither employee nor distributor, so
            // that status comes from the e-mail given at sign-in.
            Assert.False(SettingsHelper.IsEitherADorroraEmployeeOrDistributor());
            await Tap(menu.RemoveAccountClickedCommand);
            // Account removal marks the backend row deleted instead of removing it, which is why
            // this read includes deleted rows.
            Assert.True((bool)JArray.Parse(await Rows("UserDetail")).Single(r => (string)r["id"] == user.Id)["deleted"]);
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
        }

        [Fact]
        public async Task ContinueAsGuestClosesTheSignInPageWithNobodySignedIn()
        {
            await TestApp.NewInstall();
            var menu = TestApp.Menu(await TestApp.AcceptLicence("Later"));
            // The page under the menu is kept so the test can show that the guest choice returns
            // to it.
            var under = AppNavigation.GetCurrentPage();
            await Tap(menu.LoginClickedCommand);
            var login = Assert.IsType<LoginView>(AppNavigation.GetCurrentPage());
            await Tap(((LoginViewModel)login.BindingContext).ContinueAsGuestCommand);
            Assert.Same(under, AppNavigation.GetCurrentPage());
            Assert.False(LoginHelper.VerifyLoginDoesTokenExist());
        }
    }
}
