/*
 * Produces the /Annot dictionary for a clickable page area, converting its rectangle to PDF
 * coordinates and attaching a URI action when one is set.
 */
using Mivoza.Pdf.Actions;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Graphics;

namespace Mivoza.Pdf.Annotations
{
    /// <summary>
    /// A borderless area of the page that runs its action when clicked.
    /// </summary>
    public class PdfLinkAnnotation
    {
        public PdfVisualRectangle VisualRectangle { get; set; }

        public PdfUriAction Action { get; set; }

        internal PdfCosDictionaryContainer CreateCosAnnotation(double pageHeight)
        {
            // ToStandard takes the page height, and its result supplies the lower-left and
            // upper-right corners for /Rect.
            PdfStandardRectangle rectangle = VisualRectangle.ToStandard(pageHeight);
            PdfCosDictionaryContainer annotation = new PdfCosDictionaryContainer();
            annotation[PdfNames.Type] = PdfNames.Annot;
            annotation[PdfNames.Subtype] = PdfNames.Link;
            annotation[PdfNames.Rect] = PdfFixedDocument.CreateArray(rectangle.LLX, rectangle.LLY, rectangle.URX, rectangle.URY);
            // A zero-width border array keeps viewers from drawing an outline around the link.
            annotation[PdfNames.Border] = PdfFixedDocument.CreateArray(0, 0, 0);
            // Without an action, no /A entry is written.
            if (Action != null)
            {
                annotation[PdfNames.A] = Action.CreateCosAction();
            }
            return annotation;
        }
    }
}
