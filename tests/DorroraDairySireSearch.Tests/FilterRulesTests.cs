/*
 * Tests the filter models alone, without the host. It covers a min-max slider row that keeps its
 * minimum at or below its maximum and writes through to its filter item, and how new trait limits
 * move a range. It also covers when a single-choice filter counts as active.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    public class FilterRulesTests
    {
        [Fact]
        public void SliderMinAboveTheMaxIsHeldAtTheMaxAndOnlyANarrowedRangeFilters()
        {
            var tpi = new SelectMinMaxFilterItem { Name = "TPI", MinimumDoubleValue = 2000, MaximumDoubleValue = 3000, SelectedMinItem = 2000, SelectedMaxItem = 3000 };
            var row = new MinMaxFilterViewModel(new BullTraitMinMax("TPI", 2000, 3000), tpi, 2000, 3000);

            // Order matters: the maximum is lowered to 2500 first, so the minimum of 2800 exceeds
            // it and is held at 2500. The row writes that value into the filter item.
            row.MaxSelectedItem = 2500;
            row.MinSelectedItem = 2800;

            Assert.Equal(2500, row.MinSelectedItem);
            Assert.Equal(2500, tpi.SelectedMinItem);
            Assert.True(tpi.IsFilterActive && tpi.ShouldFilter);

            // Reset restores the full 2000 to 3000 range, and with nothing narrowed the item
            // neither reports active nor filters.
            row.OnResetSelectMinMaxFilterClicked(null);

            Assert.Equal(2000, tpi.SelectedMinItem);
            Assert.Equal(3000, tpi.SelectedMaxItem);
            Assert.False(tpi.IsFilterActive || tpi.ShouldFilter);
        }

        [Fact]
        public void NewBullLimitsMoveAnUntouchedRangeButKeepANarrowedOne()
        {
            var untouched = new SelectMinMaxFilterItem { MinimumDoubleValue = 0, MaximumDoubleValue = 10, SelectedMinItem = 0, SelectedMaxItem = 10 };
            var narrowed = new SelectMinMaxFilterItem { MinimumDoubleValue = 0, MaximumDoubleValue = 10, SelectedMinItem = 0, SelectedMaxItem = 10 };
            // Raising the minimum to 4 marks this range as narrowed, so UpdateMinMax keeps its
            // selection, even the 10 above the new maximum of 8. The untouched range follows the
            // new limits to 2 and 8.
            narrowed.CheckAndSetFilterReturnSelectedMinValue(4);

            untouched.UpdateMinMax(2, 8);
            narrowed.UpdateMinMax(2, 8);

            Assert.Equal((2d, 8d), (untouched.SelectedMinItem, untouched.SelectedMaxItem));
            Assert.Equal((4d, 10d), (narrowed.SelectedMinItem, narrowed.SelectedMaxItem));
        }

        [Fact]
        public void AKeepAllChoiceLeavesASelectOneFilterInactive()
        {
            var polled = new SelectOneFilterItem { Name = "PolledNotPolled" };
            polled.SelectionItems.Add(new SelectionItem { DisplayText = "Polled" });
            polled.SelectionItems.Add(new SelectionItem { DisplayText = "Both" });

            polled.SelectedItem = polled.SelectionItems[0];
            Assert.True(polled.IsFilterActive);

            polled.SelectedItem = polled.SelectionItems[1];
            Assert.False(polled.IsFilterActive);
        }
    }
}
