/*
 * Turns the bull currently shown on this page into one export row whose shape depends on three
 * things: the bull's breed code, whether the user is an employee or distributor, and whether the
 * selected marketing list displays VIP bulls. It first reads the current bull from the view model
 * and fetches the marketing list. Then it builds an AutoMapper configuration that registers only
 * the maps for the matching role and VIP combination. Finally it picks one destination type by
 * breed and maps the bull into it. The row is returned inside a List<object> so callers can hold
 * whichever model type was chosen, and the page's currentBull field is updated as a side effect.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.ViewModels.Bull;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Bull
{
    using Bull = Dorrora.DairySireSearch.Models.Bull;
    public partial class BullView : ContentPage
    {
		/// <summary>
		/// Returns a list with exactly one mapped model for the current bull, or an empty list when
		/// the breed code is none of HO, JE, BS, AY, GU or MS. Callers must await it, because the
		/// marketing list is fetched from the repository before any mapping happens.
		/// </summary>
		private async Task<List<object>> MapBullListToExportModelAsync()
        {
            // BindingContext must be a BullViewModel: the as cast yields null for any other type,
            // and the next line would then throw a NullReferenceException.
            var vm = BindingContext as BullViewModel;
            // Stores the bull in the page's currentBull field, which every later step of this
            // method reads. CurrentBull must be set, since its Breed is read without a null check.
            currentBull = vm.CurrentBull;
            // Typed as object because the destination model differs by breed, role and VIP
            // setting. Each branch below adds exactly one entry, so the list never holds more than
            // one.
            List<object> exportBulls = new List<object>();

            // Looks up the marketing list chosen in settings. The result is dereferenced on the
            // next line without a check, so Fetch must return a list for the stored setting.
            MarketingList a = await AppRepository.Instance.MarketingListRepository.Fetch(SettingsHelper.MarketingList);
            // This flag drives both the map registration and the map selection below. When it is
            // true, the VIP variants with their extra VIP column are used.
            var isVIPExported = a.DisplayVIPBulls;

            // AutoMapper runs this lambda while the configuration is built and registers maps for
            // only one of four groups: priced or unpriced crossed with VIP or non-VIP. Members
            // whose names match between Bull and the destination are copied by convention, and
            // ForMember covers only renamed or computed columns. The selection code after the
            // mapper repeats the same two tests. The type it asks for is therefore among those
            // registered here, as long as the role check returns the same answer both times.
            var config = new AutoMapper.MapperConfiguration(cfg => {
                // Employees and distributors get models with price columns mapped from Bull's
                // retail prices. Everyone else falls to the WithoutPrice variants, which set up no
                // price members at all.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // VIP maps add a computed VIP column to the same renames and prices the
                    // non-VIP maps use.
                    if (isVIPExported)
                    {
                        // Holstein renames two traits: HoofHealth takes DigitalDermatitis and
                        // MilkFever takes CDCBHypocaicemia. The VIP column holds the translated
                        // text for "VIP" when AvailabilityStatus contains an uppercase V, and is
                        // empty otherwise. For example, "AV" gives "VIP", while "A", "v" or null
                        // give an empty string, because string.Contains is case-sensitive. The
                        // null test must come first, since Contains on a null status would throw.
                        // The three prices come from RetailPrice, RetailPrice501 and
                        // RetailPrice601.
                        cfg.CreateMap<Bull, ExportAllTraitsHolsteinVIPModel>().ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));


                        // Jersey renames only MilkFever. The VIP test and the three price sources
                        // match the Holstein map.
                        cfg.CreateMap<Bull, ExportAllTraitsJerseyVIPModel>().ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Brown Swiss, Ayrshire, Guernsey and Milking Shorthorn have no trait
                        // renames. Only the VIP column and the three prices are configured, and
                        // every other column relies on matching names.
                        cfg.CreateMap<Bull, ExportAllTraitsBrownSwissVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsAyrshireVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsGuernseyVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsMilkingShorthornVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // The mixed-breed model fills URPI from JPI and URUI from
                        // JerseyUdderIndex, plus MilkFever from CDCBHypocaicemia. It is the model
                        // chosen for JE bulls whose NAAB code contains XD.
                        cfg.CreateMap<Bull, ExportAllTraitsMixedBreedVIPModel>().ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                            .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));
                    }
                    else
                    {
                        // The non-VIP priced maps repeat the VIP maps without the VIP column. The
                        // trait renames and price sources are identical, so a rename changed in
                        // one group must be changed in the other to keep exports consistent.
                        cfg.CreateMap<Bull, ExportAllTraitsHolsteinModel>().ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsJerseyModel>().ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // These four breeds need only the price renames here; all trait columns
                        // copy by name.
                        cfg.CreateMap<Bull, ExportAllTraitsBrownSwissModel>().ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsAyrshireModel>().ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsGuernseyModel>().ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Bull, ExportAllTraitsMilkingShorthornModel>().ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Same mixed-breed renames as the VIP version, minus the VIP column.
                        cfg.CreateMap<Bull, ExportAllTraitsMixedBreedModel>().ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                            .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                            .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                            .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));
                    }
                }
                else
                {
                    // Unpriced branch. No ForMember call here touches a price member, so any
                    // price-named column would be filled only if its name happens to match a Bull
                    // member.
                    if (isVIPExported)
                    {
                        // Holstein still needs its HoofHealth and MilkFever renames even without
                        // prices, plus the computed VIP column.
                        cfg.CreateMap<Bull, ExportAllTraitsHolsteinWithoutPriceVIPModel>().ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));


                        // Jersey keeps only its MilkFever rename and the VIP column.
                        cfg.CreateMap<Bull, ExportAllTraitsJerseyWithoutPriceVIPModel>().ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));

                        // Only the computed VIP column is configured for these breeds; everything
                        // else maps by name.
                        cfg.CreateMap<Bull, ExportAllTraitsBrownSwissWithoutPriceVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));

                        cfg.CreateMap<Bull, ExportAllTraitsAyrshireWithoutPriceVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));

                        cfg.CreateMap<Bull, ExportAllTraitsGuernseyWithoutPriceVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));

                        cfg.CreateMap<Bull, ExportAllTraitsMilkingShorthornWithoutPriceVIPModel>().ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));

                        // Mixed breed keeps its URPI, URUI and MilkFever renames in every group,
                        // so these three must be edited in all four places together.
                        cfg.CreateMap<Bull, ExportAllTraitsMixedBreedWithoutPriceVIPModel>().ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                            .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                            .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => (src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V")) ? TranslationHelper.Translate("VIP") : string.Empty));
                    }
                    else
                    {
                        // Unpriced, non-VIP Holstein keeps just the two trait renames.
                        cfg.CreateMap<Bull, ExportAllTraitsHolsteinWithoutPriceModel>().ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia));

                        // Jersey keeps just MilkFever.
                        cfg.CreateMap<Bull, ExportAllTraitsJerseyWithoutPriceModel>().ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia));

                        // With no ForMember calls, every column of these four models is filled
                        // purely by matching member names on Bull. Renaming a Bull property would
                        // silently leave the matching column at its default.
                        cfg.CreateMap<Bull, ExportAllTraitsBrownSwissWithoutPriceModel>();

                        cfg.CreateMap<Bull, ExportAllTraitsAyrshireWithoutPriceModel>();

                        cfg.CreateMap<Bull, ExportAllTraitsGuernseyWithoutPriceModel>();

                        cfg.CreateMap<Bull, ExportAllTraitsMilkingShorthornWithoutPriceModel>();

                        // Mixed breed keeps the same three renames as in the other groups.
                        cfg.CreateMap<Bull, ExportAllTraitsMixedBreedWithoutPriceModel>().ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                            .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                            .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia));
                    }
                }
            });

            // A fresh mapper is built on every call, so a changed role or marketing list takes
            // effect on the next export. Map throws if it is asked for a type this configuration
            // did not register.
            var mapper = config.CreateMapper();

            // The breed code must match exactly; == on strings is ordinal and case-sensitive, so
            // "ho" falls through every branch and the list stays empty. This if has no braces, and
            // its body is one complete if/else, so the following else if pairs with the breed
            // test. Adding a second statement here without braces would break that pairing.
            if (currentBull.Breed == "HO")
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // Mirrors the isVIPExported test used when registering maps, so the requested
                    // type exists in the configuration.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsHolsteinVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        // Non-VIP priced Holstein row: prices mapped, no VIP column.
                        var resultOfMap = mapper.Map<ExportAllTraitsHolsteinModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }

                }
                else
                {
                    // Non-employees get the unpriced Holstein models, chosen by the same VIP flag.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsHolsteinWithoutPriceVIPModel>(currentBull)
;
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        // Plain Holstein row with only the trait renames applied.
                        var resultOfMap = mapper.Map<ExportAllTraitsHolsteinWithoutPriceModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
            else if (currentBull.Breed == "JE")
            {
                // A JE bull whose NAAB code contains XD is exported with the mixed-breed model. A
                // null NAABCode makes the ?. expression null, which is not equal to true, so that
                // bull is handled as a plain Jersey. For example, a code containing "XD" takes
                // this branch, while one without it goes to the Jersey branch.
                if (currentBull.NAABCode?.Contains("XD") == true)//Mixed Breed
                {
                    // Same role split as the other breeds: priced models for employees and
                    // distributors.
                    if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                    {
                        if (isVIPExported)
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsMixedBreedVIPModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                        else
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsMixedBreedModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                    }
                    else
                    {
                        // Unpriced mixed-breed models, still split by the VIP flag.
                        if (isVIPExported)
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsMixedBreedWithoutPriceVIPModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                        else
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsMixedBreedWithoutPriceModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                    }
                }
                else//Jersey
                {
                    // Plain Jersey export follows the same role-then-VIP choice.
                    if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                    {
                        if (isVIPExported)
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsJerseyVIPModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                        else
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsJerseyModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }

                    }
                    else
                    {
                        // Unpriced Jersey variants for users who are neither employees nor
                        // distributors.
                        if (isVIPExported)
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsJerseyWithoutPriceVIPModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                        else
                        {
                            var resultOfMap = mapper.Map<ExportAllTraitsJerseyWithoutPriceModel>(currentBull);
                            exportBulls.Add(resultOfMap);
                        }
                    }
                }
            }
            else if (currentBull.Breed == "BS")
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // Brown Swiss, Ayrshire, Guernsey and Milking Shorthorn each follow the same
                    // two-level choice: role first, then the marketing list's VIP flag. Each is an
                    // unbraced if whose complete if/else body keeps the next else if tied to the
                    // breed test.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsBrownSwissVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsBrownSwissModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
                else
                {
                    // Unpriced Brown Swiss, VIP or not.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsBrownSwissWithoutPriceVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsBrownSwissWithoutPriceModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
            else if (currentBull.Breed == "AY")
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // Ayrshire selection, matching the maps registered for its group.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsAyrshireVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsAyrshireModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }

                }
                else
                {
                    // Unpriced Ayrshire, VIP or not.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsAyrshireWithoutPriceVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsAyrshireWithoutPriceModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
            else if (currentBull.Breed == "GU")
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // Guernsey selection, matching the maps registered for its group.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsGuernseyVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsGuernseyModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
                else
                {
                    // Unpriced Guernsey, VIP or not.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsGuernseyWithoutPriceVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsGuernseyWithoutPriceModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
            else if (currentBull.Breed == "MS")
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // Milking Shorthorn selection; it is the last breed tested, so any other code
                    // adds nothing.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsMilkingShorthornVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsMilkingShorthornModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }
                else
                {
                    // Unpriced Milking Shorthorn, VIP or not.
                    if (isVIPExported)
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsMilkingShorthornWithoutPriceVIPModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                    else
                    {
                        var resultOfMap = mapper.Map<ExportAllTraitsMilkingShorthornWithoutPriceModel>(currentBull);
                        exportBulls.Add(resultOfMap);
                    }
                }

            // Empty when the breed code matched no branch; otherwise holds the single mapped
            // model.
            return exportBulls;
        }
    }
}
