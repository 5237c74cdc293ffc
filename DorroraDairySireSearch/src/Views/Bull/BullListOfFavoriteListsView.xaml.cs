/*
 * Runs a page that lists saved favourite bull lists in a Syncfusion data grid and switches it
 * between normal, remove, rename and, when the view model says a bull is being added, a
 * multi-select mode that ends with Done. The current mode is held in whether the remove and edit
 * columns are hidden and in which buttons are visible, and both Back and grid taps branch on those
 * columns. One overlay with a name entry serves both creating and renaming a list, and
 * isEditingListName with the saved old id picks the path in the save handler. The grid's tap
 * handler is detached while a rename is open and attached again on save or cancel. The view
 * model's sync handler is attached when the page appears and detached when it disappears.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Skyline.Forms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Repository;
using System.Collections.Generic;
using System.Threading.Tasks;
using Syncfusion.SfDataGrid.XForms;
using Microsoft.AppCenter.Analytics;
using Dorrora.DairySireSearch.DependencyServices;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullListOfFavoriteListsView : ContentPage
    {
        /// <summary>
        /// Set when an edit-mode tap opens the name overlay, so the save handler renames instead of
        /// creating; cleared after save or cancel.
        /// </summary>
        private bool isEditingListName;
        private string oldListName;
        /// <summary>
        /// Id of the list being renamed, captured on the tap and passed to the update call on save.
        /// </summary>
        private string oldListId;

        public BullListOfFavoriteListsView()
        {
            isEditingListName = false;
            oldListName = string.Empty;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
            
            InitializeComponent();
            // Cell templates are assigned after InitializeComponent because the named columns
            // exist only once the XAML has been loaded.
            removeTemplate.CellTemplate = CreateRemoveCellTemplate();
            editTemplate.CellTemplate = CreateEditCellTemplate();
            isSelectedCheckBox.CellTemplate = CreateSelectCellTemplate();
            
            //Overrides the SfGrid's default styling.
            sfGrid.GridStyle = new AlternateRowsGridStyle();
            sfGrid.SelectionController = new CustomSelectionController(sfGrid, Dorrora.Style.Forms.DorroraColors.Highlight);

            btnBack.Command = new Command(OnBackClickedCommand);
            btnRemoveList.Command = new Command(OnRemoveClickCommand);
            btnEditList.Command = new Command(OnEditClickCommand);
            // Cancel shares the back handler, which leaves remove or edit mode when either column
            // is shown and otherwise pops the page.
            btnCancelEdit.Command = new Command(OnBackClickedCommand);
            btnDone.Command = new Command(OnDoneClickedCommand);
            btnCreateNewFavoriteList.Command = new Command(OnCreateNewFavoriteListClicked);

            btnBack.IsVisible = true;
            btnDone.IsVisible = false;

            // On UWP the overlay starts visible, and OnAppearing hides it again.
            if(Device.RuntimePlatform == Device.UWP)
            {
                overlay.IsVisible = true;
            }
        }
        
        /// <summary>
        /// Enters remove mode by showing the remove column; in this mode a row tap deletes that
        /// list at once, with no confirmation step.
        /// </summary>
        private void OnRemoveClickCommand()
        {
            kebabButton.IsVisible = false;
            removeTemplate.IsHidden = false;
            btnCancelEdit.IsVisible = true;
            btnRemoveList.IsVisible = false;
            btnBack.IsVisible = true;
            btnEditList.IsVisible = false;
            // Refresh makes the grid redraw with the column visibility just changed.
            sfGrid.Refresh();
        }

        private void OnEditClickCommand()
        {
            //Overrides the SfGrid's default selection behavior.
            kebabButton.IsVisible = false;
            editTemplate.IsHidden = false;
            btnCancelEdit.IsVisible = true;
            btnEditList.IsVisible = false;
            btnBack.IsVisible = true;
            btnRemoveList.IsVisible = false;
            sfGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
            sfGrid.Refresh();
        }

        protected async override void OnAppearing()
        {
            // The unread-news check is awaited first, so base.OnAppearing and the mode setup below
            // run only after it finishes.
            await (hamburgerMenu.BindingContext as ViewModels.Controls.DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();
            
            base.OnAppearing();

            this.overlay.IsVisible = false;
            var vm = (this.BindingContext as BullListOfFavoriteListsViewModel);

            // While a bull is being added, lists are chosen with the checkbox column and confirmed
            // with Done instead of by a single tap.
            if (vm.IsAddingBullToList)
            {
                kebabButton.IsVisible = false;
                btnBack.IsVisible = true;
                btnRemoveList.IsVisible = false;
                btnEditList.IsVisible = false;

                // Detaching the tap handler stops one tap from adding the bull to a single list
                // and popping the page.
                sfGrid.GridTapped -= sfGrid_GridTapped;
                sfGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;

                btnDone.IsVisible = true;
                isSelectedCheckBox.IsHidden = false;
                
            }
            if (sfGrid != null)
            {
                // Clears any row left selected from an earlier visit.
                sfGrid.ClearValue(SfDataGrid.SelectedItemProperty);
            }

            // Attached here and detached in OnDisappearing, so each appearance adds exactly one
            // subscription and the page gets no sync callbacks while hidden.
            AppSyncService.Instance.FavoritesSyncComplete += vm.Instance_SyncComplete;
        }

        protected override void OnDisappearing()
        {
            var vm = (this.BindingContext as BullListOfFavoriteListsViewModel);
            AppSyncService.Instance.FavoritesSyncComplete -= vm.Instance_SyncComplete;
            base.OnDisappearing();
        }

        private async void OnDoneClickedCommand()
        {
            await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("Loading"));

            var vm = bullListOfFavoriteListsViewModel;
            // Done first removes the bull from unticked lists, then adds it to every ticked list.
            var selectedFavoritesList = vm.GetSelectedLists();

            var fullListOfLists = vm.FavoriteBullLists;
            var listOfListsToDeleteBullFrom = new List<SavedFavoriteBullList>();
            // For one bull (its lists start ticked) every list that is not ticked loses it, so Done
            // makes the ticked set its complete new membership; for several bulls Done only adds.
            foreach(var list in fullListOfLists)
            {
                if(vm.BullAndIsBullAlreadyAFavorite != null && !selectedFavoritesList.Contains(list))
                {
                    listOfListsToDeleteBullFrom.Add(list);
                }
            }

            // The removal call is skipped when there is nothing to remove.
            if(listOfListsToDeleteBullFrom.Count != 0)
            {
                await vm.RemoveBullFromFavoritesListOfLists(listOfListsToDeleteBullFrom);
            }

            // result is overwritten on each pass, so only the last list's result decides the sync:
            // a -1 from the last call skips it, and with no ticked lists result stays 0 and the
            // sync runs.
            var result = 0;
            foreach (var list in selectedFavoritesList)
            {
                result = await vm.SelectBullFavoriteList(list);
            }

            if (!(result == -1))
            {                
                await vm.SyncBullFavoriteLists();
            }

            await LoadingScreenHelper.HideLoadingScreen();
            
            // The toast is shown on the main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                DependencyService.Get<IToast>().Show(TranslationHelper.Translate("ToastUpdated"));
            });

            await AppNavigation.PopAsync();
        }

        private async void OnBackClickedCommand()
        {
            try
            {
                // Both columns hidden means normal mode, so Back leaves the page.
                if (removeTemplate.IsHidden && editTemplate.IsHidden)
                {
                    await AppNavigation.PopAsync();
                }
                else if (!removeTemplate.IsHidden || !editTemplate.IsHidden)
                {
                    kebabButton.IsVisible = true;
                    removeTemplate.IsHidden = true;
                    editTemplate.IsHidden = true;
                    btnCancelEdit.IsVisible = false;
                    btnRemoveList.IsVisible = true;
                    btnEditList.IsVisible = true;
                    // Back is shown after leaving edit or remove mode, since the cancel button no
                    // longer stands in for it.
                    btnBack.IsVisible = true;
                }

                // Runs after either branch, redrawing the grid after the columns are hidden again.
                sfGrid.Refresh();
            }
            catch (Exception e)
            {
                e.GetBaseException();
            }
        }

        private async void sfGrid_GridTapped(object sender, GridTappedEventArgs e)
        {
            try
            {
                if (!removeTemplate.IsHidden || !editTemplate.IsHidden) // Remove-mode AND Edit-mode
                {                    
                    // In edit mode a tap opens the name overlay, prefilled with the tapped list's
                    // current name, to rename that list.
                    if (!editTemplate.IsHidden)
                    {
                        try
                        {
                            // Detached so further taps cannot start another rename while the
                            // overlay is open; save or cancel attaches it again, and the catch
                            // below attaches it at once if this setup fails.
                            sfGrid.GridTapped -= sfGrid_GridTapped;                        
                            var vm = bullListOfFavoriteListsViewModel;
                            SavedFavoriteBullList rowData = e.RowData as SavedFavoriteBullList;

                            oldListName = rowData.SavedFavoriteBullListName;
                            oldListId = rowData.Id;
                            
                            var currentNameOfList = rowData.SavedFavoriteBullListName;
                            isEditingListName = true;
                            
                            overlay.IsVisible = true;
                            entFavoriteBullListListName.Text = currentNameOfList;
                        }
                        catch (Exception ex)
                        {
                            ex.GetBaseException();
                            sfGrid.GridTapped += sfGrid_GridTapped;
                        }
                    }
                    else //Remove-mode
                    {
                        var vm = bullListOfFavoriteListsViewModel;
                        SavedFavoriteBullList rowData = e.RowData as SavedFavoriteBullList;
                        Analytics.TrackEvent("FavoriteListLists_ListRemoved");
                        // The list is deleted by id, then the data is reloaded so the grid drops
                        // the row.
                        await AppRepository.Instance.SavedFavoriteBullListRepository.RemoveFavoriteListById(rowData.Id);
                        await vm.LoadData();

                        // When the last list is gone, the back handler is called; since the remove
                        // column is still shown, it resets the buttons instead of popping the
                        // page.
                        if (vm.IsNothingInListTextDisplayed)
                        {
                            OnBackClickedCommand();
                        }
                    }
                }
                else //Normal-mode
                { 
                    var vm = bullListOfFavoriteListsViewModel;
                    SavedFavoriteBullList rowData = e.RowData as SavedFavoriteBullList;

                    // In normal mode a tap selects the list; when a bull is being added, a result
                    // other than -1 pops the page and shows an added toast.
                    if (rowData != null)
                    {
                        var result = await vm.SelectBullFavoriteList(rowData);

                        if (vm.IsAddingBullToList)
                        {                            
                            if (result != -1)
                            {                                
                                await AppNavigation.PopAsync();
                                DependencyService.Get<IToast>().Show(TranslationHelper.Translate("ToastAdded"));

                            }
                        }                        
                    }
                }
                // Sync runs after every branch that did not throw, including the one that only
                // opens the rename overlay.
                await bullListOfFavoriteListsViewModel.SyncBullFavoriteLists();
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
            }
        }

        private void OnCreateNewFavoriteListClicked(object obj)
        {
            var vm = (BindingContext as BullListOfFavoriteListsViewModel);

            // Prefills the entry with the selected list's name, or empty when there is no selected
            // model or it has no name; the ?. operator guards the null.
            entFavoriteBullListListName.Text = string.IsNullOrEmpty(vm.SelectedFavoriteBullListModel?.SavedFavoriteBullListName) ? string.Empty : vm.SelectedFavoriteBullListModel?.SavedFavoriteBullListName;
            overlay.IsVisible = true;
            entFavoriteBullListListName.Focus();
        }

        private async void OnSaveButtonClicked(object sender, EventArgs args)
        {
            var vm = (BindingContext as BullListOfFavoriteListsViewModel);

            // The name must not be blank and must be longer than one character: "a" is rejected
            // and "ab" is accepted. Length counts spaces, so " a" also passes.
            if (!string.IsNullOrWhiteSpace(entFavoriteBullListListName.Text) && entFavoriteBullListListName.Text.Length > 1)
            {
                lblFavoriteBullListListError.Text = string.Empty;

                if (isEditingListName)
                {
                    await vm.UpdateFavoriteBullListList(oldListId, entFavoriteBullListListName.Text);
                    await vm.LoadData();
                    isEditingListName = false;
                    overlay.IsVisible = false;
                    // Attaches again the tap handler that was detached when the rename started.
                    sfGrid.GridTapped += sfGrid_GridTapped;

                    DependencyService.Get<IToast>().Show(TranslationHelper.Translate("ToastUpdated"));
                }
                // Creates new List
                else
                {                    
                    await vm.CreateFavoriteBullListList(entFavoriteBullListListName.Text);
                    
                    // With the checkbox column shown, the list is refreshed with the current
                    // selections instead of being fully reloaded.
                    if(isSelectedCheckBox.IsHidden)
                    {
                        await vm.LoadData();
                    }
                    else
                    {
                        vm.RefreshFavoritesListWithSelections();
                    }

                    overlay.IsVisible = false;

                    DependencyService.Get<IToast>().Show(TranslationHelper.Translate("ToastAdded"));
                }
            }
            else
            {
                lblFavoriteBullListListError.Text = TranslationHelper.Translate("SavedFilterErrorNameLength");
            }
        }

        private void OnCancelButtonClicked(object sender, EventArgs args)
        {
            lblFavoriteBullListListError.Text = string.Empty;
            var vm = bullListOfFavoriteListsViewModel;
            overlay.IsVisible = false;

            if(!vm.IsAddingBullToList)
            {
                // Detaching before attaching leaves exactly one handler, whether or not a rename
                // had detached it.
                sfGrid.GridTapped -= sfGrid_GridTapped;
                sfGrid.GridTapped += sfGrid_GridTapped;
                if (sfGrid != null)
                {
                    sfGrid.ClearValue(SfDataGrid.SelectedItemProperty);
                    sfGrid.SelectedItems.Clear();
                }
            }            

            // Resetting here means the next save creates a list unless a new edit tap sets this
            // flag again.
            isEditingListName = false;
        }

        /*
         * This method animates the Hidden menu in.
         */
        private void AnimateActionMenuIn()
        {
            ActionMenuGrid.IsVisible = true;

            // Starts the menu one page width to the right, off-screen, then slides it to zero
            // offset over 400 ms with a spring easing.
            ActionMenuGrid.TranslationX = this.Width;

            var menuWidth = ActionMenu.Width;
            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
        }

        /*
         * This method animates the Hidden menu out.
         */
        public void AnimateActionMenuOut()
        {
            // Slides the menu back off-screen to the right over 400 ms.
            ActionMenuGrid.TranslateTo(this.Width, 0, 400, Easing.SpringOut);
            ActionMenuGrid.IsVisible = false;
        }

        private void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            // The view model flag is set before the slide-in starts.
            bullListOfFavoriteListsViewModel.IsActionMenuVisible = true;
            AnimateActionMenuIn();
        }

        private async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            // Waits 100 ms, then slides the menu out and clears the view model flag.
            await Task.Delay(100);
            AnimateActionMenuOut();
            bullListOfFavoriteListsViewModel.IsActionMenuVisible = false;
        }
    }
}
