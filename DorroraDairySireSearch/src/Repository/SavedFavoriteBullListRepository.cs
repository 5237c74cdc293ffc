/*
 * Keeps the user's named favourite bull lists, each storing its bulls as one JSON string of
 * FavoriteBullDisplayModel entries in SavedFavoriteBullListString. Every change reads a list by Id
 * or name, deserializes that string, edits the in-memory list and writes the whole string back
 * with Save. Membership lookups do not parse the JSON; they test the raw string for the bull key.
 * Most public methods first await EnsureSyncServiceIsReady. Rows from the older
 * FavoriteBullListModel table are copied in by MoveDataFromOldTableToNewTable, and records saved
 * without a user id are later claimed by AssignUserToNoUserRecords.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Services;
using Newtonsoft.Json;


namespace Dorrora.DairySireSearch.Repository
{
    public class SavedFavoriteBullListRepository : RepositoryBase<SavedFavoriteBullList>
    {
        public SavedFavoriteBullListRepository()
        {
        }

        /// <summary>
        /// Copies each old-table row into a new record with a fresh Guid id and the current user's
        /// id, looked up once before the loop. It deletes the old row only after a list under the
        /// same name can be read back. Any exception is logged and rethrown, so rows moved before
        /// the failure stay moved and the rest stay in the old table.
        /// </summary>
        public async Task MoveDataFromOldTableToNewTable()
        {
            try
            {
                await EnsureSyncServiceIsReady();

                // Fetches the records from the old table
                var savedFavoriteBullListModelsToBeTransfered = await AppRepository.DairySireSearchDatabase.Table<FavoriteBullListModel>().ToListAsync();

                // Checks to see if there was records in the old table - if there are records adds it to the new table and deletes the old record
                if (savedFavoriteBullListModelsToBeTransfered.Count > 0)
                {
                    var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                    // When no user is found, the records below get an empty string, which
                    // AssignUserToNoUserRecords later treats as unassigned.
                    var userId = user?.Id;
                    foreach (var favoriteBullListModel in savedFavoriteBullListModelsToBeTransfered)
                    {
                        var newFilter = new SavedFavoriteBullList
                        {
                            Id = Guid.NewGuid().ToString(),
                            SavedFavoriteBullListName = favoriteBullListModel.ListName,
                            SavedFavoriteBullListString = favoriteBullListModel.FavoriteBulls,
                            UserId = userId ?? ""
                        };

                        // Adds it to the new table
                        await Save(newFilter);

                        // Checks to make sure it was moved over correctly
                        var newSavedFilter = await FetchByFilterName(favoriteBullListModel.ListName);
                        // The read-back in FetchByFilterName ignores case, but this comparison is
                        // exact, so it is this line that decides whether the old row is deleted.
                        if (newSavedFilter.SavedFavoriteBullListName == favoriteBullListModel.ListName)
                        {
                            // If it is moved over then it deletes the record
                            await AppRepository.DairySireSearchDatabase.Table<FavoriteBullListModel>().DeleteAsync(c => c.Id == favoriteBullListModel.Id);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                await Logger.Log("Bad things happened in the MoveDataFromOldTableToNewTable in the SaveFavoriteBullList - " + e.GetBaseException());
                throw;
            }
        }

        /// <summary>
        /// Renames each list whose name was already seen earlier in FetchAll's order by appending a
        /// counter, and saves only the renamed lists. Example: three lists all named "Herd" become
        /// "Herd", "Herd (1)" and "Herd (2)"; the third tries "Herd" and "Herd (1)", finds both in
        /// the set, and settles on "Herd (2)". The set uses the default, case-sensitive string
        /// comparison, so "herd" and "Herd" are not duplicates here.
        /// </summary>
        public async Task UpdateListNameIfDuplicateListName()
        {
            var existingFavoritesLists = await FetchAll();
            var items = new HashSet<string>();
            foreach (var list in existingFavoritesLists)
            {
                int count = 1;

                string listName = list.SavedFavoriteBullListName;
                // Keeping the base name makes each attempt "Herd (2)" rather than "Herd (1) (2)".
                var originalName = list.SavedFavoriteBullListName.ToString();
                bool recordChange = false;
                while (items.Contains(listName))
                {
                    listName = $"{originalName} ({count})";
                    recordChange = true;
                    count++;
                }

                if (recordChange)
                {
                    list.SavedFavoriteBullListName = listName;
                    await Save(list);
                }
                // Final names go into the set too, so a later list literally named "Herd (1)"
                // collides with a renamed one and becomes "Herd (1) (1)".
                items.Add(listName);
            }
        }

        public async Task<SavedFavoriteBullList> FetchByFilterName(string filterName)
        {
            await EnsureSyncServiceIsReady();

            // Lowering both sides makes the match case-insensitive, so "Holsteins" finds
            // "holsteins"; the first match FetchAll returns wins, and the result is null when
            // nothing matches.
            var query = Table.Where(x => x.SavedFavoriteBullListName.ToLower() == filterName.ToLower());
            return (await FetchAll(query)).FirstOrDefault();
        }

        public async Task<SavedFavoriteBullList> FetchById(string id)
        {
            await EnsureSyncServiceIsReady();

            var query = Table.Where(x => x.Id == id);
            return (await FetchAll(query)).FirstOrDefault();
        }

        public async Task<List<SavedFavoriteBullList>> GetListOfFavoriteBullLists()
        {
            await EnsureSyncServiceIsReady();

            var query = Table
                .OrderBy(c => c.SavedFavoriteBullListName);

            return (await FetchAll(query)).ToList();
        }

        /// <summary>
        /// Deserializes the stored string of the list with this id; a list made by CreateNewList
        /// and never filled holds an empty string rather than JSON.
        /// </summary>
        public async Task<List<FavoriteBullDisplayModel>> GetFavoriteBullsForDisplayById(string id)
        {
            await EnsureSyncServiceIsReady();

            var specificFavoriteList = await FetchById(id);

            return JsonConvert.DeserializeObject<List<FavoriteBullDisplayModel>>(specificFavoriteList.SavedFavoriteBullListString);
        }

        /// <summary>
        /// Works as get-or-create. If any list already has this name, ignoring case, that list is
        /// returned unchanged. Otherwise a new list is saved with a fresh Guid, the current user's
        /// id (null if no user is found) and an empty bull string, and is then read back through
        /// Fetch.
        /// </summary>
        public async Task<SavedFavoriteBullList> CreateNewList(string listName)
        {
            await EnsureSyncServiceIsReady();

            if (await IsFavoriteListAlreadyCreated(listName))
            {

                return await FetchByFilterName(listName);
            }

            var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            var userId = user?.Id;

            // Create new SaveFilter object. Assign the filter and filter name. Insert the new record if it does not already exist 
            var newFavoriteList = new SavedFavoriteBullList
            {
                Id = Guid.NewGuid().ToString(),
                UserId = userId,
                SavedFavoriteBullListName = listName,
                SavedFavoriteBullListString = String.Empty
            };

            await Save(newFavoriteList);

            return await Fetch(newFavoriteList.Id);
        }

        /// <summary>
        /// Renames the list in place with no uniqueness check; name clashes are left to
        /// UpdateListNameIfDuplicateListName.
        /// </summary>
        public async Task UpdateListName(string id, string newListName)
        {
            await EnsureSyncServiceIsReady();

            var specificFavoriteList = await FetchById(id);

            specificFavoriteList.SavedFavoriteBullListName = newListName;

            await Save(specificFavoriteList);
        }

        public async Task<bool> IsFavoriteListAlreadyCreated(string savedFavoriteName)
        {
            await EnsureSyncServiceIsReady();

            var specificFavoriteList = await FetchByFilterName(savedFavoriteName);

            if (specificFavoriteList != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds one bull to the list with listId, or falls back to CreateNewList with listName when
        /// no list has that id. The list it gets back may be an existing list found by name. The
        /// method then calls itself with that list's id, which now resolves, so the recursion goes
        /// one level deep.
        /// </summary>
        public async Task AddBullToFavoritesList(Bull bull, string listId, string listName)
        {
            await EnsureSyncServiceIsReady();


            var specificFavoriteList = await FetchById(listId);

            // If there is a list then it deserializes the bulls in the list then adds a new bull to the end of it along with the key, the breed, country, registration number, long name, naab code, and short name
            if (specificFavoriteList != null)
            {
                // If there is no current list then it creates a new List

                var deserializedListOfBulls = specificFavoriteList.SavedFavoriteBullListString != null ? JsonConvert.DeserializeObject<List<FavoriteBullDisplayModel>>(specificFavoriteList.SavedFavoriteBullListString) : null;

                // A null string and JSON that deserializes to null both become an empty list here.
                deserializedListOfBulls = deserializedListOfBulls ?? new List<FavoriteBullDisplayModel>();

                // With no entry for this BullKey, the lookup yields null and the bull counts as
                // new. When the bull is already present, nothing is added, yet the list is still
                // saved below.
                var isBullAlreadyInList = deserializedListOfBulls.Contains(deserializedListOfBulls
                    .Where(c => c.BullKey == bull.BullKey).FirstOrDefault());

                if (!isBullAlreadyInList)
                {
                    var favoriteBull = new FavoriteBullDisplayModel
                    {
                        BullKey = bull.BullKey,
                        Breed = bull.Breed,
                        Country = bull.Country,
                        RegistrationNumber = bull.RegistrationNumber,
                        LongName = bull.LongName,
                        NAABCode = bull.NAABCode,
                        ShortName = bull.ShortName
                    };
                    deserializedListOfBulls.Add(favoriteBull);

                    string serializeListOfFavoriteBulls = JsonConvert.SerializeObject(deserializedListOfBulls);

                    specificFavoriteList.SavedFavoriteBullListString = serializeListOfFavoriteBulls;
                }

                await Save(specificFavoriteList);
            }
            else
            {
                var newList = await CreateNewList(listName);
                System.Threading.Thread.Sleep(500);
                if (newList != null)
                {
                    await AddBullToFavoritesList(bull, newList.Id, listName);
                }
            }
        }

        /// <summary>
        /// Adds several bulls in one read-modify-save. It returns 1 when the list exists and -1
        /// when no list has this id, and it never creates a list. Each bull is checked against the
        /// growing list, so a bull repeated in the input is added once.
        /// </summary>
        public async Task<int> AddBullsToFavoritesListById(List<Bull> bulls, string listId)
        {
            await EnsureSyncServiceIsReady();

            var specificFavoriteList = await FetchById(listId);

            // If there is a list then it deserializes the bulls in the list then adds a new bull to the end of it along with the key, the breed, country, registration number, long name, naab code, and short name
            if (specificFavoriteList != null)
            {
                // If there is no current list then it creates a new List
                List<FavoriteBullDisplayModel> deserializedListOfBulls = null;
                if (specificFavoriteList.SavedFavoriteBullListString != null)
                {
                    deserializedListOfBulls = JsonConvert.DeserializeObject<List<FavoriteBullDisplayModel>>(specificFavoriteList.SavedFavoriteBullListString); 
                }

                deserializedListOfBulls = deserializedListOfBulls ?? new List<FavoriteBullDisplayModel>();

                foreach (var bull in bulls)
                {
                    var isBullAlreadyInList = deserializedListOfBulls.Any(c => c.BullKey == bull.BullKey);

                    if (!isBullAlreadyInList)
                    {
                        var favoriteBull = new FavoriteBullDisplayModel
                        {
                            BullKey = bull.BullKey,
                            Breed = bull.Breed,
                            Country = bull.Country,
                            RegistrationNumber = bull.RegistrationNumber,
                            LongName = bull.LongName,
                            NAABCode = bull.NAABCode,
                            ShortName = bull.ShortName
                        };
                        deserializedListOfBulls.Add(favoriteBull);
                    }
                }

                string serializeListOfFavoriteBulls = JsonConvert.SerializeObject(deserializedListOfBulls);

                specificFavoriteList.SavedFavoriteBullListString = serializeListOfFavoriteBulls;

                await Save(specificFavoriteList);

                return 1;
            }
            else
            {
                return -1;
            }
        }

        public async Task<List<SavedFavoriteBullList>> GetListsTheBullIsIn(Bull bull)
        {
            await EnsureSyncServiceIsReady();

            // Selects lists whose raw JSON contains the bull key as text; a key that appears
            // inside some other value also counts as a match.
            var query = await Table.Where(b => b.SavedFavoriteBullListString.Contains(bull.BullKey)).ToListAsync();
            
            return query;
        }

        public async Task<bool> IsBullAFavorite(Bull bull)
        {
            await EnsureSyncServiceIsReady();

            // Same text match as GetListsTheBullIsIn, reduced to whether any list matched.
            var query = await Table.Where(b => b.SavedFavoriteBullListString.Contains(bull.BullKey)).ToListAsync();

            if (query.Count() > 0) return true;

            return false;
        }

        /// <summary>
        /// Takes the lists to edit from the caller, such as the result of GetListsTheBullIsIn, but
        /// re-reads each one by id so the edit applies to the stored string. Only the first entry
        /// with the bull's key is removed from each list.
        /// </summary>
        public async Task RemoveBullFromFavoritesList(Bull bull, List<SavedFavoriteBullList> listsBullIsIn)
        {
            await EnsureSyncServiceIsReady();

            foreach (var list in listsBullIsIn)
            {
                var specificFavoriteList = await FetchById(list.Id);

                // Skips lists whose string is empty or no longer mentions the key, which also
                // keeps empty strings away from the deserializer.
                if (!string.IsNullOrEmpty(specificFavoriteList.SavedFavoriteBullListString) && specificFavoriteList.SavedFavoriteBullListString.Contains(bull.BullKey))
                {
                    var deserializedListOfBulls = JsonConvert.DeserializeObject<List<FavoriteBullDisplayModel>>(specificFavoriteList?.SavedFavoriteBullListString);

                    if (deserializedListOfBulls != null)
                    {
                        deserializedListOfBulls.Remove(deserializedListOfBulls
                            .Where(c => c.BullKey == bull.BullKey).FirstOrDefault());

                        string serializeListOfFavoriteBulls = JsonConvert.SerializeObject(deserializedListOfBulls);

                        specificFavoriteList.SavedFavoriteBullListString = serializeListOfFavoriteBulls;

                        await Save(specificFavoriteList);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the first entry with the bull's key and saves the list; if nothing matches, the
        /// list is saved unchanged.
        /// </summary>
        public async Task RemoveBullFromFavoritesListById(FavoriteBullDisplayModel bull, string listId)
        {
            await EnsureSyncServiceIsReady();

            var specificFavoriteList = await FetchById(listId);

            var deserializedListOfBulls = JsonConvert.DeserializeObject<List<FavoriteBullDisplayModel>>(specificFavoriteList.SavedFavoriteBullListString);

            deserializedListOfBulls.Remove(deserializedListOfBulls
                .Where(c => c.BullKey == bull.BullKey).FirstOrDefault());

            string serializeListOfFavoriteBulls = JsonConvert.SerializeObject(deserializedListOfBulls);

            specificFavoriteList.SavedFavoriteBullListString = serializeListOfFavoriteBulls;

            await Save(specificFavoriteList);
        }

        public async Task RemoveFavoriteListById(string listId)
        {
            await EnsureSyncServiceIsReady();

            var specificFavoriteList = await FetchById(listId);

            await Delete(specificFavoriteList);
        }

        /// <summary>
        /// Stamps the given id on every record whose UserId is null or empty, saving each record
        /// separately. These are the records written when no user was found, as in
        /// MoveDataFromOldTableToNewTable and CreateNewList.
        /// </summary>
        public async Task AssignUserToNoUserRecords(string userId)
        {
            await EnsureSyncServiceIsReady();

            var query = Table.Where(x => x.UserId == null || x.UserId.Length == 0);
            var records = await FetchAll(query);

            foreach (var item in records)
            {
                item.UserId = userId;

                await Save(item);
            }
        }
    }
}
