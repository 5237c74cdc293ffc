// Stand-in for Xamarin.Essentials' Sign in with Apple (AppleSignInAuthenticator,
// WebAuthenticatorResult): signs in the machine's user with a fresh token, as the device's
// sign-in sheet would return it.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class WebAuthenticatorResult
    {
        public Dictionary<string, string> Properties { get; } = new Dictionary<string, string>();
    }

    public static class AppleSignInAuthenticator
    {
        public class Options
        {
            public bool IncludeEmailScope { get; set; }
            public bool IncludeFullNameScope { get; set; }
        }

        public static Task<WebAuthenticatorResult> AuthenticateAsync(Options options = null)
        {
            var result = new WebAuthenticatorResult();
            result.Properties["user_id"] = "apple." + Environment.UserName;
            result.Properties["id_token"] = Guid.NewGuid().ToString("N");
            result.Properties["authorization_code"] = Guid.NewGuid().ToString("N");
            if (options?.IncludeEmailScope == true)
                result.Properties["email"] = Environment.UserName + "@localhost";
            Console.WriteLine("[Device] Sign in with Apple: " + result.Properties["user_id"]);
            return Task.FromResult(result);
        }
    }
}
