/*
 * Handles the bull list page's multi-select mode, the select-all toggle, the slide-in action menu,
 * navigation to favorites and proposals, and grid sort changes. There are two grids, one for sexed
 * bulls and one for conventional bulls, and the view model's selectedTabView picks between them: 1
 * means sexed and any other value means conventional. GetSelectedBulls collects the selected rows,
 * and the view model turns them into Bull models before they go to the favorites or proposal page.
 * The isMultiSelectActive flag links back navigation and the action menu. A sort change on either
 * grid is written back onto the matching active filter item.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.ViewModels.Bull;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using Dorrora.DairySireSearch.Views.Controls;
using Syncfusion.SfDataGrid.XForms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Skyline.Forms;
using Dorrora.DairySireSearch.Views.Proposals;
using FFImageLoading.Forms;
using Plugin.Messaging;

namespace Dorrora.DairySireSearch.Views.Bull
{
	public partial class BullListView : ContentPage
	{
		/// <summary>
		/// Flips the enabled state of both tabs' box views, labels and content views together,
		/// using the conventional label as the reference. Calls must come in pairs: one call
		/// disables all six controls and the next call enables them again.
		/// </summary>
		private void SetTabIsEnabled()
		{
			if (!lblConventionTab.IsEnabled)
			{
				boxViewConventionalTab.IsEnabled = true;
				boxViewSexedTab.IsEnabled = true;

				lblConventionTab.IsEnabled = true;
				lblSexedTab.IsEnabled = true;

				cvConventionalTab.IsEnabled = true;
				cvSexedTab.IsEnabled = true;
			}
			else
			{
				boxViewConventionalTab.IsEnabled = false;
				boxViewSexedTab.IsEnabled = false;

				lblConventionTab.IsEnabled = false;
				lblSexedTab.IsEnabled = false;

				cvConventionalTab.IsEnabled = false;
				cvSexedTab.IsEnabled = false;
			}
		}

		async void OnBack_Clicked()
		{
			try
			{
				// While multi-select is showing, back leaves multi-select instead of leaving the
				// page. The page is popped only when neither the multi-select label nor the cancel
				// button is visible.
				if (lblMultiSelect.IsVisible)
				{
					var vm = BindingContext as BullListViewModel;

					// Only the grid of the active tab is switched back to single selection. It
					// gets its tap and row-height handlers reattached and its selected item
					// cleared.
					if (vm.selectedTabView == 1)
					{
						sfGridSexed.GridTapped += sfGridSexed_GridTapped;
						sfGridSexed.QueryRowHeight += DataGrid_QueryRowHeight;

						sfGridSexed.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Single;
						sfGridSexed.ClearValue(SfDataGrid.SelectedItemProperty);
					}
					else
					{
						sfGridConventional.GridTapped += sfGridConventional_GridTapped;
						sfGridConventional.QueryRowHeight += DataGrid_QueryRowHeight;

						sfGridConventional.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Single;
						sfGridConventional.ClearValue(SfDataGrid.SelectedItemProperty);
					}

					// After a direct search, filtering stays as it was. Otherwise filtering is
					// allowed again and the filter panel is hidden.
					if (!vm.IsDirectSearch)
					{
						vm.CanFilter = true;
						vm.IsFiltersVisible = false;
					}

					btnSelectAll.IsVisible = false;

					// UWP and Android/iOS use separate multi-select buttons, and only UWP resets
					// the select-bulls row to a height of 60.
					if (Device.RuntimePlatform == "UWP")
					{
						btnMultiSelect.IsVisible = true;
						btnMultiSelectAndroidIOS.IsVisible = false;
						rowSelectBulls.Height = 60;
					}
					else
					{
						btnMultiSelect.IsVisible = false;
						btnMultiSelectAndroidIOS.IsVisible = true;
					}

					btnCancel.IsVisible = false;
					btnFavorite.IsVisible = false;
					lblMultiSelect.IsVisible = false;
					
					SetTabIsEnabled();

					if (vm.selectedTabView == 1)
					{
						lblNumberResultsSexed.IsVisible = true;
					}
					else
					{
						lblNumberResultsConventional.IsVisible = true;
					}

					isMultiSelectActive = false;
				}
				else if (!btnCancel.IsVisible)
				{
					await AppNavigation.PopAsync();
				}

				// This runs on both branches, so the active grid is refreshed whether multi-select
				// was closed or the page was popped.
				if (this.vm.selectedTabView == 1)
				{
					sfGridSexed.Refresh();
				}
				else
				{
					sfGridConventional.Refresh();
				}
			}
			catch (Exception ex)
			{
				ex.GetBaseException();
			}
		}

		/// <summary>
		/// The button's translated text serves as the toggle state. For example, with the text
		/// "SelectAll" and 12 sexed bulls shown, all 12 are added to the selection and the text
		/// becomes "UnselectAll". The next click removes them and sets the text back.
		/// </summary>
		void btnSelectAll_Clicked(object sender, System.EventArgs e)
		{
			if (vm.selectedTabView == 1)
			{
				// Both grids are set to allow multiple selection here so that adding every row
				// keeps all of them selected.
				sfGridSexed.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;
				sfGridConventional.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Multiple;

				if (btnSelectAll.Text == TranslationHelper.Translate("SelectAll"))
				{
					for (int i = 0; i < vm.DisplayBullsSexed.Count; i++)
					{
						sfGridSexed.SelectedItems.Add(vm.DisplayBullsSexed[i]);
					}
					btnSelectAll.Text = TranslationHelper.Translate("UnselectAll");
				}
				else if (btnSelectAll.Text == TranslationHelper.Translate("UnselectAll"))
				{
					for (int i = 0; i < vm.DisplayBullsSexed.Count; i++)
					{
						sfGridSexed.SelectedItems.Remove(vm.DisplayBullsSexed[i]);
					}
					btnSelectAll.Text = TranslationHelper.Translate("SelectAll");
				}
			}
			else
			{
				if (btnSelectAll.Text == TranslationHelper.Translate("SelectAll"))
				{
					for (int i = 0; i < vm.DisplayBullsConventional.Count; i++)
					{
						sfGridConventional.SelectedItems.Add(vm.DisplayBullsConventional[i]);
					}
					btnSelectAll.Text = TranslationHelper.Translate("UnselectAll");
				}
				else if (btnSelectAll.Text == TranslationHelper.Translate("UnselectAll"))
				{
					for (int i = 0; i < vm.DisplayBullsConventional.Count; i++)
					{
						sfGridConventional.SelectedItems.Remove(vm.DisplayBullsConventional[i]);
					}
					btnSelectAll.Text = TranslationHelper.Translate("SelectAll");
				}
				// Only the conventional branch refreshes its grid after the selection changes.
				sfGridConventional.Refresh();
			}
		}

		async void OnFavorite_Clicked()
		{
			try
			{
				// If no rows are selected, the favorites page receives an empty list instead of
				// null.
				var listOfBullsAsBull = new List<Models.Bull>();
				var selectedBulls = GetSelectedBulls();
				if (selectedBulls.Count > 0)
				{
					listOfBullsAsBull = vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
				}

				await AppNavigation.PushAsync(new BullListOfFavoriteListsView(), listOfBullsAsBull);
			}
			catch (Exception e)
			{
				e.GetBaseException();
			}
		}

		#region ActionMenu

		/// <summary>
		/// Places the menu one page width to the right, off screen, then slides it to offset 0 over
		/// 400 ms with a spring easing.
		/// </summary>
		void AnimateActionMenuIn()
		{
			ActionMenuGrid.IsVisible = true;
			ActionMenuGrid.TranslationX = Width;
			var width = ActionMenu.Width;
			ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
		}

		/// <summary>
		/// Slides the menu back to an offset of one page width over 400 ms and marks it hidden.
		/// </summary>
		public void AnimateActionMenuOut()
		{
			ActionMenuGrid.TranslateTo(Width, 0, 400, Easing.SpringOut);
			ActionMenuGrid.IsVisible = false;
		}

		void ShowActionMenu_Tapped(object sender, EventArgs e)
		{
			if (isMultiSelectActive)
			{
				var selectedBulls = GetSelectedBulls();
				var selectedBullsParsed = vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);

				// Exports are shown to staff and distributors. They are also shown when every
				// filtered conventional bull has IsValsatro set, and All is true for an empty
				// list. In multi-select they are also shown when at least one bull is selected and
				// all selected bulls have IsValsatro set.
				if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor() || (vm.filteredBullsConventional != null && vm.filteredBullsConventional.All(c => c.IsValsatro == true))
					|| (selectedBullsParsed.All(c => c.IsValsatro == true) && selectedBullsParsed.Count > 0))
				{
					vm.IsExportBullDetailVisible = true;
					vm.IsExportBullListVisible = true;
					vm.IsExportGeneticSummaryVisible = true;

					btnExportAllCSV.IsVisible = true;
					btnExportAllExcel.IsVisible = true;
					btnExportSelectedCSV.IsVisible = true;
					btnExportSelectedExcel.IsVisible = true;

					// Even when the exports are shown because of IsValsatro, only staff and
					// distributors get the create-proposal option.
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
				// Outside multi-select nothing is selected, so only the staff/distributor check
				// and the all-IsValsatro check on the filtered conventional bulls decide the
				// exports.
				if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor() || (vm.filteredBullsConventional != null && vm.filteredBullsConventional.All(c => c.IsValsatro == true)))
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

			// The menu's visibility flags above are set before the menu slides in, so it opens
			// with the right buttons.
			bullListViewModel.IsActionMenuVisible = true;
			AnimateActionMenuIn();
		}

		/// <summary>
		/// Waits 100 ms before sliding the menu out and clearing the visible flag.
		/// </summary>
		private async void CloseActionMenuTapped(object sender, EventArgs e)
		{
			await Task.Delay(100);
			AnimateActionMenuOut();
			bullListViewModel.IsActionMenuVisible = false;
		}

		#endregion

		#region Create Proposal Tapped

		/// <summary>
		/// True only when the Company filter has exactly one selected item and its text is
		/// "DORRORA". A direct search always gives false.
		/// </summary>
		bool IsDorroraTheOnlyCompany()
		{
			if (!vm.IsDirectSearch)
			{
				var selectedMultiItemCompany = vm.Filter.FilterItems.Where(c => c.Name == "Company").FirstOrDefault() as SelectMultipleFilterItem;
				var selectMultiSelectedItems = selectedMultiItemCompany?.Items.Where(j => j.IsSelected);
				if (selectMultiSelectedItems.Any(f => f.Text == "DORRORA") && selectMultiSelectedItems.Count() > 1) { return false; }
				else if (selectMultiSelectedItems.Any(f => f.Text == "DORRORA") && selectMultiSelectedItems.Count() == 1) { return true; }
				else { return false; }
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The analytics event is recorded on every tap, before the staff/distributor check that
		/// decides whether navigation happens.
		/// </summary>
		public async void OnCreateProposalClicked()
		{
			Microsoft.AppCenter.Analytics.Analytics.TrackEvent("Proposals_CreateProposal_Tapped", new Dictionary<string, string> { { "Page", "BullList" } });

			var selectedBulls = GetSelectedBulls();

			List<Models.Bull> listOfBullsAsBull;
			// Selected rows take priority. With none selected, every bull displayed on the active
			// tab goes into the proposal.
			if (selectedBulls.Count > 0)
			{
				listOfBullsAsBull = vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
			}
			else
			{
				if (vm.selectedTabView == 1)
				{
					listOfBullsAsBull = vm.GetListOfBullsBasedOnDisplayBullsSexed();
				}
				else
				{
					listOfBullsAsBull = vm.GetListOfBullsBasedOnDisplayBullsConventional();
				}

			}

			// Only active filters go with the proposal.
			var filters = vm.GetFilterItems().Where(c => c.IsFilterActive).ToList();

			if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
			{
				await AppNavigation.PushAsync(new CreateProposalView(), new CreateProposalParameters { Bulls = listOfBullsAsBull, Title = null, Filters = filters });
			}
		}

		#endregion

		/// <summary>
		/// Maps the grid column that was sorted onto the active filter item with the matching name,
		/// marks that item as the sort field with its direction, and clears SortField on every
		/// other active filter.
		/// </summary>
		void sfGrid_SortColumnsChanged(object sender, Syncfusion.SfDataGrid.XForms.DataGridSortColumnsChangedEventArgs e)
		{
			try
			{
				var columnNameAdd = e.AddedItems[0].ColumnName;
				// True means ascending. Any other direction gives false.
				var direction = e.AddedItems[0].SortDirection.ToString() == "Ascending" ? true : false;
				var filters = vm.GetFilterItems().Where(c => c.IsFilterActive).ToList();
				FilterItem filter = null;

				// Sorting on the GenChoiceAvailability or ShortName columns leaves the filters
				// unchanged.
				if (columnNameAdd != "GenChoiceAvailability" && columnNameAdd != "ShortName")
				{
					// Grid column names differ from filter names for these columns. For example,
					// sorting "RHA" descending looks up the filter "RHA%" and sets SortField to
					// true and SortAscending to false.
					switch (columnNameAdd)
					{
						case "FormattedRetailPrice":
						case "SexSemenPriceCombined":
							columnNameAdd = "RetailPrice";
							break;
						case "DairyWellnessProfit":
							columnNameAdd = "DairyWellnessProfitIndex";
							break;
						case "WellnessTrait":
							columnNameAdd = "WellnessTraitIndex";
							break;
						case "CalfWellnessTrait":
							columnNameAdd = "CalfWellnessTraitIndex";
							break;
						case "PTAT":
							columnNameAdd = "PredictedTransmittingAbilityType";
							break;
						case "RHA":
							columnNameAdd = "RHA%";
							break;
					}

					if (columnNameAdd != "IndexValue")
					{
						filter = filters.Where(c => c.Name == columnNameAdd).FirstOrDefault();
						filter.SortField = true;
						filter.SortAscending = direction;
					}
					else
					{
						// The IndexValue column is matched by position in the active filter list
						// instead of by name.
						filter = filters[2]; //IndexValue
						filter.SortField = true;
						filter.SortAscending = direction;
					}

					// Records which grid the sort came from by comparing the sender's StyleId with
					// "sfGridConventional".
					filter.IsGridConventional = ((SfDataGrid)sender).StyleId == "sfGridConventional" ? true : false;

					// The name is switched to "Index" so that the clearing step below skips the
					// filter named "Index" and clears every other one.
					if (columnNameAdd == "IndexValue") { columnNameAdd = "Index"; }
					var toClearStatuses = filters.Where(c => c.Name != columnNameAdd);
					foreach (var toClearStatus in toClearStatuses)
					{
						toClearStatus.SortField = false;
					}
				}
			}
			catch (Exception ex)
			{
				ex.GetBaseException();
			}
		}
	}
}
