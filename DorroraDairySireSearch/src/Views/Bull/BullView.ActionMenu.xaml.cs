/*
 * Opens and closes a slide-in action menu. Each time it opens, the share and export buttons are
 * shown or hidden by the user's role or the current bull, the view model's IsActionMenuVisible
 * flag is set, and the grid slides in from the right; closing slides it back out and clears the
 * flag.
 */
using System;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels.Bull;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Bull
{
    public partial class BullView : ContentPage
    {
        void AnimateActionMenuIn()
        {
            ActionMenuGrid.IsVisible = true;
            ActionMenuGrid.TranslationX = this.Width;

            var width = ActionMenu.Width;

            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
        }

        public void AnimateActionMenuOut()
        {
            ActionMenuGrid.TranslateTo(this.Width, 0, 400, Easing.SpringOut);
            ActionMenuGrid.IsVisible = false;
        }

        void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            // The `== true` makes a null CurrentBull count as not Urus, so with no bull loaded
            // only the role check can reveal the buttons.
            if (SettingsHelper.IsEitherADorroraEmployeeOrDistributor() || vm.CurrentBull?.IsUrus == true)
            {
                btnShare.IsVisible = true;
                ShareHighlightsButton.IsVisible = true;
                ExportAllTraitsCSVButton.IsVisible = true;
                ExportAllTraitsExcelButton.IsVisible = true;
            }
            else
            {
                btnShare.IsVisible = false;
                ShareHighlightsButton.IsVisible = false;
                ExportAllTraitsCSVButton.IsVisible = false;
                ExportAllTraitsExcelButton.IsVisible = false;
            }
            vm.IsActionMenuVisible = true;
            AnimateActionMenuIn();
        }

        async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            await Task.Delay(100);
            AnimateActionMenuOut();
            vm.IsActionMenuVisible = false;
        }
    }
}
