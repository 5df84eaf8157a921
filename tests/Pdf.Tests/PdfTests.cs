/*
 * Tests a PDF library by writing with it and reading the result back with PdfPig. The certificate
 * test repeats the calls of the app's PdfMaker on one page, using a PNG built by hand from known
 * pixels. It then checks the text, the title's centring, the image's colour and alpha, the link
 * and the drawn paths. The other tests each exercise one part: name registry, integer writing,
 * CCITT decoder reset, XML saved through a non-seeking stream, and named destinations.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Mivoza.Pdf;
using Mivoza.Pdf.Actions;
using Mivoza.Pdf.Annotations;
using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;
using Mivoza.Pdf.Destinations;
using Mivoza.Pdf.Graphics;
using Mivoza.Pdf.Pcl;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Actions;
using Xunit;

namespace Pdf.Tests
{
    public class PdfTests
    {
        // 3 by 2 pixels, RGBA, each colour and alpha sample distinct.
        private static readonly byte[] Rgba = Enumerable.Range(0, 24).Select(i => (byte)(i * 10 + 5)).ToArray();

        [Fact]
        public void CertificateWrittenTheWayPdfMakerDoesReadsBack()
        {
            byte[] bytes = MakeCertificate(Png(3, 2, Rgba));

            using (PdfDocument document = PdfDocument.Open(bytes))
            {
                Assert.Equal(1, document.NumberOfPages);
                var page = document.GetPage(1);
                string text = string.Concat(page.Letters.Select(l => l.Value));
                foreach (string expected in new[] { "CPR Certificate", "Ada B Lovelace", "has successfully completed", "ERC guidelines", "Recommended Renewal Date", "Approved by", "March 1 2031" })
                {
                    // Spaces are stripped on both sides, so the check doesn't depend on where the
                    // reader puts word gaps; the padding spaces around the long sentence drop out
                    // too.
                    Assert.Contains(expected.Replace(" ", ""), text.Replace(" ", ""));
                }
                // The bold title is centred on the page, and wrapped lines stay on it.
                var title = page.Letters.Where(l => l.FontName.Contains("Bold")).ToList();
                Assert.Equal("CPRCertificate", string.Concat(title.Select(l => l.Value)).Replace(" ", ""));
                // The first letter's start plus the last letter's end is twice the title's
                // midpoint, so 610 to 614 puts the centre between 305 and 307.
                Assert.InRange(title.First().StartBaseLine.X + title.Last().EndBaseLine.X, 610, 614);
                Assert.All(page.Letters, l => Assert.InRange(l.StartBaseLine.X, 0, page.Width));

                var images = page.GetImages().ToList();
                Assert.Equal(2, images.Count);
                Assert.True(images[0].TryGetBytesAsMemory(out var colour));
                // The colour data is Rgba without every fourth byte (18 bytes), and the 6 alpha
                // bytes come back as the image's mask, so the PNG's alpha is split off rather than
                // dropped.
                Assert.Equal(Rgba.Where((b, i) => i % 4 != 3), colour.ToArray());
                Assert.True(images[0].MaskImage.TryGetBytesAsMemory(out var alpha));
                Assert.Equal(Rgba.Where((b, i) => i % 4 == 3), alpha.ToArray());

                var link = Assert.Single(page.GetAnnotations());
                Assert.Equal("https://certificates.example/Certificates/Check", Assert.IsType<UriAction>(link.Action).Uri);
                // Dashed underlines, and the filled glyphs of the trial banner along both edges.
                Assert.Equal(3, page.Paths.Count(p => p.IsStroked && p.LineDashPattern?.Array.Count == 1));
                Assert.Contains(page.Paths, p => p.IsFilled && p.GetBoundingRectangle()?.Bottom > 760);
                Assert.Contains(page.Paths, p => p.IsFilled && p.GetBoundingRectangle()?.Top < 30);
            }
        }

        [Fact]
        public void GetMatchingNameSharesRegisteredNamesOnly()
        {
            // Registered names come back as the same instance; an unknown name gets a new object
            // on each call, and the key includes the leading slash.
            Assert.Same(PdfNames.Type, PdfNames.GetMatchingName("/Type"));
            Assert.Same(PdfNames.IdentityH, PdfNames.GetMatchingName("/Identity-H"));
            var unknown = PdfNames.GetMatchingName("/NotRegistered");
            Assert.Equal("/NotRegistered", unknown.Value);
            Assert.NotSame(unknown, PdfNames.GetMatchingName("/NotRegistered"));
            Assert.NotSame(PdfNames.Type, PdfNames.GetMatchingName("Type"));
        }

        [Fact]
        public void WriteIntegersWritesNegativeWholeNumbers()
        {
            var stream = new MemoryStream();
            PdfRawWriter.WriteIntegers(stream, -5, 0, 120, -3071);
            // Each number is followed by one space, the last included, and negatives keep their
            // minus sign.
            Assert.Equal("-5 0 120 -3071 ", Encoding.ASCII.GetString(stream.ToArray()));
        }

        [Fact]
        public void CcittDecoderDecodesAgainAfterReset()
        {
            // Rows of 8 pixels, 0 black. K 1: tag bit 1 (1D), white run 0, black run 8, twice. K -1:
            // horizontal mode, white 0, black 8; then vertical 0 on what must again be a white row.
            foreach (var (k, first, second, rows) in new[]
            {
                (1, new byte[] { 0x9A, 0x8A }, new byte[] { 0x9A, 0x8A }, new byte[] { 0x00, 0x00 }),
                (-1, new byte[] { 0x26, 0xA2, 0x80 }, new byte[] { 0x80 }, new byte[] { 0x00, 0xFF })
            })
            {
                var parameters = new PdfCosDictionary();
                parameters[PdfNames.GetMatchingName("/K")] = new PdfCosNumber(k);
                parameters[PdfNames.GetMatchingName("/Columns")] = new PdfCosNumber(8);
                var decoder = new CcittFaxDecoder(parameters);
                var bitmaps = new[] { new PdfBlockStream(), new PdfBlockStream() };
                decoder.Decode(new MemoryStream(first), bitmaps[0]);
                decoder.Reset();
                decoder.Decode(new MemoryStream(second), bitmaps[1]);
                // For K -1 the second input alone yields 0xFF, all white, instead of repeating the
                // black row 0x00 decoded before Reset.
                Assert.Equal(rows, bitmaps.SelectMany(b => b.ToArray()));
            }
        }

        [Fact]
        public void XmlDocumentSavesWellFormedXml()
        {
            foreach (string xml in new[] { "<root a=\"1\"><child>text</child></root>", "<root xmlns=\"urn:x\"><child /></root>" })
            {
                var document = new Mivoza.Pdf.Core.Xml.XmlDocument();
                document.Load(new MemoryStream(Encoding.UTF8.GetBytes(xml)));
                var saved = new MemoryStream();
                // A stream that can't seek, as a compressing one, shows a byte order mark written late.
                using (var deflate = new DeflateStream(saved, CompressionLevel.Optimal, true))
                {
                    document.Save(deflate);
                }
                // Disposing the deflate stream flushed its output into saved, which leaveOpen kept
                // open; it is read back through a fresh decompressing stream.
                var read = new System.Xml.XmlDocument();
                read.Load(new DeflateStream(new MemoryStream(saved.ToArray()), CompressionMode.Decompress));
                // XmlNormal parses both sides and prints them without formatting, so quoting and
                // whitespace differences don't count, only the tree.
                Assert.Equal(XmlNormal(xml), XmlNormal(read.DocumentElement.OuterXml));
            }
        }

        [Fact]
        public void NamedDestinationsStayInStepWithTheirNameArray()
        {
            // A bare destination array, as a document may hold it, then set through the collection.
            var collection = Destinations("b", "a");
            var page3 = new PdfPageNumberDestination(PdfFixedDocument.CreateArray(3, 0, 792, 1));
            collection["a"].Destination = page3;
            // Setting Destination replaced a's bare array in the name array with the very CosArray
            // of page3.
            Assert.Same(page3.CosArray, ((PdfCosDictionary)collection.NamesArray[3])[PdfNames.D]);

            // The lookup follows additions, replacements and removals.
            collection.Add(new PdfNamedDestination("c"));
            // After Add the order is b, a, c; replacing index 0 gives B, a, c and RemoveAt(1)
            // leaves B, c, so lookups of a and of lowercase b find nothing.
            collection[0] = new PdfNamedDestination("B");
            collection.RemoveAt(1);
            Assert.Equal("c", collection["c"].Name);
            Assert.Equal("B", collection["B"].Name);
            Assert.Null(collection["a"]);
            Assert.Null(collection["b"]);

            // Name trees need byte order.
            collection.Add(new PdfNamedDestination("_"));
            collection.Add(new PdfNamedDestination("a"));
            // Before Sort the order is B, c, _, a; byte values B 0x42, _ 0x5F, a 0x61 and c 0x63
            // give B, _, a, c, and the name array's even slots are reordered alike.
            collection.Sort();
            Assert.Equal(new[] { "B", "_", "a", "c" }, collection.Select(d => d.Name));
            Assert.Equal(new[] { "B", "_", "a", "c" }, Enumerable.Range(0, 4).Select(i => ((PdfCosString)collection.NamesArray[2 * i]).Value));
        }

        private static string XmlNormal(string xml) => System.Xml.Linq.XElement.Parse(xml).ToString(System.Xml.Linq.SaveOptions.DisableFormatting);

        /// <summary>
        /// A lookup collection over a catalog whose /Names /Dests tree holds each name with a bare array.
        /// </summary>
        private static PdfNamedDestinationCollection Destinations(params string[] names)
        {
            // Pairs of name string and destination array, as the /Names array of a name tree holds
            // them, nested under the catalog's /Names /Dests.
            var pairs = new PdfCosArray();
            foreach (string name in names)
            {
                pairs.Add(new PdfCosString(name));
                pairs.Add(PdfFixedDocument.CreateArray(0, 0, 792, 1));
            }
            var tree = new PdfCosDictionary();
            tree[PdfNames.Names] = pairs;
            var nameDictionary = new PdfCosDictionary();
            nameDictionary[PdfNames.Dests] = tree;
            var catalog = new PdfCosDictionary();
            catalog[PdfNames.Names] = nameDictionary;
            return new PdfNamedDestinationCollection(catalog, true);
        }

        /// <summary>
        /// The calls PdfMaker.MakePdf makes, in its order, with both pictures and the link.
        /// </summary>
        private static byte[] MakeCertificate(byte[] png)
        {
            var fixedDocument = new PdfFixedDocument();
            var page = fixedDocument.Pages.Add();
            var huge = new PdfStandardFont(PdfStandardFontFace.Helvetica, 24);
            var large = new PdfStandardFont(PdfStandardFontFace.Helvetica, 40);
            var courier = new PdfStandardFont(PdfStandardFontFace.Helvetica, 34);
            PdfPngImage image;
            using (Stream stream = new MemoryStream(png))
            {
                image = new PdfPngImage(stream);
            }
            // The logo is drawn at 14% scale from y 50, so text starts below its scaled height;
            // for the 3 by 2 PNG that is 2 * 0.14 + 50 = 50.28.
            double lastY = image.Height * 0.14 + 50;
            page.Graphics.DrawImage(image, page.Width / 2 - image.Width * 0.14 / 2, 50, image.Width * 0.14, image.Height * 0.14);

            // Text returns the y it drew at, and adding the font size moves below the line; with a
            // 25 gap the title sits at 75.28 and lastY becomes 115.28.
            lastY = Text(page, large, true, "CPR Certificate", lastY + 25) + large.Size;
            lastY = Line(page, Text(page, courier, false, "Ada" + " " + "B" + " " + "Lovelace", lastY + 25) + courier.Size);
            // Two font sizes are added, leaving room for the centred sentence to wrap onto a
            // second line within the page width.
            lastY = Text(page, huge, false, "       has successfully completed CPR training in accordance with the ERC guidelines       ", lastY + 25) + huge.Size * 2;
            lastY = Line(page, Text(page, huge, false, DateTime.UtcNow.ToString("MMMM d yyyy"), lastY + 25) + huge.Size);
            lastY = Text(page, huge, false, "Date", lastY + 8) + huge.Size;
            lastY = Line(page, Text(page, huge, false, new DateTime(2030, 3, 1).AddMonths(12).ToString("MMMM d yyyy"), lastY + 25) + huge.Size);
            lastY = Text(page, huge, false, "Recommended Renewal Date", lastY + 8) + huge.Size;
            lastY = Text(page, huge, false, "Approved by", lastY + 50) + huge.Size;

            // The PNG is decoded again into a new image for the second picture, drawn at 35% below
            // Approved by.
            using (Stream stream = new MemoryStream(png))
            {
                image = new PdfPngImage(stream);
            }
            page.Graphics.DrawImage(image, page.Width / 2 - image.Width * 0.35 / 2, lastY, image.Width * 0.35, image.Height * 0.35);

            var linkAnnotation = new PdfLinkAnnotation();
            page.Annotations.Add(linkAnnotation);
            linkAnnotation.VisualRectangle = new PdfVisualRectangle(0, 0, page.Width, page.Height);
            linkAnnotation.Action = new PdfUriAction { URI = "https://certificates.example/Certificates/Check" };

            using (var byteStream = new MemoryStream())
            {
                fixedDocument.Save(byteStream);
                return byteStream.ToArray();
            }
        }

        private static double Text(PdfPage page, PdfStandardFont font, bool bold, string text, double y)
        {
            var appearanceOptions = new PdfStringAppearanceOptions { Font = font, Brush = new PdfBrush() };
            // Bold is set on the font object passed in, which is shared across calls, so every
            // call sets it true or false instead of inheriting the last value.
            appearanceOptions.Font.Bold = bold;
            var layoutOptions = new PdfStringLayoutOptions { Y = y, Width = page.Width, HorizontalAlign = PdfStringHorizontalAlign.Center };
            page.Graphics.DrawString(text, appearanceOptions, layoutOptions);
            return y;
        }

        private static double Line(PdfPage page, double y)
        {
            // Lines keep 75 from each side; the dash pattern has one element, which the read-back
            // test counts.
            page.Graphics.DrawLine(new PdfPen { DashPattern = new[] { 4.0 } }, 75, y, page.Width - 75, y);
            return y;
        }

        /// <summary>
        /// An 8-bit RGBA PNG whose rows use the Sub filter.
        /// </summary>
        private static byte[] Png(int width, int height, byte[] rgba)
        {
            var rows = new MemoryStream();
            for (int i = 0; i < rgba.Length; i++)
            {
                if (i % (width * 4) == 0)
                {
                    rows.WriteByte(1);
                }
                // Each row starts with filter type 1 (Sub) and stores each byte minus the byte 4
                // earlier in the row, wrapping modulo 256; e.g. byte 4 is written as 45 - 5 = 40.
                rows.WriteByte((byte)(rgba[i] - (i % (width * 4) >= 4 ? rgba[i - 4] : 0)));
            }
            var idat = new MemoryStream();
            // The filtered rows are zlib-compressed as IDAT needs; leaveOpen keeps idat readable
            // once disposing flushes it.
            using (var zlib = new ZLibStream(idat, CompressionLevel.Optimal, true))
            {
                zlib.Write(rows.ToArray());
            }
            var header = new byte[13];
            BinaryPrimitives.WriteInt32BigEndian(header, width);
            BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
            // Bytes 8 and 9 are bit depth 8 and colour type 6 (RGBA); the compression, filter and
            // interlace bytes stay 0.
            header[8] = 8;
            header[9] = 6;
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", header);
            Chunk(png, "IDAT", idat.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }

        private static void Chunk(Stream png, string type, byte[] data)
        {
            // The CRC covers type and data but not the length.
            byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            // Bitwise CRC-32 with the reflected polynomial PNG uses, started at all ones and
            // inverted when written.
            uint crc = ~0u;
            foreach (byte b in body)
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
                }
            }
            var number = new byte[4];
            BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
            png.Write(number);
            png.Write(body);
            BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
            png.Write(number);
        }
    }
}
