/*
 * Asks the user to confirm, then removes the account and reports the result in an alert, and does
 * nothing unless the confirm button is chosen. The stored user is looked up by the saved mobile
 * service user id. The delete and push run only when a row is found, while sign-out runs either
 * way. Any exception from the lookup, delete, push or sign-out is logged with the login email and
 * shown as the failure alert instead of the success one.
 */
using System;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Repository;
using Dorrora.DairySireSearch.Services;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// Removes the signed-in user's account: the user's row is deleted from the UserDetail sync
    /// table and pushed to the backend, then the user is signed out, which purges the user's local
    /// tables.
    /// </summary>
    public static class AccountDeletionHelper
    {
        public static async Task DeleteAccount()
        {
            bool shouldDelete = await Skyline.Forms.AppNavigation.DisplayAlert(
                TranslationHelper.Translate("RemoveAccount"),
                TranslationHelper.Translate("RemoveAccountConformationText"),
                TranslationHelper.Translate("Remove"),
                TranslationHelper.Translate("Cancel"));

            if (!shouldDelete)
            {
                return;
            }

            try
            {
                var user = await AppRepository.Instance.UserRepository.GetUserModelByMobileServicesId(SettingsHelper.MobileServiceUserId);
                if (user != null)
                {
                    await AppRepository.Instance.UserRepository.Delete(user);
                    // This runs before Logout, so the deletion is sent while the local tables
                    // still exist.
                    await AppSyncService.Instance.PushAsync(false);
                }

                await LoginHelper.Logout(true);
                await Skyline.Forms.AppNavigation.DisplayAlert(TranslationHelper.Translate("RemoveAccount"), TranslationHelper.Translate("RemoveAccountSuccessText"), TranslationHelper.Translate("Ok"));
            }
            catch (Exception ex)
            {
                await Logger.Log($"Issue with Removing Account: Email={SettingsHelper.LoginEmail} --- Exception={ex.GetBaseException()}");
                await Skyline.Forms.AppNavigation.DisplayAlert(TranslationHelper.Translate("RemoveAccount"), TranslationHelper.Translate("RemoveAccountUnsuccessText"), TranslationHelper.Translate("Ok"));
            }
        }
    }
}
