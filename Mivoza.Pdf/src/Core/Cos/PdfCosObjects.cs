using System.Collections.Generic;
using System.IO;
using System.Text;
using Mivoza.Pdf.Pcl;

namespace Mivoza.Pdf.Core.Cos
{
    public enum PdfCosObjectType
    {
        Null,
        Boolean,
        Number,
        String,
        Name,
        Array,
        Dictionary,
        Stream
    }

    /// <summary>
    /// A PDF object. Dictionary containers and streams are written as indirect objects; while a
    /// document is saved, ObjectNumber holds their number and every reference to them is "n 0 R".
    /// </summary>
    public abstract class PdfCosObject
    {
        internal int ObjectNumber;

        public abstract PdfCosObjectType Type { get; }

        internal abstract void Write(Stream stream);

        internal void WriteValue(Stream stream)
        {
            if (ObjectNumber > 0)
            {
                PdfRawWriter.WriteIntegers(stream, ObjectNumber, 0);
                PdfRawWriter.WriteText(stream, "R ");
            }
            else
            {
                Write(stream);
            }
        }
    }

    /// <summary>
    /// A name; its value keeps the leading slash, as the registry in PdfNames does.
    /// </summary>
    public class PdfCosName : PdfCosObject
    {
        public PdfCosName(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override PdfCosObjectType Type => PdfCosObjectType.Name;

        public override bool Equals(object obj) => obj is PdfCosName name && name.Value == Value;

        public override int GetHashCode() => Value.GetHashCode();

        internal override void Write(Stream stream) => PdfRawWriter.WriteText(stream, PdfUtils.EscapeName(Value, true) + " ");
    }

    public class PdfCosNumber : PdfCosObject
    {
        public PdfCosNumber(double value)
        {
            Value = value;
        }

        public double Value { get; set; }

        public override PdfCosObjectType Type => PdfCosObjectType.Number;

        internal override void Write(Stream stream) => PdfRawWriter.WriteNumbers(stream, Value);
    }

    public class PdfCosBoolean : PdfCosObject
    {
        public PdfCosBoolean(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }

        public override PdfCosObjectType Type => PdfCosObjectType.Boolean;

        internal override void Write(Stream stream) => PdfRawWriter.WriteText(stream, Value ? "true " : "false ");
    }

    /// <summary>
    /// Written as a hex string: byte per char, or UTF-16BE with its byte order mark when a char is
    /// above 255.
    /// </summary>
    public class PdfCosString : PdfCosObject
    {
        public PdfCosString(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override PdfCosObjectType Type => PdfCosObjectType.String;

        internal override void Write(Stream stream)
        {
            bool wide = false;
            foreach (char c in Value)
            {
                wide |= c > 255;
            }
            StringBuilder text = new StringBuilder(wide ? "<FEFF" : "<");
            foreach (char c in Value)
            {
                text.Append(((int)c).ToString(wide ? "X4" : "X2"));
            }
            PdfRawWriter.WriteText(stream, text.Append("> ").ToString());
        }
    }

    public class PdfCosNull : PdfCosObject
    {
        /// <summary>
        /// The one null object.
        /// </summary>
        public static readonly PdfCosNull Instance = new PdfCosNull();

        private PdfCosNull()
        {
        }

        public override PdfCosObjectType Type => PdfCosObjectType.Null;

        internal override void Write(Stream stream) => PdfRawWriter.WriteText(stream, "null ");
    }

    public class PdfCosArray : PdfCosObject
    {
        private readonly List<PdfCosObject> items = new List<PdfCosObject>();

        public override PdfCosObjectType Type => PdfCosObjectType.Array;

        public int Length => items.Count;

        public PdfCosObject this[int index]
        {
            get => items[index];
            set => items[index] = value;
        }

        public void Add(PdfCosObject item) => items.Add(item);

        public void Insert(int index, PdfCosObject item) => items.Insert(index, item);

        public void RemoveAt(int index) => items.RemoveAt(index);

        public void Clear() => items.Clear();

        internal override void Write(Stream stream)
        {
            PdfRawWriter.WriteText(stream, "[");
            foreach (PdfCosObject item in items)
            {
                item.WriteValue(stream);
            }
            PdfRawWriter.WriteText(stream, "] ");
        }
    }

    public class PdfCosDictionary : PdfCosObject
    {
        private readonly Dictionary<PdfCosName, PdfCosObject> items = new Dictionary<PdfCosName, PdfCosObject>();

        public override PdfCosObjectType Type => PdfCosObjectType.Dictionary;

        /// <summary>
        /// A missing key reads as null.
        /// </summary>
        public PdfCosObject this[PdfCosName key]
        {
            get
            {
                items.TryGetValue(key, out PdfCosObject value);
                return value;
            }
            set => items[key] = value;
        }

        /// <summary>
        /// The entries in the order they were added.
        /// </summary>
        internal Dictionary<PdfCosName, PdfCosObject> Entries => items;

        /// <summary>
        /// The integer under key (written with its slash, as "/K"), or defaultValue when the entry
        /// is missing or not a number.
        /// </summary>
        internal int GetInteger(string key, int defaultValue)
        {
            PdfCosNumber number = this[PdfNames.GetMatchingName(key)] as PdfCosNumber;
            return number == null ? defaultValue : (int)number.Value;
        }

        /// <summary>
        /// The boolean under key, or defaultValue when the entry is missing or not a boolean.
        /// </summary>
        internal bool GetBoolean(string key, bool defaultValue)
        {
            PdfCosBoolean flag = this[PdfNames.GetMatchingName(key)] as PdfCosBoolean;
            return flag == null ? defaultValue : flag.Value;
        }

        internal override void Write(Stream stream)
        {
            PdfRawWriter.WriteText(stream, "<<");
            foreach (KeyValuePair<PdfCosName, PdfCosObject> item in items)
            {
                item.Key.Write(stream);
                item.Value.WriteValue(stream);
            }
            PdfRawWriter.WriteText(stream, ">> ");
        }
    }

    /// <summary>
    /// A dictionary that stands as its own indirect object in the file (catalog, pages, fonts,
    /// annotations, named destinations).
    /// </summary>
    public class PdfCosDictionaryContainer : PdfCosDictionary
    {
    }

    /// <summary>
    /// A stream: its dictionary and its data, already encoded by the filters that /Filter names.
    /// </summary>
    public class PdfCosStream : PdfCosDictionary
    {
        public override PdfCosObjectType Type => PdfCosObjectType.Stream;

        internal Stream InternalStream { get; set; } = new MemoryStream();

        internal override void Write(Stream stream)
        {
            this[PdfNames.Length] = new PdfCosNumber(InternalStream.Length);
            base.Write(stream);
            PdfRawWriter.WriteText(stream, "\nstream\r\n");
            InternalStream.Position = 0;
            InternalStream.CopyTo(stream);
            PdfRawWriter.WriteText(stream, "\r\nendstream");
        }
    }
}
