/*
 * Drives the favorite-list view models and repository through making, filling, renaming, emptying
 * and deleting lists, then checks what survives a restart. It also checks how duplicate names are
 * handled, and that a signed-in user's new list reaches the local sync backend. List names carry
 * random suffixes so that lists from other tests cannot match. Signed-in tests sign out and settle
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class FavoritesTests
    {
        /// <summary>
        /// These bulls are built in memory; after they pass through a favorite list, the tests
        /// check only their BullKey values.
        /// </summary>
        static readonly List<Models.Bull> SampleBulls = new List<Models.Bull>
        {
            new Models.Bull { BullKey = "HOUSA1", Breed = "HO", Country = "USA", RegistrationNumber = "1", NAABCode = "7HO1", ShortName = "ONE", LongName = "SIRE ONE" },
            new Models.Bull { BullKey = "HOUSA2", Breed = "HO", Country = "USA", RegistrationNumber = "2", NAABCode = "7HO2", ShortName = "TWO", LongName = "SIRE TWO" },
            new Models.Bull { BullKey = "JEUSA5", Breed = "JE", Country = "USA", RegistrationNumber = "5", NAABCode = "7JE5", ShortName = "FIVE", LongName = "SIRE FIVE" },
        };

        /// <summary>
        /// LoadData runs on every lookup, so lists created or renamed since the view model last
        /// loaded are seen.
        /// </summary>
        static async Task<SavedFavoriteBullList> ListNamed(BullListOfFavoriteListsViewModel vm, string name)
        {
            await vm.LoadData();
            return vm.FavoriteBullLists.Single(l => l.SavedFavoriteBullListName == name);
        }

        [Fact]
        public async Task ListsMadeFilledRenamedAndDeletedAreFoundSoAfterARestart()
        {
            string folder = await TestApp.NewInstall();
            await TestApp.AcceptLicence("Later", "ml-us", "en-US");
            string best = "Best " + Guid.NewGuid().ToString("N"), spare = "Spare " + Guid.NewGuid().ToString("N");
            var lists = new BullListOfFavoriteListsViewModel();
            await lists.CreateFavoriteBullListList("Top " + best);
            await lists.CreateFavoriteBullListList(spare);

            // From the bull list: the page opens with the chosen bulls, and a tap on a list adds them.
            var adding = new BullListOfFavoriteListsViewModel();
            // Loading with bulls makes selecting a list add all three sample bulls to it.
            await adding.LoadData(SampleBulls);
            await adding.SelectBullFavoriteList(await ListNamed(adding, "Top " + best));

            // The Id taken here stays valid after the rename, and the restarted repository is
            // queried by it below.
            var top = await ListNamed(lists, "Top " + best);
            await lists.UpdateFavoriteBullListList(top.Id, best);

            // The favorites page in edit mode: a tap on a bull's row removes it from the list.
            var favorites = new BullFavoritesViewModel();
            await favorites.LoadData(top.Id);
            Assert.Equal(new[] { "HOUSA1", "HOUSA2", "JEUSA5" }, favorites.DisplayBulls.Select(b => b.BullKey));
            // By the order just asserted, DisplayBulls[1] is HOUSA2, so HOUSA1 and JEUSA5 are
            // expected after the restart.
            await AppRepository.Instance.SavedFavoriteBullListRepository.RemoveBullFromFavoritesListById(favorites.DisplayBulls[1], top.Id);

            // The list-of-lists page in remove mode: a tap on a list deletes it.
            await AppRepository.Instance.SavedFavoriteBullListRepository.RemoveFavoriteListById((await ListNamed(lists, spare)).Id);

            await TestApp.Restart(folder);
            var restarted = AppRepository.Instance.SavedFavoriteBullListRepository;
            var names = (await restarted.GetListOfFavoriteBullLists()).Select(l => l.SavedFavoriteBullListName).ToList();
            Assert.Contains(best, names);
            Assert.DoesNotContain(spare, names);
            Assert.DoesNotContain("Top " + best, names);
            Assert.Equal(new[] { "HOUSA1", "JEUSA5" }, (await restarted.GetFavoriteBullsForDisplayById(top.Id)).Select(b => b.BullKey));
        }

        [Fact]
        public async Task ASecondListOfTheSameNameIsNumbered()
        {
            await TestApp.NewInstall();
            var menu = TestApp.Menu(await TestApp.AcceptLicence("Later", "ml-us", "en-US"));
            string name = "Heifers " + Guid.NewGuid().ToString("N");
            var lists = new BullListOfFavoriteListsViewModel();
            await lists.CreateFavoriteBullListList(name);
            // This copy differs from the first name only by case. The Single check below shows it
            // does not leave a second list that matches ignoring case.
            await lists.CreateFavoriteBullListList(name.ToUpperInvariant());
            await lists.CreateFavoriteBullListList("Other " + name);
            await lists.LoadData();
            Assert.Single(lists.FavoriteBullLists.Where(l => l.SavedFavoriteBullListName.Equals(name, StringComparison.OrdinalIgnoreCase)));

            // A rename (or another device's list pulled in) can still give two lists one name; the app resolves that
            // after a sign-in (and on a signed-in user's start).
            await lists.UpdateFavoriteBullListList((await ListNamed(lists, "Other " + name)).Id, name);
            // The rename just gave two lists the exact same name. Signing in resolves this: one
            // list keeps the name and the other gets the suffix (1).
            await TestApp.SignIn(menu, login => login.OnSigninMicrosoftClickedCommand);

            await lists.LoadData();
            // StartsWith is case-sensitive, so a list from the upper-case create is not picked up.
            // Sorting keeps the check independent of which list kept the plain name.
            Assert.Equal(new[] { name, name + " (1)" }, lists.FavoriteBullLists.Select(l => l.SavedFavoriteBullListName).Where(n => n.StartsWith(name)).OrderBy(n => n));
            // Signing out and settling keeps the signed-in state and any running sync from
            // reaching the next test.
            await Host.Run(() => menu.SignOutClickedCommand.Execute(null));
            Assert.True(Host.Settle());
        }

        [Fact]
        public async Task ASignedInUsersNewListIsPushedToTheBackendUnderTheirUser()
        {
            await TestApp.NewInstall();
            // The sync address must be the loopback backend, so both the push and the later HTTP
            // read go to the local server.
            Assert.StartsWith("http://127.0.0.1", BackendAddress.SyncService);
            var menu = TestApp.Menu(await TestApp.AcceptLicence("Later", "ml-us", "en-US"));
            await TestApp.SignIn(menu, login => login.OnSigninMicrosoftClickedCommand);
            var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            string name = "Pushed " + Guid.NewGuid().ToString("N");
            // TrySetResult tolerates the event firing more than once. The handler is attached
            // before the create so that a quick sync is not missed.
            var synced = new TaskCompletionSource<bool>();
            EventHandler done = (sender, e) => synced.TrySetResult(true);
            AppSyncService.Instance.FavoritesSyncComplete += done;
            try
            {
                // WhenAny returns the 20-second delay if the sync does not finish first, and the
                // Same assert then fails.
                await new BullListOfFavoriteListsViewModel().CreateFavoriteBullListList(name);
                // The view model starts the sync and does not wait for it; the service says when it is done.
                Assert.Same(synced.Task, await Task.WhenAny(synced.Task, Task.Delay(20000)));
            }
            finally
            {
                // The sync service is one shared instance, so the handler is removed in finally to
                // keep it from lasting across tests.
                AppSyncService.Instance.FavoritesSyncComplete -= done;
            }

            string rows;
            using (var http = new HttpClient())
                rows = await http.GetStringAsync(BackendAddress.SyncService.TrimEnd('/') + "/tables/SavedFavoriteBullList");
            var pushed = Newtonsoft.Json.JsonConvert.DeserializeObject<List<SavedFavoriteBullList>>(rows).Single(l => l.SavedFavoriteBullListName == name);
            // The pushed UserId is the user's row Id, not the sid: value held in SettingsHelper.
            Assert.Equal(user.Id, pushed.UserId);
            await Host.Run(() => menu.SignOutClickedCommand.Execute(null));
            Assert.True(Host.Settle());
        }
    }
}
