/*
 * Builds parts of a single-bull PDF report with Syncfusion: it loads the fonts, draws the name
 * header, lays out a general-traits grid and a pedigree grid, and hands the finished document to a
 * platform save or share service. The methods share static state. CreateFonts fills the font
 * fields that every drawing method reads, so it has to run before any of them. The general-traits
 * grid stores heightNeededForGeneral, and CreateAndDrawPedigree reads that value to place itself
 * lower on the page, so the general grid must be drawn first. The save overloads write the
 * document to memory, close it, and pass the stream to an ISave or IShareFile implementation
 * chosen by platform.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Models;
using Plugin.DeviceInfo;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Geometry = Syncfusion.Drawing.RectangleF;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
        /// <summary>
        /// Fills the shared font fields used by every drawing method. Embedded TrueType fonts are
        /// used when their streams are available, and standard Helvetica otherwise. The Aerial
        /// fonts are resolved on their own, so Aerial can load even when the Titillium and Poppins
        /// fonts fall back, and the other way round.
        /// </summary>
        private static void CreateFonts()
        {
            Stream PoppinsFontStream = GetPoppinsFontStream();

            Stream AerialUniFontStream = GetAerialUniFontStream();
            Stream TitilliumAlternateFontStream = GetTitilliumAlternateFontStream();
            Stream TitilliumBoldAlternateFontStream = GetTitilliumBoldAlternateFontStream();
            // Embedded fonts are used only when all three streams (Poppins, Titillium and
            // Titillium bold) are non-null. If any one of them is null, every field in this group
            // falls back to Helvetica together.
            if (PoppinsFontStream != null && TitilliumAlternateFontStream != null && TitilliumBoldAlternateFontStream != null)
            {
                web8 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 8f);
                web11 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 11f);
                web9 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 9f);
                web12 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 12f);
                web10 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 10f);
                web6 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 6f);
                web7 = new PdfTrueTypeFont(TitilliumAlternateFontStream, 7f);
                // When the selected language is Russian, the Poppins and bold Titillium fonts are
                // also given PdfFontStyle.Bold. In every other language they keep the stream's own
                // weight.
                if (SettingsHelper.SelectedLanguage == "ru-RU")
                {
                    poppins24 = new PdfTrueTypeFont(PoppinsFontStream, 24f, PdfFontStyle.Bold);
                    poppins18 = new PdfTrueTypeFont(PoppinsFontStream, 18f, PdfFontStyle.Bold);
                    poppins12 = new PdfTrueTypeFont(PoppinsFontStream, 12f, PdfFontStyle.Bold);
                    webBold9 = new PdfTrueTypeFont(TitilliumBoldAlternateFontStream, 9f, PdfFontStyle.Bold);
                    webBold8 = new PdfTrueTypeFont(TitilliumBoldAlternateFontStream, 8f, PdfFontStyle.Bold);
                    webBold10 = new PdfTrueTypeFont(TitilliumBoldAlternateFontStream, 10f, PdfFontStyle.Bold);
                    poppins10 = new PdfTrueTypeFont(PoppinsFontStream, 10f, PdfFontStyle.Bold);
                    poppins9 = new PdfTrueTypeFont(PoppinsFontStream, 9f, PdfFontStyle.Bold);
                }
                else
                {
                    poppins24 = new PdfTrueTypeFont(PoppinsFontStream, 24f);
                    poppins18 = new PdfTrueTypeFont(PoppinsFontStream, 18f);
                    poppins12 = new PdfTrueTypeFont(PoppinsFontStream, 12f);
                    webBold9 = new PdfTrueTypeFont(TitilliumBoldAlternateFontStream, 9f);
                    webBold8 = new PdfTrueTypeFont(TitilliumBoldAlternateFontStream, 8f);
                    webBold10 = new PdfTrueTypeFont(TitilliumBoldAlternateFontStream, 10f);
                    poppins10 = new PdfTrueTypeFont(PoppinsFontStream, 10f);
                    poppins9 = new PdfTrueTypeFont(PoppinsFontStream, 9f);
                }
            }
            else
            {
                // In the Helvetica fallback, every poppins and webBold field takes the Bold style,
                // so headings still stand out from body text.
                poppins24 = new PdfStandardFont(PdfFontFamily.Helvetica, 24f, PdfFontStyle.Bold);
                poppins18 = new PdfStandardFont(PdfFontFamily.Helvetica, 18f, PdfFontStyle.Bold);
                poppins12 = new PdfStandardFont(PdfFontFamily.Helvetica, 12f, PdfFontStyle.Bold);
                web8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8f);
                web11 = new PdfStandardFont(PdfFontFamily.Helvetica, 11f);
                poppins10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10f, PdfFontStyle.Bold);
                poppins9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9f, PdfFontStyle.Bold);
                web9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9f);
                webBold9 = new PdfStandardFont(PdfFontFamily.Helvetica, 9f, PdfFontStyle.Bold);
                webBold8 = new PdfStandardFont(PdfFontFamily.Helvetica, 8f, PdfFontStyle.Bold);
                web12 = new PdfStandardFont(PdfFontFamily.Helvetica, 12f);
                web10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10f);
                web10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10f, PdfFontStyle.Bold);
                web6 = new PdfStandardFont(PdfFontFamily.Helvetica, 6f);
                web7 = new PdfStandardFont(PdfFontFamily.Helvetica, 7f);
            }

            // The Aerial fonts come from their own stream and have their own Helvetica fallback,
            // separate from the check above.
            if (AerialUniFontStream != null)
            {
                aerialUni10 = new PdfTrueTypeFont(AerialUniFontStream, 10f);
                aerialBoldUni10 = new PdfTrueTypeFont(AerialUniFontStream, 10f, PdfFontStyle.Bold);
            }
            else
            {
                aerialUni10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10f);
                aerialBoldUni10 = new PdfStandardFont(PdfFontFamily.Helvetica, 10f, PdfFontStyle.Bold);
            }
        }

        /// <summary>
        /// Saves a document under a caller-supplied file name. On Android it can share the file
        /// instead of saving it. It returns true after the handoff and false if the save or share
        /// service throws.
        /// </summary>
        public static async Task<bool> SavePDF(string fileName, PdfDocument pdf, bool shareIfAndroid = false)
        {
            await Task.Delay(1);
            var memoryStream = new MemoryStream();
            await Task.Delay(500);
            // The document is written to the memory stream before Close(true) releases it, because
            // a closed document can no longer be saved.
            pdf.Save(memoryStream);
            await Task.Delay(500);
            pdf.Close(true);

            // Only the platform handoff and the image cleanup sit inside the try block. An
            // exception from pdf.Save or pdf.Close above it propagates to the caller instead of
            // producing false.
            try
            {
                // Any platform other than Android always saves. The shareIfAndroid flag is only
                // checked on Android.
                if (Device.RuntimePlatform != Device.Android)
                {
                    DependencyService.Get<ISave>().Save(fileName, "application/pdf", memoryStream);
                }
                else
                {
                    if (shareIfAndroid)
                    {
                        DependencyService.Get<IShareFile>().ShareFile(fileName, "application/pdf", memoryStream, $"Share {fileName}");
                    }
                    else
                    {
                        DependencyService.Get<ISave>().Save(fileName, "application/pdf", memoryStream);
                    }
                }
                // DisposeImages runs only after a successful handoff. When the handoff throws, the
                // catch returns false before this line is reached.
                DisposeImages();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps the single bull in a one-item list, so the list overload's "exactly one bull"
        /// naming rule applies.
        /// </summary>
        public static async Task<bool> SavePDF(Bull bull, PdfDocument pdf, bool shareIfAndroid = false)
        {
            return await SavePDF(new List<Bull> { bull }, pdf, shareIfAndroid);
        }

        /// <summary>
        /// Names the output from how many bulls it covers, then saves or shares it as the
        /// string-named overload does. If bulls is null, the Count check throws inside the try, so
        /// the method returns false after the document is already closed.
        /// </summary>
        public static async Task<bool> SavePDF(List<Bull> bulls, PdfDocument pdf, bool shareIfAndroid = false)
        {
            var memoryStream = new MemoryStream();
            pdf.Save(memoryStream);
            pdf.Close(true);
            try
            {
                if (Device.RuntimePlatform != Device.Android)
                {
                    // Only a count of exactly one uses the bull's registration. For example, a
                    // registration of "ABC" gives "BullDetails-ABC.pdf", and a null registration
                    // gives "BullDetails-.pdf". Zero bulls or two or more bulls both use the
                    // Multiple name.
                    if (bulls.Count == 1)
                    {
                        DependencyService.Get<ISave>().Save($"BullDetails-{bulls.FirstOrDefault()?.BreedCountryRegistration}.pdf", "application/pdf", memoryStream);
                    }
                    else
                    {
                        DependencyService.Get<ISave>().Save("BullDetails-Multiple.pdf", "application/pdf", memoryStream);
                    }
                }
                else
                {
                    if (bulls.Count == 1)
                    {
                        if (shareIfAndroid)
                        {
                            DependencyService.Get<IShareFile>().ShareFile($"BullDetails-{bulls.FirstOrDefault()?.BreedCountryRegistration}.pdf", "application/pdf", memoryStream, "Share Bull");
                        }
                        else
                        {
                            DependencyService.Get<ISave>().Save($"BullDetails-{bulls.FirstOrDefault()?.BreedCountryRegistration}.pdf", "application/pdf", memoryStream);
                        }
                    }
                    else
                    {
                        if (shareIfAndroid)
                        {
                            DependencyService.Get<IShareFile>().ShareFile("BullDetails-Multiple.pdf", "application/pdf", memoryStream, "Share Bulls");
                        }
                        else
                        {
                            DependencyService.Get<ISave>().Save("BullDetails-Multiple.pdf", "application/pdf", memoryStream);
                        }
                    }
                }
                DisposeImages();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Draws the bull's name lines at x = 280 in poppins12 using the teal brush (7, 81, 86).
        /// The method contains no await, so all of its work runs before it first returns to the
        /// caller.
        /// </summary>
        private static async void CreateAndDrawHeaderSection(Bull bull, PdfGraphics graphics)
        {
            string naabCodePlusLongName = GetNaabCodeLongNameFromBull(bull);

            // The combined NAAB string is built here only to log the x position where that text
            // would end. The string actually drawn below is built separately.
            Console.WriteLine("NAAB LOCATION IS " + (280f + poppins12.MeasureString(naabCodePlusLongName).Width));

            int startPointYname = 130;
            PdfSolidBrush _primaryBrush = new(new PdfColor(7, 81, 86));
            // A short name counts as present unless it is null, empty or a single space. When it
            // is present, it takes y = 130 and pushes the NAAB line down to y = 150. Otherwise the
            // NAAB line takes y = 130.
            if (bull.ShortName != null && (bull.ShortName != " " && bull.ShortName != ""))
            {
                graphics.DrawString($"{bull.ShortName}", poppins12, _primaryBrush, new PointF(280f, 130f));
                startPointYname = 150;
            }
            graphics.DrawString($"{bull.NAABCode} - {bull.LongName}", poppins12, _primaryBrush, new PointF(280f, startPointYname));
        }

        /// <summary>
        /// Builds a borderless two-column grid of label/value rows, 120 and 180 points wide, and
        /// draws it at x = 250. The rows that appear depend on the breed. The method also records
        /// the grid's height for the pedigree section that is drawn after it.
        /// </summary>
        private static void CreateAndDrawGeneralTraitsGrid(Bull bull, PdfPage page)
        {
            var pdfGrid = new PdfGrid();
            pdfGrid.Style.CellPadding = new PdfPaddings(2, 2, 0, 0);
            pdfGrid.Style.Font = web7;
            pdfGrid.Columns.Add(2);
            pdfGrid.Columns[0].Width = 120f;
            pdfGrid.Columns[1].Width = 180f;
            var r0 = pdfGrid.Rows.Add();
            // Each row is the grid font's line height plus two points, so the rows stay tight
            // around the 7-point text.
            r0.Height = pdfGrid.Style.Font.Height + 2;
            r0.Cells[0].Value = TranslationHelper.Translate("RegistrationNumber") + ": ";
            r0.Cells[1].Value = bull.BreedCountryRegistration?.ToString() ?? "N/A";

            var r1 = pdfGrid.Rows.Add();
            r1.Height = pdfGrid.Style.Font.Height + 2;
            r1.Cells[0].Value = TranslationHelper.Translate("DateOfBirth") + ": ";
            r1.Cells[1].Value = bull.BirthDate?.ToString() ?? "N/A";

            var r2 = pdfGrid.Rows.Add();
            r2.Height = pdfGrid.Style.Font.Height + 2;
            r2.Cells[0].Value = TranslationHelper.Translate("Status");
            var marketingList = SettingsHelper.MarketingList;
            // The bull shows as Active if any one of these holds: IsActive is true, the
            // availability status contains "I", or either marketing list contains the list in the
            // settings. The ?? applies only to the "Inactive" translation, not to the whole
            // conditional.
            r2.Cells[1].Value = bull is { IsActive: true } || bull.AvailabilityStatus?.Contains("I") == true
                || bull?.ConventionalMarketingLists?.Contains(marketingList) == true
                || bull?.SexedMarketingLists?.Contains(marketingList) == true ? TranslationHelper.Translate("Active") : TranslationHelper.Translate("Inactive") ?? "N/A";

            var r3 = pdfGrid.Rows.Add();
            r3.Height = pdfGrid.Style.Font.Height + 2;
            r3.Cells[0].Value = TranslationHelper.Translate("Proof") + ": ";
            r3.Cells[1].Value = bull.Proof?.ToString() ?? "N/A";

            // The recessives or haplotypes row is added only for these four breed codes, and only
            // when that value is non-empty. Otherwise no row appears at all, rather than a row
            // showing N/A.
            if (bull.Breed == "HO" || bull.Breed == "JE" || bull.Breed == "MS" || bull.Breed == "AY")
            {
                if (!string.IsNullOrEmpty(bull.RecessivesOrHaplotypes))
                {
			    	var r4 = pdfGrid.Rows.Add();
				    r4.Height = pdfGrid.Style.Font.Height + 2;
				    r4.Cells[0].Value = TranslationHelper.Translate("RecessivesOrHaplotypesPDF") + ": ";
				    r4.Cells[1].Value = bull.RecessivesOrHaplotypes;
			    }
            }

            var r5 = pdfGrid.Rows.Add();
            r5.Height = pdfGrid.Style.Font.Height + 2;
            r5.Cells[0].Value = TranslationHelper.Translate("KappaCasein") + ": ";
            // The two casein rows fall back to an empty string rather than "N/A", so a missing
            // value leaves the cell blank.
            r5.Cells[1].Value = bull.KappaCasein?.ToString() ?? "";
            var r6 = pdfGrid.Rows.Add();
            r6.Height = pdfGrid.Style.Font.Height + 2;
            r6.Cells[0].Value = TranslationHelper.Translate("BetaCasein") + ": ";
            r6.Cells[1].Value = bull.BetaCasein?.ToString() ?? "";
            // Only Holsteins ("HO") get the daughter and herd counts, the RHA percentage and the
            // DMS row. A "JE" bull gets a BBR row in the DMS position instead.
            if (bull.Breed == "HO")
            {
                var r7 = pdfGrid.Rows.Add();
                r7.Height = pdfGrid.Style.Font.Height + 2;
                r7.Cells[0].Value = TranslationHelper.Translate("NumberOfDaughters") + ": ";
                r7.Cells[1].Value = bull.NumberOfDaughters?.ToString() ?? "N/A";
                var r8 = pdfGrid.Rows.Add();
                r8.Height = pdfGrid.Style.Font.Height + 2;
                r8.Cells[0].Value = TranslationHelper.Translate("NumberOfHerds") + ": ";
                r8.Cells[1].Value = bull.NumberOfHerds?.ToString() ?? "N/A";
            }

            if (bull.Breed == "HO")
            {
                var r9 = pdfGrid.Rows.Add();
                r9.Height = pdfGrid.Style.Font.Height + 2;
                r9.Cells[0].Value = TranslationHelper.Translate("RHAPercentage") + ": ";
                r9.Cells[1].Value = bull.RHA + "%";
            }

            if (bull.Breed == "HO")
            {
                var r10 = pdfGrid.Rows.Add();
                r10.Height = pdfGrid.Style.Font.Height + 2;
                r10.Cells[0].Value = TranslationHelper.Translate("DMS") + ": ";
                // A DMS value containing any ASCII letter is shown blank. For example, "12.5" is
                // printed, while "N/A" or "12a" produce an empty cell.
                if (bull.DMS == null || Regex.Matches(bull.DMS, "[a-zA-Z]").Count > 0)
                {
                    r10.Cells[1].Value = string.Empty;
                }
                else
                {
                    r10.Cells[1].Value = bull.DMS?.ToString() ?? "N/A";
                }
            }
            else if (bull.Breed == "JE")
            {
                var r10 = pdfGrid.Rows.Add();
                r10.Height = pdfGrid.Style.Font.Height + 2;
                r10.Cells[0].Value = TranslationHelper.Translate("BBR") + ": ";
                r10.Cells[1].Value = bull.BBR + "%";
            }

            var r11 = pdfGrid.Rows.Add();
            r11.Height = pdfGrid.Style.Font.Height + 2;
            r11.Cells[0].Value = TranslationHelper.Translate("AAA") + ": ";
            r11.Cells[1].Value = bull.AAA?.ToString() ?? "N/A";

            StyleAndFormatGeneralTraitsGrid(pdfGrid);
            // The reserved height comes from the row count, not from measured text. An HO bull
            // with recessives has 12 rows (4 fixed, recessives, 2 casein, daughters, herds, RHA,
            // DMS, AAA). A breed outside HO, JE, MS and AY has 7 rows. CreateAndDrawPedigree reads
            // this value, so this method must run first.
            heightNeededForGeneral = singleRowHeight * pdfGrid.Rows.Count + doubleSpacing;
            // The grid is drawn 15 points above the shared general-traits top offset, in the same
            // x = 250 column as the pedigree grid.
            pdfGrid.Draw(page, new PointF(250, (float)(generalTraitsGridHeightFromTop - 15)));
        }

        /// <summary>
        /// Column alignment is applied first, and then per-cell styles replace each cell's borders,
        /// padding and background.
        /// </summary>
        private static void StyleAndFormatGeneralTraitsGrid(PdfGrid grid)
        {
            SetAlignmentForColumns(grid);
            SetStyleForGeneralTraitsGrid(grid);
        }

        private static string GetNaabCodeLongNameFromBull(Bull bull)
        {
	        var sb = new StringBuilder();
	        sb.Append(bull.NAABCode);
	        sb.Append(" - ");
	        sb.Append(bull.LongName);
	        var value = sb.ToString();
	        return value;
        }

        private static void SetAlignmentForColumns(PdfGrid pdfGrid)
        {
	        for (var j = 0; j < pdfGrid.Columns.Count; j++)
	        {
		        pdfGrid.Columns[j].Format.Alignment = PdfTextAlignment.Left;
		        pdfGrid.Columns[j].Format.LineAlignment = PdfVerticalAlignment.Middle;
	        }
        }

        /// <summary>
        /// Gives the cells of each column one style with transparent borders, 2-point left and
        /// right padding and no vertical padding. This replaces the grid-level padding set when the
        /// grid was created.
        /// </summary>
        private static void SetStyleForGeneralTraitsGrid(PdfGrid pdfGrid)
        {
	        for (var i = 0; i < pdfGrid.Columns.Count; i++)
	        {
		        var s = new PdfGridCellStyle();
		        var borders = new PdfBorders();
		        borders.All = PdfPens.Transparent;
		        s.Borders = borders;
		        s.CellPadding = new PdfPaddings(2, 2, 0, 0);
		        for (var j = 0; j < pdfGrid.Rows.Count; j++)
		        {
			        var cell = pdfGrid.Rows[j].Cells[i];
			        cell.Style = s;
			        cell.Style.BackgroundBrush = PdfBrushes.Transparent;
		        }
	        }
        }

        /// <summary>
        /// Returns true only for column indices 0, 2 and 4. Every other index, including negative
        /// ones and 6 or higher, returns false.
        /// </summary>
        private static bool IsGeneralTraitGridTitleColumn(int i)
        {
	        switch (i)
	        {
		        case 0:
		        case 2:
		        case 4:
			        return true;

		        default:
			        return false;
	        }
        }

        /// <summary>
        /// Draws a separator line and a one-column grid of ancestor names, placed below the
        /// general-traits grid using the height that grid recorded. It also updates the shared
        /// pedigreeGridHeightFromTop and heightNeededForPedigree fields.
        /// </summary>
        private static void CreateAndDrawPedigree(Bull bull, PdfPage page, PdfGraphics graphics)
        {
            // Holsteins start 10 points above the recorded general height, and other breeds start
            // 5 points below it. These offsets adjust for the different row counts each breed gets
            // in the general grid.
            if (bull.Breed == "HO")
            {
                pedigreeGridHeightFromTop = heightNeededForGeneral - 10;
            }
            else
            {
                pedigreeGridHeightFromTop = heightNeededForGeneral + 5;
            }

            PdfSolidBrush _primaryBrush = new(new PdfColor(7, 81, 86));
            // Each point comes from the Location of a zero-sized rectangle. The result is a
            // horizontal teal rule from x = 250 to x = 540, 7 points above the pedigree start.
            graphics.DrawLine(new PdfPen(_primaryBrush), new Geometry(250, pedigreeGridHeightFromTop - 7, 0, 0).Location, new Geometry(540, pedigreeGridHeightFromTop - 7, 0, 0).Location);

            var pdfGrid = new PdfGrid();
            pdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5F, 2.5F);
            pdfGrid.Style.Font = web7;
            pdfGrid.Columns.Add(1);
            // Each ancestor row appears only when that ancestor's registration number is
            // non-empty, though the row shows the ancestor's name. With no registration numbers at
            // all, the grid has zero rows.
            if (!string.IsNullOrEmpty(bull.SireRegistrationNumber))
            {
                var r0 = pdfGrid.Rows.Add();
                r0.Height = pdfGrid.Style.Font.Height + 2;
                r0.Cells[0].Value = TranslationHelper.Translate("Sire") + ": " + bull.SireLongName;
                heightNeededForPedigree += (int)r0?.Height;
            }
            if (!string.IsNullOrEmpty(bull.DamRegistrationNumber))
            {
                var r1 = pdfGrid.Rows.Add();
                r1.Height = pdfGrid.Style.Font.Height + 2;
                r1.Cells[0].Value = TranslationHelper.Translate("Dam") + ": " + bull.DamName;
                heightNeededForPedigree += (int)r1?.Height;
            }

            if (!string.IsNullOrEmpty(bull.MGSRegistrationNumber))
            {
                var r2 = pdfGrid.Rows.Add();
                r2.Height = pdfGrid.Style.Font.Height + 2;
                r2.Cells[0].Value = TranslationHelper.Translate("MaternalGrandSire") + ": " + bull.MGSLongName;
                heightNeededForPedigree += (int)r2?.Height;
            }

            if (!string.IsNullOrEmpty(bull.MGGSRegistrationNumber))
            {
                var r3 = pdfGrid.Rows.Add();
                r3.Height = pdfGrid.Style.Font.Height + 2;
                r3.Cells[0].Value = TranslationHelper.Translate("MaternalGreatGrandSire") + ": " + bull.MGGSLongName;
                heightNeededForPedigree += (int)r3?.Height;
            }

            SetAlignmentForColumns(pdfGrid);
            SetStyleForPedigreeTraitsGrid(pdfGrid);
            // This assignment replaces the per-row sum built up above. The final value is
            // singleRowHeight multiplied by the number of ancestor rows actually added, from 0 to
            // 4.
            heightNeededForPedigree = singleRowHeight * pdfGrid.Rows.Count;
            // The tripleSpacing added here is stored back into the shared offset. For a Holstein,
            // the grid then draws at heightNeededForGeneral − 10 + tripleSpacing − 33.
            pedigreeGridHeightFromTop = pedigreeGridHeightFromTop + tripleSpacing;
            pdfGrid.Draw(page, new PointF(250, pedigreeGridHeightFromTop - 33));

        }
        /// <summary>
        /// Applies the same cell styling as the general-traits grid: borderless, transparent cells
        /// with 2-point left and right padding. This overrides the 5/5/2.5/2.5 padding set on the
        /// pedigree grid itself.
        /// </summary>
        private static void SetStyleForPedigreeTraitsGrid(PdfGrid pdfGrid)
        {
            for (var i = 0; i < pdfGrid.Columns.Count; i++)
            {
                var s = new PdfGridCellStyle();
                var borders = new PdfBorders();
                borders.All = PdfPens.Transparent;
                s.Borders = borders;
                s.CellPadding = new PdfPaddings(2, 2, 0, 0);
                for (var j = 0; j < pdfGrid.Rows.Count; j++)
                {
                    var cell = pdfGrid.Rows[j].Cells[i];
                    cell.Style = s;
                    cell.Style.BackgroundBrush = PdfBrushes.Transparent;
                }
            }
        }
    }
}
