/*
 * Builds a Syncfusion PDF report with one page per bull, and provides the chart, image and font
 * helpers used while drawing it. GeneratePDFFromBullAsync loads the shared static bitmaps once
 * through LoadImages, creates fonts and sets the first-column width from the selected language.
 * For each bull it adds a page and calls the section drawers in a fixed order: header, general
 * traits, pedigree, the ICC grid (HO and JE only), production, health, calving, conformation,
 * contact and footer. The section drawers share static layout state such as singleRowHeight and
 * iccGridHeightFromTop, so the order of these calls matters. MergePDFs combines finished
 * documents, and the font-stream helpers choose an embedded font resource by language.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.Style.Forms;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Brushes;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.SfChart.XForms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
        /// <summary>
        /// A standard stacked bar chart style that we apply to both ICC HO and JE charts in the report
        /// </summary>
        public static void StyleICCSummaryCharts(SfChart chart, ObservableCollection<ChartDataPoint> data, ObservableCollection<ChartDataPoint> stackData, float width, int height)
        {
            // This series draws the value bar, and the grey series below fills the rest of the
            // track. StackingBar100Series scales each category's stacked total to 100%. So with
            // data 40 and stackData 60 for a category, the coloured part fills 40% of the row.
            // With data 40 and stackData 40, it fills 50%.
            var bar = new StackingBar100Series
            { ItemsSource = data, XBindingPath = "XValue", YBindingPath = "YValue", EnableTooltip = false, ShowTrackballInfo = false, EnableAnimation = false, CornerRadius = new ChartCornerRadius(3, 0), Color = DorroraColors.Action };
            // This series is added after bar, so it stacks beyond the coloured segment in light
            // grey.
            var background = new StackingBar100Series
            { ItemsSource = stackData, XBindingPath = "XValue", YBindingPath = "YValue", EnableTooltip = false, ShowTrackballInfo = false, EnableAnimation = false, Color = Color.FromRgb(233, 233, 233) };


            // Labels sit between zero-size ticks. The intersect action is None, so overlapping
            // labels are neither hidden nor wrapped.
            chart.PrimaryAxis = new CategoryAxis
            {
                ShowMajorGridLines = false,
                LabelStyle = { Margin = 8, FontAttributes = FontAttributes.Bold, TextColor = Color.Black },
                LabelPlacement = LabelPlacement.BetweenTicks,
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 0 },
                LabelsIntersectAction = AxisLabelsIntersectAction.None,
                IsInversed = false,
                Title = { BorderWidth = 0 },
            };
            // The value axis is hidden completely, so only the bar proportions and the category
            // labels are shown.
            chart.SecondaryAxis = new NumericalAxis
            {
                IsVisible = false,
                ShowMinorGridLines = false,
                ShowMajorGridLines = false
            };

            chart.AreaBorderColor = Color.Transparent;
            chart.AreaBorderWidth = 0;
            // Series order sets the stacking order, so the coloured bar must be added before the
            // background series.
            chart.Series.Add(bar);
            chart.Series.Add(background);

            chart.WidthRequest = width;
            chart.HeightRequest = height;
            // The chart background (242) is lighter than the grey track series (233), so the
            // unfilled part of each bar stays visible against the chart area.
            chart.BackgroundColor = Color.FromRgb(242, 242, 242);
        }

        /// <summary>
        /// Builds a conformation bar chart whose width is fixed at 700 and whose height is twice
        /// the height argument. The default of 900 gives 1800.
        /// </summary>
        public static SfChart CreateConformationChart(ConformationViewModel conformVM, float height = 900)
        {
            SfChart sfChart = new SfChart();

            //Initializing Bar series.
            BarSeries baseSeries = new BarSeries
            { ItemsSource = conformVM.ChartDataValuesAndDescriptors, XBindingPath = "TraitName", YBindingPath = "TraitValue", EnableTooltip = false, ShowTrackballInfo = false, Color = DorroraColors.Action };
            // This series binds the same items and TraitValue as baseSeries, so its bars coincide
            // with them. It is transparent and only carries a second set of category labels, taken
            // from ValuePlusTraitValueText, on the opposite side.
            BarSeries labelsSeries = new BarSeries
            { ItemsSource = conformVM.ChartDataValuesAndDescriptors, XBindingPath = "ValuePlusTraitValueText", YBindingPath = "TraitValue", EnableTooltip = false, ShowTrackballInfo = false, Color = Color.Transparent };


            // CategoryAxis_LabelCreated checks for the name "LeftAxis" to decide that this axis
            // keeps the text before the comma. Renaming it would switch these labels to the
            // right-hand text.
            CategoryAxis categoryAxisFirst = new CategoryAxis
            {
                Name = "LeftAxis",
                Interval = 1,

                EdgeLabelsDrawingMode = EdgeLabelsDrawingMode.Shift,
                LabelStyle = { FontSize = 4, Margin = new Thickness(0), MaxWidth = 40, WrappedLabelAlignment = ChartAxisLabelAlignment.BaseLine },
                LabelPlacement = LabelPlacement.OnTicks,
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 1 },
                LabelsIntersectAction = AxisLabelsIntersectAction.None,
                IsInversed = true
            };
            // Both category axes share one handler, which tells them apart only by the axis name.
            categoryAxisFirst.LabelCreated += CategoryAxis_LabelCreated;

            // On iOS and Android the labels are larger than the 4-point, 40-wide defaults used on
            // other platforms. This left axis allows a 110 label width, and the right axis allows
            // 100.
            if (Device.RuntimePlatform == "iOS" || Device.RuntimePlatform == "Android")
            {
                categoryAxisFirst.LabelStyle.FontSize = 10;
                categoryAxisFirst.LabelStyle.MaxWidth = 110;
            }

            sfChart.PrimaryAxis = categoryAxisFirst;


            // This axis has no name, so the label handler keeps the text after the comma. It is
            // inversed like the left axis so its labels stay in line with the same rows.
            CategoryAxis categoryAxisSecond = new CategoryAxis
            {
                Interval = 1,
                LabelStyle = { FontSize = 4, Margin = new Thickness(1), MaxWidth = 40 },
                LabelPlacement = LabelPlacement.OnTicks,
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 1 },
                LabelsIntersectAction = AxisLabelsIntersectAction.None,
                OpposedPosition = true,
                IsInversed = true
            };
            // Shares the handler with the left axis and relies on having no "LeftAxis" name.
            categoryAxisSecond.LabelCreated += CategoryAxis_LabelCreated;
            if (Device.RuntimePlatform == "iOS" || Device.RuntimePlatform == "Android")
            {
                categoryAxisSecond.LabelStyle.FontSize = 10;
                categoryAxisSecond.LabelStyle.MaxWidth = 100;
            }

            //Initializing Numerical axis.
            NumericalAxis numericalAxisOne = new NumericalAxis
            {
                LabelStyle = { FontSize = 4 },
                OpposedPosition = true,
                Maximum = 2,
                Minimum = -2,
                Interval = 1,
                MaximumLabels = 5,
                MajorTickStyle = new ChartAxisTickStyle { TickSize = 0 },
            };
            // The value axis is fixed from -2 to 2 with interval 1, which gives five labels: -2,
            // -1, 0, 1 and 2.
            if (Device.RuntimePlatform == "iOS" || Device.RuntimePlatform == "Android")
            {
                numericalAxisOne.LabelStyle.FontSize = 9;
            }

            //Assigning the axis to the chart.
            sfChart.SecondaryAxis = numericalAxisOne;

            // Animation is turned off in both series, so the chart draws its final bars
            // immediately.
            baseSeries.EnableAnimation = false;
            labelsSeries.EnableAnimation = false;
            //Adding series to the chart

            sfChart.Series.Add(baseSeries);
            // categoryAxisSecond is never assigned as PrimaryAxis. It reaches the chart only by
            // being set as the XAxis of this second series.
            sfChart.Series.Add(labelsSeries);
            ((BarSeries)sfChart.Series[1]).XAxis = categoryAxisSecond;
            // The width is fixed whatever the height argument is, so a taller chart changes only
            // the vertical scale.
            sfChart.WidthRequest = 700;
            sfChart.HeightRequest = height * 2;
            return sfChart;
        }

        /// <summary>
        /// Splits a label of the form "left,right" at its first comma. The axis named LeftAxis gets
        /// the part before the comma, and any other axis gets the part after it. For "A,B" the left
        /// axis shows "A" and the right shows "B". For "A," the right axis shows an empty label.
        /// </summary>
        static void CategoryAxis_LabelCreated(object sender, ChartAxisLabelEventArgs e)
        {
            // On Android no label is changed, so both axes show the full text including the comma.
            if ("Android" != Device.RuntimePlatform)
            {
                var commaIndex = e.LabelContent.IndexOf(',');


                // Labels without a comma pass through unchanged on every platform.
                if (commaIndex != -1)
                {
                    var leftText = e.LabelContent.Substring(0, commaIndex);
                    var rightText = e.LabelContent.Substring(commaIndex + 1);
                    if ((sender as CategoryAxis).Name == "LeftAxis")
                    {
                        e.LabelContent = leftText;
                    }
                    else
                    {
                        e.LabelContent = rightText;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a PDF with a single bull.
        /// </summary>
        public static async Task<PdfDocument> GeneratePDFFromBullAsync(Bull bull)
        {
            // Wraps the single bull in a list, so it goes through the same page loop, 25-page
            // limit and null-on-error handling.
            return await GeneratePDFFromBullAsync(new List<Bull> { bull });
        }

        /// <summary>
        /// Load the images used on the PDF.
        /// </summary>
        static void LoadImages()
        {
            // Bitmaps are read only while ImagesLoaded is false, so repeated report generations
            // reuse them until DisposeImages clears the flag.
            if (!ImagesLoaded)
            {
                // Each block follows the same pattern. The platform IPathToBytes service returns
                // the bytes for a file name, the bytes are written to a memory stream, and a
                // PdfBitmap is built from that stream.
                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("dorrora_logo_forexport.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    logoImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("vip_forexport.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    vipLogo = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("general_trans.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    generalTransImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("icc_forexport.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    iccImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("icc_logo_white.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    iccBullDetailImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("icc_ho_graph.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    iccHOGraphImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("icc_je_graph.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    iccJEGraphImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("production_trans.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    productionImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("health_trans.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    healthTransImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("calving_trans.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    calvingTransImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("conformation_trans.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    conformationTransImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("baseline_call_black.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    baselineCallImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("baseline_email_black.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    baselineEmailImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("chmax_icon.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    chmaxIconImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("fert_icon.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    fertIconImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("pref_icon.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    prefIconImage = new PdfBitmap(stream);
                }

                using (MemoryStream stream = new MemoryStream())
                {
                    byte[] exportedBytes = DependencyService.Get<IPathToBytes>().ToBytes("sust_icon.png");

                    stream.Write(exportedBytes, 0, exportedBytes.Length);
                    sustIconImage = new PdfBitmap(stream);
                }

                // This flag is set only after all seventeen bitmaps load. If any load throws, it
                // stays false and the next call reloads every image.
                ImagesLoaded = true;
            }
        }

        /// <summary>
        /// Dispose of the images used on our PDF to save memory.
        /// </summary>
        static void DisposeImages()
        {
            // Disposes each of the seventeen bitmaps that LoadImages creates and clears the flag,
            // so the next report reloads them. It dereferences every field, so it must run only
            // after LoadImages has completed.
            logoImage.Dispose();
            vipLogo.Dispose();
            healthTransImage.Dispose();
            generalTransImage.Dispose();
            iccImage.Dispose();
            iccHOGraphImage.Dispose();
            iccJEGraphImage.Dispose();
            iccBullDetailImage.Dispose();
            productionImage.Dispose();
            calvingTransImage.Dispose();
            conformationTransImage.Dispose();
            baselineCallImage.Dispose();
            baselineEmailImage.Dispose();
            sustIconImage.Dispose();
            chmaxIconImage.Dispose();
            prefIconImage.Dispose();
            fertIconImage.Dispose();

            ImagesLoaded = false;
        }

        /// <summary>
        /// Width of the first column in the bull details grid, read by the drawing code. It is set
        /// once per report, before any page is drawn: 125 for ru-RU, cs-CZ, pt-BR and zh-CN, and
        /// 145 for every other language.
        /// </summary>
        static int firstColumnWidthBullDetails { get; set; }

        /// <summary>
        /// Generate our bull PDF.  Very important - only PDFs with 25 pages or less will generate correctly.  This is
        /// due to how the header/footer/logo work, as we draw the whole PDF at one time.
        /// </summary>
        /// <param name="bulls">List of bulls to show on PDF</param>
        public static async Task<PdfDocument> GeneratePDFFromBullAsync(IEnumerable<Bull> bulls)
        {

            try
            {
                // Awaiting here makes the method yield before any work starts, so control returns
                // to the caller first.
                await Task.Delay(1);
                LoadImages();

                //Create a PDF document.
                PdfDocument pdf = new PdfDocument();

                //This lets us customize fonts
                CreateFonts();

                //Set orientation and margin
                pdf.PageSettings.Orientation = PdfPageOrientation.Portrait;
                pdf.PageSettings.Margins.All = 15;

                //Tracks how many pages, which tells us when to stop the PDF generation.  More than 25 pages and the PDF won't generate.
                int pageCount = 0;

                //Quick fix to allow more room for longer bull names in certain languages
                if (SettingsHelper.SelectedLanguage == "ru-RU" || SettingsHelper.SelectedLanguage == "cs-CZ" || SettingsHelper.SelectedLanguage == "pt-BR" || SettingsHelper.SelectedLanguage == "zh-CN")
                {
                    firstColumnWidthBullDetails = 125;

                }
                else
                {
                    firstColumnWidthBullDetails = 145;
                }

                //Go through our PDF pages and add them!
                foreach (Bull bull in bulls)
                {
                    // The page is counted before drawing, so the 25th bull's page is completed and
                    // then the loop stops. Bulls after the 25th never get a page.
                    pageCount += 1;

                    InitializeHeightRelatedVariables();

                    //This arranges our conformation data so it can be charted.  Might as well do it now to reduce stress on doc gen
                    var viewModelHelper = new ConformationViewModel(bull);

                    //Create a new page in the PDF
                    PdfPage page = pdf.Pages.Add();

                    //This is really important - this is what we draw on!
                    PdfGraphics graphics = page.Graphics;

                    // singleRowHeight is static layout state used by the grid drawers, so it is
                    // reset to 17 at the start of every page.
                    singleRowHeight = 17;

                    //Add contents on the page
                    CreateAndDrawHeaderSection(bull, graphics);
                    CreateAndDrawGeneralTraitsGrid(bull, page);
                    CreateAndDrawPedigree(bull, page, graphics);
                    // Only HO and JE bulls get the ICC grid. Other breeds set iccGridHeightFromTop
                    // to 0, so an ICC position left by an earlier HO or JE bull does not carry
                    // over to later sections.
                    if (bull.Breed == "HO" || bull.Breed == "JE")
                    {
                        CreateAndDrawICCTraitsGrid(bull, page, graphics);
                    }
                    else
                    {
                        singleRowHeight = 17;
                        iccGridHeightFromTop = 0;
                    }
                    // The remaining sections draw onto the same page in this fixed order. The
                    // contact section is awaited before the footer is drawn.
                    CreateAndDrawProductionTraitsGrid(bull, page, graphics);
                    CreateAndDrawHealthTraitsGrid(bull, page, graphics);
                    CreateAndDrawCalvingTraitsGrid(bull, page, graphics);
                    CreateAndDrawConformationTraitsGrid(bull, page, graphics, viewModelHelper);
                    // The breed is passed on, so the contact section can vary by breed.
                    await CreateAndDrawContactSection(graphics, bull.Breed);
                    CreateAndDrawFooterSection(graphics);

                    //Stop generating the PDF after 25 pages
                    if (pageCount == 25)
                    {
                        break;
                    }


                }//foreach bull 

                await Task.Delay(1);
                // Returns the document unsaved, and the caller owns it. DisposeImages is not
                // called here, so the bitmaps stay loaded for the next report.
                return pdf;
            }
            catch (Exception e)
            {

                e.GetBaseException();

                // Any exception during image loading, font creation or drawing returns null rather
                // than a partial document, so callers must check for null.
                return null;
            }
        }

        /// <summary>
        /// Merges documents by saving each input to a memory stream and reopening it as a
        /// PdfLoadedDocument, because PdfDocument.Merge takes loaded documents as its sources. An
        /// exception at any step returns null.
        /// </summary>
        public static PdfDocument MergePDFs(IEnumerable<PdfDocument> docs, bool needsPageNumbers = false)
        {
            try
            {
                PdfDocument doc = new PdfDocument();
                List<Syncfusion.Pdf.Parsing.PdfLoadedDocument> loadedDocs = new List<Syncfusion.Pdf.Parsing.PdfLoadedDocument>();
                PdfPageLabel pageLabel = new PdfPageLabel();

                foreach (PdfDocument doc2 in docs)
                {
                    MemoryStream tempStreamDoc2 = new MemoryStream();
                    // Serializes the in-memory document so that it can be parsed back as a loaded
                    // document.
                    doc2.Save(tempStreamDoc2);
                    loadedDocs.Add(new Syncfusion.Pdf.Parsing.PdfLoadedDocument(tempStreamDoc2));
                }
                // Appends the pages of the loaded documents to doc in the order the inputs were
                // given.
                PdfDocument.Merge(doc, loadedDocs.ToArray());
                // The loaded copies are closed and disposed only after Merge has finished, because
                // Merge reads from them.
                foreach (Syncfusion.Pdf.Parsing.PdfLoadedDocument loadedDoc in loadedDocs)
                {
                    loadedDoc.Close();
                    loadedDoc.Dispose();
                }
                return doc;
            }
            catch (Exception e)
            {
                e.GetBaseException();
                return null;
            }

        }
        /// <summary>
        /// Returns an underlined font at the same size as the input. It uses the Poppins or
        /// arialuni stream from GetPoppinsFontStream when that resource exists, and Helvetica
        /// otherwise. Only the size is taken from the input font, not its face or style.
        /// </summary>
        static PdfFont MakeFontUnderlined(PdfFont font)
        {
            // GetManifestResourceStream returns null for an unknown resource name, and that null
            // case selects the Helvetica fallback below.
            Stream fontStream = GetPoppinsFontStream();
            if (fontStream != null)
            {
                return new PdfTrueTypeFont(fontStream, font.Size, PdfFontStyle.Underline);
            }
            return new PdfStandardFont(PdfFontFamily.Helvetica, font.Size, PdfFontStyle.Underline);
        }
        static Stream GetPoppinsFontStream()
        {

            // For ru-RU, zh-CN and ja-JP, all three font helpers return arialuni.ttf from this
            // assembly. This language list differs from the one used to set the first-column
            // width.
            if (SettingsHelper.SelectedLanguage == "ru-RU" || SettingsHelper.SelectedLanguage == "zh-CN" || SettingsHelper.SelectedLanguage == "ja-JP")
            {
                return Assembly.GetExecutingAssembly().GetManifestResourceStream("Dorrora.DairySireSearch.arialuni.ttf");
            }

            // The font is read from the assembly that defines DorroraColors, not from this one.
            return Assembly.GetAssembly(typeof(DorroraColors)).GetManifestResourceStream("Dorrora.Style.Forms.Fonts.Poppins-SemiBold.ttf");
        }
        /// <summary>
        /// Uses the same language rule as GetPoppinsFontStream, and returns TitilliumWeb Regular
        /// from the style assembly for other languages.
        /// </summary>
        static Stream GetTitilliumAlternateFontStream()
        {
            if (SettingsHelper.SelectedLanguage == "ru-RU" || SettingsHelper.SelectedLanguage == "zh-CN" || SettingsHelper.SelectedLanguage == "ja-JP")
            {
                return Assembly.GetExecutingAssembly().GetManifestResourceStream("Dorrora.DairySireSearch.arialuni.ttf");
            }

            return Assembly.GetAssembly(typeof(DorroraColors)).GetManifestResourceStream("Dorrora.Style.Forms.Fonts.TitilliumWeb-Regular.ttf");
        }
        /// <summary>
        /// Uses the same language rule, and returns TitilliumWeb SemiBold for other languages.
        /// </summary>
        static Stream GetTitilliumBoldAlternateFontStream()
        {
            if (SettingsHelper.SelectedLanguage == "ru-RU" || SettingsHelper.SelectedLanguage == "zh-CN" || SettingsHelper.SelectedLanguage == "ja-JP")
            {
                return Assembly.GetExecutingAssembly().GetManifestResourceStream("Dorrora.DairySireSearch.arialuni.ttf");
            }

            return Assembly.GetAssembly(typeof(DorroraColors)).GetManifestResourceStream("Dorrora.Style.Forms.Fonts.TitilliumWeb-SemiBold.ttf");
        }
        /// <summary>
        /// Returns the arialuni.ttf resource whatever language is selected.
        /// </summary>
        static Stream GetAerialUniFontStream()
        {
            return Assembly.GetExecutingAssembly().GetManifestResourceStream("Dorrora.DairySireSearch.arialuni.ttf");
        }
    }


}
