using System.ComponentModel;

namespace Dorrora.DairySireSearch.Models.Filters
{
    /// <summary>
    /// One tickable option of a SelectMultipleFilterItem. IsSelected raises PropertyChanged so a
    /// bound check box follows a reset made in code.
    /// </summary>
    public class MultipleSelectionItem : INotifyPropertyChanged
    {
        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text { get; set; }

        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                isSelected = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsSelected)));
            }
        }
    }
}
