/*
 * Turns a URI into the PDF action dictionary that link annotations embed under /A.
 */
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Actions
{
    /// <summary>
    /// Opens a web address.
    /// </summary>
    public class PdfUriAction
    {
        public string URI { get; set; }

        internal PdfCosDictionary CreateCosAction()
        {
            PdfCosDictionary action = new PdfCosDictionary();
            action[PdfNames.Type] = PdfNames.Action;
            action[PdfNames.S] = PdfNames.URI;
            // A null URI becomes an empty string, so the /URI entry is always written.
            action[PdfNames.URI] = new PdfCosString(URI ?? "");
            return action;
        }
    }
}
