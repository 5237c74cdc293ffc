namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// A range filter on one trait. MinimumDoubleValue and MaximumDoubleValue are the limits the
    /// bulls span; SelectedMinItem and SelectedMaxItem are the chosen range, both ends included.
    /// </summary>
    public class SelectMinMaxFilterItem : FilterItem
    {
        public double MinimumDoubleValue { get; set; }
        public double MaximumDoubleValue { get; set; }
        public double SelectedMinItem { get; set; }
        public double SelectedMaxItem { get; set; }

        /// <summary>
        /// The ends as last set through the checks below, i.e. by the user's slider, apart from
        /// what code assigns to the selection directly.
        /// </summary>
        public double UserMinValue { get; set; }
        public double UserMaxValue { get; set; }

        /// <summary>
        /// Stores a new lower end and returns what was stored: the lower end cannot pass the
        /// selected upper end, so a min above the max is held at the max. Set the max first when
        /// both change.
        /// </summary>
        public double CheckAndSetFilterReturnSelectedMinValue(double value)
        {
            SelectedMinItem = value > SelectedMaxItem ? SelectedMaxItem : value;
            UserMinValue = SelectedMinItem;
            CheckFilterActive();
            return SelectedMinItem;
        }

        /// <summary>
        /// Stores a new upper end and returns what was stored: the upper end cannot drop below the
        /// selected lower end.
        /// </summary>
        public double CheckAndSetFilterReturnSelectedMaxValue(double value)
        {
            SelectedMaxItem = value < SelectedMinItem ? SelectedMinItem : value;
            UserMaxValue = SelectedMaxItem;
            CheckFilterActive();
            return SelectedMaxItem;
        }

        /// <summary>
        /// Takes the limits of the current bulls. A range the user has not narrowed follows the new
        /// limits; a narrowed range keeps its selection.
        /// </summary>
        public void UpdateMinMax(double minValue, double maxValue)
        {
            if (!IsFilterActive)
            {
                SelectedMinItem = minValue;
                SelectedMaxItem = maxValue;
            }

            MinimumDoubleValue = minValue;
            MaximumDoubleValue = maxValue;
        }

        /// <summary>
        /// The item filters only while its range is narrower than the limits.
        /// </summary>
        private void CheckFilterActive()
        {
            IsFilterActive = SelectedMinItem > MinimumDoubleValue || SelectedMaxItem < MaximumDoubleValue;
            ShouldFilter = IsFilterActive;
        }
    }
}
