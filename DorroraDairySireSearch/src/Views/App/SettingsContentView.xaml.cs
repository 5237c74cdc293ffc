/*
 * Builds the settings view, showing the personal-settings sync button only when SettingsHelper
 * holds a mobile service user id.
 */
using System;
using System.Xml.Serialization;
using Dorrora.DairySireSearch.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.App
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsContentView : ContentView
    {
        public SettingsContentView()
        {
            InitializeComponent();
            // Checked once, when the view is built; a null or empty id counts as absent and hides
            // the button.
            if (!String.IsNullOrEmpty(SettingsHelper.MobileServiceUserId))
            {
                btnSyncPersonalSettings.IsVisible = true;
            }
            else
            {
                btnSyncPersonalSettings.IsVisible = false;
            }
        }

        // The loaders of the two item templates that InitializeComponent adds: the row cells of
        // SettingsContentView.UnselectedItemTemplate.xaml.cs and .SelectedItemTemplate.xaml.cs.
        private object LoadUnselectedItemTemplate() => CreateSettingsItemCell();

        /// <summary>
        /// Each call makes a new SelectedItemTemplate and returns what its LoadDataTemplate gives
        /// back.
        /// </summary>
        private object LoadSelectedItemTemplate() => new SelectedItemTemplate().LoadDataTemplate();
    }
}
