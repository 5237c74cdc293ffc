namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// Sign-in methods; the numbers are the values stored in SettingsHelper.CurrentUserLoginMethod
    /// and match the provider codes in ApplicationContext.
    /// </summary>
    public enum LoginProvider
    {
        MicrosoftAccount = 1,
        Google = 2,
        Facebook = 3,
        WindowsAzureActiveDirectory = 4,
        Apple = 5
    }
}
