using System.Threading.Tasks;

namespace Certificates.Services.PlatformSpecific
{
    public interface ILaunchVipps
    {
        /// <summary>The installed version of the app named by packageName, e.g. "1.8.0".</summary>
        string GetVippsVersion(string packageName);
        void LaunchAppStore(string packageName);
        /// <summary>Opens the payment url in the Vipps app; true when it reports the payment done.</summary>
        Task<bool> Pay(string url);
    }
}
