using System.Threading.Tasks;

namespace Certificates.Services.PlatformSpecific
{
    /// <summary>
    /// The phone's permissions and files: the pdf paths returned are those of the written files.
    /// </summary>
    public interface IDeviceIO
    {
        Task<bool> AwaitStandardPermissions();
        Task<bool> AwaitCameraPermissions();
        Task<bool> AwaitCalendarPermissions();
        Task<string> CreatePdfLocal(byte[] pdf, string fileName);
        Task<string> CreateExternalFile(byte[] pdf, string fileName);
        Task<string> LaunchDownloadedPdf(byte[] pdf, string fileName);
        void OpenDownloadedPdf(string path);
        void SendEmailWithAttachment(string path);
        void SharePayment(string link);
        byte[] CalculateHash(byte[] bytes);
    }
}
