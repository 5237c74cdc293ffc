/*
 * Shows one news item passed in as the navigation parameter, records an analytics event for it,
 * and sets whether a call-to-action button is shown and what text it carries. On load,
 * OnPageLoadedAsync stores the item, and only when the parameter really is a NewsItem it runs
 * PopNotificationCallToAction, which fills the visibility and button-text properties the view
 * binds to. Tapping the button switches on the item's CallToAction string. "NavigateToBull" looks
 * up a bull by the parameter and pushes a bull page, and "NavigateToURL" opens the parameter as a
 * URI. Any other value does nothing.
 */
using Microsoft.AppCenter.Analytics;
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Input;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Bull;
using Dorrora.DairySireSearch.Views.Notifications;
using Skyline.Forms;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.ViewModels.Notifications
{
    public class NotificationDetailViewModel : BasePageViewModel
    {
        public NotificationDetailViewModel()
        {
            // The back command ignores its command parameter and passes null, which OnBackClicked
            // does not read.
            OnBackClickedCommand = new Command(selectedItem => OnBackClicked(null));
            NotificationCallToActionCommand = new Command(() => OnNotificationCallToActionTapped());
            OnShareClickedCommand = new Command(OnShareClicked);
        }

        #region ViewModelOverride

        /// <summary>
        /// A null or non-NewsItem parameter yields a fresh NewsItem, so Notification is never null
        /// after load. In that case the call-to-action properties keep their defaults and the
        /// button stays hidden.
        /// </summary>
        public override async Task OnPageLoadedAsync(Type previousPage, object viewParameter)
        {
            if (viewParameter is NewsItem)
            {
                Notification = viewParameter as NewsItem;
                PopNotificationCallToAction();
            }
            else
            {
                Notification = new NewsItem();
            }
            // This runs for both branches after Notification is set, so the title logged is that
            // of whichever item is now shown.
            Analytics.TrackEvent("News Item Viewed", new Dictionary<string, string> { { "Selected News Item", Notification.Title } });
            await base.OnPageLoadedAsync(previousPage, viewParameter);
        }


        #endregion

        #region Properties

        NewsItem notification;
        public NewsItem Notification
        {
            get { return notification; }
            set
            {
                notification = value;
                OnPropertyChanged(nameof(Notification));
            }
        }

        #endregion

        #region Command properties

        public ICommand OnBackClickedCommand { get; set; }
        public ICommand NotificationCallToActionCommand { get; set; }
        public ICommand OnShareClickedCommand { get; set; }

        #endregion

        #region commands

        public async void OnBackClicked(object selectedItem)
        {
            await AppNavigation.PopAsync();
        }

        public async void OnNotificationCallToActionTapped()
        {
            // Cases match by exact, case-sensitive string, and any other value, including null,
            // falls through with no effect.
            switch(Notification.CallToAction)
            {
                case "NavigateToBull":
                    var bullRegistrationNumber = Notification.CallToActionParameter;
                    // A registration number with no match leaves the tap without effect.
                    var bull = await AppRepository.Instance.BullRepository.GetBullByRegistrationNumber(bullRegistrationNumber);
                    if (bull == null)
                        break;
                    // The bull is the navigation parameter for the new BullView, and the analytics
                    // event fires only after the push completes.
                    await AppNavigation.PushAsync(new BullView(), bull);
                    Analytics.TrackEvent("NewsItem_NavigateToBull", new Dictionary<string, string> { { "Bull", bull.BullKey } });
                    break;
                case "NavigateToURL":
                    string url = Notification.CallToActionParameter;
                    // The URL is logged before it is parsed, so a value the Uri constructor
                    // rejects is still recorded. It then throws inside the try, and the tap ends
                    // without opening anything.
                    Analytics.TrackEvent("NewsItem_NavigateToURL", new Dictionary<string, string> { { "URL", url }});
                    try
                    {
                        Device.OpenUri(new Uri(url));
                    }
                    catch (Exception)
                    {

                    }
                    break;
            }
        }

        private async void OnShareClicked()
        {
        }

        #endregion

        #region converters
        /// <summary>
        /// FromStream takes a factory, so every read of the image source creates a fresh
        /// MemoryStream over the same byte array.
        /// </summary>
        private ImageSource ByteToImage(byte[] imageData)
        {
            return ImageSource.FromStream(() =>
            {
                return new MemoryStream(imageData);
            });
        }
        #endregion
        #region Notification Call To Action

        string callToActionButtonText;

        public string CallToActionButtonText
        {
            get { return callToActionButtonText; }
            set
            {
                callToActionButtonText = value;
                OnPropertyChanged(nameof(CallToActionButtonText));
            }
        }

        /// <summary>
        /// Starts false so the button is hidden until PopNotificationCallToAction decides
        /// otherwise.
        /// </summary>
        bool isCallToActionVisible = false;
        public bool IsCallToActionVisible
        {
            get { return isCallToActionVisible; }
            set
            {
                isCallToActionVisible = value;
                OnPropertyChanged(nameof(IsCallToActionVisible));
            }
        }
        /// <summary>
        /// Both the action name and its parameter must be non-empty. For example, "NavigateToURL"
        /// with an empty parameter keeps the button hidden, and the else branch leaves
        /// CallToActionButtonText as it was.
        /// </summary>
        public void PopNotificationCallToAction()
        {
            if (!string.IsNullOrEmpty(Notification.CallToAction) && !string.IsNullOrEmpty(Notification.CallToActionParameter))
            {
                IsCallToActionVisible = true;
                CallToActionButtonText = CallToActions.GetUserText(Notification.CallToAction);
            }
            else
            {
                IsCallToActionVisible = false;
            }
        }
        #endregion

    }
}
