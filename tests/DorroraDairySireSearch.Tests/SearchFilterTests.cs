using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Dorrora.DairySireSearch.Views.App;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Filters;
using Newtonsoft.Json;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.SfNumericTextBox.XForms;
using Syncfusion.SfRotator.XForms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // On the sample bulls (Jerseys: MARIGOLD ICC 1211 A2A2, TANNER ICC 1324 A1A2): direct search by name and code from the search page, a breed and index
    // with an ICC maximum and a beta casein choice, saved, applied again after a restart, deleted.
    [Collection("Host")]
    public class SearchFilterTests
    {
        static string T(string key) => TranslationHelper.Translate(key);

        static Page Top() => AppNavigation.GetCurrentPage();

        static async Task Tap(Page page, string text)
        {
            await Host.Run(() => ((IButtonController)TestApp.Find<Button>(page, b => b.Text == T(text))).SendClicked());
            Assert.True(Host.Settle(1000, 60000));
        }

        // A range row on a filter page: the trait's name and its minimum and maximum boxes.
        static (string Name, SfNumericTextBox Min, SfNumericTextBox Max) Range(Page page, string trait)
        {
            var row = TestApp.All(page).OfType<Grid>().First(g => g.BindingContext is MinMaxFilterViewModel r && r.Filter.Name == trait);
            var boxes = TestApp.All(row).OfType<SfNumericTextBox>().ToList();
            return (TestApp.All(row).OfType<Label>().First().Text, boxes[0], boxes[1]);
        }

        static List<string> Matching(FilterOptionsViewModel options) =>
            new FilterService().FilterBullList(options.Filter, options.Bulls, false).Select(b => b.ShortName).OrderBy(n => n).ToList();

        // On the Holstein TPI list's production page, a minimum typed into the Milk row leaves the bulls at or above it.
        [Fact]
        public async Task MilkMinimumAppliedLeavesTheBullsAtOrAboveIt()
        {
            await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Yes", "ml-us", "en-US");
            await Host.Run(() => TestApp.Menu(app).BullSearchTappedCommand.Execute(null));
            Assert.True(Host.Settle(1000, 60000));
            var search = Top();
            var holstein = TestApp.Find<SfRotator>(search).ItemsSource.Cast<Breed>().Single(b => b.Code == "HO");
            await Host.Run(() => TestApp.Find<SfRotator>(search).SelectedIndex = holstein.Index);
            await Host.Run(() => TestApp.All(search).OfType<SfRotator>().Last().SelectedIndex = holstein.Traits.Single(t => t.Code == "TPI").Index);
            await Tap(search, "AddFilters");
            var optionsPage = Top();
            var bulls = ((FilterOptionsViewModel)optionsPage.BindingContext).Bulls.ToList();
            var milk = bulls.Where(b => b.Milk.HasValue).Select(b => b.Milk.Value).OrderBy(m => m).ToList();

            await Tap(optionsPage, "ProductionFilter");
            var production = Top();
            var row = Range(production, "Milk");
            Assert.Equal(("Milk", milk.First(), milk.Last()), (row.Name, (double)row.Min.Value, (double)row.Max.Value));
            double minimum = milk[milk.Count / 2];
            await Host.Run(() => row.Min.Value = minimum);
            await Host.Run(() => TestApp.Find<ContentButton>(production, b => b.Command == ((ProductionTraitsFilterViewModel)production.BindingContext).OnDoneClickedCommand).Command.Execute(null));
            Assert.True(Host.Settle(1000, 60000));
            await Tap(optionsPage, "ApplyFilters");
            var list = Assert.IsType<BullListView>(Top());
            Assert.Equal(bulls.Where(b => b.Milk >= minimum).Select(b => b.ShortName).OrderBy(n => n),
                TestApp.Find<SfDataGrid>(list).View.Records.Select(r => ((BullListDisplayModel)r.Data).ShortName).OrderBy(n => n));
            Assert.True(milk.First() < minimum);
        }

        [Fact]
        public async Task SearchFilterSaveRestartApplyDelete()
        {
            string folder = await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Yes", "ml-us", "en-US");
            await Host.Run(() => TestApp.Menu(app).BullSearchTappedCommand.Execute(null));
            Assert.True(Host.Settle(1000, 60000));
            var search = Top();

            // By name, by code: one match opens that bull. Fewer than three characters: the alert, no search.
            foreach (var (typed, key) in new[] { ("MARIGOLD", "JEUSA0003100100"), ("007JE00202", "JEUSA0003100101") })
            {
                await Host.Run(() => TestApp.Find<Entry>(search).Text = typed);
                await Tap(search, "Search");
                Assert.IsType<BullView>(Top());
                Assert.Equal(key, ((BullViewModel)Top().BindingContext).CurrentBull.BullKey);
                await Host.Run(() => AppNavigation.PopAsync());
            }
            await Host.Run(() => TestApp.Find<Entry>(search).Text = "");
            await Tap(search, "Search");
            Assert.Contains(Host.Alerts, a => a.StartsWith("ALERT: " + T("NotEnoughInfo") + " |"));
            Assert.Same(search, Top());

            // Jersey, JPI, then the filters.
            var jersey = TestApp.Find<SfRotator>(search).ItemsSource.Cast<Breed>().Single(b => b.Code == "JE");
            await Host.Run(() => TestApp.Find<SfRotator>(search).SelectedIndex = jersey.Index);
            await Host.Run(() => TestApp.All(search).OfType<SfRotator>().Last().SelectedIndex = jersey.Traits.Single(t => t.Code == "JPI").Index);
            await Tap(search, "AddFilters");
            var optionsPage = Assert.IsType<FilterOptionsView>(Top());
            var options = (FilterOptionsViewModel)optionsPage.BindingContext;
            Assert.Equal(new[] { "MARIGOLD", "TANNER" }, Matching(options));

            // Beta casein A1A2, ticked on the multiple-choice page the general filter opens.
            await Tap(optionsPage, "GeneralFilter");
            var general = Top();
            await Host.Run(() => ((IButtonController)TestApp.Find<Button>(general, b => b.CommandParameter is SelectMultipleFilterItem f && f.Name == "BetaCasein")).SendClicked());
            Assert.True(Host.Settle(1000, 60000));
            await Host.Run(() => ((SelectMultipleFilterViewModel)Top().BindingContext).Items.Single(i => i.Text == "A1A2").IsSelected = true);
            await Tap(Top(), "Done");
            await Tap(general, "Done");
            Assert.Same(optionsPage, Top());
            Assert.Equal(new[] { "TANNER" }, Matching(options));

            // ICC: a maximum of 1300 leaves none; a minimum above the maximum is held at the
            // maximum; the full maximum and a minimum of 1300 keep TANNER (1324).
            await Tap(optionsPage, "ICCFilter");
            var icc = Range(Top(), "ICC");
            var iccMaximum = icc.Max.Value;
            await Host.Run(() => icc.Max.Value = 1300d);
            Assert.Empty(Matching(options));
            await Host.Run(() => icc.Min.Value = 1450d);
            Assert.Equal((1300d, 1300d), ((double)icc.Min.Value, (double)icc.Max.Value));
            await Host.Run(() => { icc.Max.Value = iccMaximum; icc.Min.Value = 1300d; });
            await Tap(Top(), "Done");
            Assert.Equal(new[] { "TANNER" }, Matching(options));

            // A name that is empty, of 20 characters or more, or taken is refused with its message, and nothing is saved.
            foreach (var (name, message) in new[] { ("", "SavedFilterErrorNameLength"), ("A1A2 ICC 1300+", null), ("A1A2 ICC 1300+", "SavedFilterErrorAlreadyName") })
            {
                await Host.Run(() => TestApp.Find<Entry>(optionsPage).Text = name);
                await Tap(optionsPage, "SaveFilters");
                Assert.Equal(message == null ? "" : T(message), TestApp.Find<Label>(optionsPage, l => l.TextColor == Color.Red).Text);
            }
            Assert.Equal(new[] { "A1A2 ICC 1300+" }, (await AppRepository.Instance.SavedFilterRepository.GetListOfSavedFilters()).Select(f => f.SavedFilterName));

            // After a restart the saved filter, chosen on the saved filters page, brings back the same bulls.
            await TestApp.Restart(folder);
            await Host.Run(() => TestApp.Menu(Host.App).SavedFiltersTappedCommand.Execute(null));
            Assert.True(Host.Settle(1000, 60000));
            var savedPage = Top();
            var saved = (SavedFilterViewModel)savedPage.BindingContext;
            Assert.Equal(new[] { "A1A2 ICC 1300+" }, saved.SavedFilters.Select(f => f.SavedFilterName));
            var grid = TestApp.Find<SfDataGrid>(savedPage);
            await Host.Run(() => grid.Tap(1, 1));
            Assert.True(Host.Settle(1000, 60000));
            var applied = (FilterOptionsViewModel)Assert.IsType<FilterOptionsView>(Top()).BindingContext;
            Assert.Equal(new[] { "TANNER" }, Matching(applied));

            // Deleted in the saved filters page's edit mode.
            await Host.Run(() => AppNavigation.PopAsync());
            var edit = savedPage.FindByName<ContentButton>("btnEditList");
            await Host.Run(() => edit.Command.Execute(null));
            await Host.Run(() => grid.Tap(1, 1));
            Assert.True(Host.Settle(1000, 60000));
            Assert.True(saved.IsNothingInListTextDisplayed);
            Assert.Empty(await AppRepository.Instance.SavedFilterRepository.GetListOfSavedFilters());
            // Cancel ends edit mode; back stays to leave the page.
            await Host.Run(() => savedPage.FindByName<ContentButton>("btnCancelEdit").Command.Execute(null));
            Assert.True(Host.Settle());
            Assert.True(savedPage.FindByName<ContentButton>("btnBack").IsVisible);
            Assert.Empty(Host.Errors);
        }
    }
}
