/*
 * Platform hook that shows the PDF named by a file name.
 */
namespace Certificates.Services.PlatformSpecific
{
    public interface IPdfViewer
    {
        void ViewPdf(string fileName);
    }
}
