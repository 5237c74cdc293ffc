// Stand-in for the vendor list data source (Syncfusion.DataSource): the items a list shows, in
// the order it shows them.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Syncfusion.SfListView.XForms")]

namespace Syncfusion.DataSource
{
    public class DataSource
    {
        readonly List<object> displayItems = new List<object>();

        public IList<object> DisplayItems => displayItems;

        /// <summary>Takes the items from the source again (a list keeps no sort or grouping here).</summary>
        internal void Refresh(IEnumerable source)
        {
            displayItems.Clear();
            if (source == null)
                return;
            foreach (var item in source)
                displayItems.Add(item);
        }
    }
}

namespace Syncfusion.DataSource.Extensions
{
    // The app imports this namespace; it calls nothing from it.
    internal static class NamespaceMarker
    {
    }
}
