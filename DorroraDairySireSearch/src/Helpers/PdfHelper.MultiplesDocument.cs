/*
 * Builds bull report PDFs with the Syncfusion PDF library. GenerateIndividualPdfDocAsync draws one
 * bull's heading onto graphics that the caller supplies. CreateMultiplesPdfDocAsync splits the
 * bulls into chunks of ten and gives each chunk a page. Each page gets a grid with one translated
 * header row and one row per bull, a page banner, and footer notes, and the method returns the
 * finished document. Both methods read class-level fonts and images such as web8 and vipLogo. Both
 * await the marketing list fetch to decide whether VIP marks are shown, and both read
 * SettingsHelper for breed mappings and trait counts.
 */
namespace Dorrora.DairySireSearch.Helpers
{
    using Dorrora.DairySireSearch.Models;
    using Dorrora.DairySireSearch.Models.Filters;
    using Dorrora.DairySireSearch.Repository;
    using Newtonsoft.Json;
    using Syncfusion.Drawing;
    using Syncfusion.Pdf;
    using Syncfusion.Pdf.Grid;
    using Syncfusion.Pdf.Graphics;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using Xamarin.Forms;

    /// <summary>
    /// The pdf helper.
    /// </summary>
    public static partial class PdfHelper
    {
        #region Pdf Methods
        /// <summary>
        /// The generate individual pdf doc async.
        /// </summary>
        /// <param name="bull">The bull.</param>
        /// <param name="graphics">The graphics.</param>
        public static async Task GenerateIndividualPdfDocAsync(Bull bull, PdfGraphics graphics)
        {
            // Draws one bull's heading in fixed positions: name at the top, NAAB code line at y
            // 30, optional VIP mark at the right, pedigree at y 40. A caller awaits the task
            // before saving, as everything after the repository fetch is drawn only once that
            // fetch completes.
            PdfSolidBrush brush = new PdfSolidBrush(new PdfColor(0, 149, 142));
            // ShortName wins; LongName is used only when ShortName is null, so an empty ShortName
            // still draws an empty title. The teal brush is shared with the NAAB line below.
            graphics.DrawString(bull.ShortName ?? bull.LongName, poppins24, brush, new PointF(0, 0));

            // The NAAB line text comes from GetNaabCodeLongNameFromBull and is drawn in the
            // smaller web7 font.
            string naabLongName = GetNaabCodeLongNameFromBull(bull);
            graphics.DrawString(naabLongName, web7, brush, new PointF(0, 30));

            // If the fetch yields null, the null-conditional below makes the test false and no VIP
            // mark is drawn.
            var marketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
            // Both tests must hold. A null AvailabilityStatus counts as not VIP, and
            // string.Contains is an ordinal, case-sensitive match on "V".
            if (marketingList?.DisplayVIPBulls == true && bull.AvailabilityStatus?.Contains("V") == true)
            {
                // The 20 by 20 logo sits at x 370, y 25, and its translated label starts just to
                // its right at x 395.
                graphics.DrawImage(vipLogo, 370, 25, 20, 20);
                graphics.DrawString(TranslationHelper.Translate("VIPGenetics"), webBold9, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(395, 30));
            }

            graphics.DrawString(bull.PedigreeLong, web8, PdfBrushes.Black, new PointF(0, 40));
        }

