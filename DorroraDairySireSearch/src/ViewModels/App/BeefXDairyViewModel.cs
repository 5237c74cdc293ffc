/*
 * Backs the beef-on-dairy information page. On each page load it uses the saved market segment and
 * language to decide whether the fourth bullet is shown. It also exposes commands to email the
 * program address and to go back.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Services;
using Microsoft.AppCenter.Analytics;
using Plugin.Messaging;
using Skyline.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.App
{
    public class BeefXDairyViewModel : BasePageViewModel, INotifyPropertyChanged
    {
        public BeefXDairyViewModel()
        {
            OnBackClickedCommand = new Command((selectedItem) => OnBackClicked(null));
            this.BxDShiftEmailCommand = new Command(OnBxDShiftEmailClicked);
        }

        bool isBulletFourVisible;
        public bool IsBulletFourVisible
        {
            get { return isBulletFourVisible; }
            set
            {
                isBulletFourVisible = value;
                OnPropertyChanged();
            }
        }

        async void Instance_SyncComplete(object sender, EventArgs e) { }

        /// <summary>
        /// Runs on every page load, so bullet visibility reflects any setting changes made since
        /// the last visit.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            await LoadData();
        }

        private async Task LoadData()
        {
            // The bullet is shown only for a non-International segment when en-US is the selected
            // language; for example, an International segment or a selected language other than
            // "en-US" hides it.
            if (Helpers.SettingsHelper.LocalMarketSegment == MarketSegments.International.ToString() || Helpers.SettingsHelper.SelectedLanguage != new CultureInfo("en-US").Name)
            {
                IsBulletFourVisible = false;
            }
            else
            {
                IsBulletFourVisible = true;
            }
        }

        public ICommand BxDShiftEmailCommand { get; set; }

        void OnBxDShiftEmailClicked(object selectedItem)
        {
            // The recipient address comes from the translation table, so it can differ by
            // language, while the subject stays fixed. The message is handed to the device mail
            // composer, and then an analytics event is recorded.
            var emailMessenger = new EmailMessageBuilder().To(TranslationHelper.Translate("BeefXDairyEmailAddress"))
                                                          .Subject("DORRORA Dairy Bull Search")
                                                          .Build();
            CrossMessaging.Current.EmailMessenger.SendEmail(emailMessenger);
            Analytics.TrackEvent("BeefXDairy_Email");
        }

        public ICommand OnBackClickedCommand { get; set; }
        /// <summary>
        /// Called when the back icon is clicked. Pop's to the previous page
        /// </summary>
        private async void OnBackClicked(Object selectedItem)
        {
            await AppNavigation.PopAsync();
        }


    }
}
