/*
 * Supplies the spacing values, column width and colour brushes shared by PDF page layout, plus two
 * helpers: one styles a single column of a trait grid and the other opens an image embedded in
 * this assembly. StyleTraitGrid only walks rows that already exist, so the grid must be filled
 * before it is called.
 */
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Syncfusion.Drawing;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using Xamarin.Forms;
using System.IO;
using PdfPage = Syncfusion.Pdf.PdfPage;
using Syncfusion.SfDataGrid.XForms;
using System.Reflection;

namespace Dorrora.DairySireSearch.Helpers
{
    public static partial class PdfHelper
    {
        #region Properties

        public static int generalTraitsGridHeightFromTop = 65;
        public static int sectionSpacing = 3;
        public static int singleSpacing = 10;
        public static int doubleSpacing = 20;
        public static int tripleSpacing = 30;
        public static int imageHeight = 30;
        public static int imageWidth = 30;

        public static int firstColumnWidth = 150;

        public static bool ImagesLoaded = false;

        public static PdfSolidBrush ProductionPurple = new PdfSolidBrush(new PdfColor(68, 35, 86));
        public static PdfSolidBrush HealthBlue = new PdfSolidBrush(new PdfColor(13, 51, 89));
        public static PdfSolidBrush CalvingTeal = new PdfSolidBrush(new PdfColor(62, 178, 205));
        public static PdfSolidBrush ConformationGrayBrush = new PdfSolidBrush(new PdfColor(127, 153, 58));

        /// <summary>
        /// These hold the same two shades that StyleTraitGrid builds for its alternating row
        /// backgrounds.
        /// </summary>
        public static PdfSolidBrush TraitGray = new PdfSolidBrush(new PdfColor(233, 233, 233));
        public static PdfSolidBrush TraitLightGray = new PdfSolidBrush(new PdfColor(242, 242, 242));

        #endregion

        #region Page 1

        /// <summary>
        /// Styles column i in every existing row, so i must be a valid cell index in each row. Only
        /// column 0 gets the web8 font. Running it once per column sets each row background again
        /// each time, with the same result.
        /// </summary>
        private static void StyleTraitGrid(PdfGrid pdfGrid, int i)
        {
            for(int y = 0; y < pdfGrid.Rows.Count; y++)
            {
                PdfGridCellStyle cellStyle = new PdfGridCellStyle();
                var gridCell = pdfGrid.Rows[y].Cells[i];
                // Assigning a new style replaces any style the cell had before.
                gridCell.Style = cellStyle;
                if(i == 0)
                {
                    gridCell.Style.Font = web8;
                }
                PdfSolidBrush grayBrush = new PdfSolidBrush(new PdfColor(233, 233, 233));
                PdfSolidBrush lightGrayBrush = new PdfSolidBrush(new PdfColor(242, 242, 242));
                gridCell.Style.Borders.Left = PdfPens.Transparent;
                gridCell.Style.Borders.Right = PdfPens.Transparent;

                gridCell.Style.Borders.Top = PdfPens.White;
                gridCell.Style.Borders.Bottom = PdfPens.White;

                // Alternation is zero-based, so rows 0, 2 and 4 get the darker gray (233) and rows
                // 1 and 3 get the lighter gray (242).
                pdfGrid.Rows[y].Style.BackgroundBrush = y % 2 != 0 ? lightGrayBrush : grayBrush;
            }
        }

        #endregion

        #region Helpers

        static System.IO.Stream GetEmbeddedImage(string fileName)
        {
            // Resources are read from the assembly that contains PdfHelper, so images embedded in
            // other assemblies are not found.
            var assembly = typeof(PdfHelper).GetTypeInfo().Assembly;
            // Resource names are prefixed with the root namespace, so "sire.png" is looked up as
            // "Dorrora.DairySireSearch.sire.png". GetManifestResourceStream returns null when no
            // resource has that name.
            var stream = assembly.GetManifestResourceStream(string.Format("Dorrora.DairySireSearch.{0}", fileName));
            return stream;
        }

        #endregion
    }
}
