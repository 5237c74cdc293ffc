/*
 * Code-behind for a page that shows a saved list of favourite bulls in a Syncfusion data grid and
 * exports it. The grid has three modes: normal, edit and multi-select. In normal mode a tap opens
 * a bull. In edit mode the remove column is shown and a tap deletes that row from the list.
 * OnBackClickedCommand returns the page to normal mode and re-registers the grid handlers. The
 * export commands turn either the selected rows or the whole list into a PDF, or a spreadsheet
 * through ExportAllOrPrimaryTraits, and share the isExporting flag so only one PDF export runs at
 * a time.
 */
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.Pdf;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Controls;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.Style.Forms;
using Skyline.Forms;
using Syncfusion.Pdf.Parsing;
using Syncfusion.Pdf.Graphics;
using System.Xml.Serialization;


namespace Dorrora.DairySireSearch.Views.Bull
{ 
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullFavoritesPage : ContentPage
    {
        /// <summary>
        /// Guards the three PDF exports, so taps on any export button are ignored until the running
        /// export clears the flag at its end.
        /// </summary>
        bool isExporting = false;
        BullFavoritesViewModel vm;
        public BullFavoritesPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            InitializeComponent();
            // The remove column's cells and the bull column's header (BullFavoritesPage.xaml.g.cs).
            removeTemplate.CellTemplate = new DataTemplate(CreateRemoveItemCell);
            // Columns[1] is addressed by index, so reordering the grid columns in XAML would move
            // this header template onto another column.
            sfGrid.Columns[1].HeaderTemplate = new DataTemplate(CreateHeaderCell);

            sfGrid.GridStyle = new AlternateRowsGridStyle();
            sfGrid.SelectionController = new CustomSelectionController(sfGrid, DorroraColors.Highlight);

            // The first argument is true for the Excel buttons and false for the CSV ones; the
            // second is true for the "All" buttons and false for the "Selected" ones.
            btnExportAllExcel.Command = new Command(async () => await ExportAllOrPrimaryTraits(true, true));
            btnExportAllCSV.Command = new Command(async () => await ExportAllOrPrimaryTraits(false, true));
            btnExportSelectedExcel.Command = new Command(async () => await ExportAllOrPrimaryTraits(true, false));
            btnExportSelectedCSV.Command = new Command(async () => await ExportAllOrPrimaryTraits(false, false));
            
            
            btnExportGeneticSummary.Command = new Command(async () => await ExportGeneticSummary());
            btnExportBullList.Command = new Command(async () => await ExportBullList());
            btnExportBullDetail.Command = new Command(async () => await ExportBullDetails());
            

            btnCreateProposal.Command = new Command(OnCreateProposalClicked);
            btnBack.Command = new Command(OnBackClickedCommand);
            btnMultiSelect.Command = new Command(MultiSelectClickedCommand);
            btnMultiSelectAndroidIOS.Command = new Command(MultiSelectClickedCommand);
            btnCancel.Command = new Command(OnBackClickedCommand);
            btnEditList.Command = new Command(OnEditClickCommand);
            btnCancelEdit.Command = new Command(OnBackClickedCommand);


            btnBack.IsVisible = true;
            // This reads the binding context after InitializeComponent; 'as' leaves vm null if the
            // context is not a BullFavoritesViewModel.
            vm = BindingContext as BullFavoritesViewModel;
            // The UWP layout uses btnMultiSelect and shows the cancel and select-all buttons from
            // the start; other platforms use btnMultiSelectAndroidIOS instead.
            if (Device.RuntimePlatform == "UWP")
            {
                btnMultiSelect.IsVisible = true;
                btnMultiSelectAndroidIOS.IsVisible = false;
                btnCancel.IsVisible = true;
                btnSelectAll.IsVisible = true;
            }
            else
            {
                btnMultiSelect.IsVisible = false;
                btnMultiSelectAndroidIOS.IsVisible = true;
            }
        }

        /// <summary>
        /// Enters edit mode: the kebab button is hidden, the remove column is shown and Cancel is
        /// offered, so grid taps delete rows in sfGrid_GridTapped.
        /// </summary>
        private void OnEditClickCommand()
        {
            kebabButton.IsVisible = false;
            removeTemplate.IsHidden = false;
            btnCancelEdit.IsVisible = true;
            btnMultiSelect.IsVisible = false;
            btnEditList.IsVisible = false;

            // Long press stays detached while editing; OnBackClickedCommand attaches it again.
            sfGrid.GridLongPressed -= SfGrid_GridLongPressed;

            sfGrid.Refresh();
        }

