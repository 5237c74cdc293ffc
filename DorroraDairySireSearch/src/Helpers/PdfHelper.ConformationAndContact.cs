/*
 * Lays out the conformation, contact and footer parts of a bull's PDF report with Syncfusion PDF.
 * The methods share layout state through static fields of the partial class, such as
 * pedigreeGridHeightFromTop, calvingHeightFromTop, conformationHeightFromTop and singleRowHeight.
 * The conformation method reads positions that other sections must already have set, then writes
 * its own. On platforms other than UWP it draws a chart image and a short index grid; on UWP it
 * draws a full trait table and then the same index grid below it. The contact section awaits a
 * user lookup, then prints either that user's details or generic contact lines.
 * InitializeHeightRelatedVariables zeroes the shared height fields, so one report's positions do
 * not carry into the next.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
        /// <summary>
        /// Picks rows by the two-letter breed code in bull.Breed, so a code not tested below simply
        /// gets fewer rows. A missing trait value is shown as "N/A" wherever
        /// AdjustValueToReflectNumberOfDecimals returns null. Positions are absolute page points: x
        /// is always 250, and y depends on the branch and on fields set by earlier sections.
        /// </summary>
        private static void CreateAndDrawConformationTraitsGrid(
            Bull bull,
            PdfPage page,
            PdfGraphics graphics,
            ConformationViewModel conformViewModel)
        {
            // The udder and selection index labels depend on registration, and both are used only
            // for Jersey ("JE") rows.
            var revelant1 = bull.IsUnregistered ? TranslationHelper.Translate("URUI") : TranslationHelper.Translate("JerseyUdderIndex");
            var revelant2 = bull.IsUnregistered ? TranslationHelper.Translate("URPI") : TranslationHelper.Translate("JPI");
            // Depends on pedigreeGridHeightFromTop already being set. If the pedigree grid starts
            // at 100, the conformation area starts at 145.
            conformationHeightFromTop = pedigreeGridHeightFromTop + 45;
            // On UWP no chart is drawn; the else branch prints the individual trait values as a
            // table instead.
            if (Device.RuntimePlatform != "UWP")
            {
                // Get Chart for Conformation
                var chartView = CreateConformationChart(conformViewModel, 290);

                // If no chart is produced, the image is skipped, but the header bar and index grid
                // are still drawn.
                if (chartView != null)
                {
                    // The rendered chart is read as a stream and wrapped in a PdfBitmap. It is
                    // scaled into a 275 x 290 box at the conformation start.
                    Stream imageStream = chartView.GetStream();
                    var image = new PdfBitmap(imageStream);
                    graphics.DrawImage(image, 250, conformationHeightFromTop, 275, 290);
                }

                // Holstein and Jersey tie the header bar to the calving section, 29 points above
                // calvingHeightFromTop. Every other breed uses the fixed y of 525.
                if (bull.Breed != "HO" && bull.Breed != "JE")
                {

                    // The bar is built in layers: a gray band first, then the icon over its left
                    // end, then the white title just right of the icon. Drawing the band after the
                    // text would hide the text.
                    graphics.DrawRectangle(ConformationGrayBrush, 250, 525, 275, imageHeight);
                    graphics.DrawImage(conformationTransImage, new PointF(250, 525), new SizeF(imageWidth, imageHeight));
                    graphics.DrawString(TranslationHelper.Translate("ConformationTitle"), poppins12, PdfBrushes.White, new PointF(250 + imageWidth, 530));
                }
                else
                {
                    graphics.DrawRectangle(ConformationGrayBrush, 250, calvingHeightFromTop - 29, 275, imageHeight);
                    graphics.DrawImage(conformationTransImage, new PointF(250, calvingHeightFromTop - 29), new SizeF(imageWidth, imageHeight));
                    graphics.DrawString(TranslationHelper.Translate("ConformationTitle"), poppins12, PdfBrushes.White, new PointF(250 + imageWidth, calvingHeightFromTop - 24));
                }

                // Three columns: label, value, and an optional note. Only the first two widths are
                // set here.
                PdfGrid pdfGrid5 = new PdfGrid();
                pdfGrid5.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
                pdfGrid5.Style.Font = web7;
                pdfGrid5.Columns.Add(3);
                pdfGrid5.Columns[0].Width = firstColumnWidthBullDetails;
                pdfGrid5.Columns[1].Width = 60;
                // First row is the breed's overall selection index, rounded to 0 decimals. A breed
                // code outside HO, JE, BS, MS, GU and AY gets no index row.
                if (bull.Breed == "HO")
                {
                    PdfGridRow row2 = pdfGrid5.Rows.Add();
                    row2.Cells[0].Value = TranslationHelper.Translate("TPI");
                    row2.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.TPI, 0) ?? "N/A";
                }
                else if (bull.Breed == "JE")
                {
                    PdfGridRow row2 = pdfGrid5.Rows.Add();
                    row2.Cells[0].Value = revelant2;
                    row2.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.JPI, 0) ?? "N/A";
                }
                else if (bull.Breed == "BS" || bull.Breed == "MS")
                {
                    PdfGridRow row2 = pdfGrid5.Rows.Add();
                    row2.Cells[0].Value = TranslationHelper.Translate("PPR");
                    row2.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.PPR, 0) ?? "N/A";
                }
                else if (bull.Breed == "GU" || bull.Breed == "AY")
                {        
                    PdfGridRow row2 = pdfGrid5.Rows.Add();
                    row2.Cells[0].Value = TranslationHelper.Translate("PTI");
                    row2.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.PTI, 0) ?? "N/A";
                    
                }

                // PTAT is the one row every breed gets. Its third cell joins the translated "Rel"
                // text, the reliability value and a percent sign.
                PdfGridRow row3 = pdfGrid5.Rows.Add();
                row3.Cells[0].Value = TranslationHelper.Translate("PTAT");
                row3.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.PredictedTransmittingAbilityType, 2) ?? "N/A";
                row3.Cells[2].Value = TranslationHelper.Translate("Rel") + bull.PredictedTransmittingAbilityTypeReliability + "%";
                // Udder row: the composite for HO, BS, GU and MS, and the Jersey udder index (1
                // decimal) for JE. AY gets no udder row.
                if (bull.Breed == "HO" || bull.Breed == "BS" || bull.Breed == "GU"|| bull.Breed == "MS")
                {
                    PdfGridRow row4 = pdfGrid5.Rows.Add();
                    row4.Cells[0].Value = TranslationHelper.Translate("UdderComposite");
                    row4.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.UdderComposite, 2) ?? "N/A";
                }
                else if (bull.Breed == "JE")
                {
                    PdfGridRow row4 = pdfGrid5.Rows.Add();
                    row4.Cells[0].Value = revelant1;
                    row4.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.JerseyUdderIndex, 1) ?? "N/A";
                }

                if (bull.Breed == "BS")
                {
                    PdfGridRow row5 = pdfGrid5.Rows.Add();
                    row5.Cells[0].Value = TranslationHelper.Translate("Mobility");
                    row5.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.Mobility, 1) ?? "N/A";
                }
                // HO gets both feet-and-leg and body-size composites. GU and MS get only
                // feet-and-leg. For HO the grid ends with 5 rows: TPI, PTAT, udder, feet-and-leg
                // and body size.
                if (bull.Breed == "HO")
                {
                    PdfGridRow row6 = pdfGrid5.Rows.Add();
                    row6.Cells[0].Value = TranslationHelper.Translate("FeetAndLegComposite");
                    row6.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FeetAndLegComposite, 2) ?? "N/A";

                    PdfGridRow row7 = pdfGrid5.Rows.Add();
                    row7.Cells[0].Value = TranslationHelper.Translate("BodySizeComposite");
                    row7.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.BodySizeComposite, 2) ?? "N/A";
                }
                else if (bull.Breed == "GU" || bull.Breed == "MS")
                {
                    PdfGridRow row6 = pdfGrid5.Rows.Add();
                    row6.Cells[0].Value = TranslationHelper.Translate("FeetAndLegComposite");
                    row6.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FeetAndLegComposite, 2) ?? "N/A";

                }


                // Styling runs only after every row is added, one column at a time through
                // SetStyleForConformationTraitsGrid.
                StyleAndFormatConformationTraitsGrid(pdfGrid5);
                // Height is row count times singleRowHeight. For example, 5 HO rows at a 12-point
                // row height give 60. Only this branch sets this field; the UWP branch leaves it
                // unchanged.
                heightNeededForConformation = singleRowHeight * pdfGrid5.Rows.Count;
                conformationHeightFromTop = conformationHeightFromTop + tripleSpacing;
                // The grid sits just under the header bar: 25 points below the fixed 525 bar, or
                // at calvingHeightFromTop, 29 points below the bar tied to the calving section.
                if (bull.Breed != "HO" && bull.Breed != "JE")
                {
                    pdfGrid5.Draw(page, 250, 550, 275);
                }
                else
                {
                    pdfGrid5.Draw(page, 250, calvingHeightFromTop, 275);
                }
                
            }
            else
            {
                // UWP table: the first column is 25 points wider than the non-UWP grid, and the
                // whole table is drawn 290 wide. The third column holds the descriptive text that
                // the view model supplies for each trait.
                PdfGrid pdfGrid5 = new PdfGrid();
                pdfGrid5.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
                pdfGrid5.Style.Font = web7;
                pdfGrid5.Columns.Add(3);
                pdfGrid5.Columns[0].Width = firstColumnWidthBullDetails + 25;
                pdfGrid5.Columns[1].Width = 60;
               
                // Fourteen trait rows appear for every breed. Breed-specific rows add body depth,
                // rear legs rear view, feet-and-legs score, rear teat placement and the two rear
                // teat views. For example, HO gets 18 rows, JE 16 and BS 15.
                PdfGridRow row1 = pdfGrid5.Rows.Add();
                row1.Cells[0].Value = TranslationHelper.Translate("Stature") ;
                row1.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.Stature, 2) ?? "N/A";
                row1.Cells[2].Value = conformViewModel.StatureValueText;

                PdfGridRow row2 = pdfGrid5.Rows.Add();
                row2.Cells[0].Value = TranslationHelper.Translate("Strength");
                row2.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.Strength, 2) ?? "N/A";
                row2.Cells[2].Value = conformViewModel.StrengthValueText;

                // Body depth is added only for HO, GU, AY and MS.
                if (bull.Breed == "HO" || bull.Breed == "GU" || bull.Breed == "AY" || bull.Breed == "MS" )
                {
                    PdfGridRow row3 = pdfGrid5.Rows.Add();
                    row3.Cells[0].Value = TranslationHelper.Translate("BodyDepth");
                    row3.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.BodyDepth, 2) ?? "N/A";
                    row3.Cells[2].Value = conformViewModel.BodyDepthValueText;
                }

                PdfGridRow row4 = pdfGrid5.Rows.Add();
                row4.Cells[0].Value = TranslationHelper.Translate("DairyForm");
                row4.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.DairyForm, 2) ?? "N/A";
                row4.Cells[2].Value = conformViewModel.DairyFormValueText;

                PdfGridRow row5 = pdfGrid5.Rows.Add();
                row5.Cells[0].Value = TranslationHelper.Translate("RumpAngle");
                row5.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RumpAngle, 2) ?? "N/A";
                row5.Cells[2].Value = conformViewModel.RumpAngleValueText;

                PdfGridRow row6 = pdfGrid5.Rows.Add();
                row6.Cells[0].Value = TranslationHelper.Translate("ThurlWidth");
                row6.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.ThurlWidth, 2) ?? "N/A";
                row6.Cells[2].Value = conformViewModel.ThurlWidthValueText;

                PdfGridRow row7 = pdfGrid5.Rows.Add();
                row7.Cells[0].Value = TranslationHelper.Translate("RearLegsSideView");
                row7.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearLegsSideView, 2) ?? "N/A";
                row7.Cells[2].Value = conformViewModel.RearLegsSideViewValueText;

                // Rear legs rear view is added only for HO, BS and GU.
                if (bull.Breed == "HO" || bull.Breed == "BS" || bull.Breed == "GU")
                {
                    PdfGridRow row8 = pdfGrid5.Rows.Add();
                    row8.Cells[0].Value = TranslationHelper.Translate("RearLegsRearView");
                    row8.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearLegsRearView, 2) ?? "N/A";
                    row8.Cells[2].Value = conformViewModel.RearLegsRearViewValueText;
                }

                PdfGridRow row9 = pdfGrid5.Rows.Add();
                row9.Cells[0].Value = TranslationHelper.Translate("FootAngle");
                row9.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FootAngle, 2) ?? "N/A";
                row9.Cells[2].Value = conformViewModel.FootAngleValueText;

                // The feet-and-legs score is Holstein only.
                if (bull.Breed == "HO")
                {
                    PdfGridRow row10= pdfGrid5.Rows.Add();
                    row10.Cells[0].Value = TranslationHelper.Translate("FeetAndLegsScore");
                    row10.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FeetAndLegsScore, 2) ?? "N/A";
                    row10.Cells[2].Value = conformViewModel.FeetAndLegsScoreValueText;
                }
                PdfGridRow row11 = pdfGrid5.Rows.Add();
                row11.Cells[0].Value = TranslationHelper.Translate("ForeUdderAttachement");
                row11.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.ForeUdderAttachement, 2) ?? "N/A";
                row11.Cells[2].Value = conformViewModel.ForeUdderAttachementValueText;

                PdfGridRow row12 = pdfGrid5.Rows.Add();
                row12.Cells[0].Value = TranslationHelper.Translate("RearUdderHeight");
                row12.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearUdderHeight, 2) ?? "N/A";
                row12.Cells[2].Value = conformViewModel.RearUdderHeightValueText;

                PdfGridRow row13 = pdfGrid5.Rows.Add();
                row13.Cells[0].Value = TranslationHelper.Translate("RearUdderWidth");
                row13.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearUdderWidth, 2) ?? "N/A";
                row13.Cells[2].Value = conformViewModel.RearUdderWidthValueText;

                PdfGridRow row14 = pdfGrid5.Rows.Add();
                row14.Cells[0].Value = TranslationHelper.Translate("UdderCleft");
                row14.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.UdderCleft, 2) ?? "N/A";
                row14.Cells[2].Value = conformViewModel.UdderCleftValueText;

                PdfGridRow row15 = pdfGrid5.Rows.Add();
                row15.Cells[0].Value = TranslationHelper.Translate("UdderDepth");
                row15.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.UdderDepth, 2) ?? "N/A";
                row15.Cells[2].Value = conformViewModel.UdderDepthValueText;

                PdfGridRow row16 = pdfGrid5.Rows.Add();
                row16.Cells[0].Value = TranslationHelper.Translate("FrontTeatPlacement");
                row16.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FrontTeatPlacement, 2) ?? "N/A";
                row16.Cells[2].Value = conformViewModel.FrontTeatPlacementValueText;

                // Rear teat placement is Holstein only.
                if (bull.Breed == "HO")
                {
                    PdfGridRow row17 = pdfGrid5.Rows.Add();
                    row17.Cells[0].Value = TranslationHelper.Translate("RearTeatPlacement");
                    row17.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearTeatPlacement, 2) ?? "N/A";
                    row17.Cells[2].Value = conformViewModel.RearTeatPlacementValueText;
                }

                PdfGridRow row18 = pdfGrid5.Rows.Add();
                row18.Cells[0].Value = TranslationHelper.Translate("TeatLength");
                row18.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.TeatLength, 2) ?? "N/A";
                row18.Cells[2].Value = conformViewModel.TeatLengthValueText;

                // Jersey alone gets both rear teat side-view and rear-view rows.
                if (bull.Breed == "JE")
                {
                    PdfGridRow row19 = pdfGrid5.Rows.Add();
                    row19.Cells[0].Value = TranslationHelper.Translate("RearTeatSideView");
                    row19.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearTeatSideView, 2) ?? "N/A";
                    row19.Cells[2].Value = conformViewModel.RearTeatSideViewValueText;

                    PdfGridRow row20 = pdfGrid5.Rows.Add();
                    row20.Cells[0].Value = TranslationHelper.Translate("RearTeatRearView");
                    row20.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.RearTeatRearView, 2) ?? "N/A";
                    row20.Cells[2].Value = conformViewModel.RearTeatRearViewValueText;
                }

                StyleAndFormatConformationTraitsGrid(pdfGrid5);
               
                // The table starts 25 points above conformationHeightFromTop, so it overlaps the
                // gap left after the pedigree section.
                pdfGrid5.Draw(page, 250, conformationHeightFromTop - 25, 290);
                
                PdfGrid pdfGrid6 = new PdfGrid();
                pdfGrid6.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
                pdfGrid6.Style.Font = web7;
                pdfGrid6.Columns.Add(3);
                pdfGrid6.Columns[0].Width = firstColumnWidthBullDetails + 25;
                pdfGrid6.Columns[1].Width = 60;

                // Places the header bar below the trait table using a 17-point estimate per row
                // plus a margin. The margin is 55, or 35 when the language is ru-RU. For example,
                // 18 HO rows with the conformation start at 145 give 306 + 55 + 145 = 506, or 486
                // in ru-RU.
                int heighFromTopOfImage;
                if (SettingsHelper.SelectedLanguage == "ru-RU")
                {
                    heighFromTopOfImage = pdfGrid5.Rows.Count * 17 + 35 + conformationHeightFromTop;
                }
                else
                {
                    heighFromTopOfImage = pdfGrid5.Rows.Count * 17 + 55 + conformationHeightFromTop;
                }

                // Same layered header bar as the other branch, but 290 wide to match this table.
                graphics.DrawRectangle(ConformationGrayBrush, 250, heighFromTopOfImage, 290, imageHeight);
                graphics.DrawImage(conformationTransImage, new PointF(250, heighFromTopOfImage), new SizeF(imageWidth, imageHeight));
                graphics.DrawString(TranslationHelper.Translate("ConformationTitle"), poppins12, PdfBrushes.White, new PointF(250 + imageWidth, heighFromTopOfImage + 3));

                // The index grid repeats the breed rules of the non-UWP grid: selection index,
                // PTAT, udder, mobility and composites.
                if (bull.Breed == "HO")
                {
                    PdfGridRow row2b = pdfGrid6.Rows.Add();
                    row2b.Cells[0].Value = TranslationHelper.Translate("TPI");
                    row2b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.TPI, 0) ?? "N/A";
                }
                else if (bull.Breed == "JE")
                {
                    PdfGridRow row2b = pdfGrid6.Rows.Add();
                    row2b.Cells[0].Value = revelant2;
                    row2b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.JPI, 0) ?? "N/A";
                }
                else if (bull.Breed == "BS" || bull.Breed == "MS")
                {
                    PdfGridRow row2b = pdfGrid6.Rows.Add();
                    row2b.Cells[0].Value = TranslationHelper.Translate("PPR");
                    row2b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.PPR, 0) ?? "N/A";
                }
                else if (bull.Breed == "GU" || bull.Breed == "AY")
                {
                    PdfGridRow row2b = pdfGrid6.Rows.Add();
                    row2b.Cells[0].Value = TranslationHelper.Translate("PTI");
                    row2b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.PTI, 0) ?? "N/A";
                }


                PdfGridRow row1b = pdfGrid6.Rows.Add();
                row1b.Cells[0].Value = TranslationHelper.Translate("PTAT");
                row1b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.PredictedTransmittingAbilityType,2) ?? "N/A";
                row1b.Cells[2].Value = TranslationHelper.Translate("Rel") + bull.PredictedTransmittingAbilityTypeReliability + "%";
                if (bull.Breed == "HO" || bull.Breed == "BS" || bull.Breed == "GU" || bull.Breed == "MS")
                {
                    PdfGridRow row4b = pdfGrid6.Rows.Add();
                    row4b.Cells[0].Value = TranslationHelper.Translate("UdderComposite");
                    row4b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.UdderComposite,2) ?? "N/A";
                }
                else if (bull.Breed == "JE")
                {
                    PdfGridRow row4b = pdfGrid6.Rows.Add();
                    row4b.Cells[0].Value = revelant1;
                    row4b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.JerseyUdderIndex,1) ?? "N/A";
                }

                if (bull.Breed == "BS")
                {
                    PdfGridRow row5b = pdfGrid6.Rows.Add();
                    row5b.Cells[0].Value = TranslationHelper.Translate("Mobility");
                    row5b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.Mobility, 1) ?? "N/A";
                }

                if (bull.Breed == "HO")
                {
                    PdfGridRow row6b = pdfGrid6.Rows.Add();
                    row6b.Cells[0].Value = TranslationHelper.Translate("FeetAndLegComposite");
                    row6b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FeetAndLegComposite,2) ?? "N/A";

                    PdfGridRow row7b = pdfGrid6.Rows.Add();
                    row7b.Cells[0].Value = TranslationHelper.Translate("BodySizeComposite");
                    row7b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.BodySizeComposite,2) ?? "N/A";
                }
                else if (bull.Breed == "GU" || bull.Breed == "MS")
                {
                    PdfGridRow row6b = pdfGrid6.Rows.Add();
                    row6b.Cells[0].Value = TranslationHelper.Translate("FeetAndLegComposite");
                    row6b.Cells[1].Value = TraitValueAdjustor.AdjustValueToReflectNumberOfDecimals(bull.FeetAndLegComposite,2 )?? "N/A";

                }

                StyleAndFormatConformationTraitsGrid(pdfGrid6);
                // Advances the shared conformation position by tripleSpacing. The grid below is
                // placed from heighFromTopOfImage, not from this value.
                conformationHeightFromTop = conformationHeightFromTop + tripleSpacing;
                // Drawn directly under the header bar, at the bar's top plus imageHeight.
                pdfGrid6.Draw(page, 250, heighFromTopOfImage + imageHeight, 290);
               
            }
        }
        

        /// <summary>
        /// Applies column alignment first, then per-column styling, to a grid whose rows are
        /// already filled.
        /// </summary>
        private static void StyleAndFormatConformationTraitsGrid(PdfGrid grid)
        {
            SetAlignmentForColumns(grid);
            SetStyleForConformationTraitsGrid(grid);
        }
        /// <summary>
        /// Calls StyleTraitGrid once for each column index, from 0 to Columns.Count - 1.
        /// </summary>
        private static void SetStyleForConformationTraitsGrid(PdfGrid pdfGrid)
        {
            for (int index = 0; index < pdfGrid.Columns.Count; index++)
            {
                StyleTraitGrid(pdfGrid, index);
            }
        }

        /// <summary>
        /// Async because the current user is loaded from the repository by the stored
        /// mobile-service user id. Drawing on graphics happens only after that await completes. All
        /// text is placed at x 0 or 10, starting near y 710.
        /// </summary>
        private static async Task CreateAndDrawContactSection(PdfGraphics graphics, string breed)
        {
            var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
            int contactSectionHeightFromTop = 710;
            int contactSectionXPosition = 0;
            // Compares culture names, so only the ru-RU selection turns on the extra phone line in
            // the generic block.
            var isRussian = TranslationHelper.CheckSelectedLanguage().Name == new CultureInfo("ru-RU").Name;

            var contactHeightFromTop = contactSectionHeightFromTop + 15;
            float contactWidth;
         
            // HO reports get a narrower contact area (255 against 400 points).
            if(breed != "HO")
            {
                contactWidth = 400.0f;
            } else
            {
                contactWidth = 255.0f;

            }
           

            // The user's own details are printed only when a user record exists and it has a name
            // or an organization. Otherwise the generic customer-service lines are printed.
            if ((object)user != null && (!string.IsNullOrEmpty(user.Name) || !string.IsNullOrEmpty(user.OrganizationName)))
            {
                graphics.DrawString(TranslationHelper.Translate("ForFutherInquiries"), poppins10, PdfBrushes.Black, new PointF(contactSectionXPosition, contactSectionHeightFromTop + sectionSpacing + 35));


                StringBuilder contactInfo = new StringBuilder();

                // Name and organization are joined with " // " when both exist; otherwise
                // whichever one is present is used.
                if(!string.IsNullOrEmpty(user.Name) && !string.IsNullOrEmpty(user.OrganizationName))
                {
                    contactInfo.Append(user.Name + " // " + user.OrganizationName);
                } else if (string.IsNullOrEmpty(user.Name) && !string.IsNullOrEmpty(user.OrganizationName))
                {
                    contactInfo.Append(user.OrganizationName);
                } else if(!string.IsNullOrEmpty(user.Name) && string.IsNullOrEmpty(user.OrganizationName))
                {
                    contactInfo.Append(user.Name);
                }

                if(!string.IsNullOrEmpty(user.PhoneNumber))
                {
                    // " // " is added before the phone only when the builder already holds more
                    // than one character. For example, name N plus phone P gives "N // P".
                    if(contactInfo.Length > 1)
                    {
                        contactInfo.Append(" // " + user.PhoneNumber);
                    } else
                    {
                        contactInfo.Append(user.PhoneNumber);
                    }
                }

                if (!string.IsNullOrEmpty(user.EmailAddress))
                {
                    if(contactInfo.Length > 1)
                    {
                        contactInfo.Append(" // " + user.EmailAddress);
                    } else
                    {
                        contactInfo.Append(TranslationHelper.Translate(user.EmailAddress));
                    }
                }

                // Drawn inside a rectangle 70 points tall at contactWidth, so a long line wraps
                // within that box rather than running across the page.
                graphics.DrawString(contactInfo.ToString(), web9, PdfBrushes.Black,
                                                              new RectangleF(contactSectionXPosition, contactHeightFromTop + 40, contactWidth, 70));
            }
            else
            {
                // The generic block uses a heading followed by lines spaced 10 points apart: local
                // representative, customer-service call and email.
                graphics.DrawString(TranslationHelper.Translate("ForFutherInquiries"), poppins10, PdfBrushes.Black, new PointF(contactSectionXPosition, contactSectionHeightFromTop + sectionSpacing + 35));

                var repInfoHeightFromTop = contactSectionHeightFromTop + sectionSpacing + 45;
                graphics.DrawString(TranslationHelper.Translate("ContactYourLocal"), web9, PdfBrushes.Black, new RectangleF(contactSectionXPosition + 10, repInfoHeightFromTop, contactWidth, 20));

                var callHeightFromTop = repInfoHeightFromTop + 10;
                var emailHeightFromTop = callHeightFromTop + 10;

                graphics.DrawString(TranslationHelper.Translate("CallCustomerService"), web9, PdfBrushes.Black, new RectangleF(contactSectionXPosition + 10, callHeightFromTop, contactWidth, 20));
                
                // ru-RU adds a second phone line and pushes the email line down another 10 points.
                if (isRussian)
                {
                    var secondCallHeightFromTop = callHeightFromTop + 10;
                    graphics.DrawString(TranslationHelper.Translate("CallSecondPhoneNumber"), web9, PdfBrushes.Black, new RectangleF(contactSectionXPosition + 10, secondCallHeightFromTop, contactWidth, 20));
                    emailHeightFromTop = secondCallHeightFromTop + 10;
                }

                graphics.DrawString(TranslationHelper.Translate("EmailUs"), web9, PdfBrushes.Black, new RectangleF(contactSectionXPosition + 10, emailHeightFromTop, contactWidth, 20));
            }
        }

        /// <summary>
        /// Draws the website text at y 798 and the logo at (440, 780), scaled to 125.2 x 40,
        /// directly onto the page graphics.
        /// </summary>
        private static void CreateAndDrawFooterSection(PdfGraphics graphics)
        {
            graphics.DrawString(TranslationHelper.Translate("DorroraWebsite"), web10, PdfBrushes.Black, new PointF(0, 798));
            graphics.DrawImage(logoImage, new PointF(440, 780), new SizeF(125.2f, 40f));
        }

        /// <summary>
        /// Builds a 16-point-high template element spanning the page width, with the website text
        /// drawn at its top-left. The element is returned for the caller to attach to the document;
        /// this method does not attach it.
        /// </summary>
        public static PdfPageTemplateElement AddFooter(PdfDocument doc)
        {
            //Create a page template for footer.
            RectangleF bounds = new RectangleF(0, 0, doc.PageSettings.Width, 16f);
            PdfPageTemplateElement footer = new PdfPageTemplateElement(bounds);
            PdfCompositeField field = new PdfCompositeField(web10, PdfBrushes.Black, TranslationHelper.Translate("DorroraWebsite"));
            field.Bounds = footer.Bounds;
            field.Draw(footer.Graphics, new PointF(0, 0));

            return footer;
        }

        /// <summary>
        /// Every height and position field shared by the section methods is reset to 0. Later
        /// sections compute their positions from these fields, so stale values from an earlier
        /// report would misplace them.
        /// </summary>
        private static void InitializeHeightRelatedVariables()
        {
            heightNeededForPedigree = 0;
            singleRowHeight = 0;
            heightNeededForICC = 0;
            heightNeededForGeneral = 0;
            pedigreeGridHeightFromTop = 0;
            iccGridHeightFromTop = 0;
            productionHeightFromTop = 0;
            heightNeededForProduction = 0;
            healthHeightFromTop = 0;
            heightNeededForHealth = 0;
            calvingHeightFromTop = 0;
            heightNeededForCalving = 0;
            conformationHeightFromTop = 0;
            heightNeededForConformation = 0;
        }
        
    }
}
