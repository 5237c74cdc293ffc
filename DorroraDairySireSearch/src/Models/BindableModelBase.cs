using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Base of stored models bound to the UI: the ModelBase row fields (Id, UpdatedAt, CreatedAt,
    /// Version) plus PropertyChanged.
    /// </summary>
    public class BindableModelBase : ModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
