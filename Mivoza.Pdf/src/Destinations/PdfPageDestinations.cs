using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Destinations
{
    public enum PdfDestinationType
    {
        PageNumberDestination,
        PageDirectDestination,
        NamedDestination
    }

    /// <summary>
    /// A destination array whose first slot holds a page number.
    /// </summary>
    public class PdfPageNumberDestination : PdfDestination
    {
        internal PdfPageNumberDestination(PdfCosArray array)
        {
            CosArray = array;
            type = PdfDestinationType.PageNumberDestination;
        }
    }

    /// <summary>
    /// A destination array whose first slot refers to the page itself.
    /// </summary>
    public class PdfPageDirectDestination : PdfDestination
    {
        internal PdfPageDirectDestination(PdfCosArray array)
        {
            CosArray = array;
            type = PdfDestinationType.PageDirectDestination;
        }
    }
}
