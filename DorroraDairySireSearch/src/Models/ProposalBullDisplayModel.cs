using System;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One bull on a proposal's price list: the bull's names and list prices, and the price, units
    /// and semen type the user sets (kept with the saved proposal through ProposalBull).
    /// </summary>
    public class ProposalBullDisplayModel : ObservableModel
    {
        private decimal? price;
        private decimal? units;
        private SemenTypes semenType;

        public DocumentExportBull ProposalBull { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public string NAABCode { get; set; }
        public string AvailabilityStatus { get; set; }
        public double? RetailPrice { get; set; }
        public double? RetailPrice501 { get; set; }
        public double? RetailPrice601 { get; set; }

        /// <summary>
        /// A new row follows list prices and discounts until the user types a price of their own.
        /// </summary>
        public bool ShouldAdjustPrice { get; set; } = true;

        public SemenTypes SemenType
        {
            get => semenType;
            set
            {
                semenType = value;
                OnPropertyChanged();
            }
        }

        public decimal? Price
        {
            get => price;
            set
            {
                price = value;
                OnPropertyChanged();
            }
        }

        public decimal? Units
        {
            get => units;
            set
            {
                units = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Lets the pricing page refresh a row after changing its price from outside.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }
    }
}
