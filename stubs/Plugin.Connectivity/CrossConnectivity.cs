// Stand-in for the Plugin.Connectivity package (not served by NuGet): the network state of the phone.
// The stand-in phone switches it with ConnectivityImplementation.SetConnected.
using System;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public interface IConnectivity
    {
        bool IsConnected { get; }
        event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public bool IsConnected { get; set; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        private static readonly ConnectivityImplementation Implementation = new ConnectivityImplementation();

        public static IConnectivity Current => Implementation;
    }

    public class ConnectivityImplementation : IConnectivity
    {
        /// <summary>
        /// The state starts connected and changes only through SetConnected, which
        /// Plugin.Connectivity lacks. Setting the same value again raises no ConnectivityChanged.
        /// </summary>
        private volatile bool _isConnected = true;

        public bool IsConnected => _isConnected;

        public event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        public void SetConnected(bool isConnected)
        {
            if (_isConnected == isConnected)
                return;
            _isConnected = isConnected;
            ConnectivityChanged?.Invoke(this, new ConnectivityChangedEventArgs { IsConnected = isConnected });
        }
    }
}
