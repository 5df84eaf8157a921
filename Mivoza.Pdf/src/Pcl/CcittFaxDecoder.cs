/*
 * Decodes CCITT Group 3 and Group 4 fax data into uncompressed bitmap rows, configured from a PDF
 * CCITTFaxDecode parameter dictionary. Decode pulls input bits into a 32-bit window through
 * FillBuffer and SkipBits. It handles fill bits, EOL codes and row tag bits itself, and hands each
 * code word to DecodeOneDimensional or DecodeTwoDimensional. Those methods advance codingPosition
 * and the current colour, paint black runs into currentRow with FillRun, and, for 2D modes, locate
 * positions on referenceRow. Each finished row is written out, inverted unless BlackIs1 is set,
 * and then becomes the reference for the next row. All decoding state lives in fields, so one
 * image is decoded from construction or Reset onward.
 */
using System;
using System.IO;

using Mivoza.Pdf.Core;
using Mivoza.Pdf.Core.Cos;

namespace Mivoza.Pdf.Pcl
{
    internal class CcittFaxDecoder
    {
        /// <summary>
        /// This is how many leading bits each table resolves in one step. Longer codes take a
        /// second-level lookup in DecodeCode.
        /// </summary>
        private const int WhiteLookupBits = 8;
        private const int BlackLookupBits = 7;
        private const int ModeLookupBits = 7;
        /// <summary>
        /// This many consecutive EOLs with no pixels between them end the data: RtcEolCount applies
        /// when K is zero or positive, and EofbEolCount when K is negative.
        /// </summary>
        private const int RtcEolCount = 6;
        private const int EofbEolCount = 2;

        /// <summary>
        /// These are values DecodeCode can return besides run lengths. Any negative value makes the
        /// decoding methods fail, which stops Decode. The vertical modes take the values 0-6 and
        /// come only from modeCodes.
        /// </summary>
        private const int CodeInvalid = -1;
        private const int CodeEol = -2;
        private const int CodeUnsupported = -3;
        private const int ModePass = -4;
        private const int ModeHorizontal = -5;
        private const int ModeVerticalR3 = 0;
        private const int ModeVerticalR2 = 1;
        private const int ModeVerticalR1 = 2;
        private const int ModeVertical0 = 3;
        private const int ModeVerticalL1 = 4;
        private const int ModeVerticalL2 = 5;
        private const int ModeVerticalL3 = 6;

        /// <summary>
        /// These are compared with the top 12 bits of the window. All zero means a fill bit comes
        /// next, and a value of 1 means the 12-bit EOL code is next.
        /// </summary>
        private const uint FillMarker = 0u;
        private const int FillLength = 1;
        private const uint EolMarker = 1u;
        private const int EolLength = 12;

        private const int RowKindCompressed1D = 1;
        private const int RowKindCompressed2D = 2;

        /// <summary>
        /// Holds the /K value. Negative means pure 2D, zero means pure 1D, and positive means
        /// mixed: a tag bit picks each row's coding, and 1D is also forced every K rows.
        /// </summary>
        private int rowCount;
        private bool endOfLine;
        private bool endOfBlock;
        private bool encodedByteAlign;
        private int columns;
        private int expectedRowCount;
        private bool blackIs1;
        /// <summary>
        /// Row size in bytes, rounded up: 1728 columns give 216 bytes, and 1729 columns give 217.
        /// </summary>
        private int bytesPerRow;
        private int rowIndex;
        /// <summary>
        /// The number of free low-order bits in inputBuffer. A value of 32 means the window is
        /// empty; bits are consumed from the top.
        /// </summary>
        private int inputBufferCapacity;
        /// <summary>
        /// The position of the next pixel to code in the current row. A value of -1 means the row
        /// has not started, and FindNextChange treats that as white before pixel 0.
        /// </summary>
        private int codingPosition;
        /// <summary>
        /// Counts EOLs since the last decoded code, so Decode can detect the end-of-data sequence.
        /// </summary>
        private int eolCount;
        private int rowKind;
        /// <summary>
        /// The colour of the run being coded. Runs alternate, and each row starts with white.
        /// </summary>
        private bool isBlack;
        private uint inputBuffer;
        /// <summary>
        /// Rows store 1 for black, most significant bit first. Only black runs are ORed in, so a
        /// row must start cleared.
        /// </summary>
        private byte[] currentRow;
        private byte[] referenceRow;
        /// <summary>
        /// Records whether a makeup code or a horizontal-mode run pair is still open. While one is
        /// open, Decode holds off its end-of-row check.
        /// </summary>
        private CcittDecoderState state;

