/*
 * Drives the bull detail page: on load it takes the bull from the navigation parameter, decides
 * whether the ICC tab shows and opens the highlights tab. Each later switch, from
 * TabSelectedCommand or a direct ShowTab call, builds a fresh view from CurrentBull and its breed
 * code and publishes it through SelectedTabView and SelectedTab, each raising a change
 * notification. CurrentBull must be set before any ShowTab call, because every view factory reads
 * it. GeneratePDFAsync works on the bull passed to it, not on CurrentBull.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Views.Bull;
using Skyline.Forms;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Bull
{
    /// <summary>
    /// Bull detail page: the bull handed in by the navigation, the tab shown and the action menu.
    /// Each tab is a view built for the bull's breed when the tab is chosen; the highlights tab
    /// holds the pedigree.
    /// </summary>
    public class BullViewModel : BasePageViewModel
    {
        private Models.Bull currentBull;
        private View selectedTabView;
        private string selectedTab;
        /// <summary>
        /// Starts false; OnPageLoadedAsync sets it from the breed code.
        /// </summary>
        private bool isICCTabVisible = false;
        private bool isActionMenuVisible = false;

        public BullViewModel()
        {
            // The command hands its string parameter straight to ShowTab, so tab names bound in
            // the page must match ShowTab's case labels exactly.
            TabSelectedCommand = new Command<string>(ShowTab);
        }

        public Models.Bull CurrentBull
        {
            get { return currentBull; }
            set
            {
                currentBull = value;
                OnPropertyChanged("CurrentBull");
            }
        }

        public View SelectedTabView
        {
            get { return selectedTabView; }
            set
            {
                selectedTabView = value;
                OnPropertyChanged("SelectedTabView");
            }
        }

        public string SelectedTab
        {
            get { return selectedTab; }
            set
            {
                selectedTab = value;
                OnPropertyChanged("SelectedTab");
            }
        }

        /// <summary>
        /// Only Holstein, Jersey and crossbred bulls have an ICC view.
        /// </summary>
        public bool IsICCTabVisible
        {
            get { return isICCTabVisible; }
            set
            {
                isICCTabVisible = value;
                OnPropertyChanged("IsICCTabVisible");
            }
        }

        public bool IsActionMenuVisible
        {
            get { return isActionMenuVisible; }
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged("IsActionMenuVisible");
            }
        }

        /// <summary>
        /// The parameter names the tab: Highlights, General, Production, Health, Calving,
        /// Conformation or ICC.
        /// </summary>
        public ICommand TabSelectedCommand { get; private set; }

        /// <summary>
        /// The bull comes in as the view parameter; the page opens on the highlights tab.
        /// </summary>
        public override Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            // The as-cast yields null for anything that is not a Bull, and the Breed read on the
            // next line then throws, so the parameter must be a Bull.
            CurrentBull = viewParameter as Models.Bull;
            // For example, Breed "XD" gives true and "BS" gives false; the comparison is exact and
            // case-sensitive, so "ho" also gives false.
            IsICCTabVisible = CurrentBull.Breed == "HO" || CurrentBull.Breed == "JE" || CurrentBull.Breed == "XD";
            // Sets both SelectedTabView and SelectedTab, so the page opens with the highlights
            // view built and its tab marked.
            ShowTab("Highlights");
            return base.OnPageLoadedAsync(previousPage, viewParameter);
        }

        /// <summary>
        /// No view is cached: switching back to a tab builds a new view instance rather than
        /// reusing the earlier one.
        /// </summary>
        public void ShowTab(string tab)
        {
            // A name that matches no case leaves SelectedTabView on the previous view, but
            // SelectedTab is still set to that name below.
            switch (tab)
            {
                case "Highlights":
                    // For a breed code with no highlights view the factory returns null, so
                    // SelectedTabView becomes null.
                    SelectedTabView = CreateHighlightTraitsView();
                    break;
                case "General":
                    SelectedTabView = CreateGeneralAttributesView();
                    break;
                case "Production":
                    SelectedTabView = new ProductionView(CurrentBull);
                    break;
                case "Health":
                    SelectedTabView = new HealthTraitsView(CurrentBull);
                    break;
                case "Calving":
                    SelectedTabView = new CalvingTraitsView(CurrentBull);
                    break;
                case "Conformation":
                    SelectedTabView = new ConformationView(CurrentBull);
                    break;
                case "ICC":
                    // Reached only through the ICC tab, which is shown for HO, JE and XD.
                    SelectedTabView = CreateICCView();
                    break;
            }
            SelectedTab = tab;
        }

        /// <summary>
        /// Maps the breed code to a highlights view; JE and XD share the Jersey view, and any other
        /// code, including null, returns null.
        /// </summary>
        private View CreateHighlightTraitsView()
        {
            switch (CurrentBull.Breed)
            {
                case "HO":
                    return new HolsteinHighlightTraitsView(CurrentBull);
                case "JE":
                case "XD":
                    return new JerseyHighlightTraitsView(CurrentBull);
                case "BS":
                    return new BrownSwissHighlightTraitsView(CurrentBull);
                case "AY":
                    return new AryshireHighlightTraitsView(CurrentBull);
                case "GU":
                    return new GuernseyHighlightTraitsView(CurrentBull);
                case "MS":
                    return new MilkingShorthornHighlightTraitsView(CurrentBull);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Uses the same breed mapping as the highlights factory, including null for unknown codes;
        /// only the Brown Swiss branch differs in how the view is built.
        /// </summary>
        private View CreateGeneralAttributesView()
        {
            switch (CurrentBull.Breed)
            {
                case "HO":
                    return new HolsteinGeneralAttributesView(CurrentBull);
                case "JE":
                case "XD":
                    return new JerseyGeneralAttributesView(CurrentBull);
                case "BS":
                    // The Brown Swiss view takes no bull; its view model is filled here.
                    var brownSwissView = new BrownSwissGeneralAttributesView();
                    (brownSwissView.BindingContext as BrownSwissGeneralAttributesViewModel).SetGeneralAttributes(CurrentBull);
                    return brownSwissView;
                case "AY":
                    return new AryshireGeneralAttributesView(CurrentBull);
                case "GU":
                    return new GuernseyGeneralAttributesView(CurrentBull);
                case "MS":
                    return new MilkingShorthornGeneralAttributesView(CurrentBull);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Every breed other than HO gets the Jersey ICC view, so JE and XD both land there.
        /// </summary>
        private View CreateICCView()
        {
            if (CurrentBull.Breed == "HO")
            {
                return new HolsteinICCView(CurrentBull);
            }
            return new JerseyICCView(CurrentBull);
        }

        /// <summary>
        /// Builds the bull's PDF and saves it, sharing it where the platform does.
        /// </summary>
        public async Task GeneratePDFAsync(Models.Bull bull)
        {
            // The awaits run in order, so the PDF is fully built before SavePDF receives it; an
            // exception from either call reaches the caller.
            var pdf = await PdfHelper.GeneratePDFFromBullAsync(bull);
            await PdfHelper.SavePDF(bull, pdf, true);
        }
    }
}
