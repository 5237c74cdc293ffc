using System.Windows.Input;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// One range slider row of a trait filter page. The selected ends go through the filter
    /// item's checks, so the row and the item always hold the same range.
    /// </summary>
    public class MinMaxFilterViewModel : BaseViewModel
    {
        private double minSelectedItem;
        private double maxSelectedItem;

        /// <param name="decimalPlaces">How many decimals the trait is shown and stepped with.</param>
        public MinMaxFilterViewModel(BullTraitMinMax minMax, SelectMinMaxFilterItem filter, double minSelectedItem, double maxSelectedItem, int decimalPlaces = 0)
        {
            MinMax = minMax;
            Filter = filter;
            DecimalPlaces = decimalPlaces;
            this.minSelectedItem = minSelectedItem;
            this.maxSelectedItem = maxSelectedItem;
            OnResetSelectMinMaxFilterClickedCommand = new Command(OnResetSelectMinMaxFilterClicked);
        }

        public BullTraitMinMax MinMax { get; private set; }
        public SelectMinMaxFilterItem Filter { get; private set; }
        public int DecimalPlaces { get; private set; }

        public double MinSelectedItem
        {
            get
            {
                return minSelectedItem;
            }
            set
            {
                minSelectedItem = Filter?.CheckAndSetFilterReturnSelectedMinValue(value) ?? value;
                OnPropertyChanged(nameof(MinSelectedItem));
                OnPropertyChanged(nameof(IsRemoveVisible));
            }
        }

        public double MaxSelectedItem
        {
            get
            {
                return maxSelectedItem;
            }
            set
            {
                maxSelectedItem = Filter?.CheckAndSetFilterReturnSelectedMaxValue(value) ?? value;
                OnPropertyChanged(nameof(MaxSelectedItem));
                OnPropertyChanged(nameof(IsRemoveVisible));
            }
        }

        public bool IsRemoveVisible
        {
            get { return Filter?.IsFilterActive == true; }
        }

        public ICommand OnResetSelectMinMaxFilterClickedCommand { get; private set; }

        /// <summary>
        /// Puts both ends back at the trait's limits, the max first so the min is not held below
        /// a stale max.
        /// </summary>
        public void OnResetSelectMinMaxFilterClicked(object selectedItem)
        {
            MaxSelectedItem = MinMax.MaxValue;
            MinSelectedItem = MinMax.MinValue;
        }
    }
}
