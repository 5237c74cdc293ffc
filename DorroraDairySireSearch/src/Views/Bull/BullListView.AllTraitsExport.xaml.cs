using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.XlsIO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using AppCenterAnalytics = Microsoft.AppCenter.Analytics.Analytics;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullListView: ContentPage
    {
        private async void ExportAllTraits(bool isExcel)
        {
            // Blocks a second export while one is running. The flag is only reset in the finally
            // block, so it clears even when an exception escapes.
            if (isExporting) return;
            try
            {
                isExporting = true;

                ExcelEngine excelEngine = new ExcelEngine();
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Excel2013;
                IWorkbook workbook = application.Workbooks.Create(1);
                IWorksheet worksheet = workbook.Worksheets[0];

                // Export the Selected Bulld or if non are selected - export all filtered bulls.
                List<Models.Bull> listOfBullsAsBull = new List<Models.Bull>();
                List<BullListDisplayModel> selectedBulls = GetSelectedBulls();
                if (selectedBulls.Count > 0)
                    listOfBullsAsBull = vm.GetListOfBullsBasedOnSelectedDisplayBulls(selectedBulls);
                else
                {
                    if (vm.selectedTabView == 1)
                        listOfBullsAsBull = vm.GetListOfBullsBasedOnDisplayBullsSexed();
                    else
                        listOfBullsAsBull = vm.GetListOfBullsBasedOnDisplayBullsConventional();
                }

                //NOTE: When Exporting Excel or CSV, we'll round PreCheck, PC+, and PC+/- to zero decimal places

                foreach (Models.Bull bull in listOfBullsAsBull)
                {
                    // The conditional needs a typed double? branch for the null result.
                    // Convert.ToDecimal of a null value gives 0, so a missing value stays null. A
                    // value that rounds to zero also becomes null. Math.Round on decimal rounds
                    // halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
                    double? tempVariable = null; // needed to set the value to null

                    // PregCheckValue
                    bull.PregCheckValue = (Convert.ToDouble(Math.Round(Convert.ToDecimal(bull.PregCheckValue))) != 0) ? Convert.ToDouble(Math.Round(Convert.ToDecimal(bull.PregCheckValue))) : tempVariable;

                    // PregCheckPlusValue
                    bull.PregCheckPlusValue = (Convert.ToDouble(Math.Round(Convert.ToDecimal(bull.PregCheckPlusValue))) != 0) ? Convert.ToDouble(Math.Round(Convert.ToDecimal(bull.PregCheckPlusValue))) : tempVariable;

                    // PregCheckPlusTwoValue
                    bull.PregCheckPlusTwoValue = (Convert.ToDouble(Math.Round(Convert.ToDecimal(bull.PregCheckPlusTwoValue))) != 0) ? Convert.ToDouble(Math.Round(Convert.ToDecimal(bull.PregCheckPlusTwoValue))) : tempVariable;
                }


                List<object> exportBulls = MapBullListToExportModel(listOfBullsAsBull);

                worksheet.ImportData(exportBulls, 1, 1, true);

                // When no bulls are selected, All over the empty selection is true, so the
                // unregistered check alone decides the relabelling.
                bool allBreedsAreJersys = selectedBulls.All(x => x.Breed == "JE");

                if (allBreedsAreJersys)
                {
                    // if all bulls in the list are unregistered, change headers to match
                    bool allAreUnregistered = listOfBullsAsBull.All(x => x.IsUnregistered == true);

                    if (allAreUnregistered)
                    {
                        worksheet = ChangeExportLabelsForUnregisteredJersys(worksheet);
                    }
                }

                // Start with Trait Column
                int firstCol = 5;

                // End with the column heading "Est Dep Genomic"
                int lastCol = worksheet.UsedRange.LastColumn - 8;

                // The loop at 112 runs noOfCol times starting at firstCol, so it stops one column
                // before lastCol. For example, LastColumn 40 gives lastCol 32 and noOfCol 27, so
                // columns 5 to 31 are processed.
                int noOfCol = lastCol - firstCol;

                // Make room for averages at the end and get data
                int numberOfRows = worksheet.Rows.Count() - 1;
                int lastRow = worksheet.UsedRange.LastRow;
                // Inserts an empty row below the data to hold the averages. UsedRange is read
                // again afterwards to get its position.
                worksheet.InsertRow(lastRow + 1);

                //refetch last row pos
                lastRow = worksheet.UsedRange.LastRow;
                worksheet.Range[string.Format("D{0}", lastRow)].Text = TranslationHelper.Translate("AveragesColon");

                //Make the average heading stand out                    
                worksheet.Rows[lastRow - 1].CellStyle.Font.Bold = true;
                worksheet.Rows[lastRow - 1].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;

                worksheet.Range[string.Format("D{0}", lastRow)].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignRight;

                Dictionary<string, double> listOfAveragesForColumns = new Dictionary<string, double>();

                List<double> tempListOfColumnValuesThatCanBeAveraged = new List<double>();

                #region Caclulated Avgs
                IName Namex = null;
                try
                {
                    for (int column = 1; column <= noOfCol; column++)
                    {
                        var columnHeaderText = worksheet[1, firstCol].Text;
                        // Each header becomes a workbook name. Two columns with the same header
                        // text throw here, and the inner catch then ends the export before
                        // anything is saved.
                        Namex = worksheet.Names.Add(columnHeaderText); //give a name to the column title
                        Namex.RefersToRange = worksheet[1, firstCol, numberOfRows, firstCol];
                        tempListOfColumnValuesThatCanBeAveraged.Clear();
                        // This pass rewrites every cell, header included, and collects only the
                        // values that parse as numbers.
                        for (int row = 1; row <= numberOfRows + 1; row++)
                        {
                            string valueForThisCell = worksheet[row, firstCol].Value;
                            double theValue;
                            //change the cell value type from string to number else the value will get trimmed starting and ending 0's -eg., "01288995" -> "1288995"
                            if (double.TryParse(valueForThisCell, out theValue))
                            {
                                tempListOfColumnValuesThatCanBeAveraged.Add(theValue);
                            }
                            // Clearing the cell first lets the reassigned string take a new value
                            // type. Assigning the same text directly would keep the old type.
                            worksheet[row, firstCol].Value = ""; //clear the cell content to reset the value type
                            worksheet[row, firstCol].Value = valueForThisCell; //reassign the cell value with the before assigned value type
                        }

                        //get the average value for the current column
                        if (tempListOfColumnValuesThatCanBeAveraged.Count > 0)
                        {
                            // The decimal places come from the untranslated header. For this
                            // reason, translation at 155 must run after this loop. A duplicate key
                            // throws in the same way as a duplicate name.
                            listOfAveragesForColumns.Add(Namex.Name, Math.Round(tempListOfColumnValuesThatCanBeAveraged.Average(), GetTraitDecimalPlacesForFormat(columnHeaderText).Item2)); //find the average for the list
                        }
                        // if there is only one row, duplicate row becomes error, so add 1 to avoid that
                        if (numberOfRows == 1)
                        {
                            // With a single data row, the range at 142 would begin and end on row
                            // 2. It is widened by one row, and this happens only on the first
                            // column because numberOfRows changes.
                            numberOfRows = numberOfRows + 1;
                        }

                        Namex.RefersToRange = worksheet[2, firstCol, numberOfRows, firstCol]; //restrict the name refering range to not to include the column title
                        double value;
                        if (listOfAveragesForColumns.TryGetValue(Namex.Name, out value))
                        {
                            // Columns with no numeric values get no average, so their cell in the
                            // averages row stays empty.
                            worksheet[lastRow, firstCol].Text = listOfAveragesForColumns[Namex.Name].ToString(); //set the value in the last row of the column
                        }
                        firstCol += 1;
                    }

                    //clear the values for cells that are not to be averaged
                    worksheet.Range[lastRow, lastCol, lastRow, worksheet.UsedRange.LastColumn].Clear(true);
                    // Columns A to C of the averages row are cleared. Column D keeps the
                    // "Averages:" label.
                    worksheet.Range[lastRow, 1, lastRow, 3].Clear(true);

                    // Headers are translated in place. This runs after the averages so that the
                    // names and decimal lookups above see the original header text.
                    for (int column = 1; column <= worksheet.Columns.Count(); column++)
                    {
                        var columnHeaderText = worksheet[1, column].Text;
                        var translatedHeaderText = TranslationHelper.Translate(columnHeaderText.Trim()).ToString();
                        worksheet.Rows[0].Columns[column - 1].Text = translatedHeaderText.ToString();
                    }

                    MemoryStream stream = new MemoryStream();
                    if (isExcel)
                    {
                        AppCenterAnalytics.TrackEvent("BullList_Export_AllExcel");

                        workbook.SaveAs(stream);
                        DependencyService.Get<ISave>().Save("BullExportData_AllTraits.xlsx", "application/msexcel", stream);
                    }
                    else
                    {
                        AppCenterAnalytics.TrackEvent("BullList_Export_AllCSV");

                        // For CSV output, the values are separated by commas.
                        workbook.SaveAs(stream, ",");
                        DependencyService.Get<ISave>().Save("BullExportData_AllTraits.csv", "text/csv", stream);
                    }
                    workbook.Close();
                    excelEngine.Dispose();

                    // When the cancel button is visible, the page returns through OnBack_Clicked
                    // once the file has been handed to the save service.
                    if (btnCancel.IsVisible)
                    {
                        OnBack_Clicked();
                    }

                }
                catch (Exception ex)
                {
                    Exception baseException = ex.GetBaseException();
                    await DisplayAlert(TranslationHelper.Translate("Error"), baseException.Message, TranslationHelper.Translate("Ok"));
                }
                #endregion
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                isExporting = false;
            }
        }
    }
}
