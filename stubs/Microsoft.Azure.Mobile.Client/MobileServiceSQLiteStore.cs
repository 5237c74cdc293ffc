// Stands in for the Microsoft.Azure.Mobile.Client.SQLiteStore package (namespace
// Microsoft.WindowsAzure.MobileServices.SQLiteStore): the local store of the offline sync tables,
// kept through sqlite-net in the SQLite file the app names. Each defined table holds one row per
// item (its id and its JSON); the queued operations and the incremental pull points have tables
// of their own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Query;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SQLite;

namespace Microsoft.WindowsAzure.MobileServices.SQLiteStore
{
    public class MobileServiceSQLiteStore
    {
        readonly SQLiteConnection connection;
        readonly HashSet<string> tables = new HashSet<string>();

        public MobileServiceSQLiteStore(string fileName)
        {
            connection = new SQLiteConnection(fileName);
            connection.Execute("CREATE TABLE IF NOT EXISTS __operations (Seq INTEGER PRIMARY KEY AUTOINCREMENT, TableName TEXT, ItemId TEXT, Kind INTEGER, Item TEXT)");
            connection.Execute("CREATE TABLE IF NOT EXISTS __config (Id TEXT PRIMARY KEY, Value TEXT)");
        }

        public void DefineTable<T>()
        {
            string tableName = typeof(T).Name;
            lock (connection)
            {
                connection.Execute("CREATE TABLE IF NOT EXISTS \"" + tableName + "\" (Id TEXT PRIMARY KEY, Json TEXT)");
                tables.Add(tableName);
            }
        }

        public Task<JToken> ReadAsync(MobileServiceTableQueryDescription query)
        {
            // Every row of the table is returned as it is stored; the query's filter, ordering,
            // paging and selected fields are ignored here, whereas the library applies them.
            return Task.FromResult<JToken>(new JArray(Read(query.TableName).Select(MobileServiceJson.Parse)));
        }

        public Task DeleteAsync(MobileServiceTableQueryDescription query)
        {
            lock (connection)
            {
                // Clears the whole table whatever the query's filter, where the library deletes
                // only the matching rows.
                connection.Execute("DELETE FROM " + Name(query.TableName));
            }
            return Task.CompletedTask;
        }

        public Task UpsertAsync(string tableName, IEnumerable<JObject> items, bool ignoreMissingColumns)
        {
            foreach (var item in items)
            {
                Upsert(tableName, item);
            }
            return Task.CompletedTask;
        }

        string Name(string tableName)
        {
            if (!tables.Contains(tableName))
            {
                throw new InvalidOperationException("Table '" + tableName + "' is not defined.");
            }
            return "\"" + tableName + "\"";
        }

        internal List<string> Read(string tableName)
        {
            lock (connection)
            {
                return connection.QueryScalars<string>("SELECT Json FROM " + Name(tableName));
            }
        }

        internal string Lookup(string tableName, string id)
        {
            lock (connection)
            {
                return connection.QueryScalars<string>("SELECT Json FROM " + Name(tableName) + " WHERE Id = ?", id).FirstOrDefault();
            }
        }

        internal void Upsert(string tableName, JObject item)
        {
            string id = MobileServiceJson.IdOf(item);
            lock (connection)
            {
                // Replaces the stored item whole, so fields missing from the new item are lost;
                // the library updates only the columns the item carries.
                connection.Execute("INSERT OR REPLACE INTO " + Name(tableName) + " (Id, Json) VALUES (?, ?)", id, item.ToString(Formatting.None));
            }
        }

        internal void Delete(string tableName, string id)
        {
            lock (connection)
            {
                connection.Execute("DELETE FROM " + Name(tableName) + " WHERE Id = ?", id);
            }
        }

        internal List<OperationRow> ReadOperations(string tableName = null)
        {
            lock (connection)
            {
                return connection.Query<OperationRow>("SELECT * FROM __operations WHERE ? IS NULL OR TableName = ? ORDER BY Seq", tableName, tableName);
            }
        }

        internal void AddOperation(string tableName, string itemId, int kind, string item)
        {
            lock (connection)
            {
                connection.Execute("INSERT INTO __operations (TableName, ItemId, Kind, Item) VALUES (?, ?, ?, ?)", tableName, itemId, kind, item);
            }
        }

        internal void UpdateOperation(long seq, int kind, string item)
        {
            lock (connection)
            {
                connection.Execute("UPDATE __operations SET Kind = ?, Item = ? WHERE Seq = ?", kind, item, seq);
            }
        }

        internal void DeleteOperation(long seq)
        {
            lock (connection)
            {
                connection.Execute("DELETE FROM __operations WHERE Seq = ?", seq);
            }
        }

        internal void DeleteOperations(string tableName)
        {
            lock (connection)
            {
                connection.Execute("DELETE FROM __operations WHERE TableName = ?", tableName);
            }
        }

        internal string GetConfig(string key)
        {
            lock (connection)
            {
                return connection.QueryScalars<string>("SELECT Value FROM __config WHERE Id = ?", key).FirstOrDefault();
            }
        }

        internal void SetConfig(string key, string value)
        {
            lock (connection)
            {
                if (value == null)
                {
                    connection.Execute("DELETE FROM __config WHERE Id = ?", key);
                }
                else
                {
                    connection.Execute("INSERT OR REPLACE INTO __config (Id, Value) VALUES (?, ?)", key, value);
                }
            }
        }

        internal class OperationRow
        {
            public long Seq { get; set; }

            public string TableName { get; set; }

            public string ItemId { get; set; }

            public int Kind { get; set; }

            public string Item { get; set; }
        }
    }
}
