/*
 * Builds a proposal PDF for a chosen set of bulls. OnPageLoadedAsync takes the bulls, filters and
 * title, and uses them to decide which export options the page offers. The pricing, cover image
 * and contact info pages all receive the same DocumentExport instance, and OnPageReturned reads
 * back what they chose. CreatePDF turns each chosen section into its own PdfDocument through
 * PdfHelper, merges the sections in a fixed order and saves the result. selectedBulls and filters
 * are set only in OnPageLoadedAsync, so that call has to happen before CreatePDF or the pricing
 * command use them.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Models.Filters;
using Dorrora.DairySireSearch.Views.Proposals;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using Syncfusion.Pdf;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Proposals
{
    public class CreateProposalViewModel : BasePageViewModel
    {
        /// <summary>
        /// This is the same list object that arrived in the parameter, not a copy. It is handed to
        /// the pricing page and to every PDF generator, so price zeroing on load reaches all of
        /// them.
        /// </summary>
        private List<Models.Bull> selectedBulls;
        /// <summary>
        /// Public field shared by reference with the pricing, cover image and contact info pages,
        /// so their edits show up here without copying. OnPageReturned reads CoverImage and
        /// IsCoverSheetIncluded from it, and CreatePDF reads CurrencyCode from it.
        /// </summary>
        public DocumentExport Document;
        /// <summary>
        /// May be null when the parameter carried none. Null keeps the custom traits option hidden,
        /// and it is still passed on unchanged to GenerateBullListPDF.
        /// </summary>
        private List<FilterItem> filters;

        private string title;
        private string subtitle;
        /// <summary>
        /// The label shown while no cover image is chosen. The same translated text is restored
        /// whenever the image is cleared.
        /// </summary>
        private string selectedImageName = TranslationHelper.Translate("NoSelection");

        /// <summary>
        /// Each flag backs a bindable property below. The export flags all start false, so
        /// CreatePDF shows the "nothing selected" alert until the user turns on at least one
        /// section.
        /// </summary>
        private bool isRemoveCoverPageButtonVisible = false;
        private bool isCustomTraitsOptionVisible = false;
        private bool isActionMenuVisible = false;
        private bool isGeneticSummaryToBeExported = false;
        private bool isBullListToBeExported = false;
        private bool isBullListEnabled = false;
        private bool isBullDetailsVisible = false;
        private bool isBullDetailsToBeExported = false;
        private bool includeIndustryIndexes = false;
        private bool includeCustomTraits = false;
        private bool isPriceListToBeExported = false;

        public CreateProposalViewModel()
        {
            // Each handler is called with null, so any command parameter from the view is ignored.
            OnBackClickedCommand = new Command(selectedItem => OnBackClicked(null));
            OnPricingClickedCommand = new Command(selectedItem => OnPricingClicked(null));
            OnContactInfoClickedCommand = new Command(selectedItem => OnContactInfoClicked(null));
            OnCoverImageClickedCommand = new Command(selectedItem => OnCoverImageClicked(null));
            RemoveCoverPageClickedCommand = new Command(selectedItem => OnRemoveCoverPageClicked(null));
            // CreatePDF takes no parameter and catches its own failures, because as an async void
            // method its exceptions could not be awaited by the caller.
            CreatePDFCommand = new Command(CreatePDF);
            // Document must exist before Title or Subtitle is set, because their setters write
            // through to it.
            Document = new DocumentExport();
            // Starts as an empty list. Nothing in this class adds entries to it.
            Document.Bulls = new List<DocumentExportBull>();
        }

        public override async System.Threading.Tasks.Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            // The base class handles the page first, and this override then reads the proposal
            // parameter.
            await base.OnPageLoadedAsync(previousPage, viewParameter);
            // With any other parameter type nothing below runs, so selectedBulls stays null and
            // later PDF generation would fail into CreatePDF's catch.
            if (viewParameter is CreateProposalParameters)
            {
                CreateProposalParameters parameter = viewParameter as CreateProposalParameters;
                selectedBulls = parameter.Bulls;
                filters = parameter.Filters;

                // Only employees may email retail prices
                if (!SettingsHelper.IsDorroraEmployee)
                {
                    // This changes the Bull objects that came in with the parameter, so anything
                    // else holding the same list also sees zero prices. It must run before
                    // CreatePDF, which copies RetailPrice into the default price list.
                    foreach (Models.Bull bull in selectedBulls)
                    {
                        bull.RetailPrice = 0.0;
                        bull.RetailPrice501 = 0.0;
                        bull.RetailPrice601 = 0.0;
                    }
                }

                // Only HO and JE bulls can go in the bull list, and CreatePDF applies the same
                // breed filter. The custom traits option also needs filters to have been passed
                // in.
                if (selectedBulls.Any(x => x.Breed == "HO" || x.Breed == "JE"))
                {
                    // For example, a selection of HO and BS bulls enables the bull list, while a
                    // selection of only BS bulls disables it.
                    IsBullListEnabled = true;
                    if (filters != null)
                    {
                        IsCustomTraitsOptionVisible = true;
                    }
                }
                else
                {
                    IsBullListEnabled = false;
                    IsCustomTraitsOptionVisible = false;
                }

                // Bull details are offered for up to 25 bulls, so 25 still shows the option and 26
                // hides it.
                if (selectedBulls.Count() > 25)
                {
                    IsBullDetailsVisible = false;
                }
                else
                {
                    IsBullDetailsVisible = true;
                }

                // This goes through the property so Document.Title is set as well.
                Title = parameter.Title;
            }
        }

        /// <summary>
        /// Null until the pricing page returns a collection. It is never reset here, so a returned
        /// list stays in use for every later CreatePDF call.
        /// </summary>
        public List<ProposalBullDisplayModel> PricingAnimalsList { get; set; }

        public override async Task OnPageReturned(Type previousPage, object viewParameter)
        {
            await base.OnPageReturned(previousPage, viewParameter);
            // Only returns from the pricing and cover image pages are handled. Returning from the
            // contact info page changes nothing here, because that page edits Document directly.
            if (previousPage == typeof(ProposalPricingView))
            {
                if (viewParameter is FastObservableCollection<ProposalBullDisplayModel>)
                {
                    // Once set, this copied list replaces the default price list built in
                    // CreatePDF. Later edits to the collection are not seen here.
                    PricingAnimalsList = (viewParameter as FastObservableCollection<ProposalBullDisplayModel>).ToList();
                }
            }
            else if (previousPage == typeof(ProposalCoverImageView))
            {
                // A null cover image shows the translated "NoSelection" text.
                SelectedImageName = Document?.CoverImage ?? TranslationHelper.Translate("NoSelection");
                // This only turns the button on. If the cover sheet is off or has no image, the
                // button keeps whatever visibility it had before.
                if (Document.IsCoverSheetIncluded && !string.IsNullOrEmpty(Document.CoverImage))
                {
                    IsRemoveCoverPageButtonVisible = true;
                }
            }
        }

        public ICommand OnPricingClickedCommand { get; set; }

        public async void OnPricingClicked(object selectedItem)
        {
            Analytics.TrackEvent("Proposals_Pricing_Selected");
            // The pricing page gets both the shared Document and the same bull list, whose prices
            // may already be zeroed. Its result comes back through OnPageReturned.
            await AppNavigation.PushAsync(new ProposalPricingView(), new Tuple<DocumentExport, List<Models.Bull>>(Document, selectedBulls));
        }

        public ICommand OnCoverImageClickedCommand { get; set; }

        public async void OnCoverImageClicked(object selectedItem)
        {
            Analytics.TrackEvent("Proposals_CoverImage_Selected");
            // The chosen image lands in Document.CoverImage, which OnPageReturned shows as
            // SelectedImageName.
            await AppNavigation.PushAsync(new ProposalCoverImageView(), Document);
        }

        public ICommand RemoveCoverPageClickedCommand { get; set; }
        public async void OnRemoveCoverPageClicked(object selectedItem)
        {
            // Clearing both the flag and the image keeps the check in OnPageReturned and the cover
            // sheet step in CreatePDF consistent.
            IsRemoveCoverPageButtonVisible = false;
            Document.IsCoverSheetIncluded = false;
            Document.CoverImage = null;
            SelectedImageName = TranslationHelper.Translate("NoSelection");
        }

        public ICommand OnContactInfoClickedCommand { get; set; }

        public async void OnContactInfoClicked(object selectItem)
        {
            Analytics.TrackEvent("Proposals_ContactInfo_Selected");
            // Anything this page puts into Document reaches the cover sheet, genetic summary, bull
            // list and price list generators, since each of them receives Document.
            await AppNavigation.PushAsync(new ProposalContactInfoView(), Document);
        }

        public ICommand OnBackClickedCommand { get; set; }

        public async void OnBackClicked(object selectedItem)
        {
            // Leaves without saving anything. Document is not cleared, but it belongs to this view
            // model instance.
            await AppNavigation.PopAsync();
        }

        public string SelectedImageName
        {
            get
            {
                return selectedImageName;
            }
            set
            {
                selectedImageName = value;
                // The string passed to OnPropertyChanged must match the property name exactly, or
                // bindings will not refresh. The same holds for every property below.
                OnPropertyChanged("SelectedImageName");
            }
        }

        public bool IsRemoveCoverPageButtonVisible
        {
            get
            {
                return isRemoveCoverPageButtonVisible;
            }
            set
            {
                isRemoveCoverPageButtonVisible = value;
                // Bound to the visibility of the remove button. It is set to true in
                // OnPageReturned and to false in OnRemoveCoverPageClicked.
                OnPropertyChanged("IsRemoveCoverPageButtonVisible");
            }
        }

        public bool IsCustomTraitsOptionVisible
        {
            get
            {
                return isCustomTraitsOptionVisible;
            }
            set
            {
                isCustomTraitsOptionVisible = value;
                // Only made true on load when at least one HO or JE bull was selected and filters
                // were passed in.
                OnPropertyChanged("IsCustomTraitsOptionVisible");
            }
        }

        public bool IsActionMenuVisible
        {
            get
            {
                return isActionMenuVisible;
            }
            set
            {
                isActionMenuVisible = value;
                OnPropertyChanged("IsActionMenuVisible");
            }
        }

        public bool IsGeneticSummaryToBeExported
        {
            get
            {
                return isGeneticSummaryToBeExported;
            }
            set
            {
                isGeneticSummaryToBeExported = value;
                // Set from the view. CreatePDF reads it both to check that a section was chosen
                // and to add the genetic summary section.
                OnPropertyChanged("IsGeneticSummaryToBeExported");
            }
        }

        public bool IsBullListToBeExported
        {
            get
            {
                return isBullListToBeExported;
            }
            set
            {
                isBullListToBeExported = value;
                OnPropertyChanged("IsBullListToBeExported");
            }
        }

        public bool IsBullListEnabled
        {
            get
            {
                return isBullListEnabled;
            }
            set
            {
                isBullListEnabled = value;
                // Decided once on load from the breeds of the selected bulls. It is not
                // recalculated afterwards.
                OnPropertyChanged("IsBullListEnabled");
            }
        }

        public bool IsBullDetailsVisible
        {
            get
            {
                return isBullDetailsVisible;
            }
            set
            {
                isBullDetailsVisible = value;
                // Visibility only. If IsBullDetailsToBeExported is already true, CreatePDF still
                // exports bull details regardless of this value.
                OnPropertyChanged("IsBullDetailsVisible");
            }
        }

        public bool IsBullDetailsToBeExported
        {
            get
            {
                return isBullDetailsToBeExported;
            }
            set
            {
                isBullDetailsToBeExported = value;
                OnPropertyChanged("IsBullDetailsToBeExported");
            }
        }

        public bool IncludeIndustryIndexes
        {
            get
            {
                return includeIndustryIndexes;
            }
            set
            {
                includeIndustryIndexes = value;
                // Passed to the genetic summary and bull list generators, and also tracked as an
                // analytics event.
                OnPropertyChanged("IncludeIndustryIndexes");
            }
        }

        public bool IncludeCustomTraits
        {
            get
            {
                return includeCustomTraits;
            }
            set
            {
                includeCustomTraits = value;
                // Only affects the bull list section, which is the only generator that receives
                // it.
                OnPropertyChanged("IncludeCustomTraits");
            }
        }

        public bool IsPriceListToBeExported
        {
            get
            {
                return isPriceListToBeExported;
            }
            set
            {
                isPriceListToBeExported = value;
                OnPropertyChanged("IsPriceListToBeExported");
            }
        }

        public string Title
        {
            get
            {
                return title;
            }
            set
            {
                title = value;
                // Document.Title is updated before the change notification, so anything reacting
                // to the notification already sees the new title in Document.
                Document.Title = value;
                OnPropertyChanged("Title");
            }
        }

        public string Subtitle
        {
            get
            {
                return subtitle;
            }
            set
            {
                subtitle = value;
                // Kept in step with Document.Subtitle in the same way as Title. Nothing in this
                // class sets Subtitle, so the value comes from the binding.
                Document.Subtitle = value;
                OnPropertyChanged("Subtitle");
            }
        }

        public ICommand CreatePDFCommand { get; set; }
        public async void CreatePDF()
        {
            // Everything sits inside one try, so a failure in any generator, the merge or the save
            // drops the partly built list and shows the error alert.
            try
            {
                // Sections are appended in the order they are generated, and that list order is
                // the page order passed to MergePDFs.
                List<PdfDocument> pdfsToCombine = new List<PdfDocument>();
                Analytics.TrackEvent("Proposals_CreatePDF_Tapped");
                // A cover sheet alone does not produce a PDF. At least one of these four sections
                // must be chosen, otherwise the alert below is shown.
                if (IsBullDetailsToBeExported || IsBullListToBeExported || IsGeneticSummaryToBeExported || IsPriceListToBeExported)
                {
                    // On success this screen is hidden below only on Android. On failure the catch
                    // block hides it.
                    await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("LoadingPDF"), TranslationHelper.Translate("GeneratingPDF") + TranslationHelper.Translate("MultipleBulls"));

                    // An empty string is not null, so it still counts as an entered title.
                    if (Title != null)
                    {
                        // These checks only record analytics events. They do not change what goes
                        // into the PDF.
                        Analytics.TrackEvent("Proposals_Title_Entered");
                    }

                    if (Subtitle != null)
                    {
                        Analytics.TrackEvent("Proposals_Subtitle_Entered");
                    }

                    if (IncludeIndustryIndexes)
                    {
                        Analytics.TrackEvent("Proposals_Included_Industry_Indexes");
                    }

                    if (IncludeCustomTraits)
                    {
                        Analytics.TrackEvent("Proposals_Included_Custom_Traits");
                    }

                    // The order of these blocks sets the page order of the merged PDF: cover
                    // sheet, genetic summary, bull list, bull details, price list.
                    if (Document.IsCoverSheetIncluded)
                    {
                        Analytics.TrackEvent("Proposals_CoverSheet_Selected");
                        // Included only through Document.IsCoverSheetIncluded, which this class
                        // never sets to true itself.
                        var coverSheetPDF = await PdfHelper.GenerateProposalCoverSheet(Document);
                        pdfsToCombine.Add(coverSheetPDF);
                    }
                    if (IsGeneticSummaryToBeExported)
                    {
                        Analytics.TrackEvent("Proposals_GeneticSummary_Selected");
                        // Uses every selected bull, with no breed filter, unlike the bull list
                        // section.
                        var geneticSummaryPDF = await PdfHelper.GenerateSummaryPDF(selectedBulls, Document, IncludeIndustryIndexes);
                        pdfsToCombine.Add(geneticSummaryPDF);
                    }
                    if (IsBullListToBeExported)
                    {
                        Analytics.TrackEvent("Proposals_BullList_Selected");
                        // For example, HO, JE and BS bulls give a two-bull list. The bull list
                        // receives the filters for the custom trait columns.
                        var bullListPDF = await PdfHelper.GenerateBullListPDF(selectedBulls.Where(x => x.Breed == "HO" || x.Breed == "JE"), Document, IncludeIndustryIndexes, IncludeCustomTraits, filters);
                        pdfsToCombine.Add(bullListPDF);
                    }
                    if (IsBullDetailsToBeExported)
                    {
                        Analytics.TrackEvent("Proposals_BullDetails_Selected");
                        // Receives only the bulls, not Document, so title, contact and currency
                        // settings do not reach this section.
                        var bullDetailsPDF = await PdfHelper.GeneratePDFFromBullAsync(selectedBulls);
                        pdfsToCombine.Add(bullDetailsPDF);
                    }
                    if (IsPriceListToBeExported)
                    {
                        Analytics.TrackEvent("Proposals_PriceList_Selected");
                        var AnimalsList = new List<ProposalBullDisplayModel>();
                        // These defaults are used only when the pricing page has never returned a
                        // list. Each bull is conventional with 0 units, priced at its retail
                        // price, or 0 when that is null. For non-employees the retail price was
                        // already zeroed on load.
                        if (PricingAnimalsList == null)
                        {
                            // For example, a bull with RetailPrice 1234.5 gets Price 1234.5m, and
                            // one with a null RetailPrice gets 0m. The three price tiers are
                            // copied across unchanged.
                            selectedBulls.ForEach(x => AnimalsList.Add(new ProposalBullDisplayModel()
                            {
                                NAABCode = x.NAABCode,
                                RetailPrice = x.RetailPrice,
                                RetailPrice501 = x.RetailPrice501,
                                RetailPrice601 = x.RetailPrice601,
                                ShortName = x.ShortName,
                                Price = Convert.ToDecimal(x.RetailPrice.GetValueOrDefault()),
                                SemenType = SemenTypes.Conventional,
                                Units = 0,
                                AvailabilityStatus = x.AvailabilityStatus
                            }));
                        }
                        // An unknown currency code falls back to USD. If USD is also missing from
                        // the list, currency stays null.
                        var currency = ApplicationContext.CurrenciesList.Where(c => c.CurrencyCode == Document.CurrencyCode).FirstOrDefault();
                        // For example, a CurrencyCode of "XYZ" that is not in the list is replaced
                        // by the USD entry.
                        if (currency == null)
                            currency = ApplicationContext.CurrenciesList.Where(c => c.CurrencyCode == "USD").FirstOrDefault();

                        // A list returned from the pricing page takes priority. AnimalsList is
                        // used only when PricingAnimalsList is null.
                        var bullDetailsPDF = await PdfHelper.GeneratePricingList(PricingAnimalsList ?? AnimalsList, currency, Document);
                        pdfsToCombine.Add(bullDetailsPDF);
                    }
                    var combinedPDF = PdfHelper.MergePDFs(pdfsToCombine, true);
                    // The file name is the translated word for proposal with ".pdf" added, so the
                    // name depends on the current language.
                    var sucess = await PdfHelper.SavePDF(TranslationHelper.Translate("Proposal") + ".pdf", combinedPDF, false);

                    if (Device.RuntimePlatform == Device.Android)
                    {
                        await LoadingScreenHelper.HideLoadingScreen();
                    }
                }
                else
                {
                    // No loading screen was shown on this path, so there is nothing to hide.
                    await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoSelection"), TranslationHelper.Translate("NoExportSelected"), TranslationHelper.Translate("Ok"));
                }
            }
            catch (Exception e)
            {
                // This is called even when the failure happened before the loading screen
                // appeared, for example in the analytics call.
                await LoadingScreenHelper.HideLoadingScreen();
                // GetBaseException returns the innermost exception, so the alert shows the root
                // cause message rather than that of a wrapping exception.
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("LoadingPDF"), e.GetBaseException().Message, TranslationHelper.Translate("Ok"));
            }
        }
    }
}