        internal CcittFaxDecoder(PdfCosDictionary parameters)
        {
            if(parameters == null)
            {
                parameters = new PdfCosDictionary();
            }
            rowCount = parameters.GetInteger("/K", 0);
            endOfLine = parameters.GetBoolean("/EndOfLine", false);
            endOfBlock = parameters.GetBoolean("/EndOfBlock", false);
            encodedByteAlign = parameters.GetBoolean("/EncodedByteAlign", false);
            blackIs1 = parameters.GetBoolean("/BlackIs1", false);
            // A width of 1728 is used when /Columns is absent.
            columns = parameters.GetInteger("/Columns", 1728);
            bytesPerRow = ((columns - 1) >> 3) + 1;
            currentRow = new byte[bytesPerRow];
            referenceRow = new byte[bytesPerRow];
            rowIndex = 0;
            inputBufferCapacity = 32;
            inputBuffer = 0;
            state = CcittDecoderState.NextCode;
            codingPosition = -1;
            isBlack = false;
            eolCount = 0;
            // Pure 2D starts in 2D coding. Otherwise rows start in 1D, and in mixed mode each
            // row's tag bit then decides.
            rowKind = rowCount < 0 ? RowKindCompressed2D : RowKindCompressed1D;
        }

        /// <summary>
        /// These masks are indexed by a pixel's bit position within its byte. FillRun uses
        /// startMasks for the pixels from startX to the end of that byte, and endMasks for the
        /// pixels before endX in its byte.
        /// </summary>
        static byte[] startMasks =
		{
			0xFF, 0x7F, 0x3F, 0x1F, 0x0F, 0x07, 0x03, 0x01
		};

        static byte[] endMasks =
		{
			0x00, 0x80, 0xC0, 0xE0, 0xF0, 0xF8, 0xFC, 0xFE
		};

        /// <summary>
        /// Each table is a run of pairs (value, bit length) read by DecodeCode. When the length is
        /// greater than the lookup width, the value is the pair index where a second-level section
        /// starts.
        /// </summary>
        static short[] whiteCodes =
		{
		    256, 12, 272, 12, 29, 8, 30, 8, 45, 8, 46, 8, 22, 7, 22, 7, 23, 7, 23, 7, 47, 8, 48, 8, 13, 6, 13, 6, 13, 6, 13, 6, 20, 7, 20, 7, 33, 8, 34, 8, 35, 8, 36, 8, 37, 8, 38, 8, 19, 7, 19, 7, 31, 8, 32, 8, 1, 6, 1, 6, 1, 6, 1, 6, 12, 6, 12, 6, 12, 6, 12, 6, 53, 8, 54, 8, 26, 7, 26, 7, 39, 8, 40, 8, 41, 8, 42, 8, 43, 8, 44, 8, 21, 7, 21, 7, 28, 7, 28, 7, 61, 8, 62, 8, 63, 8, 0, 8, 320, 8, 384, 8, 10, 5, 10, 5, 10, 5, 10, 5, 10, 5, 10, 5, 10, 5, 10, 5, 11, 5, 11, 5, 11, 5, 11, 5, 11, 5, 11, 5, 11, 5, 11, 5, 27, 7, 27, 7, 59, 8, 60, 8, 288, 9, 290, 9, 18, 7, 18, 7, 24, 7, 24, 7, 49, 8, 50, 8, 51, 8, 52, 8, 25, 7, 25, 7, 55, 8, 56, 8, 57, 8, 58, 8, 192, 6, 192, 6, 192, 6, 192, 6, 1664, 6, 1664, 6, 1664, 6, 1664, 6, 448, 8, 512, 8, 292, 9, 640, 8, 576, 8, 294, 9, 296, 9, 298, 9, 300, 9, 302, 9, 256, 7, 256, 7, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 2, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 128, 5, 128, 5, 128, 5, 128, 5, 128, 5, 128, 5, 128, 5, 128, 5, 8, 5, 8, 5, 8, 5, 8, 5, 8, 5, 8, 5, 8, 5, 8, 5, 9, 5, 9, 5, 9, 5, 9, 5, 9, 5, 9, 5, 9, 5, 9, 5, 16, 6, 16, 6, 16, 6, 16, 6, 17, 6, 17, 6, 17, 6, 17, 6, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 14, 6, 14, 6, 14, 6, 14, 6, 15, 6, 15, 6, 15, 6, 15, 6, 64, 5, 64, 5, 64, 5, 64, 5, 64, 5, 64, 5, 64, 5, 64, 5, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, 7, 4, -2, 3, -2, 3, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -3, 4, 1792, 3, 1792, 3, 1984, 4, 2048, 4, 2112, 4, 2176, 4, 2240, 4, 2304, 4, 1856, 3, 1856, 3, 1920, 3, 1920, 3, 2368, 4, 2432, 4, 2496, 4, 2560, 4, 1472, 1, 1536, 1, 1600, 1, 1728, 1, 704, 1, 768, 1, 832, 1, 896, 1, 960, 1, 1024, 1, 1088, 1, 1152, 1, 1216, 1, 1280, 1, 1344, 1, 1408, 1
		};

