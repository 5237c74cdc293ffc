/*
 * Builds the application object and a reusable row template for filtering a trait by a minimum and
 * maximum value. The constructor loads the XAML resources, registers the Syncfusion license from
 * them, and shows the splash screen inside a navigation page. MinMaxEntryTemplate calls
 * CreateMinMaxEntryView each time it inflates a row, and that method builds the grid in code from
 * the helper methods below. Every visual value comes from Application.Current.Resources, so the
 * template only works once the App constructor has loaded them.
 */
using System;
using Syncfusion.SfDataGrid.XForms;
using Syncfusion.Licensing;
using Dorrora.DairySireSearch.CustomRenderers;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.Views;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Dorrora.DairySireSearch.Views.Kamakura;
using Dorrora.Style.Forms;
using Xamarin.Forms;

[assembly: Dependency(typeof(SettingsService))]

namespace Dorrora.DairySireSearch
{
    public partial class App : Application
    {
        /// <summary>
        /// The factory runs each time the template inflates content, so every row gets its own
        /// grid. Its bindings resolve against that row's BindingContext.
        /// </summary>
        public static DataTemplate MinMaxEntryTemplate { get; } = new DataTemplate(CreateMinMaxEntryView);

        public App()
        {
            // Must run first, because it loads the resource dictionary that the license lookup
            // below and the template factory read from.
            InitializeComponent();

            // Set Syncfusion license, available via your Syncfusion account.
            var license = (string) Current.Resources["SyncfusionLicense"];
            // Registered before any Syncfusion control is created, including any on the splash
            // page set just after.
            SyncfusionLicenseProvider.RegisterLicense(license);
            // The splash page is wrapped in a NavigationPage so later pages can be pushed onto its
            // stack.
            MainPage = new NavigationPage(new DorroraSplashScreen());

          Console.WriteLine(Helpers.Settings.NonVeryBadSelectionLimit);
          Console.WriteLine(Helpers.Settings.QueryTimeout);
        }
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }

