using System;
using System.Net.Mail;

namespace Dorrora.DairySireSearch.Helpers
{
    /// <summary>
    /// Checks e-mail addresses typed by the user.
    /// </summary>
    public static class EmailHelper
    {
        /// <summary>
        /// True when the text parses as exactly one address with nothing around it.
        /// </summary>
        public static bool IsValidEmail(string email)
        {
            try
            {
                var address = new MailAddress(email);
                return address.Address == email;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
