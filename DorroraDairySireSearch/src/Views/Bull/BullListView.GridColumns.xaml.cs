/*
 * Rebuilds the trait columns and the average summary rows of the two bull grids, sfGridSexed and
 * sfGridConventional, from the active filters, and starts the three PDF exports. The shared
 * helpers choose their grid by vm.selectedTabView, where 1 means the sexed grid. Columns are built
 * one active filter at a time: a column is inserted at a rising position and matched with a
 * summary column whose number format depends on the trait name. ClearColumns strips a grid back to
 * its ShortName column. The build also changes Name, MappingName and DisplayName on the FilterItem
 * objects, so later rebuilds see those changed values.
 */
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using Dorrora.DairySireSearch.Models.Filters;
using Syncfusion.Data;
using Dorrora.DairySireSearch.Helpers;
using System.Linq;
using Syncfusion.SfDataGrid.XForms;
using Dorrora.DairySireSearch.Models;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullListView : ContentPage
    {
        #region Filter columns
        /// <summary>
        /// Builds the sexed grid's trait columns from the active filters, inserting from position 2
        /// so the first columns stay in front, then attaches its average row in place of the last one.
        /// </summary>
        private void PopDataGridColumnsSexed()
        {
            // Where is deferred, so the active filters are picked as the loop runs. The loop
            // changes Name and MappingName on these FilterItem objects.
            var filters = bullListViewModel.GetFilterItems().Where(filter => filter.IsFilterActive);

            var bullNameColumn = sfGridSexed.Columns[0];

            // The Bulls summary goes into the sexed or the conventional row depending on
            // vm.selectedTabView, not always into the sexed row.
            AddSumamryToShortNameColumn();

            // Starts at 2 and rises only when a trait column is added. Skipped, MarketingList and
            // index-matching filters leave it unchanged.
            var index = 2;
            foreach (var filter in filters)
            {
                // These selection filters get no column and no summary, and they do not move the
                // insert position.
                if (filter.Name == "Company" || filter.Name == "Breed" || filter.Name == "PolledNotPolled" || filter.Name == "AvailabilityStatus" || filter.Name == "Genomic vs. Daughter Proven" || filter.Name == "RedRedCarrier" || filter.Name == "BetaCasein" || filter.Name == "KappaCasein" || filter.Name == "VIP" || filter.Name == "Index")
                {
                    continue;
                }

                // MarketingList adds a single GenChoiceAvailability column and keeps index, so the
                // next trait column is inserted in front of it. For example, GenChoiceAvailability
                // goes in at 2, the next trait also goes in at 2, and GenChoiceAvailability moves
                // to 3.
                if (filter.Name == "MarketingList")
                {
                    // The cast requires this filter to be a SelectOneFilterItem with a
                    // SelectedItem; otherwise this line throws.
                    string marketingList = ((SelectOneFilterItem)filter).SelectedItem.DisplayText;
                    string v = "GenChoiceAvailability";
                    var column = new GridTextColumn { MappingName = v, HeaderText = TranslationHelper.Translate("GenChoiceAvailability"), LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center };

                    {
                        // The columns are copied into a list so that Any can check for an existing
                        // GenChoiceAvailability column; without that check a second rebuild would
                        // add a duplicate.
                        List<GridColumn> myList = new List<GridColumn>();
                        foreach (var c in sfGridSexed.Columns)
                        {
                            myList.Add(c);
                        }
                        var contains = myList.Any(x => x.MappingName == column.MappingName);
                        if (!contains)
                        {
                            sfGridSexed.Columns.Insert(index, column);
                        }
                    }
                    continue;
                }

                var shortNameColumn = sfGridSexed.Columns["IndexValue"].HeaderText;
                // The change is stored on the item itself, so "HealthDollars" stays "Health" for
                // the summary name and for GetTraitDecimalPlacesForFormat on this and later
                // rebuilds.
                if (filter.Name.Contains("Dollars"))
                {
                    filter.Name = filter.Name.Replace("Dollars", "");
                }
                // MappingName now holds the translated ICC text, which the comparison below checks
                // against a column header. The column and summary builders map it back to "ICC"
                // for data binding.
                if (filter.MappingName == "ICC")
                {
                    filter.MappingName = TranslationHelper.Translate("ICC");
                }
                // A filter for the index already shown in the IndexValue column of
                // sfGridConventional gets no column of its own. ICC, JPI, PPR and PTI are matched
                // by MappingName. Net Merit, Cheese Merit and TPI are matched by DisplayName, and
                // "NM" and "CM" are also accepted as the header text.
                if ((filter.Name == "ICC" && filter.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText) || (filter.Name == "LifetimeNetMerit" && (filter.DisplayName == sfGridConventional.Columns["IndexValue"].HeaderText || "NM" == sfGridConventional.Columns["IndexValue"].HeaderText)) || (filter.Name == "LifetimeCheeseMerit" && (filter.DisplayName == sfGridConventional.Columns["IndexValue"].HeaderText || "CM" == sfGridConventional.Columns["IndexValue"].HeaderText)) || (filter.Name == "TPI" && filter.DisplayName == sfGridConventional.Columns["IndexValue"].HeaderText) || (filter.Name == "JPI" && filter.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText) || (filter.Name == "PPR" && filter.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText) || (filter.Name == "PTI" && filter.MappingName == sfGridConventional.Columns["IndexValue"].HeaderText))
                {
                    // Takes out a column already at this position when that trait's column exists,
                    // and index stays the same.
                    CheckAndRemoveColumnIfExistsAtIndexSexed(index, filter);
                }
                else
                {
                    AddColumnFilterSexed(filter, index);
                    AddSummaryToColumnSexed(filter);
                    index++;
                }
            }

            // Each rebuild fills a new summary row, which replaces the attached one so a single
            // average row shows the current columns.
            sfGridSexed.TableSummaryRows.Clear();
            sfGridSexed.TableSummaryRows.Add(summaryRowSexed);
        }
        /// <summary>
        /// The test looks for the filter's MappingName anywhere in the grid, but the removal is by
        /// position. Whatever column sits at index is removed, whether or not it is the one that
        /// matched.
        /// </summary>
        private void CheckAndRemoveColumnIfExistsAtIndexConventional(int index, FilterItem filter)
        {
            List<GridColumn> myList = new List<GridColumn>();
            foreach (var c in sfGridConventional.Columns)
            {
                myList.Add(c);
            }
            var contains = myList.Any(x => x.MappingName == filter.MappingName);
            if (contains)
            {
                sfGridConventional.Columns.Remove(this.sfGridConventional.Columns[index]);
            }
        }

        /// <summary>
        /// Sexed counterpart of the conventional check above, with the same split between a name
        /// test over the whole grid and a removal by position.
        /// </summary>
        private void CheckAndRemoveColumnIfExistsAtIndexSexed(int index, FilterItem filter)
        {

            List<GridColumn> myList = new List<GridColumn>();
            foreach (var c in sfGridSexed.Columns)
            {
                myList.Add(c);
            }
            var contains = myList.Any(x => x.MappingName == filter.MappingName);
            if (contains)
            {
                sfGridSexed.Columns.Remove(this.sfGridSexed.Columns[index]);
            }
        }

        /// <summary>
        /// Resets the first column of the grid on the selected tab, 1 being sexed, so it takes the
        /// width left over after the trait columns.
        /// </summary>
        private void SetBullColumnSizerValueBasedOnNumberOfColumns()
        {
            if (vm.selectedTabView == 1)
            {
                sfGridSexed.Columns[0].ColumnSizer = ColumnSizer.Star;       // Set default column sizing to use star.
                // An explicit Width takes precedence over ColumnSizer, so it is cleared to NaN
                // before Star sizing can apply.
                if (!double.IsNaN(sfGridSexed.Columns[0].Width))
                    sfGridSexed.Columns[0].Width = double.NaN;
                sfGridSexed.GridColumnSizer.ResetAutoWidth(sfGridSexed.Columns[0]);
                // Refresh(true) recalculates the widths of all columns, so the other columns
                // adjust around the resized first column.
                sfGridSexed.GridColumnSizer.Refresh(true);
            }
            else
            {
                sfGridConventional.Columns[0].ColumnSizer = ColumnSizer.Star;       // Set default column sizing to use star.
                if (!double.IsNaN(sfGridConventional.Columns[0].Width))
                    sfGridConventional.Columns[0].Width = double.NaN;
                sfGridConventional.GridColumnSizer.ResetAutoWidth(sfGridConventional.Columns[0]);
                sfGridConventional.GridColumnSizer.Refresh(true);
            }
        }

        /// <summary>
        /// RetailPrice gets no average. Each call appends a column, so the row has to be cleared
        /// elsewhere to avoid duplicates.
        /// </summary>
        private void AddSummaryToColumnConventional(FilterItem filterItem)
        {
            if (filterItem.Name != "RetailPrice")
            {
                // The format comes from the trait's decimal tier. Milk gives "{Average:#}",
                // ProductiveLife gives "{Average:0.0}", and any other name gives "{Average:0.00}".
                // The translated ICC mapping is sent back to "ICC" so the average binds to the
                // data property.
                summaryRowConventional.SummaryColumns.Add(new GridSummaryColumn { Name = filterItem.Name, MappingName = filterItem.MappingName == TranslationHelper.Translate("ICC") ? "ICC" : filterItem.MappingName, Format = "{Average:" + GetTraitDecimalPlacesForFormat(filterItem.Name).Item1 + "}", SummaryType = Syncfusion.Data.SummaryType.DoubleAggregate });
            }
        }
        /// <summary>
        /// Sexed counterpart of AddSummaryToColumnConventional, with the same RetailPrice exclusion
        /// and the same ICC mapping.
        /// </summary>
        private void AddSummaryToColumnSexed(FilterItem filterItem)
        {
            if (filterItem.Name != "RetailPrice")
            {
                summaryRowSexed.SummaryColumns.Add(new GridSummaryColumn { Name = filterItem.Name, MappingName = filterItem.MappingName == TranslationHelper.Translate("ICC") ? "ICC" : filterItem.MappingName, Format = "{Average:" + GetTraitDecimalPlacesForFormat(filterItem.Name).Item1 + "}", SummaryType = Syncfusion.Data.SummaryType.DoubleAggregate });
            }
        }
        /// <summary>
        /// Returns a number format mask and its count of decimal places. Only the mask (Item1) is
        /// read by the summary builders.
        /// </summary>
        private Tuple<string, int> GetTraitDecimalPlacesForFormat(string filterName)
        {
            // Names in this list average to whole numbers. The term filterName + "%" == "RHA%" is
            // true only for the name "RHA".
            if (filterName == "ICC" || filterName == "Health" || filterName == "ProductionEfficiency" || filterName == "FertilityAndFitness" || filterName == "LifetimeNetMerit" || filterName == "LifetimeNetMeritReliability" || filterName == "LifetimeCheeseMerit" || filterName == "TPI" || filterName == "Milk" || filterName == "Fat" || filterName == "Protein" || filterName == "CombinedFatAndProtein" || filterName == "FeedSaved" || filterName == "RobotComposite" || filterName == "PregCheck" || filterName == "PregCheckPlus" || filterName == "PregCheckPlusTwoValue" || filterName == "BodyConditionScore" || filterName == "MilkingSpeed" || filterName == "MilkingTemperament" || filterName == "MastitisResistance" || filterName == "DigitalDermatitis" || filterName == "DairyWellnessProfitIndex" || filterName == "WellnessTraitIndex" || filterName == "CalfWellnessTraitIndex" || filterName + "%" == "RHA%" || filterName == "CheeseMaximizer" || filterName == "Sustainability" || filterName == "Fertility" || filterName == "AgeAtFirstCalving" || filterName == "JPI" || filterName == "BBR" || filterName == "PPR" || filterName == "PTI")
            {
                return new Tuple<string, int>("#", 0);
            }
            else if (filterName == "ProductiveLife" || filterName == "CowLivability" || filterName == "DaughterPregnancyRate" || filterName == "CowConceptionRate" || filterName == "HeiferConceptionRate" || filterName == "SireConceptionRate" || filterName == "ExpectedFutureInbreeding" || filterName == "Hypocalcemia" || filterName == "DisplacedAbomasum" || filterName == "Ketosis" || filterName == "Mastitis" || filterName == "Metritis" || filterName == "RetainedPlacenta" || filterName == "SireCalvingEase" || filterName == "DaughterCalvingEase" || filterName == "SireStillbirth" || filterName == "DaughterStillbirth" || filterName == "PredictedTransmittingAbilityType" || filterName == "JerseyUdderIndex")
            {
                // One-decimal tier, for traits reported with a single decimal place.
                return new Tuple<string, int>("0.0", 1);
            }
            // Any name not listed, including unknown names, falls back to two decimal places.
            return new Tuple<string, int>("0.00", 2);

        }

        /// <summary>
        /// Adds a Bulls summary bound to ShortName, using CustomAggregate instead of an average.
        /// Each call appends another one, so callers rely on the row being reset between rebuilds.
        /// </summary>
        private void AddSumamryToShortNameColumn()
        {
            if(vm.selectedTabView == 1)
            {
                summaryRowSexed.SummaryColumns.Add(new GridSummaryColumn
                {
                    Name = "Bulls",
                    MappingName = "ShortName",
                    CustomAggregate = new CustomAggregate(),

                    Format = "{ShortName}",
                    SummaryType = Syncfusion.Data.SummaryType.CustomAggregate
                });
            }
            else
            {
                summaryRowConventional.SummaryColumns.Add(new GridSummaryColumn
                {
                    Name = "Bulls",
                    MappingName = "ShortName",
                    CustomAggregate = new CustomAggregate(),

                    Format = "{ShortName}",
                    SummaryType = Syncfusion.Data.SummaryType.CustomAggregate
                });
            }             
        }

        /// <summary>
        /// Inserts one trait column at the given position of the conventional grid. The branch is
        /// chosen by filter name, and the first matching case wins.
        /// </summary>
        private void AddColumnFilterConventional(FilterItem filterItem, int index)
        {
            GridTextColumn newGridTextColumn;

            if (filterItem.Name == "AgeAtFirstCalving")
            {
                // The "#" format shows age at first calving as a whole number, matching its
                // whole-number average.
                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center, Format = "#"};
                sfGridConventional.Columns.Insert(index, newGridTextColumn);
            } else if (filterItem.Name == "CalvingAbility" || filterItem.Name == "MilkingAbility" || filterItem.Name == "CalfSurvivability")
            {
                // These columns are inserted hidden. The caller still advances index and adds a
                // summary for them.
                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center, IsHidden = true};
                sfGridConventional.Columns.Insert(index, newGridTextColumn);
            }
            else if ((filterItem.Name == "ProductionEfficiency" || filterItem.Name == "Health" || filterItem.Name == "FertilityAndFitness" || filterItem.Name == "CheeseMaximizer" || filterItem.Name == "Sustainability" || filterItem.Name == "Fertility") && filterItem.DisplayName.Contains("$"))
            {
                // DisplayName is changed on the filter item. Once "$" is gone, later rebuilds skip
                // this branch and use the final one, keeping the stripped or translated header.
                filterItem.DisplayName = filterItem.DisplayName.Replace("$", "");
                // Only these two exact names are replaced by a translation. The other dollar
                // traits keep the stripped display text.
                if(filterItem.DisplayName == "Fertility and Fitness")
                {
                    filterItem.DisplayName = TranslationHelper.Translate("FertilityAndFitness");
                }else if(filterItem.DisplayName == "Health")
                {
                    filterItem.DisplayName = TranslationHelper.Translate("Health");
                }

                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center };
                sfGridConventional.Columns.Insert(index, newGridTextColumn);
            }
            else
            {
                // The translated ICC mapping is turned back into "ICC" so the column binds to the
                // data property, while the header shows DisplayName.
                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName == TranslationHelper.Translate("ICC") ? "ICC" : filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center };
                sfGridConventional.Columns.Insert(index, newGridTextColumn);
            }
        }

        /// <summary>
        /// Same cases as the conventional builder, with one addition: RetailPrice binds to
        /// SexSemenPriceCombined, and AddSummaryToColumnSexed gives it no average.
        /// </summary>
        private void AddColumnFilterSexed(FilterItem filterItem, int index)
        {
            GridTextColumn newGridTextColumn;

            if (filterItem.Name == "AgeAtFirstCalving")
            {
                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center, Format = "#" };
                sfGridSexed.Columns.Insert(index, newGridTextColumn);
            }
            else if (filterItem.Name == "RetailPrice")
            {
                newGridTextColumn = new GridTextColumn { MappingName = "SexSemenPriceCombined", HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center };
                sfGridSexed.Columns.Insert(index, newGridTextColumn);
            }
            else if (filterItem.Name == "CalvingAbility" || filterItem.Name == "MilkingAbility" || filterItem.Name == "CalfSurvivability")
            {
                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center, IsHidden = true };
                sfGridSexed.Columns.Insert(index, newGridTextColumn);
            }
            else if ((filterItem.Name == "ProductionEfficiency" || filterItem.Name == "Health" || filterItem.Name == "FertilityAndFitness" || filterItem.Name == "CheeseMaximizer" || filterItem.Name == "Sustainability" || filterItem.Name == "Fertility") && filterItem.DisplayName.Contains("$"))
            {
                filterItem.DisplayName = filterItem.DisplayName.Replace("$", "");
                if (filterItem.DisplayName == "Fertility and Fitness")
                {
                    filterItem.DisplayName = TranslationHelper.Translate("FertilityAndFitness");
                }
                else if (filterItem.DisplayName == "Health")
                {
                    filterItem.DisplayName = TranslationHelper.Translate("Health");
                }

                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center };
                sfGridSexed.Columns.Insert(index, newGridTextColumn);
            }
            else
            {
                newGridTextColumn = new GridTextColumn { MappingName = filterItem.MappingName == TranslationHelper.Translate("ICC") ? "ICC" : filterItem.MappingName, HeaderText = filterItem.DisplayName, LineBreakMode = LineBreakMode.WordWrap, HeaderCellTextSize = 9, TextAlignment = TextAlignment.Center };
                sfGridSexed.Columns.Insert(index, newGridTextColumn);
            }
        }

        /// <summary>
        /// Removes every column except ShortName from the grid on the selected tab. Any exception
        /// is caught and dropped, so the grid keeps whatever columns remained.
        /// </summary>
        private void ClearColumns()
        {
            try
            {
                if(vm.selectedTabView == 1)
                {
                    // The columns to drop are collected first because removing items from Columns
                    // while a foreach enumerates it would invalidate the enumeration.
                    List<GridColumn> myList = new List<GridColumn>();
                        foreach (var c in sfGridSexed.Columns)
                    {
                        if(c.MappingName != "ShortName")
                        {
                            myList.Add(c);

                        }
                    }
                    foreach (var i in myList)
                    {
                        sfGridSexed.Columns.Remove(i);
                    }
                }
                else
                {
                    List<GridColumn> myList = new List<GridColumn>();
                    foreach (var c in sfGridConventional.Columns)
                    {
                        if (c.MappingName != "ShortName")
                        {
                            myList.Add(c);

                        }
                    }
                    foreach (var i in myList)
                    {
                        sfGridConventional.Columns.Remove(i);
                    }
                }

            }
            catch (Exception)
            {
            }

        }
        #endregion
        #region Export methods
        /// <summary>
        /// The three export methods differ only in which one of the three check flags is true. The
        /// flags are set before ConfirmPDF_Clicked runs, which is called with a null argument.
        /// </summary>
        public void ExportGeneticSummary()
        {
            vm.IsPDFOrCSVSubMenuVisible = true;
            vm.IsPDFExportSummaryChecked = true;
            vm.IsPDFExportListChecked = false;
            vm.IsPDFExportIndividualChecked = false;
            ConfirmPDF_Clicked(null);
            if (isMultiSelectActive)
            {
                MultiSelectClickedCommand();
            }
        }

        /// <summary>
        /// Same sequence as ExportGeneticSummary, with only the list export checked.
        /// </summary>
        public void ExportBullList()
        {
            vm.IsPDFOrCSVSubMenuVisible = true;
            vm.IsPDFExportSummaryChecked = false;
            vm.IsPDFExportListChecked = true;
            vm.IsPDFExportIndividualChecked = false;
            ConfirmPDF_Clicked(null);
            if (isMultiSelectActive)
            {
                MultiSelectClickedCommand();
            }
        }

        /// <summary>
        /// Same sequence, with only the individual bull export checked.
        /// </summary>
        public void ExportBullDetails()
        {
            vm.IsPDFOrCSVSubMenuVisible = true;
            vm.IsPDFExportSummaryChecked = false;
            vm.IsPDFExportListChecked = false;
            vm.IsPDFExportIndividualChecked = true;
            ConfirmPDF_Clicked(null);
            if (isMultiSelectActive)
            {
                MultiSelectClickedCommand();
            }
        }
        #endregion
    }

}
