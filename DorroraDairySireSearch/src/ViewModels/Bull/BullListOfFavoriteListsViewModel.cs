/*
 * View model for a page that shows the user's saved favorite bull lists in one of two modes:
 * browsing, where choosing a list opens its bulls page, or adding, where choosing a list adds
 * pending bulls to it. OnPageLoadedAsync picks the mode from the type of the view parameter and
 * calls one of three LoadData overloads. Each overload clears FavoriteBullLists, reads the lists
 * from the repository and passes them to DisplayFavoriteBullLists, which refills the collection
 * and sets the empty-state flag. Create, rename and remove calls write to the repository and then
 * ask SyncBullFavoriteLists to pull the lists again.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views.Bull;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    public class BullListOfFavoriteListsViewModel : BasePageViewModel
    {
        private SavedFavoriteBullList selectedFavoriteBullListModel;
        /// <summary>
        /// Set to true only on the no-parameter load path, and it makes Instance_SyncComplete
        /// reload the lists.
        /// </summary>
        private bool refreshAfterFavesPulled = false;

        bool isActionMenuVisible = false;
        /// <summary>
        /// Set to true by the two LoadData overloads that take a parameter, and nothing in this
        /// class sets it back to false.
        /// </summary>
        public bool IsAddingBullToList { get; set; } = false;
        /// <summary>
        /// Starts as true, so the empty-state text shows until the first call to
        /// DisplayFavoriteBullLists.
        /// </summary>
        bool isNothingInListTextDisplayed = true;

        public BullListOfFavoriteListsViewModel()
        {
            FavoriteBullLists = new FastObservableCollection<SavedFavoriteBullList>();
            // A login status change reloads with the parameterless overload, which leaves
            // IsAddingBullToList and any pending bulls as they were.
            LoginHelper.LoginStatusChanged += async (sender, e) => await LoadData();
        }
        /// <summary>
        /// Does nothing unless the page was opened with no parameter.
        /// </summary>
        public async void Instance_SyncComplete(object sender, EventArgs e)
        {
            if (refreshAfterFavesPulled)
            {
                await LoadData();
            }
        }

        public FastObservableCollection<SavedFavoriteBullList> FavoriteBullLists { get; set; }

        public SavedFavoriteBullList SelectedFavoriteBullListModel
        {
            get { return selectedFavoriteBullListModel; }
            set
            {
                selectedFavoriteBullListModel = value;
                OnPropertyChanged(nameof(SelectedFavoriteBullListModel));
            }
        }


        public bool IsActionMenuVisible
        {
            get { return isActionMenuVisible; }
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged(nameof(IsActionMenuVisible));
            }
        }

        /// <summary>
        /// Filled by the adding-mode LoadData overloads, while RemoveBullFromFavoritesListOfLists
        /// uses only its first element.
        /// </summary>
        public List<Models.Bull> ListOfBullsToBeAddedToList { get; set; }


        public bool IsNothingInListTextDisplayed
        {
            get { return isNothingInListTextDisplayed; }
            set
            {
                isNothingInListTextDisplayed = value;
                OnPropertyChanged(nameof(IsNothingInListTextDisplayed));
            }
        }

        public async Task LoadData()
        {
            FavoriteBullLists.Clear();
            var listOfSavedFiltersFromDB = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists();

            DisplayFavoriteBullLists(listOfSavedFiltersFromDB);
        }

        public async Task LoadData(List<Models.Bull> listOfBulls)
        {
            IsAddingBullToList = true;
            ListOfBullsToBeAddedToList = listOfBulls;
            FavoriteBullLists.Clear();
            List<SavedFavoriteBullList> listOfSavedFiltersFromDB = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists();

            DisplayFavoriteBullLists(listOfSavedFiltersFromDB);
        }

        public List<FavoriteBullListModel> ListOfSelectedListsOriginal { get; set; }

        public Tuple<Models.Bull, bool> BullAndIsBullAlreadyAFavorite { get; set; }
        /// <summary>
        /// Only Item1, the bull, is read here. Each repository list whose name matches a list that
        /// already holds the bull is marked IsSelected, so the match is by name, not by Id. For
        /// example, if the bull is in A and C and the lists are A, B and C, then A and C show as
        /// selected.
        /// </summary>
        public async Task LoadData(Tuple<Models.Bull, bool> bullAndIsBullAlreadyAFavorite)
        {
            BullAndIsBullAlreadyAFavorite = bullAndIsBullAlreadyAFavorite;
            IsAddingBullToList = true;
            FavoriteBullLists.Clear();
            var listOfListsFromDB = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists();
            var listOfFavoritesListsThatBullIsAPartOf = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListsTheBullIsIn(BullAndIsBullAlreadyAFavorite.Item1);
            // Wraps the single bull in a list so that SelectBullFavoriteList adds it the same way
            // it adds several bulls.
            ListOfBullsToBeAddedToList = new List<Models.Bull>();
            ListOfBullsToBeAddedToList.Add(BullAndIsBullAlreadyAFavorite.Item1);

            foreach (var list in listOfFavoritesListsThatBullIsAPartOf)
            {
                var listToBeSelected = listOfListsFromDB.Where(l => l.SavedFavoriteBullListName == list.SavedFavoriteBullListName).FirstOrDefault();
                listToBeSelected.IsSelected = true;
            }

            DisplayFavoriteBullLists(listOfListsFromDB);
        }

        /// <summary>
        /// This method is for refreshing the bull to a list if it has been added to another list
        /// </summary>
        public async void RefreshFavoritesListWithSelections()
        {
            FavoriteBullLists.Clear();
            var listOfListsFromDB = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists();
            // Without a bull tuple, this falls back to selecting the list whose name
            // CreateFavoriteBullListList stored, which is the list just created in adding mode.
            if (BullAndIsBullAlreadyAFavorite != null)
            {
                var listOfFavoritesListsThatBullIsAPartOf = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListsTheBullIsIn(BullAndIsBullAlreadyAFavorite.Item1);
                ListOfBullsToBeAddedToList = new List<Models.Bull>();
                ListOfBullsToBeAddedToList.Add(BullAndIsBullAlreadyAFavorite.Item1);

                foreach (var list in listOfFavoritesListsThatBullIsAPartOf)
                {
                    var listToBeSelected = listOfListsFromDB.Where(l => l.SavedFavoriteBullListName == list.SavedFavoriteBullListName).FirstOrDefault();
                    listToBeSelected.IsSelected = true;
                }
                DisplayFavoriteBullLists(listOfListsFromDB);
            }
            else
            {
                var listOfSavedFiltersFromDB = await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists();
                listOfSavedFiltersFromDB.Where(c => c.SavedFavoriteBullListName == favoriteBullListListNameForSelectionLookUp).FirstOrDefault().IsSelected = true;
                DisplayFavoriteBullLists(listOfSavedFiltersFromDB);
            }
        }

        /// <summary>
        /// A null parameter gives browse mode and a sync pull, a List of bulls adds those bulls,
        /// and a Tuple adds one bull with its lists already selected. Any other type loads nothing.
        /// The LoadData calls are not awaited, so the base call runs while loading is still going
        /// on.
        /// </summary>
        public override Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter == null)
            {
                LoadData();
                refreshAfterFavesPulled = true;
                // This pull is requested without the token and connectivity checks that
                // SyncBullFavoriteLists makes.
                AppSyncService.Instance.PullAsyncSavedFavoriteLists(null, true);
            }
            else if (viewParameter is List<Models.Bull>)
            {
                var listOfBulls = viewParameter as List<Models.Bull>;
                LoadData(listOfBulls);
            }
            else if (viewParameter is Tuple<Models.Bull, bool>)
            {
                var bullAndIsBullAlreadyAFavorite = viewParameter as Tuple<Models.Bull, bool>;
                LoadData(bullAndIsBullAlreadyAFavorite);
            }
            return base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        public async Task<List<SavedFavoriteBullList>> GetListOfFavoritesList()
        {
            return await AppRepository.Instance.SavedFavoriteBullListRepository.GetListOfFavoriteBullLists();
        }

        public override Task OnPageReturned(Type previousPage, object viewParameter)
        {
            // Reloading with the parameterless overload shows no selections, even if the tuple
            // overload set some earlier.
            LoadData();
            return base.OnPageReturned(previousPage, viewParameter);
        }

        /// <summary>
        /// Returns 1 in both branches, and the repository's row count is not passed on.
        /// </summary>
        public async Task<int> SelectBullFavoriteList(SavedFavoriteBullList selectedFavoriteBullList)
        {
            if (IsAddingBullToList)
            {
                Analytics.TrackEvent("FavoritesListList_AddingBullToFavoritesList");
                // Adds every pending bull to the chosen list, using the list's Id.
                int rowsEffect = await AppRepository.Instance.SavedFavoriteBullListRepository.AddBullsToFavoritesListById(ListOfBullsToBeAddedToList, selectedFavoriteBullList.Id);
                return 1;
            }
            else
            {
                Analytics.TrackEvent("FavoritesListList_SelectingAFavoritesList");
                await AppNavigation.PushAsync(new BullFavoritesPage(), selectedFavoriteBullList);
                return 1;
            }
        }

        /// <summary>
        /// Set only in adding mode, and read by the fallback branch of
        /// RefreshFavoritesListWithSelections.
        /// </summary>
        string favoriteBullListListNameForSelectionLookUp { get; set; }

        public async Task CreateFavoriteBullListList(string favoriteBullListListName)
        {
            Analytics.TrackEvent("FavoritesListList_CreatingNewFavoriteList");
            if (IsAddingBullToList)
            {
                var list = await AppRepository.Instance.SavedFavoriteBullListRepository.CreateNewList(favoriteBullListListName);
                this.favoriteBullListListNameForSelectionLookUp = favoriteBullListListName;
            }
            else
            {
                await AppRepository.Instance.SavedFavoriteBullListRepository.CreateNewList(favoriteBullListListName);
            }

            await SyncBullFavoriteLists();
        }

        public async Task RemoveBullFromFavoritesListOfLists(List<SavedFavoriteBullList> listOfFavoriteBullListModel)
        {
            Analytics.TrackEvent("FavoritesListList_RemovingBullFromFavoriteList");
            // When there are no pending bulls, nothing is removed and no sync is requested.
            if (ListOfBullsToBeAddedToList.Count != 0)
            {
                await AppRepository.Instance.SavedFavoriteBullListRepository.RemoveBullFromFavoritesList(ListOfBullsToBeAddedToList[0], listOfFavoriteBullListModel);
                await SyncBullFavoriteLists();
            }
        }

        /// <summary>
        /// The repository renames the list found by oldListId, and a sync pull follows.
        /// </summary>
        public async Task UpdateFavoriteBullListList(string oldListId, string newListName)
        {
            Analytics.TrackEvent("FavoritesListList_UpdatingFavoriteListName");
            await AppRepository.Instance.SavedFavoriteBullListRepository.UpdateListName(oldListId, newListName);
            await SyncBullFavoriteLists();
        }

        public async Task SyncBullFavoriteLists()
        {
            // Asks for a pull only when a user token is stored and the connectivity check passes.
            // Otherwise no pull is requested here.
            if (!String.IsNullOrEmpty(SettingsHelper.MobileServiceUserToken) && await ConnectivityService.Instance.IsConnectedAndReachable(false))
            {
                AppSyncService.Instance.PullAsyncSavedFavoriteLists(null, true);
            }
        }

        private void DisplayFavoriteBullLists(List<SavedFavoriteBullList> savedFavoriteBullListModels)
        {
            FavoriteBullLists.Clear();
            // The collection is cleared again here even though the callers have already cleared
            // it, and the explicit OnPropertyChanged then tells bindings to refresh the whole
            // property.
            FavoriteBullLists.AddItems(savedFavoriteBullListModels);
            OnPropertyChanged(nameof(FavoriteBullLists));

            // The empty-state text shows exactly when no lists are displayed.
            if (FavoriteBullLists.Count > 0)
            {
                IsNothingInListTextDisplayed = false;
            }
            else
            {
                IsNothingInListTextDisplayed = true;
            }
        }

        /// <summary>
        /// Flips IsSelected on the given model.
        /// </summary>
        public void ToggleIsSelctedOnFavoriteBull(FavoriteBullListModel bull)
        {
            if (bull.IsSelected)
                bull.IsSelected = false;
            else
                bull.IsSelected = true;
        }

        /// <summary>
        /// Returns the displayed lists that are currently ticked. After the tuple overload marks A
        /// and C, this returns those two unless the user changes them.
        /// </summary>
        public List<SavedFavoriteBullList> GetSelectedLists()
        {
            return FavoriteBullLists.Where(c => c.IsSelected).ToList();
        }
    }
}
