namespace Dorrora.DairySireSearch.Helpers
{
    public class Authenticator
    {
        /// <summary>
        /// notAuthenticated is the login method stored while nobody is signed in.
        /// </summary>
        public enum AuthenticationStatus
        {
            notAuthenticated = 0
        }
    }
}
