/*
 * Backs a page showing one saved favourite bull list. When the page loads or is returned to,
 * LoadData fetches the list's display rows by id, then the full bull records for those keys, sets
 * export and VIP flags, and rebuilds DisplayBulls. The full records are cached in wholeBulls,
 * which LoadData refills and GetWholeBulls reuses, so selected display rows can be mapped back to
 * full records. Order matters: wholeBulls and IsVIPDisplayed must be set before
 * UpdateDisplayBulls, because each row's VIP badge reads both.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Bull;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Each flag property raises OnPropertyChanged with its own name, so bound views refresh when a
    /// loader sets it.
    /// </summary>
    public class BullFavoritesViewModel : BasePageViewModel
    {
        private bool isExportBullListVisible;
        private bool isExportGeneticSummaryVisible;
        private bool isExportBullDetailVisible;
        private bool isCreateProposalVisible;
        private FavoriteBullDisplayModel selectedBull;
        private List<FavoriteBullDisplayModel> bulls;
        public ObservableCollection<object> SelectedBulls { get; set; } = new ObservableCollection<object>();
        private bool isNothingInListTextDisplayed = true;
        private bool isVIPDisplayed = false;
        /// <summary>
        /// Cache of full bull records for the current list, sorted by BullKey;
        /// PopulateWholeBullsFromFavorites only appends to it, so it must be cleared before a
        /// refill.
        /// </summary>
        public List<Models.Bull> wholeBulls = new List<Models.Bull>();
        private bool isActionMenuVisible = false;
        
        public BullFavoritesViewModel()
        {
            DisplayBulls = new FastObservableCollection<FavoriteBullDisplayModel>();

            // The action menu starts visible only on UWP; other platforms keep the false default.
            if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
            {
                IsActionMenuVisible = true;
            }
        }

        public FastObservableCollection<FavoriteBullDisplayModel> DisplayBulls { get; set; }
        public bool IsExportBullListVisible
        { 
            get => isExportBullListVisible;
            set
            {
                isExportBullListVisible = value;
                OnPropertyChanged("IsExportBullListVisible");
            }
        }

        public bool IsExportGeneticSummaryVisible
        {
            get => isExportGeneticSummaryVisible;
            set
            {
                isExportGeneticSummaryVisible = value;
                OnPropertyChanged("IsExportGeneticSummaryVisible");
            }
        }

        public bool IsExportBullDetailVisible
        {
            get => isExportBullDetailVisible;
            set
            {
                isExportBullDetailVisible = value;
                OnPropertyChanged("IsExportBullDetailVisible");
            }
        }

        public bool IsCreateProposalVisible
        {
            get => isCreateProposalVisible;
            set
            {
                isCreateProposalVisible = value;
                OnPropertyChanged("IsCreateProposalVisible");
            }
        }

        public FavoriteBullDisplayModel SelectedBull
        {
            get => selectedBull;

            set
            {
                selectedBull = value;
                OnPropertyChanged("SelectedBull");
            }
        }

        public bool IsNothingInListTextDisplayed
        {
            get => isNothingInListTextDisplayed;
            set
            {
                isNothingInListTextDisplayed = value;
                OnPropertyChanged("IsNothingInListTextDisplayed");
            }
        }
        public bool IsVIPDisplayed
        {
            get => isVIPDisplayed;
            set
            {
                isVIPDisplayed = value;
                OnPropertyChanged("IsVIPDisplayed");
            }
        }

        /// <summary>
        /// Fills the cache on demand only when favourites are loaded and the cache is still empty;
        /// if bulls is null the null-conditional comparison is false and the empty cache is
        /// returned.
        /// </summary>
        public async Task<List<Models.Bull>> GetWholeBulls()
        {
            if (bulls?.Count > 0 && wholeBulls.Count == 0)
            {
                await PopulateWholeBullsFromFavorites();
            }
            return wholeBulls;
        }

        public async Task<List<Models.Bull>> GetListOfBullsBasedOnSelectedDisplayBulls(List<FavoriteBullDisplayModel> selectedBulls)
        {
            List<Models.Bull> bulls = await GetWholeBulls();
            // Matching is by BullKey, so a selected row with no full record is dropped, and the
            // result keeps the cache's BullKey order rather than the selection order.
            List<Models.Bull> selected= bulls.Where(p => selectedBulls.Any(b => b.BullKey == p.BullKey)).ToList();

            return selected;
        }

        public SavedFavoriteBullList SelectedFavoriteBullList { get; set; }

        public async Task LoadData(string id)
        {
            // Cleared before the await, so the page shows an empty list while the new rows are
            // fetched.
            DisplayBulls.Clear();
            
            bulls = await AppRepository.Instance.SavedFavoriteBullListRepository.GetFavoriteBullsForDisplayById(id);
            
            // Without this clear, a reload would append a second copy of every bull to the cache.
            wholeBulls.Clear();
            await PopulateWholeBullsFromFavorites();
            
            // Bull-list export needs every bull to be HO or JE and the user to be an employee or
            // distributor; one row of another breed hides it, and an empty list leaves the
            // decision to the role check alone.
            if (bulls.Any(c => c.Breed != "HO" && c.Breed != "JE"))
            {
                IsExportBullListVisible = false;
            }
            else
            {
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    IsExportBullListVisible = true;
                }
                else
                {
                    IsExportBullListVisible = false;
                }
            }
            
            MarketingList selectedMarketingList = await AppRepository.Instance
                                                                     .MarketingListRepository
                                                                     .Fetch(SettingsHelper.MarketingList);

            // A missing marketing list turns VIP display off.
            IsVIPDisplayed = selectedMarketingList?.DisplayVIPBulls ?? false;

            UpdateDisplayBulls();
        }

        /// <summary>
        /// Needs bulls already loaded; the fetched records are sorted by BullKey before being
        /// appended to wholeBulls.
        /// </summary>
        private async Task PopulateWholeBullsFromFavorites()
        {
            string listName = SettingsHelper.MarketingList;
            
            wholeBulls.AddRange((await AppRepository.Instance
                                                    .BullRepository
                                                    .GetByKeys(bulls.Select(x => x.BullKey),
                                                               listName)).OrderBy(x => x.BullKey));
        }

        public override Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter is SavedFavoriteBullList)
            {
                SavedFavoriteBullList bulls = viewParameter as SavedFavoriteBullList;
                SelectedFavoriteBullList = bulls;
                // LoadData is started without being awaited, so the base call runs while loading
                // continues.
                this.LoadData(bulls.Id);
            }

            return base.OnPageLoadedAsync(previousPage, viewParameter);
        }
        public override Task OnPageReturned(Type previousPage, object viewParameter)
        {
            // Reloads the same list on every return, so changes made on pushed pages appear; this
            // depends on SelectedFavoriteBullList having been set by an earlier load.
            this.LoadData(SelectedFavoriteBullList.Id);

            return base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// Looks up the full bull by breed, country and registration number within the current
        /// marketing list, then opens BullView with that bull as its parameter.
        /// </summary>
        public async void SelectBull(string breed,string country,string reg)
        {
            var selectedBull = await AppRepository.Instance.BullRepository.GetBullByBreedCountryRegNo(
                               breed, country, reg, SettingsHelper.MarketingList);

            await AppNavigation.PushAsync(new BullView(), selectedBull);
        }

        void UpdateDisplayBulls()
        {
            // ShortName falls back to LongName only when it is the empty string. IsVIP is true
            // only when VIP display is on and the cached bull's AvailabilityStatus contains "V"; a
            // missing record or a null status gives false. A null bulls list adds an empty list.
            DisplayBulls.AddItems(bulls?.Select(x => new FavoriteBullDisplayModel()
            {
                BullKey = x.BullKey,
                Breed = x.Breed,
                Country = x.Country,
                ShortName = x.ShortName != string.Empty ? x.ShortName : x.LongName,
                LongName = x.LongName,
                NAABCode = x.NAABCode,
                RegistrationNumber = x.RegistrationNumber,
                IsVIP =  IsVIPDisplayed?wholeBulls.FirstOrDefault(i => i.BullKey == x.BullKey)?.AvailabilityStatus?.Contains("V") ?? false : false
            }).ToList() ?? new List<FavoriteBullDisplayModel>() , true);

            // The empty-list message follows the row count: zero rows shows it, one or more hides
            // it.
            if (DisplayBulls.Count > 0)
            {
                IsNothingInListTextDisplayed = false;
            }
            else
            {
                IsNothingInListTextDisplayed = true;
            }
        }

        /// <summary>
        /// Set to true in the constructor on UWP; it raises a change notification on every set.
        /// </summary>
        public bool IsActionMenuVisible
        {
            get
            {
                return isActionMenuVisible;
            }
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged(nameof(IsActionMenuVisible));
            }
        }

    }
}
