/*
 * Read-only, covariant collection with indexed access, a count and change notifications.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Skyline.Forms
{
    public interface IObservableReadOnlyCollection<out T> : IEnumerable<T>, INotifyCollectionChanged
    {
        T this[int i]
        {
            get;
        }

        int Count
        {
            get;
        }
    }
}
