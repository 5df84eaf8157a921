/*
 * Platform hook that builds PDF bytes from a certificate request and role.
 */
using Shared;
using Shared.DTOs;

namespace Certificates.Services.PlatformSpecific
{
    public interface IPdfMaker
    {
        byte[] CreatePdf(CertificateRequest request, CourseRoleDTO role);
    }
}
