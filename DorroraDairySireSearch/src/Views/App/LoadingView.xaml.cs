/*
 * Shows a full-screen loading page with no navigation bar or back button. Its background image is
 * chosen from the main page's height-to-width ratio, and callers can change its title and message
 * text while it is shown.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Dorrora.DairySireSearch.Views.App
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingView : ContentPage
    {
        public LoadingView()
        {
            Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
            Xamarin.Forms.NavigationPage.SetHasBackButton(this, false);
            InitializeComponent();
            // When there is no main page yet, 400 is used for both width and height, so the ratio
            // is 1 and the first background is chosen.
            ImageViewBox.WidthRequest = Xamarin.Forms.Application.Current.MainPage?.Width ?? 400;
            var width = Xamarin.Forms.Application.Current.MainPage?.Width ?? 400;
            var height = Xamarin.Forms.Application.Current.MainPage?.Height ?? 400;

            // The ratio is rounded to two places; for example, height 800 and width 450 give 1.78,
            // which selects the fourth background.
            var ratio = Math.Round(height / width, 2);
            if (ratio < 1.5)
            {
                BackgroundImage.Source = "loadingbackground13.png";
            }
            else if (ratio >= 1.5 && ratio < 1.66)
            {
                BackgroundImage.Source = "loadingbackground15.png";
            }
            else if (ratio >= 1.66 && ratio <= 1.7)
            {
                BackgroundImage.Source = "loadingbackground16.png";
            }
            else if (ratio >= 1.7 && ratio < 2.1)
            {
                BackgroundImage.Source = "loadingbackground17.png";
            }
            else
            {
                BackgroundImage.Source = "loadingbackground21.png";
            }
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        public void UpdateTitle(string title)
        {
            TitleLabel.Text = title;
        }

        public void UpdateMessage(string message)
        {
            MessageLabel.Text = message;
        }

        public void Update(string title, string message)
        {
            TitleLabel.Text = title;
            MessageLabel.Text = message;
        }

        /// <summary>
        /// Returning true consumes the back press, so the user cannot leave the loading page that
        /// way.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            return true;
        }
    }
}
