/*
 * Shows a proposal's cover images in a carousel with no navigation bar, and slides an action menu
 * in from the right edge. It passes page appearance and carousel selection on to its view model.
 * The view model comes from the BindingContext after InitializeComponent runs. Menu state is kept
 * both on the grid and in the view model's IsActionMenuVisible flag.
 */
using System;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProposalCoverImageView : ContentPage
    {
        ProposalCoverImageViewModel vm;

        public ProposalCoverImageView()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            //Binding the ViewModel to current View
            vm = BindingContext as ProposalCoverImageViewModel;
        }

        protected async override void OnAppearing()
        {
            vm.PageLoading = true;

            await vm.OnAppear();
        }

        void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            AnimateActionMenuIn();
            vm.IsActionMenuVisible = true;
        }

        void AnimateActionMenuIn()
        {
            ActionMenuGrid.IsVisible = true;
            // Starting at the page width puts the menu just past the right edge, and translating
            // to 0 slides it into view over 400 ms.
            ActionMenuGrid.TranslationX = this.Width;
            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);
        }

        public void AnimateActionMenuOut()
        {
            ActionMenuGrid.TranslateTo(this.Width, 0, 400, Easing.SpringOut);
            ActionMenuGrid.IsVisible = false;
        }

        // Close the action menu if tapped outside the action menu
        async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            // wait 100 ms to give time for animation to run.
            await Task.Delay(100);
            AnimateActionMenuOut();
            vm.IsActionMenuVisible = false;
        }

        void coverImageCarousel_SelectedIndexChanged(System.Object sender, Syncfusion.SfRotator.XForms.SelectedIndexChangedEventArgs e)
        {
            // The carousel index is used directly as a position in CoverImageCollection, so the
            // carousel items must be in the collection's order.
            vm.SelectedImage = vm.CoverImageCollection[(int)e.Index];
        }
    }
}