        static short[] blackCodes =
		{
		    128, 12, 160, 13, 224, 12, 256, 12, 10, 7, 11, 7, 288, 12, 12, 7, 9, 6, 9, 6, 8, 6, 8, 6, 7, 5, 7, 5, 7, 5, 7, 5, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 6, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 5, 4, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, -2, 4, -2, 4, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -3, 5, 1792, 4, 1792, 4, 1984, 5, 2048, 5, 2112, 5, 2176, 5, 2240, 5, 2304, 5, 1856, 4, 1856, 4, 1920, 4, 1920, 4, 2368, 5, 2432, 5, 2496, 5, 2560, 5, 18, 3, 18, 3, 18, 3, 18, 3, 18, 3, 18, 3, 18, 3, 18, 3, 52, 5, 52, 5, 640, 6, 704, 6, 768, 6, 832, 6, 55, 5, 55, 5, 56, 5, 56, 5, 1280, 6, 1344, 6, 1408, 6, 1472, 6, 59, 5, 59, 5, 60, 5, 60, 5, 1536, 6, 1600, 6, 24, 4, 24, 4, 24, 4, 24, 4, 25, 4, 25, 4, 25, 4, 25, 4, 1664, 6, 1728, 6, 320, 5, 320, 5, 384, 5, 384, 5, 448, 5, 448, 5, 512, 6, 576, 6, 53, 5, 53, 5, 54, 5, 54, 5, 896, 6, 960, 6, 1024, 6, 1088, 6, 1152, 6, 1216, 6, 64, 3, 64, 3, 64, 3, 64, 3, 64, 3, 64, 3, 64, 3, 64, 3, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 13, 1, 23, 4, 23, 4, 50, 5, 51, 5, 44, 5, 45, 5, 46, 5, 47, 5, 57, 5, 58, 5, 61, 5, 256, 5, 16, 3, 16, 3, 16, 3, 16, 3, 17, 3, 17, 3, 17, 3, 17, 3, 48, 5, 49, 5, 62, 5, 63, 5, 30, 5, 31, 5, 32, 5, 33, 5, 40, 5, 41, 5, 22, 4, 22, 4, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 14, 1, 15, 2, 15, 2, 15, 2, 15, 2, 15, 2, 15, 2, 15, 2, 15, 2, 128, 5, 192, 5, 26, 5, 27, 5, 28, 5, 29, 5, 19, 4, 19, 4, 20, 4, 20, 4, 34, 5, 35, 5, 36, 5, 37, 5, 38, 5, 39, 5, 21, 4, 21, 4, 42, 5, 43, 5, 0, 3, 0, 3, 0, 3, 0, 3
		};

