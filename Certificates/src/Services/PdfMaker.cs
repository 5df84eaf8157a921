/*
 * Builds the certificate as a one-page PDF and returns the saved bytes. MakePdf draws the optional
 * ribbon, then calls the Add helpers in a fixed order; each takes the current y, adds its own gap,
 * draws centred text and returns the new y, so the call order is the page's top-to-bottom order.
 * The logo goes below the last text, and a non-preview document gets a link that covers the whole
 * page. CreatePdf passes no course and no background and asks for the non-preview form.
 */
using Certificates.Helpers;
using Certificates.Services.PlatformSpecific;
using Shared;
using Shared.DTOs;
using System;
using System.IO;
using Mivoza.Pdf;
using Mivoza.Pdf.Actions;
using Mivoza.Pdf.Annotations;
using Mivoza.Pdf.Graphics;

namespace Certificates.Services
{
    public class PdfMaker : IPdfMaker
    {

        /// <summary>
        /// Source of the ribbon and logo PNG bytes; when either is null or empty, that image is
        /// left out.
        /// </summary>
        private readonly IImageToByteArray _imageToByteArray;
        public PdfMaker(IImageToByteArray imageToByteArray)
        {
            _imageToByteArray = imageToByteArray;
        }

        public byte[] CreatePdf(CertificateRequest request, CourseRoleDTO role) => MakePdf(request, null, role, null, false);

        public byte[] MakePdf(CertificateRequest request, CourseDTO course, CourseRoleDTO role, BytesAndMime background, bool isPreview)
        {
            var ribbon = _imageToByteArray.GetRibbonIcon();
            var logo = _imageToByteArray.GetZalrevelIcon();
            // Create a new fixed document.
            var fixedDocument = new PdfFixedDocument();
            // Add a new page to the new document.
            var page = fixedDocument.Pages.Add();
            var textFont = new PdfStandardFont(PdfStandardFontFace.Helvetica, 24);
            var titleFont = new PdfStandardFont(PdfStandardFontFace.Helvetica, 40);
            var nameFont = new PdfStandardFont(PdfStandardFontFace.Helvetica, 34);

            double lastY = 0;
            // With no ribbon, the text starts from y = 0 instead of below an image.
            if (ribbon != null && ribbon.Length != 0)
            {
                PdfPngImage image;
                using (Stream stream = new MemoryStream(ribbon))
                {
                    image = new PdfPngImage(stream);
                }

                // The ribbon is scaled to 14% with its top at 50, so y moves to its bottom edge;
                // e.g. a height of 500 ends at 500 × 0.14 + 50 = 120.
                lastY = image.Height*0.14 + 50;
                // x centres the image: half the page width minus half the scaled image width.
                page.Graphics.DrawImage(image, page.Width / 2 - image.Width * 0.14 / 2, 50, image.Width * 0.14, image.Height * 0.14);
            }

            // Each helper starts from the y returned by the previous one, so reordering these
            // calls reorders the page and moves every block below.
            lastY = AddTitle(request, role, page, titleFont, lastY);
            lastY = AddName(request, page, nameFont, lastY);
            lastY = AddCompletedText(page, textFont, lastY);
            lastY = AddCompletionDate(request, page, textFont, lastY);
            lastY = AddCompletionText(page, textFont, lastY);
            lastY = AddRenewalDate(request, role, page, textFont, lastY);
            lastY = AddRenewalText(page, textFont, lastY);
            lastY = AddAprovedByText(page, textFont, lastY);

            if (logo != null && logo.Length != 0)
            {
                PdfPngImage image;
                using (Stream stream = new MemoryStream(logo))
                {
                    image = new PdfPngImage(stream);
                }

                // Scaled to 35% and centred like the ribbon, with its top at the y left after the
                // approval text.
                page.Graphics.DrawImage(image, page.Width / 2 - image.Width * 0.35 / 2, lastY, image.Width * 0.35, image.Height * 0.35);
            }

            // Previews get no link; a full certificate opens the check address when clicked
            // anywhere on the page.
            if (!isPreview)
            {
                var linkAnnotation = new PdfLinkAnnotation();
                page.Annotations.Add(linkAnnotation);
                // The clickable area runs from the origin to the page's full width and height.
                linkAnnotation.VisualRectangle = new PdfVisualRectangle(0, 0, page.Width, page.Height);

                var uriAction = new PdfUriAction
                {
                    URI = "https://certificates.example/Certificates/Check"
                };
                linkAnnotation.Action = uriAction;
            }


            using (var byteStream = new MemoryStream())
            {
                // The document is saved into a memory stream and copied out, giving the caller a
                // standalone byte array.
                fixedDocument.Save(byteStream);
                byteStream.Flush();
                return byteStream.ToArray();
            }
        }

        private static double AddTitle(CertificateRequest request, CourseRoleDTO role, PdfPage page, PdfStandardFont titleFont, double lastY)
        {
            var brush = new PdfBrush();

            lastY += 25;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = titleFont,
                Brush = brush
            };
            appearanceOptions.Font.Bold = true;

