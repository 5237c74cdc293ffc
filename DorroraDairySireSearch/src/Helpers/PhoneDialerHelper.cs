/*
 * Opens the platform dialer for a number and absorbs its failures inside the method. The one
 * visible response is on UWP when dialing is unsupported: a translated alert, which is awaited
 * before the method returns.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Helpers
{
    public static class PhoneDialerHelper
    {
        public static async Task Call(string number)
        {
            try
            {
                PhoneDialer.Open(number);
            }
            catch (ArgumentNullException)
            {
                // no number to dial
            }
            catch (FeatureNotSupportedException)
            {
                // On other platforms, an unsupported dialer is ignored silently.
                if (Device.RuntimePlatform == Device.UWP)
                {
                    await Skyline.Forms.AppNavigation.DisplayAlert(
                        TranslationHelper.Translate("ActionUnavailable"),
                        TranslationHelper.Translate("CallDeviceErrorMessage"),
                        TranslationHelper.Translate("Ok"));
                }
            }
            catch (Exception)
            {
                // dialing failed for another reason
            }
        }
    }
}
