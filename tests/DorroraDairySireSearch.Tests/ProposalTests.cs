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
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Dorrora.DairySireSearch.Views.Proposals;
using Skyline.Forms;
using UglyToad.PdfPig;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // Job 10: a proposal for the bulls of a favorite list: contact info, cover image and prices
    // through the view models, then CreatePDFCommand writes the proposal PDF through the host.
    [Collection("Host")]
    public class ProposalTests
    {
        static readonly List<Models.Bull> Bulls = new List<Models.Bull>
        {
            new Models.Bull { BullKey = "HOUSA71", Breed = "HO", Country = "USA", RegistrationNumber = "71", NAABCode = "7HO71", ShortName = "MAPLE", LongName = "SIRE MAPLE" },
            new Models.Bull { BullKey = "JEUSA72", Breed = "JE", Country = "USA", RegistrationNumber = "72", NAABCode = "7JE72", ShortName = "CEDAR", LongName = "SIRE CEDAR" },
        };

        static object Top() => AppNavigation.GetCurrentPage().BindingContext;

        static async Task Do(Action work)
        {
            await Host.Run(work);
            Assert.True(Host.Settle(300, 30000));
        }

        [Fact]
        public async Task ProposalOfAFavoriteListHoldsTheBullsAndTheirPricesAndContactInfoNeedsItsFields()
        {
            await TestApp.NewInstall();
            await TestApp.AcceptLicence("Later", "ml-us", "en-US");
            SettingsHelper.MobileServiceUserId = "sid:proposal";
            await Host.Run(async () =>
            {
                await AppRepository.DairySireSearchDatabase.InsertAllAsync(Bulls);
                await AppRepository.Instance.UserRepository.Save(new UserDetail { UserId = "sid:proposal", Name = "Old Name" });
            });

            // The favorite list, and its bulls as the favorites page hands them to the proposal.
            string listName = "Proposal " + Guid.NewGuid().ToString("N");
            List<Models.Bull> listBulls = null;
            await Host.Run(async () =>
            {
                await new BullListOfFavoriteListsViewModel().CreateFavoriteBullListList(listName);
                var adding = new BullListOfFavoriteListsViewModel();
                await adding.LoadData(Bulls);
                var list = adding.FavoriteBullLists.Single(l => l.SavedFavoriteBullListName == listName);
                await adding.SelectBullFavoriteList(list);
                var favorites = new BullFavoritesViewModel();
                await favorites.LoadData(list.Id);
                listBulls = await favorites.GetListOfBullsBasedOnSelectedDisplayBulls(favorites.DisplayBulls.ToList());
            });
            Assert.Equal(2, listBulls.Count);

            await Do(() => AppNavigation.PushAsync(new CreateProposalView(), new CreateProposalParameters { Bulls = listBulls, Title = listName }));
            var proposal = (CreateProposalViewModel)Top();

            // Contact info: a missing name is refused (the page stays and the profile keeps its
            // name); a filled-in one is saved to the profile when confirmed.
            await Do(() => proposal.OnContactInfoClickedCommand.Execute(null));
            var contact = (ProposalContactInfoViewModel)Top();
            Assert.Equal("Old Name", contact.Document.Name);
            contact.Document.Name = null;
            await Do(() => contact.OnConfrimContactInfoClickedCommand.Execute(null));
            Assert.Same(contact, Top());
            await Host.Run(async () => Assert.Equal("Old Name", (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId("sid:proposal")).Name));
            contact.Document.Name = " Pat Breeder ";
            await Do(() => contact.OnConfrimContactInfoClickedCommand.Execute(null));
            Assert.Same(proposal, Top());
            await Host.Run(async () => Assert.Equal("Pat Breeder", (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId("sid:proposal")).Name));

            // Cover image: the next picture, confirmed.
            await Do(() => proposal.OnCoverImageClickedCommand.Execute(null));
            var cover = (ProposalCoverImageViewModel)Top();
            await Do(() => cover.NextImageCommand.Execute(null));
            await Do(() => cover.OnConfirmCoverImageClickedCommand.Execute(null));
            Assert.Equal("B", proposal.SelectedImageName);

            // Prices for the two bulls, confirmed.
            await Do(() => proposal.OnPricingClickedCommand.Execute(null));
            var pricing = (ProposalPricingViewModel)Top();
            await Do(() =>
            {
                pricing.EvaluateAndRecalculate(Tuple.Create("Price", (object)12.5d, pricing.PricingAnimals.Single(a => a.ShortName == "MAPLE")));
                pricing.EvaluateAndRecalculate(Tuple.Create("Price", (object)30d, pricing.PricingAnimals.Single(a => a.ShortName == "CEDAR")));
                pricing.OnConfrimPricingClickedCommand.Execute(null);
            });
            Assert.Same(proposal, Top());

            proposal.IsPriceListToBeExported = true;
            // Saving the PDF pauses twice for half a second on timers, which the host does not count as work.
            await Host.Run(() => proposal.CreatePDFCommand.Execute(null));
            Assert.True(Host.Settle(1500, 60000));
            string pdf = DataFolder.Combine(TranslationHelper.Translate("Proposal") + ".pdf");
            Assert.True(File.Exists(pdf));
            string text;
            using (var document = PdfDocument.Open(pdf))
                text = string.Join("\n", document.GetPages().Select(p => p.Text));
            Assert.Contains(listName, text);
            Assert.Contains("MAPLE", text);
            Assert.Contains("CEDAR", text);
            Assert.Contains("$12.50", text);
            Assert.Contains("$30.00", text);
        }
    }
}