            // The string is laid out across the full page width and centred within it, starting at
            // lastY.
            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            page.Graphics.DrawString("CPR Certificate", appearanceOptions, layoutOptions);

            // y advances by the font size, 40 for the title, so the next block starts below it.
            lastY += titleFont.Size;
            return lastY;
        }

        private static double AddName(CertificateRequest request, PdfPage page, PdfStandardFont nameFont, double lastY)
        {
            var brush = new PdfBrush();
            lastY += 25;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = nameFont,
                Brush = brush
            };
            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            // The parts are joined with single spaces even when the middle name is empty, so "A",
            // "", "B" gives "A  B" with two spaces.
            page.Graphics.DrawString(request.FirstName + " " + request.MiddleName + " " + request.LastName, appearanceOptions, layoutOptions);

            lastY += nameFont.Size;

            // A single-value dash pattern, as in PDF, gives equal dash and gap lengths.
            var pen = new PdfPen
            {
                DashPattern = new[] { 4.0 }
            };
            // The dashed line is drawn at the y just advanced past the name and spans the page
            // minus 75 units on each side.
            page.Graphics.DrawLine(pen, 75, lastY, page.Width - 75, lastY);
            return lastY;
        }

        private static double AddCompletedText(PdfPage page, PdfStandardFont helvetica, double lastY)
        {
            var brush = new PdfBrush();
            lastY += 25;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = helvetica,
                Brush = brush
            };
            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            page.Graphics.DrawString("       has successfully completed CPR training in accordance with the ERC guidelines       ", appearanceOptions, layoutOptions);

            // Advances by twice the text size, 48 at size 24, leaving an empty line's height below
            // this sentence.
            lastY += (helvetica.Size) * 2;
            return lastY;
        }

        private static double AddCompletionDate(CertificateRequest request, PdfPage page, PdfStandardFont helvetica, double lastY)
        {
            var brush = new PdfBrush();
            lastY += 25;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = helvetica,
                Brush = brush
            };
            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            // MMMM d yyyy gives the full month name, the day without a leading zero and a
            // four-digit year, with month names from the current culture.
            page.Graphics.DrawString(request.PassedOn.ToString("MMMM d yyyy"), appearanceOptions, layoutOptions);
            lastY += helvetica.Size;


            var pen = new PdfPen
            {
                DashPattern = new[] { 4.0 }
            };
            page.Graphics.DrawLine(pen, 75, lastY, page.Width - 75, lastY);
            return lastY;
        }

        private static double AddCompletionText(PdfPage page, PdfStandardFont helvetica, double lastY)
        {
            var brush = new PdfBrush();
            // Only an 8-unit gap, so this label sits just under the dashed line above it.
            lastY += 8;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = helvetica,
                Brush = brush
            };
            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            page.Graphics.DrawString("Date", appearanceOptions, layoutOptions);
            lastY += helvetica.Size;
            return lastY;
        }

        private static double AddRenewalDate(CertificateRequest request, CourseRoleDTO role, PdfPage page, PdfStandardFont helvetica, double lastY)
        {
            var brush = new PdfBrush();
            lastY += 25;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = helvetica,
                Brush = brush
            };
            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            // AddMonths keeps the day where it can and otherwise uses the month's last day, so the
            // 31st plus one month lands on the 30th or the end of February; a duration of 0
            // repeats the completion date.
            page.Graphics.DrawString(request.PassedOn.AddMonths(role.CertificateDurationInMonths).ToString("MMMM d yyyy"), appearanceOptions, layoutOptions);
            lastY += helvetica.Size;


            var pen = new PdfPen
            {
                DashPattern = new[] { 4.0 }
            };
            page.Graphics.DrawLine(pen, 75, lastY, page.Width - 75, lastY);
            return lastY;
        }

        private static double AddRenewalText(PdfPage page, PdfStandardFont helvetica, double lastY)
        {
            var brush = new PdfBrush();
            // The same tight 8-unit gap as the date label, which keeps this label close to the
            // renewal line.
            lastY += 8;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = helvetica,
                Brush = brush
            };
            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            page.Graphics.DrawString("Recommended Renewal Date", appearanceOptions, layoutOptions);
            lastY += helvetica.Size;
            return lastY;
        }

        private static double AddAprovedByText(PdfPage page, PdfStandardFont helvetica, double lastY)
        {
            var brush = new PdfBrush();

            // A wider 50-unit gap separates the approval text from the dates above it.
            lastY += 50;
            var appearanceOptions = new PdfStringAppearanceOptions
            {
                Font = helvetica,
                Brush = brush
            };

            appearanceOptions.Font.Bold = false;

            var layoutOptions = new PdfStringLayoutOptions
            {
                Y = lastY,
                Width = page.Width,
                HorizontalAlign = PdfStringHorizontalAlign.Center
            };

            page.Graphics.DrawString("Approved by", appearanceOptions, layoutOptions);
            // The returned y already includes the text size, so the logo starts just beneath this
            // text.
            lastY += helvetica.Size;

            return lastY;
        }
    }
}
