using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Filters;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Filters
{
    /// <summary>
    /// View model for the saved filters page: lists the stored filters by name and opens the
    /// filter options with the one the user taps. Removal is done by the page itself.
    /// </summary>
    public class SavedFilterViewModel : BasePageViewModel
    {
        private ObservableCollection<SavedFilter> savedFilters = new ObservableCollection<SavedFilter>();
        private bool isNothingInListTextDisplayed;

        public ObservableCollection<SavedFilter> SavedFilters
        {
            get
            {
                return savedFilters;
            }
            set
            {
                savedFilters = value;
                OnPropertyChanged(nameof(SavedFilters));
            }
        }

        public bool IsNothingInListTextDisplayed
        {
            get
            {
                return isNothingInListTextDisplayed;
            }
            set
            {
                isNothingInListTextDisplayed = value;
                OnPropertyChanged(nameof(IsNothingInListTextDisplayed));
            }
        }

        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            await LoadData();
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        public async Task LoadData()
        {
            List<SavedFilter> filters = await AppRepository.Instance.SavedFilterRepository.GetListOfSavedFilters();
            SavedFilters = new ObservableCollection<SavedFilter>(filters);
            IsNothingInListTextDisplayed = SavedFilters.Count == 0;
        }

        /// <summary>
        /// A sync of the saved filters may have added or removed some: the list is read again.
        /// </summary>
        public void Instance_SyncComplete(object sender, EventArgs e)
        {
            Device.BeginInvokeOnMainThread(async () => await LoadData());
        }

        /// <summary>
        /// Opens the filter options with the saved filter. With ShouldUseSaveFilter set and an empty
        /// Filter, the options page loads the stored filter and its bulls itself.
        /// </summary>
        public async void SelectFilter(SavedFilter savedFilter)
        {
            ApplicationContext.ShouldUseSaveFilter = true;
            await AppNavigation.PushAsync(new FilterOptionsView(),
                new Tuple<SavedFilter, List<Models.Bull>, List<Models.Bull>, Models.Filters.Filter>(savedFilter, null, null, new Models.Filters.Filter()));
        }
    }
}
