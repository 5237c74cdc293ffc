using System.Runtime.CompilerServices;
using System.Windows.Input;
using Dorrora.DairySireSearch.DependencyServices;
using Xamarin.Forms;
using Skyline.Forms;
using Dorrora.DairySireSearch.Helpers;

namespace Dorrora.DairySireSearch.ViewModels.App
{
    public class AboutViewModel
    {   

        /// <summary>
        /// Initializes a new instance of the <see cref="T:Dorrora.DairySireSearch.ViewModels.App.AboutViewModel"/> class.
        /// </summary>
        public AboutViewModel()
        { 
            // The command parameter is ignored and the handler always receives null.
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
        }

        public ICommand OnBackClickedCommand { get; set; }

        /// <summary>
        /// Called when the back icon is clicked. Pop's to the previous page
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            // async void: any exception from the pop cannot be awaited by the caller and is raised
            // on the synchronization context.
            await AppNavigation.PopAsync();
        }

        public string AppVersion
        {
            get
            {
                // The version is read through DependencyService on every get, so a platform
                // IAppVersion must be registered.
                return TranslationHelper.Translate("Version") + " " + DependencyService.Get<IAppVersion>().GetAppVersion();
            }
        }
        }
}
