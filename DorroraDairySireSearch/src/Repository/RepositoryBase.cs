using Microsoft.WindowsAzure.MobileServices;
using Microsoft.WindowsAzure.MobileServices.Sync;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Services;
using System.Collections.Generic;
using System;

namespace Dorrora.DairySireSearch.Repository
{
    /// <summary>
    /// Base repository over an offline sync table; Table is created lazily on first use.
    /// </summary>
    public class RepositoryBase<T> where T : ModelBase, new()
    {
        public IMobileServiceSyncTable<T> Table { get; set; }

        public RepositoryBase()
        {
        }

        /// <summary>
        /// Every public member calls this first, because Table is null until the sync service is
        /// initialised.
        /// </summary>
        public async Task EnsureSyncServiceIsReady()
        {
            try
            {
                // Create the Sync Table, this will make all future Query's be replicated/sent to the database
                if (Table == null)
                {
                    await AppSyncService.Instance.InitializeAsync();
                    Table = AppSyncService.Client.GetSyncTable<T>();
                }
            }
            catch (System.Exception e)
            {
                e.GetBaseException();
                // Rethrows the original exception; GetBaseException has no effect on it.
                throw;
            }
        }

        public virtual async Task Save(T model)
        {
            try
            {
                await EnsureSyncServiceIsReady();
                // If sync table already contains model then update it otherwise insert.

                var foundModel = await Table.LookupAsync(model.Id);
                if (foundModel != null)
                {
                    await Table.UpdateAsync(model);
                }
                else
                {
                    await Table.InsertAsync(model);
                }
            }
            catch (System.Exception ex)
            {
                ex.GetBaseException();
                throw;
            }
        }

        public virtual async Task<T> Fetch(string id)
        {
            try
            {
                await EnsureSyncServiceIsReady();
                // Query for 'first' record that matches Id
                var data = await Table.Where(c => c.Id == id).ToEnumerableAsync();
                // Returns null when no record matches the id.
                return data.FirstOrDefault();
            }
            catch (Exception ex)
            {
                // Log exception, but don't stop the app
                Logger.Log(ex, false);
            }
            // On a query failure a blank new T is returned instead of null, so callers cannot tell
            // it from a real record by null checks.
            T foundData = new T();

            // Return unsaved model if we reach this point
            return foundData;
        }

        public virtual async Task<List<T>> FetchAll()
        {
            // Get results from replicated table, if Table.PulLAsync has not been called then nothing will be returned from Table
            await EnsureSyncServiceIsReady();

            var dataList = await Table.ToListAsync();
            return dataList;
        }

        public async Task<ICollection<T>> FetchAllWithPaging(int start, int count)
        {
            // Get results from replicated table, if Table.PulLAsync has not been called then nothing will be returned from Table
            await EnsureSyncServiceIsReady();

            // Skips start records then takes count, for example start 20 and count 10 returns the
            // 21st to 30th records.
            return await Table.Skip(start).Take(count).ToListAsync();
        }

        public virtual async Task<List<T>> FetchAll(IMobileServiceTableQuery<T> query)
        {
            await EnsureSyncServiceIsReady();
            var data = await Table.ReadAsync(query);
            List<T> dataList = data.ToList();
            return dataList;
        }

        /// <summary>
        /// Purges only the records that match the specified query.
        /// </summary>
        /// <param name="query">Query.</param>
        public virtual async Task PurgeSpecific(IMobileServiceTableQuery<T> query)
        {
            await EnsureSyncServiceIsReady();
            await Table.PurgeAsync(query);
        }

        public virtual async Task Delete(T model)
        {
            await EnsureSyncServiceIsReady();
            await Table.DeleteAsync(model);
        }

        public virtual async Task ForcePurgeAll(string syncQueryId)
        {
            await EnsureSyncServiceIsReady();
            // Force purge also discards pending local changes for the table rather than failing
            // when some exist.
            await Table.PurgeAsync(syncQueryId, null, true, System.Threading.CancellationToken.None);
        }

        public virtual async Task PurgeAll(string syncQueryId)
        {
            await EnsureSyncServiceIsReady();
            // Passing syncQueryId also clears the stored incremental-sync point for that query, so
            // the next pull starts over.
            await Table.PurgeAsync(syncQueryId, Table.CreateQuery(), System.Threading.CancellationToken.None);
        }

        public virtual async Task PurgeAll()
        {
            await EnsureSyncServiceIsReady();
            await Table.PurgeAsync(Table.CreateQuery());
        }
    }
}
