namespace Dorrora.DairySireSearch.Views.Bull {
    using FFImageLoading.Forms;
    using Dorrora.DairySireSearch.Views.Shared;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class BullFavoritesPage : ContentPage {

        private object FindResource(string key) {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value)) {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value)) {
                return value;
            }
            return null;
        }

        private object CreateRemoveItemCell() {
            var imgRemove = new CachedImage();
            var stackLayout = new StackLayout();
            var viewCell = new ViewCell();
            var nameScope = new NameScope();
            NameScope.SetNameScope(viewCell, nameScope);
            ((INameScope)nameScope).RegisterName("imgRemove", imgRemove);
            if (imgRemove.StyleId == null) {
                imgRemove.StyleId = "imgRemove";
            }
            imgRemove.Margin = new Thickness(5D, 20D, 5D, 0D);
            imgRemove.HeightRequest = 35D;
            imgRemove.HorizontalOptions = LayoutOptions.Center;
            imgRemove.Source = (ImageSource)(string)FindResource("GarbageIconString");
            imgRemove.VerticalOptions = LayoutOptions.Center;
            imgRemove.WidthRequest = 35D;
            stackLayout.Children.Add(imgRemove);
            viewCell.View = stackLayout;
            return viewCell;
        }

        private object CreateHeaderCell() {
            var label = new Label();
            var stackLayout = new StackLayout();
            var viewCell = new ViewCell();
            NameScope.SetNameScope(viewCell, new NameScope());
            stackLayout.Padding = new Thickness(10D);
            stackLayout.BackgroundColor = (Color)FindResource("Background");
            stackLayout.HorizontalOptions = LayoutOptions.FillAndExpand;
            stackLayout.VerticalOptions = LayoutOptions.FillAndExpand;
            label.FontAttributes = FontAttributes.Bold;
            label.HorizontalTextAlignment = TextAlignment.Center;
            label.Style = (Style)FindResource("H5_Label");
            label.Text = (string)new TranslateExtension { Text = "Bulls" }.ProvideValue(null);
            label.TextColor = Color.White;
            label.VerticalTextAlignment = TextAlignment.Center;
            stackLayout.Children.Add(label);
            viewCell.View = stackLayout;
            return viewCell;
        }
    }
}
