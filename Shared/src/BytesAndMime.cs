/*
 * Pairs a raw byte array with a MIME type string, which defaults to empty.
 */
namespace Shared
{
    public class BytesAndMime
    { 
        public byte[] Bytes { get; set; }
        public string Mime { get; set; } = string.Empty;
    }
}
