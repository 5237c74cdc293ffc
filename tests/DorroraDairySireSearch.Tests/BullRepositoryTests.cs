/*
 * Checks the bull repository against five bulls read from a JSON download and saved into the data
 * folder. It covers the breed list's company filter, active filter and order, the Holstein
 * averages and maxima, and how saved filters with no user are handed to the signed-in user. Each
 * bull test goes through StoredBulls, which empties the bull table before saving, so every test
 * sees exactly these five bulls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Newtonsoft.Json;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Host")]
    public class BullRepositoryTests
    {
        // Four Holsteins (DORRORA; ABS inactive; ABS; Alta) and a Jersey, in the download's keys.
        const string Download = @"[
            {""Idx"":1,""a0"":""HOUSA1"",""a1"":""7HO1"",""a3"":""HO"",""a4"":""USA"",""a5"":""1"",""c3"":800,""c5"":300,""c6"":2500,""u2"":40,""e3"":true,""e4"":true,""e6"":""1"",""z1"":""2024-05-01T00:00:00""},
            {""Idx"":2,""a0"":""HOUSA2"",""a1"":""29HO2"",""a3"":""HO"",""a4"":""USA"",""a5"":""2"",""c3"":400,""c6"":3000,""e3"":false,""e6"":""29"",""z1"":""2024-05-02T00:00:00""},
            {""Idx"":3,""a0"":""HOUSA3"",""a1"":""29HO3"",""a3"":""HO"",""a4"":""USA"",""a5"":""3"",""c3"":600,""c6"":2900,""e3"":true,""e6"":""29"",""z1"":""2024-05-03T00:00:00""},
            {""Idx"":4,""a0"":""HOUSA4"",""a1"":""11HO4"",""a3"":""HO"",""a4"":""USA"",""a5"":""4"",""c3"":1000,""c6"":3100,""e3"":true,""e6"":""11"",""z1"":""2024-05-04T00:00:00""},
            {""Idx"":5,""a0"":""JEUSA5"",""a1"":""7JE5"",""a3"":""JE"",""a4"":""USA"",""a5"":""5"",""c7"":200,""e3"":true,""e4"":true,""e6"":""1"",""z1"":""2024-05-05T00:00:00""}]";

        /// <summary>
        /// DeleteAllBulls runs before SaveBullData so that bulls left in the same folder by earlier
        /// tests cannot change counts, averages or maxima.
        /// </summary>
        static async Task<BullRepository> StoredBulls()
        {
            await TestApp.UseDataFolder();
            var repository = AppRepository.Instance.BullRepository;
            await repository.DeleteAllBulls();
            await repository.SaveBullData(JsonConvert.DeserializeObject<List<BullDetail>>(Download));
            return repository;
        }

        [Fact]
        public async Task BreedListHoldsTheSelectedCompaniesActiveBullsBestIndexFirst()
        {
            var repository = await StoredBulls();
            var bulls = await repository.GetBullsForDisplay("HO", "TPI", true, new[] { FilterableCompanies.Dorrora, FilterableCompanies.ABS });

            // Of the four Holsteins only HOUSA1 and HOUSA3 come back: HOUSA2 is inactive and
            // HOUSA4 belongs to a company not passed. HOUSA3 leads although its c3 value is lower,
            // so the order is not taken from c3.
            Assert.Equal(new[] { "HOUSA3", "HOUSA1" }, bulls.Select(b => b.BullKey));
        }

        [Fact]
        public async Task AveragesAndICCMaximaComeFromTheStoredBulls()
        {
            var repository = await StoredBulls();

            // 2875 is the mean of all four Holsteins' c6 values (2500 + 3000 + 2900 + 3100 =
            // 11500, divided by 4), so the inactive HOUSA2 counts in these averages.
            Assert.Equal((300m, 800m, 700m, 2500m, 2875m), await repository.GetAveragesForHolstein());
            var max = await repository.GetICCMaxForHolstein();
            // Only HOUSA1 carries c5 and u2, so its 300 and 40 are the maxima.
            Assert.Equal((300m, 40m), (max.ICCMax, max.SustainabilityMax));
        }

        [Fact]
        public async Task FiltersSavedWithNoUserGoToTheSignedInUserFoundByMobileServiceId()
        {
            await TestApp.UseDataFolder();
            var user = new UserDetail { Id = Guid.NewGuid().ToString(), UserId = "sid:" + Guid.NewGuid() };
            await AppRepository.Instance.UserRepository.Save(user);
            var filter = new SavedFilter { Id = Guid.NewGuid().ToString(), SavedFilterName = "High TPI", UserId = "" };
            await AppRepository.Instance.SavedFilterRepository.Save(filter);
            SettingsHelper.MobileServiceUserId = user.UserId;

            // The user is found through SettingsHelper.MobileServiceUserId, so that setting is
            // written first. The filter then takes the user's row Id, not the sid: value.
            await AppRepository.Instance.AssignDataWithNoUserToCurrentUser();

            Assert.Equal(user.Id, (await AppRepository.Instance.SavedFilterRepository.Fetch(filter.Id)).UserId);
        }
    }
}
