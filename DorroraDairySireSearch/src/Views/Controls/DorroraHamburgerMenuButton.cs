using Dorrora.DairySireSearch.ViewModels.Controls;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Views.Controls
{
    /// <summary>
    /// The menu button of the pages' top bars: a tap opens the master menu. It carries its own
    /// view model, which the pages ask on appearing whether unread news items exist; a dot on
    /// the icon shows that they do.
    /// </summary>
    public class DorroraHamburgerMenuButton : ContentButton
    {
        public DorroraHamburgerMenuButton()
        {
            BindingContext = new DorroraHamburgerMenuButtonViewModel();
            this.SetBinding(CommandProperty, "MenuClickedCommand");

            var menuImage = new Image
            {
                Aspect = Aspect.AspectFit,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            menuImage.SetDynamicResource(Image.SourceProperty, "HamburgerMenuPrimaryString");

            var unreadNewsDot = new BoxView
            {
                CornerRadius = 4,
                HeightRequest = 8,
                WidthRequest = 8,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start
            };
            unreadNewsDot.SetDynamicResource(BoxView.ColorProperty, "Red");
            unreadNewsDot.SetBinding(IsVisibleProperty, "HasUnreadNewsItems");

            var grid = new Grid();
            grid.Children.Add(menuImage);
            grid.Children.Add(unreadNewsDot);
            Content = grid;
        }
    }
}
