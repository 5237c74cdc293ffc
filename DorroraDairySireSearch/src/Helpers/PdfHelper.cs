/*
 * Builds PDF documents with Syncfusion: a proposal cover sheet, a price list, and entry points for
 * the genetic summary and the bull list. It also holds helpers that style the summary pages'
 * header banners, two-column rows and list-versus-industry column charts. The fonts, bitmaps,
 * layout heights and export flags are static fields shared by every document the class builds.
 * Each generator must call LoadImages and CreateFonts before it draws, so that those fields are
 * filled. The export flags are set by the Generate entry points just before the builder runs, and
 * they keep their value until the next call.
 */
using Xamarin.Forms;
using Syncfusion.Pdf;
using System;
using Dorrora.DairySireSearch.Models;
using Syncfusion.SfChart.XForms;
using Syncfusion.Pdf.Graphics;
using System.IO;
using Dorrora.DairySireSearch.DependencyServices;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using Dorrora.DairySireSearch.Models.Filters;
using System.Collections.ObjectModel;
using Syncfusion.Pdf.Grid;
using Dorrora.DairySireSearch.Helpers;
using Syncfusion.SfListView.XForms;
using Dorrora.Style.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {


        #region Fonts
        //Headers & titles
        public static PdfFont poppins24;
        public static PdfFont poppins18;

        public static PdfFont poppins12; //For Trait Headers in Tables
        public static PdfFont poppins10;
        /// <summary>
        /// Used for the price list's column headers.
        /// </summary>
        public static PdfFont poppins9;

        public static PdfFont web12;
        public static PdfFont web11;
        /// <summary>
        /// Used for the cover sheet subtitle and for the price list's title, subtitle and date
        /// line.
        /// </summary>
        public static PdfFont web10;
        /// <summary>
        /// Used for every cell of the price list's averages and totals row.
        /// </summary>
        public static PdfFont webBold10;
        public static PdfFont web9;
        public static PdfFont web8;
        public static PdfFont webBold9;
        public static PdfFont webBold8;
        public static PdfFont web6; //For small text not in tables
        public static PdfFont web7; //For smalt text in tables



        public static PdfFont aerialUni10;
        public static PdfFont aerialBoldUni10;

        #endregion Fonts


        #region Image settings
        /// <summary>
        /// Public shared layout values. The cover sheet calls InitializeHeightRelatedVariables
        /// before it draws, so these are refreshed on each cover sheet export.
        /// </summary>
        public static int heightNeededForPedigree;
        public static int singleRowHeight;
        public static int heightNeededForICC;
        public static int heightNeededForGeneral;
        public static int pedigreeGridHeightFromTop;
        public static int iccGridHeightFromTop;

        public static int productionHeightFromTop;
        public static int heightNeededForProduction;

        public static int healthHeightFromTop;
        public static int heightNeededForHealth;

        public static int calvingHeightFromTop;
        public static int heightNeededForCalving;

        public static int conformationHeightFromTop;
        public static int heightNeededForConformation;
        #endregion Image settings

        #region Images
        /// <summary>
        /// Private bitmaps shared by all documents. GeneratePricingList draws logoImage only after
        /// calling LoadImages.
        /// </summary>
        private static PdfBitmap logoImage;
        private static PdfBitmap vipLogo;
        private static PdfBitmap generalTransImage;
        private static PdfBitmap iccImage;
        private static PdfBitmap iccBullDetailImage;
        private static PdfBitmap iccHOGraphImage;
        private static PdfBitmap iccJEGraphImage;
        private static PdfBitmap productionImage;
        private static PdfBitmap healthTransImage;
        private static PdfBitmap calvingTransImage;
        private static PdfBitmap conformationTransImage;
        private static PdfBitmap baselineCallImage;
        private static PdfBitmap baselineEmailImage;
        private static PdfBitmap coverSheetHolsteinImage;
        private static PdfBitmap coverSheetJerseyImage;
        private static PdfBitmap coverSheetMixedJerseyHolsteinImage;

        private static PdfBitmap sustIconImage;
        private static PdfBitmap fertIconImage;
        private static PdfBitmap chmaxIconImage;
        private static PdfBitmap prefIconImage;
        #endregion Images

        #region Export options
        //Bull list columns (BullListAsync), set for each document by GenerateBullListPDF
        public static bool IncludeCustomTraits;
        /// <summary>
        /// Like IncludeCustomTraits, this flag is static, so it keeps the last export's setting
        /// until GenerateBullListPDF runs again.
        /// </summary>
        public static bool IncludeIndustryIndexes;

        //Genetic summary averages (CreateAnimalSearchPdfStream), set for each document by GenerateSummaryPDF
        public static bool IsIndustryIncluded;
        #endregion Export options


        public static async Task<PdfDocument> GenerateProposalCoverSheet(DocumentExport document)
        {
            try
            {
                // Awaits a short delay so that all of the drawing below runs after the method has
                // returned its task.
                await Task.Delay(1);

                // Fonts and images are loaded before any drawing because the static fields they
                // fill are read below.
                LoadImages();
                CreateFonts();
                InitializeHeightRelatedVariables();
                PdfDocument pdf = new PdfDocument();
                pdf.PageSettings.Orientation = PdfPageOrientation.Portrait;
                // A 5 point margin lets the cover image run almost edge to edge.
                pdf.PageSettings.Margins.All = 5;
                var page = pdf.Pages.Add();
                PdfGraphics graphics = page.Graphics;
                // Teal brush (0, 149, 142) used for the title and subtitle text.
                PdfSolidBrush dorroraTeal = new PdfSolidBrush(new PdfColor((byte)0, (byte)149, (byte)142));
                PdfBitmap coverImage;

                using (MemoryStream memory = new MemoryStream())
                {
                    string sourceImage;
                    // Letters A to E pick cover pages one to five and F picks page seven. Any
                    // other value, including null, falls back to cover page one.
                    switch (document.CoverImage)
                    {
                        case "A":
                            sourceImage = Application.Current.Resources["CoverPageOneImageString"].ToString();
                            break;
                        case "B":
                            sourceImage = Application.Current.Resources["CoverPageTwoImageString"].ToString();
                            break;
                        case "C":
                            sourceImage = Application.Current.Resources["CoverPageThreeImageString"].ToString();
                            break;
                        case "D":
                            sourceImage = Application.Current.Resources["CoverPageFourImageString"].ToString();
                            break;
                        case "E":
                            sourceImage = Application.Current.Resources["CoverPageFiveImageString"].ToString();
                            break;
                        case "F":
                            sourceImage = Application.Current.Resources["CoverPageSevenImageString"].ToString();
                            break;
                        default:
                            sourceImage = Application.Current.Resources["CoverPageOneImageString"].ToString();
                            break;
                    }

                    // A platform service turns the resource string into image bytes. Those bytes
                    // are written to the stream, which is then read into the bitmap.
                    var bytes = DependencyService.Get<IPathToBytes>().ToBytes(sourceImage);
                    memory.Write(bytes, 0, bytes.Length);
                    coverImage = new PdfBitmap(memory);
                }
                // Keeps the image's aspect ratio at full client width. For example, a 1200 by 900
                // image gives a ratio of 0.75, so with a client width of 585 it is drawn 438.75
                // points high.
                var imageRatio = (float)coverImage.Height / (float)coverImage.Width;
                graphics.DrawImage(coverImage, new Syncfusion.Drawing.PointF(0, 0), new Syncfusion.Drawing.SizeF(graphics.ClientSize.Width, graphics.ClientSize.Width * imageRatio));

                // An empty or missing title is replaced by the translated default title, at the
                // same spot near the bottom of the page.
                if (document != null && !string.IsNullOrEmpty(document.Title))
                {
                    graphics.DrawString(document.Title, poppins24, dorroraTeal, new Syncfusion.Drawing.PointF(35, 705));
                }
                else
                {
                    graphics.DrawString(TranslationHelper.Translate("CoverSheetDefaultTitle"), poppins24, dorroraTeal, new Syncfusion.Drawing.PointF(35, 705));
                }

                // With a subtitle, the subtitle sits at y 742 and the date at 760. Without one,
                // the date moves up to 745 so that it sits just under the title.
                if (document != null && !string.IsNullOrEmpty(document.Subtitle))
                {
                    graphics.DrawString(document.Subtitle, web10, dorroraTeal, new Syncfusion.Drawing.PointF(35, 742));
                    // The "D" format writes today's date in the current culture's long date
                    // pattern.
                    graphics.DrawString(DateTime.Today.ToString("D"), poppins10, new PdfSolidBrush(new PdfColor((byte)0, (byte)0, (byte)0)), new Syncfusion.Drawing.PointF(35, 760));
                }
                else
                {
                    graphics.DrawString(DateTime.Today.ToString("D"), poppins10, new PdfSolidBrush(new PdfColor((byte)0, (byte)0, (byte)0)), new Syncfusion.Drawing.PointF(35, 745));
                }


                float XAxisForPersonalInfo = graphics.ClientSize.Width - 158.25f;
                // The website text is drawn in a 100 by 17 box that sits 30 points above the
                // bottom of the client area.
                graphics.DrawString(TranslationHelper.Translate("DorroraWebsite"), poppins10, new PdfSolidBrush(new PdfColor((byte)0, (byte)0, (byte)0)), new Syncfusion.Drawing.RectangleF(35, graphics.ClientSize.Height - 30, 100, 17));
                return pdf;
            }
            catch (Exception e)
            {
                e.GetBaseException();
                // Rethrows the original exception with its stack trace, so callers see the
                // failure.
                throw;
            }
        }

        /// <summary>
        /// Builds a one-row, three-column coloured banner: an icon, the given text in white, and a
        /// right-aligned "Averages" label. It expects a new, empty grid, because it adds three
        /// columns and one row and then styles Rows[0] by index.
        /// </summary>
        public static void SizeAndStyleSummaryHeader(PdfGrid grid, PdfBitmap image, string text, PdfSolidBrush brush)
        {
            grid.Columns.Add();
            grid.Columns.Add();
            grid.Columns.Add();

            //Style
            grid.Rows.Add();
            grid.Rows[0].Style.BackgroundBrush = brush;
            grid.Style.CellPadding = new PdfPaddings(0, 0, 0, 0);
            // Outer borders take the banner colour, while the borders between the three cells are
            // transparent, so the row reads as a single band.
            grid.Rows[0].Cells[0].Style.Borders.All = new PdfPen(brush);
            grid.Rows[0].Cells[0].Style.Borders.Right = new PdfPen(PdfBrushes.Transparent);
            grid.Rows[0].Cells[1].Style.Borders.All = new PdfPen(brush);
            grid.Rows[0].Cells[1].Style.Borders.Right = new PdfPen(PdfBrushes.Transparent);
            grid.Rows[0].Cells[1].Style.Borders.Left = new PdfPen(PdfBrushes.Transparent);
            grid.Rows[0].Cells[2].Style.Borders.All = new PdfPen(brush);
            grid.Rows[0].Cells[2].Style.Borders.Left = new PdfPen(PdfBrushes.Transparent);

            // 30 + 100 + 70 gives 200 points, the same width as the 125 + 75 columns that
            // SizeSummaryGridRowsGrid sets for the rows beneath.
            grid.Columns[0].Width = 30f;
            grid.Columns[1].Width = 100f;
            grid.Columns[2].Width = 70f;

            //Sub Details (image & white text)
            PdfGrid imageGrid = new PdfGrid();
            imageGrid.Columns.Add().Width = 30f;

            imageGrid.Rows.Add().Height = 33f;
            // PdfPaddings takes left, right, top and bottom, so this pads the icon 1.5 points
            // above and below.
            imageGrid.Rows[0].Cells[0].Style.CellPadding = new PdfPaddings(0, 0, 1.5f, 1.5f);
            imageGrid.Rows[0].Cells[0].Style.Borders.All = PdfPens.Transparent;

            //Vertical Align
            grid.BeginCellLayout += (object obj, PdfGridBeginCellLayoutEventArgs args) =>
            {
                if (args.CellIndex == 0)
                {
                    grid.Rows[0].Cells[0].Style.CellPadding = new PdfPaddings(0, 0, (grid.Rows[0].Height - 33f) / 2f, 0);
                }
            };


            imageGrid.Rows[0].Cells[0].Style.BackgroundImage = image;
            imageGrid.Rows[0].Cells[0].ImagePosition = PdfGridImagePosition.Center;

            grid.Rows[0].Cells[0].Value = imageGrid;

            //Animal name
            grid.Rows[0].Cells[1].Value = text;
            grid.Rows[0].Cells[1].Style.Font = poppins12;
            grid.Rows[0].Cells[1].Style.TextBrush = PdfBrushes.White;
            grid.Rows[0].Cells[1].Style.StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);

            //Averages
            grid.Rows[0].Cells[2].Value = TranslationHelper.Translate("Averages");
            grid.Rows[0].Cells[2].Style.StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
            grid.Rows[0].Cells[2].Style.Font = web9;
            // This cell overrides the grid-wide zero padding set above, so the label stays clear
            // of the banner's right edge.
            grid.Rows[0].Cells[2].Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
            grid.Rows[0].Cells[2].Style.TextBrush = PdfBrushes.White;
            grid.Rows[0].Cells[2].Style.Borders.Left = PdfPens.Transparent;

        }

        /// <summary>
        /// Two columns of 125 and 75 points, 200 in total, line up under the header banner.
        /// </summary>
        public static void SizeSummaryGridRowsGrid(PdfGrid grid, bool isTextWhite = false)
        {
            grid.Style.CellPadding = new PdfPaddings(5, 5, 2.5f, 2.5f);
            grid.Columns.Add();
            grid.Columns.Add();

            grid.Columns[0].Width = 125f;
            grid.Columns[1].Width = 75f;

        }

        /// <summary>
        /// Styles column i of every row: column 0 is left-aligned and any other column is
        /// right-aligned. The font is web6 on UWP and web7 elsewhere. One style object is shared by
        /// all the cells in that column.
        /// </summary>
        public static void StyleSummaryGridRowsGrid(PdfGrid pdfGrid, int i, bool startAlternatingColorGray = false, bool noGray = false)
        {
            //Left align col index 0 else right
            PdfGridCellStyle style = new PdfGridCellStyle();
            style.Borders.Left = PdfPens.Transparent;
            style.Borders.Right = PdfPens.Transparent;
            // White top and bottom borders draw thin separators between the gray rows. Side
            // borders are hidden.
            style.Borders.Top = PdfPens.White;
            style.Borders.Bottom = PdfPens.White;

            if (i == 0)
            {
                style.StringFormat = new PdfStringFormat(PdfTextAlignment.Left, PdfVerticalAlignment.Middle);
                style.Font = Device.RuntimePlatform == "UWP" ? web6 : web7;
            }
            else
            {
                style.StringFormat = new PdfStringFormat(PdfTextAlignment.Right, PdfVerticalAlignment.Middle);
                style.Font = Device.RuntimePlatform == "UWP" ? web6 : web7;
            }

            // When noGray is true, nothing is applied at all, neither the cell style nor the
            // backgrounds.
            if (!noGray)
            {
                //Set Gray
                for (int x = 0; x < pdfGrid.Rows.Count; x++)
                {
                    PdfGridCell _bullsNameCell = pdfGrid.Rows[x].Cells[i];
                    _bullsNameCell.Style = style;
                    // By default, even rows (0, 2, ...) get TraitGray and odd rows get
                    // TraitLightGray. With startAlternatingColorGray set, the order flips and row
                    // 0 is light gray. Backgrounds are set per row, so styling each column repeats
                    // the same assignment.
                    if (!startAlternatingColorGray)
                        pdfGrid.Rows[x].Style.BackgroundBrush = x % 2 != 0 ? TraitLightGray : TraitGray;
                    else
                        pdfGrid.Rows[x].Style.BackgroundBrush = x % 2 != 0 ? TraitGray : TraitLightGray;
                }
            }


        }

        /// <summary>
        /// Configures the chart as a single column series bound to the data points' XValue and
        /// YValue properties. The series colours come from a three-colour custom palette. The value
        /// axis is hidden, so the figures appear only as labels above the columns.
        /// </summary>
        public static void StyleSummaryListVsIndustryCharts(SfChart chart, ObservableCollection<ChartDataPoint> data)
        {

            ChartColorCollection customColorModel = new ChartColorCollection
            {
                DorroraColors.Action,
                Color.FromHex("71bfbd"),
                Color.FromHex("d1d3d4")
            };

            ChartColorModel color = new ChartColorModel()
            {
                Palette = ChartColorPalette.Custom,
                CustomBrushes = customColorModel
            };

            ColumnSeries series3 = new ColumnSeries()
            {
                ItemsSource = data,

                XBindingPath = "XValue",

                YBindingPath = "YValue",

            };
            // Tooltips, trackball and animation are turned off, so the chart is drawn in its final
            // state with no interaction.
            series3.EnableTooltip = false;
            series3.ShowTrackballInfo = false;
            series3.EnableAnimation = false;

            series3.DataMarker = new ChartDataMarker();
            // This custom format puts a dollar sign before the whole-number digits with no group
            // separators. For example, 1234.6 shows as "$1235", and 0 shows as a bare "$" because
            // # drops a lone zero.
            series3.DataMarker.LabelStyle.LabelFormat = "$####";
            series3.DataMarker.LabelStyle.LabelPadding = 0;
            series3.DataMarker.LabelStyle.Margin = new Thickness(0);
            series3.DataMarker.LabelStyle.BackgroundColor = Color.Transparent;
            series3.DataMarker.LabelStyle.TextColor = DorroraColors.Black;



            series3.DataMarkerPosition = DataMarkerPosition.Outer;
            series3.DataMarker.LabelStyle.LabelPosition = DataMarkerLabelPosition.Auto;

            series3.ColorModel = color;

            CategoryAxis primaryAxis = new CategoryAxis();
            primaryAxis.ShowMajorGridLines = false;
            primaryAxis.LabelStyle.Margin = new Thickness(8);
            primaryAxis.LabelPlacement = Syncfusion.SfChart.XForms.LabelPlacement.OnTicks;
            primaryAxis.MajorTickStyle.TickSize = 0;
            // Category labels that would overlap wrap onto extra rows instead of being hidden.
            primaryAxis.LabelsIntersectAction = AxisLabelsIntersectAction.MultipleRows;
            primaryAxis.IsInversed = false;
            primaryAxis.Title.BorderWidth = 0;
            chart.PrimaryAxis = primaryAxis;


            NumericalAxis yAxis = new NumericalAxis();
            yAxis.IsVisible = false;
            yAxis.ShowMinorGridLines = false;
            yAxis.ShowMajorGridLines = false;
            chart.SecondaryAxis = yAxis;

            chart.AreaBorderColor = Color.Transparent;
            chart.AreaBorderWidth = 0;
            chart.Series.Add(series3);
            chart.WidthRequest = 500;
            chart.HeightRequest = 500;
            // iOS gets a smaller 400 by 400 chart instead of 500 by 500.
            if (Device.RuntimePlatform == "iOS")
            {
                chart.HeightRequest = 400;
                chart.WidthRequest = 400;

            }
        }

        /// <summary>
        /// The genetic summary: one page of averages per breed group of the bulls.
        /// </summary>
        public static async Task<PdfDocument> GenerateSummaryPDF(IEnumerable<Bull> bulls, DocumentExport document = null, bool includeIndustryIndexes = false)
        {
            // The flag is set before the stream is built so that the builder reads the value for
            // this export.
            IsIndustryIncluded = includeIndustryIndexes;
            return await CreateAnimalSearchPdfStream(document, bulls);
        }

        /// <summary>
        /// The bull list: a grid of the bulls' traits per breed group, with their averages.
        /// </summary>
        public static async Task<PdfDocument> GenerateBullListPDF(IEnumerable<Bull> bulls, DocumentExport document = null, bool includeIndustryIndexes = false, bool includeCustomTraits = false, List<FilterItem> filters = null)
        {
            // Both flags are set before BullListAsync runs, because it reads them as static fields
            // and not as parameters.
            IncludeIndustryIndexes = includeIndustryIndexes;
            IncludeCustomTraits = includeCustomTraits;
            return await BullListAsync(bulls, filters, document);
        }

        /// <summary>
        /// The price list: one row per animal with its semen type, units, price and total, then
        /// the average (weighted by units when any animal has units) and the totals. Amounts are
        /// written in the currency's culture.
        /// </summary>
        public static async Task<PdfDocument> GeneratePricingList(IEnumerable<ProposalBullDisplayModel> animals, CountryCurrencyModel currency, DocumentExport document = null)
        {
            await Task.Delay(1);

            LoadImages();
            CreateFonts();

            var doc = new PdfDocument();
            doc.PageSettings.Orientation = PdfPageOrientation.Portrait;
            doc.PageSettings.Margins.All = 15;

            var page = doc.Pages.Add();
            var g = page.Graphics;
            // The footer is set as the document's bottom template, so it repeats on every page,
            // including pages the grid adds when it overflows.
            doc.Template.Bottom = AddFooter(doc);

            // The logo sits top right at 125.2 by 40 points. The title is on the left at the same
            // height.
            g.DrawImage(logoImage, 430, 5, 125.2f, 40f);
            g.DrawString(TranslationHelper.Translate("PriceList"), poppins24, new PdfSolidBrush(new PdfColor(0, 149, 142)), new Syncfusion.Drawing.PointF(0, 5));

            // Title // Subtitle // date, leaving out the empty parts, as on the bull list
            var titleParts = new List<string> { document?.Title, document?.Subtitle, DateTime.Today.ToString("MMMM dd, yyyy") };
            // Empty parts are dropped before joining. For example, title "Herd A" with no subtitle
            // gives "Herd A // " followed by the date. The date uses full month names from the
            // current culture.
            g.DrawString(string.Join(" // ", titleParts.Where(x => !string.IsNullOrEmpty(x))), web10, new PdfSolidBrush(new PdfColor(0, 0, 0)), new Syncfusion.Drawing.PointF(0, 37));

            // When there is no currency, the culture is null, and the ToString calls then format
            // with the current culture.
            var culture = currency?.Culture;
            var pricedAnimals = animals.ToList();
            // A missing unit count counts as zero. The Units and Totals columns appear only if at
            // least one animal has more than zero units, which gives 6 columns instead of 4.
            bool hasUnits = pricedAnimals.Any(x => x.Units.GetValueOrDefault() > default(decimal));

            var grid = new PdfGrid();
            grid.Style.CellPadding.Top = 2.5f;
            grid.Style.CellPadding.Bottom = 2.5f;
            // The header row is repeated at the top of each page when the grid paginates.
            grid.RepeatHeader = true;

            var columnNames = new List<string> { TranslationHelper.Translate("NAAB"), TranslationHelper.Translate("ShortName"), TranslationHelper.Translate("SemenType"), TranslationHelper.Translate("Price") };
            if (hasUnits)
            {
                columnNames.Add(TranslationHelper.Translate("Units"));
                columnNames.Add(TranslationHelper.Translate("Totals"));
            }

            grid.Columns.Add(columnNames.Count);
            grid.Headers.Add(1);
            PdfGridRow header = grid.Headers[0];
            for (int i = 0; i < columnNames.Count; i++)
            {
                header.Cells[i].Value = columnNames[i];
                header.Cells[i].Style.Font = poppins9;
                header.Cells[i].Style.Borders.All = PdfPens.Transparent;
            }

            foreach (var animal in pricedAnimals)
            {
                PdfGridRow row = grid.Rows.Add();
                row.Cells[0].Value = animal.NAABCode ?? "";
                row.Cells[1].Value = animal.ShortName ?? "";
                row.Cells[2].Value = animal.SemenType.GetDescription();
                // A missing price is written as zero in currency format.
                row.Cells[3].Value = animal.Price.GetValueOrDefault().ToString("C", culture);
                if (hasUnits)
                {
                    row.Cells[4].Value = animal.Units.GetValueOrDefault().ToString("N0", culture);
                    // The line total is price times units, rounded to 2 places with
                    // decimal.Round's default banker's rounding. For example, 12.50 × 30 gives
                    // 375.00, and 2.345 × 1 gives 2.34.
                    row.Cells[5].Value = decimal.Round(animal.Price.GetValueOrDefault() * animal.Units.GetValueOrDefault(), 2).ToString("C", culture);
                }

                for (int i = 0; i < columnNames.Count; i++)
                {
                    PdfGridCellStyle cellStyle = new PdfGridCellStyle();
                    // Rows.Count already includes the new row, so the 1st, 3rd and other odd rows
                    // are transparent, and the 2nd, 4th and other even rows are light gray.
                    cellStyle.BackgroundBrush = grid.Rows.Count % 2 == 1 ? PdfBrushes.Transparent : TraitLightGray;
                    cellStyle.Borders.All = PdfPens.Transparent;
                    cellStyle.Font = web9;
                    row.Cells[i].Style = cellStyle;
                }
            }

            //averages and totals
            if (pricedAnimals.Count > 0)
            {
                PdfGridRow averages = grid.Rows.Add();
                // The label spans the NAAB, short name and semen type columns, so the average
                // lines up under the Price column.
                averages.Cells[0].ColumnSpan = 3;
                averages.Cells[0].Value = TranslationHelper.Translate(hasUnits ? "WeightedAverage" : "Average");
                // Without units, this is the plain mean of prices, with a missing price counting
                // as zero. For example, 20 and 30 give 25.00.
                averages.Cells[3].Value = Math.Round(hasUnits ? pricedAnimals.WeightedAverage(x => x.Price.GetValueOrDefault(), x => x.Units.GetValueOrDefault()) : pricedAnimals.Average(x => x.Price.GetValueOrDefault()), 2).ToString("C", culture);
                if (hasUnits)
                {
                    // Sum skips null unit counts. The grand total below adds the unrounded price ×
                    // units products and rounds once, so it can differ by a cent from the sum of
                    // the rounded row totals.
                    averages.Cells[4].Value = pricedAnimals.Sum(x => x.Units).GetValueOrDefault().ToString("N0", culture);
                    averages.Cells[5].Value = decimal.Round(pricedAnimals.Sum(x => x.Price.GetValueOrDefault() * x.Units.GetValueOrDefault()), 2).ToString("C", culture);
                }
                for (int i = 0; i < columnNames.Count; i++)
                {
                    averages.Cells[i].Style.Font = webBold10;
                    averages.Cells[i].Style.Borders.All = PdfPens.Transparent;
                    // A black top rule separates the averages row from the animal rows.
                    averages.Cells[i].Style.Borders.Top = PdfPens.Black;
                }
            }

            for (int i = 0; i < grid.Columns.Count; i++)
            {
                grid.Columns[i].Format.LineAlignment = PdfVerticalAlignment.Middle;
                // Columns from Price onward, indexes 3 and up, hold numbers, so they are
                // right-aligned. All columns are vertically centred.
                if (i > 2)
                {
                    grid.Columns[i].Format.Alignment = PdfTextAlignment.Right;
                }
            }

            PdfGridLayoutFormat layoutFormat = new PdfGridLayoutFormat();
            // FitPage with Paginate lets the grid flow onto new pages instead of being clipped at
            // the page bottom.
            layoutFormat.Break = PdfLayoutBreakType.FitPage;
            layoutFormat.Layout = PdfLayoutType.Paginate;

            // The grid is drawn 60 points down, below the title and date line, across the full
            // client width.
            grid.Draw(page, 0, 60, g.ClientSize.Width, layoutFormat);

            return doc;
        }
    }
}