        bool isMultiSelectActive = false;

        /// <summary>
        /// Restores normal mode from edit or multi-select mode: buttons return to their default
        /// visibility and the selection is cleared. Grid handlers are re-registered and selection
        /// goes back to single-row mode.
        /// </summary>
        private async void OnBackClickedCommand()
        {
            ActionMenu.IsVisible = false;
            kebabButton.IsVisible = true;
            removeTemplate.IsHidden = true;
            btnCancelEdit.IsVisible = false;
            btnMultiSelect.IsVisible = true;
            btnEditList.IsVisible = true;
            btnSelectAll.IsVisible = false;
            btnCancel.IsVisible = false;
            isMultiSelectActive = false;

            sfGrid.ClearValue(SfDataGrid.SelectedItemProperty);
            // SelectionChanged is left detached here; it is only reattached by code elsewhere.
            sfGrid.SelectionChanged -= sfGrid_SelectionChanged;
            sfGrid.GridLongPressed -= SfGrid_GridLongPressed;
            // Each -= removes at most one subscription, so two removals drop up to two earlier
            // subscriptions before the single += below.
            sfGrid.GridLongPressed -= new GridLongPressedEventHandler(SfGrid_GridLongPressed);
            await Task.Delay(10);

            // Each handler is removed before it is added, so repeated calls to this method leave
            // exactly one subscription per event.
            sfGrid.GridLongPressed += SfGrid_GridLongPressed;
            sfGrid.CurrentCellDoubleTapped -= sfGrid_CurrentCellDoubleTapped;
            sfGrid.CurrentCellDoubleTapped += sfGrid_CurrentCellDoubleTapped;
            sfGrid.GridTapped -= sfGrid_GridTapped;
            sfGrid.GridTapped += sfGrid_GridTapped;

            sfGrid.SelectedItems.Clear();

            // Cycling through None with a pause before Single drops any multi-row selection the
            // grid still holds before single selection resumes.
            sfGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.None;
            await Task.Delay(150);
            sfGrid.SelectionMode = Syncfusion.SfDataGrid.XForms.SelectionMode.Single;
            // The column at index 10 is hidden again when normal mode is restored.
            sfGrid.Columns[10].IsHidden = true;
            sfGrid.NavigationMode = NavigationMode.Row;

        }

        /// <summary>
        /// Declared async void, so the unread-news check is awaited before base.OnAppearing. The
        /// page state is then reset each time the page is shown.
        /// </summary>
        protected override async void OnAppearing()
        {
            var headerMenuViewModel = hamburgerMenu.BindingContext as DorroraHamburgerMenuButtonViewModel;
            
            await headerMenuViewModel.CheckIfUnreadNewsItemsExist();

            base.OnAppearing();
            // The action menu is closed each time the page reappears, for example after returning
            // from a bull's detail page.
            bullFavoritesViewModel.IsActionMenuVisible = false;
            btnSelectAll.IsVisible = false;
            btnCancel.IsVisible = false;
            PopDataGrid();
            sfGrid?.ClearValue(SfDataGrid.SelectedItemProperty);

            if (btnCancel.IsVisible)
            {
                OnBackClickedCommand();
            }
        }
        void PopDataGrid()
        { 
        }

        /// <summary>
        /// The remove column's visibility decides the meaning of a tap. In edit mode the tapped row
        /// is deleted from the selected favourites list and the list is reloaded; otherwise the
        /// row's breed, country and registration number are passed to SelectBull.
        /// </summary>
        private async void sfGrid_GridTapped(object sender, GridTappedEventArgs e)
        {
            try
            {
                if (removeTemplate.IsHidden == false)
                {

                    var vm = bullFavoritesViewModel;
                    var data = e.RowData as FavoriteBullDisplayModel;

                    await AppRepository.Instance.SavedFavoriteBullListRepository.RemoveBullFromFavoritesListById(data, vm.SelectedFavoriteBullList.Id);
                    // The view model is reloaded from the repository after the delete, so
                    // IsNothingInListTextDisplayed reflects the shortened list.
                    await vm.LoadData(vm.SelectedFavoriteBullList.Id);

                    // When the last bull is removed, edit mode is left so the empty list is shown
                    // in normal mode.
                    if (vm.IsNothingInListTextDisplayed)
                    {
                        OnBackClickedCommand();
                    }
                }
                else
                {
                    var vm = bullFavoritesViewModel;
                    var data = e.RowData as FavoriteBullDisplayModel;
                    // Taps outside a data row give RowData that is not a FavoriteBullDisplayModel,
                    // so 'as' yields null and nothing is opened.
                    if (data != null)
                    {
                        vm.SelectBull(data.Breed, data.Country, data.RegistrationNumber);
                    }
                }

            }
            catch (Exception ex)
            { var baseEx = ex.GetBaseException(); }
        }

