/*
 * Builds a settings list cell in code: a row with a checkbox whose text is bound to the item's
 * DisplayName, styled from resources. Resources are looked up by walking up the element tree,
 * falling back to application resources. The checkbox is registered as "selectCheckBox" in the
 * cell's own name scope.
 */
using Dorrora.DairySireSearch.Resources;
using Dorrora.DairySireSearch.ViewModels;
using Syncfusion.XForms.Buttons;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.App
{
    public partial class SettingsContentView : ContentView
    {
        private ViewCell CreateSettingsItemCell()
        {
            // InputTransparent passes taps through to the cell, so the checkbox does not toggle
            // itself.
            var selectCheckBox = new SfCheckBox
            {
                StyleId = "selectCheckBox",
                CheckedColor = GetStaticResource<Color>("Action"),
                FontFamily = GetStaticResource<string>("Light"),
                FontSize = GetStaticResource<double>("H6"),
                HorizontalOptions = LayoutOptions.Start,
                HorizontalTextAlignment = TextAlignment.Start,
                InputTransparent = true,
                IsChecked = false,
                TextColor = GetStaticResource<Color>("MediumGray"),
                VerticalOptions = LayoutOptions.Center
            };
            selectCheckBox.SetValue(SfCheckBox.CornerRadiusProperty, 0d);
            // Reads DisplayName from whatever binding context the list gives the cell.
            selectCheckBox.SetBinding(ToggleButton.TextProperty, new Binding("DisplayName", BindingMode.OneWay));

            var itemLayout = new StackLayout
            {
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                Spacing = 0
            };
            itemLayout.Children.Add(selectCheckBox);

            var cell = new ViewCell();
            // Each cell gets its own scope, so the same name in many cells does not collide.
            var nameScope = new NameScope();
            NameScope.SetNameScope(cell, nameScope);
            ((INameScope)nameScope).RegisterName("selectCheckBox", selectCheckBox);
            cell.View = itemLayout;
            return cell;
        }

        /// <summary>
        /// The nearest element whose Resources hold the key wins. A missing key or a mismatched
        /// type throws.
        /// </summary>
        private T GetStaticResource<T>(string key)
        {
            Element element = this;
            while (element != null)
            {
                if (element is VisualElement visual && visual.Resources != null && visual.Resources.TryGetValue(key, out var value))
                {
                    return (T)value;
                }
                element = element.Parent;
            }
            return (T)Application.Current.Resources[key];
        }
    }
}