        /// <summary>
        /// The create multiples pdf doc async.
        /// </summary>
        /// <param name="bulls">The bulls.</param>
        /// <param name="document">The document.</param>
        /// <param name="filters">The filters.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public static async Task<PdfDocument> CreateMultiplesPdfDocAsync(IEnumerable<Bull> bulls, DocumentExport document, bool IncludeIndustryIndexes, bool IncludeCustomTraits, List<FilterItem> filters)
        {
            // Pages are added only inside the chunk loop, so an empty bull list returns a document
            // with no pages.
            PdfDocument pdfDoc = new PdfDocument();

            // Assign Data to DataTable and Bind with PDF Grid
            var pdfData = new List<List<Bull>>();
            var breedKeyMappingJson = SettingsHelper.BreedTraitsKeyMapping;

            // SettingsHelper.BreedTraitsKeyMapping is a JSON object mapping an owner breed to the
            // key used for trait mappings.
            var breedKeyMapping = JsonConvert.DeserializeObject<Dictionary<string, string>>(breedKeyMappingJson);
            // Only the first bull's owner breed picks the key, so the whole list is treated as one
            // breed. An empty list or an unmapped breed falls back to "ALL".
            var breed = bulls.Any() && breedKeyMapping.ContainsKey(bulls.FirstOrDefault()?.Owner?.Breed) ? breedKeyMapping[bulls.FirstOrDefault()?.Owner?.Breed] : "ALL";
            // The key's list of trait key mappings is passed to every
            // TraitClassificationRepository.fetch call below.
            var breedTraitKeys = JsonConvert.DeserializeObject<Dictionary<string, List<BreedTraitsKeyMapping>>>(SettingsHelper.FetchedTraitsKeyMapping)[breed];

            // Put all Bulls in a List of size 10 
            for (int i = 0; i < bulls.Count(); i += 10)
            {
                // Chunking example: 23 bulls give i = 0, 10, 20 and chunks of 10, 10 and 3, so
                // three pages.
                pdfData.Add(bulls.Skip(i).Take(10).ToList());
            }

            // Cleared and rebuilt for every page further down.
            var rangeName = "";

            // Iterate the pages of bulls.
            foreach (var traits in pdfData)
            {
                // Add pdf pages
                var page = pdfDoc.Pages.Add();

                // Create a graphics object to add grids into it.
                PdfGraphics graphics = page.Graphics;

                // Star adding table with header
                PdfGrid pdfHeaderGrid = new PdfGrid();
                // The order of this list is the column order. Row cells are filled in the same
                // order further down, and later code reaches the long name column by position (9).
                List<string> headerFields = new List<string>() { "AnimalName", "Status", "LifetimeMerit", "ProductionMerit", "ReproductiveMerit", "Calving", "Type", "DCE", "SCE", "LongName", "NAAB", "BD" };
                // This tests the fixed list above. Only if that list holds "IndustryIndexValue"
                // can the trait be routed into toRemoveList.
                var hasIndustryIndexField = headerFields.Contains("IndustryIndexValue");
                // The table only ever gets columns, never rows. Binding it gives the grid one
                // column per selected trait, named by the classification lookup.
                var headerTable = new DataTable();
                // Names of header fields whose header cell is left blank in the header loop.
                var toRemoveList = new List<string>();
                //Add the columns to the column.
                foreach (var header in document.SelectedTraits)
                {
                    //If the trait is not selected remove
                    if (hasIndustryIndexField && header.Name == "IndustryIndexValue" && !IncludeIndustryIndexes)
                    {
                        toRemoveList.Add("IndustryIndexValue");
                        continue;
                    }

                    // Add columns based on NAAB and LongName
                    if (header != null && header.Name != "IndustryIndexValue")
                        headerTable.Columns.Add(AppRepository.Instance.TraitClassificationRepository.fetch(header.Name, breedTraitKeys, breed, false, true).Name);
                }

                // The grid's column count now equals the number of traits added to headerTable.
                // The width settings below assume at least five columns.
                pdfHeaderGrid.DataSource = headerTable;
                pdfHeaderGrid.Columns[0].Width = 70;
                pdfHeaderGrid.Columns[1].Width = 45;
                pdfHeaderGrid.Columns[2].Width = 45;
                pdfHeaderGrid.Columns[3].Width = 45;
                pdfHeaderGrid.Columns[4].Width = 45;
                // With exactly twelve columns the widths total 70 + 4 * 45 + 7 * 35 = 495 points.
                if (pdfHeaderGrid.Columns.Count == 12)
                {

                    pdfHeaderGrid.Columns[5].Width = 35;
                    pdfHeaderGrid.Columns[6].Width = 35;
                    pdfHeaderGrid.Columns[7].Width = 35;

                    pdfHeaderGrid.Columns[8].Width = 35;
                    pdfHeaderGrid.Columns[9].Width = 35;
                    pdfHeaderGrid.Columns[10].Width = 35;
                    pdfHeaderGrid.Columns[11].Width = 35;
                }
                else
                {
                    // Columns 4 to 6 share what the first four columns leave of the 540-point
                    // width: (540 - 70 - 45 * 3) / 3 = 111 points each.
                    int WidthPerColumn = (540 - 70 - (45 * 3)) / 3;
                    // This overwrites the 45 given to column 4 above, so the first seven columns
                    // total 70 + 45 * 3 + 111 * 3 = 540. It needs at least seven columns.
                    pdfHeaderGrid.Columns[4].Width = WidthPerColumn;
                    pdfHeaderGrid.Columns[5].Width = WidthPerColumn;
                    pdfHeaderGrid.Columns[6].Width = WidthPerColumn;
                }
                // The built-in TableGrid style is applied before per-cell styles, which then
                // override it for the header and data cells.
                pdfHeaderGrid.ApplyBuiltinStyle(PdfGridBuiltinStyle.TableGrid);

                //Define the row.
                var count = headerFields.Contains("IndustryIndexValue") ? (IncludeIndustryIndexes ? headerFields.Count : headerFields.Count - 1) : headerFields.Count;
                // Each measured cell overwrites this, so a row ends with the height of the last
                // cell measured plus padding, not of the tallest cell.
                float height = 0;
                // The header is the grid's first row, index 0. The VIP pass below relies on this
                // by mapping row i to traits[i - 1].
                PdfGridRow pdfGridHeaderRow = pdfHeaderGrid.Rows.Add();
                // The loop is bounded by both the field count and the cell count, so a grid with
                // fewer columns than fields leaves fields unused. Extra columns keep empty
                // headers.
                for (int i = 0; i < count && i < pdfGridHeaderRow.Cells.Count; i++)
                {
                    if (!toRemoveList.Contains(headerFields[i]))
                    {
                        // apply trait header styles
                        pdfGridHeaderRow.Cells[i].Value = TranslationHelper.Translate(headerFields[i]);
                        pdfGridHeaderRow.Cells[i].Style.Font = font8Bold;
                        pdfGridHeaderRow.Cells[i].Style.Borders.Bottom = new PdfPen(PdfBrushes.Black, 0);
                        pdfGridHeaderRow.Cells[i].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(215, 227, 242));
                        height = pdfGridHeaderRow.Cells[i].Style.Font.MeasureString(headerFields[i]).Height;

                        // include footnote symbols if the trait header is SCE
                        if (pdfGridHeaderRow.Cells[i].Value is string strValue2 && strValue2 == "SCE")
                        {
                            var sceValue = 0;
                            // A TraitGroup3Count that is not a number leaves the SCE header
                            // without footnotes.
                            if (Int32.TryParse(SettingsHelper.TraitGroup3Count, out sceValue))
                            {
                                // Characters at positions 2, 3 and 5 of the translated string are
                                // used, so it must hold at least six characters.
                                var unicodes = TranslationHelper.Translate("GraphUnicodeNotes");
                                var footnotes = new Dictionary<string, string>();
                                footnotes.Add("SCE", unicodes[2].ToString());
                                // Example: a count of 2 gives SCE, NTM and STA marks, a count of 1
                                // gives SCE and NTM, and 0 or less gives the SCE mark alone.
                                if (sceValue > 0)
                                {
                                    footnotes.Add("NTM", unicodes[3].ToString());
                                }
                                if (sceValue > 1)
                                {
                                    footnotes.Add("STA", unicodes[5].ToString());
                                }

                                // GetFootNoteDisplay builds the mark text from the dictionary, and
                                // it is appended after a space.
                                pdfGridHeaderRow.Cells[i].Value = pdfGridHeaderRow.Cells[i].Value + " " + PdfHelper.GetFootNoteDisplay(footnotes);
                            }
                        }
                    }
                }

                // Assign Row Values to Grid based on the filters and column headers
                foreach (Bull bull in traits)
                {
                    // Each bull's row lands at grid index equal to its position in the chunk plus
                    // one.
                    PdfGridRow pdfGridRow = pdfHeaderGrid.Rows.Add();
                    // The index advances only when a cell is filled. Cells therefore fill left to
                    // right in header field order, whatever the grid's column names are, and a
                    // skipped block shifts the later values one column left.
                    var pdfGridRowIndex = 0;
                    // The ReverseTrait flag of the "FileName" classification sets the colour
                    // direction for all three merit columns.
                    var trait = AppRepository.Instance.TraitClassificationRepository.fetch("FileName", breedTraitKeys, breed);

                    // A failure inside a row shows an alert and keeps whatever cells were filled.
                    // The row keeps its default height, and the next bull is still processed.
                    try
                    {
                        if (headerFields.Contains("AnimalName"))
                        {
                            // PrefixName is the fallback when AnimalName is null.
                            string animalName = bull.AnimalName ?? bull.PrefixName;
                            pdfGridRow.Cells[pdfGridRowIndex].Value = animalName;
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font10;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(animalName).Height;
                            pdfGridRowIndex++;
                        }

                        if (headerFields.Contains("Status"))
                        {
                            // Example: a registered bull with NAAB X gives "1,X", and an
                            // unregistered bull without a NAAB gives "0".
                            string status = $"{(bull.IsUnregistered ? "0" : "1")}{(!string.IsNullOrEmpty(bull.NAAB) ? "," + bull.NAAB : "")}";
                            pdfGridRow.Cells[pdfGridRowIndex].Value = status;
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(status).Height;
                            pdfGridRowIndex++;
                        }
                        // One variable is shared by every column. A failed TryParse sets it to 0,
                        // so the colour tests below treat an unreadable value as zero.
                        double traitValue = 0;
                        // The cell is filled only when an "LM" classification exists. Otherwise no
                        // cell is written and later values move left.
                        if (headerFields.Contains("LifetimeMerit") && AppRepository.Instance.TraitClassificationRepository.fetch("LM", breedTraitKeys, breed) != null)
                        {
                            // The value is read by reflection and formatted with "{0:0}", which
                            // rounds to a whole number: 123.6 becomes "124". Parsing uses the
                            // current culture.
                            if (double.TryParse(typeof(Bull).GetProperty("LM").GetValue(bull)?.ToString(), out traitValue))
                            {
                                pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0}", traitValue);
                                pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.LM?.ToString()).Height;
                            }
                            else
                            {
                                // An unreadable value leaves the cell blank. Because traitValue is
                                // then 0, the cell still gets the (242, 248, 225) fill in either
                                // direction.
                                pdfGridRow.Cells[pdfGridRowIndex].Value = string.Empty;
                                pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.LM?.ToString()).Height;
                            }

                            //Set color for LifetimeMerit based on value
                            if (!trait.ReverseTrait)
                            {
                                if (traitValue >= 0)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            else
                            {
                                if (traitValue <= 0)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            pdfGridRowIndex++;
                        }

                        // Same pattern as LM, keyed on "PM$". The null-conditional on GetProperty
                        // means a property that does not exist gives a blank cell and a traitValue
                        // of 0.
                        if (headerFields.Contains("ProductionMerit") && AppRepository.Instance.TraitClassificationRepository.fetch("PM$", breedTraitKeys, breed) != null)
                        {
                            // The raw property text is read again below for measuring, with an
                            // empty string when it is missing.
                            if (double.TryParse(typeof(Bull).GetProperty("PM$")?.GetValue(bull)?.ToString(), out traitValue))
                            {
                                pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0}", traitValue);
                                pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(typeof(Bull).GetProperty("PM$")?.GetValue(bull)?.ToString() ?? string.Empty).Height;
                            }
                            else
                            {
                                pdfGridRow.Cells[pdfGridRowIndex].Value = string.Empty;
                                pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(typeof(Bull).GetProperty("PM$")?.GetValue(bull)?.ToString() ?? string.Empty).Height;
                            }

                            //Set color for ProductionMerit based on value
                            if (!trait.ReverseTrait)
                            {
                                if (traitValue >= 0)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            else
                            {
                                if (traitValue <= 0)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            pdfGridRowIndex++;
                        }

                        // Same pattern again, keyed on "RM$". It shares the colour direction taken
                        // from the "FileName" classification.
                        if (headerFields.Contains("ReproductiveMerit") && AppRepository.Instance.TraitClassificationRepository.fetch("RM$", breedTraitKeys, breed) != null)
                        {
                            if (double.TryParse(typeof(Bull).GetProperty("RM$")?.GetValue(bull)?.ToString(), out traitValue))
                            {
                                pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0}", traitValue);
                                pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(typeof(Bull).GetProperty("RM$")?.GetValue(bull)?.ToString() ?? string.Empty).Height;
                            }
                            else
                            {
                                pdfGridRow.Cells[pdfGridRowIndex].Value = string.Empty;
                                pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(typeof(Bull).GetProperty("RM$")?.GetValue(bull)?.ToString() ?? string.Empty).Height;
                            }

                            //Set color for ReproductiveMerit based on value
                            if (!trait.ReverseTrait)
                            {
                                if (traitValue >= 0)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            else
                            {
                                if (traitValue <= 0)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            pdfGridRowIndex++;
                        }

                        // These cells are written with no classification check. A failed parse
                        // passes null to "{0:0.0}", which prints an empty string, while 2.34
                        // prints "2.3".
                        if (headerFields.Contains("Calving"))
                        {
                            pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0.0}", double.TryParse(bull.DaughterCalvingEase.ToString(), out traitValue) ? (double?)traitValue : null);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.DaughterCalvingEase.ToString()).Height;
                            pdfGridRowIndex++;
                        }

                        if (headerFields.Contains("Type"))
                        {
                            // The Type column takes the TYPE property with the same one-decimal
                            // rule.
                            pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0.0}", double.TryParse(bull.TYPE.ToString(), out traitValue) ? (double?)traitValue : null);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.TYPE.ToString()).Height;
                            pdfGridRowIndex++;
                        }

                        // The DCE header is filled from DSTildaNTMStar.
                        if (headerFields.Contains("DCE"))
                        {
                            pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0.0}", double.TryParse(bull.DSTildaNTMStar.ToString(), out traitValue) ? (double?)traitValue : null);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.DSTildaNTMStar.ToString()).Height;
                            pdfGridRowIndex++;
                        }

                        // The SCE header is filled from SSTildaNTMStar.
                        if (headerFields.Contains("SCE"))
                        {
                            pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0.0}", double.TryParse(bull.SSTildaNTMStar.ToString(), out traitValue) ? (double?)traitValue : null);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.SSTildaNTMStar.ToString()).Height;
                            pdfGridRowIndex++;
                        }

