/*
 * Exposes the connectivity plugin's current state through virtual members, so subclasses can
 * override them.
 */
using Plugin.Connectivity;
using Plugin.Connectivity.Abstractions;

namespace Certificates.Services
{
    public class CrossConnectivityService
    {
        public virtual bool IsOnline => CrossConnectivity.Current.IsConnected;
        public virtual IConnectivity Current => CrossConnectivity.Current;
    }
}
