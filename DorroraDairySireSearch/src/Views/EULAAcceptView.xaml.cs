/*
 * Sets up the EULA acceptance page as it is built: it hides the navigation bar and back button,
 * creates the XAML controls, then adjusts sizes and margins by platform and idiom. It picks a
 * background image from the main page's height-to-width ratio, using 400 for width and height when
 * there is no main page.
 */
using System;
using Plugin.DeviceInfo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Plugin.Connectivity;

namespace Dorrora.DairySireSearch.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EULAAcceptView
    {
        public EULAAcceptView()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            // Must run before the named controls below are touched, since it creates them.
            InitializeComponent();

            ImageViewBox.WidthRequest = Application.Current.MainPage?.Width ?? 400;
            double runtimeWidth = Application.Current.MainPage?.Width ?? 400;
            double runtimeHeight = Application.Current.MainPage?.Height ?? 400;
            // Rounded to two decimals before the band checks. For example, 812 high by 375 wide
            // gives 2.1653, rounded to 2.17, which falls to the final else branch. With no main
            // page, both values are 400, giving 1.0 and the first band.
            double screenRatio = Math.Round(runtimeHeight / runtimeWidth, 2);
            if (Device.Idiom == TargetIdiom.Tablet)
            {
                imgDorroraLogo.Margin = new Thickness(50, 0, 50, 180);
            }

            if(Device.RuntimePlatform == Device.UWP)
            {
                stkEULA.WidthRequest = 525;
                stkRegionAndSettings.WidthRequest = 525;
            }
            if (/*iPhoneX*/
                screenRatio < 1.5)
            {
                BackgroundImage.Source = "loadingbackground13.png";
            }
            else if (/*iPhone (portrait) (options)*/
                screenRatio >= 1.5 && screenRatio < 1.66)
            {
                BackgroundImage.Source = "loadingbackground15.png";
            }
            else if (/*iPad (portrait) (So its this and one below, for some ratios)*/
                screenRatio >= 1.66 && screenRatio <= 1.7)
            {
                BackgroundImage.Source = "loadingbackground16.png";
            }
            else if (/*iPad 5? (portrait)*/
                screenRatio >= 1.7 && screenRatio < 2.1)
            {
                BackgroundImage.Source = "loadingbackground17.png";
            }
            else
            {
                BackgroundImage.Source = "loadingbackground21.png";
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                // Uses the same 400 fallback as the image box when there is no main page.
                BackgroundImage.WidthRequest = Application.Current.MainPage?.Width ?? 400;
            }
        }
    }
}
