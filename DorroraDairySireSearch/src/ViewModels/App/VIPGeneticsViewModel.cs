/*
 * Backs the VIP genetics page with two commands: one pops back to the previous page, and the other
 * opens the program's web page outside the app through Launcher.OpenAsync.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Skyline.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.App
{
    public class VIPGeneticsViewModel : BasePageViewModel, INotifyPropertyChanged
    {

        public VIPGeneticsViewModel()
        {
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            VIPGeneticsWebCommand = new Command(VIPGeneticsWebClicked);
        }
        public ICommand OnBackClickedCommand { get; set; }


        /// <summary>
        /// Called when the back icon is clicked. Pop's to the previous page
        /// </summary>
        private async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        public ICommand VIPGeneticsWebCommand { get; set; }

        void VIPGeneticsWebClicked(object selectedItem)
        {
            // The launch task is started but not awaited, so the command returns at once.
            Launcher.OpenAsync(new System.Uri("https://www.breeder.example/vip"));
        }
    }
}
