/*
 * Builds the page that shows one bull and exposes sharing and exporting of its trait data. The
 * share button asks the page's BullViewModel to produce a PDF of its current bull. Both export
 * buttons run one routine: it builds a one-sheet workbook from the export rows, relabels and
 * translates the header row, then hands the saved stream to the platform ISave service as an xlsx
 * or CSV file.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.DependencyServices;
using System;
using Xamarin.Forms;
using System.IO;
using Syncfusion.XlsIO;
using Syncfusion.Data;
using System.Linq;
using Syncfusion.OfficeChart;
using Dorrora.DairySireSearch.Models;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullView : ContentPage
    {
        public BullView()
        {
            // The navigation bar and back button are turned off before the XAML content is built.
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            this.InitializeComponent();

            // Commands are assigned after InitializeComponent because the named controls exist
            // only once it has run.
            btnShare.Command = new Command(ShareBull_Clicked);

            // Both export buttons call the same method; the flag picks xlsx (true) or
            // comma-separated text (false).
            ExportAllTraitsExcelButton.Command = new Command(() => ExportAllTraits(true));
            ExportAllTraitsCSVButton.Command = new Command(() => ExportAllTraits(false));
        }

        Models.Bull currentBull;

        protected async override void OnAppearing()
        {
            // Each time the page appears, the hamburger menu's view model rechecks for unread
            // news; the cast assumes its BindingContext is that view model type.
            await (hamburgerMenu.BindingContext as ViewModels.Controls.DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();
            base.OnAppearing();
        }

        private async void ShareBull_Clicked(object obj)
        {
            var vm = (BindingContext as BullViewModel);
            await vm.GeneratePDFAsync(vm.CurrentBull);
        }

        private async void ExportAllTraits(bool isExcel)
        {
            ExcelEngine excelEngine = new ExcelEngine();

            IApplication application = excelEngine.Excel;
            application.DefaultVersion = ExcelVersion.Excel2013;
            IWorkbook workbook = application.Workbooks.Create(1);

            IWorksheet worksheet = workbook.Worksheets[0];

            var exportBulls = await MapBullListToExportModelAsync();
            // ImportData writes the rows from cell A1, and true adds a header row from the
            // property names, which the steps below rename.
            worksheet.ImportData(exportBulls, 1, 1, true);
           
            // For unregistered Jersey bulls, the JPI and JerseyUdderIndex headers are relabelled
            // with the URPI and URUI keys; the loop below then passes these texts through
            // Translate again.
            if (currentBull.Breed == "JE" && currentBull.IsUnregistered)
            {
                var colJPI = worksheet.Rows[0].Columns.FirstOrDefault(x => x.Text == "JPI");
                var colJUI = worksheet.Rows[0].Columns.FirstOrDefault(x => x.Text == "JerseyUdderIndex");
                if (colJPI != null)
                {
                    colJPI.Text = TranslationHelper.Translate("URPI");
                }
                if (colJUI != null)
                {
                    colJUI.Text = TranslationHelper.Translate("URUI");
                }
            }
           
            // worksheet[1, column] is 1-based while Rows[0].Columns[column - 1] is 0-based, so
            // both reach the same header cell; column 1 is A1 in both.
            for (int column = 1; column <= worksheet.Columns.Count(); column++)
            {
                string columnHeaderText = worksheet[1, column].Text;
                string translatedHeaderText = TranslationHelper.Translate(columnHeaderText.Trim()).ToString();
                worksheet.Rows[0].Columns[column - 1].Text = translatedHeaderText;
            }

            MemoryStream stream = new MemoryStream();
            // Breed, country and registration number are joined without separators; each branch
            // below adds its own extension.
            var fileName = "BullDetails_" + currentBull.Breed + currentBull.Country + currentBull.RegistrationNumber ;

            if (isExcel)
            {
                workbook.SaveAs(stream);
                //Save the stream as xlsx file in device
                DependencyService.Get<ISave>().Save(fileName + ".xlsx", "application/msexcel", stream);
            }
            else
            {
                // The second argument is the separator written between values in the CSV output.
                workbook.SaveAs(stream, ",");
                //Save the stream as CSV file in device
                DependencyService.Get<ISave>().Save(fileName + ".csv", "text/csv", stream);
            }

            // Workbook and engine are released only after Save has been given the stream.
            workbook.Close();
            excelEngine.Dispose();
        }
    }
}
