// Stands in for the Microsoft.Azure.Mobile.Client package's offline sync (namespace
// Microsoft.WindowsAzure.MobileServices.Sync): sync tables over the local SQLite store, the queue
// of local changes that PushAsync sends through the app's sync handler, and pulls that GET a
// table from the backend and keep the rows the query selects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.SQLiteStore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Microsoft.WindowsAzure.MobileServices.Sync
{
    /// <summary>
    /// Queued local changes and table rows are both kept in the SQLite store of the sync context.
    /// Inserts, updates and deletes write the row and queue or fold an operation under the
    /// context's push lock. PushAsync replays the queue through the handler, and the handler's
    /// OnPushCompleteAsync can settle refused operations through CancelAndUpdateItemAsync.
    /// PullAsync first pushes pending changes of its table, then writes the backend's rows into the
    /// store, skipping rows that still have queued changes. Every change to a row is announced on
    /// the client's EventManager unless tracking is None.
    /// </summary>
    [Flags]
    public enum StoreTrackingOptions
    {
        None = 0,
        AllNotifications = 1,
        AllNotificationsAndChangeDetection = 3
    }

    public enum MobileServiceTableOperationKind
    {
        Insert = 0,
        Update = 1,
        Delete = 2
    }

    /// <summary>
    /// Published on the client's EventManager after each change to a row of the local store.
    /// </summary>
    public class StoreOperationCompletedEvent
    {
        public StoreOperationCompletedEvent(string tableName, string recordId)
        {
            TableName = tableName;
            RecordId = recordId;
        }

        public string TableName { get; }

        public string RecordId { get; }
    }

    public class MobileServiceSyncContext
    {
        readonly MobileServiceClient client;
        readonly SemaphoreSlim pushLock = new SemaphoreSlim(1, 1);
        StoreTrackingOptions trackingOptions;

        internal MobileServiceSyncContext(MobileServiceClient client)
        {
            this.client = client;
        }

        internal MobileServiceSQLiteStore Store { get; private set; }

        internal MobileServiceClient Client => client;

        public MobileServiceSyncHandler Handler { get; private set; }

        public long PendingOperations => Store == null ? 0 : Store.ReadOperations().Count;

        public Task InitializeAsync(MobileServiceSQLiteStore store, MobileServiceSyncHandler handler, StoreTrackingOptions trackingOptions)
        {
            Store = store;
            Handler = handler ?? new MobileServiceSyncHandler();
            this.trackingOptions = trackingOptions;
            return Task.CompletedTask;
        }

        internal void Changed(string tableName, string id)
        {
            if (trackingOptions != StoreTrackingOptions.None)
            {
                client.EventManager.Publish(new StoreOperationCompletedEvent(tableName, id));
            }
        }

        /// <summary>
        /// Runs a change to the local store once no push is sending rows, so that the change is
        /// neither folded into an operation being sent nor overwritten by the backend's answer.
        /// </summary>
        internal async Task WhenNotPushingAsync(Action change)
        {
            await pushLock.WaitAsync();
            try
            {
                change();
            }
            finally
            {
                pushLock.Release();
            }
        }

        /// <summary>
        /// Queues a local change, folding it into a change already queued for the same item: an
        /// insert or update followed by updates stays one operation (sent with the row as it is at
        /// push time), an insert followed by a delete is dropped, an update followed by a delete
        /// becomes the delete.
        /// </summary>
        internal void Enqueue(string tableName, string id, MobileServiceTableOperationKind kind, JObject item)
        {
            var queued = Store.ReadOperations(tableName).FirstOrDefault(o => o.ItemId == id);
            string itemJson = item?.ToString(Formatting.None);
            if (queued == null)
            {
                Store.AddOperation(tableName, id, (int)kind, itemJson);
            }
            else if (kind == MobileServiceTableOperationKind.Delete)
            {
                if (queued.Kind == (int)MobileServiceTableOperationKind.Insert)
                {
                    Store.DeleteOperation(queued.Seq);
                }
                else
                {
                    Store.UpdateOperation(queued.Seq, (int)kind, itemJson);
                }
            }
            else if (queued.Kind == (int)MobileServiceTableOperationKind.Delete)
            {
                Store.UpdateOperation(queued.Seq, (int)MobileServiceTableOperationKind.Update, itemJson);
            }
        }

        /// <summary>
        /// Sends every queued operation, in order, through the handler. A refused operation stays
        /// queued unless the handler settles its error in OnPushCompleteAsync; an error left
        /// unsettled makes the push fail.
        /// </summary>
        public async Task PushAsync()
        {
            await pushLock.WaitAsync();
            try
            {
                var errors = new List<MobileServiceTableOperationError>();
                foreach (var queued in Store.ReadOperations())
                {
                    var kind = (MobileServiceTableOperationKind)queued.Kind;
                    string itemJson = kind == MobileServiceTableOperationKind.Delete ? queued.Item : Store.Lookup(queued.TableName, queued.ItemId);
                    if (itemJson == null)
                    {
                        Store.DeleteOperation(queued.Seq);
                        continue;
                    }
                    var operation = new MobileServiceTableOperation(client, queued.TableName, kind, (JObject)MobileServiceJson.Parse(itemJson));
                    try
                    {
                        JObject result = await Handler.ExecuteTableOperationAsync(operation);
                        Store.DeleteOperation(queued.Seq);
                        if (result != null && kind != MobileServiceTableOperationKind.Delete)
                        {
                            Store.Upsert(queued.TableName, result);
                        }
                    }
                    catch (MobileServiceInvalidOperationException ex)
                    {
                        JObject value = (ex as MobileServiceConflictException)?.Value ?? (ex as MobileServicePreconditionFailedException)?.Value;
                        string raw = ex.Response == null ? null : await ex.Response.Content.ReadAsStringAsync();
                        errors.Add(new MobileServiceTableOperationError(this, queued.Seq, queued.TableName, kind, operation.Item, ex.Response?.StatusCode, raw, value));
                    }
                }
                // The real client's push result also carries a push status alongside its errors;
                // this stub's result holds only the error list.
                var pushResult = new MobileServicePushCompletionResult(errors);
                await Handler.OnPushCompleteAsync(pushResult);
                if (errors.Any(e => !e.Handled))
                {
                    throw new MobileServicePushFailedException(pushResult);
                }
            }
            finally
            {
                pushLock.Release();
            }
        }
    }

    public class MobileServiceSyncHandler
    {
        public virtual Task<JObject> ExecuteTableOperationAsync(IMobileServiceTableOperation operation)
        {
            return operation.ExecuteAsync();
        }

        public virtual Task OnPushCompleteAsync(MobileServicePushCompletionResult result)
        {
            return Task.CompletedTask;
        }
    }

    public interface IMobileServiceTableOperation
    {
        MobileServiceTableOperationKind Kind { get; }

        string TableName { get; }

        JObject Item { get; set; }

        Task<JObject> ExecuteAsync();
    }

    internal class MobileServiceTableOperation : IMobileServiceTableOperation
    {
        readonly MobileServiceClient client;

        internal MobileServiceTableOperation(MobileServiceClient client, string tableName, MobileServiceTableOperationKind kind, JObject item)
        {
            this.client = client;
            TableName = tableName;
            Kind = kind;
            Item = item;
        }

        public MobileServiceTableOperationKind Kind { get; }

        public string TableName { get; }

        public JObject Item { get; set; }

        /// <summary>
        /// Insert is a POST to /tables/{table}; update a PATCH and delete a DELETE of
        /// /tables/{table}/{id}, sent with the item's version so the backend can refuse stale changes.
        /// </summary>
        public async Task<JObject> ExecuteAsync()
        {
            string path = "/tables/" + TableName;
            string id = MobileServiceJson.IdOf(Item);
            string version = (string)Item.GetValue(MobileServiceSystemColumns.Version, StringComparison.OrdinalIgnoreCase);
            string body;
            if (Kind == MobileServiceTableOperationKind.Insert)
            {
                body = await client.SendAsync(HttpMethod.Post, path, Item, null);
            }
            else if (Kind == MobileServiceTableOperationKind.Update)
            {
                body = await client.SendAsync(HttpMethod.Patch, path + "/" + Uri.EscapeDataString(id), Item, version);
            }
            else
            {
                body = await client.SendAsync(HttpMethod.Delete, path + "/" + Uri.EscapeDataString(id), null, version);
            }
            return string.IsNullOrWhiteSpace(body) ? null : MobileServiceJson.Parse(body) as JObject;
        }
    }

    public class MobileServiceTableOperationError
    {
        readonly MobileServiceSyncContext context;
        readonly long seq;

        internal MobileServiceTableOperationError(MobileServiceSyncContext context, long seq, string tableName, MobileServiceTableOperationKind kind, JObject item, HttpStatusCode? status, string rawResult, JObject result)
        {
            this.context = context;
            this.seq = seq;
            TableName = tableName;
            OperationKind = kind;
            Item = item;
            Status = status;
            RawResult = rawResult;
            Result = result;
        }

        public string TableName { get; }

        public MobileServiceTableOperationKind OperationKind { get; }

        public JObject Item { get; }

        public HttpStatusCode? Status { get; }

        public string RawResult { get; }

        /// <summary>
        /// The server's copy of the item, when the server sent one.
        /// </summary>
        public JObject Result { get; }

        public bool Handled { get; set; }

        /// <summary>
        /// Drops the queued operation and keeps the given item (the server's copy) in the local store.
        /// </summary>
        public Task CancelAndUpdateItemAsync(JObject item)
        {
            context.Store.DeleteOperation(seq);
            if (item != null)
            {
                context.Store.Upsert(TableName, item);
                context.Changed(TableName, MobileServiceJson.IdOf(item));
            }
            return Task.CompletedTask;
        }
    }

    public class MobileServicePushCompletionResult
    {
        internal MobileServicePushCompletionResult(List<MobileServiceTableOperationError> errors)
        {
            Errors = errors;
        }

        public List<MobileServiceTableOperationError> Errors { get; }
    }

    public class MobileServicePushFailedException : InvalidOperationException
    {
        public MobileServicePushFailedException(MobileServicePushCompletionResult pushResult)
            : base("Push operation has failed. See the PushResult for details.")
        {
            PushResult = pushResult;
        }

        public MobileServicePushCompletionResult PushResult { get; }
    }

    public interface IMobileServiceSyncTable
    {
        string TableName { get; }

        /// <summary>
        /// Clears the local table and the pull point of queryId. Pending changes of the table make
        /// it fail unless force is set, which drops them. Only the whole-table query ("" or null)
        /// is taken.
        /// </summary>
        Task PurgeAsync(string queryId, string query, bool force, CancellationToken cancellationToken = default);
    }

    public interface IMobileServiceSyncTable<T> : IMobileServiceSyncTable, IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> CreateQuery();

        Task<IEnumerable<T>> ReadAsync(IMobileServiceTableQuery<T> query);

        Task<T> LookupAsync(string id);

        Task InsertAsync(T instance);

        Task UpdateAsync(T instance);

        Task DeleteAsync(T instance);

        Task PullAsync(string queryId, IMobileServiceTableQuery<T> query);

        Task PurgeAsync(IMobileServiceTableQuery<T> query);

        Task PurgeAsync(string queryId, IMobileServiceTableQuery<T> query, CancellationToken cancellationToken);
    }

    internal class MobileServiceSyncTable<T> : IMobileServiceSyncTable<T>
    {
        readonly MobileServiceSyncContext context;

        internal MobileServiceSyncTable(MobileServiceSyncContext context, string tableName)
        {
            this.context = context;
            TableName = tableName;
        }

        public string TableName { get; }

        MobileServiceSQLiteStore Store => context.Store;

        public IMobileServiceTableQuery<T> CreateQuery()
        {
            return new MobileServiceTableQuery<T>(this, new List<Func<IEnumerable<T>, IEnumerable<T>>>());
        }

        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate) => CreateQuery().Where(predicate);

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector) => CreateQuery().OrderBy(keySelector);

        public IMobileServiceTableQuery<T> Skip(int count) => CreateQuery().Skip(count);

        public IMobileServiceTableQuery<T> Take(int count) => CreateQuery().Take(count);

        public Task<List<T>> ToListAsync() => CreateQuery().ToListAsync();

        public Task<IEnumerable<T>> ToEnumerableAsync() => CreateQuery().ToEnumerableAsync();

        public Task<IEnumerable<T>> ReadAsync(IMobileServiceTableQuery<T> query)
        {
            var rows = Store.Read(TableName).Select(json => MobileServiceJson.ToItem<T>(MobileServiceJson.Parse(json)));
            return Task.FromResult<IEnumerable<T>>(((MobileServiceTableQuery<T>)query).Apply(rows).ToList());
        }

        public Task<T> LookupAsync(string id)
        {
            string json = Store.Lookup(TableName, id);
            return Task.FromResult(json == null ? default(T) : MobileServiceJson.ToItem<T>(MobileServiceJson.Parse(json)));
        }

        /// <summary>
        /// An item without an id is given a new Guid id, written back into the instance.
        /// </summary>
        public Task InsertAsync(T instance)
        {
            var item = MobileServiceJson.ToJObject(instance);
            string id = MobileServiceJson.IdOf(item);
            if (string.IsNullOrEmpty(id))
            {
                id = Guid.NewGuid().ToString();
                item[MobileServiceSystemColumns.Id] = id;
                MobileServiceJson.Serializer.Populate(item.CreateReader(), instance);
            }
            return context.WhenNotPushingAsync(() =>
            {
                if (Store.Lookup(TableName, id) != null)
                {
                    throw new InvalidOperationException("An item with id '" + id + "' already exists in table '" + TableName + "'.");
                }
                Store.Upsert(TableName, item);
                context.Enqueue(TableName, id, MobileServiceTableOperationKind.Insert, null);
                context.Changed(TableName, id);
            });
        }

        public Task UpdateAsync(T instance)
        {
            return Change(instance, MobileServiceTableOperationKind.Update);
        }

        public Task DeleteAsync(T instance)
        {
            return Change(instance, MobileServiceTableOperationKind.Delete);
        }

        /// <summary>
        /// Writes (or deletes) the row and queues the change; a queued delete keeps the item, since
        /// the row is gone by push time.
        /// </summary>
        Task Change(T instance, MobileServiceTableOperationKind kind)
        {
            var item = MobileServiceJson.ToJObject(instance);
            string id = MobileServiceJson.IdOf(item);
            bool delete = kind == MobileServiceTableOperationKind.Delete;
            return context.WhenNotPushingAsync(() =>
            {
                if (delete)
                {
                    Store.Delete(TableName, id);
                }
                else
                {
                    Store.Upsert(TableName, item);
                }
                context.Enqueue(TableName, id, kind, delete ? item : null);
                context.Changed(TableName, id);
            });
        }

        string PullPointKey(string queryId)
        {
            return "deltaToken|" + TableName + "|" + queryId;
        }

        /// <summary>
        /// Pushes first when the table has pending changes, then GETs the table's rows (with a
        /// query id, only those updated since that query's last pull, deleted ones included) and
        /// keeps those the query selects; rows the backend marks deleted leave the local store. A
        /// row changed locally since the push keeps its change, which the next push sends.
        /// </summary>
        public async Task PullAsync(string queryId, IMobileServiceTableQuery<T> query)
        {
            if (Store.ReadOperations(TableName).Count > 0)
            {
                await context.PushAsync();
            }
            string pointKey = PullPointKey(queryId);
            string since = queryId == null ? null : Store.GetConfig(pointKey);
            string path = "/tables/" + TableName + "?__includeDeleted=true" + (since == null ? string.Empty : "&updatedAt=" + Uri.EscapeDataString(since));
            // The real client sends the query to the backend as an OData filter and reads the rows
            // in pages. This stub fetches the table in one GET and applies the query to the rows
            // here, so rows the query skips are fetched and then dropped.
            var rows = (JArray)MobileServiceJson.Parse(await context.Client.SendAsync(HttpMethod.Get, path, null, null));
            var selection = (MobileServiceTableQuery<T>)(query ?? CreateQuery());
            DateTimeOffset? latest = null;
            await context.WhenNotPushingAsync(() =>
            {
                var queuedIds = new HashSet<string>(Store.ReadOperations(TableName).Select(o => o.ItemId));
                foreach (JObject row in rows)
                {
                    string id = MobileServiceJson.IdOf(row);
                    var updatedAt = (DateTimeOffset?)row[MobileServiceSystemColumns.UpdatedAt];
                    if (updatedAt != null && (latest == null || updatedAt > latest))
                    {
                        latest = updatedAt;
                    }
                    if (queuedIds.Contains(id))
                    {
                        continue;
                    }
                    if ((bool?)row[MobileServiceSystemColumns.Deleted] == true)
                    {
                        Store.Delete(TableName, id);
                    }
                    else if (selection.Apply(new[] { MobileServiceJson.ToItem<T>(row) }).Any())
                    {
                        Store.Upsert(TableName, row);
                    }
                    else
                    {
                        continue;
                    }
                    context.Changed(TableName, id);
                }
            });
            if (queryId != null && latest != null)
            {
                Store.SetConfig(pointKey, latest.Value.ToString("o"));
            }
        }

        /// <summary>
        /// The cancellation token is ignored here, while the real client can cancel a purge through
        /// it.
        /// </summary>
        public Task PurgeAsync(string queryId, string query, bool force, CancellationToken cancellationToken = default)
        {
            return Purge(queryId, null, force);
        }

        public Task PurgeAsync(IMobileServiceTableQuery<T> query)
        {
            return Purge(null, query, false);
        }

        /// <summary>
        /// The token is dropped here as well, and this overload never forces the purge, so any
        /// pending operation of the table makes it throw.
        /// </summary>
        public Task PurgeAsync(string queryId, IMobileServiceTableQuery<T> query, CancellationToken cancellationToken)
        {
            return Purge(queryId, query, false);
        }

        Task Purge(string queryId, IMobileServiceTableQuery<T> query, bool force)
        {
            if (Store.ReadOperations(TableName).Count > 0)
            {
                if (!force)
                {
                    throw new InvalidOperationException("The table cannot be purged because it has pending operations.");
                }
                Store.DeleteOperations(TableName);
            }
            if (!string.IsNullOrEmpty(queryId))
            {
                Store.SetConfig(PullPointKey(queryId), null);
            }
            var selection = (MobileServiceTableQuery<T>)(query ?? CreateQuery());
            foreach (var json in Store.Read(TableName))
            {
                var row = MobileServiceJson.Parse(json);
                if (selection.Apply(new[] { MobileServiceJson.ToItem<T>(row) }).Any())
                {
                    Store.Delete(TableName, MobileServiceJson.IdOf((JObject)row));
                }
            }
            return Task.CompletedTask;
        }
    }
}
