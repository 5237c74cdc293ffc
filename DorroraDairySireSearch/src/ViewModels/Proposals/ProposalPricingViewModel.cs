/*
 * Backs a proposal pricing page where each bull is priced for a document export. OnPageLoadedAsync
 * receives the document and the full bull list, then builds the PricingAnimals rows in one of two
 * ways: fresh from retail prices, or restored from the document's saved entries. The setters for
 * currency and discount, and the public edit handlers, then rewrite row prices and recompute the
 * average, unit count and total. Confirming validates the rows, copies them back into the document
 * and records analytics events before navigating back. PricingAnimals, wholeBulls, the discount
 * field and SelectedCurrency are the shared state, and wholeBulls must be set before any populate
 * or pricing method runs.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.ViewModels.Proposals
{
    public class ProposalPricingViewModel : BasePageViewModel
    {
        public ICommand OnBackClickedCommand { get; set; }
        public ICommand OnResetClickedCommand { get; set; }
        public ICommand OnConfrimPricingClickedCommand { get; set; }
        public bool ShouldAdjustPricing { get; set; } = false;

        private DocumentExport document;
        public DocumentExport Document
        {
            get { return document; }

            set
            {
                document = value;
                this.OnPropertyChanged("Document");
            }
        }


        /// <summary>
        /// Source of every retail price lookup, matched by BullKey; both populate methods walk this
        /// list, so row order follows it.
        /// </summary>
        private List<Models.Bull> wholeBulls = new List<Models.Bull>();

        /// <summary>
        /// Rows shown on the page; their position matters because the row-index methods count them
        /// from 1 in enumeration order.
        /// </summary>
        public FastObservableCollection<ProposalBullDisplayModel> PricingAnimals { get; set; } = new FastObservableCollection<ProposalBullDisplayModel>();
        public FastObservableCollection<CountryCurrencyModel> CurrencyCultures { get; set; } = new FastObservableCollection<CountryCurrencyModel>(ApplicationContext.CurrenciesList);

        private string averagesText;
        public string AveragesText
        {
            get { return averagesText; }
            set
            {
                averagesText = value;
                this.OnPropertyChanged("AveragesText");
            }
        }

        private bool isDorroraEmployee;
        public bool IsDorroraEmployee
        {
            get { return isDorroraEmployee; }

            set
            {
                isDorroraEmployee = value;
                this.OnPropertyChanged("IsDorroraEmployee");
            }
        }

        private bool hasUnits;
        public bool HasUnits
        {
            get { return hasUnits; }

            set
            {
                hasUnits = value;
                this.OnPropertyChanged("HasUnits");
            }
        }

        private string numberOfUnits;
        public string NumberOfUnits
        {
            get { return numberOfUnits; }

            set
            {
                numberOfUnits = value;
                this.OnPropertyChanged("NumberOfUnits");
            }
        }

        private string total;
        public string Total
        {
            get { return total; }

            set
            {
                total = value;
                this.OnPropertyChanged("Total");
            }
        }

        private bool isUserLoggedIn;
        public bool IsUserLoggedIn
        {
            get { return isUserLoggedIn; }

            set
            {
                isUserLoggedIn = value;
                this.OnPropertyChanged("IsUserLoggedIn");
            }
        }

        /// <summary>
        /// Setting this runs the discount over the current rows and recalculates the average; zero
        /// also re-enables automatic repricing, while any other value marks every row as fixed.
        /// </summary>
        private double discountPercent;
        public double DiscountPercent
        {
            get { return discountPercent; }
            set
            {
                discountPercent = value;
                this.OnPropertyChanged("DiscountPercent");

                ApplyPricingDiscount();
                CaclulateAverage();

                // At zero, ApplyPricingDiscount changes nothing, so prices are re-derived from
                // semen type instead. Any non-zero value stops later semen-type evaluation from
                // overwriting the discounted prices.
                if (value == 0)
                {
                    FlagAllBullsPriceChange(true);
                    EvaluatePriceBasedOnSemenType();
                }
                else
                {
                    FlagAllBullsPriceChange(false);
                }
            }
        }

        /// <summary>
        /// Sets the same repricing flag on every current row; it has no effect when PricingAnimals
        /// is empty.
        /// </summary>
        void FlagAllBullsPriceChange(bool shouldAdjustPrice) 
        {
            foreach (ProposalBullDisplayModel proposalAnimal in PricingAnimals)
            {
                proposalAnimal.ShouldAdjustPrice = shouldAdjustPrice;
            }
        }

        private string average;
        public string Average
        {
            get { return average; }
            set
            {
                average = value;
                this.OnPropertyChanged("Average");
            }
        }

        public List<SemenTypePickerModel> SemenPickerItems { get; set; }

        private CountryCurrencyModel selectedCurrency;
        public CountryCurrencyModel SelectedCurrency
        {
            get { return selectedCurrency; }
            // The value must be non-null because its CurrencyCode is read at once; the code is
            // stored as LastUsedCurrency so the constructor restores it next time.
            set
            {
                selectedCurrency = value;

                SettingsHelper.LastUsedCurrency = value.CurrencyCode;

                this.OnPropertyChanged("SelectedCurrency");

                foreach (ProposalBullDisplayModel animal in PricingAnimals) 
                {
                    // Leaving USD zeroes every row's price. Returning to USD restores the retail
                    // price for the row's semen type, but only for an employee, and otherwise
                    // leaves the price as it was.
                    if (selectedCurrency.CurrencyCode != "USD")
                    {
                        animal.Price = default(decimal);
                    }
                    else // currency change TO USD
                    {
                        if (IsDorroraEmployee)
                        {
                            switch (animal.SemenType)
                            {
                                case SemenTypes.Conventional:
                                    animal.Price = Convert.ToDecimal(animal.RetailPrice);
                                    break;
                                case SemenTypes._501:
                                    animal.Price = Convert.ToDecimal(animal.RetailPrice501);
                                    break;
                                case SemenTypes._601:
                                    animal.Price = Convert.ToDecimal(animal.RetailPrice601);
                                    break;
                                default:
                                    animal.Price = default(decimal);
                                    break;
                            }
                        }
                    }
                    // Raised explicitly after each row so the grid refreshes even where the price
                    // was left unchanged.
                    animal.RaisePropertyChanged("Price");
                }
                
                // The discount is reapplied from retail prices after the currency switch, so a 10%
                // discount survives a change back to USD.
                ApplyPricingDiscount();
                CaclulateAverage();
            }
        }

        bool isActionMenuVisible = false;
        public bool IsActionMenuVisible
        {
            get { return isActionMenuVisible; }
            set
            {
                isActionMenuVisible = value;
                this.OnPropertyChanged("IsActionMenuVisible");
            }
        }

        /// <summary>
        /// Setting SelectedCurrency here touches no rows, because PricingAnimals is still empty; it
        /// only persists the code, and CaclulateAverage returns early with no rows.
        /// </summary>
        public ProposalPricingViewModel()
        {
            SemenPickerItems = Enum.GetValues(typeof(SemenTypes)).Cast<SemenTypes>().Select(x => new SemenTypePickerModel(x)).ToList();
            SelectedCurrency = CurrencyCultures.FirstOrDefault(x => x.CurrencyCode == SettingsHelper.LastUsedCurrency);

            // Each command passes null and discards the handler's task, so the handlers run
            // without the command waiting on them.
            OnBackClickedCommand = new Command(selectedItem => OnBackClicked(null));
            OnResetClickedCommand = new Command(selectedItem => OnResetClicked(null));
            OnConfrimPricingClickedCommand = new Command(selectedItem => OnConfirmPricingClicked(null));

            IsDorroraEmployee = SettingsHelper.IsDorroraEmployee;
            // Subscribe to the event
            LoginHelper.LoginStatusChanged += (sender, e) =>
            {
                // This lambda will be executed whenever the event is raised
                IsDorroraEmployee = SettingsHelper.IsDorroraEmployee;

                IsUserLoggedIn = LoginHelper.VerifyLoginDoesTokenExist();
            };
        }

        /// <summary>
        /// Runs only when validation passes. It rebuilds Document.Bulls from the rows in display
        /// order with fresh Ids, stores currency and discount, and sets IsPricingIncluded so a
        /// later LoadData restores from the document instead of rebuilding.
        /// </summary>
        async Task OnConfirmPricingClicked(object p)
        {
            try
            {
                if (await CheckIsPricingAnimalsValid())
                {
                    // Clearing first means unconfirmed earlier entries never linger next to the
                    // new ones.
                    Document.Bulls.Clear();
                    foreach(ProposalBullDisplayModel proposalAnimal in PricingAnimals) 
                    {
                        Document.Bulls.Add(new DocumentExportBull
                        {
                            Id = Guid.NewGuid().ToString(),
                            BullKey = proposalAnimal.ProposalBull.BullKey,
                            Price = proposalAnimal.Price,
                            Units = proposalAnimal.Units,
                            SemenType = proposalAnimal.SemenType,
                            ShouldAdjustPrice = proposalAnimal.ShouldAdjustPrice
                        });

                        Analytics.TrackEvent("Proposals_Pricing",
                        new Dictionary<string, string>
                        {
                            { "BullKey", proposalAnimal.ProposalBull.BullKey },
                            { "Price", proposalAnimal.Price.ToString() },
                            { "Units", proposalAnimal.Units.ToString() },
                            { "SemenType", proposalAnimal.SemenType.ToString() }
                        });
                    }

                    Document.CurrencyCode = SelectedCurrency.CurrencyCode;
                    Document.DiscountPercent = DiscountPercent;

                    Analytics.TrackEvent("Proposals_DiscountPercentage",
                            new Dictionary<string, string>
                            {
                            { "DiscountPercentage", DiscountPercent.ToString()}
                            });

                    Analytics.TrackEvent("Proposals_Currency_Selected",
                        new Dictionary<string, string>
                        {
                            { "Currency", SelectedCurrency.CurrencyCode }
                        });

                    // Set after the bulls, currency and discount are written, so the flag only
                    // marks a fully filled pricing.
                    Document.IsPricingIncluded = true;
                    AppNavigation.PopAsync(PricingAnimals);
                }
            }
            catch (Exception ex)
            {
                // The bare throw rethrows the original exception with its stack intact.
                var mess = ex.GetBaseException();
                throw;
            }
        }

        /// <summary>
        /// Only a Tuple of DocumentExport and bull list triggers loading; any other parameter
        /// leaves the document, bulls and rows as they were.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            await base.OnPageLoadedAsync(previousPage, viewParameter);

            if (viewParameter is Tuple<DocumentExport, List<Models.Bull>>)
            {
                var parameters = viewParameter as Tuple<DocumentExport, List<Models.Bull>>;

                // Both fields must be set before LoadData, since both populate paths read the
                // document and wholeBulls.
                Document = parameters.Item1;
                wholeBulls = parameters.Item2;

                await LoadData();
            }
        }

        /// <summary>
        /// Item1 names the edited property, Item2 is the new value boxed as a double (another boxed
        /// type fails the unboxing cast), and Item3 is the edited row; other property names only
        /// recalculate.
        /// </summary>
        public void EvaluateAndRecalculate(Tuple<string, object, ProposalBullDisplayModel> rowBeingEdited) 
        {
            switch (rowBeingEdited.Item1)
            {
                case nameof(ProposalBullDisplayModel.Units):
                    UpdateBullUnits(rowBeingEdited.Item3, (double)rowBeingEdited.Item2);
                    break;
                case nameof(ProposalBullDisplayModel.Price):
                    UpdateBullPrice(rowBeingEdited.Item3, (double)rowBeingEdited.Item2);
                    break;
                default: break;
            }

            CaclulateAverage();
        }

        /// <summary>
        /// The row is found by BullKey and must exist in PricingAnimals. Convert.ToInt32 rounds
        /// half to even, so 2.5 becomes 2 and 3.5 becomes 4 before being stored as whole units.
        /// </summary>
        private void UpdateBullUnits(ProposalBullDisplayModel bull, double value)
        {
            var pricingModel = PricingAnimals
                .Where(c => c.ProposalBull.BullKey == bull.ProposalBull.BullKey)
                .FirstOrDefault();

            pricingModel.Units = (decimal)Convert.ToInt32(value);
        }

        /// <summary>
        /// Only a real change counts as manual. Entering 30 over an automatic 28 stores 30 and
        /// clears ShouldAdjustPrice, so semen-type repricing keeps 30; re-entering 28 changes
        /// nothing.
        /// </summary>
        private void UpdateBullPrice(ProposalBullDisplayModel bull, double value)
        {
            var pricingModel = PricingAnimals
                .Where(c => c.ProposalBull.BullKey == bull.ProposalBull.BullKey)
                .FirstOrDefault();
             
            if (Convert.ToDecimal(value) != pricingModel.Price)
            {
                pricingModel.Price = Convert.ToDecimal(value);
                pricingModel.ShouldAdjustPrice = false;
            }
        }

        public void EvaluateAndRecalculateBasedOnSemenType(Tuple<string, int> bullSemenValuePair = null)
        {
            EvaluatePriceBasedOnSemenType(bullSemenValuePair);
            CaclulateAverage();
        }

        /// <summary>
        /// Resets before leaving. ResetPricing appends freshly built rows to whatever
        /// PricingAnimals still holds.
        /// </summary>
        async void OnBackClicked(object selectedItem)
        {
            ResetPricing();

            await AppNavigation.PopAsync();
        }

        async void OnResetClicked(object selectedItem)
        {
            // Clearing is needed because PopulatePricingAnimals appends rather than replaces;
            // without it every bull would appear twice.
            PricingAnimals.Clear();
            ResetPricing();
        }

        public async Task LoadData()
        {
            // A document with no saved bulls and no pricing flag gets fresh rows. Saved bulls or
            // an earlier confirmation restores from the document instead.
            if (Document.Bulls.Count == 0 && !Document.IsPricingIncluded)
            {
                PopulatePricingAnimals();
            }
            else
            {
                PopulatePricingAnimalsWithDocumentData();
            }
        }

        /// <summary>
        /// Zeroing the discount goes through its setter, which flags the existing rows adjustable
        /// and reprices them by semen type. PopulatePricingAnimals then adds Conventional rows at
        /// retail price.
        /// </summary>
        private void ResetPricing() 
        {
            DiscountPercent = 0;
            PopulatePricingAnimals();
            CaclulateAverage();
        }

        /// <summary>
        /// Every row starts as Conventional with no units. Its price is the retail price only for
        /// an employee viewing USD, and zero otherwise. Android adds rows one at a time, while
        /// other platforms use the collection's batch AddItems.
        /// </summary>
        public void PopulatePricingAnimals()
        {
            List<ProposalBullDisplayModel> proposalBullDisplayModelList = new List<ProposalBullDisplayModel>();
            foreach (Models.Bull bull in wholeBulls)
            {
                // Looks up the same bull again by key; with duplicate keys this returns the first
                // match, whose retail prices are then used.
                var wholeBull = wholeBulls.FirstOrDefault(x => x.BullKey == bull.BullKey);
                var proposalBull = new ProposalBullDisplayModel
                {
                    ProposalBull = new DocumentExportBull
                    {
                        Id = Guid.NewGuid().ToString(),
                        BullKey = bull.BullKey
                    },
                    ShortName = bull.ShortName,
                    LongName = bull.LongName,
                    NAABCode = bull.NAABCode,
                    SemenType = SemenTypes.Conventional,
                    RetailPrice = wholeBull?.RetailPrice,
                    RetailPrice501 = wholeBull?.RetailPrice501 ?? default,
                    RetailPrice601 = wholeBull?.RetailPrice601 ?? default,
                    AvailabilityStatus = wholeBull?.AvailabilityStatus
                };
                // Reads the employee setting directly, not the bound property. A null retail price
                // leaves Price null, and the next line turns that into 0.
                proposalBull.Price = SettingsHelper.IsDorroraEmployee && SelectedCurrency.CurrencyCode == "USD" ? (decimal?)wholeBulls.FirstOrDefault(x => x.BullKey == proposalBull.ProposalBull.BullKey)?.RetailPrice : default(decimal);
                // Decimal Math.Round defaults to half-to-even, so 24.125 becomes 24.12 and 24.135
                // becomes 24.14.
                proposalBull.Price = Math.Round(proposalBull?.Price ?? default, 2);
                proposalBullDisplayModelList.Add(proposalBull);
            }

            if (Device.RuntimePlatform == "Android")
            {
                foreach (var bull in proposalBullDisplayModelList)
                {
                    this.PricingAnimals.Add(bull);
                }
            }
            else
            {
                this.PricingAnimals.AddItems(proposalBullDisplayModelList);
            }
        }

        /// <summary>
        /// Saved prices, units, semen types and flags are copied as stored, not re-derived, so
        /// manual or discounted prices survive a reload. Saved entries whose BullKey is not in
        /// wholeBulls are dropped.
        /// </summary>
        private void PopulatePricingAnimalsWithDocumentData() 
        {
            List<ProposalBullDisplayModel> proposalBullDisplayModelList = new List<ProposalBullDisplayModel>();
            foreach(Models.Bull bull in wholeBulls) 
            {
                // A bull without a saved entry starts as Conventional with no price or units.
                var bullPricing = Document.Bulls.FirstOrDefault(x => x.BullKey == bull.BullKey) ?? new DocumentExportBull { BullKey = bull.BullKey, SemenType = SemenTypes.Conventional, ShouldAdjustPrice = true };
                var wholeBull = wholeBulls.FirstOrDefault(x => x.BullKey == bull.BullKey); // we need this to get retail price

                ProposalBullDisplayModel proposalBull = new ProposalBullDisplayModel
                {
                    ProposalBull = new DocumentExportBull
                    {
                        Id = Guid.NewGuid().ToString(),
                        BullKey = bull.BullKey,
                        SemenType = bullPricing.SemenType,
                        Price = bullPricing.Price,
                        Units = bullPricing.Units,
                        ShouldAdjustPrice = bullPricing.ShouldAdjustPrice
                    },
                    ShortName = bull.ShortName,
                    LongName = bull.LongName,
                    NAABCode = bull.NAABCode,
                    SemenType = bullPricing.SemenType,
                    Price = bullPricing.Price,
                    Units = bullPricing.Units,
                    RetailPrice = wholeBull?.RetailPrice,
                    RetailPrice501 = wholeBull?.RetailPrice501 ?? default,
                    RetailPrice601 = wholeBull?.RetailPrice601 ?? default,
                    ShouldAdjustPrice = bullPricing.ShouldAdjustPrice,
                    AvailabilityStatus = bull.AvailabilityStatus
                };

                proposalBullDisplayModelList.Add(proposalBull);
            }
            DiscountPercent = Document.DiscountPercent; // first we need prices in place, then we apply discounts

            // The saved CurrencyCode must match an entry in CurrenciesList, because the setter
            // cannot take the null that FirstOrDefault returns.
            SelectedCurrency = ApplicationContext.CurrenciesList.Where(c => c.CurrencyCode == Document.CurrencyCode).FirstOrDefault();

            if (Device.RuntimePlatform == "Android")
            {
                foreach (var bull in proposalBullDisplayModelList)
                {
                    this.PricingAnimals.Add(bull);
                }
            }
            else
            {
                this.PricingAnimals.AddItems(proposalBullDisplayModelList);
            }
            // Runs after the rows are added, so the average reflects the restored prices.
            CaclulateAverage();
        }

        /// <summary>
        /// Item1 is the price text and Item2 the 1-based row. The matching row loses
        /// ShouldAdjustPrice only when its current price differs from the parsed text; for example,
        /// row 2 at 28 with text "30" is cleared. Other rows keep their flag, and a null argument
        /// changes nothing. decimal.Parse uses the current culture and throws on unparseable text.
        /// </summary>
        public void FlagBullToExcludeFromPriceChange(Tuple<string, int> bullPricingInfo = null)
        {
            var bullRowIndex = 1; // row indexes are 1-based, while the list is 0-based
            foreach (ProposalBullDisplayModel proposalAnimal in PricingAnimals)
            {
                if (bullPricingInfo != null && bullPricingInfo.Item2 == bullRowIndex) // equal means it's the happening row
                {
                    if (proposalAnimal.Price != decimal.Parse(bullPricingInfo.Item1)) // different means the user changed it MANUALLY, not automatically
                    {
                        proposalAnimal.ShouldAdjustPrice = false;
                    }
                    bullRowIndex++;
                }
                else
                {
                    if(proposalAnimal.ShouldAdjustPrice)
                    {
                        proposalAnimal.ShouldAdjustPrice = true;
                    }
                    bullRowIndex++; // increment until the bulls is found
                }
            }
        }

        /// <summary>
        /// With an argument, only the row at position Item2 gets the new semen type. Item1 is
        /// matched against enum names, and any name other than Conventional or _501 becomes _601.
        /// </summary>
        public void EvaluatePriceBasedOnSemenType(Tuple<string, int> bullPricingInfo = null)
        {
                var bullRowIndex = 1; // row indexes are 1-based, while the list is 0-based
                foreach(ProposalBullDisplayModel proposalAnimal in PricingAnimals) 
                {
                    if (bullPricingInfo != null) 
                    {
                        if(bullPricingInfo.Item2 == bullRowIndex) 
                        {
                            proposalAnimal.SemenType = bullPricingInfo.Item1 == SemenTypes.Conventional.ToString() ? SemenTypes.Conventional : bullPricingInfo.Item1 == SemenTypes._501.ToString() ? SemenTypes._501 : SemenTypes._601; // set semen type for row being altered
                            bullRowIndex++; // increment for next iteration
                        }
                        else 
                        {
                            bullRowIndex++; // increment until the bulls is found
                        }
                    }
                    
                    // Repricing then covers every row still flagged adjustable, not just the
                    // edited one, and only for an employee in USD; otherwise only the semen type
                    // changes. A missing retail price becomes 0 after rounding.
                    if(IsDorroraEmployee && SelectedCurrency.CurrencyCode == "USD" && proposalAnimal.ShouldAdjustPrice) // if user changed price explicitly, we don't change
                    {
                        switch (proposalAnimal.SemenType) 
                        {
                            case SemenTypes.Conventional:
                                proposalAnimal.Price  = (decimal?)wholeBulls.FirstOrDefault(x => x.BullKey == proposalAnimal.ProposalBull.BullKey)?.RetailPrice;
                                break;
                            case SemenTypes._501:
                                proposalAnimal.Price = (decimal?)wholeBulls.FirstOrDefault(x => x.BullKey == proposalAnimal.ProposalBull.BullKey)?.RetailPrice501;
                                break;
                            case SemenTypes._601:
                                proposalAnimal.Price = (decimal?)wholeBulls.FirstOrDefault(x => x.BullKey == proposalAnimal.ProposalBull.BullKey)?.RetailPrice601;
                                break;
                            default: break;
                        }

                        proposalAnimal.Price = Math.Round(proposalAnimal?.Price ?? default, 2);
                    }
                }
        }

        /// <summary>
        /// Reads the backing field, so it uses the value the setter has just stored. Outside the
        /// range above 0 up to 100 nothing changes. Each price comes from retail rather than the
        /// current price, so discounts never compound; 10% on a 501 retail of 40 gives 36.00.
        /// Manual prices are overwritten too.
        /// </summary>
        public void ApplyPricingDiscount()
        {
            foreach (ProposalBullDisplayModel proposalAnimal in PricingAnimals) 
            {
                if (discountPercent > 0d && discountPercent <= 100)
                {
                    switch (proposalAnimal.SemenType)
                    {
                        case SemenTypes.Conventional:
                            proposalAnimal.Price = Convert.ToDecimal(proposalAnimal.RetailPrice.GetValueOrDefault()) * (1 - (decimal)discountPercent / 100);
                            break;
                        case SemenTypes._501:
                            proposalAnimal.Price = Convert.ToDecimal(proposalAnimal.RetailPrice501.GetValueOrDefault()) * (1 - (decimal)discountPercent / 100);
                            break;
                        case SemenTypes._601:
                            proposalAnimal.Price = Convert.ToDecimal(proposalAnimal.RetailPrice601.GetValueOrDefault()) * (1 - (decimal)discountPercent / 100);
                            break;
                        default:
                            proposalAnimal.Price = default(decimal);
                            break;
                    }
                    proposalAnimal.Price = Math.Round(proposalAnimal?.Price ?? default, 2);
                    
                }
            }
        }

        /// <summary>
        /// With no rows nothing is updated. If any row has positive units, the average is weighted
        /// by units and the unit count and total are refreshed. Otherwise it is the plain mean,
        /// with null prices counted as 0: 20 and 30 give 25.00, formatted as currency in the
        /// selected culture. NumberOfUnits and Total then keep their previous text.
        /// </summary>
        public void CaclulateAverage()
        {
            bool hasUnitsToRetail = PricingAnimals.Any(x => x.Units.GetValueOrDefault() > default(decimal));
            if (PricingAnimals.Count != 0)
            {
                if (hasUnitsToRetail)
                {
                    Average = Math.Round(PricingAnimals.WeightedAverage(x => x.Price.GetValueOrDefault(), x => x.Units.GetValueOrDefault()), 2).ToString("C", SelectedCurrency.Culture);
                    AveragesText = TranslationHelper.Translate("WeightedAverage");
                    HasUnits = true;
                    NumberOfUnits = FindNumberOfUnits();
                    Total = FindTotal();
                }
                else 
                {
                    Average = Math.Round(PricingAnimals.Average(x => x.Price.GetValueOrDefault()), 2).ToString("C", SelectedCurrency.Culture);
                    AveragesText = TranslationHelper.Translate("Average");
                    HasUnits = false;
                }
            }
        }

        /// <summary>
        /// Treats null price or units as 0; rows at 20×10 and 30×5 give 350.00 in the selected
        /// currency format.
        /// </summary>
        private string FindTotal()
        {
            return decimal.Round(PricingAnimals.Sum(x => x.Price.GetValueOrDefault() * x.Units.GetValueOrDefault()), 2).ToString("C", SelectedCurrency.Culture);
        }

        /// <summary>
        /// LINQ's nullable Sum skips null units, and N0 adds group separators with no decimals,
        /// such as 1,500 in an en-US culture.
        /// </summary>
        private string FindNumberOfUnits()
        {
            return PricingAnimals.Sum(x => x.Units).GetValueOrDefault().ToString("N0", SelectedCurrency.Culture);
        }



        /// <summary>
        /// An empty collection passes. The price check runs first, so only one alert is shown per
        /// attempt.
        /// </summary>
        private async Task<bool> CheckIsPricingAnimalsValid()
        {

            var animals = this.PricingAnimals;

            // Any row with a zero or null price blocks confirmation.
            if (animals.Any(x => x.Price.GetValueOrDefault() == default(decimal)))
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("PricingError"),
                    TranslationHelper.Translate("PricingPriceErrorMessage"),
                    TranslationHelper.Translate("Ok"));
                return false;
            }
            else if (!animals.All(x => x.Units.GetValueOrDefault() > default(decimal)) && !animals.All(x => x.Units.GetValueOrDefault() == default(decimal)))
            {
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("PricingError"),
                    TranslationHelper.Translate("PricingUnitsErrorMessage"),
                    TranslationHelper.Translate("Ok"));
                return false;
            }

            return true;
        }
    }
}
