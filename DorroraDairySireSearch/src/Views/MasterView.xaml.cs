using System;
using Dorrora.DairySireSearch.DTO;
using Dorrora.DairySireSearch.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.ListView.XForms;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Converters;

namespace Dorrora.DairySireSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MasterView : ContentPage
    {
        public MasterView()
        {
            InitializeComponent();

            // The rows of this app's menu entries are the cells the page builds in code; news rows
            // keep the XAML template. Rows made before these templates were set are made again.
            var templateSelector = (NavigationMenuItemTemplateSelector)Resources["dataTemplateSelector"];
            templateSelector.ItemTemplate = new DataTemplate(CreateNavigationMenuItemCell);
            templateSelector.SubItemTemplate = new DataTemplate(CreateNavigationMenuSubItemCell);
            templateSelector.NextPageTemplate = new DataTemplate(CreateMenuItemCell);
            templateSelector.SignInTemplate = new DataTemplate(LoadMenuItemTemplate);
            navigationListView.RefreshListViewItem(-1, -1, true);
        }

        /// <summary>
        /// Whether the master menu is open in the app's master-detail page.
        /// </summary>
        private bool IsPresented
        {
            get
            {
                MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
                return mainPage.IsPresented;
            }
        }

        private void ShowMenu(bool isPresented)
        {
            MasterDetailPage mainPage = Application.Current.MainPage as MasterDetailPage;
            mainPage.IsPresented = isPresented;
        }

        public void AssignMenuItems(BaseNavigationMenuItemComposite[] navigationMenuItems)
        {
            ViewModel.SetNavigationMenuItems(navigationMenuItems);
        }

        public void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // Flips the current presented state, so each tap on the logo opens or closes the menu.
            ShowMenu(!IsPresented);
        }

        public void MenuItemButton_ClickedHandler(object sender, EventArgs e)
        {
            var button = (ImageButton)sender;
            // CommandParameter is bound to the row's item in every item template, so it holds that
            // menu entry; a sender or parameter of another type throws InvalidCastException.
            var menuItem = (BaseNavigationMenuItemComposite)button.CommandParameter;

            // The arrow button calls the view model directly instead of going through the row's
            // MenuItemCommand tap.
            ViewModel.NavigateToMenuItem(menuItem, false);
        }
    }
}
