/*
 * Builds a spreadsheet of the favourite bulls (the selected ones, or all of them when none are
 * selected) and hands it to the platform save service as an .xlsx or .csv file.
 * MapBullListToExportModel splits the bulls into groups of export rows, and each group becomes its
 * own table on one worksheet: a header row, the data rows and an averages row, with a gap before
 * the next table. The isExporting flag stops a second export from starting while one is running.
 * The finally block clears that flag and leaves the selection UI.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Microsoft.AppCenter.Analytics;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.XlsIO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Syncfusion.XlsIO.Application;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullFavoritesPage : ContentPage
    {
        private async Task ExportAllOrPrimaryTraits(bool isExcel, bool allTraits)
        {
            // A second call made while an export is already running returns at once without doing
            // anything.
            if (isExporting)
                return;
            try
            {
                isExporting = true;
                ExcelEngine excelEngine = new ExcelEngine();
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Excel2013;
                IWorkbook workbook = application.Workbooks.Create(1);
                IWorksheet worksheet = workbook.Worksheets[0];

                BullFavoritesViewModel vm = BindingContext as BullFavoritesViewModel;

                List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
                // With no bulls selected, every favourite bull is exported instead.
                List<FavoriteBullDisplayModel> selectedBulls = GetSelectedBulls();
                if (selectedBulls.Count > 0)
                {
                    listOfBullsAsBull = await vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
                }
                else
                {
                    listOfBullsAsBull = await vm.GetWholeBulls();
                }

                List<List<object>> groupedBulls = await MapBullListToExportModel(listOfBullsAsBull, allTraits);

                // One-based row where the current group's header row is written; it starts at 1
                // for the first group.
                int newBreedRow = 1;
                foreach (List<object> exportBulls in groupedBulls)
                {
                    // Later groups start three rows below the previous table's last used row, so
                    // each table after the first is preceded by two blank rows.
                    if (newBreedRow != 1)
                    {
                        newBreedRow += 3;
                    }
                    // The last argument writes the model's property names as a header row at
                    // newBreedRow, with the data rows below it.
                    worksheet.ImportData(exportBulls, newBreedRow, 1, true);

                    //Replacing UnRegistered JPI & JUI columns
                    Type currentType = exportBulls.FirstOrDefault().GetType();
                    if ((currentType == typeof(ExportAllTraitsJerseyModel) || currentType == typeof(ExportPrimaryTraitsJerseyModel)))
                    {
                        // All() also returns true when there are no "JE" bulls at all. The header
                        // cells are found by their untranslated text, so this renaming has to
                        // happen before the headers are translated further down.
                        if (listOfBullsAsBull.Where(x => x.Breed == "JE").All(x => x.IsUnregistered))
                        {
                            IRange colJPI = worksheet.Rows[newBreedRow - 1].Columns.FirstOrDefault(x => x.Text == "JPI");
                            IRange colJUI = worksheet.Rows[newBreedRow - 1].Columns.FirstOrDefault(x => x.Text == "JerseyUdderIndex");
                            if (colJPI != null)
                            { colJPI.Text = TranslationHelper.Translate("URPI"); }
                            if (colJUI != null)
                            { colJUI.Text = TranslationHelper.Translate("URUI"); }
                        }
                    }

                    int firstCol = 5;//Index of the column where the first numeric trait starts
                    // Column count comes from the row model's property count, less 8 for all
                    // traits or 1 for primary traits. For example, with 20 properties and primary
                    // traits: lastCol = 19 and noOfCol = 14, so the loop below covers columns 5 to
                    // 18.
                    int lastCol = exportBulls.FirstOrDefault().GetType().GetProperties().Count() - (allTraits ? 8 : 1);
                    int noOfCol = lastCol - firstCol;
                    int numberOfRows = worksheet.Rows.Count() - 1;
                    int lastRow = worksheet.UsedRange.LastRow;
                    // A row is inserted below the table, and the Averages label and the averages
                    // are written in the row the used range then ends at.
                    worksheet.InsertRow(lastRow + 1);
                    lastRow = worksheet.UsedRange.LastRow;

                    worksheet.Range[$"D{lastRow}"].Text = TranslationHelper.Translate("AveragesColon");
                    // Rows is indexed from zero, so lastRow - 1 styles the averages row itself.
                    worksheet.Rows[lastRow - 1].CellStyle.Font.Bold = true;
                    worksheet.Rows[lastRow - 1].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                    worksheet.Range[$"D{lastRow}"].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignRight;

                    Dictionary<string, double> listOfAveragesForColumns = new Dictionary<string, double>();
                    List<double> tempListOfColumnValuesThatCanBeAveraged = new List<double>();
                    IName name = null;
                    // Each pass handles one trait column. It names that column's range after its
                    // header, collects every value that parses as a double, and writes the rounded
                    // mean into the averages row. Any existing name with the same header is
                    // removed and re-added so the name points at the current table.
                    for (int column = 1; column <= noOfCol; column++)
                    {
                        string columnHeaderText = worksheet[newBreedRow, firstCol].Text;
                        if (!worksheet.Names.Contains(columnHeaderText))
                        {
                            name = worksheet.Names.Add(columnHeaderText);
                        }
                        else
                        {
                            worksheet.Names.Remove(columnHeaderText);
                            name = worksheet.Names.Add(columnHeaderText);
                        }

                        //Forcing a Recalculation of the mean/average by clearing and resetting (Procedure that is carried out manually in excel)
                        name.RefersToRange = worksheet[newBreedRow, firstCol, numberOfRows, firstCol];
                        tempListOfColumnValuesThatCanBeAveraged.Clear();
                        // The header cell is read too, but it is only averaged if its text parses
                        // as a number. Writing an empty value and then the original back makes the
                        // cell's contents be set again.
                        for (int row = newBreedRow; row <= numberOfRows + 1; row++)
                        {
                            string element = worksheet[row, firstCol].Value;
                            if (Double.TryParse(element, out double value))
                            {
                                tempListOfColumnValuesThatCanBeAveraged.Add(value);
                            }
                            worksheet[row, firstCol].Value = "";
                            worksheet[row, firstCol].Value = element;
                        }
                        // Columns with no numeric values get no average, and their averages cell
                        // is left empty.
                        if (tempListOfColumnValuesThatCanBeAveraged.Count > 0)
                        {
                            listOfAveragesForColumns.Add(name.Name,
                                Math.Round(tempListOfColumnValuesThatCanBeAveraged.Average(), GetTraitDecimalPlacesForFormat(columnHeaderText).Item2));
                        }
                        // A sheet that reports a single row is widened to row 2, so the final
                        // named range spans at least one data row.
                        if (numberOfRows == 1)
                        {
                            numberOfRows += 1;
                        }
                        name.RefersToRange = worksheet[2, firstCol, numberOfRows, firstCol];

                        if (listOfAveragesForColumns.TryGetValue(name.Name, out double given))
                        {
                            // The rounding digits come from the second item returned by
                            // GetTraitDecimalPlacesForFormat for that header.
                            worksheet[lastRow, firstCol].Text = listOfAveragesForColumns[name.Name].ToString();
                        }

                        firstCol++;
                    }

                    // Clears the averages row past the last trait column and in columns A to C,
                    // leaving the label in D and the averages.
                    worksheet.Range[lastRow, lastCol, lastRow, worksheet.UsedRange.LastColumn].Clear(true);
                    worksheet.Range[lastRow, 1, lastRow, 3].Clear(true);
                    // Converts the one-based header row into the zero-based index used by Rows: 1
                    // becomes 0, and 10 becomes 9.
                    newBreedRow = (newBreedRow == 1) ? 0 : (newBreedRow - 1);

                    for (int column = 1; column <= worksheet.Columns.Count(); column++)
                    {
                        //Now we need to translate the column Headers
                        string columnHeaderText = worksheet[newBreedRow + 1, column].Text;
                        if (columnHeaderText != null)
                        {
                            // Spaces are removed from the header before lookup, so "Jersey Udder
                            // Index" is looked up as "JerseyUdderIndex".
                            string translatedHeaderText = TranslationHelper.Translate(columnHeaderText.Trim().Replace(" ", "").ToString());
                            // Zero-based Rows[newBreedRow].Columns[column - 1] is the same cell as
                            // the one-based worksheet[newBreedRow + 1, column] read above.
                            worksheet.Rows[newBreedRow].Columns[column - 1].Text = translatedHeaderText;
                        }
                    }

                    // The next group is positioned from this table's last used row, its averages
                    // row.
                    newBreedRow = worksheet.UsedRange.LastRow;
                    name = null;
                }

                MemoryStream stream = new MemoryStream();

                string fileName = allTraits ? "BullExportData_AllTraits" : "BullExportData_PrimaryTraits";
                if (isExcel)
                {
                    Analytics.TrackEvent("BullFavoriteView_Excel_" + fileName);
                    workbook.SaveAs(stream);
                    DependencyService.Get<ISave>().Save($"{fileName}.xlsx", "application/msexcel", stream);
                }
                else
                {
                    Analytics.TrackEvent("BullFavoriteView_CSV_" + fileName);
                    // The "," argument saves the workbook as comma-separated text instead of an
                    // Excel file.
                    workbook.SaveAs(stream, ",");
                    DependencyService.Get<ISave>().Save($"{fileName}.csv", "text/csv", stream);
                }

                workbook.Close();
                excelEngine.Dispose();
            }
            catch (Exception ex)
            {
                ex.GetBaseException();
                throw ex;
            }
            finally
            {
                // Runs on success and on failure alike, so a failed export does not block later
                // exports.
                isExporting = false;

                // Exit the exporting UI mode
                if (!removeTemplate.IsHidden || btnSelectAll.IsVisible)
                {
                    // Returns to normal view when the remove template is showing or the select-all
                    // button is visible.
                    OnBackClickedCommand();
                }
            }
        }
    }
}
