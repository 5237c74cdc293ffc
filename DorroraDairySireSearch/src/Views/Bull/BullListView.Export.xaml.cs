/*
 * Exports the bull list page as PDF documents or as spreadsheet and CSV files. ConfirmPDF_Clicked
 * runs a PDF wizard one step per click, and the view model's submenu visibility flags record which
 * step is current. Its path goes from the option menu, optionally through cover page info, cover
 * image and pricing, and ends in CreateAndSavePDF. DoExportStuff offers spreadsheet or CSV export
 * of all or only the selected traits. ConfirmPDF_Clicked and ExportSelectedTraits share the
 * isExporting flag, so a new call is ignored while one is still running. GetSelectedBulls reads
 * the selection from the sexed grid when selectedTabView is 1, and from the conventional grid
 * otherwise.
 */
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Services;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using Syncfusion.Pdf;
using Syncfusion.SfDataGrid.XForms.Exporting;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullListView : ContentPage
    {
        /// <summary>
        /// Picks the step from whichever submenu is visible. The option menu may show an alert,
        /// open cover page info, open pricing or generate the PDF directly. Cover page info moves
        /// on to cover image. Cover image moves on to pricing or generates the PDF. Pricing
        /// validates its input and then generates.
        /// </summary>
        private async void ConfirmPDF_Clicked(Object obj)
        {
            // A second tap during an awaited step is dropped. The finally block clears the flag,
            // so a failed step does not block later exports.
            if (isExporting)
            {
                return;
            }
            try
            {
                isExporting = true;
                if (vm.IsPDFOrCSVSubMenuVisible)
                {
                    // Selected rows take precedence. When no rows are selected, every displayed
                    // bull of the current tab is used, the same rule CreateAndSavePDF applies.
                    List<BullListDisplayModel> selectedBulls = GetSelectedBulls();

                    List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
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

                    // Individual bull detail PDFs are limited to 25 animals. With 26 bulls and the
                    // individual option checked, the alert shows and the wizard stays on the
                    // option menu. This check comes first, so it applies even when the cover sheet
                    // is also checked.
                    if (listOfBullsAsBull.Count > 25 && vm.IsPDFExportIndividualChecked)
                    {
                        await AppNavigation.DisplayAlert(TranslationHelper.Translate("TooManyAnimals"), TranslationHelper.Translate("TooManyBullDetailsMessage"), TranslationHelper.Translate("Ok"));
                    }
                    else if (vm.IsPDFExportCoverSheetChecked)
                    {
                        vm.IsPDFOrCSVSubMenuVisible = false;
                        vm.IsCoverImageSubMenuVisible = false;
                        vm.IsCoverPageInfoSubMenuVisible = true;
                        bullListViewModel.PopulateProposal();
                    }
                    else if(vm.IsPDFExportPricingChecked)
                    {
                        vm.IsPDFOrCSVSubMenuVisible = false;
                        // Awaits a short delay between hiding one submenu and showing the next, so
                        // the two visibility changes happen in separate steps.
                        await Task.Delay(1);
                        vm.IsPricingSubMenuVisible = true;
                        bullListViewModel.PopulatePricingAnimals();
                    }
                    else
                    {
                        await CreateAndSavePDF();
                    }
                }
                else if (vm.IsCoverPageInfoSubMenuVisible)
                {
                    vm.IsCoverPageInfoSubMenuVisible = false;
                    vm.IsCoverImageSubMenuVisible = true;
                }
                else if (vm.IsCoverImageSubMenuVisible)
                {
                    // Pricing still needs its own step after the cover image, so generation waits
                    // until pricing is confirmed.
                    if (vm.IsPDFExportPricingChecked == true)
                    {
                        vm.IsCoverImageSubMenuVisible = false;
                        await Task.Delay(1);
                        vm.IsPricingSubMenuVisible = true;
                        bullListViewModel.PopulatePricingAnimals();
                    }
                    else
                    {
                        await CreateAndSavePDF();

                        vm.IsCoverImageSubMenuVisible = false;
                        // User info is saved only after the PDF has been created.
                        await bullListViewModel.SaveUserInfo();
                    }
                }
                else if (vm.IsPricingSubMenuVisible)
                {
                    // If validation fails, the pricing submenu stays open so the values can be
                    // corrected. The discount is applied only to input that passed validation.
                    var isValidModel = await CheckIsPricingAnimalsValid();
                    if (isValidModel) {
                        bullListViewModel.ApplyPricingDiscount();
                        await CreateAndSavePDF();

                        // Prevent overwriting current cover page info for exporting pricing
                        if(bullListViewModel.IsProposalPopulated)
                        {
                            await bullListViewModel.SaveUserInfo();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown, because an async void handler has no
                // caller that could observe it.
                Logger.Log(e, true);
                return;
            }
            finally
            {
                isExporting = false;
            }
        }

        /// <summary>
        /// Input is valid when every price is nonzero and the units are either all positive or all
        /// zero, with null counting as zero. Units 5, 0, 3 fail because they are neither all
        /// positive nor all zero; units 0, 0 pass. A negative unit value fails both tests. A null
        /// price reads as zero and raises the price error. An empty collection passes, because Any
        /// is false and All is true.
        /// </summary>
        private async Task<bool> CheckIsPricingAnimalsValid()
        {
            var animals = bullListViewModel.PricingAnimals;
            if (animals.Any(x => x.Price.GetValueOrDefault() == Decimal.Zero))
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("PricingError"), TranslationHelper.Translate("PricingPriceErrorMessage"), TranslationHelper.Translate("Ok"));
                return false;
            }
            else if (!animals.All(x => x.Units.GetValueOrDefault() > Decimal.Zero) && !animals.All(x => x.Units.GetValueOrDefault() == Decimal.Zero))
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("PricingError"), TranslationHelper.Translate("PricingUnitsErrorMessage"), TranslationHelper.Translate("Ok"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Generates one document for each checked option, in the order summary, bull list,
        /// pricing, individual. The file name comes from the first document produced. Several
        /// documents are merged into a single file before saving.
        /// </summary>
        async Task CreateAndSavePDF()
        {
            List<PdfDocument> pdfList = new List<PdfDocument>();
            List<BullListDisplayModel> selectedBulls = GetSelectedBulls();
            string fileName = "";

            List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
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

            // The loading message names the bull's registration when there is exactly one bull,
            // and uses the multiple-bulls text otherwise.
            if (listOfBullsAsBull.Count == 1)
            {
                await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), TranslationHelper.Translate("GeneratingPDF") + listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration);
            }
            else
            {
                await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), TranslationHelper.Translate("GeneratingPDF") + TranslationHelper.Translate("MultipleBulls"));
            }

            if (vm.IsPDFExportSummaryChecked)
            {
                Analytics.TrackEvent("BullList_PDF_Summary");
                pdfList.Add(await PdfHelper.GenerateSummaryPDF(listOfBullsAsBull));
                // The summary is produced first, so when it is checked its name always wins.
                if (fileName == "") { fileName = TranslationHelper.Translate("GeneticSummary"); }
            }

            if (vm.IsPDFExportListChecked)
            {
                // The bull list document is generated only when at least one bull has breed HO or
                // JE. Otherwise this option adds nothing and does not set the file name.
                if (listOfBullsAsBull.Any(x => x.Breed == "HO" || x.Breed == "JE")) // check if HO or JE
                {
                    Analytics.TrackEvent("BullList_PDF_BullList");
                    pdfList.Add(await PdfHelper.GenerateBullListPDF(listOfBullsAsBull));
                    if (fileName == "") { fileName = TranslationHelper.Translate("BullList"); }
                }
            }

            if (vm.IsPDFExportPricingChecked)
            {
                Analytics.TrackEvent("BullList_PDF_PriceList");
                pdfList.Add(await PdfHelper.GeneratePricingList(bullListViewModel.PricingAnimals, bullListViewModel.SelectedCurrency));
                // Example: with only pricing checked and one bull, the name is "PricingList-"
                // followed by that bull's registration. If the summary is also checked, the name
                // is already the translated summary title.
                if (fileName == "")
                {
                    if (listOfBullsAsBull.Count > 1) { fileName = "PricingList-Multiple"; }
                    else { fileName = "PricingList-" + listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration; }
                }
            }

            if (vm.IsPDFExportIndividualChecked)
            {
                Analytics.TrackEvent("BullList_PDF_IndividualBull");
                pdfList.Add(await PdfHelper.GeneratePDFFromBullAsync((IEnumerable<Models.Bull>)listOfBullsAsBull));
                if (fileName == "")
                {
                    if (listOfBullsAsBull.Count > 1) { fileName = "BullDetails-Multiple"; }
                    else { fileName = "BullDetails-" + listOfBullsAsBull.FirstOrDefault()?.BreedCountryRegistration; }
                }
            }

            // Runs before saving, whether or not any document was produced.
            await vm.SavePDFToUserProfileIfNecessary();

            // save to storage
            if (pdfList.Count > 1)
            {
                // Merged output is saved under the first document's name with ".pdf" appended.
                var isSaved = await PdfHelper.SavePDF(fileName + ".pdf", PdfHelper.MergePDFs(pdfList));
            }
            else if (pdfList.Count > 0)
            {
                var isSaved = await PdfHelper.SavePDF(fileName + ".pdf", pdfList.First());
            }
            // if no pdf list, android requires hide
            else
            {
                await LoadingScreenHelper.HideLoadingScreen();
            }

            // Android mandates we hide after saving
            if (Device.RuntimePlatform == "Android")
            {
                await LoadingScreenHelper.HideLoadingScreen();
            }
            // The submenus are reset after every run, including runs that produced no document, so
            // the next export starts again from the first menu.
            vm.ResetSubMenuVisibilities();
        }

        /// <summary>
        /// Shows an action sheet with four export choices. The result is compared against the same
        /// translated strings that were offered, so Cancel or dismissing the sheet matches none of
        /// them and nothing is exported.
        /// </summary>
        async void DoExportStuff()
        {
            ObservableCollection<object> selectedBulls;
            if (vm.selectedTabView == 1)
            {
                selectedBulls = sfGridSexed.SelectedItems;
            }
            else
            {
                selectedBulls = sfGridConventional.SelectedItems;
            }

            var allExcel = TranslationHelper.Translate("ExportAllExcel");
            var allCSV = TranslationHelper.Translate("ExportAllCSV");
            var selectedExcel = TranslationHelper.Translate("ExportSelectedExcel");
            var selectedCSV = TranslationHelper.Translate("ExportSelectedCSV");
            var chosenOption = await AppNavigation.DisplayActionSheet(TranslationHelper.Translate("ExportOptions"), TranslationHelper.Translate("Cancel"), new List<string> { allExcel, allCSV, selectedExcel, selectedCSV });
            if (chosenOption == allExcel)
            {
                Analytics.TrackEvent("BullList_Export_AllExcel");
                ExportAllTraits(true);
            }
            else if (chosenOption == allCSV)
            {
                Analytics.TrackEvent("BullList_Export_AllCSV");
                ExportAllTraits(false);
            }
            else if (chosenOption == selectedExcel)
            {
                Analytics.TrackEvent("BullList_Export_SelectedExcel");
                ExportSelectedTraits(true);
            }
            else if (chosenOption == selectedCSV)
            {
                Analytics.TrackEvent("BullList_Export_SelectedCSV");
                ExportSelectedTraits(false);
            }
        }

        /// <summary>
        /// Temporarily swaps the current tab's display collection for the selected rows, so the
        /// grid export contains only those rows. It then exports the grid, adjusts the worksheet,
        /// saves it and puts the original rows back. With no selection, every displayed row is
        /// exported.
        /// </summary>
        private async void ExportSelectedTraits(bool isExcel)
        {
            if (isExporting)
            {
                return;
            }
            try
            {
                isExporting = true;

                // Snapshot copied with ToList before the swap, so the finally block can reload the
                // original rows.
                List < BullListDisplayModel > oldItemSource;
                if (vm.selectedTabView == 1)
                {
                    oldItemSource = bullListViewModel.DisplayBullsSexed.ToList();
                }
                else
                {
                    oldItemSource = bullListViewModel.DisplayBullsConventional.ToList();
                }

                List<BullListDisplayModel> selectedBulls = GetSelectedBulls();

                try
                {
                    if (selectedBulls.Count > 0)
                    {
                        if (vm.selectedTabView == 1)
                        {
                            // Loads the selected rows into the collection the sexed grid exports
                            // from. The finally block loads the snapshot back.
                            bullListViewModel.DisplayBullsSexed.AddItems(selectedBulls, true);
                        }
                        else
                        {
                            bullListViewModel.DisplayBullsConventional.AddItems(selectedBulls, true);
                        }
                    }

                    // Create new grid columns for export
                    if (vm.selectedTabView == 1)
                    {
                        // The export layout must be in place before ExportToExcel reads the grid's
                        // columns.
                        CreateDefaultColumnsForExportSexed();
                    }
                    else
                    {
                        CreateDefaultColumnsForExportConventional();
                    }

                    var excelExport = new DataGridExcelExportingController();
                    var option = new Syncfusion.SfDataGrid.XForms.Exporting.DataGridExcelExportingOption();
                    // Uses a fixed row height of 20 and column width of 64 instead of the grid's
                    // own sizes, and includes the table summary. The three listed columns are left
                    // out by their mapping names.
                    option.ExportRowHeight = false;
                    option.DefaultRowHeight = 20;
                    option.ExportColumnWidth = false;
                    option.DefaultColumnWidth = 64;
                    option.ExportTableSummary = true;
                    option.ExcludedColumns = new List<string> { "CalvingAbility", "MilkingAbility", "CalfSurvivability" };

                    ExcelEngine excelEngine;
                    if (vm.selectedTabView == 1)
                    {
                        excelEngine = excelExport.ExportToExcel(sfGridSexed, option);
                    }
                    else
                    {
                        excelEngine = excelExport.ExportToExcel(sfGridConventional, option);
                    }

                    // The exported grid is in the first worksheet of the first workbook.
                    IWorkbook workbook = excelEngine.Excel.Workbooks[0];
                    var worksheet = workbook.Worksheets[0];

                    // Changing the location & wording of the 'Jersey Production Index (JPI)' label if applicable
                    if (selectedBulls.Count > 0 && selectedBulls.All(x => x.Breed == "JE"))
                    {
                        var bulls = bullListViewModel.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
                        if(bulls.All(x => x.IsUnregistered))
                        {
                            worksheet = ChangeExportLabelsForUnregisteredJersys(worksheet);
                        }
                    }

                    // Removing the 'Sex Semen Over Price' column if applicable
                    if (vm.selectedTabView == 1)
                    {
                        var column = sfGridSexed.Columns.Where(c => c.MappingName == "SexSemenPriceCombined").FirstOrDefault();
                        if(column != null)
                        {
                            // Grid column indexes start at 0 and worksheet columns start at 1,
                            // hence the +1. A column at grid index 3 is deleted as worksheet
                            // column 4.
                            var position = sfGridSexed.Columns.IndexOf(column);
                            worksheet.DeleteColumn(position + 1);
                        }
                    }
                    else
                    {
                        var column = sfGridConventional.Columns.Where(c => c.MappingName == "FormattedRetailPrice").FirstOrDefault();
                        if (column != null)
                        {
                            var position = sfGridConventional.Columns.IndexOf(column);
                            worksheet.DeleteColumn(position + 1);
                        }
                    }

                    // styling the last row to be bolded and centered text
                    var lastRow = worksheet.UsedRange.LastRow;
                    worksheet.Rows[lastRow-1].CellStyle.Font.Bold = true;
                    worksheet.Rows[lastRow-1].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;

                    // The same workbook is written either as xlsx or as comma-separated text. The
                    // platform's ISave implementation receives the file name and MIME type along
                    // with the stream.
                    MemoryStream stream = new MemoryStream();
                    if (isExcel)
                    {
                        Analytics.TrackEvent("BullList_Export_SelectedExcel");
                        workbook.SaveAs(stream);
                        DependencyService.Get<ISave>().Save("BullExportData_FilteredTraits.xlsx", "application/msexcel", stream);
                    }
                    else
                    {
                        Analytics.TrackEvent("BullList_Export_SelectedCSV");
                        workbook.SaveAs(stream, ",");
                        DependencyService.Get<ISave>().Save("BullExportData_FilteredTraits.csv", "text/csv", stream);
                    }
                    // The workbook is closed and the engine disposed only after the stream has
                    // been handed to ISave.
                    workbook.Close();
                    excelEngine.Dispose();
                }
                catch (Exception e)
                {
                    // Export errors stop here, and the finally block below still restores the
                    // original rows.
                    var baseEx = e.GetBaseException();
                }
                finally
                {
                    // Restoring the original bulls
                    if (selectedBulls.Count > 0)
                    {
                        if (vm.selectedTabView == 1)
                        {
                            bullListViewModel.DisplayBullsSexed.AddItems(oldItemSource, true);
                        }
                        else
                        {
                            bullListViewModel.DisplayBullsConventional.AddItems(oldItemSource, true);
                        }
                        OnBack_Clicked();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                // Cleared in the outer finally, so the flag is reset even when an exception leaves
                // the method.
                isExporting = false;
            }            
        }

        /// <summary>
        /// This method will rename the cell values to match what we want them to be for unregistered Jersey bulls
        /// </summary>
        /// <param name="worksheet"></param>
        /// <returns></returns>
        private IWorksheet ChangeExportLabelsForUnregisteredJersys(IWorksheet worksheet)
        {
            // Searches the header row for the raw key or its translation, so either form of the
            // header text is found. A header that is not present is left unchanged, and the same
            // worksheet instance is returned.
            var uniderIndex = worksheet.Rows[0].Columns.FirstOrDefault(x => x.Text == "JPI" || x.Text == TranslationHelper.Translate("JPI"));
            var udderPosition = worksheet.Rows[0].Columns.FirstOrDefault(x => x.Text == "JerseyUdderIndex" || x.Text == TranslationHelper.Translate("JerseyUdderIndex"));
            if (uniderIndex != null)
            {
                uniderIndex.Text = TranslationHelper.Translate("URPI");
            }
            if (udderPosition != null)
            {
                udderPosition.Text = TranslationHelper.Translate("URUI");
            }
            return worksheet;
        }

        /// <summary>
        /// Copies the current tab grid's SelectedItems using an as cast, so an item of another type
        /// would be added as null. The list is empty when nothing is selected, which callers treat
        /// as "use all displayed bulls".
        /// </summary>
        private List<BullListDisplayModel> GetSelectedBulls()
        {
            List<BullListDisplayModel> selectedBulls = new List<BullListDisplayModel>();
            if (vm.selectedTabView == 1)
            {
                foreach (var selectedBull in sfGridSexed.SelectedItems)
                {
                    selectedBulls.Add(selectedBull as BullListDisplayModel);
                }
            }
            else
            {
                foreach (var selectedBull in sfGridConventional.SelectedItems)
                {
                    selectedBulls.Add(selectedBull as BullListDisplayModel);
                }
            }

            return selectedBulls;
        }
    }
}
