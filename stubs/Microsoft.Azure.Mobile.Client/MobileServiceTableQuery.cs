// Stands in for the Microsoft.Azure.Mobile.Client package's table queries (namespaces
// Microsoft.WindowsAzure.MobileServices and .Query): the LINQ the app builds over a sync table,
// run over the rows read from the local SQLite store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.WindowsAzure.MobileServices.Sync;

namespace Microsoft.WindowsAzure.MobileServices
{
    public interface IMobileServiceTableQuery<T>
    {
        IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate);

        IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector);

        IMobileServiceTableQuery<T> Skip(int count);

        IMobileServiceTableQuery<T> Take(int count);

        Task<List<T>> ToListAsync();

        Task<IEnumerable<T>> ToEnumerableAsync();
    }

    internal class MobileServiceTableQuery<T> : IMobileServiceTableQuery<T>
    {
        readonly MobileServiceSyncTable<T> table;
        readonly List<Func<IEnumerable<T>, IEnumerable<T>>> steps;

        internal MobileServiceTableQuery(MobileServiceSyncTable<T> table, List<Func<IEnumerable<T>, IEnumerable<T>>> steps)
        {
            this.table = table;
            this.steps = steps;
        }

        IMobileServiceTableQuery<T> With(Func<IEnumerable<T>, IEnumerable<T>> step)
        {
            return new MobileServiceTableQuery<T>(table, new List<Func<IEnumerable<T>, IEnumerable<T>>>(steps) { step });
        }

        /// <summary>
        /// As in SQL, a row whose compared column is null, or a comparison with a null value, does
        /// not match (instead of throwing).
        /// </summary>
        public IMobileServiceTableQuery<T> Where(Expression<Func<T, bool>> predicate)
        {
            var test = predicate.Compile();
            return With(rows => rows.Where(row =>
            {
                try
                {
                    return test(row);
                }
                catch (Exception e) when (e is NullReferenceException || e is ArgumentNullException)
                {
                    return false;
                }
            }));
        }

        public IMobileServiceTableQuery<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
        {
            var key = keySelector.Compile();
            return With(rows => rows.OrderBy(key));
        }

        public IMobileServiceTableQuery<T> Skip(int count)
        {
            return With(rows => rows.Skip(count));
        }

        public IMobileServiceTableQuery<T> Take(int count)
        {
            return With(rows => rows.Take(count));
        }

        internal IEnumerable<T> Apply(IEnumerable<T> rows)
        {
            foreach (var step in steps)
            {
                rows = step(rows);
            }
            return rows;
        }

        public async Task<List<T>> ToListAsync()
        {
            return (await table.ReadAsync(this)).ToList();
        }

        public async Task<IEnumerable<T>> ToEnumerableAsync()
        {
            return await table.ReadAsync(this);
        }
    }
}

namespace Microsoft.WindowsAzure.MobileServices.Query
{
    /// <summary>
    /// A query on a store table by name; the app uses it for whole tables.
    /// </summary>
    public class MobileServiceTableQueryDescription
    {
        public MobileServiceTableQueryDescription(string tableName)
        {
            TableName = tableName;
        }

        public string TableName { get; }
    }
}
