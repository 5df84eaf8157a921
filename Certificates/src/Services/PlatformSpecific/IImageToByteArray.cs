/*
 * Platform hook that returns the two icon images as raw bytes.
 */
namespace Certificates.Services.PlatformSpecific
{
    public interface IImageToByteArray
    {
        byte[] GetZalrevelIcon();
        byte[] GetRibbonIcon();
    }
}
