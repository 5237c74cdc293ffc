using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading.Forms;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.ViewModels;
using Dorrora.DairySireSearch.ViewModels.App;
using Dorrora.DairySireSearch.Views.Controls;
using Dorrora.DairySireSearch.Services;
using Dorrora.DairySireSearch.ViewModels.Controls;

namespace Dorrora.DairySireSearch.Views.App
{
    /// <summary>
    /// View class for VIPGeneticsView.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VIPGeneticsView : ContentPage
    {
        #region Constructors

        public VIPGeneticsView()
        {
            //Remove the nav bar, we are using the menu button for navigation
            NavigationPage.SetHasNavigationBar(this, false);
            //Remove the 'back' button, we are using the menu button for navigation
            NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();

            if (Device.Idiom == TargetIdiom.Tablet && Device.RuntimePlatform == "iOS")
            {
                //Since the padding is lost on iPad, the image aspect must be fixed
                image.HeightRequest = 450;
            }
        }

        protected async override void OnAppearing()
        {
            //Check if should update the unread news item count
            await (hamburgerMenu.BindingContext as DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();
            base.OnAppearing();
        }

        #endregion

        #region Events

        private void Grid_SizeChanged(object sender, EventArgs e)
        {
        }
        #endregion
    }
}
