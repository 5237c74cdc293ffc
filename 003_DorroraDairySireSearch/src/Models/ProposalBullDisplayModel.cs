using System.ComponentModel;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// One row of the proposal price list: the bull, its list prices and the semen type, units
    /// and price chosen for it.
    /// </summary>
    public class ProposalBullDisplayModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DocumentExportBull ProposalBull { get; set; }
        public string ShortName { get; set; }
        public string LongName { get; set; }
        public string NAABCode { get; set; }
        public string AvailabilityStatus { get; set; }
        public SemenTypes SemenType { get; set; }
        public double? RetailPrice { get; set; }
        public double? RetailPrice501 { get; set; }
        public double? RetailPrice601 { get; set; }
        public decimal? Price { get; set; }
        public decimal? Units { get; set; }
        public bool ShouldAdjustPrice { get; set; }

        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
