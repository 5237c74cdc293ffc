/*
 * Builds a PDF bull list by sorting the bulls on the chosen sort filter (or on ICC), keeping only
 * HO and JE bulls, and splitting them into groups, each drawn as its own paginated grid. Each grid
 * gets a title, a header line, one row per bull and an averages row. The columns depend on the
 * breed and on the IncludeCustomTraits and IncludeIndustryIndexes settings, and in custom mode the
 * trait columns come from the filter list. Cell values are read by reflection from Bull properties
 * named by the column field list, so each field name must match a property name exactly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Repository;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.SfGridConverter.Xamarin;
using Syncfusion.Pdf.Interactive;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using DoubleConverter = Dorrora.DairySireSearch.Converters.DoubleConverter;

namespace Dorrora.DairySireSearch.Helpers
{
    
    public static partial class PdfHelper
    {
        /// <summary>
        /// Returns a document with one page run per group; if no HO or JE bulls remain, the
        /// document has no pages. A null document argument leaves only the date in the header line.
        /// </summary>
        public static async Task<PdfDocument> BullListAsync(IEnumerable<Bull> bulls, List<FilterItem> filters, DocumentExport document = null)
        {
            // Awaiting a one-millisecond delay makes the rest of the method run as a continuation
            // after that await, not synchronously inside the caller's call.
            await Task.Delay(1);

            // These run first, before any drawing that reads the static images and fonts of this
            // partial class.
            LoadImages();
            CreateFonts();
            InitializeHeightRelatedVariables();

            var doc = new PdfDocument();

            doc.PageSettings.Orientation = PdfPageOrientation.Portrait;
            doc.PageSettings.Margins.All = 15;

            // Only the first filter flagged SortField is used; a null filter list or no flagged
            // filter falls to the ICC-descending default.
            var sortField = filters?.Where(c => c.SortField).FirstOrDefault();

            if (sortField is object)
            {
                // Maps sort names to Bull property names: RetailPrice stays as is when
                // IsGridConventional, otherwise it becomes RetailPrice501, and "RHA%" becomes
                // "RHA". The new name is written onto the FilterItem itself, so it remains after
                // this method returns.
                if (sortField.Name == "RetailPrice" && sortField.IsGridConventional) 
                {
                    sortField.Name = "RetailPrice";
                }
                else if (sortField.Name == "RetailPrice" && !sortField.IsGridConventional) 
                {
                    sortField.Name = "RetailPrice501";
                }
                else if (sortField.Name == "RHA%")
                {
                    sortField.Name = "RHA";
                }

                // Case-sensitive lookup (ignoreCase is false), so a name that differs from the
                // property only in case is not found and goes to the Index fallback.
                var prop = TypeDescriptor.GetProperties(typeof(Bull)).Find(sortField.Name, false);

                if (prop is object)
                {
                    if (sortField.SortAscending)
                    {
                        // The ordering is deferred and runs when the grouping below builds its
                        // lists; GroupBy keeps this order inside each group.
                        bulls = bulls.OrderBy(c => prop.GetValue(c));
                    }
                    else
                    {
                        bulls = bulls.OrderByDescending(c => prop.GetValue(c));
                    }
                }
                else
                {
                    // When the sort name is not a Bull property, the order comes from the display
                    // text selected in the "Index" filter; a missing filter or selection gives
                    // null, which reaches the default case and orders by ICC.
                    var sortByString = ((SelectOneFilterItem)filters.Where(x => x.Name == "Index").FirstOrDefault())?.SelectedItem?.DisplayText;

                    switch (sortByString)
                    {
                        case "NetMeritName":
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.LifetimeNetMerit) : bulls.OrderByDescending(c => c.LifetimeNetMerit);
                            break;
                        case "CheeseMeritName":
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.LifetimeCheeseMerit) : bulls.OrderByDescending(c => c.LifetimeCheeseMerit);
                            break;
                        case "TPI":
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.TPI) : bulls.OrderByDescending(c => c.TPI);
                            break;
                        case "JPI":
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.JPI) : bulls.OrderByDescending(c => c.JPI);
                            break;
                        case "URPI":
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.JPI) : bulls.OrderByDescending(c => c.JPI);
                            break;
                        case "ICC":
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.ICC) : bulls.OrderByDescending(c => c.ICC);
                            break;
                        default:
                            bulls = sortField.SortAscending ? bulls.OrderBy(c => c.ICC) : bulls.OrderByDescending(c => c.ICC);
                            break;
                    }
                }
            }
            else
            {
                // With no sort filter, the highest ICC comes first.
                bulls = bulls.OrderByDescending(x => x.ICC);
            }


            // Only HO and JE bulls are kept; others never appear. Groups key on characters 3-4 of
            // the NAAB code, and bulls with no code or a code shorter than 5 characters
            // group by breed instead. Each group becomes its own page run.
            var grouped = bulls.Where(x => x.Breed == "HO" || x.Breed == "JE").GroupBy(x => x.NAABCode?.Length >= 5 ? x.NAABCode.Substring(3, 2) : x.Breed).Select(x => x.ToList()).ToList();

            // Groups appear in the order in which their first bull appears in the sorted sequence.
            foreach (var breedBulls in grouped)
            {
                // breed comes from the first bull with a non-empty Breed, and subbreed is that
                // same bull's full NAAB code. Because of the filter above, breed is always HO or
                // JE, so one of the fixed column layouts below always applies.
                var breed = breedBulls.FirstOrDefault(x => x.Breed != "" && x.Breed != null)?.Breed;
                var subbreed = breedBulls.FirstOrDefault(x => x.Breed != "" && x.Breed != null)?.NAABCode;

                var page = doc.Pages.Add();
                var g = page.Graphics;
                // The footer template is assigned again for every group.
                doc.Template.Bottom = AddFooter(doc);

                // Used together with an "XD" NAAB code to label the JPI column as URPI; the data
                // field read stays JPI.
                var allUnregistered = breedBulls.All(x => x.IsUnregistered);

                // Logo at the top right, and a teal title at the top left naming the translated
                // breed.
                g.DrawImage(logoImage, 430, 5, 125.2f, 40f);
                var br = new PdfSolidBrush(new PdfColor(0, 149, 142));
                g.DrawString($"{TranslationHelper.Translate("BullList")} {BreedName.GetTranslatedNameFromBreedCode(breed, subbreed)}", poppins24, br, new PointF(0, 5));

                // Joins Title, Subtitle and today's date (full month name, two-digit day,
                // four-digit year) with " // ", skipping empty parts. With a title only it gives
                // "Title // date", with a subtitle only "Subtitle // date", and with neither just
                // the date.
                var sb = new StringBuilder();
                sb.Append(!string.IsNullOrEmpty(document?.Title) ? document?.Title ?? "" : "");
                sb.Append(!string.IsNullOrEmpty(document?.Subtitle) ? string.IsNullOrEmpty(document?.Title) ? document?.Subtitle ?? "" : $" // {document?.Subtitle}" : "");
                sb.Append(string.IsNullOrEmpty(document?.Title) ? string.IsNullOrEmpty(document?.Subtitle) ? DateTime.Today.ToString("MMMM dd, yyyy") ?? "" : $" // {DateTime.Today.ToString("MMMM dd, yyyy")}" : $" // {DateTime.Today.ToString("MMMM dd, yyyy")}");

                g.DrawString(sb.ToString(), web10, new PdfSolidBrush(new PdfColor(0, 0, 0)), new Syncfusion.Drawing.PointF(0, 37));

                var grid = new PdfGrid();

                grid.Style.CellPadding.Top = 2.5f;
                grid.Style.CellPadding.Bottom = 2.5f;
                // The header row is drawn again on each page the grid spans.
                grid.RepeatHeader = true;

                // data.fields and columnNames are parallel lists: index i gives both the Bull
                // property read for column i and its header text, so each Add to one needs a
                // matching Add to the other.
                var data = new { fields = new List<string>() };

                var columnNames = new List<string>();

                float pregCheckWidth = 0;
                // With custom traits off, the columns are a fixed set per breed; the industry
                // indexes add two columns after ICC.
                if (IncludeCustomTraits == false)
                {
                    if (breed == "HO")
                    {
                        data.fields.Add("NAABCode");
                        columnNames.Add(TranslationHelper.Translate("NAAB"));
                        data.fields.Add("ShortName");
                        columnNames.Add(TranslationHelper.Translate("ShortName"));
                        data.fields.Add("VIP");
                        // The VIP column has an empty header; its cells show an image instead of
                        // text.
                        columnNames.Add("");

                        data.fields.Add("ICC");
                        columnNames.Add(TranslationHelper.Translate("ICC"));

                        if (IncludeIndustryIndexes == true)
                        {
                            data.fields.Add("LifetimeNetMerit");
                            columnNames.Add(TranslationHelper.Translate("LifetimeNetMerit"));
                            data.fields.Add("TPI");
                            columnNames.Add(TranslationHelper.Translate("TPI"));
                        }
                        data.fields.Add("Fat");
                        columnNames.Add(TranslationHelper.Translate("Fat"));
                        data.fields.Add("Protein");
                        columnNames.Add(TranslationHelper.Translate("Protein"));
                        data.fields.Add("Milk");
                        columnNames.Add(TranslationHelper.Translate("Milk"));
                        data.fields.Add("FeedSaved");
                        columnNames.Add(TranslationHelper.Translate("FSAV"));
                        data.fields.Add("ProductiveLife");
                        columnNames.Add(TranslationHelper.Translate("PL"));
                        data.fields.Add("DaughterPregnancyRate");
                        columnNames.Add(TranslationHelper.Translate("DPR"));
                        data.fields.Add("PregCheckValue");
                        columnNames.Add(TranslationHelper.Translate("PregCheck"));

                        pregCheckWidth = poppins12.MeasureString(TranslationHelper.Translate("PregCheck")).Width;
                    }
                    else if (breed == "JE")
                    {
                        data.fields.Add("NAABCode");
                        columnNames.Add(TranslationHelper.Translate("NAAB"));
                        data.fields.Add("ShortName");
                        columnNames.Add(TranslationHelper.Translate("ShortName"));
                        data.fields.Add("VIP");
                        columnNames.Add("");

                        data.fields.Add("ICC");
                        columnNames.Add(TranslationHelper.Translate("ICC"));

                        if (IncludeIndustryIndexes == true)
                        {
                            data.fields.Add("LifetimeCheeseMerit");
                            columnNames.Add(TranslationHelper.Translate("LifetimeCheeseMerit"));
                            data.fields.Add("JPI");
                            // A group whose bulls are all unregistered, or whose NAAB code
                            // contains "XD", gets the URPI header.
                            columnNames.Add((allUnregistered || subbreed?.Contains("XD") == true) ? TranslationHelper.Translate("URPI") : TranslationHelper.Translate("JPI"));
                        }
                        data.fields.Add("Fat");
                        columnNames.Add(TranslationHelper.Translate("Fat"));
                        data.fields.Add("Protein");
                        columnNames.Add(TranslationHelper.Translate("Protein"));
                        data.fields.Add("CombinedFatAndProtein");
                        columnNames.Add(TranslationHelper.Translate("CFP"));
                        data.fields.Add("Milk");
                        columnNames.Add(TranslationHelper.Translate("Milk"));
                        data.fields.Add("ProductiveLife");
                        columnNames.Add(TranslationHelper.Translate("PL"));
                        data.fields.Add("DaughterPregnancyRate");
                        columnNames.Add(TranslationHelper.Translate("DPR"));
                        data.fields.Add("PregCheckPlusValue");
                        columnNames.Add(TranslationHelper.Translate("PregCheckPlus"));

                        pregCheckWidth = poppins10.MeasureString(TranslationHelper.Translate("PregCheckPlus")).Width;
                    }
                }
                else
                {
                    data.fields.Add("NAABCode");
                    columnNames.Add(TranslationHelper.Translate("NAAB"));
                    data.fields.Add("ShortName");
                    columnNames.Add(TranslationHelper.Translate("ShortName"));
                    data.fields.Add("VIP");
                    columnNames.Add("");
                    data.fields.Add("ICC");

                    columnNames.Add(TranslationHelper.Translate("ICC"));

                    // usedTraits starts at 1 and the check is below 8, so at most seven
                    // custom-trait filter entries are considered; entries skipped as duplicates
                    // still count toward that limit.
                    int usedTraits = 1;
                    if (IncludeIndustryIndexes == true)
                    {
                        if (breed == "JE")
                        {
                            data.fields.Add("LifetimeCheeseMerit");
                            columnNames.Add(TranslationHelper.Translate("LifetimeCheeseMeritAbbr"));
                            data.fields.Add("JPI");
                            columnNames.Add((allUnregistered || subbreed?.Contains("XD") == true) ? TranslationHelper.Translate("URPI") : TranslationHelper.Translate("JPI"));
                        }
                        else 
                        {
                            data.fields.Add("LifetimeNetMerit");
                            columnNames.Add(TranslationHelper.Translate("LifetimeNetMeritAbbr"));
                            data.fields.Add("TPI");
                            columnNames.Add(TranslationHelper.Translate("TPI"));
                        }
                        
                    }

                    // The first four filter entries are never used as columns, and the polled and
                    // red-carrier filters are removed; when one is absent, Remove receives null
                    // and leaves the list unchanged.
                    var customTraits = filters.Skip(4).ToList();

                    customTraits.Remove(customTraits.Where(c => c.Name == "PolledNotPolled").FirstOrDefault());
                    customTraits.Remove(customTraits.Where(c => c.Name == "RedRedCarrier").FirstOrDefault());

                    foreach (var trait in customTraits)
                    {
                        if (usedTraits < 8)
                        {
                            // Filter names are mapped to Bull property names and written back into
                            // the FilterItem. The header key is the name plus "Abbr", so "RHA%"
                            // ends up using the key "RHAAbbr".
                            if (trait.Name == "RHA%")
                            {
                                trait.Name = "RHA";
                            }
                            if (trait.Name == "RetailPrice" || trait.Name == "RetailPrice501") 
                            {
                                trait.Name = "PriceForBullList";
                            }
                            // Keeps a trait already present, such as ICC, from being added as a
                            // second column.
                            if (!data.fields.Contains(trait.Name))
                            {
                                data.fields.Add(trait.Name);
                                columnNames.Add(TranslationHelper.Translate($"{trait.Name}Abbr"));
                            }
                            usedTraits += 1;
                        }
                    }
                }

                // One column per field; the header loop then fills cell i with columnNames[i].
                grid.Columns.Add(data.fields.Count);
                grid.Headers.Add(1);

                PdfGridRow header = grid.Headers[0];

                for (int i = 0; i < columnNames.Count; i++)
                {
                    header.Cells[i].Value = columnNames[i];
                    header.Cells[i].Style.Font = poppins9;
                    header.Cells[i].Style.Borders.All = PdfPens.Transparent;
                }

                foreach (var bull in breedBulls)
                {
                    PdfGridRow row = grid.Rows.Add();

                    for (int i = 0; i < data.fields.Count; i++)
                    {
                        PdfGridCellStyle cellStyle = new PdfGridCellStyle();
                        // grid.Rows.Count already includes the row just added, so the first bull
                        // row (count 1) is transparent, the second light gray, and so on
                        // alternately.
                        cellStyle.BackgroundBrush = grid.Rows.Count % 2 == 1 ? PdfBrushes.Transparent : TraitLightGray;
                        if (data.fields[i] == "SireCalvingEase")
                        {
                            var cellValue = bull.GetType().GetProperty(data.fields[i])?.GetValue(bull, null)?.ToString();

                            // A failed parse leaves 0, so a missing value shows "0.0%". For
                            // example, 2.34 becomes "2.3%": the % sits outside the format item as
                            // literal text, so the value is not multiplied by 100.
                            decimal.TryParse(cellValue, out decimal cellDecimalValue);

                            row.Cells[i].Value = $"{string.Format("{0:0.0}%", System.Math.Round(cellDecimalValue, 1)) ?? ""}";
                        }
                        else if (data.fields[i] == "VIP")
                        {
                            // The VIP cell has no text. The VIP image is shown when the marketing
                            // list named in settings has DisplayVIPBulls set and the bull's
                            // AvailabilityStatus contains "V". The list is fetched again for each
                            // bull row.
                            var marketingList = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);

                            if (marketingList?.DisplayVIPBulls == true && bull.AvailabilityStatus?.Contains("V") == true)
                            {
                                cellStyle.BackgroundImage = vipLogo;
                                cellStyle.CellPadding = new PdfPaddings(1, 1, 1, 1);
                            }
                        }
                        else
                        {
                            // Decimal places come from a static field of TraitDecimalPlaces with
                            // the same name as the column, or 0 when there is no such field or it
                            // does not parse as an integer. A missing Bull property passes null to
                            // the converter.
                            var cellValue = DoubleConverter.Convert(bull.GetType().GetProperty(data.fields[i])?.GetValue(bull, null), int.TryParse(typeof(TraitDecimalPlaces).GetField(data.fields[i])?.GetValue(null)?.ToString(), out var decimalPlaces) ? decimalPlaces : 0, true)?.ToString();

                            row.Cells[i].Value = cellValue;
                        }

                        cellStyle.Borders.All = PdfPens.Transparent;
                        cellStyle.Font = web9;
                        row.Cells[i].Style = cellStyle;
                        // Every bull row has a fixed height of 15.
                        row.Height = 15;
                    }
                }

                //averages

                PdfGridRow averages = grid.Rows.Add();
                // The label spans the NAAB and name columns, which is why the averaging loop
                // starts at index 2.
                averages.Cells[0].ColumnSpan = 2;
                averages.Cells[0].Style.Font = webBold10;
                averages.Cells[0].StringFormat.Alignment = PdfTextAlignment.Center;
                averages.Cells[0].Value = $"{TranslationHelper.Translate("Averages")}";
                averages.Cells[0].Style.Borders.All = PdfPens.Transparent;
                averages.Cells[0].Style.Borders.Top = PdfPens.Black;

                for (int i = 2; i < data.fields.Count; i++)
                {
                    // Values are cast with as double?, so a missing property or a non-double type
                    // yields null. Average skips nulls and returns null when no bull gives a
                    // double, which leaves the cell blank.
                    var avg = breedBulls.Average(c => c.GetType().GetProperty(data.fields[i])?.GetValue(c, null) as double?);

                    if (data.fields[i] == "SireCalvingEase")
                    {
                        // Uses the same percent format as the bull rows, but shows a blank cell
                        // when there is no average.
                        averages.Cells[i].Value = $"{(avg.HasValue ? $"{string.Format("{0:0.0}%", System.Math.Round(avg.GetValueOrDefault(), 1))}" : "")}";
                    }
                    else
                    {
                        // Uses the same decimal-place lookup as the bull cells, with the
                        // converter's third argument set to false.
                        averages.Cells[i].Value = avg.HasValue ? DoubleConverter.Convert(avg, int.TryParse(typeof(TraitDecimalPlaces).GetField(data.fields[i])?.GetValue(null)?.ToString(), out var decimalPlaces) ? decimalPlaces : 0, false).ToString() : "";
                    }

                    averages.Cells[i].Style.Borders.All = PdfPens.Transparent;
                    averages.Cells[i].Style.Borders.Top = PdfPens.Black;
                    averages.Cells[i].Style.Font = webBold10;
                }

                // Fixed widths for the NAAB, name and VIP columns.
                grid.Columns[0].Width = 58f;
                grid.Columns[1].Width = 80f;
                grid.Columns[2].Width = 15f;

                var colPercent = grid.Columns.Count - 1;

                // The three fixed widths plus 60 make 213, which is taken from the page width, and
                // the rest is split over the columns after VIP. For example, with 12 columns each
                // of the 9 trait columns gets (width − 213) / 9. The loop below skips the last
                // column, so it keeps the width the grid assigns it.
                float totalTrait = grid.Columns[0].Width + grid.Columns[1].Width + grid.Columns[2].Width + 60;

                float remainingPx = doc.PageSettings.Width - totalTrait;

                var eachTraitWidth = remainingPx / (grid.Columns.Count - 3);

                for (int i = 0; i < grid.Columns.Count; i++)
                {
                    // Columns after VIP are centered; every column is vertically centered.
                    if (i > 2)
                    {
                        grid.Columns[i].Format.Alignment = PdfTextAlignment.Center;
                        grid.Columns[i].Format.LineAlignment = PdfVerticalAlignment.Middle;

                        if (breed == "HO")
                        {
                            if (i != grid.Columns.Count - 1)
                            {
                                grid.Columns[i].Width = eachTraitWidth;
                            }
                        }
                        else if (breed == "JE")
                        {
                            if (i != grid.Columns.Count - 1)
                            {
                                grid.Columns[i].Width = eachTraitWidth;
                            }
                        }
                    }
                    else
                    {
                        grid.Columns[i].Format.LineAlignment = PdfVerticalAlignment.Middle;
                    }
                }

                PdfGridLayoutFormat layoutFormat = new PdfGridLayoutFormat();
                // FitPage with Paginate lets a long grid continue onto new pages.
                layoutFormat.Break = PdfLayoutBreakType.FitPage;
                // Set the Grid format as Paginate.
                layoutFormat.Layout = PdfLayoutType.Paginate;

                // Starts at y 60, below the title and the header line, and spans the full client
                // width.
                grid.Draw(page, 0, 60, g.ClientSize.Width, layoutFormat);
            }

            

            // All groups have been drawn into this single document before it is returned.
            return (doc);
        }
    }
}
