/*
 * Sets up the app's resource dictionary at startup. The shared style's dictionaries are merged
 * into the root resources, and their platform-dependent fonts and sizes are also copied as
 * resolved plain values. The app's own converters, platform values, image file names, styles and
 * item templates are gathered in a separate dictionary, which is merged into the root last.
 * Lookups made while building go straight to dorroraStyle or to the gathered dictionary, not
 * through the root. The styles and templates therefore do not depend on the merge order. Every key
 * added to the gathered dictionary must be unique, since Add throws on a key it already holds.
 */
using System.Linq;
using Dorrora.Style.Forms;
using Dorrora.DairySireSearch.Converters;
using Skyline.Forms;
using Syncfusion.SfDataGrid.XForms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch
{
    public partial class App : Application
    {
        /// <summary>
        /// Nothing is returned; every result lands in this.Resources' merged dictionaries, in three
        /// steps: the style's child dictionaries, then the style itself, then the gathered app
        /// dictionary. A second call adds the style dictionaries again and appends a second
        /// gathered dictionary with fresh converter and style instances.
        /// </summary>
        private void InitializeResources()
        {
            // One instance serves two roles: it is merged into the root, and it is the source the
            // style setters read below. Those setters hold the values this instance has at this
            // moment, not live references to its keys.
            var dorroraStyle = new DorroraStyle();
            // Collects every app-level entry. It stays detached from the root until the last line,
            // so its keys cannot be found through the app's resources while this method runs. The
            // template factories below read it directly and run only after it is filled.
            var resources = new ResourceDictionary();
            // The method only appends merged dictionaries to the app's own dictionary and never
            // adds keys to it directly.
            var root = this.Resources;
            // The shared style's fonts, colours and sizes one level up too, where the resource
            // indexer (Application.Current.Resources[key]) looks.
            foreach (var styleDictionary in dorroraStyle.MergedDictionaries) root.MergedDictionaries.Add(styleDictionary);
            // Its platform fonts and sizes hold the running platform's value here, as the pages'
            // C# resource reads cast them to string and double.
            foreach (var entry in dorroraStyle.MergedDictionaries.SelectMany(styleDictionary => styleDictionary))
            {
                // Only OnPlatform<string> and OnPlatform<double> wrappers are copied; every other
                // entry type stays only in the style dictionaries. The casts use OnPlatform's
                // conversion operator, which returns the value set for Device.RuntimePlatform, so
                // a platform-specific font entry becomes a plain string under the same key. Add
                // throws if a key repeats across two style dictionaries, or if a later app key
                // equals one of these.
                if (entry.Value is OnPlatform<string> font) resources.Add(entry.Key, (string)font);
                else if (entry.Value is OnPlatform<double> size) resources.Add(entry.Key, (double)size);
            }
            // The style dictionary itself is merged after its children, so its own top-level keys
            // can be found from the root as well as the keys of its merged dictionaries.
            root.MergedDictionaries.Add(dorroraStyle);

            // Each converter is created once and shared by every binding that names its key, so a
            // converter must not keep state that belongs to a single binding.
            resources.Add("InverseBooleanConverter", new InverseBooleanConverter());
            resources.Add("TranslateConverter", new TranslateConverter());
            resources.Add("StartViewWidthConverter", new StartViewWidthConverter());
            resources.Add("StartViewHeightConverter", new StartViewHeightConverter());
            resources.Add("CarouselItemWidthConverter", new CarouselItemWidthConverter());
            resources.Add("CarouselItemHeightConverter", new CarouselItemHeightConverter());
            resources.Add("CarouselRowHeightConverter", new CarouselRowHeightConverter());
            resources.Add("StartViewTextSizeConverter", new StartViewTextSizeConverter());
            resources.Add("StartViewTextMarginConverter", new StartViewTextMarginConverter());
            // The two comparers are stored like the converters: one shared instance per key.
            resources.Add("PriceComparer", new PriceComparer());
            resources.Add("SexedPriceComparer", new SexedPriceComparer());
            resources.Add("HeightStartViewConverter", new HeightStartViewConverter());
            resources.Add("ConformationListViewMarginConverter", new ConformationListViewMarginConverter());
            resources.Add("BoolToVisibilityConverter", new BoolToVisibilityConverter());
            resources.Add("NullableBoolToVisibilityConverter", new NullableBoolToVisibilityConverter());
            resources.Add("ByteArrayToImageSourceConverter", new ByteArrayToImageSourceConverter());
            resources.Add("NotNullToBooleanConverter", new NotNullToBooleanConverter());
            resources.Add("StringIsEmptyToBooleanConverter", new StringIsEmptyToBooleanConverter());
            resources.Add("NewsVisibleConverter", new NewsVisibleConverter());
            resources.Add("DoubleCurrencyPrefaceConverter", new DoubleCurrencyPrefaceConverter());
            resources.Add("DoublePrefaceConverter", new DoublePrefaceConverter());
            resources.Add("BullInDataBoolToColorConverter", new BullInDataBoolToColorConverter());
            resources.Add("UnregisteredToJPILabelConverter", new UnregisteredToJPILabelConverter());
            resources.Add("DontShowInReleaseConverter", new DontShowInReleaseConverter());

            // Platform values are resolved here: the pages read resources by casting them to the value type.
            resources.Add("BottomBarPadding", (Thickness)new OnPlatformWithWindows<Thickness>
            {
                // Thickness takes left, top, right and bottom. Android and Windows get 10 at the
                // sides and 5 above and below; iOS gets 10 above and 15 below.
                Android = new Thickness(10, 5, 10, 5),
                Windows = new Thickness(10, 5, 10, 5),
                iOS = new Thickness(10, 10, 10, 15)
            });
            // Windows gets the wider min and max box, 135 against 85 elsewhere. It is stored as a
            // double, so readers must cast it to double; an int unboxing throws.
            resources.Add("MinMaxTextBoxWidth", (double)new OnPlatformWithWindows<double>
            {
                Android = 85,
                Windows = 135,
                iOS = 85
            });

            // Images are stored as plain file names. Assigned to a Source property, a name
            // converts to a file image source that each platform looks up among its own bundled
            // images. Two keys may share a file, as DoneBlackString and DoneBlackIconString do,
            // but no key may repeat.
            resources.Add("HighlightIconString", "HighlightTraitsIcon.png");
            resources.Add("GeneralIconString", "general_trans.png");
            resources.Add("CallIconString", "call_primary.png");
            resources.Add("EmailIconString", "email_primary.png");
            resources.Add("ICCIconString", "icc_trans.png");
            resources.Add("ProductionIconString", "production_trans.png");
            resources.Add("HealthIconString", "health_trans.png");
            resources.Add("CalvingIconString", "calving_trans.png");
            resources.Add("ConformationIconString", "conformation_trans.png");
            resources.Add("AppIconString", "app_icon.png");
            resources.Add("AppSplashString", "logo_splash.png");
            resources.Add("DorroraLogoString", "dorrora_logo.png");
            resources.Add("IndexCheeseMeritIconString", "cheese_merit_white.png");
            resources.Add("IndexICCIconString", "icc_logo.png");
            resources.Add("ICCLogoWhiteString", "icc_logo_white.png");
            resources.Add("IndexJPIIconString", "jpi_white.png");
            resources.Add("IndexLifetimeNetMeritIconString", "lnm_white.png");
            resources.Add("IndexPPRIconString", "ppr_white.png");
            resources.Add("IndexPTIIconString", "pti_white.png");
            resources.Add("IndexTPIIconString", "tpi_white.png");
            // Breed image keys follow the breed code in the file name, so BullHOString names
            // bull_ho.png and BullHODarkString names bull_ho_dark.png.
            resources.Add("BullAYString", "bull_ay.png");
            resources.Add("BullAYDarkString", "bull_ay_dark.png");
            resources.Add("BullGUString", "bull_gu.png");
            resources.Add("BullGUDarkString", "bull_gu_dark.png");
            resources.Add("BullBSString", "bull_bs.png");
            resources.Add("BullBSDarkString", "bull_bs_dark.png");
            resources.Add("BullHOString", "bull_ho.png");
            resources.Add("BullHODarkString", "bull_ho_dark.png");
            resources.Add("BullJEString", "bull_je.png");
            resources.Add("BullJEDarkString", "bull_je_dark.png");
            resources.Add("BullMSString", "bull_ms.png");
            resources.Add("BullMSDarkString", "bull_ms_dark.png");
            resources.Add("BullXDDarkString", "bull_xd_dark.png");
            resources.Add("EyeIconString", "eye.png");
            resources.Add("FilterWhiteString", "filter_white.png");
            resources.Add("HamburgerMenuBlackString", "baseline_menu_black.png");
            resources.Add("HamburgerMenuPrimaryString", "menu_primary.png");
            resources.Add("FilterBlackString", "funnel_black.png");
            resources.Add("ExportBlackString", "export_black.png");
            resources.Add("DoneBlackString", "done_black.png");
            resources.Add("ResetAllPrimaryString", "reset_primary.png");
            resources.Add("ShareBlackString", "share_black.png");
            resources.Add("ArrowLeftString", "arrow_left_primary.png");
            resources.Add("ArrowRightPrimaryString", "arrow_right_primary.png");
            resources.Add("ArrowRightString", "arrow_right_dark.png");
            resources.Add("ArrowRightWhiteString", "arrow_right_white.png");
            // ArrowRightWhiteString and ArrowRightStringWhite are distinct keys naming distinct
            // files, so swapping them shows a different image.
            resources.Add("ArrowRightStringWhite", "right_arrow_white.png");
            resources.Add("RemoveIconString", "remove.png");
            resources.Add("CoverPageOneImageString", "cover_page_one.png");
            resources.Add("CoverPageTwoImageString", "cover_page_two.png");
            resources.Add("CoverPageThreeImageString", "cover_page_three.png");
            resources.Add("CoverPageFourImageString", "cover_page_four.png");
            resources.Add("CoverPageFiveImageString", "cover_page_five.png");
            resources.Add("CoverPageSevenImageString", "cover_page_seven.png");
            resources.Add("MultiSelectWithCheckString", "multiselect_with_check.png");
            resources.Add("MultiSelectWithOutCheckString", "multiselect_without_check.png");
            resources.Add("HomeIconString", "home.png");
            resources.Add("FavoriteIconString", "favorite.png");
            resources.Add("SavedFiltersIconString", "saved_filters.png");
            resources.Add("HomeFilledIconString", "home_filled.png");
            resources.Add("FavoriteFilledIconString", "favorite_filled.png");
            resources.Add("SavedFiltersFilledIconString", "saved_filters_filled.png");
            resources.Add("DoneBlackIconString", "done_black.png");
            resources.Add("GarbageIconString", "trash_primary.png");
            resources.Add("FavoriteBlackOutlineIconString", "favorite_black_outline.png");
            resources.Add("FavoriteFilledRedIconString", "favorite_filled_red.png");
            resources.Add("FavoriteSelectedIconString", "favorite_selected.png");
            resources.Add("FavoriteUnselectedIconString", "favorite_unselected.png");
            resources.Add("ResetWhiteIconString", "reset_white.png");
            resources.Add("SaveWhiteIconString", "save.png");
            resources.Add("CompanyIconString", "company.png");
            resources.Add("RightBlackGoIconString", "right_black_go.png");
            resources.Add("EditIconString", "edit_primary.png");
            resources.Add("BullSearchImageString", "bull_search_search.png");
            resources.Add("GreenCutoutString", "green_cutout.png");
            resources.Add("BeefXDairyImageString", "BeefBuilder_Closeup_No_tags.png");
            resources.Add("BeefXDairyIconImageString", "BeefXDairyIcon.png");
            resources.Add("BeefXDairyHeadPhotoImageString", "shift_header.png");
            resources.Add("BeefXDairyShiftIconImageString", "shift_logo.png");
            resources.Add("AccountIconString", "AccountIcon.png");
            resources.Add("SignOutIconString", "SignOutIcon.png");
            resources.Add("SignInFacebookString", "facebook_login.png");
            resources.Add("SignInGoogleString", "google_login.png");
            resources.Add("SignInMicrosoftString", "microsoft_login.png");
            resources.Add("SignInAppleString", "apple_login.png");
            resources.Add("SignInDorroraString", "dorrora_logo_forexport.png");
            resources.Add("NewsIconImageString", "news_icon.png");
            resources.Add("PDFIconImageString", "pdf_primary.png");
            resources.Add("BullSearchIconString", "BullSearchIcon.png");
            resources.Add("IndexICCIconChineseString", "icc_trans_chinese.png");
            resources.Add("ClosePrimaryString", "close_primary.png");
            resources.Add("DonePrimaryString", "done_primary.png");
            resources.Add("FilterPrimaryString", "filter_primary.png");
            resources.Add("AddBoxPrimary", "add_box_primary.png");
            resources.Add("VIPIconString", "vip.png");
            resources.Add("VIPStartPageIconString", "vip_startview.png");
            resources.Add("VIPGeneticsPhotoImageString", "vip_genetics_graphic.png");
            resources.Add("VIPGeneticsLogoImageString", "vip_genetics_logo.png");

            // The two range-slider entries style the min and max box frames in
            // MinMaxFilterDataTemplate. Android gets a light grey box of 246, 246, 246 with a
            // shadow; iOS and Windows get a white box without one.
            resources.Add("RangeSliderTextboxBackgroundColor", (Color)new OnPlatformWithWindows<Color>
            {
                Android = Color.FromRgb(246, 246, 246),
                Windows = Color.White,
                iOS = Color.White
            });
            resources.Add("RangeSliderTextboxHasShadow", (bool)new OnPlatformWithWindows<bool>
            {
                Android = true,
                Windows = false,
                iOS = false
            });
            // Stored as a bool; true only on Windows.
            resources.Add("IsArrowsVisibleOnStartView", (bool)new OnPlatformWithWindows<bool>
            {
                Android = false,
                Windows = true,
                iOS = false
            });
            // Only the top differs: 30 on iOS against 5 elsewhere, with 10 at the sides and 5
            // below on every platform.
            resources.Add("TopBarPadding", (Thickness)new OnPlatformWithWindows<Thickness>
            {
                Android = new Thickness(10, 5, 10, 5),
                Windows = new Thickness(10, 5, 10, 5),
                iOS = new Thickness(10, 30, 10, 5)
            });
            // All three platforms get 45 here, while NavBarMinHeight below raises iOS to 60.
            resources.Add("GlobalNavBarHeight", (double)new OnPlatformWithWindows<double>
            {
                Android = 45,
                Windows = 45,
                iOS = 45
            });
            resources.Add("NavBarMinHeight", (double)new OnPlatformWithWindows<double>
            {
                Android = 45,
                Windows = 45,
                iOS = 60
            });
            // Icon, logo and back-icon heights are the same on every platform: 35, 26 and 25.
            resources.Add("IconHeight", (double)new OnPlatformWithWindows<double>
            {
                Android = 35,
                Windows = 35,
                iOS = 35
            });
            resources.Add("LogoHeight", (double)new OnPlatformWithWindows<double>
            {
                Android = 26,
                Windows = 26,
                iOS = 26
            });
            resources.Add("BackIconHeight", (double)new OnPlatformWithWindows<double>
            {
                Android = 25,
                Windows = 25,
                iOS = 25
            });
            // Stored as an int, so it must be read back with an int cast; unboxing it as a double
            // throws.
            resources.Add("StartViewNumberOfTapsOnBreedByPlatform", (int)new OnPlatformWithWindows<int>
            {
                Android = 1,
                Windows = 1,
                iOS = 1
            });

            // The type is written in full because, inside namespace Dorrora.DairySireSearch, a
            // bare Style is found as the namespace Dorrora.Style before the using directives are
            // searched. The setter values are read through dorroraStyle's indexer now, and a
            // missing key such as ActionVeryDark throws at startup.
            resources.Add("LabelSubheadingStyle", new Xamarin.Forms.Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = dorroraStyle["ActionVeryDark"]
                    },
                    new Setter
                    {
                        Property = Label.FontSizeProperty,
                        Value = dorroraStyle["H6"]
                    },
                    new Setter
                    {
                        Property = Label.FontFamilyProperty,
                        Value = dorroraStyle["Light"]
                    }
                }
            });
            // Same colour and font family as LabelSubheadingStyle; only the size differs, Body1
            // instead of H6.
            resources.Add("LabelBodyStyle", new Xamarin.Forms.Style(typeof(Label))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = dorroraStyle["ActionVeryDark"]
                    },
                    new Setter
                    {
                        Property = Label.FontSizeProperty,
                        Value = dorroraStyle["Body1"]
                    },
                    new Setter
                    {
                        Property = Label.FontFamilyProperty,
                        Value = dorroraStyle["Light"]
                    }
                }
            });
            // Added without a key, this is an implicit style keyed by its target type. It applies
            // to every NavigationPage that sets no Style of its own, but not to subclasses, since
            // ApplyToDerivedTypes stays false. A second keyless style for the same type makes Add
            // throw.
            resources.Add(new Xamarin.Forms.Style(typeof(NavigationPage))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = NavigationPage.BarBackgroundColorProperty,
                        Value = dorroraStyle["Action"]
                    },
                    new Setter
                    {
                        Property = NavigationPage.BarTextColorProperty,
                        Value = dorroraStyle["White"]
                    },
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = dorroraStyle["White"]
                    }
                }
            });
            // An implicit style: every plain Grid without its own Style starts with zero row and
            // column spacing. Layouts get no gaps between cells unless they set spacing
            // themselves.
            resources.Add(new Xamarin.Forms.Style(typeof(Grid))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = Grid.RowSpacingProperty,
                        Value = 0d
                    },
                    new Setter
                    {
                        Property = Grid.ColumnSpacingProperty,
                        Value = 0d
                    }
                }
            });

            // E9 is 233, so primary rows are slightly darker than alternate rows, which use F2, or
            // 242.
            resources.Add("TraitGridPrimaryBoxStyle", new Xamarin.Forms.Style(typeof(BoxView))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = (Color) Color.FromHex("#E9E9E9")
                    }
                }
            });

            // F2F2F2 is the same grey as AlternatingRowDataGridStyle, so trait grids built from
            // boxes stripe like the data grids.
            resources.Add("TraitGridAlternateBoxStyle", new Xamarin.Forms.Style(typeof(BoxView))
            {
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = (Color) Color.FromHex("#F2F2F2")
                    }
                }
            });

            // BasedOn keeps the shared Body1_Label style and replaces only the text colour. The
            // cast throws if that key holds anything other than a Style.
            resources.Add("BodyOne_Label", new Xamarin.Forms.Style(typeof(Label))
            {
                BasedOn = (Xamarin.Forms.Style) dorroraStyle["Body1_Label"],
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = dorroraStyle["DarkGray"]
                    }
                }
            });

            // Same pattern over Body2_Label, again changing only the text colour.
            resources.Add("BodyTwo_Label", new Xamarin.Forms.Style(typeof(Label))
            {
                BasedOn = (Xamarin.Forms.Style) dorroraStyle["Body2_Label"],
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = dorroraStyle["DarkGray"]
                    }
                }
            });

            // TextAlignmentConverter and FontAttributesConverter turn the strings Center and Bold
            // into enum values the same way XAML attributes do. The title sits 10 in from the left
            // in a 35-high cell, bold and black.
            resources.Add("TraitGridTitleStyle", new Xamarin.Forms.Style(typeof(Label))
            {
                BasedOn = (Xamarin.Forms.Style) dorroraStyle["Body1_Label"],
                Setters =
                {
                    new Setter
                    {
                        Property = Label.VerticalTextAlignmentProperty,
                        Value = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Center")
                    },
                    new Setter
                    {
                        Property = VisualElement.HeightRequestProperty,
                        Value = 35d
                    },
                    new Setter
                    {
                        Property = View.MarginProperty,
                        Value = new Thickness(10, 0, 0, 0)
                    },
                    new Setter
                    {
                        Property = Label.FontAttributesProperty,
                        Value = (FontAttributes) new FontAttributesConverter().ConvertFromInvariantString("Bold")
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = dorroraStyle["Black"]
                    }
                }
            });

            // Mirror of TraitGridTitleStyle for the value column: the same 35 height and vertical
            // centring, but a 10 margin on the right and text aligned to End. Titles and values
            // thus sit at opposite edges of the same row.
            resources.Add("TraitGridValueStyle", new Xamarin.Forms.Style(typeof(Label))
            {
                BasedOn = (Xamarin.Forms.Style) dorroraStyle["Body1_Label"],
                Setters =
                {
                    new Setter
                    {
                        Property = VisualElement.HeightRequestProperty,
                        Value = 35d
                    },
                    new Setter
                    {
                        Property = Label.VerticalTextAlignmentProperty,
                        Value = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Center")
                    },
                    new Setter
                    {
                        Property = View.MarginProperty,
                        Value = new Thickness(0, 0, 10, 0)
                    },
                    new Setter
                    {
                        Property = Label.HorizontalTextAlignmentProperty,
                        Value = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("End")
                    },
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = dorroraStyle["Black"]
                    }
                }
            });

            // The style is a bindable object, so the colour is set through its property. 242, 242,
            // 242 with alpha 255 is an opaque F2F2F2.
            var alternatingRowDataGridStyle = new DataGridStyle();
            alternatingRowDataGridStyle.SetValue(DataGridStyle.AlternatingRowColorProperty, Color.FromRgba(242, 242, 242, 255));
            resources.Add("AlternatingRowDataGridStyle", alternatingRowDataGridStyle);

            // 90 is the sum of the template's row heights, 25 + 40 + 25. The margin of 20 above
            // and below is not included, so a row takes 130 in all. Stored as an int, so it must
            // be read back as an int.
            resources.Add("MinMaxFilterDataTemplateHeight", 90);
            // DataTemplate calls this factory for each item, so every row gets its own grid and
            // controls. Columns are star, 35, 20, 35, star. In the middle row the three fixed
            // columns hold nothing; they only space the min and max boxes apart.
            resources.Add("MinMaxFilterDataTemplate", new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    Margin = new Thickness(0, 20),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition
                        {
                            Height = new GridLength(25)
                        },
                        new RowDefinition
                        {
                            Height = new GridLength(40)
                        },
                        new RowDefinition
                        {
                            Height = new GridLength(25)
                        }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition
                        {
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                        new ColumnDefinition
                        {
                            Width = new GridLength(35)
                        },
                        new ColumnDefinition
                        {
                            Width = new GridLength(20)
                        },
                        new ColumnDefinition
                        {
                            Width = new GridLength(35)
                        },
                        new ColumnDefinition
                        {
                            Width = new GridLength(1, GridUnitType.Star)
                        },
                    }
                };
                // The row's context is a MinMaxFilterViewModel: the trait's name and remove button
                // above, its minimum and maximum boxes below.
                var name = new Label();
                // Row 0, columns 0 to 3: the name spans four columns, leaving column 4 for the
                // remove button.
                name.SetBinding(Label.TextProperty, "Filter.DisplayName");
                Grid.SetColumnSpan(name, 4);
                grid.Children.Add(name);
                // The cast to string is needed because the indexer returns object; the string then
                // converts to an image source. The lookup runs each time a row is built and reads
                // the gathered dictionary directly, which holds the key by then.
                var remove = new ImageButton { Source = (string)resources["RemoveIconString"] };
                // Both the button's visibility and its command come from the row's view model.
                remove.SetBinding(VisualElement.IsVisibleProperty, "IsRemoveVisible");
                remove.SetBinding(ImageButton.CommandProperty, "OnResetSelectMinMaxFilterClickedCommand");
                Grid.SetColumn(remove, 4);
                grid.Children.Add(remove);
                // The minimum goes in column 0 and the maximum in column 4, both in row 1, the
                // 40-high row. Add(view, left, top) places each frame.
                foreach (var (valuePath, column) in new[] { ("MinSelectedItem", 0), ("MaxSelectedItem", 4) })
                {
                    var value = new Dorrora.DairySireSearch.CustomRenderers.DorroraNumericTextBox();
                    // The binding is TwoWay, so typing in the box writes back to MinSelectedItem
                    // or MaxSelectedItem instead of only displaying it.
                    value.SetBinding(Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox.ValueProperty, valuePath, BindingMode.TwoWay);
                    // With zero padding the box fills its frame, while the frame supplies the
                    // platform background and shadow. Both were stored already resolved, so the
                    // casts to Color and bool succeed.
                    grid.Children.Add(new Frame
                    {
                        Padding = 0,
                        BackgroundColor = (Color)resources["RangeSliderTextboxBackgroundColor"],
                        HasShadow = (bool)resources["RangeSliderTextboxHasShadow"],
                        Content = value
                    }, column, 1);
                }
                return grid;
            }));

            // Each breed item starts as a grid with 3 of padding at the left and right and none
            // above or below.
            resources.Add("StartViewBreedTemplate", new DataTemplate(() =>
            {
                return new Grid
                {
                    Padding = new Thickness(3, 0),
                    ColumnSpacing = 0,
                    RowSpacing = 0
                };
            }));

            // Four fixed rows of 25, 2, 24 and 2, for 53 in all, with zero spacing so nothing is
            // added between them.
            resources.Add("StartViewTraitTemplate", new DataTemplate(() =>
            {
                return new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition
                        {
                            Height = new GridLength(25)
                        },
                        new RowDefinition
                        {
                            Height = new GridLength(2)
                        },
                        new RowDefinition
                        {
                            Height = new GridLength(24)
                        },
                        new RowDefinition
                        {
                            Height = new GridLength(2)
                        }
                    }
                };
            }));

            // Only from here are the gathered keys, including the resolved font and size values,
            // reachable through the app's resources.
            root.MergedDictionaries.Add(resources);
        }
    }
}
