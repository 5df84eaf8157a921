/*
 * Draws a one-page certificate straight onto an Android PdfDocument canvas and returns the
 * document's bytes. A running y coordinate moves down the page: each block is drawn at y, then y
 * is advanced by a text size, a 2-point line offset or a fixed gap, so moving or inserting a block
 * shifts everything below it. The ribbon and logo are decoded from drawable resources and scaled
 * by fixed ratios. The issue date is today's UTC date, while the renewal date is the request's
 * pass date plus the role's duration in months.
 */
using System;
using Android.Graphics;
using Android.Graphics.Pdf;
using Certificates.Services.PlatformSpecific;
using Shared;
using Shared.DTOs;
using AppResources = Shared.AppResources;

namespace Certificates.Droid.Services
{
  public class PdfMaker : IPdfMaker
  {
    public byte[] CreatePdf(CertificateRequest request, CourseRoleDTO role)
    {
      PdfDocument document = new PdfDocument();

      // Page size in PDF points; 595 by 842 is A4 at 72 points per inch.
      var pagewidth = 595.0;
      var pageheight = 842.0;

      // Page number 1; this is the only page, and it must be finished before WriteTo.
      PdfDocument.PageInfo pageInfo = new PdfDocument.PageInfo.Builder((int)pagewidth, (int)pageheight, 1).Create();
      PdfDocument.Page page = document.StartPage(pageInfo);
      Android.Graphics.Canvas canvas = page.Canvas;

      Paint headline = new Paint();
      headline.Color = Android.Graphics.Color.Black;
      headline.SetTypeface(Typeface.Create("Helvetica", TypefaceStyle.Normal));
      headline.TextAlign = Paint.Align.Center;
      headline.TextSize = 40;

      Paint certificateText = new Paint();
      certificateText.Color = Android.Graphics.Color.Black;
      certificateText.SetTypeface(Typeface.Create("Helvetica", TypefaceStyle.Normal));
      certificateText.TextAlign = Paint.Align.Center;
      certificateText.TextSize = 34;

      Paint mediumTextSize = new Paint();
      mediumTextSize.Color = Android.Graphics.Color.Black;
      mediumTextSize.SetTypeface(Typeface.Create("Helvetica", TypefaceStyle.Normal));
      mediumTextSize.TextAlign = Paint.Align.Center;
      mediumTextSize.TextSize = 24;


      //--------------------Title-----------------------

      var widthRatio = 0.14;
      double y = 0.0;

      // Add ribbon
      Bitmap ribbonBitmap = BitmapFactory.DecodeResource(MainActivity.Instance.Resources, Resource.Drawable.ribbon);
      // Centred horizontally as half the page width minus half the scaled width, with the top at
      // 50; e.g. a 1000-pixel-wide ribbon scales to 140 and is placed at 297 - 70 = 227.
      canvas.DrawBitmap(Bitmap.CreateScaledBitmap(ribbonBitmap, (int)(ribbonBitmap.Width * widthRatio),
                                                                (int)(ribbonBitmap.Height * widthRatio), false),
                        (int)pagewidth / 2 - (int)(ribbonBitmap.Width * widthRatio) / 2, 50, null);

      // Add space
      y = ribbonBitmap.Height * widthRatio + 50;
      // Canvas text is drawn on its baseline, so y marks where the next line's baseline sits, not
      // its top.
      y += 35;

      // Add headline
      canvas.DrawText(AppResources.Localization.cprCertificate, (float)(pagewidth / 2), (int)y, headline);
      y += headline.TextSize;

      y += 25;

      // Add name
      canvas.DrawText(request.FirstName + " " + request.MiddleName + " " + request.LastName, (float)(pagewidth / 2), (int)y, mediumTextSize);
      y += 2;
      // Add line
      Paint firstLine = new Paint();
      firstLine.SetStyle(Paint.Style.Stroke);
      firstLine.Color = Android.Graphics.Color.Black;
      canvas.DrawLine(75, (float)y, (float)pagewidth - 75, (float)y + 2, firstLine);
      y += 2;

      // Add space
      y += 50;

      // Add text
      canvas.DrawText(AppResources.Localization.hasSuccessfullyCompletedCprTraining, (float)(pagewidth / 2), (int)y, mediumTextSize);
      y += mediumTextSize.TextSize;
      canvas.DrawText(AppResources.Localization.inAccordanceWithTheErcGuidelines, (float)(pagewidth / 2), (int)y, mediumTextSize);
      // Advances by the 40-point headline size instead of 24, so a wider gap follows the second
      // sentence.
      y += headline.TextSize;

      // Add space
      y += 25;

      // Add date
      canvas.DrawText(DateTime.UtcNow.ToString("yyyy/MM/dd") + " (yyyy/mm/dd)", (float)(pagewidth / 2), (int)y, mediumTextSize);
      y += 2;
      // Add line
      canvas.DrawLine(75, (float)y, (float)pagewidth - 75, (float)y + 2, firstLine);
      y += 2;

      // Add space
      y += 25;

      // Add label
      canvas.DrawText(AppResources.Localization.date, (float)(pagewidth / 2), (int)y, mediumTextSize);
      y += mediumTextSize.TextSize;

      // Add space
      y += 25;

      // Add valid until
      canvas.DrawText(request.PassedOn.AddMonths(role.CertificateDurationInMonths).ToString("yyyy/MM/dd") + " (yyyy/mm/dd)", (float)(pagewidth / 2), (int)y, mediumTextSize);
      y += 2;
      // Add line
      canvas.DrawLine(75, (float)y, (float)pagewidth - 75, (float)y + 2, firstLine);
      y += 2;

      // Add space
      y += 25;

      // Add label
      canvas.DrawText(AppResources.Localization.certificateRecommendedRenewalData, (float)(pagewidth / 2), (int)y, mediumTextSize);
      y += mediumTextSize.TextSize;

      // Add space
      y += 50;

      // Add approved by
      canvas.DrawText(AppResources.Localization.certificateApprovedBy, (float)(pagewidth / 2), (int)y, mediumTextSize);

      y += 10;

      // Add Zalrevel logo
      Bitmap zalrevelBitmap = BitmapFactory.DecodeResource(MainActivity.Instance.Resources, Resource.Drawable.zalrevel_logo);
      // Scaled by 0.25 (0.14 + 0.11) and centred the same way as the ribbon, with its top 10
      // points below the approval line's baseline.
      canvas.DrawBitmap(Bitmap.CreateScaledBitmap(zalrevelBitmap, (int)(zalrevelBitmap.Width * (widthRatio + 0.11)),
                                                                (int)(zalrevelBitmap.Height * (widthRatio + 0.11)), false),
                        (int)pagewidth / 2 - (int)(zalrevelBitmap.Width * (widthRatio + 0.11)) / 2, (int)y, null);

      // The page must be finished before the document is written; WriteTo serialises the finished
      // pages.
      document.FinishPage(page);


      byte[] pdfBytes;
      // Write PDF to memory stream
      using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
      {
        document.WriteTo(ms);
        ms.Flush();
        pdfBytes = ms.ToArray();
      }
      // Closed only after the bytes are copied out, which releases the native document.
      document.Close();
      return pdfBytes;
    }
  }
}
