/*
 * Reads a PNG stream chunk by chunk and turns it into a PDF image XObject held in CosImage. The
 * constructor collects the IHDR size and format, the PLTE palette and the IDAT bytes, then picks a
 * DeviceGray, DeviceRGB or Indexed colour space. Without an alpha channel the zlib data goes into
 * the image stream unchanged. With alpha, the data is inflated, split into a colour plane and an
 * alpha plane, and each plane is Flate-encoded again. CreateImage builds both the image and its
 * mask with the same size, filter and predictor parameters.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Graphics
{
    /// <summary>
    /// A PNG picture as an image XObject. The IDAT data stays Flate-encoded with its PNG predictors
    /// (/DecodeParms /Predictor 15). An image with an alpha channel is inflated, its colour and
    /// alpha samples are split row by row (the filter byte goes with both, since PNG filters work
    /// on each channel alone), and the alpha becomes the image's soft mask.
    /// </summary>
    public class PdfPngImage
    {
        public PdfPngImage(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            // Skips the 8-byte PNG signature without checking it.
            reader.ReadBytes(8);
            MemoryStream data = new MemoryStream();
            byte[] palette = null;
            int bitDepth = 8, colorType = 0;
            while (true)
            {
                byte[] length = reader.ReadBytes(4);
                string type = Encoding.ASCII.GetString(reader.ReadBytes(4));
                // The chunk length is a big-endian 4-byte integer, so bytes 00 00 00 0D give 13,
                // the size of IHDR.
                byte[] chunk = reader.ReadBytes((length[0] << 24) | (length[1] << 16) | (length[2] << 8) | length[3]);
                // Drops the 4-byte CRC that follows each chunk, without checking it.
                reader.ReadBytes(4);
                if (type == "IHDR")
                {
                    Width = (chunk[0] << 24) | (chunk[1] << 16) | (chunk[2] << 8) | chunk[3];
                    Height = (chunk[4] << 24) | (chunk[5] << 16) | (chunk[6] << 8) | chunk[7];
                    bitDepth = chunk[8];
                    colorType = chunk[9];
                    // Byte 12 of IHDR is the interlace method. Only 0 is accepted, because rows
                    // are taken to follow one another in order.
                    if (chunk[12] != 0)
                    {
                        throw new NotSupportedException("Interlaced PNG images are not supported.");
                    }
                }
                else if (type == "PLTE")
                {
                    palette = chunk;
                }
                else if (type == "IDAT")
                {
                    // IDAT chunks are appended in order because together they form a single zlib
                    // stream.
                    data.Write(chunk, 0, chunk.Length);
                }
                else if (type == "IEND")
                {
                    // Reading stops at IEND, and chunk types other than these four are read past
                    // and ignored.
                    break;
                }
            }
            // Colour types 2 and 6 give three components. Types 0 and 4 (gray) and type 3
            // (palette, whose samples are indices) give one.
            int colors = (colorType & 2) != 0 && colorType != 3 ? 3 : 1;
            PdfCosObject colorSpace = colors == 3 ? PdfNames.DeviceRGB : PdfNames.DeviceGray;
            if (colorType == 3)
            {
                PdfCosArray indexed = new PdfCosArray();
                indexed.Add(PdfNames.Indexed);
                indexed.Add(PdfNames.DeviceRGB);
                // The Indexed high value is the last palette index: a 48-byte palette holds 16 RGB
                // entries, which gives 15.
                indexed.Add(new PdfCosNumber(palette.Length / 3 - 1));
                // Each palette byte becomes one char in the range 0-255, so the string carries the
                // raw RGB triples.
                indexed.Add(new PdfCosString(new string(Array.ConvertAll(palette, b => (char)b))));
                colorSpace = indexed;
            }
            // Rewinds after writing, so that the image stream reads from the start.
            data.Position = 0;
            // Without the alpha bit (4), the zlib data is used as it is, because Predictor 15 lets
            // the reader undo the PNG row filters.
            if ((colorType & 4) == 0)
            {
                CosImage = CreateImage(data, colorSpace, colors, bitDepth);
                return;
            }
            // Colour types 4 and 6: 8 or 16 bits per sample, alpha after the colour samples.
            int sample = bitDepth / 8, pixel = (colors + 1) * sample;
            MemoryStream color = new MemoryStream(), alpha = new MemoryStream();
            // Skips the 2-byte zlib header, since DeflateStream expects raw deflate data.
            data.Position = 2;
            using (DeflateStream inflate = new DeflateStream(data, CompressionMode.Decompress))
            {
                // A row is one filter byte plus Width pixels. For colour type 6 at 8 bits and
                // width 10, pixel is 4 and a row is 41 bytes.
                byte[] row = new byte[1 + Width * pixel];
                for (int y = 0; y < Height; y++)
                {
                    // Read may return fewer bytes than asked for, so this loops until the row is
                    // full. A zero return means the data ended.
                    for (int read = 0, count; read < row.Length; read += count)
                    {
                        if ((count = inflate.Read(row, read, row.Length - read)) == 0)
                        {
                            throw new InvalidDataException("The PNG image data ends early.");
                        }
                    }
                    color.WriteByte(row[0]);
                    alpha.WriteByte(row[0]);
                    // In each pixel, the first colors*sample bytes go to the colour plane and the
                    // last sample bytes go to the alpha plane. For 8-bit RGBA that is 3 bytes and
                    // 1 byte.
                    for (int x = 1; x < row.Length; x += pixel)
                    {
                        color.Write(row, x, colors * sample);
                        alpha.Write(row, x + colors * sample, sample);
                    }
                }
            }
            color.Position = 0;
            alpha.Position = 0;
            // Both planes keep the original filter bytes, so the same predictor settings apply,
            // with Colors set to the plane's own count.
            CosImage = CreateImage(FlateEncoder.Encode(color), colorSpace, colors, bitDepth);
            // The soft mask is a one-component DeviceGray image with the same size and bit depth
            // as the colour image.
            CosImage[PdfNames.SMask] = CreateImage(FlateEncoder.Encode(alpha), PdfNames.DeviceGray, 1, bitDepth);
        }

        /// <summary>
        /// Width in pixels.
        /// </summary>
        public int Width { get; }

        /// <summary>
        /// Height in pixels.
        /// </summary>
        public int Height { get; }

        internal PdfCosStream CosImage { get; }

        /// <summary>
        /// Wraps data that is already Flate-compressed in an image XObject. Width and Height must
        /// be set before this is called. DecodeParms must match the data's own row layout (Colors,
        /// BitsPerComponent, Columns) so the reader can undo each row's PNG filter.
        /// </summary>
        private PdfCosStream CreateImage(Stream flateData, PdfCosObject colorSpace, int colors, int bitDepth)
        {
            PdfCosStream image = new PdfCosStream();
            image.InternalStream = flateData;
            image[PdfNames.Type] = PdfNames.XObject;
            image[PdfNames.Subtype] = PdfNames.Image;
            image[PdfNames.Width] = new PdfCosNumber(Width);
            image[PdfNames.Height] = new PdfCosNumber(Height);
            image[PdfNames.ColorSpace] = colorSpace;
            image[PdfNames.BitsPerComponent] = new PdfCosNumber(bitDepth);
            image[PdfNames.Filter] = PdfNames.FlateDecode;
            PdfCosDictionary parameters = new PdfCosDictionary();
            parameters[PdfNames.Predictor] = new PdfCosNumber(15);
            parameters[PdfNames.Colors] = new PdfCosNumber(colors);
            parameters[PdfNames.BitsPerComponent] = new PdfCosNumber(bitDepth);
            parameters[PdfNames.Columns] = new PdfCosNumber(Width);
            image[PdfNames.DecodeParms] = parameters;
            return image;
        }
    }
}
