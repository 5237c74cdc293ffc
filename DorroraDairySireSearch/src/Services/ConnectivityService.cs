/*
 * Reports whether the mobile backend can be reached under the user's Wi-Fi-only setting, and
 * raises an event with that result on each check. A single instance is created in the static
 * constructor, which also subscribes it to platform connectivity changes. On each change that
 * leaves the backend reachable, a full pull starts if the last slow sync is more than 10 minutes
 * old.
 */
using Dorrora.DairySireSearch.Helpers;
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Dorrora.DairySireSearch.Services
{
    public class ConnectivityService
    {
        static readonly ConnectivityService instance;

        static ConnectivityService()
        {
            instance = new ConnectivityService();
            CrossConnectivity.Current.ConnectivityChanged += instance.Current_ConnectivityChanged;
        }

        public static ConnectivityService Instance
        {
            get { return instance; }
        }

        public event EventHandler<bool> ConnectedAndReachableStatusChanged;

        async void Current_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            bool isConnectedAndReachable = await IsConnectedAndReachable();

            if (isConnectedAndReachable)
            {
                // Example: a last slow sync 12 minutes ago gives 12 > 10, so PullAsyncAll(false)
                // runs; at 10 minutes or less nothing happens.
                if ((DateTime.Now.ToUniversalTime() - SettingsHelper.LastSlowSyncTimestamp).TotalMinutes > 10)
                    //Not syncing, last sync was older than 10 minutes
                    await AppSyncService.Instance.PullAsyncAll(false);
            }
        }

        /// <summary>
        /// Every call raises ConnectedAndReachableStatusChanged, including when the result is
        /// false, so subscribers are notified by each caller's check.
        /// </summary>
        public async Task<bool> IsConnectedAndReachable(bool ignoreIsWifiOnlySetting = false)
        {
            bool isConnected = false;
            bool isReachableAndConnected = false;
            // Passing true treats the Wi-Fi-only setting as off.
            bool isWifiSettingOn = !ignoreIsWifiOnlySetting ? SettingsHelper.IsWifiOnly : false;
            
            bool isLoggedIn = SettingsHelper.MobileServiceUserId == string.Empty ? false : true;
            
            isConnected = CrossConnectivity.Current.IsConnected;

            // With Wi-Fi-only on, the probe needs a Wi-Fi or Desktop link, a connection and a
            // logged-in user; with it off, a connection is enough. The probe waits at most 5000
            // ms.
            if ((isWifiSettingOn && IsWifiAConnectionType()) && isConnected && isLoggedIn || (!isWifiSettingOn && isConnected))
                isReachableAndConnected = await CrossConnectivity.Current.IsRemoteReachable(BackendAddress.MobileBackend, BackendAddress.ReachabilityPort, 5000);
            else
                isReachableAndConnected = false;

            // Event..
            ConnectedAndReachableStatusChanged?.Invoke(this, isReachableAndConnected);

            return isReachableAndConnected;
        }

        public bool IsWifiAConnectionType()
        {
            bool isWifiAnInternetConnectionType = false;

            // A Desktop connection counts the same as Wi-Fi.
            if (CrossConnectivity.Current.ConnectionTypes.Contains(ConnectionType.Wifi) ||
                CrossConnectivity.Current.ConnectionTypes.Contains(ConnectionType.Desktop))
                isWifiAnInternetConnectionType = true;

            return isWifiAnInternetConnectionType;
        }

        public bool IsConnected()
        {
            var isConnected = false;

            isConnected = CrossConnectivity.Current.IsConnected;

            return isConnected;
        }
    }
}
