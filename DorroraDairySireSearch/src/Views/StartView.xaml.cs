using System;
using Dorrora.DairySireSearch.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Dorrora.DairySireSearch.Models;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Essentials;

namespace Dorrora.DairySireSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StartView : ContentPage
    {
        private bool canImageChangeSize = true;

        public StartView()
        {
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);

            InitializeComponent();
        }

        protected override async void OnAppearing()
        {
            await (hamburgerMenu.BindingContext as Dorrora.DairySireSearch.ViewModels.Controls.DorroraHamburgerMenuButtonViewModel).CheckIfUnreadNewsItemsExist();
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var safeInsets = On<Xamarin.Forms.PlatformConfiguration.iOS>().SafeAreaInsets();
                iOSSafeAreaModel.Top = safeInsets.Top;
                iOSSafeAreaModel.Right = safeInsets.Right;
                iOSSafeAreaModel.Left = safeInsets.Left;
                iOSSafeAreaModel.Bottom = safeInsets.Bottom;
            }
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            vm.SetImageHeight();
            vm.SetNavigationSectionRowHeight();
        }
    }
}