        static  short[] modeCodes =
{ 
128, 11, 144, 10, 6, 7, 0, 7, 5, 6, 5, 6, 1, 6, 1, 6, -4, 4, -4, 4, -4, 4, -4, 4, -4, 4, -4, 4, -4, 4, -4, 4, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, -5, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 4, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 2, 3, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, 3, 1, -2, 4, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -1, 0, -3, 3
	 };

        /// Reset the decoder state.
        internal void Reset()
        {
            // Reset all the fields.
            this.rowIndex = 0;
            // Returns to the start-of-image state: an empty bit window, no row started, white as
            // the current colour, and an all-white reference row.
            this.inputBufferCapacity = 32;
            this.inputBuffer = 0;
            this.codingPosition = -1;
            this.isBlack = false;
            this.eolCount = 0;
            // The first 2D row of an image codes its changes against this cleared row.
            Array.Clear(this.referenceRow, 0, this.referenceRow.Length);
        }

        /// Read ahead.
        private bool FillBuffer(Stream stream)
        {
            // Loads whole bytes while there is room for one. With capacity 32, the first byte
            // lands in bits 24-31, the next in bits 16-23, and so on.
            while(inputBufferCapacity >= 8)
            {
                int b = stream.ReadByte();
                if(b == -1)
                {
                    // A true result only reports that the stream ended. Bits already in the window
                    // remain usable.
                    return true;
                }
                inputBufferCapacity -= 8;
                inputBuffer |= (uint)(b << inputBufferCapacity);
            }
            return false;
        }

        /// Discard bits.
        private void SkipBits(int bits)
        {
            // Shifting left drops the consumed bits from the top and frees the same number of low
            // bits for FillBuffer.
            inputBuffer <<= bits;
            inputBufferCapacity += bits;
        }

        /// Fill a run of black pixels in a buffer.
        private void FillRun(byte[] buffer, int startX, int endX)
        {
            // Sets the half-open range of pixels from startX up to endX-1. For 3 to 13, byte 0
            // gets pixels 3-7 through startMasks[3], and byte 1 gets pixels 8-12 through
            // endMasks[5].
            int firstByte = startX >> 3;
            int lastByte = endX >> 3;
            int startIndex = startX & 7;
            int endIndex = endX & 7;
            if(firstByte == lastByte)
            {
                // When endX falls on a byte boundary, lastByte gets no bits. With 1728 columns, a
                // run ending at 1728 would otherwise index byte 216, which is past the row.
                if(endIndex != 0)
                {
                    buffer[firstByte] |=
                        (byte)(startMasks[startIndex] &
                        endMasks[endIndex]);
                }
            }
            else
            {
                buffer[firstByte] |= startMasks[startIndex];
                for(int i = firstByte + 1; i < lastByte; ++i)
                {
                    buffer[i] = 0xFF;
                }
                // The same byte-boundary rule applies when the run spans several bytes.
                if(endIndex != 0)
                {
                    buffer[lastByte] |= endMasks[endIndex];
                }
            }
        }

        /// Find the next changing element after a position in a buffer.
        private int FindNextChange(byte[] buffer, int startX, int endX)
        {
            byte color;
            // A start of -1 assumes white before pixel 0 and scans from 0. Otherwise the scan
            // takes the colour of startX and begins at the next pixel. The result is the first
            // pixel of the other colour, or endX.
            if(startX == -1)
            {
                color = 0;
                startX = 0;
            }
            else
            {
                color = (byte)((buffer[startX >> 3] >> (7 - (startX & 7))) & 1);
                ++startX;
            }
            for(; startX < endX; ++startX)
            {
                var bi = (buffer[(startX >> 3)] >> (7 - (startX & 7))) & 1;
                if(color != bi)
                {
                    break;
                }
            }
            return startX;
        }

