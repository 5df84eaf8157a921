using System.Collections.Generic;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
    public enum PdfStandardFontFace
    {
        Helvetica
    }

    /// <summary>
    /// One of the standard Type 1 fonts that every reader has, used with WinAnsi encoding. Bold
    /// picks the bold face at the time a string is drawn.
    /// </summary>
    public class PdfStandardFont
    {
        // Unicode of WinAnsi codes 128-159; \0 where the code is unused.
        private const string WinAnsiHigh = "\u20AC\0\u201A\u0192\u201E\u2026\u2020\u2021\u02C6\u2030\u0160\u2039\u0152\0\u017D\0\0\u2018\u2019\u201C\u201D\u2022\u2013\u2014\u02DC\u2122\u0161\u203A\u0153\0\u017E\u0178";

        // Advance widths (per 1000 units of the size) of WinAnsi codes 32-255, from the fonts' AFM metrics.
        private static readonly short[] HelveticaWidths =
        {
            278, 278, 355, 556, 556, 889, 667, 191, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 278, 278, 584, 584, 584, 556,
            1015, 667, 667, 722, 722, 667, 611, 778, 722, 278, 500, 667, 556, 833, 722, 778, 667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 278, 278, 278, 469, 556,
            333, 556, 556, 500, 556, 556, 278, 556, 556, 222, 222, 500, 222, 833, 556, 556, 556, 556, 333, 500, 278, 556, 500, 722, 500, 500, 500, 334, 260, 334, 584, 0,
            556, 0, 222, 556, 333, 1000, 556, 556, 333, 1000, 667, 333, 1000, 0, 611, 0, 0, 222, 222, 333, 333, 350, 556, 1000, 333, 1000, 500, 333, 944, 0, 500, 667,
            278, 333, 556, 556, 556, 556, 260, 556, 333, 737, 370, 556, 584, 333, 737, 333, 400, 584, 333, 333, 333, 556, 537, 278, 333, 333, 365, 556, 834, 834, 834, 611,
            667, 667, 667, 667, 667, 667, 1000, 722, 667, 667, 667, 667, 278, 278, 278, 278, 722, 722, 778, 778, 778, 778, 778, 584, 778, 722, 722, 722, 722, 667, 667, 611,
            556, 556, 556, 556, 556, 556, 889, 500, 556, 556, 556, 556, 278, 278, 278, 278, 556, 556, 556, 556, 556, 556, 556, 584, 611, 556, 556, 556, 556, 500, 556, 500
        };

        private static readonly short[] HelveticaBoldWidths =
        {
            278, 333, 474, 556, 556, 889, 722, 238, 333, 333, 389, 584, 278, 333, 278, 278, 556, 556, 556, 556, 556, 556, 556, 556, 556, 556, 333, 333, 584, 584, 584, 611,
            975, 722, 722, 722, 722, 667, 611, 778, 722, 278, 556, 722, 611, 833, 722, 778, 667, 778, 722, 667, 611, 722, 667, 944, 667, 667, 611, 333, 278, 333, 584, 556,
            333, 556, 611, 556, 611, 556, 333, 611, 611, 278, 278, 556, 278, 889, 611, 611, 611, 611, 389, 556, 333, 611, 556, 778, 556, 556, 500, 389, 280, 389, 584, 0,
            556, 0, 278, 556, 500, 1000, 556, 556, 333, 1000, 667, 333, 1000, 0, 611, 0, 0, 278, 278, 500, 500, 350, 556, 1000, 333, 1000, 556, 333, 944, 0, 500, 667,
            278, 333, 556, 556, 556, 556, 280, 556, 333, 737, 370, 556, 584, 333, 737, 333, 400, 584, 333, 333, 333, 611, 556, 278, 333, 333, 365, 556, 834, 834, 834, 611,
            722, 722, 722, 722, 722, 722, 1000, 722, 667, 667, 667, 667, 278, 278, 278, 278, 722, 722, 778, 778, 778, 778, 778, 584, 778, 722, 722, 722, 722, 667, 667, 611,
            556, 556, 556, 556, 556, 556, 889, 556, 556, 556, 556, 556, 278, 278, 278, 278, 611, 611, 611, 611, 611, 611, 611, 584, 611, 611, 611, 611, 611, 556, 611, 556
        };

        public PdfStandardFont(PdfStandardFontFace face, double size)
        {
            Size = size;
        }

        public double Size { get; }

        public bool Bold { get; set; }

        /// <summary>
        /// Top of the tallest letters above the baseline, per unit of size (AFM Ascender 718).
        /// </summary>
        internal double Ascent => 0.718;

        internal PdfCosName BaseFont => Bold ? PdfNames.HelveticaBold : PdfNames.Helvetica;

        /// <summary>
        /// WinAnsi codes of text; a character outside the encoding becomes '?'.
        /// </summary>
        internal byte[] Encode(string text)
        {
            byte[] codes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                int high = c == '\0' ? -1 : WinAnsiHigh.IndexOf(c);
                codes[i] = (byte)(high >= 0 ? 128 + high : (c < 128 || (c >= 160 && c <= 255)) ? c : '?');
            }
            return codes;
        }

        /// <summary>
        /// Width of text in points at this size, in the current face.
        /// </summary>
        internal double Measure(string text)
        {
            short[] widths = Bold ? HelveticaBoldWidths : HelveticaWidths;
            double total = 0;
            foreach (byte code in Encode(text))
            {
                total += code < 32 ? 0 : widths[code - 32];
            }
            return total * Size / 1000;
        }

        /// <summary>
        /// The font dictionary for the current face.
        /// </summary>
        internal PdfCosDictionaryContainer CreateCosFont()
        {
            PdfCosDictionaryContainer font = new PdfCosDictionaryContainer();
            font[PdfNames.Type] = PdfNames.Font;
            font[PdfNames.Subtype] = PdfNames.Type1;
            font[PdfNames.BaseFont] = BaseFont;
            font[PdfNames.Encoding] = PdfNames.WinAnsiEncoding;
            return font;
        }
    }
}
