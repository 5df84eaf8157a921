using System.Collections.Generic;
using System.IO;
using System.Text;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Pcl;

namespace Mivoza.Pdf.Graphics
{
    public enum PdfStringHorizontalAlign
    {
        Left,
        Center
    }

    /// <summary>
    /// Fills in black.
    /// </summary>
    public class PdfBrush
    {
        internal double[] Color = { 0, 0, 0 };
    }

    /// <summary>
    /// Strokes black lines one point wide; DashPattern, when set, gives the dash and gap lengths.
    /// </summary>
    public class PdfPen
    {
        internal double[] Color = { 0, 0, 0 };

        public double[] DashPattern { get; set; }
    }

    public class PdfStringAppearanceOptions
    {
        public PdfStandardFont Font { get; set; }

        public PdfBrush Brush { get; set; }
    }

    /// <summary>
    /// Y is the top of the first line. With a Width the text wraps at spaces to fit it, and each
    /// line is aligned inside it; lines are one font size apart.
    /// </summary>
    public class PdfStringLayoutOptions
    {
        public double Y { get; set; }

        public double Width { get; set; }

        public PdfStringHorizontalAlign HorizontalAlign { get; set; }
    }

    /// <summary>
    /// Draws on a page in the page's visual coordinates: origin at the top left, y growing
    /// downwards. The content goes to the page's content stream, turned into PDF's bottom-up
    /// coordinates.
    /// </summary>
    public class PdfGraphics
    {
        private readonly double pageHeight;
        private readonly Dictionary<PdfCosName, PdfCosName> fontNames = new Dictionary<PdfCosName, PdfCosName>();
        private readonly Dictionary<PdfPngImage, PdfCosName> imageNames = new Dictionary<PdfPngImage, PdfCosName>();
        private readonly PdfCosDictionary fonts = new PdfCosDictionary();
        private readonly PdfCosDictionary images = new PdfCosDictionary();

        internal PdfGraphics(double pageHeight)
        {
            this.pageHeight = pageHeight;
            Resources[PdfNames.Font] = fonts;
            Resources[PdfNames.XObject] = images;
        }

        internal MemoryStream Content { get; } = new MemoryStream();

        internal PdfCosDictionary Resources { get; } = new PdfCosDictionary();

        /// <summary>
        /// Draws image with its top-left corner at (x, y), scaled to width by height.
        /// </summary>
        public void DrawImage(PdfPngImage image, double x, double y, double width, double height)
        {
            if (!imageNames.TryGetValue(image, out PdfCosName name))
            {
                name = new PdfCosName("/Im" + (imageNames.Count + 1));
                imageNames[image] = name;
                images[name] = image.CosImage;
            }
            PdfRawWriter.WriteText(Content, "q ");
            PdfRawWriter.WriteNumbers(Content, width, 0, 0, height, x, pageHeight - y - height);
            PdfRawWriter.WriteText(Content, "cm ");
            name.Write(Content);
            PdfRawWriter.WriteText(Content, "Do Q\n");
        }

        public void DrawLine(PdfPen pen, double x1, double y1, double x2, double y2)
        {
            PdfRawWriter.WriteText(Content, "q ");
            PdfRawWriter.WriteColor(Content, pen.Color, 0, 3, true);
            if (pen.DashPattern != null && pen.DashPattern.Length > 0)
            {
                PdfRawWriter.WriteText(Content, "[");
                PdfRawWriter.WriteNumbers(Content, (double[])pen.DashPattern.Clone());
                PdfRawWriter.WriteText(Content, "] 0 d ");
            }
            PdfRawWriter.WriteNumbers(Content, x1, pageHeight - y1);
            PdfRawWriter.WriteText(Content, "m ");
            PdfRawWriter.WriteNumbers(Content, x2, pageHeight - y2);
            PdfRawWriter.WriteText(Content, "l S Q\n");
        }

        public void DrawString(string text, PdfStringAppearanceOptions appearance, PdfStringLayoutOptions layout)
        {
            PdfStandardFont font = appearance.Font;
            if (!fontNames.TryGetValue(font.BaseFont, out PdfCosName name))
            {
                name = new PdfCosName("/F" + (fontNames.Count + 1));
                fontNames[font.BaseFont] = name;
                fonts[name] = font.CreateCosFont();
            }
            PdfRawWriter.WriteText(Content, "q ");
            PdfRawWriter.WriteColor(Content, (appearance.Brush ?? new PdfBrush()).Color, 0, 3, false);
            PdfRawWriter.WriteText(Content, "BT ");
            name.Write(Content);
            PdfRawWriter.WriteNumbers(Content, font.Size);
            PdfRawWriter.WriteText(Content, "Tf\n");
            List<string> lines = Wrap(text, font, layout.Width);
            for (int i = 0; i < lines.Count; i++)
            {
                double x = layout.HorizontalAlign == PdfStringHorizontalAlign.Center ? (layout.Width - font.Measure(lines[i])) / 2 : 0;
                double baseline = pageHeight - layout.Y - (i + font.Ascent) * font.Size;
                PdfRawWriter.WriteNumbers(Content, 1, 0, 0, 1, x, baseline);
                StringBuilder hex = new StringBuilder("Tm <");
                foreach (byte code in font.Encode(lines[i]))
                {
                    hex.Append(code.ToString("X2"));
                }
                PdfRawWriter.WriteText(Content, hex.Append("> Tj\n").ToString());
            }
            PdfRawWriter.WriteText(Content, "ET Q\n");
        }

        /// <summary>
        /// Breaks text at spaces so that each line fits width; the spaces at a break are dropped,
        /// a word wider than width stands alone on its line.
        /// </summary>
        private static List<string> Wrap(string text, PdfStandardFont font, double width)
        {
            List<string> lines = new List<string>();
            while (width > 0 && font.Measure(text) > width)
            {
                int end = -1;
                for (int i = 1; i < text.Length; i++)
                {
                    if (text[i] == ' ' && text[i - 1] != ' ' && (end < 0 || font.Measure(text.Substring(0, i)) <= width))
                    {
                        end = i;
                    }
                }
                if (end < 0)
                {
                    break;
                }
                lines.Add(text.Substring(0, end));
                text = text.Substring(end).TrimStart(' ');
            }
            lines.Add(text);
            return lines;
        }
    }
}
