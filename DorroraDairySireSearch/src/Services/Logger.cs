/*
 * Builds diagnostic log entries and sends them to storage. Text messages become Log records saved
 * through the app repository's log store. Exceptions are formatted into a labelled multi-section
 * text block and routed through that same path. LogToFile writes either raw text or a formatted
 * exception to a named local file, using a platform storage service resolved from the
 * DependencyService.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.DependencyServices;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Models;
using Dorrora.DairySireSearch.Repository;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Dorrora.DairySireSearch.Services
{
    public static class Logger
    {       
        /// <summary>
        /// Blank or whitespace-only messages are dropped before any record is built, so nothing is
        /// saved for them.
        /// </summary>
        public static async Task Log(string message)
        {
            if (string.IsNullOrWhiteSpace(message))
                return;

            var appVersion = DependencyService.Get<IAppVersion>().GetAppVersion();
            // Each entry gets a fresh GUID id and local device time. When the stored user id is an
            // empty string, the record carries a fixed not-signed-in marker instead.
            var log = new Log { 
                Id = Guid.NewGuid().ToString(), 
                UserId = SettingsHelper.MobileServiceUserId == string.Empty ? "User is NOT Signed In" : SettingsHelper.MobileServiceUserId,
                AppVersion = appVersion, 
                Idiom = Device.Idiom.ToString(), 
                Platform = Device.RuntimePlatform.ToString(), 
                Message = message, 
                LogDateTime = DateTime.Now
            };

            await AppRepository.Instance.LogRepository.Save(log);            
        }

        /// <summary>
        /// Formats the exception as type and message, inner exception message, then source, with
        /// the stack trace added only when includeStackTrace is true. The text is then saved as an
        /// ordinary record through the string overload. Being async void, this method cannot be
        /// awaited by callers.
        /// </summary>
        public static async void Log (Exception ex, bool includeStackTrace = false)
        {
            var sb = new StringBuilder();

            sb.AppendLine("Exception:");
            sb.AppendLine("----------");
            sb.AppendLine($"{ex.GetType().ToString()}");
            sb.AppendLine($"{ex?.Message}");
            sb.AppendLine("");
            sb.AppendLine("Inner Exception: ");
            sb.AppendLine("---------------");
            ex?.InnerException?.GetType().ToString();
            sb.AppendLine($"{ex?.InnerException?.Message}");
            sb.AppendLine("");
            sb.AppendLine("Source:");
            sb.AppendLine("-------");
            sb.AppendLine($"{ex.Source}");

            if (includeStackTrace)
            {
                sb.AppendLine("");
                sb.AppendLine("Stack Trace:");
                sb.AppendLine("------------");
                sb.AppendLine($"{ex.StackTrace}");
            }

            await Log(sb.ToString());
        }

        // Support for local disk logging, as opposed to database 
        public static void LogToFile(string fileName, Exception ex)
        {
            // Uses the same section layout as the exception overload of Log, but always includes
            // the stack trace and writes to a local file instead of the repository.
            var sb = new StringBuilder();

            sb.AppendLine("Exception:");
            sb.AppendLine("----------");
            sb.AppendLine($"{ex.GetType().ToString()}");
            sb.AppendLine($"{ex?.Message}");
            sb.AppendLine("");
            sb.AppendLine("Inner Exception: ");
            sb.AppendLine("---------------");
            ex?.InnerException?.GetType().ToString();
            sb.AppendLine($"{ex?.InnerException?.Message}");
            sb.AppendLine("");
            sb.AppendLine("Source:");
            sb.AppendLine("-------");
            sb.AppendLine($"{ex.Source}");
            sb.AppendLine("");
            sb.AppendLine("Stack Trace:");
            sb.AppendLine("------------");
            sb.AppendLine($"{ex.StackTrace}");

            ILocalStorageService service = DependencyService.Get<ILocalStorageService>();
            service.SaveFile(fileName, sb.ToString());
        }

        // Support for local disk logging
        public static void LogToFile(string fileName, string text)
        {
            // Writes the text exactly as given, with no blank check or formatting.
            ILocalStorageService service = DependencyService.Get<ILocalStorageService>();
            service.SaveFile(fileName, text);            
        }
    }
}
