// Stands in for the phone project's sign-in service: the authenticator it hands to
// ApplicationContext (and registers as the IAuthenticate dependency service).
using System;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Services;

namespace AppHost
{
    /// <summary>
    /// The sign-in stand-in: no provider page opens; the mobile-services client's sign-in stand-in
    /// gives the user id and token, stored as a phone's authenticator stores them.
    /// </summary>
    public sealed class Authenticate : IAuthenticate
    {
        /// <summary>The e-mail that signs in; unset, it is the machine user's name at example.com.</summary>
        public const string EmailVariable = "DSS_LOGIN_EMAIL";

        public async Task<bool> AuthenticateAsync(int authenticateMethod)
        {
            string provider = ((LoginProvider)authenticateMethod).ToString();
            Host.Print("SIGN-IN: " + provider);
            var user = await AppSyncService.Client.LoginAsync(provider);
            SettingsHelper.MobileServiceUserId = user.UserId;
            SettingsHelper.MobileServiceUserToken = user.MobileServiceAuthenticationToken;
            string email = Environment.GetEnvironmentVariable(EmailVariable);
            SettingsHelper.LoginEmail = string.IsNullOrEmpty(email) ? $"{Environment.UserName}.{provider}@example.com".ToLowerInvariant() : email;
            return !string.IsNullOrEmpty(user.MobileServiceAuthenticationToken);
        }

        public Task AuthenticateSilentAsync()
        {
            Host.Print("SIGN-IN (silent)");
            return Task.CompletedTask;
        }

        public void ClearCache() => Host.Print("SIGN-IN CACHE CLEARED");
    }
}