                        // This cell lands at index 9 only when all three merit blocks above were
                        // written. The later FormatLongName pass always works on index 9.
                        if (headerFields.Contains("LongName"))
                        {
                            pdfGridRow.Cells[pdfGridRowIndex].Value = bull.ShortName ?? bull.LongName;
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font10bold;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.ShortName ?? bull.LongName).Height;
                            pdfGridRowIndex++;
                        }

                        if (headerFields.Contains("NAAB"))
                        {
                            // A null NAAB leaves the cell empty, and it is measured as given.
                            pdfGridRow.Cells[pdfGridRowIndex].Value = bull.NAAB;
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(bull.NAAB).Height;
                            pdfGridRowIndex++;
                        }

                        if (headerFields.Contains("BD"))
                        {
                            // Owner must not be null here. An active owner has Status "1" and
                            // IsActive set.
                            var isActive = bull.Owner.Status == "1" && bull.Owner.IsActive;
                            // Active owners show the breeder code and others the full display
                            // name.
                            pdfGridRow.Cells[pdfGridRowIndex].Value = isActive ? bull.Owner.BreederDisplayNameCode : bull.Owner.BreederDisplayName;
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font6;
                            // White 0.01 borders hide the grid lines around an active owner's
                            // cell, while black borders outline the others.
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Borders.Right = isActive ? new PdfPen(new PdfColor(255, 255, 255), 0.01f) : new PdfPen(new PdfColor(0, 0, 0), 0.01f);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Borders.Left = isActive ? new PdfPen(new PdfColor(255, 255, 255), 0.01f) : new PdfPen(new PdfColor(0, 0, 0), 0.01f);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Borders.Top = isActive ? new PdfPen(new PdfColor(255, 255, 255), 0.01f) : new PdfPen(new PdfColor(0, 0, 0), 0.01f);
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Borders.Bottom = isActive ? new PdfPen(new PdfColor(255, 255, 255), 0.01f) : new PdfPen(new PdfColor(0, 0, 0), 0.01f);
                            pdfGridRowIndex++;
                        }

