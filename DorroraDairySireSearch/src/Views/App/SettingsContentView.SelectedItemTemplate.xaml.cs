/*
 * Builds the cell shown for each selected item in the settings list: a fixed-height horizontal row
 * holding one always-checked checkbox whose text is bound to the item's DisplayName. Styling
 * values come from FindResource, which searches the elements in parentValues in order and then
 * falls back to the application's resources.
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Dorrora.DairySireSearch.Views.App
{
    /// <summary>
    /// SettingsContentView
    /// </summary>
    public partial class SettingsContentView : ContentView
    {
        private sealed partial class SelectedItemTemplate
        {
            private object[] parentValues;

            internal object LoadDataTemplate()
            {
                // The checkbox is input-transparent, so taps pass through to the cell and never
                // untick it; it serves only as a marker.
                var selectCheckBox = new SfCheckBox
                {
                    StyleId = "selectCheckBox",
                    CheckedColor = (Color)FindResource("Action"),
                    CornerRadius = 0,
                    FontFamily = (string)FindResource("Light"),
                    FontSize = (double)FindResource("H6"),
                    HorizontalOptions = LayoutOptions.Start,
                    HorizontalTextAlignment =
                        (TextAlignment)
                            new TextAlignmentConverter().ConvertFromInvariantString(
                                "Start"),
                    InputTransparent = true,
                    IsChecked = true
                };
                // Two-way binding means text changes on the checkbox are written back to the bound
                // item's DisplayName.
                selectCheckBox.SetBinding(ToggleButton.TextProperty, new Binding("DisplayName", BindingMode.TwoWay));
                selectCheckBox.TextColor = (Color)FindResource("MediumGray");
                selectCheckBox.VerticalOptions = LayoutOptions.Center;

                var viewCell = new ViewCell
                {
                    View = new StackLayout
                    {
                        HeightRequest = 25,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        Orientation = StackOrientation.Horizontal,
                        Spacing = 0,
                        Children =
                        {
                            selectCheckBox
                        }
                    }
                };

                // Registering the checkbox in a name scope on the cell lets lookups by the name
                // "selectCheckBox" resolve within this cell.
                var nameScope = new NameScope();
                NameScope.SetNameScope(viewCell, nameScope);
                ((INameScope)nameScope).RegisterName("selectCheckBox", selectCheckBox);

                return viewCell;
            }

            /// <summary>
            /// The first element whose resources contain the key wins, so earlier entries in
            /// parentValues override later ones and the application dictionary. The caller casts
            /// the result, so a resource of the wrong type throws InvalidCastException there.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is VisualElement element
                            && element.Resources != null
                            && element.Resources.TryGetValue(key, out var value))
                        {
                            return value;
                        }
                    }
                }

                return Application.Current.Resources[key];
            }
        }
    }
}
