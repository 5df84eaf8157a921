/*
 * Platform hook that shares a file given its path and type.
 */
namespace Certificates.Services.PlatformSpecific
{
    public interface IFileShare
    {
        void Share(string filePath, string fileType);
    }
}
