// Stand-in for the vendor data layer (Syncfusion.Data): sort direction and the comparer
// interface the app's sort comparers implement, and the summary kinds the bull list names.
namespace Syncfusion.Data
{
    public enum ListSortDirection
    {
        Ascending,
        Descending
    }

    /// <summary>A comparer that is told the direction it sorts in, so it can flip its own results.</summary>
    public interface ISortDirection
    {
        ListSortDirection SortDirection { get; set; }
    }

    public enum SummaryType
    {
        CountAggregate,
        DoubleAggregate,
        Int32Aggregate,
        CustomAggregate
    }
}

namespace Syncfusion.Data.Extensions
{
    // The app imports this namespace; it calls nothing from it.
    internal static class NamespaceMarker
    {
    }
}
