namespace Mivoza.Pdf.Graphics
{
    /// <summary>
    /// A rectangle in PDF's own coordinates: lower-left and upper-right corners, y measured up
    /// from the bottom of the page.
    /// </summary>
    internal class PdfStandardRectangle
    {
        internal PdfStandardRectangle(double llx, double lly, double urx, double ury)
        {
            LLX = llx;
            LLY = lly;
            URX = urx;
            URY = ury;
        }

        internal double LLX { get; }
        internal double LLY { get; }
        internal double URX { get; }
        internal double URY { get; }
    }

    /// <summary>
    /// A rectangle as the page is drawn on: left and top, y measured down from the top of the page.
    /// </summary>
    public class PdfVisualRectangle
    {
        public PdfVisualRectangle(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        internal double Left { get; }
        internal double Top { get; }
        internal double Width { get; }
        internal double Height { get; }

        internal PdfStandardRectangle ToStandard(double pageHeight) =>
            new PdfStandardRectangle(Left, pageHeight - Top - Height, Left + Width, pageHeight - Top);
    }
}