        private void sfGrid_SelectionChanged(object sender, GridSelectionChangedEventArgs e)
        {
            // The view model follows the grid's current row; in multi-select mode the rows are
            // read from sfGrid.SelectedItems instead.
            bullFavoritesViewModel.SelectedBull = sfGrid.SelectedItem as FavoriteBullDisplayModel;
        }

        private void sfGrid_CurrentCellDoubleTapped(object sender, GridCurrentCellDoubleTappedEventArgs e)
        {
            // In multi-select mode a tap only selects the row, so a double tap opens the bull.
            var data = e.RowData as FavoriteBullDisplayModel;
            if (isMultiSelectActive && data != null)
            {
                bullFavoritesViewModel.SelectBull(data.Breed, data.Country, data.RegistrationNumber);
            }
        }

        /// <summary>
        /// Grid style giving alternate rows a light grey background and the header a darker grey.
        /// </summary>
        public class AlternateRowsGridStyle : Syncfusion.SfDataGrid.XForms.DataGridStyle
        {
            public AlternateRowsGridStyle() { }

            public override Color GetAlternatingRowBackgroundColor()
            {
                return Color.FromHex("#f9f9f9");
            }

            public override Color GetHeaderBackgroundColor()
            {
                return Color.FromHex("#E1E0E0");
            }
        }

