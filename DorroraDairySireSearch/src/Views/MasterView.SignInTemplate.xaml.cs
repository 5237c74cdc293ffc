/*
 * Builds in code the view cell used as the template for each navigation menu item. One cell holds
 * two alternative layouts bound to the same item. The first is a sign-in button with an icon and
 * text, shown while IsSignedIn is false. The second is a grid with the item icon and a
 * sign-in-method image, shown while IsSignedIn is true. The bindings have no explicit source, so
 * they resolve against the cell's binding context and read the properties Command, IsSignedIn,
 * Image, Text, SignedInMethodIconString and LoginMethodWidthRequest.
 */
namespace Dorrora.DairySireSearch.Views
{
    using Controls;
    using Views.Shared;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Syncfusion.ListView.XForms;
    using Converters;
    using Microsoft.AppCenter.Analytics;
    
    public partial class MasterView
    {
        /// <summary>
        /// Each call builds a new cell, name scope and control tree, so no control is shared
        /// between rows.
        /// </summary>
        private object LoadMenuItemTemplate()
        {
            var cell = new ViewCell();
            // The name scope is attached to the cell so the button can be registered under the
            // same name as its StyleId, and names stay scoped to this one cell.
            var nameScope = new Xamarin.Forms.Internals.NameScope();
            Xamarin.Forms.Internals.NameScope.SetNameScope(cell, nameScope);

            var layout = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var signInButton = new ContentButton
            {
                StyleId = "navigationMenuSignInButton",
                Padding = new Thickness(10, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsEnabled = false,
                MinimumHeightRequest = 50,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            ((Xamarin.Forms.Internals.INameScope)nameScope).RegisterName("navigationMenuSignInButton", signInButton);
            Grid.SetRow(signInButton, 3);
            // The command comes from the bound item, so tapping the button runs that item's
            // Command.
            signInButton.SetBinding(ContentButton.CommandProperty, new Binding("Command", BindingMode.TwoWay));
            // The inverse converter hides the button once IsSignedIn is true. FindStaticResource
            // (MasterView.cs) throws when the key is absent.
            signInButton.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsSignedIn", converter: (IValueConverter)FindStaticResource("inverseBooleanConverter")));

            // Column 0 is sized to the icon, which stays in the default column. Column 1 takes the
            // remaining width for the label. Row 1 has no children, so with RowSpacing 0 only row
            // 0 takes height.
            var signInGrid = new Grid
            {
                ColumnSpacing = 7.5,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };

            var signInIcon = new Image
            {
                Margin = new Thickness(5),
                Aspect = Aspect.AspectFit,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25
            };
            // The sign-in button and the signed-in grid both bind to Image, so the same item icon
            // appears whichever layout is visible.
            signInIcon.SetBinding(Image.SourceProperty, new Binding("Image"));
            signInGrid.Children.Add(signInIcon);

            // Casts to string, double and Color; a missing key throws at template build time.
            var signInLabel = new Label
            {
                FontFamily = (string)FindStaticResource("Light"),
                FontSize = (double)FindStaticResource("H6"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.WordWrap,
                MinimumHeightRequest = 50,
                MinimumWidthRequest = 50,
                TextColor = (Color)FindStaticResource("MediumGray"),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(signInLabel, 1);
            // The label wraps and starts at column 1, so long sign-in text grows the row instead
            // of being cut off.
            signInLabel.SetBinding(Label.TextProperty, new Binding("Text"));
            signInGrid.Children.Add(signInLabel);

            signInButton.Content = signInGrid;
            layout.Children.Add(signInButton);

            var signedInGrid = new Grid
            {
                Padding = new Thickness(10, 5),
                ColumnSpacing = 7.5,
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                }
            };
            // This binding is the direct opposite of the button's inverted IsSignedIn binding, so
            // for any boolean value exactly one of the two layouts is visible.
            signedInGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSignedIn"));

            var itemIcon = new Image
            {
                Margin = new Thickness(5),
                Aspect = Aspect.AspectFit,
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25
            };
            itemIcon.SetBinding(Image.SourceProperty, new Binding("Image"));
            signedInGrid.Children.Add(itemIcon);

            // The negative left margin of -5 partly cancels the 7.5 column spacing, which draws
            // the method image closer to the item icon. Its height is fixed at 35, while its width
            // is set by each item.
            var signedInMethodIcon = new Image
            {
                Margin = new Thickness(-5, 5, 5, 5),
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.Start
            };
            Grid.SetColumn(signedInMethodIcon, 1);
            signedInMethodIcon.SetBinding(Image.SourceProperty, new Binding("SignedInMethodIconString"));
            // The width comes from the item's LoginMethodWidthRequest, so each item controls how
            // wide its method image is drawn.
            signedInMethodIcon.SetBinding(VisualElement.WidthRequestProperty, new Binding("LoginMethodWidthRequest"));
            signedInGrid.Children.Add(signedInMethodIcon);

            layout.Children.Add(signedInGrid);

            // The view is assigned only after the whole tree, with all its bindings, has been
            // built. The cell is then returned as object.
            cell.View = layout;
            return cell;
        }
    }
}
