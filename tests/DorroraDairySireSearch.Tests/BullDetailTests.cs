/*
 * Drives the running app as a user would: a fresh install with the licence accepted, three bulls
 * written straight into the database, and each bull opened through the start page's search. Each
 * tab is then switched on through the bull view model, and the values its view model formats are
 * checked against the fixtures below. The pedigree part runs after the Holstein tabs, because it
 * taps from that bull's highlights view model. The Host collection keeps this class from running
 * at the same time as other classes that drive the same host and its global navigation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.App;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Controls;
using Skyline.Forms;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // A bull opened from the start page shows every tab of BullView for its breed; a pedigree
    // tap opens the ancestor when it is in the data, and otherwise shows the not-found alert.
    [Collection("Host")]
    public class BullDetailTests
    {
        /// <summary>
        /// Its sire fields match Sire(), which is inserted with it, so the sire tap finds a bull.
        /// Its maternal grandsire (registration 99) is meant to match no stored bull, as the MGS
        /// assertions expect.
        /// </summary>
        static Bull Holstein() => new Bull
        {
            BullKey = "HOUSA1", NAABCode = "7HO1", Breed = "HO", Country = "USA", RegistrationNumber = "1", ShortName = "ALPHA", IsDorrora = false,
            Milk = 1234, Fat = 55, FatPercent = 0.06, SomaticCellScore = 2.8, SireCalvingEase = 2.35, DaughterStillbirth = 6.1,
            UdderDepth = 0.8, TPI = 2900, BirthDate = "2020-01-02", ICC = 900, ProductionEfficiency = 300, Health = 200, FertilityAndFitness = 100,
            SireBreed = "HO", SireCountry = "USA", SireRegistrationNumber = "2", SireShortName = "SIRE",
            DamBreed = "HO", DamCountry = "USA", DamRegistrationNumber = "3", DamName = "DAM",
            MGSBreed = "HO", MGSCountry = "USA", MGSRegistrationNumber = "99", MGSShortName = "GONE"
        };

        /// <summary>
        /// Only identity fields are set, so the sire's page can open from the pedigree tap.
        /// </summary>
        static Bull Sire() => new Bull { BullKey = "HOUSA2", NAABCode = "7HO2", Breed = "HO", Country = "USA", RegistrationNumber = "2", ShortName = "SIRE", IsDorrora = false };

        /// <summary>
        /// BBR 96 is expected as "96%" and CheeseMaximizer 50 as "+50" on the Jersey tabs.
        /// </summary>
        static Bull Jersey() => new Bull
        {
            BullKey = "JEUSA5", NAABCode = "7JE5", Breed = "JE", Country = "USA", RegistrationNumber = "5", ShortName = "JAY", IsDorrora = false,
            Milk = 800, BBR = 96, ICC = 400, CheeseMaximizer = 50, Sustainability = 30, Fertility = 20
        };

        /// <summary>
        /// Expected labels go through the same translation as the app, so they follow the language
        /// chosen at licence time.
        /// </summary>
        static string T(string key) => TranslationHelper.Translate(key);

        /// <summary>
        /// Single fails the test if the translated trait label appears in no row or in more than
        /// one.
        /// </summary>
        static string Value(IEnumerable<BullDetailTraitDisplayModel> rows, string key) => rows.Single(r => r.Trait == T(key)).Value;

        // As a user: the start page's bull search, the name typed in the direct search box, Search.
        static async Task<BullViewModel> OpenFromStartPage(Application app, string name)
        {
            // Returning to the root first lets a second call start from the start page even while
            // a bull page from earlier is on top.
            await Host.Run(() => AppNavigation.PopToRootAsync());
            var start = Assert.IsType<StartView>(Host.VisiblePages(app).Last());
            var bullSearch = TestApp.Find<ContentButton>(start, b => TestApp.All(b).OfType<Label>().Any(l => l.Text == T("BullSearch")));
            await Host.Run(() => bullSearch.Command.Execute(bullSearch.CommandParameter));
            Assert.True(Host.Settle(300, 30000));
            var search = Assert.IsType<BullSearchView>(Top());
            await Host.Run(() => TestApp.Find<Entry>(search).Text = name);
            // The tap goes through IButtonController.SendClicked, so the button's own click
            // handling runs as it would for a real tap.
            await Host.Run(() => ((IButtonController)TestApp.Find<Button>(search, b => b.Text == T("Search"))).SendClicked());
            Assert.True(Host.Settle(300, 30000));
            // The cast fails the test unless the search opened BullView directly for the typed
            // name.
            return (BullViewModel)Assert.IsType<BullView>(Top()).BindingContext;
        }

        static Page Top() => AppNavigation.GetCurrentPage();

        [Fact]
        public async Task BullViewShowsEveryTabForTwoBreedsAndPedigreeTapsOpenTheSireOrAlert()
        {
            // A first start: the licence accepted, the bulls downloaded, then these bulls stored beside them as a download leaves them.
            await TestApp.NewInstall();
            var app = await TestApp.AcceptLicence("Yes", "ml-us", "en-US");
            // The sqlite-net "OR REPLACE" clause replaces any row that already has the same
            // primary key instead of failing the insert.
            await Host.Run(async () => await AppRepository.DairySireSearchDatabase.InsertAllAsync(new[] { Holstein(), Sire(), Jersey() }, "OR REPLACE"));
            // Switches the tab, waits for the view to settle, and returns the new tab view's
            // binding context for the caller to cast to that tab's view model.
            async Task<object> Tab(BullViewModel vm, string tab)
            {
                await Host.Run(() => vm.ShowTab(tab));
                Assert.True(Host.Settle(100, 10000));
                return vm.SelectedTabView.BindingContext;
            }

            // A freshly opened bull shows its highlights tab first, so no Tab call is needed for
            // it.
            var holstein = await OpenFromStartPage(app, "ALPHA");
            var highlights = (HolsteinHighlightTraitsViewModel)holstein.SelectedTabView.BindingContext;
            Assert.Equal(2900, highlights.TPI);
            Assert.Equal("+1234", Value(highlights.Traits, "Milk"));
            Assert.Equal("2020-01-02", ((HolsteinGeneralAttributesViewModel)await Tab(holstein, "General")).DateOfBirth);
            var production = (ProductionViewModel)await Tab(holstein, "Production");
            // The Fat row carries the FatPercent of 0.06 as its second value.
            Assert.Equal("0.06%", production.ProductionTraits.Single(r => r.Trait == T("Fat")).ValueSecond);
            var health = (HealthTraitsViewModel)await Tab(holstein, "Health");
            Assert.Equal("2.80", Value(health.HealthTraits, "SomaticCellScore"));
            // A Holstein has the CDCB functional traits too.
            Assert.Contains(health.HealthCDCBTraits, r => r.Trait == T("Mastitis"));
            var calving = ((CalvingTraitsViewModel)await Tab(holstein, "Calving")).CalvingTraits;
            // SireCalvingEase 2.35 is expected rounded to one decimal ("2.4%"), and
            // DaughterStillbirth 6.1 keeps its one decimal.
            Assert.Equal("2.4%", Value(calving, "SireCalvingEase"));
            Assert.Equal("6.1%", Value(calving, "DaughterStillbirth"));
            var udderDepth = ((ConformationViewModel)await Tab(holstein, "Conformation")).ChartData.Single(c => c.TraitName == T("UdderDepth"));
            // The formatted value and its descriptive label are compared together: 0.8 is expected
            // as "0.80" with the Shallow label.
            Assert.Equal(("0.80", T("Shallow")), (udderDepth.TraitValueAsFormattedString, udderDepth.TraitValueText));
            var icc = (HolsteinICCViewModel)await Tab(holstein, "ICC");
            Assert.Equal(900, icc.ICC);
            Assert.Equal("+300", Value(icc.ICCTraits, "ProductionEfficiency"));
            // The expected 0.5 is ProductionEfficiency 300 out of 300 + 200 + 100, the three
            // sub-index values given in the fixture.
            Assert.Equal(0.5, icc.PieChartData.Single(p => p.TraitName == "PREF").TraitPercentage);

            // The sire is in the data: its tap opens it. The maternal grandsire is not: the tap
            // shows the not-found alert and the sire's page stays on top.
            var pedigree = (BullPedigreeViewModel)highlights.Pedigree.BindingContext;
            // The sire icon shows because the sire is stored; the grandsire icon is hidden because
            // registration 99 is not.
            Assert.True(pedigree.IsSireIconVisible);
            Assert.False(pedigree.IsMGSIconVisible);
            await Host.Run(() => pedigree.SireTapCommand.Execute(null));
            Assert.True(Host.Settle(300, 30000));
            Assert.Equal("HOUSA2", ((BullViewModel)Top().BindingContext).CurrentBull.BullKey);
            await Host.Run(() => pedigree.MGSTapCommand.Execute(null));
            Assert.True(Host.Settle(300, 30000));
            // Alerts are recorded as "ALERT: title | …" strings, so only the prefix with the
            // translated title is matched.
            Assert.Contains(Host.Alerts, a => a.StartsWith("ALERT: " + T("BullNotFound") + " |"));
            Assert.Equal("HOUSA2", ((BullViewModel)Top().BindingContext).CurrentBull.BullKey);

            // OpenFromStartPage returns to the root first, so the Jersey opens from the start
            // page, not from the sire's page.
            var jersey = await OpenFromStartPage(app, "JAY");
            Assert.Equal("+800", Value(((JerseyHighlightTraitsViewModel)jersey.SelectedTabView.BindingContext).Traits, "Milk"));
            Assert.Equal("96%", ((JerseyGeneralAttributesViewModel)await Tab(jersey, "General")).BBR);
            Assert.Equal("+50", Value(((JerseyICCViewModel)await Tab(jersey, "ICC")).ICCTraits, "CheeseMaximizer"));
            // Any error the host recorded during the whole run fails the test here.
            Assert.Empty(Host.Errors);
        }
    }
}
