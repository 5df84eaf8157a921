/*
 * Platform hook that awaits permissions and enables the provider.
 */
using System.Threading.Tasks;

namespace Certificates.Services.PlatformSpecific
{
    public interface IBleProvider
    {
        Task<bool> AwaitPermissions();
        void Enable();
    }
}
