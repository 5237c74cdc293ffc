/*
 * Code-behind for a page that hides its navigation bar and slides an action menu in from the right
 * edge and back out on taps, mirroring its state in the view model's IsActionMenuVisible flag.
 */
using Dorrora.DairySireSearch.ViewModels.Proposals;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CreateProposalView : ContentPage
    {
        private CreateProposalViewModel vm;

        public CreateProposalView()
        {
            InitializeComponent();
            // This is read once, right after InitializeComponent, so the XAML must already have
            // set a CreateProposalViewModel as BindingContext, or vm stays null.
            vm = BindingContext as CreateProposalViewModel;
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }

        private void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            AnimateActionMenuIn();
            vm.IsActionMenuVisible = true;
        }
        private void AnimateActionMenuIn()
        {
            ActionMenuGrid.IsVisible = true;
            // Starting one page width to the right puts the menu just off-screen, so translating
            // to 0 over 400 ms slides it in.
            ActionMenuGrid.TranslationX = this.Width;
            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
        }

        public void AnimateActionMenuOut()
        {
            ActionMenuGrid.TranslateTo(this.Width, 0, 400, Easing.SpringOut);
            ActionMenuGrid.IsVisible = false;
        }

        private async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            await Task.Delay(100);
            AnimateActionMenuOut();
            vm.IsActionMenuVisible = false;
        }
    }
}
