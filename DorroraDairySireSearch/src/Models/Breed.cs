/*
 * Describes the dairy breeds offered for bull searches and the index traits each one can be ranked
 * by, and starts a search for a chosen pair. GetBreeds builds a fresh list of seven breeds,
 * filling names, icons and trait entries from Application.Current.Resources, TranslationHelper and
 * the current language setting. It calls CreateTraitView once per trait to build the tile shown
 * for that trait. Each Breed carries a command bound to OpenBreedListView, which reads the breed
 * and trait codes stored in SettingsHelper, shows a loading screen, logs an analytics event and
 * pushes the bull list page with a BreedTraitSearchModel. When SettingsHelper reports that no
 * bulls are loaded, an alert is shown instead and no page is pushed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Views.Bull;
using Skyline.Forms;
using Dorrora.Style.Forms;
using Microsoft.AppCenter.Analytics;
using Xamarin.Essentials;
using Xamarin.Forms;
using Command = Xamarin.Forms.Command;

namespace Dorrora.DairySireSearch.Models
{
    /// <summary>
    /// Serializable data object for one breed: Code holds one of the BreedCode constants, Name one
    /// of the BreedName keys, and DisplayName the translation of Name as it stood when GetBreeds
    /// ran.
    /// </summary>
    [Serializable]
    public class Breed
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string ImageString { get; set; }
        public string DisplayName { get; set; }
        /// <summary>
        /// Position of the breed in the list GetBreeds returns, from 0 for Holstein to 6 for
        /// Milking Shorthorn.
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// The trait codes used here (ICC, NM, CM, TPI, JPI, PPR, PTI) are the same strings
        /// OpenBreedListView translates and compares, as in its JPI check.
        /// </summary>
        public List<Trait> Traits { get; set; }

        /// <summary>
        /// Builds the tile for one trait: a grid holding a light-gray frame that wraps a white
        /// frame, with either the name as bold text or the icon image inside. displayName is only
        /// read when hasDisplayName is true, and imageString only when it is false.
        /// </summary>
        public static View CreateTraitView(string imageString, string displayName, bool hasDisplayName)
        {
            // The converter is called with every argument null and its result is cast to int. The
            // same width is requested for the grid and both frames, so the tile keeps one fixed
            // width whatever it contains.
            var startViewWidthConverter = new StartViewWidthConverter();
            var width = (int)startViewWidthConverter.Convert(null, null, null, null);

            // Bottom padding of 15 spaces stacked tiles apart. Zero row spacing keeps the single
            // frame flush with the grid.
            var parentGrid = new Grid
            {
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Padding = new Thickness(0, 0, 0, 15),
                MinimumWidthRequest = width,
                WidthRequest = width,
            };

            // The outer frame is 70 high with 3 of padding on every side. The 64-high white inner
            // frame therefore leaves a 3-unit light-gray border around it (70 - 3 - 3 = 64).
            var frame = new Frame
            {
                BackgroundColor = DorroraColors.LightGray,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 1,
                IsClippedToBounds = true,
                HeightRequest = 70,
                Padding = new Thickness(3),
                MinimumWidthRequest = width,
                WidthRequest = width,
                HasShadow = false
            };

            // The white inner frame fills the outer frame's padded area. Its content is not
            // clipped to its bounds.
            var innerFrame = new Frame
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.Center,
                CornerRadius = 1,
                IsClippedToBounds = false,
                HeightRequest = 64,
                MinimumWidthRequest = width,
                WidthRequest = width,
                HasShadow = false
            };

            // Font size shrinks with name length so the text fits the fixed width. On a phone, a
            // name longer than 20 characters gets 14 and one longer than 13 gets 20. On any other
            // idiom, a name longer than 15 gets 17. Everything else stays at 25. For example, a
            // 17-character name gets 20 on a phone and 17 on a tablet.
            if (hasDisplayName)
            {
                var fontSize = 25;
                // The first matching branch wins, so the test for more than 20 characters has to
                // come before the one for more than 13, or long phone names would get 20.
                if (displayName.Length > 20 && DeviceInfo.Idiom == DeviceIdiom.Phone)
                {
                    fontSize = 14;
                }
                else if (displayName.Length > 13 && DeviceInfo.Idiom == DeviceIdiom.Phone)
                {
                    fontSize = 20;
                }
                else if (displayName.Length > 14 && DeviceInfo.Idiom == DeviceIdiom.Phone)
                {
                    fontSize = 22;
                }
                else if (displayName.Length > 15 && DeviceInfo.Idiom != DeviceIdiom.Phone)
                {
                    fontSize = 17;
                }

                // The label allows two lines and truncates at the end beyond that, so a long
                // translation is cut off instead of widening the tile.
                innerFrame.Content = new Label
                {
                    Text = displayName,
                    TextColor = DorroraColors.Action,
                    FontAttributes = FontAttributes.Bold,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    FontFamily = "Roboto-Black",
                    LineBreakMode = LineBreakMode.TailTruncation,
                    FontSize = fontSize,
                    MaxLines = 2,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                };
            }
            else
            {
                // Icon-only tiles (the ICC entries pass false) show the image at height 35.
                // AspectFit keeps its proportions inside the 64-high white frame.
                innerFrame.Content = new Image
                {
                    Source = imageString,
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 35,
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0)
                };
            }

            // The nesting is grid, then outer frame, then inner frame, then label or image. The
            // grid is what each Trait stores as its TraitItemTemplate.
            frame.Content = innerFrame;
            parentGrid.Children.Add(frame);

            return parentGrid;
        }

        /// <summary>
        /// Builds a new list on every call, so resources, translations and the language setting are
        /// read at call time and every Trait gets newly created views. A list obtained earlier
        /// keeps the translations it was built with. Breeds appear in Index order 0 to 6, and each
        /// trait list is indexed from 0.
        /// </summary>
        public static List<Breed> GetBreeds()
        {
            var breeds = new List<Breed>();

            // Holstein, Jersey and Mixed each get four traits starting with ICC, while the other
            // four breeds get three traits and no ICC. For NM and CM, DisplayName holds the
            // translation key while the tile shows the translated text upper-cased. The TPI, JPI,
            // PPR and PTI tiles use the translation as returned.
            breeds.Add(new Breed
            {
                Index = 0,
                Code = BreedCode.HO,
                Name = BreedName.Holstein,
                DisplayName = TranslationHelper.Translate(BreedName.Holstein),
                ImageString = Application.Current.Resources["BullHODarkString"] as string,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        // ICC is the only icon-only trait: HasDisplayName is false and no
                        // DisplayName is set. Here ImageString takes the Chinese icon resource
                        // when the language setting is "zh-CN", while the tile is built from
                        // IndexICCIconString in either case.
                        Index = 0,
                        Code = "ICC",
                        Name = "ICC",
                        ImageString = SettingsHelper.SelectedLanguage == "zh-CN" ? Application.Current.Resources["IndexICCIconChineseString"] as string : Application.Current.Resources["IndexICCIconString"] as string,
                        HasDisplayName = false,
                        TraitItemTemplate = CreateTraitView(SettingsHelper.SelectedLanguage == "zh-CN" ? Application.Current.Resources["IndexICCIconString"] as string : Application.Current.Resources["IndexICCIconString"] as string, "ICC", false)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 3,
                        Code = "TPI",
                        Name = "TPI",
                        DisplayName = "TPI",
                        ImageString = Application.Current.Resources["IndexTPIIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexTPIIconString"] as string, TranslationHelper.Translate("TPI"), true),
                        HasDisplayName = true
                    },
                }
            });

            // Jersey has Holstein's first three traits, with JPI as its fourth in place of TPI.
            breeds.Add(new Breed
            {
                Index = 1,
                Code = BreedCode.JE,
                Name = BreedName.Jersey,
                DisplayName = TranslationHelper.Translate(BreedName.Jersey),
                ImageString = Application.Current.Resources["BullJEDarkString"] as string,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        // Both branches of this language check name IndexICCIconString, so
                        // Jersey's ICC image and tile use the same resource under every language.
                        Index = 0,
                        Code = "ICC",
                        Name = "ICC",
                        ImageString = SettingsHelper.SelectedLanguage == "zh-CN" ? Application.Current.Resources["IndexICCIconString"] as string : Application.Current.Resources["IndexICCIconString"] as string,
                        HasDisplayName = false,
                        TraitItemTemplate = CreateTraitView(SettingsHelper.SelectedLanguage == "zh-CN" ? Application.Current.Resources["IndexICCIconString"] as string : Application.Current.Resources["IndexICCIconString"] as string, "ICC", false)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 3,
                        Code = "JPI",
                        Name = "JPI",
                        ImageString = Application.Current.Resources["IndexJPIIconString"] as string,
                        DisplayName = "JPI",
                        HasDisplayName = true,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexJPIIconString"] as string, TranslationHelper.Translate("JPI"), true)
                    },
                }
            });

            // The Mixed breed uses code XD and the same trait codes as Jersey.
            breeds.Add(new Breed
            {
                Index = 2,
                Code = BreedCode.XD,
                Name = BreedName.Mixed,
                DisplayName = TranslationHelper.Translate(BreedName.Mixed),
                ImageString = Application.Current.Resources["BullXDDarkString"] as string,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        // Mixed reuses Jersey's JPI code and icon but displays "URPI".
                        // OpenBreedListView applies the same relabelling when the stored breed is
                        // XD and the trait is JPI, so the search header matches the tile.
                        Index = 0,
                        Code = "ICC",
                        Name = "ICC",
                        ImageString = SettingsHelper.SelectedLanguage == "zh-CN" ? Application.Current.Resources["IndexICCIconString"] as string : Application.Current.Resources["IndexICCIconString"] as string,
                        HasDisplayName = false,
                        TraitItemTemplate = CreateTraitView(SettingsHelper.SelectedLanguage == "zh-CN" ? Application.Current.Resources["IndexICCIconString"] as string : Application.Current.Resources["IndexICCIconString"] as string, "ICC", false)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 3,
                        Code = "JPI",
                        Name = "JPI",
                        ImageString = Application.Current.Resources["IndexJPIIconString"] as string,
                        DisplayName = "URPI",
                        HasDisplayName = true,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexJPIIconString"] as string, TranslationHelper.Translate("URPI"), true)
                    },
                }
            });

            // Brown Swiss has no ICC entry, so NM and CM sit at indexes 0 and 1, one lower than
            // for the first three breeds, followed by PPR.
            breeds.Add(new Breed
            {
                Index = 3,
                Code = BreedCode.BS,
                Name = BreedName.BrownSwiss,
                DisplayName = TranslationHelper.Translate(BreedName.BrownSwiss),
                ImageString = Application.Current.Resources["BullBSDarkString"] as string,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        Index = 0,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "PPR",
                        Name = "PPR",
                        ImageString = Application.Current.Resources["IndexPPRIconString"] as string,
                        DisplayName = "PPR",
                        HasDisplayName = true,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexPPRIconString"] as string, TranslationHelper.Translate("PPR"), true)
                    },
                }
            });

            // Ayrshire ranks by NM, CM and PTI.
            breeds.Add(new Breed
            {
                Index = 4,
                Code = BreedCode.AY,
                DisplayName = TranslationHelper.Translate(BreedName.Ayrshire),
                ImageString = Application.Current.Resources["BullAYDarkString"] as string,
                Name = BreedName.Ayrshire,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        Index = 0,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "PTI",
                        Name = "PTI",
                        ImageString = Application.Current.Resources["IndexPTIIconString"] as string,
                        DisplayName = "PTI",
                        HasDisplayName = true,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexPTIIconString"] as string, TranslationHelper.Translate("PTI"), true)
                    },
                }
            });

            // Guernsey's three traits match Ayrshire's, ending with PTI.
            breeds.Add(new Breed
            {
                Index = 5,
                Code = BreedCode.GU,
                DisplayName = TranslationHelper.Translate(BreedName.Guernsey),
                ImageString = Application.Current.Resources["BullGUDarkString"] as string,
                Name = BreedName.Guernsey,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        Index = 0,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "PTI",
                        Name = "PTI",
                        ImageString = Application.Current.Resources["IndexPTIIconString"] as string,
                        DisplayName = "PTI",
                        HasDisplayName = true,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexPTIIconString"] as string, TranslationHelper.Translate("PTI"), true)
                    },
                }
            });

            // Milking Shorthorn's three traits match Brown Swiss's, ending with PPR.
            breeds.Add(new Breed
            {
                Index = 6,
                Code = BreedCode.MS,
                Name = BreedName.MilkingShorthorn,
                DisplayName = TranslationHelper.Translate(BreedName.MilkingShorthorn),
                ImageString = Application.Current.Resources["BullMSDarkString"] as string,
                Traits = new List<Trait>()
                {
                    new Trait
                    {
                        Index = 0,
                        Code = "NM",
                        Name = "NetMeritName",
                        DisplayName = "NetMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexLifetimeNetMeritIconString"] as string, TranslationHelper.Translate("NetMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 1,
                        Code = "CM",
                        Name = "CheeseMeritName",
                        DisplayName = "CheeseMeritName",
                        HasDisplayName = true,
                        ImageString = Application.Current.Resources["IndexCheeseMeritIconString"] as string,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexCheeseMeritIconString"] as string, TranslationHelper.Translate("CheeseMeritName").ToUpper(), true)
                    },
                    new Trait
                    {
                        Index = 2,
                        Code = "PPR",
                        Name = "PPR",
                        ImageString = Application.Current.Resources["IndexPPRIconString"] as string,
                        DisplayName = "PPR",
                        HasDisplayName = true,
                        TraitItemTemplate = CreateTraitView(Application.Current.Resources["IndexPPRIconString"] as string, TranslationHelper.Translate("PPR"), true)
                    },
                }
            });

            // Seven breeds in all, each with Index equal to its list position.
            return breeds;
        }

        /// <summary>
        /// The command is assigned here because its setter is private; invoking
        /// OpenBreedListViewCommand runs OpenBreedListView.
        /// </summary>
        public Breed()
        {
            OpenBreedListViewCommand = new Command(OpenBreedListView);
        }

        // Not data: kept out of a saved filter's JSON, which may only name this assembly's types.
        [Newtonsoft.Json.JsonIgnore]
        public ICommand OpenBreedListViewCommand { private set; get; }

        /// <summary>
        /// Starts a bull search from the breed and trait codes stored in SettingsHelper rather than
        /// from this instance's Code, so the selection has to be saved there before the command
        /// runs. Being async void, it cannot be awaited and returns to its caller at the first
        /// await.
        /// </summary>
        public async void OpenBreedListView()
        {
            if (SettingsHelper.BullsAreLoaded)
            {
                // The codes are read once into locals, so the header text, analytics event and
                // search model all use the same pair.
                var breedCode = SettingsHelper.BreedCode;
                var traitCode = SettingsHelper.TraitCode;
                var searchString = string.Empty;
                // The Mixed breed stores its fourth trait as JPI but shows it as URPI. The header
                // then reads like "(Breed: XD, Index: URPI)", with each label translated.
                if (breedCode == BreedCode.XD && traitCode == "JPI")
                {
                    searchString = $"({TranslationHelper.Translate("Breed")}: {breedCode}, {TranslationHelper.Translate("Index")}: {TranslationHelper.Translate("URPI")})";
                }
                else
                {
                    // Other pairs use the translation of the trait code itself; for example, breed
                    // HO with trait NM gives "(Breed: HO, Index: " followed by the translation of
                    // "NM" and ")".
                    searchString = $"({TranslationHelper.Translate("Breed")}: {breedCode}, {TranslationHelper.Translate("Index")}: {TranslationHelper.Translate(traitCode)})";
                }

                // The loading screen goes up before navigation, and this method hides it only when
                // PushAsync throws.
                await LoadingScreenHelper.ShowLoadingScreen(TranslationHelper.Translate("FindingBulls"), searchString);
                // The chosen pair is recorded before the page is pushed, so the event is sent even
                // if navigation then fails.
                Analytics.TrackEvent("BullSearch_BreedTrait", new Dictionary<string, string>
                {
                    { "Breed", breedCode },
                    { "Trait", traitCode }
                });

                try
                {
                    // The bull list page receives the codes as a BreedTraitSearchModel passed
                    // alongside it.
                    await AppNavigation.PushAsync(new BullListView(), new BreedTraitSearchModel { BreedCode = breedCode, TraitCode = traitCode });
                }
                catch (Exception)
                {
                    // An exception from navigation is caught here: the loading screen is hidden,
                    // nothing else is shown and the exception is not rethrown.
                    await LoadingScreenHelper.HideLoadingScreen();
                }
            }
            else
            {
                // Without loaded bulls, no search runs. The user gets a translated alert, and once
                // the alert call completes a failure event is logged.
                await AppNavigation.DisplayAlert(TranslationHelper.Translate("NoBullsLoadedTitle"), TranslationHelper.Translate("NoBullsLoadedMessage"), TranslationHelper.Translate("Ok"));
                Analytics.TrackEvent("BullSearch_ShowBullsClickedFailure");
            }
        }
    }
}
