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
using Newtonsoft.Json;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class LoginTests
    {
        static async Task Start()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(DataFolder.Variable)))
                Environment.SetEnvironmentVariable(DataFolder.Variable, Directory.CreateTempSubdirectory().FullName);
            Host.Init();
            BackendAddress.Url = TestBackend.Url;
            if (Host.App == null)
                await Host.StartApp();
            Host.Settle();
        }

        static async Task Post(HttpClient http, string table, ModelBase row) =>
            (await http.PostAsync(BackendAddress.SyncService.TrimEnd('/') + "/tables/" + table,
                new StringContent(JsonConvert.SerializeObject(row, new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() }), Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        [Fact]
        public async Task SignInPullsTheUsersFavoritesAndSignOutClearsTheToken()
        {
            await Start();
            // The user as the backend already knows them (the mobile-services stand-in signs Google in as this id).
            var user = new UserDetail { Id = Guid.NewGuid().ToString(), UserId = "sid:google-" + Environment.UserName };
            string name = "Remote " + Guid.NewGuid().ToString("N");
            using (var http = new HttpClient())
            {
                await Post(http, "UserDetail", user);
                await Post(http, "SavedFavoriteBullList", new SavedFavoriteBullList { Id = Guid.NewGuid().ToString(), UserId = user.Id, SavedFavoriteBullListName = name });
            }

            await Host.Run(() => new LoginViewModel().OnSigninGoogleClickedCommand.Execute(null));
            Assert.True(Host.Settle());
            Assert.Equal(user.UserId, SettingsHelper.MobileServiceUserId);
            Assert.Contains(name, (await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName));

            await Host.Run(() => LoginHelper.Logout());
            Assert.True(Host.Settle());
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
            Assert.DoesNotContain(name, (await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName));
        }

        [Fact]
        public async Task ContinueAsGuestAsksTheBackendForNoUserData()
        {
            await Start();
            string before = TestBackend.Requests.ToString();
            await Host.Run(() => new LoginViewModel().ContinueAsGuestCommand.Execute(null));
            Assert.True(Host.Settle());
            Assert.Equal("", SettingsHelper.MobileServiceUserToken);
            string after = TestBackend.Requests.ToString().Substring(before.Length);
            Assert.DoesNotContain("/tables/UserDetail", after);
            Assert.DoesNotContain("/tables/SavedFavoriteBullList", after);
        }
    }
}
