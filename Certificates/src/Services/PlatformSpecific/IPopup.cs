/*
 * Platform hook that shows a message as a long or short alert.
 */
namespace Certificates.Services.PlatformSpecific
{
    public interface IPopup
    {
        void LongAlert(string message);
        void ShortAlert(string message);
    }
}
