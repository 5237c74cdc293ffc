/*
 * Builds a PDF genetic summary of a bull search result, adding one page per breed group and
 * filling it with averages of that group's traits, drawn with Syncfusion PDF graphics and grids.
 * The shared images, fonts and height-related fields on the static PdfHelper partial class are
 * prepared first, because every later draw call reads them. Each page runs top to bottom: a title,
 * a breed-dependent chart band, then production, health and calving grids in the left column, an
 * ICC graphic or list-versus-average comparison in the right column, a conformation chart or
 * table, conformation averages, contact details and a footer. Every grid's drawn height is added
 * to its start y to place the next section, so reordering or resizing one section moves everything
 * below it. Device.RuntimePlatform chooses between rendered SfChart bitmaps on non-UWP platforms
 * and plain text grids on UWP, and repository lookups for breed maxima, averages and the current
 * user are awaited inside the per-page loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.SfChart.XForms;
using Xamarin.Essentials;
using Xamarin.Forms;
using Dorrora.Style.Forms;
using System.Globalization;
using Dorrora.DairySireSearch.Converters;
using FFImageLoading.Forms;
using System.Collections.ObjectModel;
using Syncfusion.Pdf.Interactive;
using System.Threading.Tasks;
using Syncfusion.SfRotator.XForms.Control;
using Syncfusion.SfRotator.XForms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Syncfusion.SfDataGrid.XForms.DataPager;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
        /// <summary>
        /// Create a pdf document for the animal search
        /// </summary>
        /// <param name="document">Related document containing critieria search</param>
        /// <param name="bulls">Result set of animals</param>
        public static async Task<PdfDocument> CreateAnimalSearchPdfStream(DocumentExport document, IEnumerable<Bull> bulls)
        {
            // Load all the necessary images and fonts
            PdfHelper.LoadImages();
            // Fonts such as poppins24, web10, web11 and web6 used by every DrawString below are
            // shared fields of PdfHelper, so this call has to run before any page is drawn.
            PdfHelper.CreateFonts();
            // Sets the shared height-related fields, such as sectionSpacing, that the layout below
            // reads; this runs once per export, before the loop, so every page sees the same
            // values.
            InitializeHeightRelatedVariables();

            // Create the pdf document
            var pdfDocument = new PdfDocument();
            // Gap in points inserted before each section header (production, health, calving) and
            // before the conformation area; changing it shifts every section below the top band on
            // every page.
            var yLocationSpacing = 10;
            // These settings are applied before the loop adds any page, so each breed page is
            // portrait with a 15-point margin on all four sides, and the text and grid coordinates
            // below are relative to that margined area.
            pdfDocument.PageSettings.Orientation = PdfPageOrientation.Portrait;
            pdfDocument.PageSettings.Margins.All = 15;

            // Bulls are grouped by the two characters at index 3 and 4 of the NAAB code, so a code
            // such as "123HO4567" lands in group "HO". A bull without a NAAB code, or with one
            // shorter than 5 characters, is grouped by its Breed value instead. Each group becomes
            // one page, in first-seen order.
            var allBreedsListOfLists = bulls
                .GroupBy(x => x.NAABCode?.Length >= 5 ? x.NAABCode.Substring(3,2) : x.Breed)
                .Select(x => x.ToList())
                .ToList();

            // The selected culture is compared by name with a freshly built CultureInfo, so only
            // the exact "ru-RU" culture counts as Russian. The flag moves the Jersey conformation
            // chart and adds a second phone line in the contact block.
            var isRussian = TranslationHelper.CheckSelectedLanguage().Name == new System.Globalization.CultureInfo("ru-RU").Name;

            // True only for "zh-CN"; with Japanese it makes the Jersey cheese maximizer label use
            // the small web6 font inside a 40 by 40 box so the text wraps instead of running into
            // the chart.
            var isChinese = TranslationHelper.CheckSelectedLanguage().Name == new System.Globalization.CultureInfo("zh-CN").Name;

            // True only for "ja-JP"; it switches the sustainability label to web8 in a wrapping
            // box and, with isChinese, shrinks the cheese maximizer label.
            var isJapanese = TranslationHelper.CheckSelectedLanguage().Name == new System.Globalization.CultureInfo("ja-JP").Name;

            // Each group is a non-empty list of bulls from the grouping above and produces exactly
            // one page; every value computed inside the loop is recomputed for the next group.
            foreach (var listOfBreedBulls in allBreedsListOfLists)
            {
                // Determine breed
                var breedCode = listOfBreedBulls.FirstOrDefault(x => x.Breed != "" && x.Breed != null)?.Breed;
                // Taken from the same first bull that has a non-empty Breed, so breedCode and this
                // NAAB code belong to one animal. When no bull in the group has a Breed, both stay
                // null and none of the breed-specific branches below add any data.
                var breedCodeNAABCode = listOfBreedBulls.FirstOrDefault(x => x.Breed != "" && x.Breed != null)?.NAABCode;

                // Create a new page
                var page = pdfDocument.Pages.Add();

                // Create graphics for the page
                PdfGraphics graphics = page.Graphics;

                // If UWP, apply section spacing to TPE (since margins are under this app)
                var yLocationOfCurrentSection = (Device.RuntimePlatform == "UWP" && TranslationHelper.CheckSelectedLanguage().Name != new System.Globalization.CultureInfo("en-US").Name && breedCode == "HO") ? sectionSpacing : yLocationSpacing;

                // Default starting locations
                var leftAlignYLocation = 155;
                // Starting y for the conformation chart or table in the right column; every path
                // of the industry block further down assigns a new value based on the section
                // positions measured there.
                var conformationStartingYLocation = 210f;

                // All over a non-empty group is true only when every bull is unregistered; a
                // single registered bull makes it false.
                var isUnregisteredOnly = listOfBreedBulls.All(x => x.IsUnregistered);

                // Column label for the Jersey index: "JPI" when at least one bull is registered
                // and the NAAB code does not contain "XD", otherwise "URPI". For example, a group
                // whose NAAB code is "007XD123" gets "URPI" even if all its bulls are registered,
                // and a null NAAB code counts as not containing "XD".
                var abbrevPTAColumnValue = (!isUnregisteredOnly && !(breedCodeNAABCode?.Contains("XD") ?? false)) ? TranslationHelper.Translate("JPI") : TranslationHelper.Translate("URPI");
                // Same condition as the index label: registered, non-"XD" groups get the Jersey
                // udder index label and the rest get "URUI"; it is used for the Jersey
                // conformation averages row.
                var abbrevUdderIndexColumnValue = (!isUnregisteredOnly && !(breedCodeNAABCode?.Contains("XD") ?? false)) ? TranslationHelper.Translate("JerseyUdderIndex") : TranslationHelper.Translate("URUI");

                // Draw Title
                var titleX = 0;
                // The breed title is drawn at y 5 and the title/subtitle/date line at y 35, which
                // together occupy the space above the top band starting at y 55 to 75.
                var titleY = 5f;

                var titleColor = new PdfSolidBrush(new PdfColor(0, 149, 142)); // PMS 7473 C
                // The heading is the translated "GeneticSummary" text followed by the breed name
                // resolved from both breedCode and the NAAB code, so mixed-breed groups can get a
                // different name from pure Jersey ones.
                graphics.DrawString($"{TranslationHelper.Translate("GeneticSummary")} {BreedName.GetTranslatedNameFromBreedCode(breedCode, breedCodeNAABCode)}", poppins24,
                    titleColor, new PointF(titleX, titleY));

                // Builds one line from the optional document title and subtitle and always ends it
                // with today's date; document may be null, and the null-conditional reads then
                // behave as if both were empty.
                var titleAndSubtitleText = new StringBuilder();
                titleAndSubtitleText.Append(!string.IsNullOrEmpty(document?.Title) ? $"{document?.Title}" : "");
                // A subtitle gets a " // " separator only when a title precedes it: title "A" and
                // subtitle "B" give "A // B", while subtitle "B" alone gives just "B".
                titleAndSubtitleText.Append(!string.IsNullOrEmpty(document?.Subtitle) ? string.IsNullOrEmpty(document?.Title) ? $"{document?.Subtitle}" : $" // {document?.Subtitle}" : "");
                // The date is separated by " // " unless both title and subtitle are empty: "A //
                // B" becomes "A // B // " plus the date, and with nothing else the line is only
                // the date. The month name follows the current culture because ToString uses it.
                titleAndSubtitleText.Append(string.IsNullOrEmpty(document?.Title) && string.IsNullOrEmpty(document?.Subtitle) ? DateTime.Today.ToString("MMMM dd, yyyy") : $" // {DateTime.Today.ToString("MMMM dd, yyyy")}");
                graphics.DrawString(titleAndSubtitleText.ToString(), web10, new PdfSolidBrush(new PdfColor(0, 0, 0)),
                    new PointF(titleX, 35));

                // Holstein, Jersey and mixed ("XD" Breed) groups get the ICC band with four index
                // values against breed maxima; every other breed code, including null, goes to the
                // three list-versus-average charts in the else branch.
                if (breedCode == "HO" || breedCode == "JE" || breedCode == "XD")
                {
                    // Top section charts - Draw grid
                    var averageAbbreviatedPreferredIcc = string.Empty;
                    var averageAbbreviatedChMax = string.Empty;
                    var averageSustainabilityString = string.Empty;
                    var averageFertString = string.Empty;
                    // The averages start at 0.0 and are only set by the breed branch that uses
                    // them, so a value that a breed does not compute stays 0.
                    var averageFert = 0.0;
                    var averageHealth = 0.0;
                    var averageProdEff = 0.0;
                    var averageSustainability = 0.0;
                    var averageIcc = 0.0;
                    var averageCheeseMaximizer = 0.0;

                    // Create the pie charts
                    var averageListVSMaxListPieChart1 = new SfChart();
                    // Two parallel collections feed the ICC chart: the front points hold the
                    // clamped averages and the background points hold the gap to the breed
                    // maximum, in the same order (fertility first, ICC last).
                    var averageListVSMaxListPieChart1Collection = new ObservableCollection<ChartDataPoint>();
                    var averageListVSMaxListPieChart1BackgroundCollection = new ObservableCollection<ChartDataPoint>();
                    // Light gray brush used for the band behind the ICC charts on non-UWP and for
                    // the four boxes on UWP.
                    PdfSolidBrush charcoalGrayPaintBrush = new PdfSolidBrush(new PdfColor(242, 242, 242));

                    if (breedCode == "HO")
                    {
                        // Fetched once per Holstein page; its ICCMax sizes the background points
                        // and its four maxima feed the "High:" labels.
                        var holsteinMax = await AppRepository.Instance.BullRepository.GetICCMaxForHolstein();

                        // Average on nullable values skips nulls and returns null only when every
                        // bull lacks the value; GetValueOrDefault then turns that into 0.
                        // Math.Round to 0 digits rounds halves to even, so 12.5 becomes 12 and
                        // 13.5 becomes 14.
                        averageFert = Math.Round(listOfBreedBulls.Average(x => x.FertilityAndFitness).GetValueOrDefault(), 0);

                        // Negative averages are clamped to 0 for the chart value, while the label
                        // below keeps the signed average: an average of -3 is drawn as a
                        // zero-sized point labelled " -3".
                        var fertChartValue = averageFert > 0 ? averageFert : 0;

                        // The ",3" alignment pads the label to three characters on the left, so 7
                        // becomes "  7" and 123 stays "123"; longer numbers are not cut.
                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageFert,3}", fertChartValue));

                        averageHealth = Math.Round(listOfBreedBulls.Average(x => x.Health).GetValueOrDefault(), 0);

                        var healthChartValue = averageHealth > 0 ? averageHealth : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageHealth,3}", healthChartValue));

                        averageProdEff = Math.Round(listOfBreedBulls.Average(x => x.ProductionEfficiency).GetValueOrDefault(), 0);

                        var prodEffChartValue = averageProdEff > 0 ? averageProdEff : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageProdEff,3}", prodEffChartValue));

                        averageIcc = Math.Round(listOfBreedBulls.Average(x => x.ICC).GetValueOrDefault(), 0);

                        var iccChartValue = averageIcc > 0 ? averageIcc : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageIcc,3}", iccChartValue));

                        // Each background point is the breed's ICCMax minus the unclamped average
                        // of the matching front point; with ICCMax 600 and a fertility average of
                        // 150 the gap is 450. All four gaps use ICCMax, and a negative average
                        // makes the gap larger than ICCMax.
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageFert,3}", (double)holsteinMax.ICCMax - averageFert));
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageHealth,3}", (double)holsteinMax.ICCMax - averageHealth));
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageProdEff,3}", (double)holsteinMax.ICCMax - averageProdEff));
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageIcc,3}", (double)holsteinMax.ICCMax - averageIcc));

                        // Right-hand labels read "High: " plus a maximum; for Holsteins they use
                        // ICCMax, ProductionMax, SustainabilityMax and FertilityMax in that order.
                        averageAbbreviatedPreferredIcc = $"{TranslationHelper.Translate("High")}: {holsteinMax.ICCMax}";
                        averageAbbreviatedChMax = $"{TranslationHelper.Translate("High")}: {holsteinMax.ProductionMax}";
                        averageSustainabilityString = $"{TranslationHelper.Translate("High")}: {holsteinMax.SustainabilityMax}";
                        averageFertString = $"{TranslationHelper.Translate("High")}: {holsteinMax.FertilityMax}";
                    }
                    else if (breedCode == "JE" || breedCode == "XD")
                    {
                        // Starts null and is always replaced by one of the two lookups, chosen by
                        // the NAAB code rather than by Breed.
                        JerseyICCMax jerseyMax = null;

                        // A group whose first bred bull has a NAAB code containing "XD" uses the
                        // mixed maxima, even when its Breed is "JE"; any other code, including
                        // null, uses the Jersey maxima.
                        if (breedCodeNAABCode?.Contains("XD") == true)
                        {
                            jerseyMax = await AppRepository.Instance.BullRepository.GetICCMaxForMixed();
                        }
                        else
                        {
                            jerseyMax = await AppRepository.Instance.BullRepository.GetICCMaxForJersey();
                        }

                        // Jerseys and mixed groups average Fertility rather than
                        // FertilityAndFitness, and their four points are fertility,
                        // sustainability, cheese maximizer and ICC, in that order.
                        averageFert = Math.Round(listOfBreedBulls.Average(x => x.Fertility).GetValueOrDefault(), 0);

                        var fertChartValue = averageFert > 0 ? averageFert : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageFert,3}", fertChartValue));

                        averageSustainability = Math.Round(listOfBreedBulls.Average(x => x.Sustainability).GetValueOrDefault(), 0);

                        var sustainabilityChartValue = averageSustainability > 0 ? averageSustainability : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageSustainability,3}", sustainabilityChartValue));

                        averageCheeseMaximizer = Math.Round(listOfBreedBulls.Average(x => x.CheeseMaximizer).GetValueOrDefault(), 0);

                        var cheeseMaximizerChartValue = averageCheeseMaximizer > 0 ? averageCheeseMaximizer : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageCheeseMaximizer,3}", cheeseMaximizerChartValue));

                        averageIcc = Math.Round(listOfBreedBulls.Average(x => x.ICC).GetValueOrDefault(), 0);

                        var iccChartValue = averageIcc > 0 ? averageIcc : 0;

                        averageListVSMaxListPieChart1Collection.Add(new ChartDataPoint($"{averageIcc,3}", iccChartValue));

                        // Same gap rule as for Holsteins: every background point is
                        // jerseyMax.ICCMax minus the matching unclamped average.
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageFert,3}", (double)jerseyMax.ICCMax - averageFert));
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageSustainability,3}", (double)jerseyMax.ICCMax - averageSustainability));
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageCheeseMaximizer,3}", (double)jerseyMax.ICCMax - averageCheeseMaximizer));
                        averageListVSMaxListPieChart1BackgroundCollection.Add(new ChartDataPoint($"{averageIcc,3}", (double)jerseyMax.ICCMax - averageIcc));

                        averageAbbreviatedPreferredIcc = $"{TranslationHelper.Translate("High")}: {jerseyMax.ICCMax}";
                        // For these breeds the second label shows CheeseMaximizerMax, whereas the
                        // Holstein branch fills the same slot from ProductionMax.
                        averageAbbreviatedChMax = $"{TranslationHelper.Translate("High")}: {jerseyMax.CheeseMaximizerMax}";
                        averageSustainabilityString = $"{TranslationHelper.Translate("High")}: {jerseyMax.SustainabilityMax}";
                        averageFertString = $"{TranslationHelper.Translate("High")}: {jerseyMax.FertilityMax}";
                    }

                    // If not UWP, draw pie charts
                    if (Device.RuntimePlatform != "UWP")
                    {
                        // Draw ICC image
                        graphics.DrawImage(iccImage, new PointF(0, 55), new SizeF(55.75f, 25f));

                        // The chart takes the page width minus 180 points; on a 595-point page
                        // that is 415, and the "High:" labels start at chartWidth + 45 = 460, to
                        // the right of the chart image drawn from x 40.
                        var chartWidth = pdfDocument.PageSettings.Width - 180;
                        // iOS renders the chart 10 points taller; the draw calls below start it 5
                        // points higher to keep it inside the gray band.
                        var pieChartHeight = (Device.RuntimePlatform == "iOS") ? 90 : 80;
                        // The helper applies both collections and the size to the SfChart; it has
                        // to run before GetStream renders the chart to an image.
                        StyleICCSummaryCharts(averageListVSMaxListPieChart1, averageListVSMaxListPieChart1Collection, averageListVSMaxListPieChart1BackgroundCollection, chartWidth, pieChartHeight);

                        // GetStream renders the configured chart to an image stream, which
                        // PdfBitmap wraps so it can be placed on the PDF page like any other
                        // image.
                        var image = averageListVSMaxListPieChart1.GetStream();
                        var PdfImage = new PdfBitmap(image);

                        // Gray band from y 75 to 165 across the full page width, drawn before the
                        // chart image so the chart appears on top.
                        graphics.DrawRectangle(charcoalGrayPaintBrush, 0, 75, pdfDocument.PageSettings.Width, 90);

                        // Non-iOS charts are 80 tall at y 80, ending at 160; the 90-tall iOS chart
                        // starts at 75 and ends at 165, exactly filling the band.
                        if (Device.RuntimePlatform != "iOS")
                            graphics.DrawImage(PdfImage, 40, 80, chartWidth, pieChartHeight);
                        else
                            graphics.DrawImage(PdfImage, 40, 75, chartWidth, pieChartHeight);

                        // Draw labels
                        graphics.DrawString(averageAbbreviatedPreferredIcc, web11, PdfBrushes.Black, new PointF(chartWidth + 45, 85));
                        // The four "High:" labels sit at y 85, 101, 120 and 136, roughly level
                        // with the four row labels at the left edge.
                        graphics.DrawString(averageAbbreviatedChMax, web11, PdfBrushes.Black, new PointF(chartWidth + 45, 101));
                        graphics.DrawString(averageSustainabilityString, web11, PdfBrushes.Black, new PointF(chartWidth + 45, 120));
                        graphics.DrawString(averageFertString, web11, PdfBrushes.Black, new PointF(chartWidth + 45, 136));

                        if (breedCode == "HO")
                        {
                            graphics.DrawString($"{TranslationHelper.Translate("ICC")}", web11, PdfBrushes.Black, new PointF(10, 85));
                            graphics.DrawString($"{TranslationHelper.Translate("PREF")}", web11, PdfBrushes.Black, new PointF(10, 103));
                            // Japanese uses web8 in a 40 by 40 box starting 3 points lower so the
                            // translated abbreviation can wrap onto two lines.
                            if (!isJapanese)
                            {
                                graphics.DrawString($"{TranslationHelper.Translate("SUST")}", web11, PdfBrushes.Black, new PointF(10, 121));
                            }
                            else
                            {
                                graphics.DrawString($"{TranslationHelper.Translate("SUST")}", web8, PdfBrushes.Black, new RectangleF(10, 124, 40, 40));
                            }
                            graphics.DrawString($"{TranslationHelper.Translate("FERT")}", web11, PdfBrushes.Black, new PointF(10, 138));
                        }
                        else if (breedCode == "JE" || breedCode == "XD")
                        {
                            graphics.DrawString($"{TranslationHelper.Translate("ICC")}", web11, PdfBrushes.Black, new PointF(10, 85));
                            // For Chinese and Japanese the cheese maximizer label is drawn in web6
                            // inside a wrapping 40 by 40 box; other languages use web11 on one
                            // line.
                            if (!isChinese && !isJapanese)
                            {
                                graphics.DrawString($"{TranslationHelper.Translate("CHMAX")}", web11, PdfBrushes.Black, new PointF(10, 103));
                            }
                            else
                            {
                                graphics.DrawString($"{TranslationHelper.Translate("CHMAX")}", web6, PdfBrushes.Black, new RectangleF(10, 103, 40, 40));
                            }
                            graphics.DrawString($"{TranslationHelper.Translate("ICC")}", web11, PdfBrushes.Black, new PointF(10, 85));
                            if (!isJapanese)
                            {
                                graphics.DrawString($"{TranslationHelper.Translate("SUST")}", web11, PdfBrushes.Black, new PointF(10, 121));
                            }
                            else
                            {
                                graphics.DrawString($"{TranslationHelper.Translate("SUST")}", web8, PdfBrushes.Black, new RectangleF(10, 124, 40, 40));
                            }
                            graphics.DrawString($"{TranslationHelper.Translate("FERT")}", web11, PdfBrushes.Black, new PointF(10, 138));
                        }

                        // With the band ending at 165, the left column starts at 160 and the first
                        // section header is drawn at 160 + 10 = 170.
                        leftAlignYLocation = 160;
                        image = null;
                        PdfImage = null;
                    }
                    else
                    {
                        // Create top grid area
                        var titleBox1YAxisLocation = pdfDocument.PageSettings.Width - pdfDocument.PageSettings.Margins.Left - pdfDocument.PageSettings.Margins.Right - 39;
                        var titleBox1 = titleBox1YAxisLocation / 4;
                        var titleBox1xAxisLocation = 0;
                        var titleBox2 = titleBox1 + 13;
                        var titleBox3 = (titleBox1 * 2) + 26;
                        var titleBox4 = (titleBox1 * 3) + 39;

                        var titleBox1Text = (titleBox1 / 2) + titleBox1xAxisLocation;
                        var titleBox2Text = (titleBox1 / 2) + titleBox2;
                        var titleBox3Text = (titleBox1 / 2) + titleBox3;
                        var titleBox4Text = (titleBox1 / 2) + titleBox4;

                        // All four boxes run from y 60 to 150, holding an icon at the top, the
                        // rounded average at y 92, a caption at y 120 and the "High:" text at y
                        // 135.
                        graphics.DrawRectangle(charcoalGrayPaintBrush, titleBox1xAxisLocation, 60, titleBox1, 90);
                        graphics.DrawRectangle(charcoalGrayPaintBrush, titleBox2, 60, titleBox1, 90);
                        graphics.DrawRectangle(charcoalGrayPaintBrush, titleBox3, 60, titleBox1, 90);
                        graphics.DrawRectangle(charcoalGrayPaintBrush, titleBox4, 60, titleBox1, 90);

                        // Draw icon images
                        graphics.DrawImage(iccImage, new PointF(titleBox1Text - 27.9f, 67), new SizeF(55.7f, 25f));

                        // Draw icon round numbers
                        graphics.DrawString($"{averageIcc}", poppins18, PdfBrushes.Black,
                                                new RectangleF(titleBox1xAxisLocation, 92, titleBox1, 30),
                                                new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        // Draw icon description
                        graphics.DrawString(TranslationHelper.Translate("ICC"), web9, PdfBrushes.Black,
                                                new RectangleF(titleBox1xAxisLocation, 120, titleBox1, 15),
                                                new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        // The "High:" text gets a 40-point tall box so longer translations can
                        // wrap inside the box width.
                        graphics.DrawString(averageAbbreviatedPreferredIcc, web9, PdfBrushes.Black,
                                                new RectangleF(titleBox1xAxisLocation, 135, titleBox1, 40),
                                                new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        if (breedCode == "HO")
                        {
                            // The 32 by 32 icons are centred by subtracting half their width from
                            // the box centre, just as the wider ICC image uses 27.9.
                            graphics.DrawImage(prefIconImage, new PointF(titleBox2Text - 16, 62), new SizeF(32f, 32f));
                            // Holstein boxes, left to right after ICC, show the production
                            // efficiency average, the health average under the "Sustainability"
                            // caption, and the fertility average, each with its "High:" line.
                            graphics.DrawString($"{averageProdEff}", poppins18, PdfBrushes.Black,
                                                    new RectangleF(titleBox2, 92, titleBox1, 30),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(TranslationHelper.Translate("ProductionEfficiency"), web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox2, 120, titleBox1, 15),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(averageAbbreviatedChMax, web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox2, 135, titleBox1, 40),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                            graphics.DrawImage(sustIconImage, new PointF(titleBox3Text - 16, 62), new SizeF(32f, 32f));
                            graphics.DrawString($"{averageHealth}", poppins18, PdfBrushes.Black,
                                                    new RectangleF(titleBox3, 92, titleBox1, 30),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(TranslationHelper.Translate("Sustainability"), web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox3, 120, titleBox1, 15),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(averageSustainabilityString, web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox3, 135, titleBox1, 40),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                            graphics.DrawImage(fertIconImage, new PointF(titleBox4Text - 16, 62), new SizeF(32f, 32f));
                            graphics.DrawString($"{averageFert}", poppins18, PdfBrushes.Black,
                                                    new RectangleF(titleBox4, 92, titleBox1, 30),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(TranslationHelper.Translate("Fertility"), web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox4, 120, titleBox1, 15),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(averageFertString, web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox4, 135, titleBox1, 40),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        }
                        else if (breedCode == "JE" || breedCode == "XD")
                        {
                            // Jersey and mixed boxes use the cheese maximizer, sustainability and
                            // fertility averages, in that order, after the ICC box.
                            graphics.DrawImage(chmaxIconImage, new PointF(titleBox2Text - 16, 62), new SizeF(32f, 32f));
                            graphics.DrawString($"{averageCheeseMaximizer}", poppins18, PdfBrushes.Black,
                                                    new RectangleF(titleBox2, 92, titleBox1, 30),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(TranslationHelper.Translate("CheeseMaximizer"), web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox2, 120, titleBox1, 15),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(averageAbbreviatedChMax, web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox2, 135, titleBox1, 40),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                            graphics.DrawImage(sustIconImage, new PointF(titleBox3Text - 16, 62), new SizeF(32f, 32f));
                            graphics.DrawString($"{averageSustainability}", poppins18, PdfBrushes.Black,
                                                    new RectangleF(titleBox3, 92, titleBox1, 30),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(TranslationHelper.Translate("Sustainability"), web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox3, 120, titleBox1, 15),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(averageSustainabilityString, web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox3, 135, titleBox1, 40),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                            graphics.DrawImage(fertIconImage, new PointF(titleBox4Text - 16, 62), new SizeF(32f, 32f));
                            graphics.DrawString($"{averageFert}", poppins18, PdfBrushes.Black,
                                                    new RectangleF(titleBox4, 92, titleBox1, 30),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(TranslationHelper.Translate("Fertility"), web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox4, 120, titleBox1, 15),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                            graphics.DrawString(averageFertString, web9, PdfBrushes.Black,
                                                    new RectangleF(titleBox4, 135, titleBox1, 40),
                                                    new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        }

                        // The UWP boxes end at 150, so the left column starts at 145 and its first
                        // header lands at 155.
                        leftAlignYLocation = 145;
                    }

                    // Clear memory
                    averageAbbreviatedPreferredIcc = null;
                    averageAbbreviatedChMax = null;
                    averageSustainabilityString = null;
                    averageFertString = null;
                    averageListVSMaxListPieChart1 = null;
                    averageListVSMaxListPieChart1Collection = null;
                    averageListVSMaxListPieChart1BackgroundCollection = null;
                    charcoalGrayPaintBrush = null;
                }
                else
                {
                    // Bottom section charts - Create logic
                    var abbreviatedHighColor = string.Empty;
                    // Captions for the three comparison charts; all breeds here share the first
                    // two and differ only in the third.
                    var abbreviatedHighActive = string.Empty;
                    var abbreviatedHighDaughters = string.Empty;

                    // Bottom section charts - Pie chart data
                    var labelsPieChart = new SfChart();
                    // Three charts side by side: the first compares lifetime net merit, the second
                    // lifetime cheese merit and the third PPR or PTI depending on breed.
                    var labelsPieChartDeuce = new SfChart();
                    var labelsPieChartTray = new SfChart();

                    // Each collection gets three points in a fixed order (this list, company
                    // average, industry average); the UWP grids below read them back by index 0, 1
                    // and 2.
                    var labelsPieChartCollection = new ObservableCollection<ChartDataPoint>();
                    var labelsPieChartDeuceCollection = new ObservableCollection<ChartDataPoint>();
                    var labelsPieChartTrayCollection = new ObservableCollection<ChartDataPoint>();

                    // Get values
                    if (breedCode == "BS")
                    {
                        (decimal companyAverageNetMerit, decimal industryAverageNetMerit, decimal companyAverageCheeseMerit, decimal industryAverageCheeseMerit, decimal companyAveragePPR, decimal industryAveragePPR) = await AppRepository.Instance.BullRepository.GetAveragesForBrownSwiss();

                        // The list average is rounded half-to-even to a whole number and defaults
                        // to 0 when every bull lacks the value; the repository averages are
                        // decimal, rounded the same way and then cast to double for the chart.
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeNetMerit).GetValueOrDefault())));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageNetMerit, 0)));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageNetMerit, 0)));

                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeCheeseMerit).GetValueOrDefault())));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageCheeseMerit, 0)));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCheeseMerit, 0)));

                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.PPR).GetValueOrDefault())));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAveragePPR, 0)));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAveragePPR, 0)));
                    }
                    else if (breedCode == "AY")
                    {
                        (decimal companyAverageNetMerit, decimal industryAverageNetMerit, decimal companyAverageCheeseMerit, decimal industryAverageCheeseMerit, decimal companyAveragePTI, decimal industryAveragePTI) = await AppRepository.Instance.BullRepository.GetAveragesForAyrshire();

                        // Ayrshire and Guernsey use PTI as their third metric, while Brown Swiss
                        // and Milking Shorthorn use PPR.
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeNetMerit).GetValueOrDefault())));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageNetMerit, 0)));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageNetMerit, 0)));

                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeCheeseMerit).GetValueOrDefault())));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageCheeseMerit, 0)));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCheeseMerit, 0)));

                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.PTI).GetValueOrDefault())));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAveragePTI, 0)));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAveragePTI, 0)));
                    }
                    else if (breedCode == "GU")
                    {
                        (decimal companyAverageNetMerit, decimal industryAverageNetMerit, decimal companyAverageCheeseMerit, decimal industryAverageCheeseMerit, decimal companyAveragePTI, decimal industryAveragePTI) = await AppRepository.Instance.BullRepository.GetAveragesForGuernsey();

                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeNetMerit).GetValueOrDefault())));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageNetMerit, 0)));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageNetMerit, 0)));

                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeCheeseMerit).GetValueOrDefault())));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageCheeseMerit, 0)));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCheeseMerit, 0)));

                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.PTI).GetValueOrDefault())));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAveragePTI, 0)));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAveragePTI, 0)));
                    }
                    else if (breedCode == "MS")
                    {
                        (decimal companyAverageNetMerit, decimal industryAverageNetMerit, decimal companyAverageCheeseMerit, decimal industryAverageCheeseMerit, decimal companyAveragePPR, decimal industryAveragePPR) = await AppRepository.Instance.BullRepository.GetAveragesForMilkingShorthorn();

                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeNetMerit).GetValueOrDefault())));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageNetMerit, 0)));
                        labelsPieChartCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageNetMerit, 0)));

                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeCheeseMerit).GetValueOrDefault())));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAverageCheeseMerit, 0)));
                        labelsPieChartDeuceCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCheeseMerit, 0)));

                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.PPR).GetValueOrDefault())));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(companyAveragePPR, 0)));
                        labelsPieChartTrayCollection.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAveragePPR, 0)));
                    }

                    // On non-UWP platforms the three comparisons are rendered as chart images; UWP
                    // instead gets captions and colored text grids.
                    if (Device.RuntimePlatform != "UWP")
                    {
                        // Is not UWP, draw charts
                        StyleSummaryListVsIndustryCharts(labelsPieChart, labelsPieChartCollection);

                        if (breedCode == "HO" || breedCode == "JE")
                        {
                            // Custom height and font styling just for holsteins and jerseys
                            labelsPieChart.HeightRequest = 1.07692313194274902 * labelsPieChart.HeightRequest;
                            labelsPieChart.Series[0].DataMarker.LabelStyle.FontSize = 20;
                            labelsPieChart.PrimaryAxis.LabelStyle.MaxWidth = 70;
                            labelsPieChart.PrimaryAxis.LabelStyle.FontSize = 15;
                            labelsPieChart.PrimaryAxis.LabelStyle.Margin = 12.5;
                        }
                        else
                        {
                            // Custom height and font styling for the other breeds
                            labelsPieChart.Series[0].DataMarker.LabelStyle.FontSize = 14;
                            labelsPieChart.PrimaryAxis.LabelStyle.MaxWidth = 50;
                            labelsPieChart.PrimaryAxis.LabelStyle.FontSize = 10;
                            // The same shrink factor is used for the second and third charts, so
                            // all three images have matching proportions when the breed is not HO
                            // or JE.
                            labelsPieChart.HeightRequest = 0.73504275083541870 * labelsPieChart.HeightRequest;
                        }

                        if (breedCode == "HO" || breedCode == "JE")
                        {
                            // Remove CMDs if holstein
                            labelsPieChart.Series[0].DataMarker.LabelStyle.LabelFormat = "";
                        }

                        // Deuce chart
                        StyleSummaryListVsIndustryCharts(labelsPieChartDeuce, labelsPieChartDeuceCollection);

                        labelsPieChartDeuce.Series[0].DataMarker.LabelStyle.FontSize = 14;
                        labelsPieChartDeuce.PrimaryAxis.LabelStyle.MaxWidth = 50;
                        labelsPieChartDeuce.PrimaryAxis.LabelStyle.FontSize = 10;
                        labelsPieChartDeuce.HeightRequest = 0.73504275083541870 * labelsPieChartDeuce.HeightRequest;

                        // Tray chart
                        StyleSummaryListVsIndustryCharts(labelsPieChartTray, labelsPieChartTrayCollection);

                        labelsPieChartTray.Series[0].DataMarker.LabelStyle.FontSize = 14;
                        labelsPieChartTray.PrimaryAxis.LabelStyle.MaxWidth = 50;
                        labelsPieChartTray.PrimaryAxis.LabelStyle.FontSize = 10;
                        labelsPieChartTray.HeightRequest = 0.73504275083541870 * labelsPieChartTray.HeightRequest;

                        // Remove CMDs
                        labelsPieChartTray.Series[0].DataMarker.LabelStyle.LabelFormat = "";

                        // These assignments run after the per-chart settings, so on iOS and
                        // Android every chart ends up with marker font 30, axis label width 110
                        // and axis font 21; other non-UWP platforms keep the smaller sizes set
                        // above.
                        if (Device.RuntimePlatform == "iOS" || Device.RuntimePlatform == "Android")
                        {
                            // Increase font size for all charts
                            labelsPieChart.Series[0].DataMarker.LabelStyle.FontSize = 30;
                            labelsPieChart.PrimaryAxis.LabelStyle.MaxWidth = 110;
                            labelsPieChart.PrimaryAxis.LabelStyle.FontSize = 21;

                            labelsPieChartDeuce.Series[0].DataMarker.LabelStyle.FontSize = 30;
                            labelsPieChartDeuce.PrimaryAxis.LabelStyle.MaxWidth = 110;
                            labelsPieChartDeuce.PrimaryAxis.LabelStyle.FontSize = 21;

                            labelsPieChartTray.Series[0].DataMarker.LabelStyle.FontSize = 30;
                            labelsPieChartTray.PrimaryAxis.LabelStyle.MaxWidth = 110;
                            labelsPieChartTray.PrimaryAxis.LabelStyle.FontSize = 21;
                        }

                        // Draw charts
                        var image = labelsPieChart.GetStream();
                        // Each chart is rendered to an image and wrapped as a PdfBitmap; the three
                        // images are then placed 189 points apart.
                        var PdfImage = new PdfBitmap(image);

                        var image2 = labelsPieChartDeuce.GetStream();
                        var PdfImage2 = new PdfBitmap(image2);

                        var image3 = labelsPieChartTray.GetStream();
                        var PdfImage3 = new PdfBitmap(image3);

                        // iOS draws the first chart half a point taller; otherwise all three
                        // images are 117 by 86 at y 60, starting at x 62, 251 and 440.
                        if (Device.RuntimePlatform == "iOS")
                        {
                            graphics.DrawImage(PdfImage, 62, 60, 117, 86.5f);
                            graphics.DrawImage(PdfImage2, 251, 60, 117, 86.0f);
                            graphics.DrawImage(PdfImage3, 440, 60, 117, 86.0f);
                        }
                        else
                        {
                            graphics.DrawImage(PdfImage, 62, 60, 117, 86.0f);
                            graphics.DrawImage(PdfImage2, 251, 60, 117, 86.0f);
                            graphics.DrawImage(PdfImage3, 440, 60, 117, 86.0f);
                        }

                        // Create chart descriptors
                        if (breedCode == "AY" || breedCode == "GU")
                        {
                            // The first two captions are the same for every breed here; only the
                            // third switches between PTI for Ayrshire and Guernsey and PPR for
                            // every other code that reaches this branch.
                            abbreviatedHighColor = TranslationHelper.Translate("LNMDollars");
                            abbreviatedHighActive = TranslationHelper.Translate("CMDollars");
                            abbreviatedHighDaughters = TranslationHelper.Translate("PTI");
                        }
                        else
                        {
                            abbreviatedHighColor = TranslationHelper.Translate("LNMDollars");
                            abbreviatedHighActive = TranslationHelper.Translate("CMDollars");
                            abbreviatedHighDaughters = TranslationHelper.Translate("PPR");
                        }

                        // Each caption sits in a 57-wide box at the left of its column (x 0, 189,
                        // 378) at y 60, and its "Average:" line is drawn in web6 at y 120 in a box
                        // of the same width.
                        graphics.DrawString(abbreviatedHighColor, web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(0, 60),
                                                    new SizeF(57, 50)));
                        graphics.DrawString($"{abbreviatedHighColor} {TranslationHelper.Translate("AverageColon")}", web6, PdfBrushes.Black,
                                                new RectangleF(new PointF(0, 120),
                                                    new SizeF(57, 50)));

                        graphics.DrawString(abbreviatedHighActive, web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(189, 60),
                                                    new SizeF(57, 50)));
                        graphics.DrawString($"{abbreviatedHighActive} {TranslationHelper.Translate("AverageColon")}", web6, PdfBrushes.Black,
                                                new RectangleF(new PointF(189, 120),
                                                    new SizeF(57, 50)));

                        graphics.DrawString(abbreviatedHighDaughters, web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(378, 60),
                                                    new SizeF(57, 50)));
                        graphics.DrawString($"{abbreviatedHighDaughters} {TranslationHelper.Translate("AverageColon")}", web6, PdfBrushes.Black,
                                                new RectangleF(new PointF(378, 120),
                                                    new SizeF(57, 50)));

                        image = null;
                        PdfImage = null;
                        image2 = null;
                        PdfImage2 = null;
                        image3 = null;
                        PdfImage3 = null;
                    }
                    else
                    {
                        // Is a UWP device, create chart descriptors
                        if (breedCode == "AY" || breedCode == "GU")
                        {
                            // UWP chooses the same captions as the chart path, because the text
                            // grids below replace the chart images.
                            abbreviatedHighColor = TranslationHelper.Translate("LNMDollars");
                            abbreviatedHighActive = TranslationHelper.Translate("CMDollars");
                            abbreviatedHighDaughters = TranslationHelper.Translate("PTI");
                        }
                        else
                        {
                            abbreviatedHighColor = TranslationHelper.Translate("LNMDollars");
                            abbreviatedHighActive = TranslationHelper.Translate("CMDollars");
                            abbreviatedHighDaughters = TranslationHelper.Translate("PPR");
                        }

                        // Captions get a 70 by 40 box at each column's left edge, and "Averages"
                        // is drawn 131 points further right (x 131, 320, 507) in a 50 by 30 box.
                        graphics.DrawString(abbreviatedHighColor, web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(0, 60),
                                                    new SizeF(70, 40)));
                        graphics.DrawString(TranslationHelper.Translate("Averages"), web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(131, 60),
                                                    new SizeF(50, 30)));

                        graphics.DrawString(abbreviatedHighActive, web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(189, 60),
                                                    new SizeF(70, 40)));
                        graphics.DrawString(TranslationHelper.Translate("Averages"), web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(320, 60),
                                                    new SizeF(50, 30)));

                        graphics.DrawString(abbreviatedHighDaughters, web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(378, 60),
                                                    new SizeF(70, 40)));
                        graphics.DrawString(TranslationHelper.Translate("Averages"), web11, PdfBrushes.Black,
                                                new RectangleF(new PointF(507, 60),
                                                    new SizeF(50, 30)));


                        // Create grid
                        var titleBox1LabelsPdfGrid = new PdfGrid();
                        // The grid starts with two columns and two rows; the third row is added
                        // after the first two are filled.
                        titleBox1LabelsPdfGrid.Columns.Add(2);
                        titleBox1LabelsPdfGrid.Rows.Add();
                        titleBox1LabelsPdfGrid.Rows.Add();
                        titleBox1LabelsPdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);

                        // Setting data grid content
                        if (breedCode != "HO" && breedCode != "JE")
                        {
                            // The "$####" format puts a literal dollar sign before the digits with
                            // no padding or separators: 1234 gives "$1234", -250 gives "-$250",
                            // and 0 gives just "$" because "#" prints nothing for a zero digit.
                            titleBox1LabelsPdfGrid.Rows[0].Cells[1].Value = labelsPieChartCollection[0].YValue.ToString("$####");
                            titleBox1LabelsPdfGrid.Rows[1].Cells[1].Value = labelsPieChartCollection[1].YValue.ToString("$####");
                            titleBox1LabelsPdfGrid.Rows[0].Cells[0].Value = TranslationHelper.Translate("YourList");
                            titleBox1LabelsPdfGrid.Rows[1].Cells[0].Value = TranslationHelper.Translate("AllDorrora");
                            // Adds the industry row so Rows[2] exists when its background brush is
                            // set below.
                            titleBox1LabelsPdfGrid.Rows.Add();
                            titleBox1LabelsPdfGrid.Rows[2].Cells[1].Value = labelsPieChartCollection[2].YValue.ToString("$####");
                            titleBox1LabelsPdfGrid.Rows[2].Cells[0].Value = TranslationHelper.Translate("AllIndustry");
                        }

                        // Styling the grid
                        for (int i = 0; i < titleBox1LabelsPdfGrid.Columns.Count; i++)
                        {
                            // Runs once per column with both flags false; the row colors and white
                            // text assigned after it replace any of the same properties the helper
                            // set.
                            StyleSummaryGridRowsGrid(titleBox1LabelsPdfGrid, i, false, false);
                        }

                        // Rows are shaded from the darkest teal for this list, through lighter
                        // teal for the company average, to light gray for the industry average;
                        // every comparison grid in this method uses the same three brushes.
                        titleBox1LabelsPdfGrid.Rows[0].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(0, 148, 141));
                        titleBox1LabelsPdfGrid.Rows[1].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(113, 191, 189));
                        titleBox1LabelsPdfGrid.Rows[2].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(209, 211, 212));
                        titleBox1LabelsPdfGrid.Style.TextBrush = PdfBrushes.White;

                        // Column widths 126 + 50 = 176 fit within the 189-point step between grids
                        // at x 0, 189 and 378.
                        titleBox1LabelsPdfGrid.Columns[0].Width = 126;
                        titleBox1LabelsPdfGrid.Columns[1].Width = 50;

                        // Drawn at y 95, below the 60-point captions, inside the band that ends at
                        // leftAlignYLocation.
                        titleBox1LabelsPdfGrid.Draw(graphics, new PointF(0, 95));

                        // Create data grid
                        var titleBox2LabelsPdfGrid = new PdfGrid();
                        titleBox2LabelsPdfGrid.Columns.Add(2);
                        titleBox2LabelsPdfGrid.Rows.Add();
                        titleBox2LabelsPdfGrid.Rows.Add();
                        titleBox2LabelsPdfGrid.Rows.Add();
                        titleBox2LabelsPdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);

                        // Setting data grid content
                        titleBox2LabelsPdfGrid.Rows[0].Cells[1].Value = labelsPieChartDeuceCollection[0].YValue.ToString("$####");
                        titleBox2LabelsPdfGrid.Rows[1].Cells[1].Value = labelsPieChartDeuceCollection[1].YValue.ToString("$####");
                        titleBox2LabelsPdfGrid.Rows[2].Cells[1].Value = labelsPieChartDeuceCollection[2].YValue.ToString("$####");

                        titleBox2LabelsPdfGrid.Rows[0].Cells[0].Value = TranslationHelper.Translate("YourList");
                        titleBox2LabelsPdfGrid.Rows[1].Cells[0].Value = TranslationHelper.Translate("AllDorrora");
                        titleBox2LabelsPdfGrid.Rows[2].Cells[0].Value = TranslationHelper.Translate("AllIndustry");

                        // Styling the grid
                        for (int i = 0; i < titleBox2LabelsPdfGrid.Columns.Count; i++)
                        {
                            StyleSummaryGridRowsGrid(titleBox2LabelsPdfGrid, i, false, false);
                        }

                        titleBox2LabelsPdfGrid.Columns[0].Width = 126;
                        titleBox2LabelsPdfGrid.Columns[1].Width = 50;

                        titleBox2LabelsPdfGrid.Rows[0].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(0, 148, 141));
                        titleBox2LabelsPdfGrid.Rows[1].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(113, 191, 189));
                        titleBox2LabelsPdfGrid.Rows[2].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(209, 211, 212));
                        titleBox2LabelsPdfGrid.Style.TextBrush = PdfBrushes.White;

                        titleBox2LabelsPdfGrid.Draw(graphics, new PointF(189, 95));

                        // Create data grid
                        var titleBox3LabelsPdfGrid = new PdfGrid();
                        titleBox3LabelsPdfGrid.Columns.Add(2);
                        titleBox3LabelsPdfGrid.Rows.Add();
                        titleBox3LabelsPdfGrid.Rows.Add();
                        titleBox3LabelsPdfGrid.Rows.Add();
                        titleBox3LabelsPdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);

                        // Setting data grid content

                        titleBox3LabelsPdfGrid.Rows[0].Cells[1].Value = labelsPieChartTrayCollection[0].YValue.ToString();
                        // The third metric is a plain index, so its rounded values are written
                        // with ToString and no dollar sign, e.g. 3 stays "3".
                        titleBox3LabelsPdfGrid.Rows[1].Cells[1].Value = labelsPieChartTrayCollection[1].YValue.ToString();
                        titleBox3LabelsPdfGrid.Rows[2].Cells[1].Value = labelsPieChartTrayCollection[2].YValue.ToString();


                        titleBox3LabelsPdfGrid.Rows[0].Cells[0].Value = TranslationHelper.Translate("YourList");
                        titleBox3LabelsPdfGrid.Rows[1].Cells[0].Value = TranslationHelper.Translate("AllDorrora");
                        titleBox3LabelsPdfGrid.Rows[2].Cells[0].Value = TranslationHelper.Translate("AllIndustry");

                        // Styling the grid
                        for (int i = 0; i < titleBox3LabelsPdfGrid.Columns.Count; i++)
                        {
                            StyleSummaryGridRowsGrid(titleBox3LabelsPdfGrid, i, false, false);
                        }

                        titleBox3LabelsPdfGrid.Rows[0].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(0, 148, 141));
                        titleBox3LabelsPdfGrid.Rows[1].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(113, 191, 189));
                        titleBox3LabelsPdfGrid.Rows[2].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(209, 211, 212));
                        titleBox3LabelsPdfGrid.Style.TextBrush = PdfBrushes.White;

                        titleBox3LabelsPdfGrid.Columns[0].Width = 126;
                        titleBox3LabelsPdfGrid.Columns[1].Width = 50;

                        titleBox3LabelsPdfGrid.Draw(graphics, new PointF(378, 95));

                        // Vertical dividers between the three columns run from y 55 to
                        // leftAlignYLocation (155 in this branch), and a thinner horizontal line
                        // spans the client width at that y to close the band.
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black, 1), new PointF(182.5f, 55), new PointF(182.5f, leftAlignYLocation));
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black, 1), new PointF(371.5f, 55), new PointF(371.5f, leftAlignYLocation));
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black, 0.5f), new PointF(0, leftAlignYLocation), new PointF(graphics.ClientSize.Width, leftAlignYLocation));

                        titleBox1LabelsPdfGrid = null;
                        titleBox2LabelsPdfGrid = null;
                        titleBox3LabelsPdfGrid = null;
                    }

                    // The chart layout gets its dividers here, half a point left of the UWP
                    // positions.
                    if (Device.RuntimePlatform != "UWP")
                    {
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black, 1), new PointF(182, 55), new PointF(182, leftAlignYLocation));
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black, 1), new PointF(371, 55), new PointF(371, leftAlignYLocation));
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black, 0.5f), new PointF(0, leftAlignYLocation), new PointF(graphics.ClientSize.Width, leftAlignYLocation));
                    }

                    // Clear memory
                    abbreviatedHighColor = null;
                    abbreviatedHighActive = null;
                    abbreviatedHighDaughters = null;
                    labelsPieChart = null;
                    labelsPieChartDeuce = null;
                    labelsPieChartTray = null;
                    labelsPieChartCollection = null;
                    labelsPieChartDeuceCollection = null;
                    labelsPieChartTrayCollection = null;
                }

                // Create summary overall section
                var summaryDataSectionGrid = new PdfGrid();
                // The helper builds a one-row header grid with the production icon, translated
                // title and purple brush; Rows[0] is that header row.
                PdfHelper.SizeAndStyleSummaryHeader(summaryDataSectionGrid, productionImage, TranslationHelper.Translate("Production"), PdfHelper.ProductionPurple);

                var productionTitleHeader = summaryDataSectionGrid.Rows[0];
                // Draw returns a layout result whose Bounds.Height, added to the start y, gives
                // the header's bottom. With leftAlignYLocation 160 and spacing 10 the header
                // starts at 170; a 22-point header would put the data grid at 192 + 1.
                var summaryDataSectionLocation = summaryDataSectionGrid.Draw(page, new PointF(0f, leftAlignYLocation + yLocationSpacing)).Bounds.Height + leftAlignYLocation + yLocationSpacing;

                // Create data grid
                var summarySectionDataPdfGrid = new PdfGrid();
                // Prepares the label and value columns; rows added below put the translated label
                // in Cells[0] and the formatted average in Cells[1].
                PdfHelper.SizeSummaryGridRowsGrid(summarySectionDataPdfGrid, false);

                if (breedCode == "HO")
                {
                    var lifetimeNetMeritAveragesRow = summarySectionDataPdfGrid.Rows.Add();
                    lifetimeNetMeritAveragesRow.Cells[0].Value = TranslationHelper.Translate("NetMeritName");
                    var averageLifetimeNetMerit = listOfBreedBulls.Average(x => x.LifetimeNetMerit);
                    // A null average means every bull lacks the value and prints "N/A"; otherwise
                    // the currency converter's text has any comma removed, so "$1,234" would
                    // become "$1234".
                    lifetimeNetMeritAveragesRow.Cells[1].Value = (averageLifetimeNetMerit == null) ? "N/A" : DoubleCurrencyPrefaceConverter.Convert(averageLifetimeNetMerit).ToString().Replace(",", "");
                }

                // Rows are created first in display order and filled afterwards; the order of
                // Rows.Add, not the order of filling, decides what appears first.
                var lifetimeCheeseMeritAveragesRow = summarySectionDataPdfGrid.Rows.Add();
                var milkAveragesRow = summarySectionDataPdfGrid.Rows.Add();
                var fatAveragesRow = summarySectionDataPdfGrid.Rows.Add();
                var proteinAveragesRow = summarySectionDataPdfGrid.Rows.Add();
                var combinedFatAveragesRow = summarySectionDataPdfGrid.Rows.Add();

                lifetimeCheeseMeritAveragesRow.Cells[0].Value = TranslationHelper.Translate("CheeseMeritName");
                var averageLifetimeCheeseMerit = listOfBreedBulls.Average(x => x.LifetimeCheeseMerit);
                lifetimeCheeseMeritAveragesRow.Cells[1].Value = (averageLifetimeCheeseMerit == null) ? "N/A" : DoubleCurrencyPrefaceConverter.Convert(averageLifetimeCheeseMerit).ToString().Replace(",", "");

                milkAveragesRow.Cells[0].Value = TranslationHelper.Translate("Milk");
                var averageMilk = listOfBreedBulls.Average(x => x.Milk);
                // Production rows pass 0 as the converter's second argument, whereas health rows
                // below pass 1 or 2.
                milkAveragesRow.Cells[1].Value = (averageMilk == null) ? "N/A" : DoublePrefaceConverter.Convert(averageMilk, 0);

                fatAveragesRow.Cells[0].Value = TranslationHelper.Translate("Fat");
                var averageFat = listOfBreedBulls.Average(x => x.Fat);
                fatAveragesRow.Cells[1].Value = (averageFat == null) ? "N/A" : DoublePrefaceConverter.Convert(averageFat, 0);
                proteinAveragesRow.Cells[0].Value = TranslationHelper.Translate("Protein");
                var averageProtein = listOfBreedBulls.Average(x => x.Protein);
                proteinAveragesRow.Cells[1].Value = (averageProtein == null) ? "N/A" : DoublePrefaceConverter.Convert(averageProtein, 0);

                combinedFatAveragesRow.Cells[0].Value = TranslationHelper.Translate("CombinedFatAndProtein");
                var averageCombinedFat = listOfBreedBulls.Average(x => x.CombinedFatAndProtein);
                combinedFatAveragesRow.Cells[1].Value = (averageCombinedFat == null) ? "N/A" : DoublePrefaceConverter.Convert(averageCombinedFat, 0);


                // Add feed saved row
                if (breedCode == "HO")
                {
                    // Feed saved is the last production row and only Holstein pages get it, so
                    // Holstein production grids have two more rows than other breeds.
                    var feedSavedAveragesRow = summarySectionDataPdfGrid.Rows.Add();
                    feedSavedAveragesRow.Cells[0].Value = TranslationHelper.Translate("FeedSaved");
                    var averageFeed = listOfBreedBulls.Average(x => x.FeedSaved);
                    feedSavedAveragesRow.Cells[1].Value = (averageFeed == null) ? "N/A" : DoublePrefaceConverter.Convert(averageFeed, 0);
                }

                // Styling runs once per column after every row has been added.
                for (int i = 0; i < summarySectionDataPdfGrid.Columns.Count; i++)
                {
                    StyleSummaryGridRowsGrid(summarySectionDataPdfGrid, i, false, false);
                }

                // healthDataSectionLocation is the bottom of the production data grid; besides
                // placing the health header, it anchors the right-column conformation start for
                // Holsteins and Jerseys.
                var healthDataSectionLocation = summarySectionDataPdfGrid.Draw(page, new PointF(0f, summaryDataSectionLocation + 1))
                    .Bounds.Height
                    + summaryDataSectionLocation + 1;

                var healthDataSectionGrid = new PdfGrid();
                PdfHelper.SizeAndStyleSummaryHeader(healthDataSectionGrid, healthTransImage, TranslationHelper.Translate("HealthTitle"), PdfHelper.HealthBlue);

                var healthTitleHeader = healthDataSectionGrid.Rows[0];
                // healthDataSectionLocation2 is the bottom of the health header, where the health
                // data rows begin one point lower.
                var healthDataSectionLocation2 = healthDataSectionGrid.Draw(page, new PointF(0f, healthDataSectionLocation + yLocationSpacing)).Bounds.Height + healthDataSectionLocation + yLocationSpacing;

                // Create data grid
                var healthSectionDataPdfGrid = new PdfGrid();
                PdfHelper.SizeSummaryGridRowsGrid(healthSectionDataPdfGrid, false);

                // Setting data grid content
                var productiveLifeAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var cowLivabilityAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var heiferLivabilityAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var somaticCellScoreAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var daughterPregnancyRateAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var cowConceptionRateAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var heiferConceptionRateAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var sireConceptionRateAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var pregCheckValueAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var pregCheckPlusValueAveragesRow = healthSectionDataPdfGrid.Rows.Add();
                var expectedFutureInbreedingAveragesRow = healthSectionDataPdfGrid.Rows.Add();

                productiveLifeAveragesRow.Cells[0].Value = TranslationHelper.Translate("ProductiveLife");
                var averageProductiveLife = listOfBreedBulls.Average(x => x.ProductiveLife);
                productiveLifeAveragesRow.Cells[1].Value = (averageProductiveLife == null) ? "N/A" : DoublePrefaceConverter.Convert(averageProductiveLife, 1);

                cowLivabilityAveragesRow.Cells[0].Value = TranslationHelper.Translate("CowLivability");
                var averageCowLivability = listOfBreedBulls.Average(x => x.CowLivability);
                cowLivabilityAveragesRow.Cells[1].Value = (averageCowLivability == null) ? "N/A" : DoublePrefaceConverter.Convert(averageCowLivability, 1);

                heiferLivabilityAveragesRow.Cells[0].Value = TranslationHelper.Translate("HeiferLivability");
                var averageHeiferLivability = listOfBreedBulls.Average(x => x.HeiferLivability);
                heiferLivabilityAveragesRow.Cells[1].Value = (averageHeiferLivability == null) ? "N/A" : DoublePrefaceConverter.Convert(averageHeiferLivability, 1);

                somaticCellScoreAveragesRow.Cells[0].Value = TranslationHelper.Translate("SomaticCellScore");
                var averageSomaticCellScore = listOfBreedBulls.Average(x => x.SomaticCellScore);
                // Somatic cell score is the only health average given 2 as the converter's second
                // argument; preg check rows use 0.
                somaticCellScoreAveragesRow.Cells[1].Value = (averageSomaticCellScore == null) ? "N/A" : DoublePrefaceConverter.Convert(averageSomaticCellScore, 2);

                daughterPregnancyRateAveragesRow.Cells[0].Value = TranslationHelper.Translate("DaughterPregnancyRate");
                var averageDaughterPregnancyRate = listOfBreedBulls.Average(x => x.DaughterPregnancyRate);
                daughterPregnancyRateAveragesRow.Cells[1].Value = (averageDaughterPregnancyRate == null) ? "N/A" : DoublePrefaceConverter.Convert(averageDaughterPregnancyRate, 1);

                cowConceptionRateAveragesRow.Cells[0].Value = TranslationHelper.Translate("CowConceptionRate");
                var averageCowConceptionRate = listOfBreedBulls.Average(x => x.CowConceptionRate);
                cowConceptionRateAveragesRow.Cells[1].Value = (averageCowConceptionRate == null) ? "N/A" : DoublePrefaceConverter.Convert(averageCowConceptionRate, 1);

                heiferConceptionRateAveragesRow.Cells[0].Value = TranslationHelper.Translate("HeiferConceptionRate");
                var averageHeiferConceptionRate = listOfBreedBulls.Average(x => x.HeiferConceptionRate);
                heiferConceptionRateAveragesRow.Cells[1].Value = (averageHeiferConceptionRate == null) ? "N/A" : DoublePrefaceConverter.Convert(averageHeiferConceptionRate, 1);

                sireConceptionRateAveragesRow.Cells[0].Value = TranslationHelper.Translate("SireConceptionRate");
                var averageSireConceptionRate = listOfBreedBulls.Average(x => x.SireConceptionRate);
                sireConceptionRateAveragesRow.Cells[1].Value = (averageSireConceptionRate == null) ? "N/A" : DoublePrefaceConverter.Convert(averageSireConceptionRate, 1);

                pregCheckValueAveragesRow.Cells[0].Value = TranslationHelper.Translate("PregCheckName");
                var averagePregCheckValue = listOfBreedBulls.Average(x => x.PregCheckValue);
                pregCheckValueAveragesRow.Cells[1].Value = (averagePregCheckValue == null) ? "N/A" : DoublePrefaceConverter.Convert(averagePregCheckValue, 0);

                pregCheckPlusValueAveragesRow.Cells[0].Value = TranslationHelper.Translate("PregCheckPlusName");
                var averagePregCheckPlusValue = listOfBreedBulls.Average(x => x.PregCheckPlusValue);
                var averagePregCheckPlusTwoValue = listOfBreedBulls.Average(x => x.PregCheckPlusTwoValue);
                // The value cell shows two labelled averages, each label taken from the first bull
                // that has one. With labels L1 and L2 and averages 12 and none it reads "L1: 12,
                // L2: N/A"; without any label the text starts with ": ".
                pregCheckPlusValueAveragesRow.Cells[1].Value = $"{listOfBreedBulls.FirstOrDefault(x => x.PregCheckPlusLabel.HasValue)?.PregCheckPlusLabel}: {((averagePregCheckPlusValue == null) ? "N/A" : DoublePrefaceConverter.Convert(averagePregCheckPlusValue, 0))}" +
                    $", {listOfBreedBulls.FirstOrDefault(x => x.PregCheckPlusTwoLabel.HasValue)?.PregCheckPlusTwoLabel}: {((averagePregCheckPlusTwoValue == null) ? "N/A" : DoublePrefaceConverter.Convert(averagePregCheckPlusTwoValue, 0))}";

                expectedFutureInbreedingAveragesRow.Cells[0].Value = TranslationHelper.Translate("ExpectedFutureInbreeding");
                var averageExpectedFutureInbreeding = listOfBreedBulls.Average(x => x.ExpectedFutureInbreeding);
                // Rounded to one digit, half to even, then formatted with "0.0" and a percent
                // sign: 7.36 gives "7.4%" and 5 gives "5.0%".
                expectedFutureInbreedingAveragesRow.Cells[1].Value = (averageExpectedFutureInbreeding == null) ? "N/A" : $"{Math.Round(averageExpectedFutureInbreeding ?? 0, 1):0.0}%";

                for (int i = 0; i < healthSectionDataPdfGrid.Columns.Count; i++)
                {
                    StyleSummaryGridRowsGrid(healthSectionDataPdfGrid, i, false, false);
                }

                // calvingDataSectionLocation is the bottom of the health data grid; the
                // conformation chart for non-Jersey breeds is sized to end exactly here.
                var calvingDataSectionLocation = healthSectionDataPdfGrid.Draw(page, new PointF(0f, healthDataSectionLocation2 + 1))
                    .Bounds.Height
                    + healthDataSectionLocation2 + 1;

                var calvingDataSectionGrid = new PdfGrid();
                PdfHelper.SizeAndStyleSummaryHeader(calvingDataSectionGrid, calvingTransImage, TranslationHelper.Translate("Calving"), PdfHelper.CalvingTeal);

                var calvingTitleHeader = calvingDataSectionGrid.Rows[0];
                // Bottom of the calving header, where the calving data rows begin one point lower.
                var calvingDataSectionLocation2 = calvingDataSectionGrid.Draw(page, new PointF(0f, calvingDataSectionLocation + yLocationSpacing))
                     .Bounds
                     .Height
                     + calvingDataSectionLocation + yLocationSpacing;

                // Create data grid
                var calvingSectionDataPdfGrid = new PdfGrid();
                PdfHelper.SizeSummaryGridRowsGrid(calvingSectionDataPdfGrid, false);

                // Setting data grid content
                if (breedCode == "HO" || breedCode == "BS")
                {
                    // Sire and daughter calving ease appear only for Holstein and Brown Swiss,
                    // formatted as one-decimal percentages like the inbreeding row.
                    var averageSireCalvingEaseRow = calvingSectionDataPdfGrid.Rows.Add();
                    var averageDaughterCalvingRow = calvingSectionDataPdfGrid.Rows.Add();

                    averageSireCalvingEaseRow.Cells[0].Value = TranslationHelper.Translate("SireCalvingEase");
                    var averageSireCalvingEase = listOfBreedBulls.Average(x => x.SireCalvingEase);
                    averageSireCalvingEaseRow.Cells[1].Value = (averageSireCalvingEase == null) ? "N/A" : $"{Math.Round(averageSireCalvingEase ?? 0, 1):0.0}%";

                    averageDaughterCalvingRow.Cells[0].Value = TranslationHelper.Translate("DaughterCalvingEase");
                    var averageDaughterCalvingEase = listOfBreedBulls.Average(x => x.DaughterCalvingEase);
                    averageDaughterCalvingRow.Cells[1].Value = (averageDaughterCalvingEase == null) ? "N/A" : $"{Math.Round(averageDaughterCalvingEase ?? 0, 1):0.0}%";
                }

                // Breed specific data rows
                if (breedCode == "HO")
                {
                    // Holsteins add two stillbirth rows after calving ease, so a Holstein calving
                    // grid has five rows and most other breeds only one.
                    var averageSireStillbirthRow = calvingSectionDataPdfGrid.Rows.Add();
                    var averageDaughterStillbirthRow = calvingSectionDataPdfGrid.Rows.Add();

                    averageSireStillbirthRow.Cells[0].Value = TranslationHelper.Translate("SireStillbirth");
                    var averageSireStillbirth = listOfBreedBulls.Average(x => x.SireStillbirth);
                    averageSireStillbirthRow.Cells[1].Value = (averageSireStillbirth == null) ? "N/A" : $"{Math.Round(averageSireStillbirth ?? 0, 1):0.0}%";

                    averageDaughterStillbirthRow.Cells[0].Value = TranslationHelper.Translate("DaughterStillbirth");
                    var averageDaughterStillbirth = listOfBreedBulls.Average(x => x.DaughterStillbirth);
                    averageDaughterStillbirthRow.Cells[1].Value = (averageDaughterStillbirth == null) ? "N/A" : $"{Math.Round(averageDaughterStillbirth ?? 0, 1):0.0}%";
                }

                // Early first calving
                var averageEarlyFirstCalvingRow = calvingSectionDataPdfGrid.Rows.Add();
                // Early first calving is added for every breed and uses the converter overload
                // that takes a boolean, after rounding half to even to one digit.
                averageEarlyFirstCalvingRow.Cells[0].Value = TranslationHelper.Translate("EarlyFirstCalving");
                var averageEarlyFirstCalving = listOfBreedBulls.Average(x => x.EarlyFirstCalving);
                averageEarlyFirstCalvingRow.Cells[1].Value = (averageEarlyFirstCalving == null) ? "N/A" : DoublePrefaceConverter.Convert(Math.Round(averageEarlyFirstCalving ?? 0, 1), true);

                for (int i = 0; i < calvingSectionDataPdfGrid.Columns.Count; i++)
                {
                    StyleSummaryGridRowsGrid(calvingSectionDataPdfGrid, i, false, false);
                }

                // Bottom of the whole left column; it sets the bottom of the Jersey conformation
                // chart and the base of the contact block.
                var calvingDataSectionEndLocation = calvingSectionDataPdfGrid.Draw(page, new PointF(0f, calvingDataSectionLocation2 + 1))
                    .Bounds.Height
                    + calvingDataSectionLocation2 + 1;

                // IsIndustryIncluded is a shared flag on PdfHelper. When it is false, Holstein,
                // Jersey and mixed pages get the ICC infographic in the right column; when it is
                // true, Holstein and Jersey pages get two list-versus-average comparisons there
                // instead.
                if (!IsIndustryIncluded)
                {
                    // If Holstein
                    if (breedCode == "HO")
                    {
                        // ICC
                        var iccHOGraphImageSize = 100;
                        // Integer arithmetic keeps the image's aspect: 100 * 275 / 286 = 27500 /
                        // 286 = 96, so the image is 96 wide and 100 tall.
                        var iccHOGraphImageX = iccHOGraphImageSize * 275 / 286;
                        // Centres the image in the area right of x 220. For a 595-point page: (595
                        // - 220) / 2 - 96 / 2 = 187.5 - 48 = 139.5, so the image sits at x 359.5,
                        // and 96 / 2 stays an integer division.
                        var iccHOGraphImageXLocation = ((pdfDocument.PageSettings.Width - 220) / 2) - (iccHOGraphImageX / 2);

                        // The image starts 20 points below the top of the left column; with
                        // leftAlignYLocation 160 it spans y 180 to 280.
                        graphics.DrawImage(iccHOGraphImage, 220 + iccHOGraphImageXLocation, leftAlignYLocation + 20, iccHOGraphImageX, iccHOGraphImageSize);

                        // The caption is a 54-wide box centred on the image's midline; on a
                        // 595-point page with leftAlignYLocation 160 it starts at x 380.5 and y 50
                        // + 25 + 160 = 235.
                        graphics.DrawString(TranslationHelper.Translate("ForHolsteins"), web6, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation + (iccHOGraphImageX / 2) - 27, iccHOGraphImageSize / 2 + 25 + leftAlignYLocation, 54, 25), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        // Three callouts surround the image, each a number in poppins10 with a
                        // rule 13 to 15 points below it and a bold caption under the rule: this
                        // one starts 7 points right of the image at one third of its height.
                        graphics.DrawString(TranslationHelper.Translate("34Percent"), poppins10, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation + iccHOGraphImageX + 7, iccHOGraphImageSize / 3 + leftAlignYLocation, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black), new PointF(220 + iccHOGraphImageXLocation + iccHOGraphImageX + 6, iccHOGraphImageSize / 3 + leftAlignYLocation + 13), new PointF(220 + iccHOGraphImageXLocation + iccHOGraphImageX + 76, iccHOGraphImageSize / 3 + leftAlignYLocation + 13));

                        graphics.DrawString($"{TranslationHelper.Translate("Sustainability")} ({TranslationHelper.Translate("SUST")})", webBold8, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation + iccHOGraphImageX + 7, iccHOGraphImageSize / 3 + leftAlignYLocation + 13, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        // The second callout sits below the image, starting 5 points right of its
                        // centre, with its rule 25 points below the image bottom.
                        graphics.DrawString(TranslationHelper.Translate("12Percent"), poppins10, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation + (iccHOGraphImageX / 2) + 5, iccHOGraphImageSize + leftAlignYLocation + 10, 60, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black), new PointF(220 + iccHOGraphImageXLocation + (iccHOGraphImageX / 2) + 4, iccHOGraphImageSize + leftAlignYLocation + 25), new PointF(220 + iccHOGraphImageXLocation + (iccHOGraphImageX / 2) + 65, iccHOGraphImageSize + leftAlignYLocation + 25));

                        graphics.DrawString($"{TranslationHelper.Translate("Fertility")}{Environment.NewLine}({TranslationHelper.Translate("FERT")})", webBold8, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation + (iccHOGraphImageX / 2) + 5, iccHOGraphImageSize + leftAlignYLocation + 25, 60, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        // The third callout starts half an image width left of the image, just
                        // above its bottom edge, so it overlaps the text column on its left.
                        graphics.DrawString(TranslationHelper.Translate("54Percent"), poppins10, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation - (iccHOGraphImageX / 2) - 10, iccHOGraphImageSize + leftAlignYLocation - 10, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black), new PointF(220 + iccHOGraphImageXLocation - (iccHOGraphImageX / 2) - 11, iccHOGraphImageSize + leftAlignYLocation + 5), new PointF(220 + iccHOGraphImageXLocation - (iccHOGraphImageX / 2) + 59, iccHOGraphImageSize + leftAlignYLocation + 5));

                        graphics.DrawString($"{TranslationHelper.Translate("ProductionEfficiency")}{Environment.NewLine}({TranslationHelper.Translate("PREF")})", webBold8, PdfBrushes.Black, new RectangleF(220 + iccHOGraphImageXLocation - (iccHOGraphImageX / 2) - 10, iccHOGraphImageSize + leftAlignYLocation + 5, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        // The explanatory text fills the band from x 220 up to 5 points before the
                        // image; with the image at 139.5 past 220 that box is 134.5 wide and 120
                        // tall.
                        graphics.DrawString(TranslationHelper.Translate("ICCText"), web9, PdfBrushes.Black, new RectangleF(220, leftAlignYLocation + 10, iccHOGraphImageXLocation - 5, iccHOGraphImageSize + 20));

                        // Set conformation chart starting location
                        conformationStartingYLocation = healthDataSectionLocation - 20;
                    }
                    else if (breedCode == "JE" || breedCode == "XD")
                    {
                        // ICC
                        var iccJEGraphImageSize = 100;
                        // Same geometry as the Holstein graphic, 96 by 100 and centred right of x
                        // 220, with the Jersey image, caption and three callouts; the lower-left
                        // callout names cheese maximizer instead of production efficiency.
                        var iccJEGraphImageX = iccJEGraphImageSize * 275 / 286;
                        var iccJEGraphImageXLocation = ((pdfDocument.PageSettings.Width - 220) / 2) - (iccJEGraphImageX / 2);

                        graphics.DrawImage(iccJEGraphImage, 220 + iccJEGraphImageXLocation, leftAlignYLocation + 20, iccJEGraphImageX, iccJEGraphImageSize);

                        graphics.DrawString(TranslationHelper.Translate("ForJerseys"), web6, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation + (iccJEGraphImageX / 2) - 27, iccJEGraphImageSize / 2 + 25 + leftAlignYLocation, 54, 25), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        graphics.DrawString(TranslationHelper.Translate("36Percent"), poppins10, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation + iccJEGraphImageX + 7, iccJEGraphImageSize / 3 + leftAlignYLocation, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black), new PointF(220 + iccJEGraphImageXLocation + iccJEGraphImageX + 6, iccJEGraphImageSize / 3 + leftAlignYLocation + 13), new PointF(220 + iccJEGraphImageXLocation + iccJEGraphImageX + 76, iccJEGraphImageSize / 3 + leftAlignYLocation + 13));

                        graphics.DrawString($"{TranslationHelper.Translate("Sustainability")} ({TranslationHelper.Translate("SUST")})", webBold8, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation + iccJEGraphImageX + 7, iccJEGraphImageSize / 3 + leftAlignYLocation + 13, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        graphics.DrawString(TranslationHelper.Translate("20Percent"), poppins10, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation + (iccJEGraphImageX / 2) + 5, iccJEGraphImageSize + leftAlignYLocation + 10, 60, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black), new PointF(220 + iccJEGraphImageXLocation + (iccJEGraphImageX / 2) + 4, iccJEGraphImageSize + leftAlignYLocation + 25), new PointF(220 + iccJEGraphImageXLocation + (iccJEGraphImageX / 2) + 65, iccJEGraphImageSize + leftAlignYLocation + 25));

                        graphics.DrawString($"{TranslationHelper.Translate("Fertility")}{Environment.NewLine}({TranslationHelper.Translate("FERT")})", webBold8, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation + (iccJEGraphImageX / 2) + 5, iccJEGraphImageSize + leftAlignYLocation + 25, 60, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        graphics.DrawString(TranslationHelper.Translate("44Percent"), poppins10, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation - (iccJEGraphImageX / 2) - 10, iccJEGraphImageSize + leftAlignYLocation - 10, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });
                        graphics.DrawLine(new PdfPen(PdfBrushes.Black), new PointF(220 + iccJEGraphImageXLocation - (iccJEGraphImageX / 2) - 11, iccJEGraphImageSize + leftAlignYLocation + 5), new PointF(220 + iccJEGraphImageXLocation - (iccJEGraphImageX / 2) + 59, iccJEGraphImageSize + leftAlignYLocation + 5));

                        graphics.DrawString($"{TranslationHelper.Translate("CheeseMaximizer")} ({TranslationHelper.Translate("CHMAX")})", webBold8, PdfBrushes.Black, new RectangleF(220 + iccJEGraphImageXLocation - (iccJEGraphImageX / 2) - 10, iccJEGraphImageSize + leftAlignYLocation + 5, 70, 50), new PdfStringFormat() { Alignment = PdfTextAlignment.Center });

                        graphics.DrawString(TranslationHelper.Translate("ICCText"), web9, PdfBrushes.Black, new RectangleF(220, leftAlignYLocation + 10, iccJEGraphImageXLocation - 5, iccJEGraphImageSize + 20));

                        // Graph above and to the left - therefore add a little extra space before next area
                        if (isRussian)
                        {
                            // For Jersey and mixed pages the conformation area starts below the
                            // production grid's bottom; Russian text adds 5 more points, giving 20
                            // instead of 15.
                            conformationStartingYLocation = healthDataSectionLocation + 20;
                        }
                        else
                        {
                            conformationStartingYLocation = healthDataSectionLocation + 15;
                        }
                    }
                    else
                    {
                        // Breeds without an ICC graphic start the conformation area right under
                        // the top band, at leftAlignYLocation plus the section gap.
                        conformationStartingYLocation = leftAlignYLocation + yLocationSpacing;
                    }
                }
                else
                {
                    // If industry or unregistered is included, only draw averages for the breed
                    if (breedCode == "HO" || breedCode == "JE")
                    {
                        // Only HO and JE reach this comparison; XD and every other breed fall to
                        // the final else, which only sets where the conformation area starts.
                        var averageTopDescription = string.Empty;
                        var averageMiddleDescription = string.Empty;
                        var labelsPieChart2 = new SfChart();
                        var labelsPieChartTray2 = new SfChart();
                        var labelsPieChartCollection2 = new ObservableCollection<ChartDataPoint>();
                        var labelsPieChartTrayCollection2 = new ObservableCollection<ChartDataPoint>();

                        if (breedCode == "HO")
                        {
                            // The Holstein comparison puts the list's net merit average first,
                            // then the repository tuple's second and third elements as the company
                            // and industry points; the second chart puts the TPI average first,
                            // then the fourth and fifth elements.
                            var (industryAverageMilk, industryAverageFat, industryAverageProtein, industryAverageTotalProtein, industryAverageCombinedFat) = await AppRepository.Instance.BullRepository.GetAveragesForHolstein();

                            labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeNetMerit).GetValueOrDefault())));
                            labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(industryAverageFat, 0)));
                            labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageProtein, 0)));

                            labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.TPI).GetValueOrDefault())));
                            labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(industryAverageTotalProtein, 0)));
                            labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCombinedFat, 0)));
                        }
                        else if (breedCode == "JE")
                        {
                            // Chooses mixed or Jersey averages by the NAAB code of the first bred
                            // bull, as the ICC maxima lookup above does; both use cheese merit and
                            // JPI as the list values.
                            if (breedCodeNAABCode?.Contains("XD") == true)
                            {
                                var (industryAverageMilk, industryAverageFat, industryAverageProtein, industryAverageTotalProtein, industryAverageCombinedFat) = await AppRepository.Instance.BullRepository.GetAveragesForMixed();

                                labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeCheeseMerit).GetValueOrDefault())));
                                labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(industryAverageFat, 0)));
                                labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageProtein, 0)));

                                labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.JPI).GetValueOrDefault())));
                                labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(industryAverageTotalProtein, 0)));
                                labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCombinedFat, 0)));
                            }
                            else
                            {
                                var (industryAverageMilk, industryAverageFat, industryAverageProtein, industryAverageTotalProtein, industryAverageCombinedFat) = await AppRepository.Instance.BullRepository.GetAveragesForJersey();

                                labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.LifetimeCheeseMerit).GetValueOrDefault())));
                                labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(industryAverageFat, 0)));
                                labelsPieChartCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageProtein, 0)));

                                labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("YourList"), Math.Round(listOfBreedBulls.Average(x => x.JPI).GetValueOrDefault())));
                                labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllDorrora"), (double)Math.Round(industryAverageTotalProtein, 0)));
                                labelsPieChartTrayCollection2.Add(new ChartDataPoint(TranslationHelper.Translate("AllIndustry"), (double)Math.Round(industryAverageCombinedFat, 0)));
                            }
                        }

                        if (Device.RuntimePlatform != "UWP")
                        {
                            // Is not UWP, draw charts
                            var chartTop = leftAlignYLocation + sectionSpacing + 5;

                            // Styling, shrinking and then the larger fonts are applied in that
                            // order; the later font assignments replace the 14, 50 and 10
                            // settings, so of those only the height scaling has an effect.
                            StyleSummaryListVsIndustryCharts(labelsPieChart2, labelsPieChartCollection2);
                            labelsPieChart2.Series[0].DataMarker.LabelStyle.FontSize = 14;
                            labelsPieChart2.PrimaryAxis.LabelStyle.MaxWidth = 50;
                            labelsPieChart2.PrimaryAxis.LabelStyle.FontSize = 10;
                            labelsPieChart2.HeightRequest = 0.73504275083541870 * labelsPieChart2.HeightRequest;

                            StyleSummaryListVsIndustryCharts(labelsPieChartTray2, labelsPieChartTrayCollection2);
                            labelsPieChartTray2.Series[0].DataMarker.LabelStyle.FontSize = 14;
                            labelsPieChartTray2.PrimaryAxis.LabelStyle.MaxWidth = 50;
                            labelsPieChartTray2.PrimaryAxis.LabelStyle.FontSize = 10;
                            labelsPieChartTray2.HeightRequest = 0.73504275083541870 * labelsPieChartTray2.HeightRequest;

                            if (breedCode == "HO" || breedCode == "JE")
                            {
                                // Remove CMDs
                                labelsPieChartTray2.Series[0].DataMarker.LabelStyle.LabelFormat = "";
                            }

                            // Increase font size
                            labelsPieChart2.Series[0].DataMarker.LabelStyle.FontSize = 30;
                            labelsPieChart2.PrimaryAxis.LabelStyle.MaxWidth = 110;
                            labelsPieChart2.PrimaryAxis.LabelStyle.FontSize = 21;

                            labelsPieChartTray2.Series[0].DataMarker.LabelStyle.FontSize = 30;
                            labelsPieChartTray2.PrimaryAxis.LabelStyle.MaxWidth = 110;
                            labelsPieChartTray2.PrimaryAxis.LabelStyle.FontSize = 21;

                            // Draw charts
                            var image = labelsPieChart2.GetStream();
                            var PdfImage = new PdfBitmap(image);

                            var image2 = labelsPieChartTray2.GetStream();
                            var PdfImage2 = new PdfBitmap(image2);

                            // The two chart images sit at x 220 and 383, 35 points below chartTop,
                            // each 117 by 86.
                            graphics.DrawImage(PdfImage, 220, (chartTop + 35), 117, 86);
                            graphics.DrawImage(PdfImage2, 383, (chartTop + 35), 117, 86);

                            if (breedCode == "HO")
                            {
                                averageTopDescription = TranslationHelper.Translate("LNMDollars");
                                averageMiddleDescription = TranslationHelper.Translate("TPI");
                            }
                            else if (breedCode == "JE")
                            {
                                averageTopDescription = TranslationHelper.Translate("CMDollars");
                                // Jerseys caption the second chart with the JPI or URPI label
                                // worked out near the top of the loop, so unregistered or mixed
                                // groups read "URPI".
                                averageMiddleDescription = abbrevPTAColumnValue;
                            }
                            // Each caption sits at chartTop in a 70 by 25 box, and the web8
                            // "Average" line sits 25 points lower, just above the chart image.
                            graphics.DrawString(averageTopDescription, web11, PdfBrushes.Black, new RectangleF(new PointF(220, chartTop), new SizeF(70, 25)));
                            graphics.DrawString(TranslationHelper.Translate("Average"), web8, PdfBrushes.Black, new RectangleF(new PointF(220, chartTop + 25), new SizeF(70, 15)));

                            graphics.DrawString(averageMiddleDescription, web11, PdfBrushes.Black, new RectangleF(new PointF(383, chartTop), new SizeF(70, 25)));
                            graphics.DrawString(TranslationHelper.Translate("Average"), web8, PdfBrushes.Black, new RectangleF(new PointF(383, chartTop + 25), new SizeF(70, 15)));

                            // The charts end at chartTop + 35 + 86 = chartTop + 121, so the
                            // conformation area starts 4 points below them.
                            conformationStartingYLocation = chartTop + 125;
                            image = null;
                            PdfImage = null;
                            image2 = null;
                            PdfImage2 = null;
                        }
                        else
                        {
                            // UWP starts the block at leftAlignYLocation plus the regular section
                            // gap plus 5.
                            var chartTop = leftAlignYLocation + yLocationSpacing + 5;

                            if (breedCode == "HO")
                            {
                                averageTopDescription = TranslationHelper.Translate("LNMDollars");
                                averageMiddleDescription = TranslationHelper.Translate("TPI");
                            }
                            else if (breedCode == "JE")
                            {
                                averageTopDescription = TranslationHelper.Translate("CMDollars");
                                averageMiddleDescription = abbrevPTAColumnValue;
                            }

                            graphics.DrawString(averageTopDescription, web11, PdfBrushes.Black,
                                                    new RectangleF(new PointF(220, chartTop),
                                                        new SizeF(70, 40)));
                            // Right alignment in a 50-wide box at x 335 makes "Averages" end at x
                            // 385, the right edge of the first grid.
                            graphics.DrawString(TranslationHelper.Translate("Averages"), web11, PdfBrushes.Black,
                                                    new RectangleF(
                                                        new PointF(335, chartTop),
                                                        new SizeF(50, 30)), new PdfStringFormat() { Alignment = PdfTextAlignment.Right });

                            graphics.DrawString(averageMiddleDescription, web11, PdfBrushes.Black,
                            new RectangleF(new PointF(400, chartTop),
                            new SizeF(70, 40)));

                            graphics.DrawString(TranslationHelper.Translate("Averages"), web11, PdfBrushes.Black,
                                                    new RectangleF(new PointF(515, chartTop),
                                                        new SizeF(50, 30)), new PdfStringFormat() { Alignment = PdfTextAlignment.Right });

                            // Create grid
                            var titleBox1LabelsPdfGrid = new PdfGrid();
                            // Three rows are added up front here, unlike the three-chart grid, so
                            // all indexes below already exist.
                            titleBox1LabelsPdfGrid.Columns.Add(2);
                            titleBox1LabelsPdfGrid.Rows.Add();
                            titleBox1LabelsPdfGrid.Rows.Add();
                            titleBox1LabelsPdfGrid.Rows.Add();
                            titleBox1LabelsPdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);

                            // Setting data grid content
                            titleBox1LabelsPdfGrid.Rows[0].Cells[1].Value = labelsPieChartCollection2[0].YValue.ToString("$####");
                            titleBox1LabelsPdfGrid.Rows[1].Cells[1].Value = labelsPieChartCollection2[1].YValue.ToString("$####");
                            titleBox1LabelsPdfGrid.Rows[2].Cells[1].Value = labelsPieChartCollection2[2].YValue.ToString("$####");
                            titleBox1LabelsPdfGrid.Rows[0].Cells[0].Value = TranslationHelper.Translate("YourList");
                            titleBox1LabelsPdfGrid.Rows[1].Cells[0].Value = TranslationHelper.Translate("AllDorrora");
                            titleBox1LabelsPdfGrid.Rows[2].Cells[0].Value = TranslationHelper.Translate("AllIndustry");

                            // Style grid
                            for (int i = 0; i < titleBox1LabelsPdfGrid.Columns.Count; i++)
                            {
                                // Unlike the other summary grids, these two pass true as the third
                                // argument to the styling helper.
                                StyleSummaryGridRowsGrid(titleBox1LabelsPdfGrid, i, true, false);
                            }

                            // 115 + 50 = 165 points wide, so the first grid spans x 220 to 385 and
                            // the second, at x 400, spans to 565.
                            titleBox1LabelsPdfGrid.Columns[0].Width = 115;
                            titleBox1LabelsPdfGrid.Columns[1].Width = 50;

                            titleBox1LabelsPdfGrid.Rows[0].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(0, 148, 141));
                            titleBox1LabelsPdfGrid.Rows[1].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(113, 191, 189));
                            titleBox1LabelsPdfGrid.Rows[2].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(209, 211, 212));
                            titleBox1LabelsPdfGrid.Style.TextBrush = PdfBrushes.White;

                            titleBox1LabelsPdfGrid.Draw(graphics, new PointF(220, chartTop + 40));

                            var titleBox2LabelsPdfGrid = new PdfGrid();
                            titleBox2LabelsPdfGrid.Columns.Add(2);
                            titleBox2LabelsPdfGrid.Rows.Add();
                            titleBox2LabelsPdfGrid.Rows.Add();
                            titleBox2LabelsPdfGrid.Rows.Add();
                            titleBox2LabelsPdfGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);

                            // Setting data grid content
                            titleBox2LabelsPdfGrid.Rows[0].Cells[1].Value = labelsPieChartTrayCollection2[0].YValue.ToString();
                            // The index values are written as plain rounded numbers, while the
                            // merit grid beside them uses the "$####" format.
                            titleBox2LabelsPdfGrid.Rows[1].Cells[1].Value = labelsPieChartTrayCollection2[1].YValue.ToString();
                            titleBox2LabelsPdfGrid.Rows[2].Cells[1].Value = labelsPieChartTrayCollection2[2].YValue.ToString();

                            titleBox2LabelsPdfGrid.Rows[0].Cells[0].Value = TranslationHelper.Translate("YourList");
                            titleBox2LabelsPdfGrid.Rows[1].Cells[0].Value = TranslationHelper.Translate("AllDorrora");
                            titleBox2LabelsPdfGrid.Rows[2].Cells[0].Value = TranslationHelper.Translate("AllIndustry");

                            // Style grid
                            for (int i = 0; i < titleBox2LabelsPdfGrid.Columns.Count; i++)
                            {
                                StyleSummaryGridRowsGrid(titleBox2LabelsPdfGrid, i, true, false);
                            }

                            titleBox2LabelsPdfGrid.Columns[0].Width = 115;
                            titleBox2LabelsPdfGrid.Columns[1].Width = 50;

                            titleBox2LabelsPdfGrid.Rows[0].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(0, 148, 141));
                            titleBox2LabelsPdfGrid.Rows[1].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(113, 191, 189));
                            titleBox2LabelsPdfGrid.Rows[2].Style.BackgroundBrush = new PdfSolidBrush(new PdfColor(209, 211, 212));
                            titleBox2LabelsPdfGrid.Style.TextBrush = PdfBrushes.White;

                            titleBox2LabelsPdfGrid.Draw(graphics, new PointF(400, chartTop + 40));

                            // Done
                            conformationStartingYLocation = chartTop + 95;
                            // The two grids end around chartTop + 95, where the conformation area
                            // has just been set to start.
                            titleBox1LabelsPdfGrid = null;
                            titleBox2LabelsPdfGrid = null;
                        }

                        // Clear memory
                        averageTopDescription = null;
                        averageMiddleDescription = null;
                        labelsPieChart2 = null;
                        labelsPieChartTray2 = null;
                        labelsPieChartCollection2 = null;
                        labelsPieChartTrayCollection2 = null;
                    }
                    else
                    {
                        // XD and breeds other than HO and JE get no right-column comparison, so
                        // conformation starts directly under the top band.
                        conformationStartingYLocation = leftAlignYLocation + yLocationSpacing;
                    }
                }

                // A synthetic bull whose conformation traits are the group averages; it only feeds
                // ConformationViewModel, which produces the chart data and trait texts.
                var bullModel = new Bull();
                // Breed and the NAAB code below are set so the view model can pick the breed's
                // trait set from this synthetic bull.
                bullModel.Breed = breedCode;

                // Determine naab code
                bullModel.NAABCode = listOfBreedBulls.Any(c => c.NAABCode?.Contains("XD") == true)
                    ? "XD"
                    : listOfBreedBulls.Any(c => c.NAABCode?.Contains("JE") == true)
                        ? "JE"
                        : "";

                // Prefix does not matter since all conformation words will only be pulled
                bullModel.LongName = string.Empty;

                // Each trait average skips null values and is null only when every bull in the
                // group lacks that trait.
                bullModel.Stature = listOfBreedBulls.Average(x => x.Stature);
                bullModel.Strength = listOfBreedBulls.Average(x => x.Strength);
                bullModel.DairyForm = listOfBreedBulls.Average(x => x.DairyForm);
                bullModel.RumpAngle = listOfBreedBulls.Average(x => x.RumpAngle);
                bullModel.ThurlWidth = listOfBreedBulls.Average(x => x.ThurlWidth);
                bullModel.RearLegsSideView = listOfBreedBulls.Average(x => x.RearLegsSideView);
                bullModel.FootAngle = listOfBreedBulls.Average(x => x.FootAngle);
                bullModel.ForeUdderAttachement = listOfBreedBulls.Average(x => x.ForeUdderAttachement);
                bullModel.RearUdderHeight = listOfBreedBulls.Average(x => x.RearUdderHeight);
                bullModel.RearUdderWidth = listOfBreedBulls.Average(x => x.RearUdderWidth);
                bullModel.UdderCleft = listOfBreedBulls.Average(x => x.UdderCleft);
                bullModel.UdderDepth = listOfBreedBulls.Average(x => x.UdderDepth);
                bullModel.FrontTeatPlacement = listOfBreedBulls.Average(x => x.FrontTeatPlacement);
                bullModel.TeatLength = listOfBreedBulls.Average(x => x.TeatLength);

                if (breedCode == "HO")
                {
                    // Holsteins average four extra traits that the UWP table and conformation
                    // chart use for that breed only.
                    bullModel.BodyDepth = listOfBreedBulls.Average(x => x.BodyDepth);
                    bullModel.RearLegsRearView = listOfBreedBulls.Average(x => x.RearLegsRearView);
                    bullModel.FeetAndLegsScore = listOfBreedBulls.Average(x => x.FeetAndLegsScore);
                    bullModel.RearTeatPlacement = listOfBreedBulls.Average(x => x.RearTeatPlacement);
                }

                if (breedCode == "JE")
                {
                    // Jerseys average the two rear teat views, which the UWP table appends after
                    // teat length.
                    bullModel.RearTeatRearView = listOfBreedBulls.Average(x => x.RearTeatRearView);
                    bullModel.RearTeatSideView = listOfBreedBulls.Average(x => x.RearTeatSideView);
                }

                // After the chart or table is placed, chartHeight holds the y of its bottom edge,
                // where the conformation header is drawn.
                var chartHeight = 0f;
                // The view model is built from the averaged bull; the UWP table reads its
                // ChartData and ValueText properties, and the other platforms pass it to the chart
                // builder.
                var bullViewModel = new ConformationViewModel(bullModel);

                if (Device.RuntimePlatform == "UWP")
                {
                    // Create grid
                    var customStructureGrid = new PdfGrid();
                    // Three columns hold the translated trait name, the formatted value and the
                    // view model's value text, all in web8 with the same padding as the comparison
                    // grids.
                    customStructureGrid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
                    customStructureGrid.Style.Font = web8;
                    customStructureGrid.Columns.Add(3);
                    // The name column is 340 points narrower than the client width, leaving room
                    // for the fixed-width value columns within the right column starting at x 220.
                    customStructureGrid.Columns[0].Width = graphics.ClientSize.Width - 340;
                    customStructureGrid.Columns[1].Width = 70;
                    customStructureGrid.Columns[1].Width = 70;

                    // Create rows
                    var statureRow = customStructureGrid.Rows.Add();

                    // The translated name is both the row label and the key matched against
                    // ChartData TraitName by exact string equality; when nothing matches, the
                    // value cell shows "N/A".
                    var statureAbbreviatedString = TranslationHelper.Translate("Stature");
                    statureRow.Cells[0].Value = statureAbbreviatedString;
                    statureRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == statureAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    // The third cell takes the view model's text for the trait, separate from the
                    // formatted number in the middle cell.
                    statureRow.Cells[2].Value = bullViewModel.StatureValueText;

                    var strengthRow = customStructureGrid.Rows.Add();
                    var strengthAbbreviatedString = TranslationHelper.Translate("Strength");
                    strengthRow.Cells[0].Value = strengthAbbreviatedString;
                    strengthRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == strengthAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    strengthRow.Cells[2].Value = bullViewModel.StrengthValueText;

                    if (breedCode == "HO")
                    {
                        // Body depth is inserted between strength and dairy form for Holsteins
                        // only, so row order matches the breed's trait order.
                        var bodyDepthRow = customStructureGrid.Rows.Add();
                        var bodyDepthAbbreviatedString = TranslationHelper.Translate("BodyDepth");
                        bodyDepthRow.Cells[0].Value = bodyDepthAbbreviatedString;
                        bodyDepthRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == bodyDepthAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                        bodyDepthRow.Cells[2].Value = bullViewModel.BodyDepthValueText;
                    }

                    var dairyFormRow = customStructureGrid.Rows.Add();
                    var dairyFormAbbreviatedString = TranslationHelper.Translate("DairyForm");
                    dairyFormRow.Cells[0].Value = dairyFormAbbreviatedString;
                    dairyFormRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == dairyFormAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    dairyFormRow.Cells[2].Value = bullViewModel.DairyFormValueText;

                    var rumpAngleRow = customStructureGrid.Rows.Add();
                    var rumpAngleAbbreviatedString = TranslationHelper.Translate("RumpAngle");
                    rumpAngleRow.Cells[0].Value = rumpAngleAbbreviatedString;
                    rumpAngleRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rumpAngleAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    rumpAngleRow.Cells[2].Value = bullViewModel.RumpAngleValueText;

                    var thurlWidthRow = customStructureGrid.Rows.Add();
                    var thurlWidthAbbreviatedString = TranslationHelper.Translate("ThurlWidth");
                    thurlWidthRow.Cells[0].Value = thurlWidthAbbreviatedString;
                    thurlWidthRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == thurlWidthAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    thurlWidthRow.Cells[2].Value = bullViewModel.ThurlWidthValueText;

                    var rearLegSideViewRow = customStructureGrid.Rows.Add();
                    var rearLegSideViewAbbreviatedString = TranslationHelper.Translate("RearLegsSideView");
                    rearLegSideViewRow.Cells[0].Value = rearLegSideViewAbbreviatedString;
                    rearLegSideViewRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearLegSideViewAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    rearLegSideViewRow.Cells[2].Value = bullViewModel.RearLegsSideViewValueText;

                    if (breedCode == "HO")
                    {
                        // Rear legs rear view follows the side view for Holsteins only.
                        var rearLegsRearViewRow = customStructureGrid.Rows.Add();
                        var rearLegRearViewAbbreviatedString = TranslationHelper.Translate("RearLegsRearView");
                        rearLegsRearViewRow.Cells[0].Value = rearLegRearViewAbbreviatedString;
                        rearLegsRearViewRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearLegRearViewAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                        rearLegsRearViewRow.Cells[2].Value = bullViewModel.RearLegsRearViewValueText;
                    }

                    var footAngleRow = customStructureGrid.Rows.Add();
                    var footAngleAbbreviatedString = TranslationHelper.Translate("FootAngle");
                    footAngleRow.Cells[0].Value = footAngleAbbreviatedString;
                    footAngleRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == footAngleAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    footAngleRow.Cells[2].Value = bullViewModel.FootAngleValueText;

                    if (breedCode == "HO")
                    {
                        // Feet and legs score follows foot angle for Holsteins only.
                        var feetAndLegsScoreRow = customStructureGrid.Rows.Add();
                        var feetAndLegsScoreAbbreviatedString = TranslationHelper.Translate("FeetAndLegsScore");
                        feetAndLegsScoreRow.Cells[0].Value = feetAndLegsScoreAbbreviatedString;
                        feetAndLegsScoreRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == feetAndLegsScoreAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                        feetAndLegsScoreRow.Cells[2].Value = bullViewModel.FeetAndLegsScoreValueText;
                    }

                    var foreUdderAttachementRow = customStructureGrid.Rows.Add();
                    var foreUdderAttachementAbbreviatedString = TranslationHelper.Translate("ForeUdderAttachement");
                    foreUdderAttachementRow.Cells[0].Value = foreUdderAttachementAbbreviatedString;
                    foreUdderAttachementRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == foreUdderAttachementAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    foreUdderAttachementRow.Cells[2].Value = bullViewModel.ForeUdderAttachementValueText;

                    var rearUdderHeightRow = customStructureGrid.Rows.Add();
                    var rearUdderHeightAbbreviatedString = TranslationHelper.Translate("RearUdderHeight");
                    rearUdderHeightRow.Cells[0].Value = rearUdderHeightAbbreviatedString;
                    rearUdderHeightRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearUdderHeightAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    rearUdderHeightRow.Cells[2].Value = bullViewModel.RearUdderHeightValueText;

                    var rearUdderWidthRow = customStructureGrid.Rows.Add();
                    var rearUdderWidthAbbreviatedString = TranslationHelper.Translate("RearUdderWidth");
                    rearUdderWidthRow.Cells[0].Value = rearUdderWidthAbbreviatedString;
                    rearUdderWidthRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearUdderWidthAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    rearUdderWidthRow.Cells[2].Value = bullViewModel.RearUdderWidthValueText;

                    var udderCleftRow = customStructureGrid.Rows.Add();
                    var udderCleftAbbreviatedString = TranslationHelper.Translate("UdderCleft");
                    udderCleftRow.Cells[0].Value = udderCleftAbbreviatedString;
                    udderCleftRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == udderCleftAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    udderCleftRow.Cells[2].Value = bullViewModel.UdderCleftValueText;

                    var udderDepthRow = customStructureGrid.Rows.Add();
                    var udderDepthAbbreviatedString = TranslationHelper.Translate("UdderDepth");
                    udderDepthRow.Cells[0].Value = udderDepthAbbreviatedString;
                    udderDepthRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == udderDepthAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    udderDepthRow.Cells[2].Value = bullViewModel.UdderDepthValueText;

                    var frontTeatPlacementRow = customStructureGrid.Rows.Add();
                    var frontTeatPlacementAbbreviatedString = TranslationHelper.Translate("FrontTeatPlacement");
                    frontTeatPlacementRow.Cells[0].Value = frontTeatPlacementAbbreviatedString;
                    frontTeatPlacementRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == frontTeatPlacementAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    frontTeatPlacementRow.Cells[2].Value = bullViewModel.FrontTeatPlacementValueText;

                    if (breedCode == "HO")
                    {
                        // Rear teat placement sits between front teat placement and teat length
                        // for Holsteins only.
                        var rearTeatPlacementRow = customStructureGrid.Rows.Add();
                        var rearTeatPlacementAbbreviatedString = TranslationHelper.Translate("RearTeatPlacement");
                        rearTeatPlacementRow.Cells[0].Value = rearTeatPlacementAbbreviatedString;
                        rearTeatPlacementRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearTeatPlacementAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                        rearTeatPlacementRow.Cells[2].Value = bullViewModel.RearTeatPlacementValueText;
                    }

                    var teatLengthRow = customStructureGrid.Rows.Add();
                    var teatLengthAbbreviatedString = TranslationHelper.Translate("TeatLength");
                    teatLengthRow.Cells[0].Value = teatLengthAbbreviatedString;
                    teatLengthRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == teatLengthAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                    teatLengthRow.Cells[2].Value = bullViewModel.TeatLengthValueText;

                    if (breedCode == "JE")
                    {

                        // Jerseys get both rear teat views appended after teat length, side view
                        // first.
                        var rearTeatSideViewRow = customStructureGrid.Rows.Add();
                        var rearTeatSideViewAbbreviatedString = TranslationHelper.Translate("RearTeatSideView");
                        rearTeatSideViewRow.Cells[0].Value = rearTeatSideViewAbbreviatedString;
                        rearTeatSideViewRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearTeatSideViewAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                        rearTeatSideViewRow.Cells[2].Value = bullViewModel.RearTeatSideViewValueText;

                        var rearTeatRearViewRow = customStructureGrid.Rows.Add();
                        var rearTeatRearViewAbbreviatedString = TranslationHelper.Translate("RearTeatRearView");
                        rearTeatRearViewRow.Cells[0].Value = rearTeatRearViewAbbreviatedString;
                        rearTeatRearViewRow.Cells[1].Value = (bullViewModel.ChartData.FirstOrDefault(x => x.TraitName == rearTeatRearViewAbbreviatedString)?.TraitValueAsFormattedString) ?? "N/A";
                        rearTeatRearViewRow.Cells[2].Value = bullViewModel.RearTeatRearViewValueText;
                    }

                    // Style grid
                    for (int i = 0; i < customStructureGrid.Columns.Count; i++)
                    {
                        StyleSummaryGridRowsGrid(customStructureGrid, i, false, false);
                    }

                    // The table starts at x 220, one section gap below the conformation start, and
                    // its bottom becomes chartHeight.
                    chartHeight = customStructureGrid.Draw(page, new PointF(220, conformationStartingYLocation + yLocationSpacing)).Bounds.Height + conformationStartingYLocation + yLocationSpacing;
                }
                else
                {
                    // The chart is built for the height from the conformation start down to the
                    // bottom of the health grid; for Jerseys that height is then stretched to the
                    // end of the calving grid when drawn.
                    var image2 = PdfHelper.CreateConformationChart(bullViewModel, calvingDataSectionLocation - conformationStartingYLocation);
                    // Renders the conformation chart to a stream, which PdfBitmap wraps for
                    // drawing.
                    var image3 = image2.GetStream();
                    var PdfImage3 = new PdfBitmap(image3);

                    // Jerseys extend the chart to the end of the calving section
                    if (breedCode != "JE")
                    {
                        // The image spans the right column from x 220 to the client width and from
                        // the conformation start to the health grid's bottom; a start of 300 and a
                        // bottom of 520 give a 220-point tall image.
                        graphics.DrawImage(PdfImage3, 220, conformationStartingYLocation, (graphics.ClientSize.Width - 220), (calvingDataSectionLocation - conformationStartingYLocation));
                        chartHeight = calvingDataSectionLocation;
                    }
                    else
                    {
                        graphics.DrawImage(PdfImage3, 220, conformationStartingYLocation, (graphics.ClientSize.Width - 220), (calvingDataSectionEndLocation - conformationStartingYLocation));
                        // Jerseys end the conformation header placement at the calving grid's
                        // bottom instead of the health grid's.
                        chartHeight = calvingDataSectionEndLocation;
                    }
                }

                // Create conformation data grid
                var conformationDataSectionGrid = new PdfGrid();
                // Gray header for the conformation averages, placed in the right column under the
                // chart or table.
                PdfHelper.SizeAndStyleSummaryHeader(conformationDataSectionGrid, conformationTransImage, TranslationHelper.Translate("ConformationTitle"), PdfHelper.ConformationGrayBrush);

                // The header's second column is 320 points narrower than the client width, so the
                // header fits between x 220 and the right edge.
                conformationDataSectionGrid.Columns[1].Width = graphics.ClientSize.Width - 320;

                // Add column headers
                var conformationTitleHeader = conformationDataSectionGrid.Rows[0];
                // yLocationOfCurrentSection is the regular gap except for UWP Holstein pages in a
                // non-"en-US" language, which use sectionSpacing instead.
                var conformationDataSectionLocation = conformationDataSectionGrid.Draw(page, new PointF(220, chartHeight + yLocationOfCurrentSection)).Bounds.Height + chartHeight + yLocationOfCurrentSection;

                var conformationSectionDataPdfGrid = new PdfGrid();
                PdfHelper.SizeSummaryGridRowsGrid(conformationSectionDataPdfGrid, false);
                // The data grid's first column is 295 points narrower than the client width so the
                // label and value columns fit the right column.
                conformationSectionDataPdfGrid.Columns[0].Width = graphics.ClientSize.Width - 295;

                if (breedCode == "HO")
                {
                    // The TPI row appears only when IsIndustryIncluded is false; when it is true
                    // the Holstein TPI average appears in the comparison grid or chart above
                    // instead.
                    if (!IsIndustryIncluded)
                    {
                        // Add data grid
                        var averageTPIRow = conformationSectionDataPdfGrid.Rows.Add();
                        averageTPIRow.Cells[0].Value = TranslationHelper.Translate("TPI");
                        var averageTPI = listOfBreedBulls.Average(x => x.TPI);
                        averageTPIRow.Cells[1].Value = (averageTPI == null) ? "N/A" : DoublePrefaceConverter.Convert(averageTPI, 0);
                    }

                    var averagePTATRow = conformationSectionDataPdfGrid.Rows.Add();
                    var averageUdderCompositeRow = conformationSectionDataPdfGrid.Rows.Add();
                    var averageBodySizeCompositeRow = conformationSectionDataPdfGrid.Rows.Add();
                    var averageFeetAndLegCompositeRow = conformationSectionDataPdfGrid.Rows.Add();

                    // Add data row values
                    averagePTATRow.Cells[0].Value = TranslationHelper.Translate("PTAT");
                    var averagePTAT = listOfBreedBulls.Average(x => x.PredictedTransmittingAbilityType);
                    averagePTATRow.Cells[1].Value = (averagePTAT == null) ? "N/A" : DoublePrefaceConverter.Convert(averagePTAT, 2);

                    averageUdderCompositeRow.Cells[0].Value = TranslationHelper.Translate("UdderComposite");
                    var averageUdderComposite = listOfBreedBulls.Average(x => x.UdderComposite);
                    averageUdderCompositeRow.Cells[1].Value = (averageUdderComposite == null) ? "N/A" : DoublePrefaceConverter.Convert(averageUdderComposite, 2);

                    averageBodySizeCompositeRow.Cells[0].Value = TranslationHelper.Translate("BodySizeComposite");
                    var averageBodySizeComposite = listOfBreedBulls.Average(x => x.BodySizeComposite);
                    averageBodySizeCompositeRow.Cells[1].Value = (averageBodySizeComposite == null) ? "N/A" : DoublePrefaceConverter.Convert(averageBodySizeComposite, 2);

                    averageFeetAndLegCompositeRow.Cells[0].Value = TranslationHelper.Translate("FeetAndLegComposite");
                    var averageFeetAndLegComposite = listOfBreedBulls.Average(x => x.FeetAndLegComposite);
                    averageFeetAndLegCompositeRow.Cells[1].Value = (averageFeetAndLegComposite == null) ? "N/A" : DoublePrefaceConverter.Convert(averageFeetAndLegComposite, 2);
                }
                else if (breedCode == "JE")
                {
                    if (!IsIndustryIncluded)
                    {
                        // Add data grid
                        var averageJPIRow = conformationSectionDataPdfGrid.Rows.Add();
                        // Jerseys label the index row with the JPI or URPI text, matching the
                        // comparison caption, and leave it out when industry data is included.
                        averageJPIRow.Cells[0].Value = abbrevPTAColumnValue;
                        var averageJPI = listOfBreedBulls.Average(x => x.JPI);
                        averageJPIRow.Cells[1].Value = (averageJPI == null) ? "N/A" : DoublePrefaceConverter.Convert(averageJPI, 0);
                    }

                    var averagePTATRow = conformationSectionDataPdfGrid.Rows.Add();
                    var averageJerseyUdderIndexRow = conformationSectionDataPdfGrid.Rows.Add();

                    // Add data row values
                    averagePTATRow.Cells[0].Value = TranslationHelper.Translate("PTAT");
                    var averagePTAT = listOfBreedBulls.Average(x => x.PredictedTransmittingAbilityType);
                    averagePTATRow.Cells[1].Value = (averagePTAT == null) ? "N/A" : DoublePrefaceConverter.Convert(averagePTAT, 2);


                    averageJerseyUdderIndexRow.Cells[0].Value = abbrevUdderIndexColumnValue;
                    var averageUdderComposite = listOfBreedBulls.Average(x => x.JerseyUdderIndex);
                    // The Jersey udder index average is passed 1 as the converter's second
                    // argument, whereas the composite rows use 2.
                    averageJerseyUdderIndexRow.Cells[1].Value = (averageUdderComposite == null) ? "N/A" : DoublePrefaceConverter.Convert(averageUdderComposite, 1);
                }
                else if (breedCode == "GU" || breedCode == "MS" || breedCode == "BS" || breedCode == "AY")
                {
                    // Add data row values
                    var averagePTATRow = conformationSectionDataPdfGrid.Rows.Add();
                    averagePTATRow.Cells[0].Value = TranslationHelper.Translate("PTAT");
                    var averagePTAT = listOfBreedBulls.Average(x => x.PredictedTransmittingAbilityType);
                    averagePTATRow.Cells[1].Value = (averagePTAT == null) ? "N/A" : DoublePrefaceConverter.Convert(averagePTAT, 2);

                    // Only applied to guernsey, milking shorthorn, and brown swiss
                    if (breedCode == "GU" || breedCode == "MS" || breedCode == "BS")
                    {
                        // Add data grid
                        var averageUdderCompositeRow = conformationSectionDataPdfGrid.Rows.Add();
                        // Ayrshire gets only the PTAT row; Guernsey, Milking Shorthorn and Brown
                        // Swiss add udder composite and a second row whose meaning is chosen just
                        // below.
                        var averageMobilityRow = conformationSectionDataPdfGrid.Rows.Add();

                        // Add data row values
                        averageUdderCompositeRow.Cells[0].Value = TranslationHelper.Translate("UdderComposite");
                        var averageUdderComposite = listOfBreedBulls.Average(x => x.UdderComposite);
                        averageUdderCompositeRow.Cells[1].Value = (averageUdderComposite == null) ? "N/A" : DoublePrefaceConverter.Convert(averageUdderComposite, 2);

                        if (breedCode == "BS")
                        {
                            // Brown Swiss fill the second row with mobility; Guernsey and Milking
                            // Shorthorn fill it with feet and leg composite.
                            averageMobilityRow.Cells[0].Value = TranslationHelper.Translate("Mobility");
                            var averageMobility = listOfBreedBulls.Average(x => x.Mobility);
                            averageMobilityRow.Cells[1].Value = (averageMobility == null) ? "N/A" : DoublePrefaceConverter.Convert(averageMobility, 1);
                        }
                        else
                        {
                            averageMobilityRow.Cells[0].Value = TranslationHelper.Translate("FeetAndLegComposite");
                            var averageFeetAndLegComposite = listOfBreedBulls.Average(x => x.FeetAndLegComposite);
                            averageMobilityRow.Cells[1].Value = (averageFeetAndLegComposite == null) ? "N/A" : DoublePrefaceConverter.Convert(averageFeetAndLegComposite, 2);
                        }
                    }
                }

                // Styled after all rows exist, with both flags false like the other data grids.
                for (int i = 0; i < conformationSectionDataPdfGrid.Columns.Count; i++)
                {
                    StyleSummaryGridRowsGrid(conformationSectionDataPdfGrid, i, false, false);
                }

                // Bottom of the conformation averages grid in the right column.
                var contactInformationYAxistStart = conformationSectionDataPdfGrid.Draw(page, new PointF(220, conformationDataSectionLocation + 1)).Bounds.Height + conformationDataSectionLocation + 1;

                // Get user details
                var userFromBackend = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);

                // Contact information locations
                var detailLine = calvingDataSectionEndLocation + 10;
                // The contact block starts at the left edge, at fixed y positions near the page
                // bottom that do not depend on where the sections above ended.
                var detailLineX = 0;
                var editableInfoYLocation = detailLine + 15f + yLocationSpacing;
                var dataLine3X = 0f;
                // The contact text may use the full page width except on Holstein pages, where it
                // is limited to 255 points.
                if (breedCode != "HO")
                {
                    dataLine3X = pdfDocument.PageSettings.Width;
                }
                else
                {
                    dataLine3X = 255f;
                }

                // Draw user contact details if available
                if ((userFromBackend != null) && (!string.IsNullOrEmpty(userFromBackend.Name) || !string.IsNullOrEmpty(userFromBackend.OrganizationName)))
                {
                    // The inquiry heading is always at y 743 in poppins10, with the contact text
                    // in web9 from y 755.
                    graphics.DrawString(TranslationHelper.Translate("ForFutherInquiries"), poppins10, PdfBrushes.Black, new PointF(detailLineX, 743));
                    var contactInformationBuilder = new StringBuilder();
                    // Name and organization combine as "N // O" when both are set, otherwise
                    // whichever one exists; the outer check guarantees at least one is set.
                    if (!string.IsNullOrEmpty(userFromBackend.Name) && !string.IsNullOrEmpty(userFromBackend.OrganizationName))
                    {
                        contactInformationBuilder.Append($"{userFromBackend.Name} // {userFromBackend.OrganizationName}");
                    }
                    else if (string.IsNullOrEmpty(userFromBackend.Name) && !string.IsNullOrEmpty(userFromBackend.OrganizationName))
                    {
                        contactInformationBuilder.Append($"{userFromBackend.OrganizationName}");
                    }
                    else if (!string.IsNullOrEmpty(userFromBackend.Name) && string.IsNullOrEmpty(userFromBackend.OrganizationName))
                    {
                        contactInformationBuilder.Append($"{userFromBackend.Name}");
                    }

                    if (!string.IsNullOrEmpty(userFromBackend.PhoneNumber))
                    {
                        // The " // " separator is added only when the builder already holds more
                        // than one character, so phone and email are joined to what came before.
                        if (contactInformationBuilder.Length > 1)
                        {
                            contactInformationBuilder.Append($" // {userFromBackend.PhoneNumber}");
                        }
                        else
                        {
                            contactInformationBuilder.Append(userFromBackend.PhoneNumber);
                        }
                    }

                    if (!string.IsNullOrEmpty(userFromBackend.EmailAddress))
                    {
                        // The email follows the same separator rule as the phone number.
                        if (contactInformationBuilder.Length > 1)
                        {
                            contactInformationBuilder.Append($" // {userFromBackend.EmailAddress}");
                        }
                        else
                        {
                            contactInformationBuilder.Append(TranslationHelper.Translate(userFromBackend.EmailAddress));
                        }
                    }

                    // A 70-point tall box at y 755 lets long contact text wrap within the width
                    // chosen above.
                    graphics.DrawString(contactInformationBuilder.ToString(), web9, PdfBrushes.Black, new RectangleF(detailLineX, 755, dataLine3X, 70));
                    contactInformationBuilder = null;
                }
                else
                {
                    graphics.DrawString(TranslationHelper.Translate("ForFutherInquiries"), poppins10, PdfBrushes.Black, new PointF(detailLineX, 743));

                    var contactInformationNextY = detailLine + sectionSpacing + 12;
                    // Without user contact details, a generic block is drawn instead: a local
                    // contact line at 755 followed by customer service and email lines.
                    graphics.DrawString(TranslationHelper.Translate("ContactYourLocal"), web9, PdfBrushes.Black, new RectangleF(detailLineX + 10, 755, dataLine3X, 20));

                    // Default contact us
                    var customerServiceDefaultYLocation = 765;
                    // Customer service and email both start from y 765, and the email line is
                    // drawn 10 below its base, at 775.
                    var emailUsDefaultYLocation = 765;
                    graphics.DrawString(TranslationHelper.Translate("CallCustomerService"), web9, PdfBrushes.Black, new RectangleF(detailLineX + 10, customerServiceDefaultYLocation, dataLine3X, 40));

                    // Russian adds a second phone line at 775 and moves the email base there, so
                    // the email line drops to 785.
                    if (isRussian)
                    {
                        var secondPhoneNumberYLocation = customerServiceDefaultYLocation + 10;
                        graphics.DrawString(TranslationHelper.Translate("CallSecondPhoneNumber"), web9, PdfBrushes.Black, new RectangleF(detailLineX + 10, secondPhoneNumberYLocation, dataLine3X, 20));
                        emailUsDefaultYLocation = secondPhoneNumberYLocation;
                    }

                    graphics.DrawString(TranslationHelper.Translate("EmailUs"), web9, PdfBrushes.Black, new RectangleF(detailLineX + 10, (emailUsDefaultYLocation + 10), (dataLine3X), 20));
                }

                // Create and draw footer
                PdfHelper.CreateAndDrawFooterSection(graphics);

                // Clear memory
                breedCode = null;
                breedCodeNAABCode = null;
                page = null;
                graphics = null;
                abbrevPTAColumnValue = null;
                abbrevUdderIndexColumnValue = null;
                titleColor = null;
                titleAndSubtitleText = null;
                summaryDataSectionGrid = null;
                productionTitleHeader = null;
                summarySectionDataPdfGrid = null;
                lifetimeCheeseMeritAveragesRow = null;
                milkAveragesRow = null;
                fatAveragesRow = null;
                proteinAveragesRow = null;
                combinedFatAveragesRow = null;
                averageLifetimeCheeseMerit = (double?)null;
                averageMilk = (double?)null;
                averageFat = (double?)null;
                averageProtein = (double?)null;
                averageCombinedFat = (double?)null;

                healthDataSectionGrid = null;
                healthTitleHeader = null;
                healthSectionDataPdfGrid = null;
                productiveLifeAveragesRow = null;
                cowLivabilityAveragesRow = null;
                heiferLivabilityAveragesRow = null;
                somaticCellScoreAveragesRow = null;
                daughterPregnancyRateAveragesRow = null;
                cowConceptionRateAveragesRow = null;
                heiferConceptionRateAveragesRow = null;
                sireConceptionRateAveragesRow = null;
                pregCheckValueAveragesRow = null;
                pregCheckPlusValueAveragesRow = null;
                expectedFutureInbreedingAveragesRow = null;
                averageProductiveLife = (double?)null;
                averageCowLivability = (double?)null;
                averageHeiferLivability = (double?)null;
                averageSomaticCellScore = (double?)null;
                averageDaughterPregnancyRate = (double?)null;
                averageCowConceptionRate = (double?)null;
                averageHeiferConceptionRate = (double?)null;
                averageSireConceptionRate = (double?)null;
                averagePregCheckValue = (double?)null;
                averagePregCheckPlusValue = (double?)null;
                averagePregCheckPlusTwoValue = (double?)null;
                averageExpectedFutureInbreeding = (double?)null;

                calvingDataSectionGrid = null;
                calvingTitleHeader = null;
                calvingSectionDataPdfGrid = null;
                averageEarlyFirstCalvingRow = null;
                averageEarlyFirstCalving = (double?)null;

                bullModel = null;
                bullViewModel = null;

                conformationDataSectionGrid = null;
                conformationTitleHeader = null;
                conformationSectionDataPdfGrid = null;
                userFromBackend = null;
            }

            // Return the document so that it can be saved
            return pdfDocument;
        }
    }
}