        /// <summary>
        /// Builds one genetic-summary PDF from the selected bulls, or from the whole list when none
        /// are selected, and saves it under the translated "GeneticSummary" name.
        /// </summary>
        public async Task ExportGeneticSummary()
        {
            if (!isExporting)
            {
                isExporting = true;

                List<PdfDocument> pdfList = new List<PdfDocument>();

                List<FavoriteBullDisplayModel> selectedBulls = GetSelectedBulls();
                string fileName = "";
                var vm = BindingContext as BullFavoritesViewModel;

                List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
                // An empty selection means "export everything", so GetWholeBulls supplies every
                // bull in the list.
                if (selectedBulls.Count > 0)
                {
                    listOfBullsAsBull = await vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
                }
                else
                {
                    listOfBullsAsBull = await vm.GetWholeBulls();
                }

                // Exactly one bull puts its BreedCountryRegistration in the loading message. Any
                // other count, including zero, shows the translated "MultipleBulls" text.
                if (listOfBullsAsBull.Count == 1)
                {
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), $"{TranslationHelper.Translate("GeneratingPDF")}{listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration}");
                }
                else
                {
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), $"{TranslationHelper.Translate("GeneratingPDF")}{ TranslationHelper.Translate("MultipleBulls")}");
                }

                pdfList.Add(await PdfHelper.GenerateSummaryPDF(listOfBullsAsBull));

                // fileName starts empty, so the translated name is always used here.
                if (fileName == "")
                {
                    fileName = TranslationHelper.Translate("GeneticSummary");
                }

                // pdfList holds the one generated document, so the single-document SavePDF branch
                // is the one taken.
                if (pdfList.Count > 1)
                {
                    bool saved = await PdfHelper.SavePDF(fileName + ".pdf", PdfHelper.MergePDFs(pdfList));
                }
                else if (pdfList.Count > 0)
                {
                    bool saved = await PdfHelper.SavePDF(fileName + ".pdf", pdfList.First());
                }
                else
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }

                // Only on Android does this method hide the loading screen after saving.
                if (Device.RuntimePlatform == Device.Android)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }

                // A visible remove column means edit mode, and a visible select-all button means
                // the UWP multi-select controls are showing. Either way the page is returned to
                // normal mode after the export.
                if (removeTemplate.IsHidden == false || btnSelectAll.IsVisible)
                {
                    OnBackClickedCommand();
                }

                isExporting = false;
            }
        }

        /// <summary>
        /// Same flow as ExportGeneticSummary, but the document comes from GenerateBullListPDF and
        /// is saved under the translated "BullList" name.
        /// </summary>
        public async Task ExportBullList()
        {
            if (!isExporting)
            {
                isExporting = true;

                List<PdfDocument> pdfList = new List<PdfDocument>();

                List<FavoriteBullDisplayModel> selectedBulls = GetSelectedBulls();
                string fileName = "";
                var vm = BindingContext as BullFavoritesViewModel;

                List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
                if (selectedBulls.Count > 0)
                {
                    listOfBullsAsBull = await vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
                }
                else
                {
                    listOfBullsAsBull = await vm.GetWholeBulls();
                }

                if (listOfBullsAsBull.Count == 1)
                {
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), $"{TranslationHelper.Translate("GeneratingPDF")}{listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration}");
                }
                else
                {
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), $"{TranslationHelper.Translate("GeneratingPDF")}{TranslationHelper.Translate("MultipleBulls")}");
                }

                pdfList.Add(await PdfHelper.GenerateBullListPDF(listOfBullsAsBull));

                if (fileName == "")
                {
                    fileName = TranslationHelper.Translate("BullList");
                }

                if (pdfList.Count > 1)
                {
                    bool saved = await PdfHelper.SavePDF(fileName + ".pdf", PdfHelper.MergePDFs(pdfList));
                }
                else if (pdfList.Count > 0)
                {
                    bool saved = await PdfHelper.SavePDF(fileName + ".pdf", pdfList.First());
                }
                else
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }

                if (Device.RuntimePlatform == Device.Android)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }

                if (removeTemplate.IsHidden == false || btnSelectAll.IsVisible)
                {
                    OnBackClickedCommand();
                }

                isExporting = false;
            }
        }

        /// <summary>
        /// Same flow as the other PDF exports, with a cap on the number of selected bulls and a
        /// file name built from the bulls themselves.
        /// </summary>
        public async Task ExportBullDetails()
        {
            if (!isExporting)
            {
                isExporting = true;

                List<PdfDocument> pdfList = new List<PdfDocument>();

                List<FavoriteBullDisplayModel> selectedBulls = GetSelectedBulls();
                string fileName = "";

                var vm = BindingContext as BullFavoritesViewModel;

                // More than 25 selected bulls shows an alert and builds no PDF. Example: with 26
                // selected, pdfList stays empty and the code falls through to the
                // HideLoadingScreen call below. The cap only checks the selection, so with nothing
                // selected the whole list is exported whatever its size.
                if (selectedBulls.Count > 25)
                {
                    await AppNavigation.DisplayAlert(TranslationHelper.Translate("TooManyAnimals"), TranslationHelper.Translate("TooManyBullDetailsMessage"), TranslationHelper.Translate("Ok"));
                }
                else
                {
                    List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
                    if (selectedBulls.Count > 0)
                    {
                        listOfBullsAsBull = await vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
                    }
                    else
                    {
                        listOfBullsAsBull = await vm.GetWholeBulls();
                    }

                    if (listOfBullsAsBull.Count == 1)
                    {
                        await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), $"{TranslationHelper.Translate("GeneratingPDF")}{listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration}");
                    }
                    else
                    {
                        await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), $"{TranslationHelper.Translate("GeneratingPDF")}{TranslationHelper.Translate("MultipleBulls")}");
                    }

                    pdfList.Add(await PdfHelper.GeneratePDFFromBullAsync(listOfBullsAsBull));

                    if (fileName == "")
                    {
                        // Example: with 3 bulls the file is "BullDetails-Multiple.pdf", and with
                        // one bull it is "BullDetails-" followed by that bull's
                        // BreedCountryRegistration. With zero bulls FirstOrDefault gives null, so
                        // the name is just "BullDetails-".
                        if (listOfBullsAsBull.Count > 1)
                        {
                            fileName = "BullDetails-Multiple";
                        }
                        else
                            fileName = $"BullDetails-{listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration}";
                    }
                }

                if (pdfList.Count > 1)
                {
                    bool saved = await PdfHelper.SavePDF(fileName + ".pdf", PdfHelper.MergePDFs(pdfList));
                }
                else if (pdfList.Count > 0)
                {
                    bool saved = await PdfHelper.SavePDF(fileName + ".pdf", pdfList.First());
                }
                else
                {
                    // Reached when the 25-bull cap stopped generation and pdfList is still empty.
                    await LoadingScreenHelper.HideLoadingScreen();
                }

                if (Device.RuntimePlatform == Device.Android)
                {
                    await LoadingScreenHelper.HideLoadingScreen();
                }

                if (removeTemplate.IsHidden == false || btnSelectAll.IsVisible)
                {
                    OnBackClickedCommand();
                }

                // Cleared here, after the alert path too, so a later tap can start another export.
                isExporting = false;
            }
        }

    }
}
