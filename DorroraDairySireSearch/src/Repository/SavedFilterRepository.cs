/*
 * Stores named search filters as SavedFilter records whose SavedFilterString holds the Filter
 * serialized with Newtonsoft.Json type names. Saving goes through AddFilterToFavorites, which
 * updates the record with the same name or else creates one. Loading goes through
 * GetFilterFromSavedFilterModel, which checks every embedded type name with ContainsOnlyModelTypes
 * before deserializing and then rebinds single-choice selections. Name lookups here compare
 * exactly. Old SavedFilterModel rows are migrated, and unowned records claimed, the same way as
 * for favourite bull lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dorrora.DairySireSearch.Repository
{
    public class SavedFilterRepository : RepositoryBase<SavedFilter>
    {
        public SavedFilterRepository()
        {
        }

        /// <summary>
        /// Copies every SavedFilterModel row into a new record with a fresh Guid and the current
        /// user's id, or an empty string when no user is found. Each old row is deleted only once a
        /// record under its name can be read back. Exceptions are logged and rethrown; rows handled
        /// before the failure are not rolled back.
        /// </summary>
        public async Task MoveDataFromOldTableToNewTable()
        {
            try
            {
                await EnsureSyncServiceIsReady();

                // Fetches the records from the old table
                var savedFilterModelsToBeTransfered = await AppRepository.DairySireSearchDatabase.Table<SavedFilterModel>().ToListAsync();

                // Checks to see if there was records in the old table - if there are records adds it to the new table and deletes the old record
                if (savedFilterModelsToBeTransfered.Count > 0)
                {
                    var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                    var userId = user?.Id;
                    foreach (var savedFilter in savedFilterModelsToBeTransfered)
                    {
                        var newFilter = new SavedFilter
                        {
                            Id = Guid.NewGuid().ToString(),
                            SavedFilterName = savedFilter.SavedFilterName,
                            SavedFilterString = savedFilter.SavedFilterString,
                            UserId = userId ?? ""
                        };
                        // Adds it to the new table
                        await Save(newFilter);

                        // Checks to make sure it was moved over correctly
                        var newSavedFilter = await FetchByFilterName(savedFilter.SavedFilterName);
                        if (newSavedFilter.SavedFilterName == savedFilter.SavedFilterName)
                        {
                            // If it is moved over then it deletes the record
                            await AppRepository.DairySireSearchDatabase.Table<SavedFilterModel>().DeleteAsync(c => c.Id == savedFilter.Id);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                await Logger.Log("Bad things happened in the MoveDataFromOldTableToNewTable in the SaveFitlerRepo - " + e.GetBaseException());
                throw;
            }
        }

        public async Task<SavedFilter> FetchByFilterName(string filterName)
        {
            await EnsureSyncServiceIsReady();

            // Exact, case-sensitive match, unlike the favourite-list lookup; the first match is
            // returned, or null when there is none.
            var query = Table.Where(x => x.SavedFilterName == filterName);
            return (await FetchAll(query)).FirstOrDefault();
        }

        /// <summary>
        /// Inserts a new filter with this name, or overwrites the JSON of the existing one. A failed
        /// save is rethrown to the caller.
        /// </summary>
        public async Task AddFilterToFavorites(Filter filter, string savedFilterName)
        {
            try
            {
                await EnsureSyncServiceIsReady();

                var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                var userId = user?.Id;

                // Check for saved filter repeat name
                var specificFavoriteList = await FetchByFilterName(savedFilterName);

                // Checks to make sure there no records in the SaveFilters that have this name. If there are no records it will create a new record.
                if (specificFavoriteList == null)
                {
                    // TypeNameHandling.Objects writes a $type property for each object, so the
                    // concrete filter item classes can be rebuilt on load;
                    // GetFilterFromSavedFilterModel reads with the same setting.
                    var settings = new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    };

                    var serializedFilter = JsonConvert.SerializeObject(filter, settings);

                    // Create new SaveFilter object. Assign the filter and filter name. Insert the new record if it does not already exist 
                    var newSavedFilterModel = new SavedFilter
                    {
                        Id = Guid.NewGuid().ToString(),
                        UserId = userId,
                        SavedFilterName = savedFilterName,
                        SavedFilterString = serializedFilter
                    };

                    await Save(newSavedFilterModel);
                }
                else
                {
                    // The existing record keeps its Id and UserId; only the serialized filter is
                    // replaced.
                    var settings = new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    };


                    var serializedFilter = JsonConvert.SerializeObject(filter, settings);
                    specificFavoriteList.SavedFilterString = serializedFilter;

                    await Save(specificFavoriteList);
                }
            }
            catch (Exception e)
            {
                var ex = e.GetBaseException();
                throw;
            }
        }

        public async Task<List<SavedFilter>> GetListOfSavedFilters()
        {
            await EnsureSyncServiceIsReady();

            // Ordered by name and read straight from Table rather than through FetchAll.
            var query = Table
                .OrderBy(c => c.SavedFilterName);

            return await query.ToListAsync();
        }


        /// <summary>
        /// Returns null in three cases: no record has the name, the stored JSON names a type
        /// outside the model assembly, or parsing or deserializing throws, because every exception
        /// is caught here. The caller cannot tell these cases apart.
        /// </summary>
        public async Task<Filter> GetFilterFromSavedFilterModel(string savedFilterName)
        {
            try
            {
                var specificFavoriteList = await FetchByFilterName(savedFilterName);

                if (specificFavoriteList != null)
                {
                    var settings = new JsonSerializerSettings
                    {
                        TypeNameHandling = TypeNameHandling.Objects
                    };

                    // The check runs before DeserializeObject, so no type named in rejected JSON
                    // is ever instantiated.
                    if (!ContainsOnlyModelTypes(specificFavoriteList.SavedFilterString))
                    {
                        return null;
                    }

                    var newFilter = JsonConvert.DeserializeObject<Filter>(specificFavoriteList.SavedFilterString, settings);

                    // After deserialization, SelectedItem is a separate object, not one of the
                    // entries in SelectionItems. This loop swaps it for the entry with the same
                    // DisplayText, or for null if no entry has it. The cast relies on FilterType
                    // being "SelectOneFilterItem" only for that class.
                    foreach (var item in newFilter.FilterItems.Where(f => f.FilterType == "SelectOneFilterItem"))
                    {
                        var selected = (item as SelectOneFilterItem).SelectedItem;
                        if (selected == null) continue;
                        (item as SelectOneFilterItem).SelectedItem = (item as SelectOneFilterItem).SelectionItems
                            .Where(c => c.DisplayText == selected.DisplayText).FirstOrDefault();

                    }
                    return newFilter;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                var ex = e.GetBaseException();
                return null;
            }
        }

        /// <summary>
        /// Accepts each $type value only if it has an assembly part equal to the name of Filter's
        /// assembly. For example, "A.B, C" yields "C" (the text after the first comma, cut at any
        /// further comma and trimmed) and passes only if the model assembly is named C. A value
        /// with no comma, a null value, and any name containing square brackets, as generic and
        /// array type names do, are rejected. A root that is not an object or array passes, and
        /// invalid JSON throws from JToken.Parse.
        /// </summary>
        private static bool ContainsOnlyModelTypes(string json)
        {
            var modelAssemblyName = typeof(Filter).Assembly.GetName().Name;
            var root = JToken.Parse(json) as JContainer;
            if (root == null) return true;

            foreach (var property in root.Descendants().OfType<JProperty>().Where(p => p.Name == "$type"))
            {
                var typeName = (string)property.Value;
                var separator = typeName?.IndexOf(',') ?? -1;
                if (separator < 0 || typeName.IndexOfAny(new[] { '[', ']' }) >= 0) return false;

                var assemblyName = typeName.Substring(separator + 1).Split(',')[0].Trim();
                if (assemblyName != modelAssemblyName) return false;
            }

            return true;
        }

        public async Task RemoveSavedFilter(SavedFilter savedFilter)
        {
            await EnsureSyncServiceIsReady();

            // Hands the given record straight to the base class Delete.
            await Delete(savedFilter);
        }

        /// <summary>
        /// True when FetchByFilterName finds a record with exactly this name.
        /// </summary>
        public async Task<bool> IsFilterAlreadySaved(string savedFilterName)
        {
            var specificFavoriteList = await FetchByFilterName(savedFilterName);

            if (specificFavoriteList != null)
            {
                return true;
            }

            return false;
        }

        public async Task AssignUserToNoUserRecords(string userId)
        {
            await EnsureSyncServiceIsReady();

            // Stamps the given id on every filter record whose UserId is null or empty, including
            // rows migrated without a user, saving each separately.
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
