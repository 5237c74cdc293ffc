/*
 * Code-behind for a contact-info page that hides the navigation bar, caches its view model when
 * the page appears, slides an action menu in and out while mirroring its visibility in the view
 * model, and flags the email and phone fields as invalid as the user types. The menu handlers use
 * vm, which is only assigned in OnAppearing.
 */
using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.ViewModels.Proposals;
using Syncfusion.XForms.TextInputLayout;

namespace Dorrora.DairySireSearch.Views.Proposals
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProposalContactInfoView : ContentPage
    {
        #region Attributes and Properties
        ProposalContactInfoViewModel vm = null;

        #endregion Attributes and Properties
        #region ProposalContactInfoView()
        public ProposalContactInfoView()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);
        }
        #endregion ProposalContactInfoView()

        #region OnAppearing()
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // vm stays null if BindingContext is another type, and the menu handlers below
            // dereference it.
            vm = BindingContext as ProposalContactInfoViewModel;
        }
        #endregion OnAppearing()


        private void ShowActionMenu_Tapped(object sender, EventArgs e)
        {
            AnimateActionMenuIn();
            vm.IsActionMenuVisible = true;
        }
        private void AnimateActionMenuIn()
        {
            ActionMenuGrid.IsVisible = true;
            // Placing the grid one page width to the right makes it start off-screen, so
            // TranslateTo slides it in to 0 over 400 ms.
            ActionMenuGrid.TranslationX = Width;
            ActionMenuGrid.TranslateTo(0, 0, 400, Easing.SpringOut);

        }
        public void AnimateActionMenuOut()
        {
            ActionMenuGrid.TranslateTo(Width, 0, 400, Easing.SpringOut);
            ActionMenuGrid.IsVisible = false;
        }
        private async void CloseActionMenuTapped(object sender, EventArgs e)
        {
            await Task.Delay(100);
            AnimateActionMenuOut();
            vm.IsActionMenuVisible = false;
        }
        private void entEmail_TextChanged(object sender, TextChangedEventArgs e)
        {
            var isValid = EmailHelper.IsValidEmail(entEmail.Text.Trim());
            txtInEmail.HasError =  !isValid;
        }

        private void entPhone_TextChanged(object sender, TextChangedEventArgs e)
        {
            var regex = new System.Text.RegularExpressions.Regex("^\\d+$");
            // Blank input is not flagged: "" fails the regex but is empty, so HasError stays
            // false. "12a" and "+12" fail the digits-only pattern and are flagged.
            if (!regex.IsMatch(entPhone.Text.Trim()) && !string.IsNullOrEmpty(entPhone.Text.Trim()))
            {
                txtInPhone.HasError = true;
            }
            else
            {
                txtInPhone.HasError = false;
            }
        }
    }
}
