using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using ClosedXML.Excel;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Views.App;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Newtonsoft.Json;
using Skyline.Forms;
using Syncfusion.Data;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfRotator.XForms;
using Syncfusion.XForms.Buttons;
using UglyToad.PdfPig;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // On the sample bulls: the Jersey JPI tile's list (MARIGOLD, TANNER) sorted by the index
    // and by price, exported with nothing picked (every bull of the tab); a name search's list with
    // two bulls picked in multi-select, exported to Excel (both exports) and to the PDF bull list,
    // or added to one favorite list.
    [Collection("Host")]
    public class BullListViewTests
    {
        static string T(string key) => TranslationHelper.Translate(key);

        static Page Top() => AppNavigation.GetCurrentPage();

        // Saving a PDF pauses twice for half a second on timers, which the host does not count as work.
        static async Task Do(Action work, int quietMs = 500)
        {
            await Host.Run(work);
            Assert.True(Host.Settle(quietMs, 60000));
        }

        static Task Click(Page page, string text) => Do(() => ((IButtonController)TestApp.Find<Button>(page, b => b.Text == T(text))).SendClicked(), text == "BullList" || text == "GeneticSummary" ? 1500 : 500);

        static List<string> Names(SfDataGrid grid) => grid.View.Records.Select(r => ((BullListDisplayModel)r.Data).ShortName).ToList();

        static string Cells(string file)
        {
            using (var book = new XLWorkbook(file))
                return string.Join(" ", book.Worksheet(1).CellsUsed().Select(c => c.GetString()));
        }

        static string PdfText(string file)
        {
            using (var pdf = PdfDocument.Open(file))
                return string.Join(" ", pdf.GetPages().Select(p => p.Text));
        }

        // Past the licence and the bull download, the menu's bull search over the sample bulls.
        static async Task<Page> OpenSearch()
        {
            var app = await TestApp.AcceptLicence("Yes", "ml-us", "en-US");
            await Do(() => TestApp.Menu(app).BullSearchTappedCommand.Execute(null));
            return Top();
        }

        [Fact]
        public async Task BreedListSortsByIndexAndPriceAndExportsEveryBullWhenNoneIsPicked()
        {
            string folder = await TestApp.NewInstall();
            var search = await OpenSearch();
            var jersey = TestApp.Find<SfRotator>(search).ItemsSource.Cast<Breed>().Single(b => b.Code == "JE");
            await Do(() => TestApp.Find<SfRotator>(search).SelectedIndex = jersey.Index);
            await Do(() => TestApp.All(search).OfType<SfRotator>().Last().SelectedIndex = jersey.Traits.Single(t => t.Code == "JPI").Index);
            await Click(search, "Go");
            var page = Assert.IsType<BullListView>(Top());
            var vm = (BullListViewModel)page.BindingContext;
            var grid = TestApp.Find<SfDataGrid>(page);
            Assert.Equal(new[] { "ShortName", "IndexValue" }, grid.Columns.Select(c => c.MappingName));

            // JPI (the index column) high to low: MARIGOLD 238, TANNER 191; the index filter takes the sort.
            await Do(() => grid.SortColumnDescriptions.Add(new SortColumnDescription { ColumnName = "IndexValue", SortDirection = ListSortDirection.Descending }));
            Assert.Equal(new[] { "MARIGOLD", "TANNER" }, Names(grid));
            // The bull column's cell (the page's LoadDataTemplate): name, NAAB code, breed-country-registration.
            string[] cell = null;
            await Host.Run(() =>
            {
                var view = ((ViewCell)((GridTemplateColumn)grid.Columns[0]).CellTemplate.CreateContent()).View;
                view.BindingContext = grid.View.Records[0].Data;
                cell = TestApp.All(view).OfType<Label>().Select(l => l.Text).ToArray();
            });
            Assert.Equal(new[] { "MARIGOLD", "007JE00201", "JEUSA0003100100" }, cell);
            var index = vm.GetFilterItems().Single(f => f.Name == "Index");
            Assert.True(index.SortField);
            Assert.False(index.SortAscending);

            // Price low to high, through the page's price comparer: TANNER $24, MARIGOLD $51.
            await Do(() =>
            {
                grid.SortColumnDescriptions.Clear();
                grid.SortColumnDescriptions.Add(new SortColumnDescription { ColumnName = "FormattedRetailPrice", SortDirection = ListSortDirection.Ascending });
            });
            Assert.Equal(new[] { "TANNER", "MARIGOLD" }, Names(grid));

            // Nothing picked: the Excel export writes the grid as it stands (both bulls, in its
            // order) and the PDF bull list takes every bull of the tab; no alert.
            int alerts = Host.Alerts.Count;
            await Click(page, "ExportSelectedExcel");
            string cells = Cells(Path.Combine(folder, "BullExportData_FilteredTraits.xlsx"));
            Assert.True(cells.IndexOf("TANNER") >= 0 && cells.IndexOf("TANNER") < cells.IndexOf("MARIGOLD"), cells);
            await Click(page, "BullList");
            string text = PdfText(Path.Combine(folder, T("BullList") + ".pdf"));
            Assert.Contains("MARIGOLD", text);
            Assert.Contains("TANNER", text);
            Assert.Equal(alerts, Host.Alerts.Count);
            Assert.Empty(Host.Errors);
        }

        [Fact]
        public async Task TwoBullsPickedInMultiSelectAreExactlyTheBullsOfTheExcelAndPdfExports()
        {
            string folder = await TestApp.NewInstall();
            var search = await OpenSearch();

            // A name search matching every sample bull (their long names start DEMO) ends in the list too.
            await Do(() => TestApp.Find<Entry>(search).Text = "DEMO");
            await Click(search, "Search");
            var page = Assert.IsType<BullListView>(Top());
            var grid = TestApp.Find<SfDataGrid>(page);
            var shown = Names(grid);
            var picked = new[] { "RIDGELINE", "TANNER" };
            Assert.Subset(new HashSet<string>(shown), new HashSet<string>(picked));

            // A long press starts multi-select; taps then pick rows instead of opening the bull.
            async Task Pick()
            {
                await Do(() => grid.LongPress(1, 0));
                await Do(() => { foreach (var name in picked) grid.Tap(Names(grid).IndexOf(name) + 1, 0); });
                Assert.Equal(picked, grid.SelectedItems.Cast<BullListDisplayModel>().Select(b => b.ShortName));
            }
            void HoldsExactlyThePicked(string content)
            {
                foreach (var name in shown)
                    Assert.True(content.Contains(name) == picked.Contains(name), name + " in: " + content);
            }

            await Pick();
            await Click(page, "ExportSelectedExcel");
            HoldsExactlyThePicked(Cells(Path.Combine(folder, "BullExportData_FilteredTraits.xlsx")));
            Assert.Equal(shown, Names(grid));
            Assert.Empty(grid.SelectedItems);

            await Pick();
            await Click(page, "ExportAllExcel");
            HoldsExactlyThePicked(Cells(Path.Combine(folder, "BullExportData_AllTraits.xlsx")));

            await Pick();
            await Click(page, "BullList");
            string list = PdfText(Path.Combine(folder, T("BullList") + ".pdf"));
            HoldsExactlyThePicked(list);
            // A Holstein and a Jersey: one table for each breed, each with its Averages row, and a genetic summary page for each.
            Assert.Equal(2, list.Split(T("Averages")).Length - 1);
            await Pick();
            await Click(page, "GeneticSummary");
            using (var summary = PdfDocument.Open(Path.Combine(folder, T("GeneticSummary") + ".pdf")))
                Assert.Equal(2, summary.NumberOfPages);
            Assert.IsType<BullListView>(Top());
            Assert.Empty(Host.Errors);
        }
        [Fact]
        public async Task BullsPickedInTheListAndAddedToOneFavoriteListLeaveTheOtherListsAsTheyWere()
        {
            await TestApp.NewInstall();
            var search = await OpenSearch();
            var favorites = AppRepository.Instance.SavedFavoriteBullListRepository;
            string a = "A " + Guid.NewGuid().ToString("N"), b = "B " + Guid.NewGuid().ToString("N");
            await Host.Run(async () =>
            {
                await favorites.CreateNewList(a);
                await favorites.CreateNewList(b);
            });
            var lists = await favorites.GetListOfFavoriteBullLists();
            string idA = lists.Single(l => l.SavedFavoriteBullListName == a).Id, idB = lists.Single(l => l.SavedFavoriteBullListName == b).Id;
            await favorites.AddBullsToFavoritesListById(new List<Models.Bull> { await AppRepository.Instance.BullRepository.GetBullByBullKey("HOUSA0003100000") }, idA);

            // STERLING (already in list A) and TANNER picked in the list, added to list B only: ticked, Done.
            await Do(() => TestApp.Find<Entry>(search).Text = "DEMO");
            await Click(search, "Search");
            var grid = TestApp.Find<SfDataGrid>(Top());
            await Do(() => grid.LongPress(1, 0));
            await Do(() => { foreach (var name in new[] { "STERLING", "TANNER" }) grid.Tap(Names(grid).IndexOf(name) + 1, 0); });
            await Click(Top(), "FavoritesAdd");
            var picker = Assert.IsType<BullListOfFavoriteListsView>(Top());
            var listGrid = TestApp.Find<SfDataGrid>(picker);
            await Do(() =>
            {
                var cell = ((ViewCell)((GridTemplateColumn)listGrid.Columns.Single(c => c.MappingName == "IsSelected")).CellTemplate.CreateContent()).View;
                cell.BindingContext = listGrid.View.Records.Select(r => r.Data).Cast<SavedFavoriteBullList>().Single(l => l.Id == idB);
                TestApp.All(cell).OfType<SfCheckBox>().Single().IsChecked = true;
            });
            await Do(() => picker.FindByName<ContentButton>("btnDone").Command.Execute(null), 1000);

            Assert.Equal(new[] { "HOUSA0003100000" }, (await favorites.GetFavoriteBullsForDisplayById(idA)).Select(x => x.BullKey));
            Assert.Equal(new[] { "HOUSA0003100000", "JEUSA0003100101" }, (await favorites.GetFavoriteBullsForDisplayById(idB)).Select(x => x.BullKey).OrderBy(k => k));
            Assert.Empty(Host.Errors);
        }
    }
}
