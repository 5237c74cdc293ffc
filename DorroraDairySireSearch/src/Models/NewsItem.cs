/*
 * Holds one news item as a SQLite row that a view can bind to; properties marked Ignore are kept
 * out of the table and exist only for display. The constructor wires two commands, one to the
 * call-to-action handler and one to sharing. PopNotificationCallToAction has to run before the
 * item is shown, because it clears a repeated long description and sets the button's visibility
 * and text. A tap then runs OnNotificationCallToActionTapped, which branches on the CallToAction
 * string.
 */
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Views.Bull;
using Microsoft.AppCenter.Analytics;
using Skyline.Forms;
using SQLite;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Models
{
    public class NewsItem : BindableModelBase
    {
        public NewsItem()
        {
            NotificationCallToActionCommand = new Command(() => OnNotificationCallToActionTapped());
            OnShareClickedCommand = new Command(OnShareClicked);
        }
        public string Title { get; set; }

        public string Description { get; set; }

        public string LongDescription { get; set; }

        public string ImageURL { get; set; }

        public byte[] Image { get; set; }

        public string CallToAction { get; set; }

        public string CallToActionParameter { get; set; }

        public string Language { get; set; }

        public bool Deleted { get; set; }

        private bool hasBeenViewed;
        public bool HasBeenViewed
        {
            get
            {
                return hasBeenViewed;
            }
            set
            {
                hasBeenViewed = value;
                // Raising the change lets bound views update the read marker at once.
                OnPropertyChanged(nameof(HasBeenViewed));
            }
        }


        /// <summary>
        /// Stays hidden until PopNotificationCallToAction decides otherwise.
        /// </summary>
        private bool isCallToActionVisible = false;

        private string callToActionButtonText;
        [Ignore]
        public string CallToActionButtonText
        {
            get
            {
                return this.callToActionButtonText;
            }
            set
            {
                callToActionButtonText = value;
                OnPropertyChanged(nameof(CallToActionButtonText));
            }
        }

        [Ignore]
        public bool IsCallToActionVisible
        {
            get
            {
                return isCallToActionVisible;
            }
            set
            {
                isCallToActionVisible = value;
                OnPropertyChanged(nameof(IsCallToActionVisible));
            }
        }

        [Ignore]
        public ICommand NotificationCallToActionCommand { get; set; }

        [Ignore]
        public ICommand OnShareClickedCommand { get; set; }
        public void PreventDuplicateDescriptions()
        {
            // For example, when Description and LongDescription are both "New sires",
            // LongDescription becomes empty so the same text is not shown twice; an already empty
            // long description is left alone.
            if (!string.IsNullOrEmpty(LongDescription) && LongDescription == Description)
            {
                LongDescription = "";
            }
        }
        public void PopNotificationCallToAction()
        {
            PreventDuplicateDescriptions();

            // Both values are needed, as the tap handler reads the parameter as its target; an
            // action that has no parameter hides the button.
            if (!string.IsNullOrEmpty(CallToAction) && !string.IsNullOrEmpty(CallToActionParameter))
            {
                IsCallToActionVisible = true;
                CallToActionButtonText = CallToActions.GetUserText(CallToAction).ToUpper();
            }
            else
            {
                IsCallToActionVisible = false;
            }
        }

        public async void OnNotificationCallToActionTapped()
        {
            // Action names other than the two cases below do nothing.
            switch (CallToAction)
            {
                // The parameter is read as a bull registration number and the found bull is passed
                // to the view as navigation data; a number with no match leaves the tap without effect.
                case "NavigateToBull":
                    var bullRegistrationNumber = CallToActionParameter;
                    var bull = await AppRepository.Instance.BullRepository.GetBullByRegistrationNumber(bullRegistrationNumber);
                    if (bull == null)
                        break;
                    await AppNavigation.PushAsync(new BullView(), bull);
                    break;
                case "NavigateToURL":
                    var url = CallToActionParameter;
                    // A null or malformed address makes the Uri constructor throw, and the catch
                    // turns that into a tap with no effect.
                    try
                    {
                        Device.OpenUri(new System.Uri(url));
                    }
                    catch (System.Exception)
                    {
                        // Ignored
                    }
                    break;
                default:
                    break;
            }
        }
        async void OnShareClicked()
        {
            // The link is built from the item's Id, so each shared item gets its own address.
            string shareURI = "https://sire-search.example/Pages/NewsItem?id=" + Id;

            await Share.RequestAsync(new ShareTextRequest
            {
                Subject = Title,
                Title = Title,
                Text = Description,
                Uri = shareURI
            });
            // Recorded only after the share request completes, tagged with the shared link.
            Analytics.TrackEvent("Share", new Dictionary<string, string> {
                { "URL", shareURI }
            });
        }
    }
}
