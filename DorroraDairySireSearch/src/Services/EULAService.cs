using System;
using System.Threading.Tasks;
using Dorrora.DairySireSearch.Helpers;
using Dorrora.DairySireSearch.Repository;
using System.Net.Http;

namespace Dorrora.DairySireSearch.Services
{
    public class EULAService
    {
        /// <summary>
        /// This function will determine of the user has or has not accepted the 
        /// latest EULA. We will check the server to see if the EULA has been 
        /// updated since the user last accepted. We need to make sure what the user
        /// is seeing /is working with is in sync with what is returned from the server.
        /// </summary>
        /// <returns>true or false</returns>
        public async Task<bool> DoesUserHaveAccetpedEULA()
        {
            try
            {
                // The stored acceptance time is converted to local time before comparing with the
                // server date.
                DateTime lastUpdated = SettingsHelper.UserAcceptedEULADateTime.ToLocalTime();
                DateTime lastEULAUpdated = await AppSyncService.Client.InvokeApiAsync<DateTime>("EULA/GetLastUpdateDate", HttpMethod.Get, null);

                return (lastUpdated > lastEULAUpdated);
            }
            catch (Exception)
            {
                // Offline or on error, any recorded acceptance counts as accepted; only a user who
                // never accepted is refused.
                return SettingsHelper.UserAcceptedEULADateTime > DateTime.MinValue;
            }
        }
    }
}
