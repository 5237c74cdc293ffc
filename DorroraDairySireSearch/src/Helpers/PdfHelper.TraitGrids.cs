/*
 * Draws the ICC, Production, Health and Calving trait sections of a bull's PDF detail page, each
 * as a coloured title bar with an icon and a three-column Syncfusion grid of label, value and
 * reliability. The sections stack vertically through shared static fields: each method reads the
 * top and estimated height left by the section above, adds spacing and per-breed, per-language and
 * per-platform offsets, then stores its own top and height for the next one. They must therefore
 * run in the order ICC (optional), Production, Health, Calving. Grid heights are estimated as
 * singleRowHeight times the row count, and among these methods only the ICC one assigns
 * singleRowHeight.
 */
using System;
using System.Collections.Generic;
using Dorrora.DairySireSearch.Models;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Syncfusion.XlsIO;
using Xamarin.Forms;
using Dorrora.DairySireSearch.Converters;
using Xamarin.Essentials;
using Syncfusion.Pdf.Parsing;


namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
        //Created to make sure traits grid formatting is the same no matter the device
        private static void CreateAndDrawICCTraitsGrid(Bull bull, PdfPage page, PdfGraphics graphics)
        {
            // Places the ICC bar 10 units above the general traits grid position; this value is
            // later moved down to the grid's own top and read by the Production section.
            iccGridHeightFromTop = generalTraitsGridHeightFromTop - 10; //7 originally

            //Create and draw teal breed details background
            PdfSolidBrush tealBrush = new PdfSolidBrush(new PdfColor(43, 149, 161));
            // The bar is 230 wide, the same width the grid is drawn with, so the bar and grid
            // edges line up.
            graphics.DrawRectangle(tealBrush, 0, iccGridHeightFromTop, 230, 20);

            //Draw icc bull icon image
            graphics.DrawImage(iccBullDetailImage, new PointF(0, iccGridHeightFromTop - 15), new SizeF(imageWidth + 20, imageHeight + 20));

            // Draws the overall ICC value on the bar at x = 190, which is the width of the label
            // column, so it lines up over the grid's value column; a null ICC prints N/A.
            graphics.DrawString(bull.ICC != null ? DoublePrefaceConverter.Convert(bull.ICC, true).ToString() : "N/A", webBold9, PdfBrushes.White, new PointF(190, iccGridHeightFromTop + 2));


            //Create ICC Grid
            PdfGrid iccGrid = new PdfGrid();
            // Every trait grid in this file uses this same padding, so their row heights come out
            // alike and the shared singleRowHeight estimate fits all of them.
            iccGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
            // Column 0 holds the translated label and column 1 the value; column 0 is fixed at 190
            // of the 230 drawn width.
            iccGrid.Columns.Add(2);
            iccGrid.Columns[0].Width = 190;

            // The first row is always added, so a breed other than HO or JE still gets a one-row
            // grid with empty cells and heightNeededForICC equals one row height.
            PdfGridRow iccGridRow = iccGrid.Rows.Add();

            // HO and JE each get three rows with their own index names; any other breed code falls
            // through with no values filled.
            if (bull.Breed == "HO")
            {
                PdfGridRow iccGridRow2 = iccGrid.Rows.Add();
                PdfGridRow iccGridRow3 = iccGrid.Rows.Add();

                iccGridRow.Cells[0].Value = TranslationHelper.Translate("ProductionEfficiency");
                iccGridRow.Cells[1].Value = bull.ProductionEfficiency != null ? DoublePrefaceConverter.Convert(bull.ProductionEfficiency, true) : "N/A";

                iccGridRow2.Cells[0].Value = TranslationHelper.Translate("Health");
                iccGridRow2.Cells[1].Value = bull.Health != null ? DoublePrefaceConverter.Convert(bull.Health, true) : "N/A";

                iccGridRow3.Cells[0].Value = TranslationHelper.Translate("FertilityAndFitness");
                iccGridRow3.Cells[1].Value = bull.FertilityAndFitness != null ? DoublePrefaceConverter.Convert(bull.FertilityAndFitness, true) : "N/A";
            }
            else if (bull.Breed == "JE")
            {
                PdfGridRow iccGridRow2 = iccGrid.Rows.Add();
                PdfGridRow iccGridRow3 = iccGrid.Rows.Add();

                iccGridRow.Cells[0].Value = TranslationHelper.Translate("CheeseMaximizer");
                iccGridRow.Cells[1].Value = bull.CheeseMaximizer != null ? DoublePrefaceConverter.Convert(bull.CheeseMaximizer, true) : "N/A";

                iccGridRow2.Cells[0].Value = TranslationHelper.Translate("Sustainability");
                iccGridRow2.Cells[1].Value = bull.Sustainability != null ? DoublePrefaceConverter.Convert(bull.Sustainability, true) : "N/A";

                iccGridRow3.Cells[0].Value = TranslationHelper.Translate("Fertility");
                iccGridRow3.Cells[1].Value = bull.Fertility != null ? DoublePrefaceConverter.Convert(bull.Fertility, true) : "N/A";
            }

            // Captures the first row's height, truncated to int, before styling; the Production,
            // Health and Calving sections reuse this number for their own height estimates.
            singleRowHeight = (int)iccGridRow.Height;
            StyleAndFormatICCTraitsGrid(iccGrid);
            // Estimated rather than measured height: for HO with a row height of 18 this gives 18
            // * 3 = 54.
            heightNeededForICC = singleRowHeight * iccGrid.Rows.Count; //Determine how many grid rows they have

            // After this step iccGridHeightFromTop holds the grid's top, not the bar's, and
            // CreateAndDrawProductionTraitsGrid adds heightNeededForICC to that value.
            iccGridHeightFromTop = iccGridHeightFromTop + doubleSpacing;
            iccGrid.Draw(page, 0, iccGridHeightFromTop, 230);
        }
        /// <summary>
        /// Alignment is applied before the cell styles; both work on the already filled rows, so
        /// this must run after all rows are added.
        /// </summary>
        private static void StyleAndFormatICCTraitsGrid(PdfGrid grid)
        {
            SetAlignmentForColumns(grid);
            SetStyleForICCTraitsGrid(grid);
        }
        /// <summary>
        /// Builds one PdfGridCellStyle per column and assigns that same object to every cell in the
        /// column, so the property changes below apply to the whole column at once.
        /// </summary>
        private static void SetStyleForICCTraitsGrid(PdfGrid pdfGrid)
        {
            PdfSolidBrush tanBrush;
            for (int i = 0; i < pdfGrid.Columns.Count; i++)
            {
                PdfGridCellStyle cellStyle = new PdfGridCellStyle();
                cellStyle.BackgroundBrush = PdfBrushes.White;
                for (int j = 0; j < pdfGrid.Rows.Count; j++)
                {
                    PdfGridCell cell = pdfGrid.Rows[j].Cells[i];
                    cell.Style = cellStyle;

                    // Only the label column gets the web8 font; the value column keeps the grid's
                    // default font.
                    if (i == 0)
                    {
                        cell.Style.Font = web8;
                    }

                    tanBrush = new PdfSolidBrush(new PdfColor(196, 227, 226));
                    // Transparent side borders with white top and bottom borders leave thin white
                    // lines between the coloured rows and no vertical lines.
                    cell.Style.Borders.Left = PdfPens.Transparent;
                    cell.Style.Borders.Right = PdfPens.Transparent;
                    cell.Style.Borders.Top = PdfPens.White;
                    cell.Style.Borders.Bottom = PdfPens.White;
                    // This replaces the white background set when the style was created, so every
                    // ICC cell ends up with the (196, 227, 226) fill.
                    cell.Style.BackgroundBrush = tanBrush;
                    cell.Style.TextBrush = PdfBrushes.Black;
                }
            }
        }




        //Production Traits
        private static void CreateAndDrawProductionTraitsGrid(Bull bull, PdfPage page, PdfGraphics graphics)
        {
            //Sets Height for Production Traits Title and Grid if no ICC Traits Available
            if (iccGridHeightFromTop == 0 && heightNeededForICC == 0)
            {
                // Both ICC fields at zero is read as "no ICC section drawn", and Production then
                // starts at a fixed 55.
                productionHeightFromTop = 55; //was 57;
            }
            else
            {
                //Determine Height of Production Traits Grid by Determining the Height of ICC + Row Height + Section Spacing
                productionHeightFromTop = iccGridHeightFromTop + heightNeededForICC + singleSpacing + 5;
            }

            //Create and draw production purple details background
            graphics.DrawRectangle(ProductionPurple, 0, productionHeightFromTop, 230, imageHeight); //+32px

            //Draw purple icon image
            graphics.DrawImage(productionImage, new PointF(0, productionHeightFromTop), new SizeF(imageWidth, imageHeight));
            // The title sits at x = 30 to clear the icon drawn at x = 0 and is offset down by
            // sectionSpacing inside the bar.
            graphics.DrawString(TranslationHelper.Translate("Production"), poppins12, PdfBrushes.White, new PointF(30, productionHeightFromTop + sectionSpacing));

            //Create grid
            PdfGrid pdfGrid = new PdfGrid();
            pdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
            pdfGrid.Style.Font = web7;
            pdfGrid.Columns.Add(3);
            // Only the label column gets a fixed width; the value and reliability columns share
            // the rest of the 230 drawn width.
            pdfGrid.Columns[0].Width = firstColumnWidthBullDetails;

            PdfGridRow pdfGridRow = pdfGrid.Rows.Add();
            pdfGridRow.Cells[0].Value = TranslationHelper.Translate("NetMeritName");
            // Commas are removed from the converted currency text so the merit value prints
            // without thousands separators.
            pdfGridRow.Cells[1].Value = DoubleCurrencyPrefaceConverter.Convert(bull.LifetimeNetMerit).ToString()?.Replace(",", "") ?? "N/A";
            // An empty ToString result on the reliability prints N/A; otherwise the translated
            // "Rel" prefix, the raw value and a percent sign are joined.
            pdfGridRow.Cells[2].Value = string.IsNullOrEmpty(bull.LifetimeNetMeritReliability.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + bull.LifetimeNetMeritReliability + "%";

            PdfGridRow pdfGridRow2 = pdfGrid.Rows.Add();
            pdfGridRow2.Cells[0].Value = TranslationHelper.Translate("CheeseMeritName");
            pdfGridRow2.Cells[1].Value = DoubleCurrencyPrefaceConverter.Convert(bull.LifetimeCheeseMerit).ToString()?.Replace(",", "") ?? "N/A";

            PdfGridRow pdfGridRow3 = pdfGrid.Rows.Add();
            pdfGridRow3.Cells[0].Value = TranslationHelper.Translate("Milk");
            pdfGridRow3.Cells[1].Value = DoublePrefaceConverter.Convert(bull.Milk, true) ?? "N/A";

            PdfGridRow pdfGridRow4 = pdfGrid.Rows.Add();
            pdfGridRow4.Cells[0].Value = TranslationHelper.Translate("Fat");
            pdfGridRow4.Cells[1].Value = DoublePrefaceConverter.Convert(bull.Fat, true) ?? "N/A";
            // A present percentage is formatted to two decimals, e.g. 0.1 becomes "0.10%".
            pdfGridRow4.Cells[2].Value = string.IsNullOrEmpty(bull.FatPercent.ToString()) ? "N/A" : $"{bull.FatPercent:0.00}%";

            PdfGridRow pdfGridRow5 = pdfGrid.Rows.Add();
            pdfGridRow5.Cells[0].Value = TranslationHelper.Translate("Protein");
            pdfGridRow5.Cells[1].Value = DoublePrefaceConverter.Convert(bull.Protein, true) ?? "N/A";
            pdfGridRow5.Cells[2].Value = string.IsNullOrEmpty(bull.ProteinPercent.ToString()) ? "N/A" : $"{bull.ProteinPercent:0.00}%";

            PdfGridRow pdfGridRow6 = pdfGrid.Rows.Add();
            pdfGridRow6.Cells[0].Value = TranslationHelper.Translate("CombinedFatAndProtein");
            pdfGridRow6.Cells[1].Value = DoublePrefaceConverter.Convert(bull.CombinedFatAndProtein, true) ?? "N/A";

            // Only HO adds the seventh row, so this grid has 7 rows for HO and 6 for every other
            // breed.
            if (bull.Breed == "HO")
            {
                PdfGridRow pdfGridRow7 = pdfGrid.Rows.Add();
                pdfGridRow7.Cells[0].Value = TranslationHelper.Translate("FeedSaved");
                pdfGridRow7.Cells[1].Value = DoublePrefaceConverter.Convert(bull.FeedSaved, true) ?? "N/A";
                pdfGridRow7.Cells[2].Value = string.IsNullOrEmpty(bull.FeedSavedReliability.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + bull.FeedSavedReliability + "%";
            }

            StyleAndFormatProductionTraitsGrid(pdfGrid);
            // Example: with singleRowHeight 18, an HO grid gives 18 * 7 + 25 = 151 and any other
            // breed 18 * 6 + 25 = 133.
            heightNeededForProduction = singleRowHeight * pdfGrid.Rows.Count + 25; //Determine how many grid rows they have; buffer of 25 for Icon/title
            // The grid is drawn tripleSpacing below the bar's top to leave room for the banner,
            // and productionHeightFromTop then holds the grid's top, which the Health section
            // builds on.
            productionHeightFromTop = productionHeightFromTop + tripleSpacing;
            pdfGrid.Draw(page, 0, productionHeightFromTop, 230);
        }
        private static void StyleAndFormatProductionTraitsGrid(PdfGrid grid)
        {
            SetAlignmentForColumns(grid);
            SetStyleForProductionTraitsGrid(grid);
        }
        /// <summary>
        /// Delegates each column index to StyleTraitGrid, the same styling the Health and Calving
        /// grids use.
        /// </summary>
        private static void SetStyleForProductionTraitsGrid(PdfGrid pdfGrid)
        {
            for (int i = 0; i < pdfGrid.Columns.Count; i++)
            {
                StyleTraitGrid(pdfGrid, i);
            }
        }




        //Health Traits
        private static void CreateAndDrawHealthTraitsGrid(Bull bull, PdfPage page, PdfGraphics graphics)
        {
            // Starts from the Production grid's top plus its estimated height; the -5 trims the
            // gap. Example: 200 + 151 + singleSpacing - 5.
            healthHeightFromTop = productionHeightFromTop + heightNeededForProduction + singleSpacing - 5; //76; Originally was 86, but weird extra space on bottom of production traits grid

            // Without an ICC section the layout needs 7 more units here; the condition matches the
            // one used for Production.
            if (iccGridHeightFromTop == 0 && heightNeededForICC == 0)
            {
                healthHeightFromTop = healthHeightFromTop + 7; //+7 to make up for missing ICC traits
            }
            // Breeds other than HO and JE get 9 more units, in addition to any UWP offset below.
            if (bull.Breed != "HO" && bull.Breed != "JE")
            {
                healthHeightFromTop = healthHeightFromTop + 9;
            }
            // On UWP a further offset is added: 12 for GU and 4 for every other breed, including
            // those already shifted above.
            if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
            {
                if (bull.Breed == "GU")
                {
                    healthHeightFromTop = healthHeightFromTop + 12; //+12 for Guernsey
                }
                else
                {
                    healthHeightFromTop = healthHeightFromTop + 4; //+4 for HO and JE
                }
            }
            //Create and draw blue details background
            graphics.DrawRectangle(HealthBlue, 0, healthHeightFromTop, 230, imageHeight); //+32px

            //Draw blue icon image
            graphics.DrawImage(healthTransImage, new PointF(0, healthHeightFromTop), new SizeF(imageWidth, imageHeight));
            graphics.DrawString(TranslationHelper.Translate("HealthTitle"), poppins12, PdfBrushes.White, new PointF(30, healthHeightFromTop + sectionSpacing));

            //Create grid
            PdfGrid pdfGrid = new PdfGrid();
            pdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
            pdfGrid.Style.Font = web7;
            pdfGrid.Columns.Add(3);
            pdfGrid.Columns[0].Width = firstColumnWidthBullDetails;

            PdfGridRow pdfGridRow = pdfGrid.Rows.Add();
            pdfGridRow.Cells[0].Value = TranslationHelper.Translate("ProductiveLife");
            // Each of these rate traits goes through DoubleRoundToNearestTenthConverter; a null
            // result from the converter prints N/A.
            pdfGridRow.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.ProductiveLife) ?? "N/A";

            PdfGridRow pdfGridRow2 = pdfGrid.Rows.Add();
            pdfGridRow2.Cells[0].Value = TranslationHelper.Translate("CowLivability");
            pdfGridRow2.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.CowLivability) ?? "N/A";

            PdfGridRow pdfGridRow10 = pdfGrid.Rows.Add();
            pdfGridRow10.Cells[0].Value = TranslationHelper.Translate("HeiferLivability");
            pdfGridRow10.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.HeiferLivability) ?? "N/A";

            PdfGridRow pdfGridRow3 = pdfGrid.Rows.Add();
            pdfGridRow3.Cells[0].Value = TranslationHelper.Translate("SomaticCellScore");
            // Somatic cell score is passed with 2 as the decimal count, unlike the one-decimal
            // rows around it.
            pdfGridRow3.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.SomaticCellScore, 2) ?? "N/A";

            PdfGridRow pdfGridRow4 = pdfGrid.Rows.Add();
            pdfGridRow4.Cells[0].Value = TranslationHelper.Translate("DaughterPregnancyRate");
            pdfGridRow4.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.DaughterPregnancyRate) ?? "N/A";

            PdfGridRow pdfGridRow5 = pdfGrid.Rows.Add();
            pdfGridRow5.Cells[0].Value = TranslationHelper.Translate("CowConceptionRate");
            pdfGridRow5.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.CowConceptionRate) ?? "N/A";

            PdfGridRow pdfGridRow7 = pdfGrid.Rows.Add();
            pdfGridRow7.Cells[0].Value = TranslationHelper.Translate("HeiferConceptionRate");
            pdfGridRow7.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.HeiferConceptionRate) ?? "N/A";

            PdfGridRow pdfGridRow11 = pdfGrid.Rows.Add();
            pdfGridRow11.Cells[0].Value = TranslationHelper.Translate("SireConceptionRate");
            pdfGridRow11.Cells[1].Value = DoubleRoundToNearestTenthConverter.Convert(bull.SireConceptionRate) ?? "N/A";
            // The reliability is turned to text first and then rounded to a whole number by the
            // converter before "%" is appended.
            pdfGridRow11.Cells[2].Value = string.IsNullOrEmpty(bull.SireConceptionRateReliablity.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + DoubleRoundToNearestWholeNumberConverter.Convert(bull.SireConceptionRateReliablity.ToString())?.ToString() + "%";

            PdfGridRow pdfGridRow6 = pdfGrid.Rows.Add();
            pdfGridRow6.Cells[0].Value = TranslationHelper.Translate("PregCheckName");
            string pregValue = "N/A";
            // Convert.ToDecimal turns a null object into 0, so a missing value and any value that
            // rounds to 0 both leave pregValue as N/A. Example: 0.4 gives N/A, 3.6 gives "4".
            if (Math.Round(Convert.ToDecimal(bull.PregCheckValue), 0) != 0)
            {
                pregValue = Math.Round(Convert.ToDecimal(bull.PregCheckValue), 0).ToString();
            }
            pdfGridRow6.Cells[1].Value = pregValue;
            // The reliability cell follows the same rule: rounded to a whole number, shown with
            // the "Rel" prefix unless that result is 0.
            if (Math.Round(Convert.ToDecimal(bull.PregCheckReliability), 0) != 0)
            {
                pdfGridRow6.Cells[2].Value = TranslationHelper.Translate("Rel") + Math.Round(Convert.ToDecimal(bull.PregCheckReliability), 0).ToString() + "%";
            }
            else
            {
                pdfGridRow6.Cells[2].Value = "N/A";
            }

            PdfGridRow pdfGridRow8 = pdfGrid.Rows.Add();
            pdfGridRow8.Cells[0].Value = TranslationHelper.Translate("PregCheckPlusName");
            // Builds "label: value" from the first label and its whole-number value, or N/A if the
            // label text is empty.
            pdfGridRow8.Cells[1].Value = string.IsNullOrEmpty(bull.PregCheckPlusLabel.ToString()) ? "N/A" : bull.PregCheckPlusLabel.ToString() + ": " + Math.Round(Convert.ToDecimal(bull.PregCheckPlusValue), 0).ToString();
            // A second label is appended after a comma when present. Example: labels X and Y with
            // values 3.6 and 1.2 give "X: 4, Y: 1".
            pdfGridRow8.Cells[1].Value += string.IsNullOrEmpty(bull.PregCheckPlusTwoLabel.ToString()) ? "" : ", " + bull.PregCheckPlusTwoLabel.ToString() + ": " + Math.Round(Convert.ToDecimal(bull.PregCheckPlusTwoValue), 0).ToString();
            pdfGridRow8.Cells[2].Value = string.IsNullOrEmpty(bull.PregCheckPlusReliability.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + DoubleRoundToNearestWholeNumberConverter.Convert(bull.PregCheckPlusReliability)?.ToString() + "%";
            // The second reliability is appended the same way, giving for example "Rel90%, 85%";
            // an empty first reliability with a second one present yields "N/A, 85%".
            pdfGridRow8.Cells[2].Value += string.IsNullOrEmpty(bull.PregCheckPlusTwoReliability.ToString()) ? "" : ", " + DoubleRoundToNearestWholeNumberConverter.Convert(bull.PregCheckPlusTwoReliability)?.ToString() + "%";

            PdfGridRow pdfGridRow9 = pdfGrid.Rows.Add();
            pdfGridRow9.Cells[0].Value = TranslationHelper.Translate("ExpectedFutureInbreeding");
            // A non-null value is rounded to one decimal and always printed with one decimal
            // place, e.g. 7.26 becomes "7.3%".
            pdfGridRow9.Cells[1].Value = bull.ExpectedFutureInbreeding == null ? "N/A" : $"{Math.Round((double)bull.ExpectedFutureInbreeding, 1):0.0}%";

            StyleAndFormatHealthTraitsGrid(pdfGrid);
            // With 11 rows for every breed, a row height of 18 gives 18 * 11 + 25 = 223.
            heightNeededForHealth = singleRowHeight * pdfGrid.Rows.Count + 25; //Determine how many grid rows they have; buffer of 25 for Icon/title
            // After this, healthHeightFromTop is the Health grid's top, which the Calving section
            // adds heightNeededForHealth to.
            healthHeightFromTop = healthHeightFromTop + tripleSpacing;
            pdfGrid.Draw(page, 0, healthHeightFromTop, 230);
        }
        private static void StyleAndFormatHealthTraitsGrid(PdfGrid grid)
        {
            SetAlignmentForColumns(grid);
            SetStyleForHealthTraitsGrid(grid);
        }
        private static void SetStyleForHealthTraitsGrid(PdfGrid pdfGrid)
        {
            for (int i = 0; i < pdfGrid.Columns.Count; i++)
            {
                StyleTraitGrid(pdfGrid, i);
            }
        }





        //Calving Traits
        private static void CreateAndDrawCalvingTraitsGrid(Bull bull, PdfPage page, PdfGraphics graphics)
        {
            // These three languages get 5 units of extra gap after the Health grid instead of 3.
            if (SettingsHelper.SelectedLanguage == "ru-RU" || SettingsHelper.SelectedLanguage == "cs-CZ"
                || SettingsHelper.SelectedLanguage == "pt-BR")
            {
                calvingHeightFromTop = healthHeightFromTop + heightNeededForHealth + doubleSpacing + 5; //Originally was +32; //Buffer extra to account for Title in Health Traits before grid
            }
            else
            {
                calvingHeightFromTop = healthHeightFromTop + heightNeededForHealth + doubleSpacing + 3;
            }

            if (iccGridHeightFromTop == 0 && heightNeededForICC == 0)
            {
                // Without an ICC section the layout adds 22 here, more than the 7 used for Health.
                calvingHeightFromTop = calvingHeightFromTop + 22; //+22 to make up for missing ICC traits
            }
            // Breeds other than HO and JE get 3 more units here, plus the UWP offset below when it
            // applies.
            if (bull.Breed != "HO" && bull.Breed != "JE")
            {
                calvingHeightFromTop = calvingHeightFromTop + 3;
            }
            // Same UWP rule as Health: 12 for GU, 4 for any other breed.
            if (Xamarin.Forms.Device.RuntimePlatform == "UWP")
            {
                if (bull.Breed == "GU")
                {
                    calvingHeightFromTop = calvingHeightFromTop + 12; //+12 for Guernsey
                }
                else
                {
                    calvingHeightFromTop = calvingHeightFromTop + 4; //+4 for HO and JE
                }
            }

            //Create and draw teal details background
            graphics.DrawRectangle(CalvingTeal, 0, calvingHeightFromTop, 230, imageHeight); //+32

            //Draw teal calf icon image
            graphics.DrawImage(calvingTransImage, new PointF(0, calvingHeightFromTop), new SizeF(imageWidth, imageHeight));
            // This overload takes x and y directly instead of a PointF; the title lands at the
            // same spot as in the other sections.
            graphics.DrawString(TranslationHelper.Translate("CalvingTitle"), poppins12, PdfBrushes.White, 30, calvingHeightFromTop + sectionSpacing);

            //Create grid
            PdfGrid pdfGrid = new PdfGrid();
            pdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
            pdfGrid.Style.Font = web7;
            pdfGrid.Columns.Add(3);
            pdfGrid.Columns[0].Width = firstColumnWidthBullDetails;

            // HO and BS get the calving-ease rows; only HO also gets the stillbirth rows. Row
            // counts: HO 5, BS 3, every other breed 1.
            if (bull.Breed == "HO" || bull.Breed == "BS")
            {
                PdfGridRow pdfGridRow4 = pdfGrid.Rows.Add();
                pdfGridRow4.Cells[0].Value = TranslationHelper.Translate("SireCalvingEase");
                // GetValueOrDefault turns a missing value into 0, which prints "0.0%"; the
                // interpolated string is never null, so the N/A fallback is not reached.
                pdfGridRow4.Cells[1].Value = $"{Math.Round(bull.SireCalvingEase.GetValueOrDefault(), 1):0.0}%" ?? "N/A";
                // Here an empty reliability prints an empty cell, while the other calving
                // reliabilities print N/A.
                pdfGridRow4.Cells[2].Value = string.IsNullOrEmpty(bull.SireCalvingEaseReliability.ToString()) ? "" : TranslationHelper.Translate("Rel") + bull.SireCalvingEaseReliability + "%";

                PdfGridRow pdfGridRow7 = pdfGrid.Rows.Add();
                pdfGridRow7.Cells[0].Value = TranslationHelper.Translate("DaughterCalvingEase");
                pdfGridRow7.Cells[1].Value = $"{Math.Round(bull.DaughterCalvingEase.GetValueOrDefault(), 1):0.0}%" ?? "N/A";
                pdfGridRow7.Cells[2].Value = string.IsNullOrEmpty(bull.DaughterCalvingEaseReliability.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + bull.DaughterCalvingEaseReliability + "%";

                if (bull.Breed != "BS")
                {
                    PdfGridRow pdfGridRow5 = pdfGrid.Rows.Add();
                    pdfGridRow5.Cells[0].Value = TranslationHelper.Translate("SireStillbirth");
                    pdfGridRow5.Cells[1].Value = $"{Math.Round(bull.SireStillbirth.GetValueOrDefault(), 1):0.0}%" ?? "N/A";
                    pdfGridRow5.Cells[2].Value = string.IsNullOrEmpty(bull.SireStillbirthReliability.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + bull.SireStillbirthReliability + "%";

                    PdfGridRow pdfGridRow8 = pdfGrid.Rows.Add();
                    pdfGridRow8.Cells[0].Value = TranslationHelper.Translate("DaughterStillbirth");
                    pdfGridRow8.Cells[1].Value = $"{Math.Round(bull.DaughterStillbirth.GetValueOrDefault(), 1):0.0}%" ?? "N/A";
                    pdfGridRow8.Cells[2].Value = string.IsNullOrEmpty(bull.DaughterStillbirthReliability.ToString()) ? "N/A" : TranslationHelper.Translate("Rel") + bull.DaughterStillbirthReliability + "%";
                }
            }

            PdfGridRow pdfGridRow2 = pdfGrid.Rows.Add();
            pdfGridRow2.Cells[0].Value = TranslationHelper.Translate("EarlyFirstCalving");
            // A missing early first calving value also becomes 0 before rounding to one decimal
            // and being passed to the converter.
            pdfGridRow2.Cells[1].Value = DoublePrefaceConverter.Convert(Math.Round(bull.EarlyFirstCalving.GetValueOrDefault(), 1), true) ?? "N/A";

            StyleAndFormatCalvingTraitsGrid(pdfGrid);
            // Example: an HO grid with row height 18 gives 18 * 5 + 25 = 115; a breed with only
            // the early-calving row gives 43.
            heightNeededForCalving = singleRowHeight * pdfGrid.Rows.Count + 25; //Determine how many grid rows they have; buffer of 25 for Icon/title
            calvingHeightFromTop = calvingHeightFromTop + tripleSpacing;
            // calvingHeightFromTop ends as the grid's top and heightNeededForCalving as its
            // estimated height.
            pdfGrid.Draw(page, 0, calvingHeightFromTop, 230);
        }
        private static void StyleAndFormatCalvingTraitsGrid(PdfGrid grid)
        {
            SetAlignmentForColumns(grid);
            SetStyleForCalvingTraitsGrid(grid);
        }
        /// <summary>
        /// Styled column by column with StyleTraitGrid, matching the Production and Health grids.
        /// </summary>
        private static void SetStyleForCalvingTraitsGrid(PdfGrid pdfGrid)
        {
            for (int i = 0; i < pdfGrid.Columns.Count; i++)
            {
                StyleTraitGrid(pdfGrid, i);
            }
        }
    }
}
