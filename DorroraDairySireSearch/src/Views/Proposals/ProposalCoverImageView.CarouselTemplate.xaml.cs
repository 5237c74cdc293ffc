/*
 * Builds in code the view for each item of the cover-image carousel: a centred name label above an
 * image sized by converters, where tapping the image runs a command taken from the carousel's
 * binding context. Styles, colours and converters come from FindResource, which searches
 * parentValues in order and then the application resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Proposals {
    
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\Proposals\\ProposalCoverImageView.xaml")]
    public partial class ProposalCoverImageView : ContentPage {
        private sealed partial class CarouselItemTemplate {
            
            internal object LoadDataTemplate() {
                var coverImageLayout = new StackLayout();

                var imageNameLabel = new Label {
                    Margin = new Thickness(0, 0, 0, 10),
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalTextAlignment = TextAlignment.Center,
                    Style = (Style)FindResource("BodyOne_Label")
                };
                imageNameLabel.SetBinding(Label.TextProperty, "ImageName");
                imageNameLabel.TextColor = (Color)FindResource("Action");
                imageNameLabel.VerticalTextAlignment = TextAlignment.Center;
                coverImageLayout.Children.Add(imageNameLabel);

                var coverImage = new Image { Aspect = Aspect.AspectFit };
                // The converters receive the whole item (path "."), not a single property, and
                // compute the height and width from it.
                coverImage.SetBinding(VisualElement.HeightRequestProperty,
                    new Binding(".", converter: (IValueConverter)FindResource("CarouselItemHeightConverter")));
                coverImage.SetBinding(Image.SourceProperty, "Image");
                coverImage.SetBinding(VisualElement.WidthRequestProperty,
                    new Binding(".", converter: (IValueConverter)FindResource("CarouselItemWidthConverter")));

                var confirmTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The path goes through the carousel element's own BindingContext rather than the
                // item's, so every tap runs the same page-level command; no CommandParameter is
                // set, so the tapped item is not passed along.
                confirmTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.OnConfirmCoverImageClickedCommand", source: FindByName("coverImageCarousel")));
                coverImage.GestureRecognizers.Add(confirmTap);
                coverImageLayout.Children.Add(coverImage);

                return coverImageLayout;
            }

            private object FindResource(string key) {
                // The first match wins, so an entry earlier in parentValues shadows the same key
                // further out and in the application; only VisualElement entries are checked.
                foreach (var parent in parentValues) {
                    if (parent is VisualElement element && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;
                // A missing key makes the whole template load fail rather than yield null.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            private object FindByName(string name) {
                foreach (var parent in parentValues) {
                    if (parent is Element element) {
                        var found = element.FindByName<object>(name);
                        if (found != null)
                            return found;
                    }
                }
                // Unlike FindResource, an unknown name gives null instead of throwing.
                return null;
            }
        }
    }
}
