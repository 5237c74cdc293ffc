using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    /// <summary>
    /// View model for the page that ticks the options of one SelectMultipleFilterItem (companies,
    /// casein variants). The options are the item's own, so a tick changes the filter at once and
    /// the page that opened this one reads it on return.
    /// </summary>
    public class SelectMultipleFilterViewModel : BasePageViewModel
    {
        private SelectMultipleFilterItem filterItem;

        public SelectMultipleFilterViewModel()
        {
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            OnDoneClickedCommand = new Command((selectedItem) => OnBackClicked(null));
        }

        public ICommand OnBackClickedCommand { get; set; }
        public ICommand OnDoneClickedCommand { get; private set; }

        public SelectMultipleFilterItem FilterItem
        {
            get
            {
                return filterItem;
            }
            set
            {
                filterItem = value;
                OnPropertyChanged(nameof(FilterItem));
                OnPropertyChanged(nameof(Items));
            }
        }

        public ObservableCollection<MultipleSelectionItem> Items
        {
            get { return filterItem?.Items; }
        }

        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            FilterItem = viewParameter as SelectMultipleFilterItem;
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }
    }
}
