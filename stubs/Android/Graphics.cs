// Stand-in for Android.Graphics, which can't run here: bitmaps of the app's drawable resources (the PNG files of
// Resources/drawable copied beside the app), and the drawing and PDF members that the head's own PdfMaker calls,
// which draw nothing: the certificate is made with Mivoza.Pdf.
using System;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Android.Graphics
{
    public readonly struct Color
    {
        private readonly int _argb;
        private Color(int argb) { _argb = argb; }
        public static Color Black => new Color(unchecked((int)0xFF000000));
        public static Color White => new Color(-1);
    }

    public class Bitmap
    {
        public enum CompressFormat { Jpeg, Png, Webp }
        private readonly byte[] _png;

        internal Bitmap(byte[] png, int width, int height) { _png = png; Width = width; Height = height; }
        public int Width { get; }
        public int Height { get; }

        // The drawable's own PNG: a scaled copy keeps its pixels.
        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            stream.Write(_png, 0, _png.Length);
            return true;
        }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter) => new Bitmap(src._png, dstWidth, dstHeight);
    }

    public static class BitmapFactory
    {
        // The resource id's name from the app's Resource.Drawable, then the PNG's size from its header.
        public static Bitmap DecodeResource(Content.Res.Resources res, int id)
        {
            var name = Assembly.GetEntryAssembly().GetTypes().Where(t => t.Name == "Drawable" && t.DeclaringType?.Name == "Resource")
                .SelectMany(t => t.GetFields()).First(f => f.GetValue(null) is int value && value == id).Name;
            var png = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Resources", "drawable", name + ".png"));
            int BigEndian(int at) => png[at] << 24 | png[at + 1] << 16 | png[at + 2] << 8 | png[at + 3];
            return new Bitmap(png, BigEndian(16), BigEndian(20));
        }
    }

    public enum TypefaceStyle { Normal, Bold, Italic, BoldItalic }

    public class Typeface
    {
        public static Typeface Create(string familyName, TypefaceStyle style) => new Typeface();
    }

    public class Paint
    {
        public enum Align { Left, Center, Right }
        public enum Style { Fill, Stroke, FillAndStroke }
        public Color Color { get; set; }
        public Align TextAlign { get; set; }
        public float TextSize { get; set; }
        public void SetTypeface(Typeface typeface) { }
        public void SetStyle(Style style) { }
    }

    public class Canvas
    {
        public void DrawText(string text, float x, float y, Paint paint) { }
        public void DrawLine(float startX, float startY, float stopX, float stopY, Paint paint) { }
        public void DrawBitmap(Bitmap bitmap, float left, float top, Paint paint) { }
    }
}

namespace Android.Graphics.Pdf
{
    public class PdfDocument
    {
        public Page StartPage(PageInfo pageInfo) => new Page();
        public void FinishPage(Page page) { }
        public void WriteTo(Stream stream) { }
        public void Close() { }

        public class Page
        {
            public Canvas Canvas { get; } = new Canvas();
        }

        public class PageInfo
        {
            public class Builder
            {
                public Builder(int pageWidth, int pageHeight, int pageNumber) { }
                public PageInfo Create() => new PageInfo();
            }
        }
    }
}
