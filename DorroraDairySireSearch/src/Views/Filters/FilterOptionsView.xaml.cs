using System;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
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
        /// Saves the current filter under the name typed above the button. An empty name, one of
        /// 20 characters or more, or one already saved is refused with its message under the entry.
        /// </summary>
        private async void OnSaveFilterClicked(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(savedFilterName.Text) || savedFilterName.Text.Length >= 20)
            {
                lblSavedFilterError.Text = TranslationHelper.Translate("SavedFilterErrorNameLength");
            }
            else if (await AppRepository.Instance.SavedFilterRepository.IsFilterAlreadySaved(savedFilterName.Text))
            {
                lblSavedFilterError.Text = TranslationHelper.Translate("SavedFilterErrorAlreadyName");
            }
            else
            {
                lblSavedFilterError.Text = string.Empty;
                await ((FilterOptionsViewModel)BindingContext).OnSaveFilter(savedFilterName.Text);
            }
        }
    }
}
