using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Base of models bound to the UI: raises PropertyChanged. It adds no public property, so
    /// SQLite-net maps none from it.
    /// </summary>
    public class ObservableModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
