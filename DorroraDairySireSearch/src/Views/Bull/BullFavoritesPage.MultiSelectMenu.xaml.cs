using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.Style.Forms;
using Microsoft.AppCenter.Analytics;
using Newtonsoft.Json;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullFavoritesPage : ContentPage
    {
        /// <summary>
        /// Get all selected bulls in a datagrid.
        /// </summary>
        /// <returns>List of bulls.</returns>
        List<FavoriteBullDisplayModel> GetSelectedBulls()
        {
            List<FavoriteBullDisplayModel> selectedBulls = new List<FavoriteBullDisplayModel>();

            foreach (var item in sfGrid.SelectedItems)
            {
                // The "as" cast gives null for any item that is not a FavoriteBullDisplayModel, so
                // the list can hold nulls in that case.
                selectedBulls.Add(item as FavoriteBullDisplayModel);
            }

            // An empty list is returned when nothing is selected, and callers treat that as
            // meaning "nothing chosen".
            return selectedBulls;
        }

        //This function will return the decimal places in tuple
        private Tuple<string, int> GetTraitDecimalPlacesForFormat(string filterName)
        {
            // The returned pair is a format string and its number of decimal places, which must
            // agree. These traits are shown as whole numbers, so 123.6 shows as 124.
            if (filterName == "ICC" || filterName == "Health" || filterName == "ProductionEfficiency" ||
                filterName == "FertilityAndFitness" || filterName == "LifetimeNetMerit" ||
                filterName == "LifetimeNetMeritReliability" || filterName == "LifetimeCheeseMerit" ||
                filterName == "TPI" || filterName == "Milk" || filterName == "Fat" || filterName == "Protein" ||
                filterName == "CombinedFatAndProtein" || filterName == "PregCheck" || filterName == "PregCheckPlus" ||
                filterName == "PregCheckPlusTwoValue" || filterName == "BodyConditionScore" || filterName == "MilkingSpeed" ||
                filterName == "MilkingTemperament" || filterName == "MastitisResistance" || filterName == "DigitalDermatitis" ||
                filterName == "DairyWellnessProfitIndex" || filterName == "WellnessTraitIndex" || filterName == "CalfWellnessTraitIndex" ||
                filterName == "RHA" || filterName == "CheeseMaximizer" || filterName == "Sustainability" || filterName == "Fertility" ||
                filterName == "AgeAtFirstCalving" || filterName == "JPI" || filterName == "BBR" || filterName == "PPR" ||
                filterName == "PTI")
            {
                return new Tuple<string, int>("#", 0);
            }
            else if (filterName == "ProductiveLife" || filterName == "CowLivability" ||
               filterName == "DaughterPregnancyRate" || filterName == "CowConceptionRate" ||
               filterName == "HeiferConceptionRate" || filterName == "SireConceptionRate" ||
               filterName == "ExpectedFutureInbreeding" || filterName == "Hypocalcemia" ||
               filterName == "DisplacedAbomasum" || filterName == "Ketosis" || filterName == "Mastitis" ||
               filterName == "Metritis" || filterName == "RetainedPlacenta" || filterName == "SireCalvingEase" ||
               filterName == "DaughterCalvingEase" || filterName == "SireStillbirth" || filterName == "DaughterStillbirth" ||
               filterName == "PredictedTransmittingAbilityType" || filterName == "JerseyUdderIndex" || filterName == "Stature" ||
               filterName == "Strength" || filterName == "DairyForm" || filterName == "RumpAngle" || filterName == "ThurlWidth" ||
               filterName == "RearLegsSideView" || filterName == "FootAngle" || filterName == "ForeUdderAttachement" ||
               filterName == "RearUdderHeight" || filterName == "RearUdderWidth" || filterName == "UdderCleft" || filterName == "UdderDepth" ||
               filterName == "FrontTeatPlacement" || filterName == "TeatLength" || filterName == "RearTeatRearView" ||
               filterName == "RearTeatSideView" || filterName == "Mobility" || filterName == "RearLegsRearView" ||
               filterName == "BodyDepth")
            {
                // These traits keep one decimal place, so 2.345 shows as 2.3.
                return new Tuple<string, int>("#.#", 1);
            }
            else
            {
                // Any name not listed, including null or a misspelt name, falls through to two
                // decimals, so 1.2345 shows as 1.23.
                return new Tuple<string, int>("#.##", 2);
            }
        }

        /// <summary>
        /// Select every bull in the datagrid, if SelectAll button pressed.
        /// Else unselect all.
        /// </summary>
        /// <param name="sender">Who called it.</param>
        /// <param name="e">Event arguments.</param>
        void btnSelectAll_Clicked(object sender, EventArgs e)
        {
            // Clearing first means "select all" never adds duplicates, and "unselect all" needs no
            // more than this line.
            sfGrid.SelectedItems.Clear();
            BullFavoritesViewModel vm = BindingContext as BullFavoritesViewModel;

            // The button's translated caption is the only record of which action comes next. If
            // the translation changes while the page is open, neither branch matches, and the
            // selection is simply left cleared.
            if (btnSelectAll.Text == TranslationHelper.Translate("SelectAll"))
            {
                // Items are taken from DisplayBulls, so the selection holds exactly the rows the
                // view model is showing.
                for (int i = 0; i < vm.DisplayBulls.Count; i++)
                {
                    sfGrid.SelectedItems.Add(vm.DisplayBulls[i]);
                }

                btnSelectAll.Text = TranslationHelper.Translate("UnselectAll");
            }
            else if (btnSelectAll.Text == TranslationHelper.Translate("UnselectAll"))
            {
                btnSelectAll.Text = TranslationHelper.Translate("SelectAll");
            }

            // The grid is refreshed so that the changes to the selection collection are drawn.
            sfGrid.Refresh();
        }

        /// <summary>
        /// Multi select button tapped, checking if multiselect is turned on or its off already.
        /// Change datagrid and some other components' visibility based on that.
        /// </summary>
        void MultiSelectClickedCommand()
        {
            // if we are in multi selection mode we exit and go back to normal page.
            if (isMultiSelectActive)
            {
                // make the edit button visible.
                btnEditList.IsVisible = true;

                //change isMultiSelectActive bool.
                isMultiSelectActive = false;

                // make the back button visible.
                OnBackClickedCommand();
            }
            else
            {
                // remove the gridtapped event
                sfGrid.GridTapped -= sfGrid_GridTapped;

                // change the custom selection controller to make the gesture.
                sfGrid.SelectionController = new CustomSelectionController(sfGrid, DorroraColors.Highlight);

                // make the edit button invisible.
                if (!Device.RuntimePlatform.Equals("iOS"))
                    btnEditList.IsVisible = false;

                // make the select all button visible.
                btnSelectAll.IsVisible = true;

                // make the multi select button invisible.
                btnMultiSelect.IsVisible = false;
                // Both multi-select buttons are hidden here, because the entry button differs by
                // platform and the mode must not be started again while it is active.
                btnMultiSelectAndroidIOS.IsVisible = false;

                // make the header label visible.
                lblMultiSelect.IsVisible = true;

                // turn isMultiSelectActive on.
                isMultiSelectActive = true;

                // On entering the mode the caption is reset to "SelectAll", because the select-all
                // handler works out its next action from this text.
                btnSelectAll.Text = TranslationHelper.Translate("SelectAll");

                // make cancel button visible
                btnCancel.IsVisible = true;

                // change the selection mode.
                sfGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
            }
        }

        /// <summary>
        /// Animates the action menu in from right to left.
        /// </summary>
        void AnimateActionMenuIn()
        {
            // make it visible
            ActionMenuGrid.IsVisible = true;

            // move it right
            ActionMenuGrid.TranslationX = Width;

            // animate to 0 to show on the grid, it will move from right to left
            var actionMenuWidth = ActionMenu.Width;
            // The menu was placed one page width to the right, and it slides to its resting
            // position over 400 ms.
            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
        }

        /// <summary>
        /// Animates the action menu out from left to right.
        /// </summary>
        public void AnimateActionMenuOut()
        {
            // animate to a out the grid, it will move from left to right
            ActionMenuGrid.TranslateTo(Width, 0, 400, Easing.SpringOut);

            // make it invisible
            ActionMenuGrid.IsVisible = false;
        }

        /// <summary>
        /// Shows the action menu based on current selected bulls.
        /// </summary>
        async void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            if (isMultiSelectActive)
            {
                var selectedBulls = GetSelectedBulls();

                // The display rows are mapped back to full bull records, which hold IsUrus. With
                // nothing selected this list is empty and the rule above does not pass on it.
                var selctedWholeBulls = await vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);

                // Export options appear if every bull in the whole list is IsUrus, the user is
                // staff or a distributor, or the selection is non-empty and all IsUrus. The Count
                // check matters because All() is true on an empty selection, so without it a
                // selection of nothing would unlock exports.
                if ((vm.wholeBulls.All(c => c.IsUrus) || SettingsHelper.IsEitherADorroraEmployeeOrDistributor()) || (selctedWholeBulls.All(c => c.IsUrus) && selctedWholeBulls.Count > 0))
                {
                    vm.IsExportBullDetailVisible = true;
                    vm.IsExportBullListVisible = true;
                    vm.IsExportGeneticSummaryVisible = true;
                    btnExportAllCSV.IsVisible = true;
                    btnExportAllExcel.IsVisible = true;
                    btnExportSelectedCSV.IsVisible = true;
                    btnExportSelectedExcel.IsVisible = true;

                    // Even when exports are allowed, the proposal entry stays hidden for anyone
                    // who is not staff or a distributor, so owning only IsUrus bulls unlocks
                    // exports but never proposals.
                    if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                    {
                        vm.IsCreateProposalVisible = true;
                    }
                    else
                    {
                        vm.IsCreateProposalVisible = false;
                    }
                }
                else
                {
                    vm.IsExportBullDetailVisible = false;
                    vm.IsExportBullListVisible = false;
                    vm.IsExportGeneticSummaryVisible = false;
                    vm.IsCreateProposalVisible = false;
                    btnExportAllCSV.IsVisible = false;
                    btnExportAllExcel.IsVisible = false;
                    btnExportSelectedCSV.IsVisible = false;
                    btnExportSelectedExcel.IsVisible = false;
                }
            }
            else
            {
                // Outside multi-select mode there is no selection to check, so only the whole list
                // and the user's role decide whether exports show.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor() || vm.wholeBulls.All(c => c.IsUrus))
                {
                    vm.IsExportBullDetailVisible = true;
                    vm.IsExportBullListVisible = true;
                    vm.IsExportGeneticSummaryVisible = true;
                    btnExportAllCSV.IsVisible = true;
                    btnExportAllExcel.IsVisible = true;
                    btnExportSelectedCSV.IsVisible = true;
                    btnExportSelectedExcel.IsVisible = true;
                    if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                    {
                        vm.IsCreateProposalVisible = true;
                    }
                    else
                    {
                        vm.IsCreateProposalVisible = false;
                    }
                }
                else
                {
                    vm.IsExportBullDetailVisible = false;
                    vm.IsExportBullListVisible = false;
                    vm.IsExportGeneticSummaryVisible = false;
                    vm.IsCreateProposalVisible = false;
                    btnExportAllCSV.IsVisible = false;
                    btnExportAllExcel.IsVisible = false;
                    btnExportSelectedCSV.IsVisible = false;
                    btnExportSelectedExcel.IsVisible = false;
                }                
            }
            // The flag is set before the slide-in starts, so the bound view model already marks
            // the menu as open while the animation runs.
            bullFavoritesViewModel.IsActionMenuVisible = true;
            AnimateActionMenuIn();
        }

        /// <summary>
        /// Animates the menu out after a delay time
        /// </summary>
        async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            // right is when the user releases touch up, here we await a bit so the 
            // user can see the ripple effect on the option
            await Task.Delay(100);

            // This only starts the slide-out. The next step inside it hides the grid straight
            // away, without waiting for the animation to finish.
            AnimateActionMenuOut();

            // The flag is cleared once the 100 ms delay is over, so for that short time the menu
            // still counts as open.
            bullFavoritesViewModel.IsActionMenuVisible = false;
        }

        private void SfGrid_GridLongPressed(object sender, GridLongPressedEventArgs e)
        {
            // if we are in multi selection mode we exit and go back to normal page.
            if (isMultiSelectActive)
            {
                // make the edit button visible.
                btnEditList.IsVisible = true;

                //change isMultiSelectActive bool.
                isMultiSelectActive = false;

                // make the back button visible.
                OnBackClickedCommand();
            }
            else
            {
                // remove the gridtapped event
                sfGrid.GridTapped -= sfGrid_GridTapped;

                // change the custom selection controller to make the gesture.
                sfGrid.SelectionController = new CustomSelectionController(sfGrid, DorroraColors.Highlight);

                // make the edit button invisible.
                if (!Device.RuntimePlatform.Equals("iOS"))
                    btnEditList.IsVisible = false;

                // make the select all button visible.
                btnSelectAll.IsVisible = true;

                // make the multi select button invisible.
                btnMultiSelect.IsVisible = false;
                // Both multi-select buttons are hidden here, the same as in the tap path, so a
                // long press and a tap leave the page in the same state.
                btnMultiSelectAndroidIOS.IsVisible = false;

                // make the header label visible.
                lblMultiSelect.IsVisible = true;

                // turn isMultiSelectActive on.
                isMultiSelectActive = true;

                // On entering the mode the caption is reset to "SelectAll", because the select-all
                // handler works out its next action from this text.
                btnSelectAll.Text = TranslationHelper.Translate("SelectAll");

                // make cancel button visible
                btnCancel.IsVisible = true;

                // change the selection mode.
                sfGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
            }
        }

        /// <summary>
        /// Command when on Proposal create clicked fired.
        /// </summary>
        public async void OnCreateProposalClicked()
        {
            // The event is recorded before the bulls are fetched, so it counts taps even when
            // navigation does not follow.
            Analytics.TrackEvent("Proposals_CreateProposal_Tapped", new Dictionary<string, string> { { "Page", "BullFavorites" } });
            List<FavoriteBullDisplayModel> selectedBulls = GetSelectedBulls();
            BullFavoritesViewModel vm = BindingContext as BullFavoritesViewModel;
            List<Models.Bull> listOfBullsAsBull;

            // With no rows selected, the proposal is built from every bull in the favourites list
            // instead.
            if (selectedBulls.Count > 0)
            {
                listOfBullsAsBull = await vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
            }
            else
            {
                listOfBullsAsBull = await vm.GetWholeBulls();
            }
            // The role is checked again here, so this method opens a proposal only for staff or
            // distributors, whatever called it.
            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
            {
                // The proposal takes its title from the name of the saved favourite list.
                await AppNavigation.PushAsync(new Proposals.CreateProposalView(), new CreateProposalParameters { Bulls = listOfBullsAsBull, Title = vm.SelectedFavoriteBullList.SavedFavoriteBullListName });
            }
        }

        private async void sfGrid_SelectionChanging(object sender, Syncfusion.SfDataGrid.XForms.GridSelectionChangingEventArgs e)
        {

        }
    }
}
