using System.Collections.Generic;
using System.Linq;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Models;
using Syncfusion.Data;
using Syncfusion.SfDataGrid.XForms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    [Collection("Forms platform")]
    public class BullListTests
    {
        [Fact]
        public void PriceColumnSortsByThePriceNotItsText()
        {
            // As text "$1,200" < "$15,000" < "$900"; by price the order is 900, 1200, 15000.
            var rows = new List<BullListDisplayModel>
            {
                new BullListDisplayModel { ShortName = "B", RetailPrice = 1200 },
                new BullListDisplayModel { ShortName = "C", RetailPrice = 15000 },
                new BullListDisplayModel { ShortName = "A", RetailPrice = 900 },
            };
            var grid = new SfDataGrid { ItemsSource = rows };
            grid.SortComparers.Add(new SortComparer { PropertyName = "FormattedRetailPrice", Comparer = new PriceComparer() });

            grid.SortColumnDescriptions.Add(new SortColumnDescription { ColumnName = "FormattedRetailPrice", SortDirection = ListSortDirection.Ascending });
            Assert.Equal(new[] { "A", "B", "C" }, grid.View.Records.Select(r => ((BullListDisplayModel)r.Data).ShortName));

            grid.SortColumnDescriptions[0] = new SortColumnDescription { ColumnName = "FormattedRetailPrice", SortDirection = ListSortDirection.Descending };
            Assert.Equal(new[] { "C", "B", "A" }, grid.View.Records.Select(r => ((BullListDisplayModel)r.Data).ShortName));
        }
    }
}