        private static View CreateMinMaxEntryView()
        {
            // Each key used below must exist in the application resources with the type it is cast
            // to. The indexer throws on a missing key and the cast throws on a wrong type.
            var resources = Current.Resources;

            var grid = new Grid
            {
                ColumnSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 85,
                MinimumWidthRequest = 300,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // There are four columns: min box (auto), separator (star, takes the leftover width),
            // max box (auto) and checkbox (fixed 35).
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(35) });
            // Row 0 holds the trait name and row 1 holds the inputs.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var traitDisplayLabel = new Label
            {
                Style = (Xamarin.Forms.Style)resources["Body1_Label"],
                Margin = new Thickness(0, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalTextAlignment = TextAlignment.Center,
                TextColor = (Color)resources["MediumGray"]
            };
            // The label, both text boxes and the checkbox all bind IsEnabled to
            // MinMax.IsMinMaxValid, so the whole row is enabled or disabled together.
            traitDisplayLabel.SetBinding(VisualElement.IsEnabledProperty, "MinMax.IsMinMaxValid");
            traitDisplayLabel.SetBinding(Label.TextProperty, "MinMaxFilter.DisplayName");
            Grid.SetRow(traitDisplayLabel, 0);
            Grid.SetColumn(traitDisplayLabel, 0);
            // Spans all four columns so the name sits across the full row above the inputs.
            Grid.SetColumnSpan(traitDisplayLabel, 4);
            grid.Children.Add(traitDisplayLabel);

            var traitMinTextBox = CreateMinMaxTextBox(resources, "SelectedMin", "MinValueChangedCommand");
            var minFrame = CreateTextBoxFrame(resources, new Thickness(0, 5, 0, 10), traitMinTextBox);
            Grid.SetRow(minFrame, 1);
            Grid.SetColumn(minFrame, 0);
            grid.Children.Add(minFrame);

            // A thin horizontal bar in the star column, drawn between the min and max boxes.
            var separator = new BoxView
            {
                BackgroundColor = (Color)resources["MediumGray"],
                HeightRequest = 2.5,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(separator, 1);
            Grid.SetColumn(separator, 1);
            grid.Children.Add(separator);

            var maxTextBox = CreateMinMaxTextBox(resources, "SelectedMax", "MaxValueChangedCommand");
            // Only the max box is switched to OnKeyFocus. The min box keeps the control's default
            // mode, so the two boxes may push values to their bindings at different moments.
            maxTextBox.ValueChangeMode = Syncfusion.SfNumericTextBox.XForms.ValueChangeMode.OnKeyFocus;
            // Its right margin is 5 where the min frame's is 0, which leaves a gap before the
            // checkbox column.
            var maxFrame = CreateTextBoxFrame(resources, new Thickness(0, 5, 5, 10), maxTextBox);
            Grid.SetRow(maxFrame, 1);
            Grid.SetColumn(maxFrame, 2);
            grid.Children.Add(maxFrame);

            var checkBox = new Syncfusion.XForms.Buttons.SfCheckBox
            {
                CheckedColor = (Color)resources["Action"],
                CornerRadius = 0,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 30,
                Margin = GetCheckBoxMargin()
            };
            // IsChecked binds to the row context itself, not to the MinMax object used for
            // enabling.
            checkBox.SetBinding(Syncfusion.XForms.Buttons.ToggleButton.IsCheckedProperty, "IsChecked");
            checkBox.SetBinding(VisualElement.IsEnabledProperty, "MinMax.IsMinMaxValid");
            Grid.SetRow(checkBox, 1);
            Grid.SetColumn(checkBox, 3);
            grid.Children.Add(checkBox);

            return grid;
        }

        /// <summary>
        /// Wraps a text box in a square, shadowless frame. The 1-unit padding lets the outline
        /// colour show as a border around the content.
        /// </summary>
        private static Frame CreateTextBoxFrame(ResourceDictionary resources, Thickness margin, View content)
        {
            return new Frame
            {
                Margin = margin,
                Padding = new Thickness(1),
                BackgroundColor = (Color)resources["RangeSliderTextboxBackgroundColor"],
                CornerRadius = 0,
                HasShadow = false,
                OutlineColor = (Color)resources["MediumGray"],
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = content
            };
        }

        /// <summary>
        /// valuePath binds the Value property two-way, so edits flow back to the view model.
        /// commandPath names the command the ValueChanged event invokes.
        /// </summary>
        private static DorroraNumericTextBox CreateMinMaxTextBox(ResourceDictionary resources, string valuePath, string commandPath)
        {
            var textBox = new DorroraNumericTextBox
            {
                BackgroundColor = Color.Transparent,
                BorderColor = Color.Transparent,
                FontSize = (double)resources["Body1"],
                HeightRequest = 45,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                MinimumHeightRequest = 45,
                MinimumWidthRequest = (double)resources["MinMaxTextBoxWidth"],
                SelectAllOnFocus = true,
                TextAlignment = TextAlignment.Center,
                TextColor = (Color)resources["DarkGray"],
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = (double)resources["MinMaxTextBoxWidth"]
            };
            textBox.SetBinding(VisualElement.IsEnabledProperty, "MinMax.IsMinMaxValid");
            // The number of decimal places shown follows the row's NumberOfDecimalsToDisplay.
            textBox.SetBinding(Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox.MaximumNumberDecimalDigitsProperty, "NumberOfDecimalsToDisplay");
            textBox.SetBinding(Syncfusion.SfNumericTextBox.XForms.SfNumericTextBox.ValueProperty, valuePath, BindingMode.TwoWay);

            // EventToCommandBehavior forwards the text box's ValueChanged event to the bound
            // command. The event is matched by its name string, so it must match the control's
            // event name exactly.
            var valueChangedBehavior = new Skyline.Forms.EventToCommandBehavior();
            valueChangedBehavior.SetBinding(Skyline.Forms.EventToCommandBehavior.CommandProperty, commandPath);
            valueChangedBehavior.SetValue(Skyline.Forms.EventToCommandBehavior.EventNameProperty, "ValueChanged");
            textBox.Behaviors.Add(valueChangedBehavior);

            return textBox;
        }

        /// <summary>
        /// Returns a per-platform margin for the checkbox. Platforms not listed get a zero
        /// Thickness.
        /// </summary>
        private static Thickness GetCheckBoxMargin()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.iOS:
                    return new Thickness(4, 0, 0, 11);
                case Device.UWP:
                    return new Thickness(5, 0, 0, 10);
                case Device.Android:
                    return new Thickness(-1, 0, 0, 15);
                default:
                    return new Thickness();
            }
        }
    }
}
