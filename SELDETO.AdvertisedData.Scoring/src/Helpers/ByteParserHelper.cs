namespace SELDETO.AdvertisedData.Scoring.Helpers {
    internal class ByteParserHelper {
        internal static ushort GetU8(byte[] bytes, int startPosition) {
            return bytes[startPosition];
        }

        ///     The two bytes starting at the specified position (in little-endian order) as an unsigned integer.
        internal static ushort GetU16(byte[] bytes, int startPosition) {
            if (startPosition + 1 >= bytes.Length) {
                return 0;
            }

            return (ushort) (bytes[startPosition] | (bytes[startPosition + 1] << 8));
        }

        ///     The four bytes starting at the specified position (in little-endian order) as an unsigned integer.
        internal static uint GetU32(byte[] bytes, int startPosition) {
            if (bytes.Length < startPosition + 4) {
                return 0;
            }

            return bytes[startPosition] |
                   ((uint) bytes[startPosition + 1] << 8) |
                   ((uint) bytes[startPosition + 2] << 16) |
                   ((uint) bytes[startPosition + 3] << 24);
        }
    }
}
