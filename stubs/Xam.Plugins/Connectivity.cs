// Stand-in for the Xam.Plugins.Connectivity plugin (Plugin.Connectivity): this machine counts as a
// connected desktop; reachability is a real TCP connection attempt, and the OS's network
// availability changes are passed on as ConnectivityChanged.
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public enum ConnectionType
    {
        Wifi,
        Desktop
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
    }

    public interface IConnectivity
    {
        bool IsConnected { get; }
        IEnumerable<ConnectionType> ConnectionTypes { get; }
        Task<bool> IsRemoteReachable(string host, int port, int msTimeout);
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        static readonly Lazy<IConnectivity> current = new Lazy<IConnectivity>(() => new DesktopConnectivity());

        public static IConnectivity Current => current.Value;
    }

    class DesktopConnectivity : IConnectivity
    {
        public DesktopConnectivity()
        {
            NetworkChange.NetworkAvailabilityChanged += (s, e) => ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs());
        }

        public bool IsConnected => true;

        public IEnumerable<ConnectionType> ConnectionTypes => new[] { ConnectionType.Desktop };

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>
        /// Accepts a bare host name or a URL (its host is used); true when a TCP connection to the
        /// port opens within the timeout.
        /// </summary>
        public async Task<bool> IsRemoteReachable(string host, int port, int msTimeout)
        {
            if (Uri.TryCreate(host, UriKind.Absolute, out var uri) && !string.IsNullOrEmpty(uri.Host))
                host = uri.Host;
            try
            {
                using (var client = new TcpClient())
                using (var timeout = new CancellationTokenSource(msTimeout))
                {
                    await client.ConnectAsync(host, port, timeout.Token);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