        /// Find the next changing element of the given color on the reference row.
        private int FindReferenceChange(byte[] buffer, int startX, int endX, int color)
        {
            // Finds b1, the first change after a0 whose pixel has the given colour. Because
            // colours alternate, one more FindNextChange always reaches it.
            startX = FindNextChange(buffer, startX, endX);

            if(((startX < endX) && ((buffer[(startX >> 3)] >> (7 - (startX & 7))) & 1) != color))
            {
                startX = FindNextChange(buffer, startX, endX);
            }

            return startX;
        }

        /// Decode one code word using a lookup table.
        private int DecodeCode(short[] fastTable, int lookBits)
        {
            // The top lookBits bits of the window index the table. With the white table's 8 bits,
            // that is the first byte of the window.
            int entry = (int)(inputBuffer >> (32 - lookBits));
            int code = fastTable[2 * entry];
            int bits = fastTable[2 * entry + 1];
            if(bits > lookBits)
            {
                // If the first-level entry has length 12 and lookBits is 8, the next 4 bits pick
                // one of 16 pairs starting at index code. The length consumed is then 8 plus that
                // pair's length.
                int substractBits = (1 << (32 - lookBits)) - 1;
                entry = code + (int)((inputBuffer & substractBits) >> (32 - bits));
                code = fastTable[2 * entry];
                bits = lookBits + fastTable[2 * entry + 1];
            }
            // Only the code's real length is consumed. Short codes are repeated across table
            // entries, so the bits after them stay in the window.
            SkipBits(bits);
            return code;
        }

        /// Implement 1D decoding of one run.
        private bool DecodeOneDimensional()
        {
            int code = 0;
            if(codingPosition == -1)
            {
                // The first run of a row starts at pixel 0.
                codingPosition = 0;
            }
            if(isBlack)
            {
                code = DecodeCode(blackCodes, BlackLookupBits);
            }
            else
            {
                code = DecodeCode(whiteCodes, WhiteLookupBits);
            }
            // A failure here makes Decode stop all rows.
            if(code == CodeUnsupported)
            {
                return false;
            }
            else if(code < 0)
            {
                return false;
            }
            // A run that would go past the row width is rejected, not clipped.
            if(codingPosition + code > columns)
            {
                return false;
            }
            if(isBlack)
            {
                FillRun(currentRow, codingPosition, codingPosition + code);
            }
            codingPosition += code;
            // Values below 64 are terminating codes: they end a run and flip the colour. Makeup
            // codes add length and keep the colour. A white run of 130 is coded as 128 then 2: the
            // position goes 0, 128, 130, and then the colour turns black.
            if(code < 64)
            {
                isBlack = !isBlack;
                state = CcittDecoderState.NextCode;
            }
            else
            {
                state = CcittDecoderState.MakeupCode;
            }
            return true;
        }

