using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using AppHost;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Dorrora.DairySireSearch.Views.Controls;
using Skyline.Forms;
using UglyToad.PdfPig;
using Xamarin.Forms;
using Xunit;

namespace Dorrora.DairySireSearch.Tests
{
    // A proposal for the bulls of a favorite list, opened from the list's action menu by a signed-in distributor:
    // contact info, cover image and prices through the view models, then CreatePDFCommand writes the proposal PDF through the host.
    [Collection("Host")]
    public class ProposalTests
    {
        static object Top() => AppNavigation.GetCurrentPage().BindingContext;

        static async Task Do(Action work)
        {
            await Host.Run(work);
            Assert.True(Host.Settle(300, 30000));
        }

        [Fact]
        public async Task ProposalOfAFavoriteListHoldsTheBullsAndTheirPrices()
        {
            await TestApp.NewInstall();
            var menu = TestApp.Menu(await TestApp.AcceptLicence("Yes", "ml-us", "en-US"));
            // Signed in as the backend stand-in's sample distributor, to whom proposals are open.
            await TestApp.SignIn(menu, login => login.OnSigninFacebookClickedCommand, "rep@distributor.example");

            // A favorite list with two of the sample bulls (STERLING, TANNER), filled as the bull list's "add to favorites" fills it.
            string listName = "Proposal " + Guid.NewGuid().ToString("N");
            await Host.Run(async () =>
            {
                var bulls = AppRepository.Instance.BullRepository;
                await new BullListOfFavoriteListsViewModel().CreateFavoriteBullListList(listName);
                var adding = new BullListOfFavoriteListsViewModel();
                await adding.LoadData(new List<Models.Bull> { await bulls.GetBullByBullKey("HOUSA0003100000"), await bulls.GetBullByBullKey("JEUSA0003100101") });
                await adding.SelectBullFavoriteList(adding.FavoriteBullLists.Single(l => l.SavedFavoriteBullListName == listName));
            });

            // The list opened from the menu's favorites: its action menu's Create proposal.
            var favorites = await TestApp.OpenFavoriteListActions(menu, listName);
            await Do(() => favorites.FindByName<ContentButton>("btnCreateProposal").Command.Execute(null));
            var proposal = (CreateProposalViewModel)Top();

            // Contact info: the name typed is trimmed and saved to the user's profile when confirmed.
            await Do(() => proposal.OnContactInfoClickedCommand.Execute(null));
            var contact = (ProposalContactInfoViewModel)Top();
            contact.Document.Name = " Pat Breeder ";
            await Do(() => contact.OnConfrimContactInfoClickedCommand.Execute(null));
            Assert.Same(proposal, Top());
            await Host.Run(async () => Assert.Equal("Pat Breeder", (await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId)).Name));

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
                pricing.EvaluateAndRecalculate(Tuple.Create("Price", (object)12.5d, pricing.PricingAnimals.Single(a => a.ShortName == "STERLING")));
                pricing.EvaluateAndRecalculate(Tuple.Create("Price", (object)30d, pricing.PricingAnimals.Single(a => a.ShortName == "TANNER")));
                pricing.OnConfrimPricingClickedCommand.Execute(null);
            });
            Assert.Same(proposal, Top());
            // Opened again, the page lists the saved prices with their average.
            await Do(() => proposal.OnPricingClickedCommand.Execute(null));
            Assert.Equal("$21.25", ((ProposalPricingViewModel)Top()).Average);
            await Do(() => ((ProposalPricingViewModel)Top()).OnConfrimPricingClickedCommand.Execute(null));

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
            Assert.Contains("STERLING", text);
            Assert.Contains("TANNER", text);
            Assert.Contains("$12.50", text);
            Assert.Contains("$30.00", text);
        }
    }
}