                        // Only items whose classification name appears in headerFields get a cell,
                        // and each adds one more column after the fixed ones.
                        foreach (TraitGroup3Items traitItem in bull.ValueList)
                        {
                            if (!string.IsNullOrEmpty(traitItem.Name))
                            {
                                // This lookup uses the owner's raw breed, not the mapped key
                                // chosen at the top.
                                var trait2 = AppRepository.Instance.TraitClassificationRepository.fetch(traitItem.Name, breedTraitKeys, bull.Owner.Breed);
                                if (headerFields.Contains(trait2.Name))
                                {
                                    if (double.TryParse(traitItem.Value.ToString(), out traitValue))
                                    {
                                        pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0.0}", traitValue);
                                    }
                                    else
                                    {
                                        // An unreadable item value is shown as "0.0" instead of a
                                        // blank.
                                        pdfGridRow.Cells[pdfGridRowIndex].Value = string.Format("{0:0.0}", 0);
                                    }

                                    //Set color for the IndustryIndexValue based on value
                                    if (traitItem.Name.Equals("IndustryIndex"))
                                    {
                                        pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font10;
                                        height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(traitItem.Value.ToString()).Height;
                                        pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                        // Reversed: values at or below the threshold get the first
                                        // fill. Not reversed: values at or above it do. A value
                                        // equal to the threshold gets the first fill either way.
                                        if (AppRepository.Instance.TraitClassificationRepository.fetch(traitItem.Name, breedTraitKeys, bull.Owner.Breed, true).ReverseTrait)
                                        {
                                            if (traitValue <= (double)SettingsHelper.IndustryIndex)
                                            {
                                                pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                            }
                                            else
                                            {
                                                pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                            }
                                        }
                                        else
                                        {
                                            if (traitValue >= (double)SettingsHelper.IndustryIndex)
                                            {
                                                pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                            }
                                            else
                                            {
                                                pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                            }
                                        }
                                    }
                                    else
                                    {
                                        pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font15;
                                        height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString(traitItem.Value.ToString()).Height;
                                    }
                                    pdfGridRowIndex++;
                                }
                            }
                        }

                        // This column needs both the field in headerFields and the caller's
                        // IncludeIndustryIndexes flag.
                        if (headerFields.Contains("IndustryIndexValue") && IncludeIndustryIndexes)
                        {
                            // The label is translated, but the height below is measured on the
                            // English text.
                            pdfGridRow.Cells[pdfGridRowIndex].Value = $"{TranslationHelper.Translate("Industry Index")}: {string.Format("{0:0.0}", bull.IndustryIndexValue)}";
                            pdfGridRow.Cells[pdfGridRowIndex].Style.Font = font10;
                            height = pdfGridRow.Cells[pdfGridRowIndex].Style.Font.MeasureString($"Industry Index: {string.Format("{0:0.0}", bull.IndustryIndexValue)}").Height;
                            pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                            if (AppRepository.Instance.TraitClassificationRepository.fetch("IndustryIndex", breedTraitKeys, bull.Owner.Breed, true).ReverseTrait)
                            {
                                if (bull.IndustryIndexValue <= (double)SettingsHelper.IndustryIndex)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            else
                            {
                                if (bull.IndustryIndexValue >= (double)SettingsHelper.IndustryIndex)
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(242, 248, 225));
                                }
                                else
                                {
                                    pdfGridRow.Cells[pdfGridRowIndex].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(252, 247, 245));
                                }
                            }
                            pdfGridRowIndex++;
                        }

                        // Ten points of padding are added to the last measured height.
                        height += 10f;
                        pdfGridRow.Height = height;
                    }
                    catch (Exception e)
                    {
                        // One alert is raised per failing row, so a page can raise several.
                        SyncfusionHelper.ShowAlert("Error", $"{e.Message}: GenerateMutliplesPDFDoc Error while generating pdfGridRow");
                    }



                }

                rangeName = string.Empty;

                foreach (var item in filters)
                {
                    // Only the polled and red-carrier filters feed the caption. Their translated
                    // values are joined with spaces, leaving a trailing space.
                    if (item.Name == "PolledNotPolled" || item.Name == "RedRedCarrier")
                    {
                        rangeName += $"{TranslationHelper.Translate(item.Value.ToString())} ";
                    }
                }

                // The page banner goes at the top left: logo, site name and three lines of text at
                // x 90.
                graphics.DrawImage(bullsnetLogo, 0, 0, 85, 35);
                graphics.DrawString(TranslationHelper.Translate("Bulls.net"), webBold17, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(90, 0));
                graphics.DrawString(TranslationHelper.Translate("PredictedTransmittingAbilityMulti"), web8, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(90, 20));
                // The current time is read twice, once for the date and once for the time. The
                // translated Timezone text becomes part of the custom format string, so any
                // letters in it that are format specifiers get replaced.
                graphics.DrawString($"{TranslationHelper.Translate("timeOfDownload")}: {DateTimeOffset.Now.DateTime.ToString("MM/dd/yyyy")} - {DateTimeOffset.Now.ToString($"hh:mm tt {TranslationHelper.Translate("Timezone")}")}", web8, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(90, 35));
                graphics.DrawString(TranslationHelper.Translate("VisitUsFirst"), web8, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(90, 50));
                // A page exists only when bulls is non-empty, so FirstOrDefault returns a bull
                // here. For the "ALL" key a single space is drawn instead of a breed.
                graphics.DrawString(breed == "ALL" ? " " : TranslationHelper.Translate(bulls.FirstOrDefault().Owner.BreedAbbr), webBold18, new PdfSolidBrush(new PdfColor(20, 80, 185)), new PointF(260, 00));
                graphics.DrawString(TranslationHelper.Translate("Results"), webBold18, new PdfSolidBrush(new PdfColor(20, 80, 185)), new PointF(260, 30));
                graphics.DrawString(rangeName, font10, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(260, 60));
                // The page number is the page's position in the document plus one.
                graphics.DrawString($"{TranslationHelper.Translate("Page")} {pdfDoc.Pages.IndexOf(page) + 1}", web8, new PdfSolidBrush(new PdfColor(0, 0, 0)), new PointF(420, 60));

                // This refers to the last page to display on the pdf
                var sb = new StringBuilder();
                // The trait notes are added only when trait comments are requested and
                // TraitGroup3Count is exactly the string "3".
                if (document.Comments.Traits && SettingsHelper.TraitGroup3Count == "3")
                {
                    // Each model entry adds one line, with a translated "not available" suffix
                    // when IsAvailable is false.
                    foreach (TransmittingAbilityTraitsResent sido6or12 in PdfHelper.GetModelStructure("SIDO6/#N12/&STA"))
                    {
                        sb.AppendLine($"{TranslationHelper.Translate(sido6or12.Name)} {(sido6or12.IsAvailable ? "" : $" - {TranslationHelper.Translate("NotAvailable")}")}");
                    }
                    sb.AppendLine();

                    double value = 0.0;
                    // At most one low-reliability line is added. The first model whose parsed
                    // Reliability is at or below its ConfidenceLevel writes it: Reliability "45"
                    // with ConfidenceLevel 50 prints "... 50%.".
                    foreach (ConformationChartModel conformationChartModel in PdfHelper.GetConformationModelStructure(SettingsHelper.SelectedTraits, true))
                    {
                        if (double.TryParse(conformationChartModel.Reliability, out value))
                        {
                            if (value <= conformationChartModel.ConfidenceLevel)
                            {
                                sb.AppendLine($"* {TranslationHelper.Translate("lowReliabilityIndicator")} {conformationChartModel.ConfidenceLevel}%.");
                                break;
                            }
                        }
                    }
                }
                // The created-by line repeats the page number.
                if (document.Comments.CreatedBy)
                {
                    sb.AppendLine($"{TranslationHelper.Translate("Page")} {pdfDoc.Pages.IndexOf(page) + 1} {TranslationHelper.Translate("createdBy")}");
                }

                // The marketing list is fetched again for every page.
                var marketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
                if (marketingList?.DisplayVIPBulls == true)
                {
                    // Row 0 is the header, so grid row i belongs to traits[i - 1]. A row that
                    // failed in the try block is still in the grid, which keeps this mapping
                    // aligned.
                    for (int i = 0; i < pdfHeaderGrid.Rows.Count; i++)
                    {
                        // Skips the header row and marks rows whose bull's availability status
                        // contains "V".
                        if (i > 0 && traits[i - 1].AvailabilityStatus?.Contains("V") == true)
                        {
                            // The translated VIP label is appended to the first column, the animal
                            // name, after a space.
                            pdfHeaderGrid.Rows[i].Cells[0].Value = pdfHeaderGrid.Rows[i].Cells[0].Value + " " + TranslationHelper.Translate("VIPGenetics");
                        }
                    }
                    // Column 9 is formatted on every row, the header row included, since its
                    // translated text is a string too.
                    for (int i = 0; i < pdfHeaderGrid.Rows.Count; i++)
                    {
                        // Column 9 is the long name column when the columns follow the header
                        // field order.
                        if (pdfHeaderGrid.Rows[i].Cells[9].Value is string longName)
                            pdfHeaderGrid.Rows[i].Cells[9].Value = FormatLongName(longName);
                    }
                }
                else
                {
                    // This pass matches the VIP branch. Only the VIP labelling differs between the
                    // two branches.
                    for (int i = 0; i < pdfHeaderGrid.Rows.Count; i++)
                    {
                        if (pdfHeaderGrid.Rows[i].Cells[9].Value is string longName)
                            pdfHeaderGrid.Rows[i].Cells[9].Value = FormatLongName(longName);
                    }
                }

                //draw pdf grid
                pdfHeaderGrid.Draw(page, new Syncfusion.Drawing.PointF(0, 90));

                // The footer notes start 30 points above the bottom of the page's client area, so
                // longer text runs toward the edge.
                graphics.DrawString(sb.ToString(), font8, PdfBrushes.Black, new PointF(0, graphics.ClientSize.Height - 30));
            }

            // Pages are only added and drawn here, and the caller saves the document.
            return pdfDoc;
        }
        #endregion
    }
}