        /// Implement 2D decoding of one mode.
        private bool DecodeTwoDimensional()
        {
            int code;
            // Horizontal mode codes two runs, first in the current colour and then in the other.
            // Each run may carry makeup codes, and state advances only on a terminating code.
            if(state == CcittDecoderState.HorizontalFirstRun ||
               state == CcittDecoderState.HorizontalSecondRun)
            {
                if(codingPosition == -1)
                {
                    codingPosition = 0;
                }
                if(isBlack)
                {
                    code = DecodeCode(blackCodes, BlackLookupBits);
                }
                else
                {
                    code = DecodeCode(whiteCodes, WhiteLookupBits);
                }
                if(code == CodeUnsupported)
                {
                    return false;
                }
                else if(code < 0)
                {
                    return false;
                }
                if(codingPosition + code > columns)
                {
                    return false;
                }
                if(isBlack)
                {
                    FillRun(currentRow, codingPosition, codingPosition + code);
                }
                codingPosition += code;
                if(code < 64)
                {
                    isBlack = !isBlack;
                    if(state == CcittDecoderState.HorizontalFirstRun)
                    {
                        state = CcittDecoderState.HorizontalSecondRun;
                    }
                    else if(state == CcittDecoderState.HorizontalSecondRun)
                    {
                        state = CcittDecoderState.NextCode;
                    }
                }
                return true;
            }
            code = DecodeCode(modeCodes, ModeLookupBits);
            int color;
            // The colour passed is the opposite of the current one, because b1 must differ in
            // colour from a0.
            if(isBlack)
            {
                color = 0;
            }
            else
            {
                color = 1;
            }
            int startX, nextX;
            switch(code)
            {
                case ModeHorizontal:
                    state = CcittDecoderState.HorizontalFirstRun;
                    break;
                // Pass mode moves a0 to b2, the change after b1, without flipping the colour. If
                // b1 is at the end of the row, b2 is columns.
                case ModePass:
                    startX = FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX >= columns)
                    {
                        nextX = columns;
                    }
                    else
                    {
                        nextX = FindNextChange(referenceRow, startX, columns);
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, nextX);
                    }
                    codingPosition = nextX;
                    break;
                // The vertical modes put a1 at b1 plus an offset (R to the right, L to the left),
                // clamped to the range 0 to columns. They paint from a0 to a1 if the colour is
                // black, then flip it. Example: white at 10, b1 at 20, VR2 gives a1 at 22, so
                // pixels 10-21 stay white and black starts at 22.
                case ModeVertical0:
                    startX = FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                case ModeVerticalR1:
                    startX = 1 + FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX >= columns)
                    {
                        startX = columns;
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                case ModeVerticalR2:
                    startX = 2 + FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX >= columns)
                    {
                        startX = columns;
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                case ModeVerticalR3:
                    startX = 3 + FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX >= columns)
                    {
                        startX = columns;
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                case ModeVerticalL1:
                    startX = -1 + FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX < 0)
                    {
                        startX = 0;
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                case ModeVerticalL2:
                    startX = -2 + FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX < 0)
                    {
                        startX = 0;
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                case ModeVerticalL3:
                    startX = -3 + FindReferenceChange(referenceRow, codingPosition, columns, color);
                    if(startX < 0)
                    {
                        startX = 0;
                    }
                    if(isBlack)
                    {
                        FillRun(currentRow, codingPosition, startX);
                    }
                    codingPosition = startX;
                    isBlack = !isBlack;
                    break;
                // An unsupported, invalid or unknown mode stops decoding.
                case CodeUnsupported:
                    return false;
                case CodeInvalid:
                    return false;
                default:
                    return false;
            }
            return true;
        }

        /// The main decoding loop.
        internal void Decode(Stream stream, PdfBlockStream bitmap)

        {
            // Setting moreRows to false ends decoding, and setting inRow to false closes the
            // current row.
            bool moreRows = true;
            bool inRow = true;
            // Decode scanlines within boundaries
            for(;;)
            {
                // Input is exhausted once the stream has ended and the window is empty. A row with
                // decoded pixels is still written; a row that has not started ends everything
                // without being written.
                if(FillBuffer(stream) && (inputBufferCapacity > 31))
                {
                    inRow = false;
                    if(codingPosition <= 0)
                        moreRows = false;
                }
                else if((inputBuffer >> 20) == FillMarker)
                {
                    SkipBits(FillLength);
                }
                else
                {
                    // In mixed mode, the bit after an EOL tags the next row: 1 means 1D, 0 means
                    // 2D.
                    if((inputBuffer >> 20) == EolMarker)
                    {
                        SkipBits(EolLength);
                        eolCount++;
                        if(rowCount > 0)
                        {
                            if(codingPosition == -1)
                            {
                                codingPosition = 0;
                            }
                            if((inputBuffer >> 31) == 1u) // tag bit: 1D row follows
                            {
                                rowKind = RowKindCompressed1D;
                            }
                            else
                            {
                                rowKind = RowKindCompressed2D;
                            }
                            SkipBits(1);
                        }
                    }
                    else if((rowCount > 0) && (codingPosition == -1))
                    {
                        codingPosition = 0;
                        if((inputBuffer >> 31) == 1u) // tag bit: 1D row follows
                        {
                            rowKind = RowKindCompressed1D;
                        }
                        else
                        {
                            rowKind = RowKindCompressed2D;
                        }
                        SkipBits(1);
                    }
                    else
                    {
                        // Decoding any code resets eolCount, so only EOLs in a row with nothing
                        // between them count toward the end of data.
                        if(rowKind == RowKindCompressed1D)
                        {
                            eolCount = 0;
                            if(!DecodeOneDimensional()) // Proceed with 1D decoding.
                            {
                                inRow = false;
                                moreRows = false;
                                break;
                            }
                        }
                        else if(rowKind == RowKindCompressed2D)
                        {
                            eolCount = 0;
                            if(!DecodeTwoDimensional()) // Proceed with 2D decoding.
                            {
                                inRow = false;
                                moreRows = false;
                                break;
                            }
                        }
                    }
                    // The end-of-row test runs only between complete codes, never partway through
                    // a makeup sequence or a horizontal pair.
                    if((state != CcittDecoderState.MakeupCode) &&
                       (state != CcittDecoderState.HorizontalFirstRun) &&
                       (state != CcittDecoderState.HorizontalSecondRun))
                    {
                        // A row ends at an EOL after some pixels, or when the position reaches the
                        // width (1728 for a default row). An EOL with nothing decoded ends all
                        // data only once eolCount reaches 2 (K negative) or 6.
                        if((eolCount != 0) || (codingPosition >= columns))
                        {
                            if(codingPosition > 0)
                            {
                                inRow = false;
                            }
                            else if(eolCount == (rowCount < 0 ? EofbEolCount : RtcEolCount))
                            {
                                inRow = false;
                                moreRows = false;
                            }
                        }
                    }
                }
                if(inRow)
                    continue;
                if(moreRows)
                {
                    // With BlackIs1 the row is written as decoded. Otherwise it is inverted, so
                    // that 0 is black.
                    state = CcittDecoderState.RowDone;
                    if(blackIs1)
                    {
                        bitmap.Write(currentRow, 0, currentRow.Length);
                    }
                    else
                    {
                        for(int jj = 0, kk = currentRow.Length; jj < kk; ++jj)
                        {
                            bitmap.WriteByte((byte)(currentRow[jj] ^ 0xFF));
                        }
                    }
                    // swap the current and the reference rows
                    var helper = referenceRow;
                    // Swapping makes the finished row the reference for the next row. The other
                    // array is cleared for reuse, since FillRun only sets bits.
                    referenceRow = currentRow;
                    currentRow = helper;
                    // clear
                    Array.Clear(currentRow, 0, currentRow.Length);
                    // next row
                    state = CcittDecoderState.NextCode;
                    // The next row starts white and not yet started.
                    isBlack = false;
                    codingPosition = -1;
                    rowIndex++;
                    inRow = true;
                    // If expectedRowCount is nonzero and EndOfBlock is false, decoding stops after
                    // that many rows.
                    if(!endOfBlock && (expectedRowCount != 0) && (rowIndex >= expectedRowCount))
                    {
                        moreRows = false;
                    }
                    else
                    {
                        if((rowCount > 0) && (eolCount == 0) && (codingPosition == -1))
                        {
                            // Rows with zero-based index 0, K, 2K and so on are set to 1D. With K
                            // = 4, those are rows 0, 4 and 8.
                            if((rowIndex % rowCount) == 0) // k == 0, force 1D
                            {
                                rowKind = RowKindCompressed1D;
                            }
                            else // k > 0, force 2D
                            {
                                rowKind = RowKindCompressed2D;
                            }
                        }
                        // flush zero padding after EOL/RTC if necessary for byte alignment
                        if(encodedByteAlign)
                        {
                            if(endOfLine) // fill
                            {
                                // The bits already used in the current byte equal capacity mod 8.
                                // With capacity 13 that is 5, so 7 bits are skipped, leaving 4,
                                // and 4 plus the 12 EOL bits lands exactly on a byte boundary.
                                SkipBits(EolLength - inputBufferCapacity & 7);
                            }
                            else // Discard up to next byte boundary.
                            {
                                // This skips to the next byte boundary: capacity 13 means 5 bits
                                // of the byte are used, so 3 are skipped. Capacity 16 skips none.
                                SkipBits(8 - inputBufferCapacity & 7);
                            }
                        }
                    }
                }
                if(moreRows)
                    continue;
                break;
            }
            //  processing is finished
            bitmap.Position = 0;
        }
    }
}
