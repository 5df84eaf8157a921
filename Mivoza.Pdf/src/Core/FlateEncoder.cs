using System.IO;
using System.IO.Compression;

namespace Mivoza.Pdf.Core
{
    internal class FlateEncoder
    {
        /// <summary>
        /// Compresses the rest of source into the zlib format that /FlateDecode reads: the two-byte
        /// header, the deflate data and the Adler-32 checksum, big-endian. The result is rewound.
        /// </summary>
        internal static Stream Encode(Stream source)
        {
            MemoryStream output = new MemoryStream();
            output.WriteByte(0x78);
            output.WriteByte(0x9C);
            uint a = 1, b = 0;
            using (DeflateStream deflate = new DeflateStream(output, CompressionLevel.Optimal, true))
            {
                byte[] buffer = new byte[8192];
                int count;
                while ((count = source.Read(buffer, 0, buffer.Length)) > 0)
                {
                    for (int i = 0; i < count; i++)
                    {
                        a = (a + buffer[i]) % 65521;
                        b = (b + a) % 65521;
                    }
                    deflate.Write(buffer, 0, count);
                }
            }
            uint adler = (b << 16) | a;
            for (int shift = 24; shift >= 0; shift -= 8)
            {
                output.WriteByte((byte)(adler >> shift));
            }
            output.Position = 0;
            return output;
        }
    }

    /// <summary>
    /// The decoded rows of an image, as CcittFaxDecoder writes them.
    /// </summary>
    internal class PdfBlockStream : MemoryStream
    {
    }

    /// <summary>
    /// The CCITT decoder's state between code words.
    /// </summary>
    internal enum CcittDecoderState
    {
        /// <summary>Reading the next mode or run of a row.</summary>
        NextCode,
        /// <summary>A makeup code was read; the run of the same colour goes on.</summary>
        MakeupCode,
        /// <summary>Horizontal mode: reading its first run.</summary>
        HorizontalFirstRun,
        /// <summary>Horizontal mode: reading its second run.</summary>
        HorizontalSecondRun,
        /// <summary>The row is complete and being written out.</summary>
        RowDone
    }
}
