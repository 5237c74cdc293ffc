/*
 * Turns one of four kinds of page parameter into two filtered bull lists, conventional and sexed,
 * and maps each to grid rows. It also works out the index column from the filter's Index item.
 * Export and proposal steps later map the grid rows back to the filtered bulls by BullKey, using
 * the tab chosen in selectedTabView. The cover page data lives in Proposal, and pricing goes
 * through a private ProposalPricingViewModel. Export flags and the Proposal are stamped onto the
 * saved document at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Dorrora.DairySireSearch.Views.Bull;
using Skyline.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Backs the bull list every search ends in. It keeps the bulls the search found
    /// (filteredBullsConventional / filteredBullsSexed) and their grid rows (DisplayBulls...), one
    /// set per tab, and the state of the action menu and of the PDF export steps.
    /// </summary>
    public class BullListViewModel : BasePageViewModel
    {
        /// <summary>
        /// The mapper is built once and shared by every instance. It copies matching members from
        /// Bull to the row, and ToDisplayBull then sets IndexValue and the VIP fields itself.
        /// </summary>
        private static readonly AutoMapper.IMapper displayBullMapper = new AutoMapper.MapperConfiguration(cfg => cfg.CreateMap<Models.Bull, BullListDisplayModel>()).CreateMapper();
        private readonly FilterService filterService = new FilterService();
        /// <summary>
        /// The pricing page's view model is reused off-screen, and PricingAnimals and
        /// SelectedCurrency read straight through to it.
        /// </summary>
        private readonly ProposalPricingViewModel pricing = new ProposalPricingViewModel();
        /// <summary>
        /// indexCode picks the bull value shown in each row's index column. Both index fields stay
        /// null for name or code searches.
        /// </summary>
        private string indexCode;
        private string indexName;
        private bool isActionMenuVisible;
        private bool isExportBullListVisible;
        private bool isExportGeneticSummaryVisible;
        private bool isExportBullDetailVisible;
        private bool isCreateProposalVisible;
        private bool canFilter;
        private bool isFiltersVisible;
        private bool isPDFOrCSVSubMenuVisible;
        private bool isCoverPageInfoSubMenuVisible;
        private bool isCoverImageSubMenuVisible;
        private bool isPricingSubMenuVisible;

        /// <summary>
        /// A value of 1 means the sexed tab, and any other value means conventional. The export and
        /// selection methods choose their source list by it.
        /// </summary>
        public int selectedTabView = 0;
        /// <summary>
        /// These lists are what the grid rows are built from and what export returns bulls from.
        /// </summary>
        public IEnumerable<Models.Bull> filteredBullsConventional;
        public IEnumerable<Models.Bull> filteredBullsSexed;

        public FastObservableCollection<BullListDisplayModel> DisplayBullsConventional { get; set; } = new FastObservableCollection<BullListDisplayModel>();
        public FastObservableCollection<BullListDisplayModel> DisplayBullsSexed { get; set; } = new FastObservableCollection<BullListDisplayModel>();

        /// <summary>
        /// The conventional bulls of the search before the filters.
        /// </summary>
        public List<Models.Bull> Bulls { get; set; }
        /// <summary>
        /// BullsSexed stays null for a text search or a pre-filtered list, and FilterBulls treats
        /// null as empty.
        /// </summary>
        public List<Models.Bull> BullsSexed { get; set; }

        public Models.Filters.Filter Filter { get; set; } = new Models.Filters.Filter();
        public SavedFilter SavedFilter { get; set; }
        public MarketingList SelectedMarketingList { get; set; }

        /// <summary>
        /// IsDirectSearch is set only by the string path and is never cleared here.
        /// </summary>
        public bool IsDirectSearch { get; set; }
        public bool IsTextSearch { get; set; }
        /// <summary>
        /// This is true after a fresh load and false after returning from a bull's details.
        /// </summary>
        public bool DoesDataGridNeedToBePopulated { get; set; }

        public bool IsActionMenuVisible
        {
            get => isActionMenuVisible;
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged(nameof(IsActionMenuVisible));
            }
        }

        public bool IsExportBullListVisible
        {
            get => isExportBullListVisible;
            set
            {
                isExportBullListVisible = value;
                OnPropertyChanged(nameof(IsExportBullListVisible));
            }
        }

        public bool IsExportGeneticSummaryVisible
        {
            get => isExportGeneticSummaryVisible;
            set
            {
                isExportGeneticSummaryVisible = value;
                OnPropertyChanged(nameof(IsExportGeneticSummaryVisible));
            }
        }

        public bool IsExportBullDetailVisible
        {
            get => isExportBullDetailVisible;
            set
            {
                isExportBullDetailVisible = value;
                OnPropertyChanged(nameof(IsExportBullDetailVisible));
            }
        }

        public bool IsCreateProposalVisible
        {
            get => isCreateProposalVisible;
            set
            {
                isCreateProposalVisible = value;
                OnPropertyChanged(nameof(IsCreateProposalVisible));
            }
        }

        public bool CanFilter
        {
            get => canFilter;
            set
            {
                canFilter = value;
                OnPropertyChanged(nameof(CanFilter));
            }
        }

        public bool IsFiltersVisible
        {
            get => isFiltersVisible;
            set
            {
                isFiltersVisible = value;
                OnPropertyChanged(nameof(IsFiltersVisible));
            }
        }

        #region PDF export steps

        /// <summary>
        /// These are plain properties with no change notification. SavePDFToUserProfileIfNecessary
        /// copies them onto the Proposal.
        /// </summary>
        public bool IsPDFExportSummaryChecked { get; set; }
        public bool IsPDFExportListChecked { get; set; }
        public bool IsPDFExportIndividualChecked { get; set; }
        public bool IsPDFExportCoverSheetChecked { get; set; }
        public bool IsPDFExportPricingChecked { get; set; }

        public bool IsPDFOrCSVSubMenuVisible
        {
            get => isPDFOrCSVSubMenuVisible;
            set
            {
                isPDFOrCSVSubMenuVisible = value;
                OnPropertyChanged(nameof(IsPDFOrCSVSubMenuVisible));
            }
        }

        public bool IsCoverPageInfoSubMenuVisible
        {
            get => isCoverPageInfoSubMenuVisible;
            set
            {
                isCoverPageInfoSubMenuVisible = value;
                OnPropertyChanged(nameof(IsCoverPageInfoSubMenuVisible));
            }
        }

        public bool IsCoverImageSubMenuVisible
        {
            get => isCoverImageSubMenuVisible;
            set
            {
                isCoverImageSubMenuVisible = value;
                OnPropertyChanged(nameof(IsCoverImageSubMenuVisible));
            }
        }

        public bool IsPricingSubMenuVisible
        {
            get => isPricingSubMenuVisible;
            set
            {
                isPricingSubMenuVisible = value;
                OnPropertyChanged(nameof(IsPricingSubMenuVisible));
            }
        }

        /// <summary>
        /// Back to the start of the export steps: every step hidden and no report type chosen.
        /// </summary>
        public void ResetSubMenuVisibilities()
        {
            IsPDFOrCSVSubMenuVisible = false;
            IsCoverPageInfoSubMenuVisible = false;
            IsCoverImageSubMenuVisible = false;
            IsPricingSubMenuVisible = false;
            IsPDFExportSummaryChecked = false;
            IsPDFExportListChecked = false;
            IsPDFExportIndividualChecked = false;
            IsPDFExportCoverSheetChecked = false;
            IsPDFExportPricingChecked = false;
        }

        #endregion

        #region Proposal (cover page and pricing steps)

        /// <summary>
        /// Proposal stays null until PopulateProposal completes, and the pricing and save steps
        /// handle that null.
        /// </summary>
        public DocumentExport Proposal { get; set; }
        public bool IsProposalPopulated { get; set; }

        public FastObservableCollection<ProposalBullDisplayModel> PricingAnimals => pricing.PricingAnimals;
        public CountryCurrencyModel SelectedCurrency => pricing.SelectedCurrency;

        /// <summary>
        /// Starts the cover page from the user's profile.
        /// </summary>
        public async void PopulateProposal()
        {
            // This method is async void, so Proposal is assigned only after the user lookup
            // returns. If no user is found, every contact field starts empty instead of null.
            var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            Proposal = new DocumentExport
            {
                Id = Guid.NewGuid().ToString(),
                Bulls = new List<DocumentExportBull>(),
                Name = user?.Name ?? string.Empty,
                OrganizationName = user?.OrganizationName ?? string.Empty,
                PhoneNumber = user?.PhoneNumber ?? string.Empty,
                EmailAddress = user?.EmailAddress ?? string.Empty
            };
            // This flag is what lets SavePDFToUserProfileIfNecessary save a document. Plain
            // reports never set it.
            IsProposalPopulated = true;
            // Proposal is an auto property, so its change is raised by hand here.
            OnPropertyChanged(nameof(Proposal));
        }

        /// <summary>
        /// Prices the bulls being exported from their list prices, as the pricing page does.
        /// </summary>
        public void PopulatePricingAnimals()
        {
            // The rows are cleared first so that a repeated call does not stack new rows on the
            // old ones. The bulls priced are the current tab's filtered bulls that still have a
            // grid row. An empty placeholder stands in when there is no Proposal yet.
            pricing.PricingAnimals.Clear();
            pricing.OnPageLoadedAsync(null, new Tuple<DocumentExport, List<Models.Bull>>(
                Proposal ?? new DocumentExport { Bulls = new List<DocumentExportBull>() }, GetListOfBullsForExport()));
        }

        public void ApplyPricingDiscount() => pricing.ApplyPricingDiscount();

        /// <summary>
        /// Writes the cover page's contact details back to the user's profile.
        /// </summary>
        public async Task SaveUserInfo()
        {
            var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            // Without both a user record and a proposal, nothing is written.
            if (user == null || Proposal == null)
            {
                return;
            }
            // Each value is trimmed, so "  Jo " is saved as "Jo". A null value stays null.
            user.Name = Proposal.Name?.Trim();
            user.OrganizationName = Proposal.OrganizationName?.Trim();
            user.PhoneNumber = Proposal.PhoneNumber?.Trim();
            user.EmailAddress = Proposal.EmailAddress?.Trim();
            await AppRepository.Instance.UserRepository.Save(user);
            // The push runs after the local save and is not awaited.
            AppSyncService.Instance.PushAsync(true);
        }

        /// <summary>
        /// A proposal (one with a cover page) is kept with the user's documents; plain reports are
        /// not.
        /// </summary>
        public async Task SavePDFToUserProfileIfNecessary()
        {
            if (!IsProposalPopulated || Proposal == null)
            {
                return;
            }
            // The saved document records its owner, the time, and which sections were ticked in
            // the export steps.
            Proposal.UserId = SettingsHelper.MobileServiceUserId;
            Proposal.CreatedDate = DateTimeOffset.Now;
            Proposal.IsCoverSheetIncluded = IsPDFExportCoverSheetChecked;
            Proposal.IsSummaryIncluded = IsPDFExportSummaryChecked;
            Proposal.IsBullListIncluded = IsPDFExportListChecked;
            Proposal.IsIndividualBullDetailsIncluded = IsPDFExportIndividualChecked;
            Proposal.IsPricingIncluded = IsPDFExportPricingChecked;
            await AppRepository.Instance.DocumentExportRepository.Save(Proposal);
        }

        #endregion

        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            await base.OnPageLoadedAsync(previousPage, viewParameter);

            // The marketing list is fetched before any rows are built, because ToDisplayBull reads
            // it for the VIP column.
            SelectedMarketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);

            if (viewParameter is string searchString)
            {
                // Name or code search: one list, no filters, no index column.
                IsDirectSearch = true;
                IsTextSearch = true;
                CanFilter = false;
                // A name or code search gives the conventional tab the matches and leaves the
                // sexed tab empty.
                Bulls = await AppRepository.Instance.BullRepository.GetBullsForDisplay(searchString, SettingsHelper.MarketingList);
                filteredBullsConventional = Bulls;
                filteredBullsSexed = new List<Models.Bull>();
            }
            else if (viewParameter is BreedTraitSearchModel breedTraitSearch)
            {
                // A breed and index tile: the filter page builds the default filter for it (company,
                // breed, index, marketing list) and loads the breed's bulls.
                var filterOptions = new FilterOptionsViewModel();
                // The filter page's view model is run without showing it, so the default filter
                // and both bull lists match what that page would build.
                await filterOptions.OnPageLoadedAsync(previousPage, breedTraitSearch);
                Filter = filterOptions.Filter;
                Bulls = filterOptions.Bulls;
                BullsSexed = filterOptions.BullsSexed;
                FilterBulls();
            }
            else if (viewParameter is Tuple<Models.Filters.Filter, SavedFilter, IEnumerable<Models.Bull>, IEnumerable<Models.Bull>> filtered)
            {
                // Done on the filter page: the lists come already filtered.
                Filter = filtered.Item1;
                SavedFilter = filtered.Item2;
                // Null lists become empty. Bulls becomes a copy of the filtered list, and
                // BullsSexed is left as it was.
                filteredBullsConventional = filtered.Item3 ?? new List<Models.Bull>();
                filteredBullsSexed = filtered.Item4 ?? new List<Models.Bull>();
                Bulls = filteredBullsConventional.ToList();
            }
            else if (viewParameter is Models.Filters.Filter filter)
            {
                // Skip on the filter page: only the filter comes, the bulls are loaded here.
                Filter = filter;
                // The breed, index and ticked companies come from the filter. A missing item gives
                // a null code or no companies.
                var breedCode = ((GetFilterItem("Breed") as SelectOneFilterItem)?.SelectedItem as BreedSelectionItem)?.Breed?.Code;
                var traitCode = ((GetFilterItem("Index") as SelectOneFilterItem)?.SelectedItem as IndexSelectionItem)?.Trait?.Code;
                var companies = (GetFilterItem("Company") as SelectMultipleFilterItem)?.Items.Where(i => i.IsSelected).Select(i => i.Text).ToArray() ?? new string[0];
                Bulls = await AppRepository.Instance.BullRepository.GetBullsForDisplay(breedCode, traitCode, true, companies);
                BullsSexed = await AppRepository.Instance.BullRepository.GetBullsForDisplaySexed(breedCode, traitCode, true, companies);
                FilterBulls();
            }

            if (!IsDirectSearch)
            {
                CanFilter = true;
                // The index column follows the Index item of the filter. For example, a trait
                // whose code equals TraitCode.NM makes each row show LifetimeNetMerit.
                var trait = ((GetFilterItem("Index") as SelectOneFilterItem)?.SelectedItem as IndexSelectionItem)?.Trait;
                indexCode = trait?.Code;
                indexName = trait?.Name;
            }

            // The rows are built after every path above has set the filtered lists.
            UpdateDisplayBulls();
            DoesDataGridNeedToBePopulated = true;

            await LoadingScreenHelper.HideLoadingScreen();
        }

        public override Task OnPageReturned(Type previousPage, object viewParameter)
        {
            // Back from a bull's details: the grid keeps its columns.
            DoesDataGridNeedToBePopulated = false;
            return base.OnPageReturned(previousPage, viewParameter);
        }

        private FilterItem GetFilterItem(string name)
        {
            // This returns null when there is no filter or no item with that exact name.
            return Filter?.FilterItems.FirstOrDefault(c => c.Name == name);
        }

        private void FilterBulls()
        {
            // The same filter is applied to both lists, and the last argument tells FilterBullList
            // whether the list is the sexed one.
            filteredBullsConventional = filterService.FilterBullList(Filter, Bulls ?? new List<Models.Bull>(), false).ToList();
            filteredBullsSexed = BullsSexed == null ? new List<Models.Bull>() : filterService.FilterBullList(Filter, BullsSexed, true).ToList();
        }

        private void UpdateDisplayBulls()
        {
            // One row is built per filtered bull, in the same order.
            DisplayBullsConventional.AddItems(filteredBullsConventional.Select(ToDisplayBull).ToList(), true);
            DisplayBullsSexed.AddItems(filteredBullsSexed.Select(ToDisplayBull).ToList(), true);
        }

        private BullListDisplayModel ToDisplayBull(Models.Bull bull)
        {
            var displayBull = displayBullMapper.Map<BullListDisplayModel>(bull);
            displayBull.IndexValue = GetIndexValue(bull);
            // The VIP rule matches the highlight tab: the list must show VIP bulls and the status
            // must contain "V". Without a marketing list, no row is VIP and the VIP text is empty.
            displayBull.IsVIP = (SelectedMarketingList?.DisplayVIPBulls ?? false) && (bull.AvailabilityStatus?.Contains("V") ?? false);
            displayBull.VIP = displayBull.IsVIP == true ? TranslationHelper.Translate("VIP") : string.Empty;
            return displayBull;
        }

        private double? GetIndexValue(Models.Bull bull)
        {
            // A null or unmatched index code leaves IndexValue null for every row.
            switch (indexCode)
            {
                case TraitCode.NM: return bull.LifetimeNetMerit;
                case TraitCode.CM: return bull.LifetimeCheeseMerit;
                case TraitCode.ICC: return bull.ICC;
                case TraitCode.TPI: return bull.TPI;
                case TraitCode.JPI: return bull.JPI;
                case TraitCode.PPR: return bull.PPR;
                case TraitCode.PTI: return bull.PTI;
                default: return null;
            }
        }

        /// <summary>
        /// The index the list is shown by: its code (NM, TPI...) or its name.
        /// </summary>
        public string GetIndexCode(bool isCode)
        {
            // This gives null for name or code searches, since no index is set.
            return isCode ? indexCode : indexName;
        }

        public IEnumerable<FilterItem> GetFilterItems()
        {
            // With no filter, an empty list comes back rather than null.
            return Filter?.FilterItems ?? new List<FilterItem>();
        }

        private List<Models.Bull> GetListOfBullsForExport()
        {
            // Export takes the bulls of the tab in view that have a grid row.
            return selectedTabView == 1 ? GetListOfBullsBasedOnDisplayBullsSexed() : GetListOfBullsBasedOnDisplayBullsConventional();
        }

        /// <summary>
        /// The found bulls (not their grid rows) for the rows picked, in list order.
        /// </summary>
        public List<Models.Bull> GetListOfBullsBasedOnSelectedDisplayBulls(List<BullListDisplayModel> selectedBulls)
        {
            var source = selectedTabView == 1 ? filteredBullsSexed : filteredBullsConventional;
            // Rows are matched to bulls by BullKey, and the result keeps the list order, not the
            // order of picking. Null entries in selectedBulls match nothing. Every bull sharing a
            // picked key is included.
            return source.Where(b => selectedBulls.Any(s => s?.BullKey == b.BullKey)).ToList();
        }

        public List<Models.Bull> GetListOfBullsBasedOnDisplayBullsConventional()
        {
            // A bull is kept only while a conventional row with its BullKey is present.
            return filteredBullsConventional.Where(b => DisplayBullsConventional.Any(d => d.BullKey == b.BullKey)).ToList();
        }

        public List<Models.Bull> GetListOfBullsBasedOnDisplayBullsSexed()
        {
            // This is the sexed counterpart: bulls with a row in DisplayBullsSexed, kept in
            // filtered-list order.
            return filteredBullsSexed.Where(b => DisplayBullsSexed.Any(d => d.BullKey == b.BullKey)).ToList();
        }

        public async void SelectBull(string breed, string country, string reg)
        {
            // The bull is looked up again by breed, country and registration number for the
            // current marketing list, and that fresh record is what BullView receives. As an async
            // void method, any failure is not returned to the caller.
            var selectedBull = await AppRepository.Instance.BullRepository.GetBullByBreedCountryRegNo(
                               breed, country, reg, SettingsHelper.MarketingList);

            await AppNavigation.PushAsync(new BullView(), selectedBull);
        }
    }
}
