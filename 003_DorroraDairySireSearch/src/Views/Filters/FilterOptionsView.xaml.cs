using System;
using Dorrora.DairySireSearch.ViewModels.Filters;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.Filters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterOptionsView : ContentPage
    {
        public FilterOptionsView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            InitializeComponent();
        }

        /// <summary>
        /// Saves the current filter under the name typed above the button.
        /// </summary>
        private async void OnSaveFilterClicked(object sender, EventArgs e)
        {
            await ((FilterOptionsViewModel)BindingContext).OnSaveFilter(savedFilterName.Text);
        }
    }
}
