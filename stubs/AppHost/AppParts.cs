// Stands in for the phone project's parts that reach into the app itself: the App type it loads,
// the authenticator it hands to ApplicationContext, and its sign-in service. The app's types are
// found by name, so the host builds before the app does and fails clearly where one is missing.
using System;
using System.Linq;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.DependencyServices;

namespace AppHost
{
    public static class AppParts
    {
        public const string AppTypeName = "Dorrora.DairySireSearch.App";

        public static Type Find(string fullName) => typeof(IAuthenticate).Assembly.GetType(fullName);

        static Type Need(string fullName) =>
            Find(fullName) ?? throw new InvalidOperationException($"{fullName} is not in this build of the app yet.");

        /// <summary>Done by the phone before it loads the app: the app reads ApplicationContext.Authenticator.</summary>
        public static void HandInAuthenticator()
        {
            Find("Dorrora.DairySireSearch.ApplicationContext")?.GetMethod("SetAuthenticator")?.Invoke(null, new object[] { new Authenticate() });
        }

        internal static void SetSetting(string name, string value) =>
            Need("Dorrora.DairySireSearch.Helpers.SettingsHelper").GetProperty(name).SetValue(null, value);

        internal static string ProviderName(int method)
        {
            Type providers = typeof(IAuthenticate).Assembly.GetTypes().FirstOrDefault(t => t.IsEnum && t.Name == "LoginProvider");
            return (providers == null ? null : Enum.GetName(providers, method)) ?? method.ToString();
        }

        /// <summary>Signs in through the mobile-services client's LoginAsync(provider, ...) stand-in.</summary>
        internal static async Task<(string UserId, string Token)> LoginAsync(string provider)
        {
            object client = Need("Dorrora.DairySireSearch.Services.AppSyncService").GetProperty("Client").GetValue(null);
            var login = client.GetType().GetMethods()
                .Where(m => m.Name == "LoginAsync")
                .Select(m => new { Method = m, Parameters = m.GetParameters() })
                .FirstOrDefault(m => m.Parameters.Length > 0 && (m.Parameters[0].ParameterType == typeof(string) || m.Parameters[0].ParameterType.IsEnum))
                ?? throw new InvalidOperationException("The mobile-services client has no LoginAsync(provider, ...).");
            object[] args = login.Parameters.Select((p, i) =>
                i == 0 ? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, provider, true) : provider)
                : p.HasDefaultValue ? p.DefaultValue
                : p.ParameterType.IsValueType ? Activator.CreateInstance(p.ParameterType) : null).ToArray();
            var task = (Task)login.Method.Invoke(client, args);
            await task;
            object user = task.GetType().GetProperty("Result").GetValue(task);
            return ((string)user.GetType().GetProperty("UserId").GetValue(user),
                (string)user.GetType().GetProperty("MobileServiceAuthenticationToken").GetValue(user));
        }
    }

    /// <summary>
    /// The sign-in stand-in: no provider page opens; the mobile-services client's sign-in stand-in
    /// gives the user id and token, stored as a phone's authenticator stores them.
    /// </summary>
    public sealed class Authenticate : IAuthenticate
    {
        public async Task<bool> AuthenticateAsync(int authenticateMethod)
        {
            string provider = AppParts.ProviderName(authenticateMethod);
            Host.Print("SIGN-IN: " + provider);
            var user = await AppParts.LoginAsync(provider);
            AppParts.SetSetting("MobileServiceUserId", user.UserId);
            AppParts.SetSetting("MobileServiceUserToken", user.Token);
            AppParts.SetSetting("LoginEmail", $"{Environment.UserName}.{provider}@example.com".ToLowerInvariant());
            return !string.IsNullOrEmpty(user.Token);
        }

        public Task AuthenticateSilentAsync()
        {
            Host.Print("SIGN-IN (silent)");
            return Task.CompletedTask;
        }

        public void ClearCache() => Host.Print("SIGN-IN CACHE CLEARED");
    }
}
