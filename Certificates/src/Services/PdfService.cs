/*
 * Produces CPR certificate PDFs from the current course, role, user and progress held by
 * AppService. CreatePdf and MakeValidCertificateInApp each build a fresh CertificateRequest, have
 * IPdfMaker render it to bytes, and pass the bytes to IDeviceIO to store or launch.
 * MakeValidCertificateInApp also registers a hash of the bytes through RestService. It opens the
 * PDF only after the server confirms that hash.
 */
using System;
using System.Threading.Tasks;
using Certificates.Services.PlatformSpecific;
using Plugin.Connectivity;
using Shared;

namespace Certificates.Services
{
    public class PdfService
    {
        private readonly AppService _appService;
        private bool _hasPermissions;
        private readonly RestService _restService;
        private readonly IPdfMaker _pdfMaker;
        private readonly IDeviceIO _deviceIo;
        private readonly IPopup _popupService;

        public PdfService(AppService appService, RestService restService, IDeviceIO deviceIo, IPopup popupService, IPdfMaker pdfMaker)
        {
            _appService = appService;
            _restService = restService;
            _pdfMaker = pdfMaker;
            _deviceIo = deviceIo;
            _popupService = popupService;
        }

        /*
         * Note: When opening the pdf is required, isLocal needs to be false so it saves it on external memory available to other apps.
         * And when we need it to be stored locally (we don't want people to be able to edit it)
         * isLocal should be true. In that instance we dont need to give other apps acess to view it.
         */
        public async Task<string> CreatePdf(bool isLocal)
        {
            _hasPermissions = await _deviceIo.AwaitStandardPermissions();
            // The popup is optional: a null IPopup simply skips the alert.
            _popupService?.ShortAlert("Your certificate is being made, please don't close the app");
            var request = MakeRequest();
            var pdf = _pdfMaker.CreatePdf(request, _appService.CurrentRole);
            // A null render result ends the call with null before any file is written.
            if (pdf == null)
                return null;

            var fileName = MakeFileName();
            string path;
            if (isLocal)
            {
                path = await _deviceIo.CreatePdfLocal(pdf, fileName);
            }
            else
            {
                path = await _deviceIo.CreateExternalFile(pdf, fileName);
            }

            return path;
        }


        public void SharePayment(string link)
        {
            _deviceIo.SharePayment(link);
        }

        public async Task<string> MakeValidCertificateInApp()
        {
            // The certificate image for the current course is downloaded before the PDF is
            // rendered.
            await _restService.DownloadImage(_appService.CurrentCourse.CertificateFileId.Value);
            var request = MakeRequest();
            var bytes = _pdfMaker.CreatePdf(request, _appService.CurrentRole);
            if (bytes == null)
                return null;

            // The hash of these exact bytes is stored and later confirmed, so the launched PDF is
            // the same byte array that was hashed.
            var hash = _deviceIo.CalculateHash(bytes);

            // ValidUntil adds the role's CertificateDurationInMonths to the current UTC time, so a
            // 24-month role yields an expiry two years out.
            var validCertificate = new ValidCertificateWithPaymentPassword()
            {
                CourseId = _appService.CurrentCourse.Id,
                PaymentPassword = _appService.CurrentProgress.PaymentPassword,
                Created = DateTime.UtcNow,
                ValidUntil = DateTime.UtcNow.AddMonths(_appService.CurrentRole.CertificateDurationInMonths),
                Hash = hash
            };

            // If storing the hash or confirming it fails, the method returns null and the PDF is
            // not opened.
            if (!await _restService.StoreCertificateHash(validCertificate, _appService.CurrentProgress.PaymentId))
                return null;


            var validInStoredAfterRetrieval = await _restService.ConfirmCertificateValidity(hash);

            if (validInStoredAfterRetrieval)
                return await _deviceIo.LaunchDownloadedPdf(bytes, MakeFileName());
            return null;
        }

        public void OpenDownloadedPdf(string path)
        {
            _deviceIo.OpenDownloadedPdf(path);
        }

        public void SendPdf(string path)
        {
            _deviceIo.SendEmailWithAttachment(path);
        }

        private CertificateRequest MakeRequest()
        {
           
            // PassedOn is the time of the call, and a missing BirthDate falls back to the current
            // UTC time.
            var request = new CertificateRequest
            {
                CourseID = _appService.CurrentCourse.Id,
                RoleID = _appService.CurrentRole.Id,
                UserID = _appService.CurrentUser.Id,
                PaymentId = _appService.CurrentProgress.PaymentId,
                PaymentPassword = _appService.CurrentProgress.PaymentPassword,
                FirstName = _appService.CurrentUser.FirstName,
                MiddleName = _appService.CurrentUser.MiddleName,
                LastName = _appService.CurrentUser.LastName,
                BirthDate = (_appService.CurrentUser.BirthDate ?? DateTime.UtcNow),
                TheoryScore = _appService.CurrentProgress.TheoryScore,
                CprScore = _appService.CurrentProgress.CprScore,
                PassedOn = DateTime.UtcNow

            };


            return request;
        }

        
        private string MakeFileName()
        {
            // The yyMMddHHmmss timestamp is in UTC with one-second resolution, so two files made
            // within the same second get identical names.
            return "CPR_certificate_" + DateTime.UtcNow.ToString("yyMMddHHmmss") + ".pdf";
           
        }
    }
}
