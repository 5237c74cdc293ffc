/*
 * Builds the settings screen in code. It registers converters and list item templates, then stacks
 * a back button, region and language pickers, a sync action, a Wi-Fi-only checkbox, a permissions
 * action and download actions into one vertical layout, which becomes the view's content. Each
 * interactive control binds by name to a property or command on the binding context, so renaming
 * view-model members breaks these bindings silently. Styling values come from application-wide
 * resources, which must be loaded before InitializeComponent runs.
 */
using System;
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.Converters;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Views.Shared;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using iOSSpecific = Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace Dorrora.DairySireSearch.Views.App
{
	public partial class SettingsContentView : ContentView
	{
		private StackLayout SettingsStackLayout;
		private ContentButton backtoMenuFromSettingsButton;
		private ContentButton btnSyncPersonalSettings;
		private SfCheckBox syncCheckBox;

		private void InitializeComponent()
		{
			var converters = new ResourceDictionary();
			converters.Add("inverseBooleanConverter", new Skyline.Forms.InverseBooleanConverter());
			converters.Add("StateChangedConverter", new CheckBoxStateChangedEventArgsToIsCheckedConverter());
			Resources.Add(converters);
			Resources.Add("UnselectedSFListViewItemTemplate", new DataTemplate(LoadUnselectedItemTemplate));
			Resources.Add("SelectedSFListViewItemTemplate", new DataTemplate(LoadSelectedItemTemplate));

			SettingsStackLayout = new StackLayout
			{
				Padding = new Thickness(15d, 5d),
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Spacing = 0d,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(SettingsStackLayout, 1);

			var backIcon = new CachedImage
			{
				Aspect = Aspect.AspectFit,
				HeightRequest = (double)GetStaticResource("BackIconHeight"),
				Source = ImageSource.FromFile("arrow_left_primary.png")
			};
			var mainMenuLabel = new Label
			{
				FontFamily = (string)GetStaticResource("Light"),
				FontSize = (double)GetStaticResource("H6"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.WordWrap,
				MinimumWidthRequest = 50d,
				Text = Translate("MainMenu"),
				TextColor = (Color)GetStaticResource("MediumGray"),
				VerticalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center
			};
			var backContent = new StackLayout
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Start,
				Children = { backIcon, mainMenuLabel }
			};
			backtoMenuFromSettingsButton = new ContentButton
			{
				Margin = new Thickness(0d, 3.5),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Content = backContent
			};
			backtoMenuFromSettingsButton.SetBinding(ContentButton.CommandProperty, "OnBackClickedCommand");
			backtoMenuFromSettingsButton.SetBinding(VisualElement.HeightRequestProperty, "RowHeight");
			SettingsStackLayout.Children.Add(backtoMenuFromSettingsButton);

			SettingsStackLayout.Children.Add(CreateSectionLabel("Region"));

			var marketingListPicker = new Picker
			{
				BackgroundColor = Color.White,
				ItemDisplayBinding = new Binding("Name"),
				TextColor = (Color)GetStaticResource("Black")
			};
			marketingListPicker.SetValue(iOSSpecific.Picker.UpdateModeProperty, iOSSpecific.UpdateMode.WhenFinished);
			marketingListPicker.SetBinding(Picker.ItemsSourceProperty, "MarketingLists");
			marketingListPicker.SetBinding(Picker.SelectedItemProperty, "SelectedMarketingList");
			SettingsStackLayout.Children.Add(marketingListPicker);

			SettingsStackLayout.Children.Add(CreateSectionLabel("Language"));

			var languagePicker = new Picker
			{
				BackgroundColor = Color.White,
				ItemDisplayBinding = new Binding("DisplayName"),
				TextColor = (Color)GetStaticResource("Black")
			};
			languagePicker.SetValue(iOSSpecific.Picker.UpdateModeProperty, iOSSpecific.UpdateMode.WhenFinished);
			languagePicker.SetBinding(Picker.ItemsSourceProperty, "Languages");
			languagePicker.SetBinding(Picker.SelectedItemProperty, "SelectedLanguage");
			SettingsStackLayout.Children.Add(languagePicker);

			btnSyncPersonalSettings = CreateActionButton("SyncPersonalSettingsCommand", new Thickness(0d, 0d, 5d, 8d), "SettingsSyncPersonalSettings");
			SettingsStackLayout.Children.Add(btnSyncPersonalSettings);

			syncCheckBox = new SfCheckBox
			{
				CheckedColor = (Color)GetStaticResource("Action"),
				FontFamily = (string)GetStaticResource("Light"),
				FontSize = (double)GetStaticResource("H6"),
				HorizontalOptions = LayoutOptions.Start,
				Text = Translate("SettingIsWifiOnly"),
				TextColor = (Color)GetStaticResource("MediumGray"),
				VerticalOptions = LayoutOptions.Center
			};
			syncCheckBox.SetValue(SfCheckBox.CornerRadiusProperty, 0d);
			syncCheckBox.SetValue(ToggleButton.HorizontalTextAlignmentProperty, TextAlignment.Start);
			syncCheckBox.SetBinding(ToggleButton.IsCheckedProperty, "IsWifiOnlyToggled");
			var wifiOnlyRow = new StackLayout
			{
				Margin = new Thickness(0d, 0d, 0d, 5d),
				HeightRequest = 30d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				Spacing = 0d,
				Children = { syncCheckBox }
			};
			SettingsStackLayout.Children.Add(wifiOnlyRow);

			var permissionsButton = CreateActionButton("OpenSettingsCommand", new Thickness(0d, 0d, 0d, 5d), "ManagePermissions");
			permissionsButton.SetBinding(VisualElement.HeightRequestProperty, "RowHeight");
			SettingsStackLayout.Children.Add(permissionsButton);

			SettingsStackLayout.Children.Add(CreateSectionLabel("Download"));
			SettingsStackLayout.Children.Add(CreateActionButton("ReDownloadAllBullDataCommand", new Thickness(10d), "RefreshAllBullData"));
			SettingsStackLayout.Children.Add(CreateActionButton("RefreshBullDataCommand", new Thickness(10d), "RefreshUpdatedBullData"));
			SettingsStackLayout.Children.Add(CreateActionButton("GetNewNewsClickedCommand", new Thickness(10d), "GetNewNews"));
			SettingsStackLayout.Children.Add(new StackLayout());

			Content = SettingsStackLayout;
		}

		private Label CreateSectionLabel(string textKey)
		{
			var label = new Label
			{
				Margin = new Thickness(0d, 5d, 0d, 0d),
				FontFamily = (string)GetStaticResource("Medium"),
				FontSize = (double)GetStaticResource("H6"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.WordWrap,
				MinimumWidthRequest = 50d,
				Text = Translate(textKey),
				TextColor = (Color)GetStaticResource("MediumGray"),
				VerticalTextAlignment = TextAlignment.Center
			};
			Grid.SetColumn(label, 1);
			return label;
		}

		/// <summary>
		/// Wraps a translated, action-colored label in a ContentButton whose Command binds to
		/// commandPath on the current binding context.
		/// </summary>
		private ContentButton CreateActionButton(string commandPath, Thickness margin, string textKey)
		{
			var label = new Label
			{
				FontFamily = (string)GetStaticResource("Medium"),
				FontSize = (double)GetStaticResource("H6"),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.WordWrap,
				MinimumWidthRequest = 50d,
				Text = Translate(textKey),
				TextColor = (Color)GetStaticResource("Action"),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				VerticalTextAlignment = TextAlignment.Center
			};
			Grid.SetColumn(label, 1);

			var button = new ContentButton
			{
				Margin = margin,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Content = new StackLayout { Children = { label } }
			};
			button.SetBinding(ContentButton.CommandProperty, commandPath);
			return button;
		}

		private static object GetStaticResource(string key)
		{
			// Reads application-level resources, not this view's Resources, so the converters
			// registered in InitializeComponent cannot be found here.
			return Application.Current.Resources[key];
		}

		private static string Translate(string key)
		{
			// Invokes the XAML translate extension directly, with a null service provider, to get
			// the localized string.
			return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
		}
	}
}
