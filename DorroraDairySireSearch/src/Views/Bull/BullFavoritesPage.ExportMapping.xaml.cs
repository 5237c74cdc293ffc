/*
 * Turns a list of favourite bulls into grouped export rows, one list of breed-specific AutoMapper
 * models per group. Three switches pick the model family for every row: the allTraits argument
 * (all traits or primary traits only), SettingsHelper's employee-or-distributor check (price
 * columns or none), and the view model's IsVIPDisplayed flag (a VIP column or none). For each
 * group a fresh mapper is configured with the seven models of that family. The first bull's Breed
 * then decides which of those seven types every bull in the group becomes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullFavoritesPage : ContentPage
    {
        /// <summary>
        /// Gives back one inner list per group, so the outer count equals the number of distinct
        /// grouping keys. An empty input yields an empty outer list, and a null input throws
        /// ArgumentNullException from GroupBy. allTraits true, the default, selects the all-traits
        /// models, and false selects the primary-traits models. The returned objects are untyped,
        /// so callers must handle whichever export class each branch produced.
        /// </summary>
        private async Task<List<List<Object>>> MapBullListToExportModel(List<Dorrora.DairySireSearch.Models.Bull> listOfBullsAsBull, bool allTraits = true)
        {
            // Receives exactly one entry per loop iteration, added at the end of the loop body.
            // The entry is added even when no breed branch matched and it is empty.
            List<List<Object>> lists = new List<List<Object>>();

            // Groups by the two characters at index 3 and 4 of NAABCode, or by Breed when NAABCode
            // is null or shorter than five characters. For a code "abcHOxyz" the key is "HO".
            // GroupBy keeps groups in the order their first bull appears, so the
            // returned lists follow the favourites order.
            var groups = listOfBullsAsBull.GroupBy(x => x.NAABCode?.Length >= 5 ?
                                  x.NAABCode.Substring(3, 2) : x.Breed).Select(x => x.ToList())
                                  .ToList();
            // Read once before the loop, so every group uses the same VIP setting. If
            // BindingContext is null or is not a BullFavoritesViewModel, the as-cast yields null
            // and the ?? falls back to false. The plain models without a VIP member are then used.
            bool isVIPExported = (BindingContext as BullFavoritesViewModel)?.IsVIPDisplayed ?? false;

            // Each group is handled on its own, with its own configuration, mapper and output
            // list. The order of lists in the result follows the order of the groups.
            foreach (var group in groups)
            {
                // The model type is chosen from the first bull's Breed, not from the grouping key.
                // GroupBy never yields an empty group, so this is null only when that bull's Breed
                // is null. Example: a group keyed "HO" from its NAABCodes whose first bull has
                // Breed "JE" goes through the Jersey branch, and every bull in it is mapped to a
                // Jersey or mixed-breed model.
                var breed = group.Select(c => c.Breed).FirstOrDefault();
                // Declared as a list of object because the mapped rows are instances of whichever
                // export class the branch below selects.
                var exportBulls = new List<Object>();

                // Every group gets a new configuration that registers all seven model types of one
                // family: Holstein, Jersey, Brown Swiss, Ayrshire, Guernsey, Milking Shorthorn and
                // mixed breed. Only one or two of these are used per group. The family registered
                // here must match the type requested in the mapping branches further down, because
                // AutoMapper throws when asked to map to a destination type with no registered
                // map.
                var config = new MapperConfiguration(cfg =>
                {
                    // The all-traits side splits four ways, with or without prices and with or
                    // without VIP. The primary-traits side in the else branch splits only on VIP
                    // and never maps the retail prices.
                    if (allTraits)
                    {
                        // Employees and distributors get the models with explicit
                        // ConventionalPrice, Price501 and Price601 members, and everyone else gets
                        // the WithoutPrice models. The same call is made again for every bull
                        // during mapping. It must give the same answer throughout one export, or
                        // the requested type will not be among the registered maps.
                        if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                        {
                            // Every map in this priced VIP family sets VIP from AvailabilityStatus
                            // and copies RetailPrice, RetailPrice501 and RetailPrice601 into the
                            // three price members.
                            if (isVIPExported)
                            {
                                // Holstein rows rename two trait fields: DigitalDermatitis goes to
                                // HoofHealth and CDCBHypocaicemia to MilkFever. VIP holds the
                                // translated "VIP" text when AvailabilityStatus contains an
                                // uppercase "V", using the ordinal, case-sensitive
                                // string.Contains. Otherwise, including when AvailabilityStatus is
                                // null, VIP is an empty string; for example "V" yields the label
                                // and "v" yields empty. Members without a ForMember are filled by
                                // AutoMapper's same-name matching.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinVIPModel>()
                                   .ForMember(dest => dest.HoofHealth,
                                   opt => opt.MapFrom(src => src.DigitalDermatitis))
                                   .ForMember(dest => dest.MilkFever,
                                   opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Jersey maps MilkFever from CDCBHypocaicemia but has no
                                // HoofHealth rename. VIP and the three prices follow the Holstein
                                // rule above.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyVIPModel>()
                                  .ForMember(dest => dest.MilkFever,
                                  opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                  .ForMember(dest => dest.VIP,
                                  opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                  && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                  .ForMember(dest => dest.ConventionalPrice,
                                  opt => opt.MapFrom(src => (src.RetailPrice)))
                                  .ForMember(dest => dest.Price501,
                                  opt => opt.MapFrom(src => (src.RetailPrice501)))
                                  .ForMember(dest => dest.Price601,
                                  opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Brown Swiss renames no trait field, and neither do the Ayrshire,
                                // Guernsey and Milking Shorthorn maps that follow. Only VIP and
                                // the three prices are set explicitly.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Ayrshire uses the same four explicit members as Brown Swiss.
                                // TranslationHelper.Translate sits inside MapFrom, so it runs
                                // during each mapping whose AvailabilityStatus contains "V", not
                                // once when the map is registered.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Guernsey has the same shape as the Ayrshire map. A change to the
                                // VIP or price rule has to be repeated in each of these per-breed
                                // copies and in every other family.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Milking Shorthorn has the same explicit members as Guernsey and
                                // Ayrshire.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Mixed-breed rows take URPI from JPI and URUI from
                                // JerseyUdderIndex. They also get MilkFever, VIP and the prices as
                                // Jersey does. The Jersey branch uses this map when any bull in
                                // its group has "XD" in its NAABCode.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedVIPModel>()
                                        .ForMember(dest => dest.URPI,
                                        opt => opt.MapFrom(src => src.JPI))
                                        .ForMember(dest => dest.URUI,
                                        opt => opt.MapFrom(src => src.JerseyUdderIndex))
                                        .ForMember(dest => dest.MilkFever,
                                        opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                        .ForMember(dest => dest.VIP,
                                        opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                        && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                                        .ForMember(dest => dest.ConventionalPrice,
                                        opt => opt.MapFrom(src => (src.RetailPrice)))
                                        .ForMember(dest => dest.Price501,
                                        opt => opt.MapFrom(src => (src.RetailPrice501)))
                                        .ForMember(dest => dest.Price601,
                                        opt => opt.MapFrom(src => (src.RetailPrice601)));
                            }
                            else
                            {
                                // This non-VIP priced family has the same renames and price
                                // members as the VIP family but no VIP member. Holstein still maps
                                // HoofHealth and MilkFever.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinModel>()
                                   .ForMember(dest => dest.HoofHealth,
                                   opt => opt.MapFrom(src => src.DigitalDermatitis))
                                   .ForMember(dest => dest.MilkFever,
                                   opt => opt.MapFrom(src => (src.CDCBHypocaicemia)))
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Jersey maps MilkFever and the three prices, with no HoofHealth.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyModel>()
                                  .ForMember(dest => dest.MilkFever,
                                  opt => opt.MapFrom(src => (src.CDCBHypocaicemia)))
                                  .ForMember(dest => dest.ConventionalPrice,
                                  opt => opt.MapFrom(src => (src.RetailPrice)))
                                  .ForMember(dest => dest.Price501,
                                  opt => opt.MapFrom(src => (src.RetailPrice501)))
                                  .ForMember(dest => dest.Price601,
                                  opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // Brown Swiss sets only the three price members explicitly, and so
                                // do Ayrshire, Guernsey and Milking Shorthorn below. All their
                                // trait columns come from same-name matching.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissModel>()
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireModel>()
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyModel>()
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornModel>()
                                   .ForMember(dest => dest.ConventionalPrice,
                                   opt => opt.MapFrom(src => (src.RetailPrice)))
                                   .ForMember(dest => dest.Price501,
                                   opt => opt.MapFrom(src => (src.RetailPrice501)))
                                   .ForMember(dest => dest.Price601,
                                   opt => opt.MapFrom(src => (src.RetailPrice601)));
                                // In the priced non-VIP family, mixed breed renames URPI, URUI and
                                // MilkFever and copies the three retail prices.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedModel>()
                                        .ForMember(dest => dest.URPI,
                                        opt => opt.MapFrom(src => src.JPI))
                                        .ForMember(dest => dest.URUI,
                                        opt => opt.MapFrom(src => src.JerseyUdderIndex))
                                        .ForMember(dest => dest.MilkFever,
                                        opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                        .ForMember(dest => dest.ConventionalPrice,
                                        opt => opt.MapFrom(src => (src.RetailPrice)))
                                        .ForMember(dest => dest.Price501,
                                        opt => opt.MapFrom(src => (src.RetailPrice501)))
                                        .ForMember(dest => dest.Price601,
                                        opt => opt.MapFrom(src => (src.RetailPrice601)));
                            }
                        }
                        else
                        {
                            // Users who are neither employees nor distributors get the
                            // WithoutPrice models, and none of these maps reads RetailPrice,
                            // RetailPrice501 or RetailPrice601.
                            if (isVIPExported)
                            {
                                // This Holstein map without prices but with VIP sets the two trait
                                // renames and the VIP label rule, and nothing else explicitly.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinWithoutPriceVIPModel>()
                                   .ForMember(dest => dest.HoofHealth,
                                   opt => opt.MapFrom(src => src.DigitalDermatitis))
                                   .ForMember(dest => dest.MilkFever,
                                   opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                                // Jersey in this family maps MilkFever and VIP.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyWithoutPriceVIPModel>()
                                   .ForMember(dest => dest.MilkFever,
                                   opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                                // In this family Brown Swiss sets only VIP explicitly, as do
                                // Ayrshire, Guernsey and Milking Shorthorn.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissWithoutPriceVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireWithoutPriceVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyWithoutPriceVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornWithoutPriceVIPModel>()
                                   .ForMember(dest => dest.VIP,
                                   opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                   && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                                // Mixed breed without prices renames URPI, URUI and MilkFever and
                                // adds VIP.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedWithoutPriceVIPModel>()
                                        .ForMember(dest => dest.URPI,
                                        opt => opt.MapFrom(src => src.JPI))
                                        .ForMember(dest => dest.URUI,
                                        opt => opt.MapFrom(src => src.JerseyUdderIndex))
                                        .ForMember(dest => dest.MilkFever,
                                        opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                                        .ForMember(dest => dest.VIP,
                                        opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                        && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            }
                            else
                            {
                                // This is the plainest all-traits family. Holstein still renames
                                // DigitalDermatitis and CDCBHypocaicemia, and Jersey keeps
                                // MilkFever.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinWithoutPriceModel>()
                                   .ForMember(dest => dest.HoofHealth,
                                   opt => opt.MapFrom(src => src.DigitalDermatitis))
                                   .ForMember(dest => dest.MilkFever,
                                   opt => opt.MapFrom(src => src.CDCBHypocaicemia));
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyWithoutPriceModel>()
                                   .ForMember(dest => dest.MilkFever,
                                   opt => opt.MapFrom(src => src.CDCBHypocaicemia));
                                // These four maps have no ForMember at all and rely entirely on
                                // matching member names between Bull and the export model.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissWithoutPriceModel>();
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireWithoutPriceModel>();
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyWithoutPriceModel>();
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornWithoutPriceModel>();
                                // Mixed breed keeps its three renames even without price or VIP
                                // members.
                                cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedWithoutPriceModel>()
                                        .ForMember(dest => dest.URPI,
                                        opt => opt.MapFrom(src => src.JPI))
                                        .ForMember(dest => dest.URUI,
                                        opt => opt.MapFrom(src => src.JerseyUdderIndex))
                                        .ForMember(dest => dest.MilkFever,
                                        opt => opt.MapFrom(src => src.CDCBHypocaicemia));
                            }
                        }
                    }
                    else
                    {
                        // Primary-traits exports skip the employee check, so the same models serve
                        // every user. None of these maps sets MilkFever or a price member
                        // explicitly.
                        if (isVIPExported)
                        {
                            // In the primary-traits family only Holstein renames DigitalDermatitis
                            // to HoofHealth. VIP uses the same AvailabilityStatus rule as every
                            // other family.
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsHolsteinVIPModel>()
                               .ForMember(dest => dest.HoofHealth,
                               opt => opt.MapFrom(src => src.DigitalDermatitis))
                               .ForMember(dest => dest.VIP,
                               opt => opt.MapFrom(src => src.AvailabilityStatus != null
                               && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            // Jersey through Milking Shorthorn set only VIP in this family.
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsJerseyVIPModel>()
                               .ForMember(dest => dest.VIP,
                               opt => opt.MapFrom(src => src.AvailabilityStatus != null
                               && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsBrownSwissVIPModel>()
                               .ForMember(dest => dest.VIP,
                               opt => opt.MapFrom(src => src.AvailabilityStatus != null
                               && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsAyrshireVIPModel>()
                               .ForMember(dest => dest.VIP,
                               opt => opt.MapFrom(src => src.AvailabilityStatus != null
                               && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsGuernseyVIPModel>()
                               .ForMember(dest => dest.VIP,
                               opt => opt.MapFrom(src => src.AvailabilityStatus != null
                               && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMilkingShorthornVIPModel>()
                               .ForMember(dest => dest.VIP,
                               opt => opt.MapFrom(src => src.AvailabilityStatus != null
                               && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                            // Primary-traits mixed breed maps URPI and URUI from JPI and
                            // JerseyUdderIndex, plus VIP.
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMixedBreedVIPModel>()
                                .ForMember(dest => dest.URPI,
                                opt => opt.MapFrom(src => src.JPI))
                                .ForMember(dest => dest.URUI,
                                opt => opt.MapFrom(src => src.JerseyUdderIndex))
                                .ForMember(dest => dest.VIP,
                                opt => opt.MapFrom(src => src.AvailabilityStatus != null
                                && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                        }
                        else
                        {
                            // For primary traits without VIP, Holstein keeps only the HoofHealth
                            // rename.
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsHolsteinModel>()
                               .ForMember(dest => dest.HoofHealth,
                               opt => opt.MapFrom(src => src.DigitalDermatitis));
                            // Five of the seven primary-traits maps, Jersey through Milking
                            // Shorthorn, have no custom members.
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsJerseyModel>();
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsBrownSwissModel>();
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsAyrshireModel>();
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsGuernseyModel>();
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMilkingShorthornModel>();
                            // Mixed breed keeps the URPI and URUI renames in every family.
                            cfg.CreateMap<Dorrora.DairySireSearch.Models.Bull, Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMixedBreedModel>()
                                .ForMember(dest => dest.URPI,
                                opt => opt.MapFrom(src => src.JPI))
                                .ForMember(dest => dest.URUI,
                                opt => opt.MapFrom(src => src.JerseyUdderIndex));
                        }
                    }
                });

                // Creates the mapper from this group's configuration. It serves only this group's
                // bulls and is replaced on the next iteration.
                var mapper = config.CreateMapper();
                
                // The breed comparisons are exact and case-sensitive. A Breed of "ho", " HO" or
                // null matches none of the six branches, and the group then yields an empty list.
                if (breed == "HO")
                {
                    // Every bull in a Holstein group is mapped to one Holstein model. The type is
                    // picked by the same three switches, in the same nesting order, that chose the
                    // registered family.
                    foreach (var record in group)
                    {
                        object resultOfMap;
                        if (allTraits)
                        {
                            // This check is evaluated once per bull. If it differed from the value
                            // seen while configuring, the requested Holstein type would have no
                            // registered map.
                            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                            {
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinModel>(record);
                                }
                            }
                            else
                            {
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinWithoutPriceVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsHolsteinWithoutPriceModel>(record);
                                }
                            }
                        }
                        else
                        {
                            if (isVIPExported)
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsHolsteinVIPModel>(record);
                            }
                            else
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsHolsteinModel>(record);
                            }
                        }
                        // Rows are appended in the group's order, which is the order the bulls had
                        // in the input list.
                        exportBulls.Add(resultOfMap);
                    }
                }
                else if (breed == "JE")
                {
                    // The whole Jersey group switches to the mixed-breed models when any bull has
                    // "XD" anywhere in a non-null NAABCode. Bulls with a null code do not affect
                    // this test but are still mapped with the rest. Example: codes "abcJE12" and
                    // "abcJEXD" both key to "JE", and the second contains "XD", so both bulls
                    // become mixed-breed rows.
                    if (group.Any(c => c.NAABCode != null && c.NAABCode.Contains("XD")))
                    {
                        // On the mixed-breed path the model family follows the same switches as
                        // the Holstein loop, so every bull in the group ends up as the same
                        // mixed-breed type.
                        foreach (var record in group)
                        {
                            object resultOfMap;
                            if (allTraits)
                            {
                                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                                {
                                    if (isVIPExported)
                                    {
                                        // With VIP and prices, the explicit members are URPI,
                                        // URUI, MilkFever, VIP and the three retail prices.
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedVIPModel>(record);
                                    }
                                    else
                                    {
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedModel>(record);
                                    }
                                }
                                else
                                {
                                    // Without prices, the mixed-breed rows still carry URPI, URUI
                                    // and MilkFever, with VIP only when isVIPExported is true.
                                    if (isVIPExported)
                                    {
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedWithoutPriceVIPModel>(record);
                                    }
                                    else
                                    {
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMixedBreedWithoutPriceModel>(record);
                                    }
                                }
                            }
                            else
                            {
                                // Primary-traits mixed-breed rows carry URPI and URUI but no
                                // explicit MilkFever.
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMixedBreedVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMixedBreedModel>(record);
                                }
                            }
                            // Each mixed-breed row is appended in input order, like the other
                            // branches.
                            exportBulls.Add(resultOfMap);
                        }
                    }
                    else
                    {
                        // No bull in the group has "XD" in its code, so the regular Jersey models
                        // are used.
                        foreach (var record in group)
                        {
                            object resultOfMap;
                            if (allTraits)
                            {
                                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                                {
                                    if (isVIPExported)
                                    {
                                        // The priced Jersey VIP model is mapped with MilkFever,
                                        // VIP and the three prices.
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyVIPModel>(record);
                                    }
                                    else
                                    {
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyModel>(record);
                                    }
                                }
                                else
                                {
                                    // Non-employees get the Jersey WithoutPrice models, which
                                    // differ from the priced ones only in lacking the price
                                    // members.
                                    if (isVIPExported)
                                    {
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyWithoutPriceVIPModel>(record);
                                    }
                                    else
                                    {
                                        resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsJerseyWithoutPriceModel>(record);
                                    }
                                }
                            }
                            else
                            {
                                if (isVIPExported)
                                {
                                    // Primary-traits Jersey rows with VIP set only the VIP member
                                    // explicitly.
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsJerseyVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsJerseyModel>(record);
                                }
                            }
                            // Each Jersey row is appended in the same order as the bulls in the
                            // group.
                            exportBulls.Add(resultOfMap);
                        }
                    }
                }
                else if (breed == "BS")
                {
                    // The Brown Swiss loop makes the same three-level choice as the Holstein loop;
                    // only the target types differ.
                    foreach (var record in group)
                    {
                        object resultOfMap;
                        if (allTraits)
                        {
                            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                            {
                                if (isVIPExported)
                                {
                                    // The priced VIP Brown Swiss row gets VIP and the three prices
                                    // and nothing renamed.
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissModel>(record);
                                }
                            }
                            else
                            {
                                // Without prices, Brown Swiss rows get only the VIP member
                                // explicitly, or no explicit member at all when VIP is off.
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissWithoutPriceVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsBrownSwissWithoutPriceModel>(record);
                                }
                            }
                        }
                        else
                        {
                            // When allTraits is false, the primary-traits Brown Swiss models are
                            // used whoever the user is, because primary traits never check the
                            // employee flag.
                            if (isVIPExported)
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsBrownSwissVIPModel>(record);
                            }
                            else
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsBrownSwissModel>(record);
                            }
                        }
                        // Brown Swiss rows are appended in input order.
                        exportBulls.Add(resultOfMap);
                    }
                }
                else if (breed == "AY")
                {
                    // The Ayrshire loop mirrors Brown Swiss; its maps were registered with the
                    // same explicit members.
                    foreach (var record in group)
                    {
                        object resultOfMap;
                        if (allTraits)
                        {
                            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                            {
                                if (isVIPExported)
                                {
                                    // The priced VIP Ayrshire row gets VIP and the three prices.
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireModel>(record);
                                }
                            }
                            else
                            {
                                // Non-employees get the Ayrshire WithoutPrice models, with VIP
                                // only when isVIPExported is true.
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireWithoutPriceVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsAyrshireWithoutPriceModel>(record);
                                }
                            }
                        }
                        else
                        {
                            // When allTraits is false, the primary-traits Ayrshire models are used
                            // whoever the user is.
                            if (isVIPExported)
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsAyrshireVIPModel>(record);
                            }
                            else
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsAyrshireModel>(record);
                            }
                        }
                        // Ayrshire rows are appended in input order.
                        exportBulls.Add(resultOfMap);
                    }
                }
                else if (breed == "GU")
                {
                    // The Guernsey loop follows the same selection; only the target types differ.
                    foreach (var record in group)
                    {
                        object resultOfMap;
                        if (allTraits)
                        {
                            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                            {
                                if (isVIPExported)
                                {
                                    // The priced VIP Guernsey row gets VIP and the three retail
                                    // prices.
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyModel>(record);
                                }
                            }
                            else
                            {
                                // Non-employees get the Guernsey WithoutPrice models, with no
                                // price members explicitly mapped.
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyWithoutPriceVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsGuernseyWithoutPriceModel>(record);
                                }
                            }
                        }
                        else
                        {
                            // When allTraits is false, the primary-traits Guernsey models are used
                            // whoever the user is.
                            if (isVIPExported)
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsGuernseyVIPModel>(record);
                            }
                            else
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsGuernseyModel>(record);
                            }
                        }
                        // Guernsey rows are appended in input order.
                        exportBulls.Add(resultOfMap);
                    }
                }
                else if (breed == "MS")
                {
                    // Milking Shorthorn is the last branch. Any other Breed value falls through
                    // every branch and leaves exportBulls empty.
                    foreach (var record in group)
                    {
                        object resultOfMap;
                        if (allTraits)
                        {
                            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                            {
                                if (isVIPExported)
                                {
                                    // The priced VIP Milking Shorthorn row gets VIP and the three
                                    // retail prices.
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornModel>(record);
                                }
                            }
                            else
                            {
                                // Non-employees get the Milking Shorthorn WithoutPrice models,
                                // with VIP only when isVIPExported is true.
                                if (isVIPExported)
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornWithoutPriceVIPModel>(record);
                                }
                                else
                                {
                                    resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportAllTraitsMilkingShorthornWithoutPriceModel>(record);
                                }
                            }
                        }
                        else
                        {
                            // When allTraits is false, the primary-traits Milking Shorthorn models
                            // are used whoever the user is.
                            if (isVIPExported)
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMilkingShorthornVIPModel>(record);
                            }
                            else
                            {
                                resultOfMap = mapper.Map<Dorrora.DairySireSearch.Models.ExportPrimaryTraitsMilkingShorthornModel>(record);
                            }
                        }
                        // Milking Shorthorn rows are appended in input order.
                        exportBulls.Add(resultOfMap);
                    }
                }


                // The group's list is added even when it is empty, so the outer list has exactly
                // one entry per group and its positions line up with the group order.
                lists.Add(exportBulls);
            }

            // All rows in one inner list share a single model type as long as the employee check
            // answered the same for every bull in that group.
            return lists;
        }
    }
}
