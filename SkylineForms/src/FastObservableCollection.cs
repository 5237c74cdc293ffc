using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Skyline.Forms
{
    /// <summary>
    /// An ObservableCollection that takes a range of items with a single Reset notification, so a
    /// bound list redraws once instead of once per item.
    /// </summary>
    public class FastObservableCollection<T> : ObservableCollection<T>
    {
        public FastObservableCollection()
        {
        }

        public FastObservableCollection(IEnumerable<T> collection) : base(collection)
        {
        }

        /// <summary>
        /// Appends the items; with clearFirst the current items are dropped before, so the range
        /// replaces them. Either way one Reset is raised.
        /// </summary>
        public void AddItems(IEnumerable<T> items, bool clearFirst = false)
        {
            CheckReentrancy();
            if (clearFirst)
            {
                Items.Clear();
            }
            foreach (var item in items)
            {
                Items.Add(item);
            }
            OnPropertyChanged(new PropertyChangedEventArgs("Count"));
            OnPropertyChanged(new PropertyChangedEventArgs("Item[]"));
            OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }
    }
}
