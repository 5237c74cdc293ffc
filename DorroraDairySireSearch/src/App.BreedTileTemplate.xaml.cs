/*
 * Builds the app's shared resources and a tappable breed tile in code. The constructor loads the
 * XAML resources, then adds a dictionary of environment entries filled by the styling service.
 * LoadDataTemplate reads several resources by key and casts each one: icon height, tap count,
 * white colour and two converters. It returns a ContentButton wrapping a grid with a bound image
 * and label. Its bindings expect a context offering OpenBreedListViewCommand, ImageString and
 * DisplayName.
 */
using Dorrora.DairySireSearch.Views.Controls;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();

            // Passing a ResourceDictionary to Add merges it into the existing resources, so keys
            // from both are visible.
            this.Resources.Add(GetNetStandardStartPagePlatformColorsResourceDictionary());
        }

        private ResourceDictionary GetNetStandardStartPagePlatformColorsResourceDictionary()
        {
            // The styling service fills a plain key/value list, which is then copied into a
            // ResourceDictionary in the order the service added the entries.
            var list = new List<KeyValuePair<string, object>>();

            DorroraMobileLibrary.Xamarin.Mobile.Style.Forms.StylingService.AddEnvironmentResourceDictionaryEntries(list, isDebug: _isDebug);

            var resourceDict = new ResourceDictionary();

            foreach (var keyValuePair in list)
            {
                resourceDict.Add(keyValuePair.Key, keyValuePair.Value);
            }

            return resourceDict;
        }

        public object LoadDataTemplate()
        {
            ContentButton startViewContentButton = new ContentButton
            {
                HeightRequest = (double)this.Resources["IconHeight"],
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                NumberOfTaps = (int)this.Resources["StartViewNumberOfTapsOnBreedByPlatform"]
            };
            startViewContentButton.SetBinding(ContentButton.CommandProperty, new Binding("OpenBreedListViewCommand"));

            Image bullImage = new Image
            {
                Margin = new Thickness(0, 0, 0, 0),
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            bullImage.SetBinding(Image.SourceProperty, new Binding("ImageString"));

            Label nameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = (Color)this.Resources["White"],
                VerticalOptions = LayoutOptions.End,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The "." path hands the whole binding context to each converter, so the margin and
            // font size are computed from the item itself.
            nameLabel.SetBinding(View.MarginProperty, new Binding(".", converter: (IValueConverter)this.Resources["StartViewTextMarginConverter"]));
            nameLabel.SetBinding(Label.FontSizeProperty, new Binding(".", converter: (IValueConverter)this.Resources["StartViewTextSizeConverter"]));
            nameLabel.SetBinding(Label.TextProperty, new Binding("DisplayName", BindingMode.TwoWay));

            // Neither child gets a row or column, so both share the single cell. The label's End
            // alignment puts it at the bottom, over the image, above the 35-unit bottom padding.
            Grid startViewGrid = new Grid
            {
                Padding = new Thickness(0, 0, 0, 35),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                RowSpacing = 0,
                Children =
                {
                    bullImage,
                    nameLabel
                }
            };

            startViewContentButton.Content = startViewGrid;

            return startViewContentButton;
        }
    }
}
