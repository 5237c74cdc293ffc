/*
 * Lists the states an Apple sign-in credential check can report.
 */
namespace Dorrora.DairySireSearch.Models.LoginModels
{
    public enum AppleSignInCredentialState
    {
        Authorized,
        Revoked,
        NotFound,
        Unknown
    }
}
