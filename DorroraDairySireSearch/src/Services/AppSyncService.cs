/*
 * Keeps a local SQLite store in offline sync with an Azure Mobile Apps backend, pulling the
 * signed-in user's rows into it and pushing local changes back. InitializeAsync must run before
 * Client is used, and each pull method calls it first; after the first successful run it returns
 * at once. During initialization each tracked model's current JSON field names are compared with
 * the schemas saved in the store, and any table that has gained fields is written to a settings
 * list. Each later pull of a listed table first pushes, then purges it, then clears its entry.
 * PullAsyncAll drives the full user sync and raises SyncComplete, and boolean flags stop
 * overlapping runs.
 */
#define TRACE
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Query;
using Microsoft.WindowsAzure.MobileServices.Sync;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Services
{
    public class AppSyncService
    {

        /// <summary>
        /// Created by the static initializer; the explicit static constructor below makes it run
        /// when the type is first used rather than at an earlier point the runtime might choose.
        /// </summary>
        private static readonly AppSyncService instance = new AppSyncService();
        /// <summary>
        /// Guards PullAsyncAll only. It is cleared after the try/catch, so it is cleared whether
        /// the sync succeeds or fails.
        /// </summary>
        private bool isSyncing = false;
        /// <summary>
        /// Set while PullAsyncSavedFilters runs. A second call made meanwhile returns without
        /// pulling and without raising FiltersSyncComplete.
        /// </summary>
        private bool isFiltersSyncing = false;
        /// <summary>
        /// Same guard as isFiltersSyncing, but for PullAsyncSavedFavoriteLists.
        /// </summary>
        private bool isFavoritesSyncing = false;
        private bool isInitialized = false;
        /// <summary>
        /// Holds the sync tables. CheckSchemaChange also reads and rewrites the TableSchemaModel
        /// table in it directly.
        /// </summary>
        MobileServiceSQLiteStore store;
        public NewsItemService NewsItemService;
        public EULAService EULAService;

        // This will raise when all the syncs are complete.
        public event EventHandler SyncComplete;
        // This will raise when the favorites sync is complete.
        public event EventHandler FavoritesSyncComplete;
        // This will raise when the filters sync is complete.
        public event EventHandler FiltersSyncComplete;

        public event EventHandler<string> SyncUpdated;

        /// <summary>
        /// Static and shared by every caller. It stays null until InitializeAsync assigns it or the
        /// Client setter does.
        /// </summary>
        static MobileServiceClient client = null;

        public static AppSyncService Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Each id names one incremental pull. The sync framework keeps the last-pulled point under
        /// that id, so repeated pulls with the same id fetch only changed rows, and purging with
        /// the id resets it.
        /// </summary>
        public static class SyncQueryId
        {
            public static string AllUsers = "allUsers";
            public static string EmailUser = "UserByEmail";
            public static string AllLogs = "allLogs";
            public static string AllDocumentExport = "allDocumentExport";
            public static string AllCoverPage = "allCoverPage";
            public static string AllPricingList = "allPricingList";
            public static string AllDocumentExportBull = "allDocumentExportBull";
            public static string AllSavedFilters = "allSavedFilters";
            public static string AllSavedFavoriteLists = "allSavedFavoriteLists";
            public static string AllMarketingListBulls = "allMarketingListBulls";
            public static string AllMarketingList = "allMarketingList";
        }

        public static MobileServiceClient Client
        {
            get
            {
                // Throws instead of returning null, so any use of Client or IsLoggedIn before
                // initialization fails loudly.
                if (client == null)
                {
                    throw new Exception("You must call InitializeAsync prior to accessing Client");
                }
                else
                {
                    return client;
                }
            }
            set
            {
                // Setting a client from outside also makes InitializeAsync return early, because
                // it checks for a non-null client.
                client = value;
            }
        }

        public static bool IsLoggedIn
        {
            get
            {
                // Goes through Client, so this throws as well if InitializeAsync has not run.
                return Client.CurrentUser == null ? false : true;
            }
        }

        static AppSyncService() { }

        private AppSyncService()
        {
            NewsItemService = new NewsItemService();
            EULAService = new EULAService();
        }

        public async Task InitializeAsync()
        {
            try
            {
                // Either flag counts as already initialized, which makes repeated calls from each
                // pull method cheap.
                if (isInitialized || client != null)
                {
                    return;
                }
                // The database file path is resolved by the platform-specific local storage
                // service.
                store = new MobileServiceSQLiteStore(DependencyService.Get<ILocalStorageService>().DatabaseFilePath("DairySireSearchOtherThanBulls.db3"));

                // When a new model is added in the local db, it needs to be defined here
                store.DefineTable<Dorrora.DairySireSearch.Models.UserDetail>();
                // All tables must be defined before SyncContext.InitializeAsync, because that call
                // creates the store's tables from these definitions. TableSchemaModel is defined
                // so that CheckSchemaChange can keep its saved field lists here.
                store.DefineTable<Dorrora.DairySireSearch.Models.Log>();
                store.DefineTable<Dorrora.DairySireSearch.Models.DocumentExport>();
                store.DefineTable<Dorrora.DairySireSearch.Models.DocumentExportBull>();
                store.DefineTable<Dorrora.DairySireSearch.Models.SavedFilter>();
                store.DefineTable<Dorrora.DairySireSearch.Models.SavedFavoriteBullList>();
                store.DefineTable<Dorrora.DairySireSearch.Models.TableSchemaModel>();
                store.DefineTable<MarketingList>();

                client = new MobileServiceClient(BackendAddress.SyncService, new HttpClientHandler());

                // This tracking option makes the store publish operation events, which the
                // subscription on the next line listens to.
                await client.SyncContext.InitializeAsync(store, new AppSyncHandler(), StoreTrackingOptions.AllNotificationsAndChangeDetection);
                // Listen for store operations to complete.
                client.EventManager.Subscribe<StoreOperationCompletedEvent>(StoreOperationEventHandler);
                // Runs after the sync context is initialized, because it reads and writes the
                // store. isInitialized is set only after it succeeds.
                await CheckSchemaChange();
                isInitialized = true;
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                // A bare throw rethrows the original exception with its stack trace intact.
                throw;
            }
        }
        /// <summary>
        /// Lists the only types that take part in schema tracking and in the whole-schema check.
        /// Log and MarketingList are defined in the store but never get a purge entry from
        /// CheckSchemaChange.
        /// </summary>
        private List<Type> GetAllDBTables()
        {
            var result = new List<Type>();
            result.Add(typeof(Dorrora.DairySireSearch.Models.UserDetail));
            result.Add(typeof(Dorrora.DairySireSearch.Models.DocumentExportBull));
            result.Add(typeof(Dorrora.DairySireSearch.Models.DocumentExport));
            result.Add(typeof(Dorrora.DairySireSearch.Models.SavedFilter));
            result.Add(typeof(Dorrora.DairySireSearch.Models.SavedFavoriteBullList));
            return result;
        }
        /// <summary>
        /// Returns true only when every tracked table is waiting for a purge. For example, on a
        /// first run with no saved schemas all five names are listed, so PullAsyncAll shows the
        /// loading screen for that full download.
        /// </summary>
        private bool IsWholeSchemaUpdated()
        {
            var modelList = GetAllDBTables();
            // The null-coalesce gives an empty list when deserializing the stored setting yields
            // null.
            var tablesNeedingPurge = JsonConvert.DeserializeObject<List<string>>(SettingsHelper.TablesNeedingPurgeAfterSchemaChange) ?? new List<string>();
            return modelList.All(x => tablesNeedingPurge.Contains(x.Name));
        }
        private async Task CheckSchemaChange()
        {
            var listOfTables = GetAllDBTables();
            var schemaList = new List<TableSchemaModel>();
            foreach (var table in listOfTables)
            {
                // Serializes a default instance and reads its keys back, so the field list is the
                // set of JSON property names that Newtonsoft produces. Serializer attributes on
                // the model therefore affect it.
                var properties = JsonConvert.DeserializeObject<ExpandoObject>(JsonConvert.SerializeObject(Activator.CreateInstance(table)));
                var fields = JsonConvert.SerializeObject(properties.Select(x => x.Key).ToList());
                // A new Guid is made on every run. All saved rows are deleted and reinserted
                // below, so the ids do not persist between starts.
                var schema = new TableSchemaModel
                {
                    Id = Guid.NewGuid().ToString(),
                    TableName = table.Name,
                    Schema = fields,
                    UpdatedAt = DateTimeOffset.Now,
                    CreatedAt = DateTimeOffset.Now
                };

                schemaList.Add(schema);
            }

            //----- Query all schemas
            var queryTable = "TableSchemaModel";
            // Starts from the existing pending list, so tables flagged on an earlier start but not
            // yet purged stay flagged.
            var tablesNeedingPurge = JsonConvert.DeserializeObject<List<string>>(SettingsHelper.TablesNeedingPurgeAfterSchemaChange) ?? new List<string>();
            var query = new MobileServiceTableQueryDescription(queryTable);
            var jsonResult = await store.ReadAsync(query);
            var savedSchemas = jsonResult.ToObject<List<TableSchemaModel>>();
            // With no saved schemas at all, the whole list is replaced by every tracked table
            // name, so each table is purged and fully pulled again.
            if (savedSchemas.Count == 0)
            {
                tablesNeedingPurge.Clear();
                tablesNeedingPurge.AddRange(listOfTables.Select(x => x.Name));
            }
            else
            {
                foreach (var savedTableSchema in savedSchemas)
                {
                    // Only tables that have a saved schema are compared. A tracked table with no
                    // saved row is not flagged in this branch, and saved tables that are no longer
                    // tracked are ignored.
                    var newTableSchema = schemaList.Where(x => x.TableName == savedTableSchema.TableName).FirstOrDefault();
                    if (newTableSchema != null)
                    {
                        var newFields = JsonConvert.DeserializeObject<List<string>>(newTableSchema.Schema);
                        var savedFields = JsonConvert.DeserializeObject<List<string>>(savedTableSchema.Schema);
                        // Only added fields trigger a purge; a removed field does not. For
                        // example, if SavedFilter gains one property, its name is missing from
                        // savedFields, so "SavedFilter" is added once.
                        foreach (var field in newFields)
                        {
                            var isExisting = savedFields.Any(x => x == field);
                            if (!isExisting)
                            {
                                // The Any check keeps names from being duplicated when a table
                                // gains several fields or was already pending.
                                var isExistingInPurge = tablesNeedingPurge.Any(x => x == newTableSchema.TableName);
                                if (!isExistingInPurge)
                                    tablesNeedingPurge.Add(newTableSchema.TableName);
                            }
                        }
                    }
                }
            }
            // The pending list is persisted before the saved schemas are replaced with the current
            // ones. This keeps the purge requirement alive even though the next start will see no
            // difference.
            SettingsHelper.TablesNeedingPurgeAfterSchemaChange = JsonConvert.SerializeObject(tablesNeedingPurge);
            // The query has no filter, so this clears every saved schema row before the current
            // set is written.
            await store.DeleteAsync(query);
            await store.UpsertAsync(queryTable, schemaList.Select(x => JObject.FromObject(x)), true);
        }

        /// <summary>
        /// Failures are logged and swallowed. The table's entry then stays in the list, the caller
        /// goes on to pull, and the purge is tried again on the next pull of that table.
        /// </summary>
        private async Task PurgeIfNeededAfterSchemaChange(IMobileServiceSyncTable table, string queryId)
        {
            try
            {
                var tablesNeedingPurge = JsonConvert.DeserializeObject<List<string>>(SettingsHelper.TablesNeedingPurgeAfterSchemaChange) ?? new List<string>();
                if (tablesNeedingPurge.Contains(table.TableName))
                {
                    // Pushes first because a purge without force fails while the table has pending
                    // local operations. PushAsync does nothing when offline, so in that case the
                    // purge can fail and is retried later.
                    await PushAsync(false);
                    // Removes the table's local rows and the incremental state kept under queryId,
                    // so the following pull downloads the full result again.
                    await table.PurgeAsync(queryId, string.Empty, false);
                    // The entry is removed only after the purge succeeds.
                    tablesNeedingPurge.Remove(table.TableName);
                    SettingsHelper.TablesNeedingPurgeAfterSchemaChange = JsonConvert.SerializeObject(tablesNeedingPurge);
                }
            }
            catch (Exception ex)
            {
                await Logger.Log(ex.ToString());
            }
        }

        public async Task GetNewNewsItemData()
        {
            try
            {
                // Errors are not rethrown; the user sees a translated alert instead.
                await NewsItemService.GetNewsItemsAsync();
            }
            catch (System.Exception)
            {
                string exceptionMessage = TranslationHelper.Translate("FailedToDownloadNewsItemMessage");
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("FailedToDownloadNewsItemTitle"), exceptionMessage, TranslationHelper.Translate("Ok"));
            }
        }
        /// <summary>
        /// This will pull down the data of all user specific tables.
        /// </summary>
        public async Task PullAsyncAll(bool forceSyncNow = false, bool userHasChanged = false, bool ignoreWifiOnlySetting = false)
        {
            // A call made while a full sync is running returns without raising SyncComplete. The
            // same happens when the connectivity check fails.
            if (isSyncing)
            {
                return;
            }

            // check for wifi connection
            if (!await ConnectivityService.Instance.IsConnectedAndReachable(ignoreWifiOnlySetting))
            {
                return;
            }

            isSyncing = true;
            bool showLoadingScreen = false;

            try
            {
                // Instance is this same object. The call initializes the store on first use and
                // returns at once afterwards.
                await Instance.InitializeAsync();

                if (userHasChanged)
                {
                    // Runs when the signed-in user changed, clearing the previous user's rows
                    // before the new user's rows are pulled.
                    await PurgeUserSpecifcTables();
                }

                // The loading screen is shown when the caller bypasses the Wi-Fi-only setting, or
                // when every tracked table is about to be purged and downloaded in full.
                showLoadingScreen = ignoreWifiOnlySetting || IsWholeSchemaUpdated();
                if (showLoadingScreen)
                {
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("Syncing"));
                }

                await PullAsync();
                // The timestamp is recorded only when PullAsync completes without an exception.
                SettingsHelper.LastSlowSyncTimestamp = DateTime.Now.ToUniversalTime();
                SyncComplete?.Invoke(this, null);                
            }
            catch (System.Exception ex)
            {
                // SyncComplete is raised on failure too, so listeners are always released. The
                // exception is logged and not rethrown.
                SyncComplete?.Invoke(this, null);
                await Logger.Log($"PullAsyncAll Failed: {ex}");
            }
            isSyncing = false;
            if (showLoadingScreen)
            {
                // Hidden only if this call showed it, and only after isSyncing is cleared.
                await LoadingScreenHelper.HideLoadingScreen();
            }
        }
        public async Task PurgeUserSpecifcTables(bool force = false)
        {
            try
            {
                // The default path pushes pending changes first and then purges each user table
                // through its repository. The forced path skips the push.
                if (!force)
                {
                    await PushAsync(false);
                    await AppRepository.Instance.SavedFilterRepository.PurgeAll(SyncQueryId.AllSavedFilters);
                    await AppRepository.Instance.SavedFavoriteBullListRepository.PurgeAll(SyncQueryId.AllSavedFavoriteLists);
                    await AppRepository.Instance.DocumentExportBullRepository.PurgeAll(SyncQueryId.AllDocumentExportBull);
                    await AppRepository.Instance.DocumentExportRepository.PurgeAll(SyncQueryId.AllDocumentExport);
                    await AppRepository.Instance.UserRepository.PurgeAll(SyncQueryId.AllUsers);
                }
                else
                {
                    await AppRepository.Instance.SavedFilterRepository.ForcePurgeAll(SyncQueryId.AllSavedFilters);
                    await AppRepository.Instance.SavedFavoriteBullListRepository.ForcePurgeAll(SyncQueryId.AllSavedFavoriteLists);
                    await AppRepository.Instance.DocumentExportBullRepository.ForcePurgeAll(SyncQueryId.AllDocumentExportBull);
                    await AppRepository.Instance.DocumentExportRepository.ForcePurgeAll(SyncQueryId.AllDocumentExport);
                    await AppRepository.Instance.UserRepository.ForcePurgeAll(SyncQueryId.AllUsers);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private async Task PullAsync()
        {
            try
            {
                // The user id is looked up before PullAsyncUser runs. On a first sync, when the
                // user row is not local yet, it is null, so each later pull method looks it up
                // again after the user pull has stored the row.
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    string userId = (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId))?.Id;
                    // Must come first, because the other tables are filtered by the id of the
                    // local user row that this pull creates or links.
                    await PullAsyncUser();
                    await PullAsyncDocumentExportBull(userId);
                    await PullAsyncDocumentExport(userId);
                    await PullAsyncSavedFilters(userId);
                    await PullAsyncSavedFavoriteLists(userId);
                }
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }

        /// <summary>
        /// Called when a store operation is completed.
        /// </summary>
        /// <param name="mobileServiceEvent"></param>
        private void StoreOperationEventHandler(StoreOperationCompletedEvent mobileServiceEvent)
        {
        }

        /// <summary>
        /// This pushes local data up to the cloud
        /// </summary>
        /// <returns></returns>
        public async Task PushAsync(bool raiseSyncCompleteEvent)
        {
            try
            {
                // Skipped when no mobile services user id is stored. It passes false, so the
                // Wi-Fi-only setting is respected, and when that check fails it returns silently
                // without raising SyncComplete.
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    // check for wifi connection
                    var isOnWifi = await ConnectivityService.Instance.IsConnectedAndReachable(false);
                    if (isOnWifi)
                    {
                        // Pushes every pending operation in the sync context, not just one table.
                        await Client.SyncContext.PushAsync();

                        if (raiseSyncCompleteEvent)
                        {
                            SyncComplete?.Invoke(this, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }

        public async Task PullAsyncUser()
        {
            try
            {
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    // The user pull first matches rows by mobile services id, under its own
                    // incremental query id.
                    await Instance.InitializeAsync();

                    var table = Client.GetSyncTable<UserDetail>();
                    string queryId = SyncQueryId.AllUsers;
                    await PurgeIfNeededAfterSchemaChange(table, queryId);
                    IMobileServiceTableQuery<UserDetail> query = table
                            .Where(u => u.UserId == SettingsHelper.MobileServiceUserId);

                    await table.PullAsync(queryId, query);

                    var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                    // If no local user matches the mobile id, falls back to a case-insensitive
                    // match on login email under a separate query id. A row found this way is
                    // linked by storing the mobile id and pushing it, so later syncs match through
                    // the first query.
                    if (user == null)
                    {
                        IMobileServiceTableQuery<UserDetail> emailQuery = table
                            .Where(u => u.LoginEmailAddress.ToLower() == SettingsHelper.LoginEmail.ToLower());
                        await table.PullAsync(SyncQueryId.EmailUser, emailQuery);

                        var userEmail = await AppRepository.Instance.UserRepository.FetchByLoginEmail(SettingsHelper.LoginEmail);
                        if (userEmail != null)
                        {
                            userEmail.UserId = SettingsHelper.MobileServiceUserId;
                            await AppRepository.Instance.UserRepository.Save(userEmail);
                            await PushAsync(false);
                        }
                    }
                }
            }
            catch (MobileServiceInvalidOperationException ex)
            {
                // Reads the server's response body before the exception is rethrown unchanged.
                var response = ex.Response;
                var contentResults = response.Content.ReadAsStringAsync();
                var result = contentResults.Result;
                var users = JsonConvert.DeserializeObject<List<UserDetail>>(result);
                ex.GetBaseException();
                throw;
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }

        public async Task PullAsyncDocumentExport(string userId = null)
        {
            try
            {
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    await Instance.InitializeAsync();
                    // A null argument triggers a lookup of the local user row's id. PullAsync can
                    // pass null here on a first sync.
                    if (userId == null)
                    {
                        userId = (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId))?.Id;
                    }

                    var table = Client.GetSyncTable<DocumentExport>();
                    string queryId = SyncQueryId.AllDocumentExport;
                    await PurgeIfNeededAfterSchemaChange(table, queryId);
                    IMobileServiceTableQuery<DocumentExport> query = table
                        .Where(u => u.UserId == userId);

                    // Because the same query id is reused, this fetches only rows changed since
                    // the last pull of this query.
                    await table.PullAsync(queryId, query);
                }
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }

        //getting the list of marketinglists
        public async Task PullAsyncMarketingList()
        {
            // Needs no signed-in user: it pulls the whole table without a user filter.
            try
            {
                await Instance.InitializeAsync();
                var table = Client.GetSyncTable<MarketingList>();
                string queryId = SyncQueryId.AllMarketingList;
                await PurgeIfNeededAfterSchemaChange(table, queryId);
                var query = table.CreateQuery();
                await table.PullAsync(queryId, query);
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }  

        //getting Bull details related to the marketing list
        public async Task PullAsyncMarketingListBull()
        {
            // Also pulls every row of its table without a user filter.
            try
            {
                await Instance.InitializeAsync();
                var table = Client.GetSyncTable<MarketingListBull>();
                string queryId = SyncQueryId.AllMarketingList;
                await PurgeIfNeededAfterSchemaChange(table, queryId);
                var query = table.CreateQuery();
                await table.PullAsync(queryId, query);
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        } 

        public async Task PullAsyncDocumentExportBull(string userId = null)
        {
            try
            {
                // Same flow as PullAsyncDocumentExport, but for DocumentExportBull rows under
                // their own query id.
                if (SettingsHelper.MobileServiceUserId != string.Empty)
                {
                    await Instance.InitializeAsync();
                    if (userId == null)
                    {
                        userId = (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId))?.Id;
                    }

                    var table = Client.GetSyncTable<DocumentExportBull>();
                    string queryId = SyncQueryId.AllDocumentExportBull;
                    await PurgeIfNeededAfterSchemaChange(table, queryId);
                    IMobileServiceTableQuery<DocumentExportBull> query = table
                        .Where(u => u.UserId == userId);


                    await table.PullAsync(queryId, query);
                }
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }
        public async Task PullAsyncSavedFilters(string userId = null, bool raiseSyncComplete = false)
        {
            try
            {
                // The connectivity check is awaited only when raiseSyncComplete is true, which is
                // the caller-triggered case; calls from PullAsync rely on the check PullAsyncAll
                // has already made. The flag test stops overlapping runs.
                if (SettingsHelper.MobileServiceUserId != string.Empty && ((raiseSyncComplete && await ConnectivityService.Instance.IsConnectedAndReachable(false)) || !raiseSyncComplete) && !isFiltersSyncing)
                {

                    isFiltersSyncing = true;

                    await Instance.InitializeAsync();
                    if (userId == null)
                    {
                        userId = (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId))?.Id;
                    }

                    var table = Client.GetSyncTable<SavedFilter>();
                    string queryId = SyncQueryId.AllSavedFilters;
                    await PurgeIfNeededAfterSchemaChange(table, queryId);
                    IMobileServiceTableQuery<SavedFilter> query = table.Where(u => u.UserId == userId);
                    await table.PullAsync(queryId, query);

                    // Raised only on the caller-triggered path. When called from PullAsync,
                    // PullAsyncAll raises SyncComplete instead.
                    if (raiseSyncComplete)
                    {
                        RaiseFilterSyncCompleteEvent();
                    }

                    isFiltersSyncing = false;
                }
            }
            catch (System.Exception ex)
            {
                // The flag is cleared before logging and rethrowing, so a failure does not block
                // later filter pulls.
                isFiltersSyncing = false;

                ex.GetBaseException();

                await Logger.Log("ERROR in the PullAsyncSavedFilters method in the AppSyncService - " + ex.GetBaseException()?.ToString());

                throw;
            }
        }
        public async Task PullAsyncSavedFavoriteLists(string userId = null, bool raiseSyncComplete = false)
        {
            try
            {
                // Same gating as PullAsyncSavedFilters, but with the favorites flag.
                if (SettingsHelper.MobileServiceUserId != string.Empty && ((raiseSyncComplete && await ConnectivityService.Instance.IsConnectedAndReachable(false)) || !raiseSyncComplete) && !isFavoritesSyncing)
                {

                    isFavoritesSyncing = true;

                    await Instance.InitializeAsync();
                    if (userId == null)
                    {
                        userId = (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId))?.Id;
                    }

                    var table = Client.GetSyncTable<SavedFavoriteBullList>();
                    string queryId = SyncQueryId.AllSavedFavoriteLists;
                    await PurgeIfNeededAfterSchemaChange(table, queryId);
                    IMobileServiceTableQuery<SavedFavoriteBullList> query = table.Where(u => u.UserId == userId);
                    await table.PullAsync(queryId, query);

                    if (raiseSyncComplete)
                    {
                        RaiseFavoritesSyncCompleteEvent();
                    }

                    isFavoritesSyncing = false;
                }
            }
            catch (System.Exception ex)
            {
                // The flag is cleared before logging and rethrowing, so a failure does not block
                // later favorites pulls.
                isFavoritesSyncing = false;

                ex.GetBaseException();

                await Logger.Log("ERROR in the PullAsyncSavedFavoriteLists method in the AppSyncService - " + ex.GetBaseException()?.ToString());

                throw;
            }
        }

        public async Task PullAsyncBeefXDairyBlends(bool raiseSyncComplete = false)
        {
        }

        /// <summary>
        /// Public so that other code can signal completion. Like the raises in this class, it
        /// passes null event args.
        /// </summary>
        public void RaiseSyncCompleteEvent()
        {
            SyncComplete?.Invoke(this, null);
        }

        /// <summary>
        /// Raises FavoritesSyncComplete with null args, the same event that
        /// PullAsyncSavedFavoriteLists raises on its caller-triggered path.
        /// </summary>
        public void RaiseFavoritesSyncCompleteEvent()
        {
            FavoritesSyncComplete?.Invoke(this, null);
        }

        /// <summary>
        /// Raises FiltersSyncComplete with null args, the same event that PullAsyncSavedFilters
        /// raises on its caller-triggered path.
        /// </summary>
        public void RaiseFilterSyncCompleteEvent()
        {
            FiltersSyncComplete?.Invoke(this, null);
        }
    }
}
