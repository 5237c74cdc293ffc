/*
 * Holds the general-details rows shared by every breed's tab and the three price rows. The price
 * rows are derived only when SelectedBull is set. Breed subclasses fill the other rows through
 * SetGeneralAttributes. Each property setter raises its change notification even when the value is
 * unchanged.
 */
using System.Globalization;
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Base of the general attributes tab view models: the rows every breed shows (prices, date
    /// of birth, company, caseins, polled). The three price rows show only to Dorrora employees
    /// and distributors, and each only when the bull has that price.
    /// </summary>
    public abstract class BaseGeneralAttributesViewModel : BaseBullViewModel
    {
        private string polled;
        private string dateOfBirth;
        private string company;
        private string betaCasein;
        private string kappaCasein;
        private string retailPriceString;
        private string priceString501;
        private string priceString601;
        /// <summary>
        /// The price rows start hidden and stay hidden until a bull is assigned.
        /// </summary>
        private bool retailPriceStringIsVisible = false;
        private bool priceString501IsVisible = false;
        private bool priceString601IsVisible = false;

        /// <summary>
        /// This is read from settings on each access, but the visibility flags use it only when
        /// SelectedBull is set. A later change of role shows up only after the bull is set again.
        /// </summary>
        public bool IsShowingPrices
        {
            get { return SettingsHelper.IsEitherADorroraEmployeeOrDistributor(); }
        }

        /// <summary>
        /// Setting the bull also fills the price rows from its prices for the selected marketing
        /// list.
        /// </summary>
        public override Models.Bull SelectedBull
        {
            get { return base.SelectedBull; }
            set
            {
                // The base setter runs first and raises SelectedBull, and then the six price
                // properties are derived from the same value. A null bull gives three empty
                // strings and three hidden rows. A bull with RetailPrice 1234.5 but no
                // RetailPrice501 shows only the retail row, and only to employees or distributors.
                base.SelectedBull = value;
                RetailPriceString = FormatPrice(value?.RetailPrice);
                PriceString501 = FormatPrice(value?.RetailPrice501);
                PriceString601 = FormatPrice(value?.RetailPrice601);
                RetailPriceStringIsVisible = IsShowingPrices && value?.RetailPrice != null;
                PriceString501IsVisible = IsShowingPrices && value?.RetailPrice501 != null;
                PriceString601IsVisible = IsShowingPrices && value?.RetailPrice601 != null;
            }
        }

        /// <summary>
        /// This formats a price as en-US currency with two decimals whatever the device culture, so
        /// 1234.5 becomes "$1,234.50". A null price gives an empty string rather than a zero
        /// amount.
        /// </summary>
        private static string FormatPrice(double? price)
        {
            return price == null ? string.Empty : string.Format(CultureInfo.CreateSpecificCulture("en-US"), "{0:C2}", price);
        }

        public string Polled
        {
            get { return polled; }
            set
            {
                polled = value;
                OnPropertyChanged("Polled");
            }
        }

        public string DateOfBirth
        {
            get { return dateOfBirth; }
            set
            {
                dateOfBirth = value;
                OnPropertyChanged("DateOfBirth");
            }
        }

        public string Company
        {
            get { return company; }
            set
            {
                company = value;
                OnPropertyChanged("Company");
            }
        }

        public string BetaCasein
        {
            get { return betaCasein; }
            set
            {
                betaCasein = value;
                OnPropertyChanged("BetaCasein");
            }
        }

        public string KappaCasein
        {
            get { return kappaCasein; }
            set
            {
                kappaCasein = value;
                OnPropertyChanged("KappaCasein");
            }
        }

        public string RetailPriceString
        {
            get { return retailPriceString; }
            set
            {
                retailPriceString = value;
                OnPropertyChanged("RetailPriceString");
            }
        }

        public string PriceString501
        {
            get { return priceString501; }
            set
            {
                priceString501 = value;
                OnPropertyChanged("PriceString501");
            }
        }

        public string PriceString601
        {
            get { return priceString601; }
            set
            {
                priceString601 = value;
                OnPropertyChanged("PriceString601");
            }
        }

        public bool RetailPriceStringIsVisible
        {
            get { return retailPriceStringIsVisible; }
            set
            {
                retailPriceStringIsVisible = value;
                OnPropertyChanged("RetailPriceStringIsVisible");
            }
        }

        public bool PriceString501IsVisible
        {
            get { return priceString501IsVisible; }
            set
            {
                priceString501IsVisible = value;
                OnPropertyChanged("PriceString501IsVisible");
            }
        }

        public bool PriceString601IsVisible
        {
            get { return priceString601IsVisible; }
            set
            {
                priceString601IsVisible = value;
                OnPropertyChanged("PriceString601IsVisible");
            }
        }

        /// <summary>
        /// Each breed subclass fills the breed-specific rows from the bull here.
        /// </summary>
        public abstract void SetGeneralAttributes(Models.Bull bull);
    }
}
