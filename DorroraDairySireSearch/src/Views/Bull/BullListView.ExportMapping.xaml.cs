/*
 * Turns a list of bull records into export rows whose concrete type depends on three inputs: the
 * breed code of the first bull, whether the current user passes the employee-or-distributor check,
 * and whether the selected marketing list displays VIP bulls. The method first builds an
 * AutoMapper configuration that registers only the maps for the current permission and VIP
 * combination. It then walks a second decision tree, by breed, to choose which destination type
 * each bull is mapped into. Most members copy across by AutoMapper's name matching, while explicit
 * rules rename some trait fields, copy three retail prices into price columns and derive a
 * translated VIP flag. The configuration step and the mapping step must take the same permission
 * and VIP branch, or the chosen destination type will have no registered map.
 */
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Dorrora.Style.Forms;
using Skyline.Forms;
using System;
using System.Linq;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using SettingsHelper = Dorrora.DairySireSearch.Helpers.SettingsHelper;


namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullListView : ContentPage
    {
        /// <summary>
        /// Returns a list of object because the row type varies from call to call; within one call
        /// every row has the same export type, since breed, permission and VIP flag are each fixed
        /// before the loops run.
        /// </summary>
        private List<object> MapBullListToExportModel(List<Models.Bull> listOfBullsAsBull)
        {
            // Only the first bull's Breed selects the layout for the whole list, so a list that
            // mixes breeds is exported entirely in the first bull's layout. An empty list yields
            // null here, matches none of the breed codes below, and the method returns an empty
            // list.
            var breed = listOfBullsAsBull.Select(c => c.Breed).FirstOrDefault();
            // The as-cast yields null when BindingContext is not a BullListViewModel, and the
            // null-conditionals carry that through; comparing with true turns any missing link
            // into false, so the non-VIP layouts are the default.
            var isVIPExported = (BindingContext as BullListViewModel)?.SelectedMarketingList?.DisplayVIPBulls == true;
            // Filled in input order by the breed loops below; it is returned empty when no breed
            // branch matches.
            var lstExportBullList = new List<object>();
            // Built afresh on every call, so no map is cached between exports. Only one of the
            // four permission and VIP groups is registered, and mapping to a type from another
            // group would make AutoMapper throw for a missing type map.
            var config = new AutoMapper.MapperConfiguration(cfg =>
            {
                // This check is evaluated again at each breed branch below; both evaluations must
                // return the same answer so that the priced maps registered here are the ones
                // requested later.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // The VIP group differs from the plain priced group only by the extra VIP
                    // member on each destination.
                    if (isVIPExported)
                    {
                        // Holstein rows take HoofHealth from DigitalDermatitis and MilkFever from
                        // CDCBHypocaicemia. VIP holds the translated "VIP" text when
                        // AvailabilityStatus contains an upper-case "V" (for example "V" or "AV"),
                        // and an empty string when it is null or lacks it, such as "A" or "v". The
                        // three retail prices fill ConventionalPrice, Price501 and Price601.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsHolsteinVIPModel>()
                        .ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Jersey rows keep the MilkFever rename but have no HoofHealth rule; the
                        // VIP and price rules match the Holstein map.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsJerseyVIPModel>()
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Brown Swiss, Ayrshire, Guernsey and Milking Shorthorn rows have no trait
                        // renames, so every member other than VIP and the three prices is filled
                        // by name matching alone.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsBrownSwissVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsAyrshireVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsGuernseyVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Same four rules as the Brown Swiss map; only the destination type
                        // differs.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsMilkingShorthornVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Used for Jersey lists that contain an XD code. URPI is filled from JPI
                        // and URUI from JerseyUdderIndex, and MilkFever is renamed as for Jersey;
                        // the VIP and price rules are shared with the other VIP maps.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsMixedBreedVIPModel>()
                        .ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                        .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));
                    }
                    else
                    {
                        // Same renames and prices as the VIP group above, without a VIP member;
                        // this is the priced layout used when the marketing list does not show VIP
                        // bulls.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsHolsteinModel>()
                        .ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Jersey keeps the MilkFever rename plus the three price columns.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsJerseyModel>()
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // No trait renames are needed here; apart from the three prices, members
                        // copy by matching name.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsBrownSwissModel>()
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsAyrshireModel>()
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // Identical in shape to the Brown Swiss and Ayrshire maps; only the
                        // destination type differs.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsGuernseyModel>()
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsMilkingShorthornModel>()
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));

                        // The priced, non-VIP mixed-breed map keeps the URPI, URUI and MilkFever
                        // renames alongside the price columns.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsMixedBreedModel>()
                        .ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                        .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.ConventionalPrice, opt => opt.MapFrom(src => src.RetailPrice))
                        .ForMember(dest => dest.Price501, opt => opt.MapFrom(src => src.RetailPrice501))
                        .ForMember(dest => dest.Price601, opt => opt.MapFrom(src => src.RetailPrice601));
                    }
                }
                else
                {
                    // Users who fail the permission check get the without-price models, and no
                    // rule here reads any retail price. The VIP flag still follows the same
                    // AvailabilityStatus test.
                    if (isVIPExported)
                    {
                        // Holstein keeps both trait renames, followed by the VIP flag.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsHolsteinWithoutPriceVIPModel>()
                        .ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));

                        // Jersey needs only the MilkFever rename besides VIP.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsJerseyWithoutPriceVIPModel>()
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));

                        // Brown Swiss, Ayrshire, Guernsey and Milking Shorthorn need only the VIP
                        // rule; all other members match by name.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsBrownSwissWithoutPriceVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsAyrshireWithoutPriceVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsGuernseyWithoutPriceVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));

                        cfg.CreateMap<Models.Bull, ExportAllTraitsMilkingShorthornWithoutPriceVIPModel>()
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));

                        // The mixed-breed renames are the same in all four groups, so URPI and
                        // URUI are filled from JPI and JerseyUdderIndex whatever the user's
                        // permission.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsMixedBreedWithoutPriceVIPModel>()
                        .ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                        .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia))
                        .ForMember(dest => dest.VIP, opt => opt.MapFrom(src => src.AvailabilityStatus != null && src.AvailabilityStatus.Contains("V") ? TranslationHelper.Translate("VIP") : string.Empty));
                    }
                    else
                    {
                        // The least-detailed group covers users without the permission and lists
                        // without VIP, so only trait renames remain.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsHolsteinWithoutPriceModel>()
                        .ForMember(dest => dest.HoofHealth, opt => opt.MapFrom(src => src.DigitalDermatitis))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia));

                        // Only MilkFever needs an explicit source for Jersey here.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsJerseyWithoutPriceModel>()
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia));

                        // With no ForMember calls, this map and the next three rely entirely on
                        // AutoMapper copying members whose names match on Bull.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsBrownSwissWithoutPriceModel>();

                        cfg.CreateMap<Models.Bull, ExportAllTraitsAyrshireWithoutPriceModel>();

                        cfg.CreateMap<Models.Bull, ExportAllTraitsGuernseyWithoutPriceModel>();

                        cfg.CreateMap<Models.Bull, ExportAllTraitsMilkingShorthornWithoutPriceModel>();

                        // Mixed breed still needs its three renames, because the destination names
                        // do not match the source names on Bull.
                        cfg.CreateMap<Models.Bull, ExportAllTraitsMixedBreedWithoutPriceModel>()
                        .ForMember(dest => dest.URPI, opt => opt.MapFrom(src => src.JPI))
                        .ForMember(dest => dest.URUI, opt => opt.MapFrom(src => src.JerseyUdderIndex))
                        .ForMember(dest => dest.MilkFever, opt => opt.MapFrom(src => src.CDCBHypocaicemia));
                    }
                }
            });

            // Created after the configuration lambda has registered its maps; the one mapper
            // serves every bull in the loops below.
            var iMapper = config.CreateMapper();

            // Breed codes are compared with ordinal, case-sensitive string equality, so "ho" or a
            // code with trailing spaces matches no branch and produces an empty result.
            if (breed == "HO")
            {
                // Second evaluation of the permission check; it picks between the priced and
                // without-price Holstein types registered above.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    // Each bull becomes exactly one row, so the output has the same count and
                    // order as the input.
                    foreach (var bull in listOfBullsAsBull)
                    {
                        // isVIPExported was computed once before the loop, so this test gives the
                        // same answer for every bull and all rows share one type.
                        if (isVIPExported)
                        {
                            // AutoMapper builds a new destination instance from the bull, using
                            // the explicit rules plus name matching.
                            var bullExportModel = iMapper.Map<ExportAllTraitsHolsteinVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsHolsteinModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
                else
                {
                    // Without-price Holstein rows, VIP or plain, chosen by the same fixed flag.
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsHolsteinWithoutPriceVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsHolsteinWithoutPriceModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
            }
            else if (breed == "JE")
            {
                // NAABCode is null-safe: a null code counts as not containing "XD", and the test
                // is case-sensitive. For example, codes "7JE100" and "7XD200" in one list send
                // both bulls down the mixed-breed path, while "7JE100" alone keeps the Jersey
                // layout.
                if (listOfBullsAsBull.Any(c => c.NAABCode?.Contains("XD") == true))
                {
                    // Each row in an XD list becomes a mixed-breed row, including bulls whose own
                    // code lacks "XD".
                    if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                    {
                        // Priced mixed-breed rows; these destination types were registered only in
                        // the permitted groups of the configuration.
                        foreach (var bull in listOfBullsAsBull)
                        {
                            if (isVIPExported)
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsMixedBreedVIPModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                            else
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsMixedBreedModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                        }
                    }
                    else
                    {
                        // Mixed-breed rows without prices, matching the maps in the unpermitted
                        // groups.
                        foreach (var bull in listOfBullsAsBull)
                        {
                            if (isVIPExported)
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsMixedBreedWithoutPriceVIPModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                            else
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsMixedBreedWithoutPriceModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                        }
                    }
                }
                else
                {
                    // No bull in the list has an XD code, so the plain Jersey layouts are used.
                    if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                    {
                        foreach (var bull in listOfBullsAsBull)
                        {
                            if (isVIPExported)
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsJerseyVIPModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                            else
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsJerseyModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                        }
                    }
                    else
                    {
                        // Jersey rows without prices, VIP or plain.
                        foreach (var bull in listOfBullsAsBull)
                        {
                            if (isVIPExported)
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsJerseyWithoutPriceVIPModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                            else
                            {
                                var bullExportModel = iMapper.Map<ExportAllTraitsJerseyWithoutPriceModel>(bull);
                                lstExportBullList.Add(bullExportModel);
                            }
                        }
                    }
                }
            }
            else if (breed == "BS")
            {
                // Brown Swiss rows follow the same permission and VIP split as the other breeds.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsBrownSwissVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsBrownSwissModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
                else
                {
                    // These without-price Brown Swiss maps carry no explicit rules except VIP in
                    // the VIP group.
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsBrownSwissWithoutPriceVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsBrownSwissWithoutPriceModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
            }
            else if (breed == "AY")
            {
                // Ayrshire rows use the same split as Brown Swiss.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsAyrshireVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsAyrshireModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
                else
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsAyrshireWithoutPriceVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsAyrshireWithoutPriceModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
            }
            else if (breed == "GU")
            {
                // Guernsey rows use the same split as Brown Swiss.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsGuernseyVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsGuernseyModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
                else
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsGuernseyWithoutPriceVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsGuernseyWithoutPriceModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
            }
            else if (breed == "MS")
            {
                // Milking Shorthorn is the last recognised code; any other breed value falls
                // through every branch and adds no rows.
                if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor())
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsMilkingShorthornVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsMilkingShorthornModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
                else
                {
                    foreach (var bull in listOfBullsAsBull)
                    {
                        if (isVIPExported)
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsMilkingShorthornWithoutPriceVIPModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                        else
                        {
                            var bullExportModel = iMapper.Map<ExportAllTraitsMilkingShorthornWithoutPriceModel>(bull);
                            lstExportBullList.Add(bullExportModel);
                        }
                    }
                }
            }
            // Holds one row per input bull when the breed matched a branch, and is empty for an
            // empty input or an unrecognised first breed code.
            return lstExportBullList;
        }
    }
}
