/*
 * Configures the bull page for the platform after its XAML loads. On iOS it adds bottom spacing,
 * switches header buttons through visual states, sets action-menu button borders and hides the
 * action menu when the scroll view is tapped. Elsewhere it hides the action menu on a tap of the
 * content and hides the share button.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BullView : ContentPage
    {
        public BullView()
        {
            // Must run first, because it creates the named controls that every later line uses.
            InitializeComponent();

            if (Device.RuntimePlatform == Device.iOS)
            {
                // The grid and the scroll content get the same 64-unit bottom margin, so both are
                // lifted by the same amount.
                ActionMenuGrid.Margin = new Thickness(0, 0, 0, 64);
                ContentScrollView.Margin = new Thickness(0, 0, 0, 64);

                scrollView.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() => ActionMenu.IsVisible = false), NumberOfTapsRequired = 1 });
                VisualStateManager.GoToState(kebabButton, "HideButton");
                VisualStateManager.GoToState(btnShare, "ShowButton");
                VisualStateManager.GoToState(btnBack, "ShowBackButton");
                VisualStateManager.GoToState(hamburgerMenu, "HideHamburgerMenu");
                VisualStateManager.GoToState(DorroraLogo, "ShowLogo");

                AddRemoveFromFavoritesButton.IsTopBorderVisible = false;
                AddRemoveFromFavoritesButton.IsRightBorderVisible = true;
                ExportAllTraitsExcelButton.IsTopBorderVisible = false;
                ExportAllTraitsExcelButton.IsRightBorderVisible = false;
                ExportAllTraitsCSVButton.IsTopBorderVisible = false;
                ExportAllTraitsCSVButton.IsRightBorderVisible = false;
                ExportAllTraitsCSVButton.IsBottomBorderVisible = true;
            }
            else
            {
                ContentTapGesture.Command = new Command(() => ActionMenu.IsVisible = false);
                VisualStateManager.GoToState(btnShare, "HideButton");
            }
        }
    }
}
