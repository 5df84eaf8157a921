namespace Mivoza.Pdf.Pcl
{
	using System;
	using System.Collections.Generic;
	using System.Text;

	internal class PdfUtils
	{
		private PdfUtils()
		{
		}

		/// <summary>
		/// Right-to-left pattern search from startIndex. Returns the first match offset, or -1. An
		/// empty pattern matches at startIndex at once.
		/// </summary>
		internal static int IndexOf(byte[] data, int startIndex, byte[] pattern)
		{
			int num = 0;
			// Bad-character table. Each pattern byte maps to its distance from the pattern's last
			// byte, and a later duplicate overwrites an earlier one. Bytes absent from the pattern
			// stay 0.
			byte[] array = new byte[256];
			for (num = 0; num < pattern.Length; num++)
			{
				array[(int)pattern[num]] = (byte)(pattern.Length - num - 1);
			}
			num = startIndex;
			while (num <= data.Length - pattern.Length)
			{
				int i = pattern.Length - 1;
				while (i >= 0 && pattern[i] == data[num + i])
				{
					i--;
				}
				if (i < 0)
				{
					return num;
				}
				// The shift lines up the mismatched data byte with its rightmost copy in the
				// pattern, and is never less than 1. Example for pattern "abc" (a=2, b=1, c=0): a
				// mismatch at i=2 on data byte 'a' gives 2-3+1+2 = 2.
				num += Math.Max(array[(int)data[num + i]] - pattern.Length + 1 + i, 1);
			}
			return -1;
		}
		/// <summary>
		/// No bounds checks, so callers must keep both ranges inside their arrays. A length of 0
		/// returns true.
		/// </summary>
		internal static bool AreEqual(byte[] first, int firstOffset, byte[] second, int secondOffset, int length)
		{
			bool result = true;
			for (int i = 0; i < length; i++)
			{
				if (first[firstOffset + i] != second[secondOffset + i])
				{
					result = false;
					break;
				}
			}
			return result;
		}
		/// <summary>
		/// The six PDF white-space bytes: NUL, HT, LF, FF, CR and SP.
		/// </summary>
		internal static bool IsWhiteSpace(int c)
		{
			switch (c)
			{
			case 0:
			case 9:
			case 10:
			case 12:
			case 13:
			case 32:
				{
					return true;
				}
			}
			return false;
		}
		internal static bool IsDelimiter(int c)
		{
			return c == 40 || c == 41 || c == 60 || c == 62 || c == 91 || c == 93 || c == 123 || c == 125 || c == 47;
		}

		internal static string EscapeName(string name)
		{
			return EscapeName(name, false);
		}

		internal static string EscapeName(string name, bool hasSlash)
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(hasSlash ? "/" : "");
			// With hasSlash, the first character is replaced by "/" whatever it is.
			for (int i = hasSlash ? 1 : 0; i < name.Length; i++)
			{
				// Delimiters, white space, '#', '%' and non-ASCII characters become #XX. Example:
				// a space becomes "#20". The byte cast keeps only the low 8 bits.
				if (PdfUtils.IsDelimiter((int)name[i]) || PdfUtils.IsWhiteSpace((int)name[i]) || name[i] > '\u007f' || name[i] == '#' || name[i] == '%')
				{
					stringBuilder.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "#{0:X2}", new object[]
					{
						(byte)name[i]
					});
				}
				else
				{
					stringBuilder.Append(name[i]);
				}
			}
			return stringBuilder.ToString();
		}
		internal static string UnescapeName(string name)
		{
			if (name == null)
			{
				return "";
			}
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				if (name[i] == '#')
				{
					// Each '#' must be followed by two hex digits, or Substring or Parse throws.
					// Example: "A#20B" becomes "A B".
					string value = name.Substring(i + 1, 2);
					int value2 = int.Parse(value, System.Globalization.NumberStyles.HexNumber);
					stringBuilder.Append((char)value2);
					i += 2;
				}
				else
				{
					stringBuilder.Append(name[i]);
				}
			}
			return stringBuilder.ToString();
		}

		internal static void Fill(byte[] buffer, byte value)
		{
			int num = 32;
			int num2 = 0;
			int num3 = Math.Min(num, buffer.Length);
			while (num2 < num3)
			{
				buffer[num2++] = value;
			}
			num3 = buffer.Length;
			while (num2 < num3)
			{
				// The first num bytes are already filled, because num2 equals num after each pass,
				// so each pass doubles the filled prefix. Example for length 100: write 32 bytes,
				// copy 32 to offset 32, then copy 36 to offset 64.
				System.Buffer.BlockCopy(buffer, 0, buffer, num2, Math.Min(num, num3 - num2));
				num2 += num;
				num *= 2;
			}
		}

		internal static byte[] GetRandomBytes(int length)
		{
			byte[] array = new byte[length];
			// The summed seed is cast to int, keeping only its low 32 bits.
			System.Random random = new System.Random((int)(System.GC.GetTotalMemory(false) + System.DateTime.Now.Ticks + (long)System.Environment.TickCount));
			random.NextBytes(array);
			return array;
		}
	}
}
namespace Mivoza.Pdf.Core.Xml
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml;

	internal class XmlDocument
	{
		private XmlNode root;

		private Dictionary<string, Dictionary<string, string>> css;

		private bool inStyle;

		private XmlNameCache nameCache;

		internal XmlDocument()
		{
		}

		internal XmlNode Root
		{
			get
			{
				return this.root;
			}
			set
			{
				this.root = value;
			}
		}
		internal Dictionary<string, Dictionary<string, string>> Css
		{
			get
			{
				return this.css;
			}
			set
			{
				this.css = value;
			}
		}
		internal void Save(Stream stream)
		{
			Mivoza.Pdf.Pcl.TextFileStack.BuildNode(stream, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Encoding = new System.Text.UTF8Encoding(false);
			xmlWriterSettings.OmitXmlDeclaration = true;
			XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings);
			this.root.Save(xmlWriter);
			// The flush makes buffered output reach the stream before returning.
			xmlWriter.Flush();
		}
		internal void Load(Stream stream)
		{
			this.nameCache = new XmlNameCache();
			Stack<XmlNode> stack = new Stack<XmlNode>();
			XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Ignore
			});
			this.LoadRootNode(xmlReader);
			stack.Push(this.root);
			XmlNode xmlNode = null;
			while (xmlReader.Read())
			{
				xmlNode = stack.Peek();
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
				{
					XmlName name = this.nameCache.GetName(xmlReader.Name);
					// A non-empty style element is neither added to the tree nor pushed, so its
					// end tag must not pop the stack. An empty <style/> is kept as an ordinary
					// node.
					if (name.Value == "style" && !xmlReader.IsEmptyElement)
					{
						this.inStyle = true;
					}
					else
					{
						XmlNode xmlNode2 = new XmlNode(name);
						xmlNode2.Document = this;
						xmlNode2.ParentNode = xmlNode;
						xmlNode2.ChildNodes = new List<XmlNode>();
						if (xmlReader.HasAttributes)
						{
							this.LoadNodeAttributes(xmlReader, xmlNode2);
						}
						xmlNode2.UpdateNamespace();
						xmlNode.ChildNodes.Add(xmlNode2);
						if (!xmlReader.IsEmptyElement)
						{
							stack.Push(xmlNode2);
						}
					}
				}
				else
				{
					if (xmlReader.NodeType == System.Xml.XmlNodeType.Text)
					{
						XmlNode xmlNode3 = new XmlNode(this.nameCache.GetName("text"));
						xmlNode3.Type = XmlNodeType.Text;
						xmlNode3.Document = this;
						xmlNode3.ParentNode = xmlNode;
						xmlNode3.Content = xmlReader.Value.Trim();
						xmlNode.ChildNodes.Add(xmlNode3);
					}
					else
					{
						if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
						{
							if (xmlReader.Name == "style")
							{
								this.inStyle = false;
							}
							else
							{
								stack.Pop();
								// The root's end tag empties the stack, and reading stops there.
								if (stack.Count == 0)
								{
									break;
								}
							}
						}
						else
						{
							// Only CDATA inside a style element is read as rules. Plain text there
							// becomes a text child of the enclosing node.
							if (xmlReader.NodeType == System.Xml.XmlNodeType.CDATA && this.inStyle)
							{
								if (this.css == null)
								{
									this.css = new Dictionary<string, Dictionary<string, string>>();
								}
								string value = xmlReader.Value;
								string[] array = value.Split(new char[]
								{
									'{',
									'}'
								});
								// The split on braces yields selector, body, selector, body and so
								// on. Example: "p{color:red;margin:0}" gives selector "p" with
								// color=red and margin=0. A repeated selector replaces the earlier
								// one.
								for (int i = 0; i < array.Length - 1; i += 2)
								{
									Dictionary<string, string> dictionary = new Dictionary<string, string>();
									string[] collection = array[i + 1].Split(new char[]
									{
										';'
									});
									string text = "";
									int j = 0;
									while (j < collection.Length)
									{
										string text2 = collection[j];
										string[] array2 = text2.Split(new char[]
										{
											':'
										});
										text = array2[0].Trim();
										if (text != "")
										{
											// Every non-empty declaration must contain ':', or
											// indexing [1] throws. Text after a second ':' is
											// dropped.
											dictionary[text] = array2[1].Trim();
										}
										j++;
									}
									this.css[array[i].Trim()] = dictionary;
								}
							}
						}
					}
				}
			}
			this.nameCache.Clear();
			this.nameCache = null;
		}
		private void LoadRootNode(XmlReader xmlReader)
		{
			System.Xml.XmlNodeType xmlNodeType = System.Xml.XmlNodeType.None;
			try
			{
				xmlNodeType = xmlReader.MoveToContent();
			}
			finally
			{
				// Advances until the reader is on the first element, which becomes the root. Its
				// attributes are loaded before UpdateNamespace because that method searches them.
				while (xmlNodeType != System.Xml.XmlNodeType.Element && xmlReader.Read())
				{
					xmlNodeType = xmlReader.NodeType;
				}
				XmlName name = this.nameCache.GetName(xmlReader.Name);
				this.root = new XmlNode(name);
				this.root.ChildNodes = new List<XmlNode>();
				if (xmlReader.HasAttributes)
				{
					this.LoadNodeAttributes(xmlReader, this.root);
				}
			}
			this.root.UpdateNamespace();
			this.root.Document = this;
		}

		private void LoadNodeAttributes(XmlReader xmlReader, XmlNode node)
		{
			node.Attributes = new Dictionary<XmlName, string>();
			while (xmlReader.MoveToNextAttribute())
			{
				XmlName key = this.nameCache.GetName(xmlReader.Name);
				node.Attributes[key] = xmlReader.Value;
			}
			// Moving back to the element is needed before IsEmptyElement is checked. On an
			// attribute it reports false.
			xmlReader.MoveToElement();
		}
	}
	internal class XmlName
	{
		private string value;

		internal XmlName(string value)
		{
			this.Value = value;
		}
		internal string Value
		{
			get
			{
				return this.value;
			}
			set
			{
				// Names are never null or empty. Equality and hashing use the full prefixed
				// string, case-sensitively.
				if (string.IsNullOrEmpty(value))
				{
					throw new System.ArgumentNullException("Value");
				}
				this.value = value;
			}
		}
		internal string Prefix
		{
			get
			{
				string result = "";
				// Prefix and LocalName split at the first colon.
				int num = this.value.IndexOf(":");
				if (num != -1)
				{
					result = this.value.Substring(0, num);
				}
				return result;
			}
		}
		internal string LocalName
		{
			get
			{
				string result = this.value;
				int num = this.value.IndexOf(":");
				if (num != -1)
				{
					result = this.value.Substring(num + 1);
				}
				return result;
			}
		}
		public override int GetHashCode()
		{
			return this.value.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			bool result = false;
			XmlName xmlName = obj as XmlName;
			if (xmlName != null)
			{
				result = this.value.Equals(xmlName.Value);
			}
			return result;
		}

		public override string ToString()
		{
			return this.value;
		}
	}
	internal class XmlNameCache
	{
		private Dictionary<string, XmlName> cache;

		internal XmlNameCache()
		{
			this.cache = new Dictionary<string, XmlName>();
		}

		internal XmlName GetName(string name)
		{
			XmlName xmlName = null;
			if (this.cache.ContainsKey(name))
			{
				xmlName = this.cache[name];
			}
			else
			{
				xmlName = new XmlName(name);
				this.cache[name] = xmlName;
			}
			return xmlName;
		}
		internal void Clear()
		{
			this.cache.Clear();
		}
	}
	internal class XmlNode
	{
		private XmlDocument document;

		private XmlName name;

		private XmlNodeType type;

		private string content;

		private XmlName xmlNamespace;

		private Dictionary<XmlName, string> attributes;

		private Dictionary<string, string> style;

		private XmlNode parentNode;

		private List<XmlNode> childNodes;

		internal XmlNode(XmlName name)
		{
			this.Name = name;
			this.childNodes = new List<XmlNode>();
			this.type = XmlNodeType.Element;
		}
		internal XmlDocument Document
		{
			get
			{
				return this.document;
			}
			set
			{
				this.document = value;
			}
		}
		internal XmlName Name
		{
			get
			{
				return this.name;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("Name");
				}
				this.name = value;
			}
		}
		internal XmlNodeType Type
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}
		/// <summary>
		/// For an element, the content lives in its first text child. The getter returns "" when
		/// there is none, and the setter creates one.
		/// </summary>
		internal string Content
		{
			get
			{
				if (this.type == XmlNodeType.Text)
				{
					return this.content;
				}
				string result = "";
				for (int i = 0; i < this.childNodes.Count; i++)
				{
					if (this.childNodes[i].Type == XmlNodeType.Text)
					{
						result = this.childNodes[i].Content;
						break;
					}
				}
				return result;
			}
			set
			{
				if (this.type == XmlNodeType.Text)
				{
					this.content = value;
					return;
				}
				XmlNode xmlNode = null;
				for (int i = 0; i < this.childNodes.Count; i++)
				{
					if (this.childNodes[i].Type == XmlNodeType.Text)
					{
						xmlNode = this.childNodes[i];
						break;
					}
				}
				if (xmlNode == null)
				{
					xmlNode = new XmlNode(new XmlName("text"));
					xmlNode.Type = XmlNodeType.Text;
					xmlNode.Document = this.document;
					this.childNodes.Add(xmlNode);
				}
				xmlNode.Content = value;
			}
		}
		internal XmlName XmlNamespace
		{
			get
			{
				return this.xmlNamespace;
			}
			set
			{
				this.xmlNamespace = value;
			}
		}
		internal Dictionary<XmlName, string> Attributes
		{
			get
			{
				if (this.attributes == null)
				{
					this.attributes = new Dictionary<XmlName, string>();
				}
				return this.attributes;
			}
			set
			{
				this.attributes = value;
			}
		}
		internal Dictionary<string, string> Style
		{
			get
			{
				// Parsed once from the style attribute and cached, so later attribute edits are
				// not seen. Stays null without that attribute.
				if (this.style == null && this.attributes != null)
				{
					string text = null;
					if (this.attributes.TryGetValue(new XmlName("style"), out text))
					{
						this.style = new Dictionary<string, string>();
						string[] array = text.Split(new char[]
						{
							';'
						});
						string text2 = "";
						for (int i = 0; i < array.Length; i++)
						{
							string text3 = array[i];
							string[] array2 = text3.Split(new char[]
							{
								':'
							});
							text2 = array2[0].Trim();
							if (text2 != "")
							{
								this.style[text2] = array2[1].Trim();
							}
						}
					}
				}
				return this.style;
			}
		}
		internal XmlNode ParentNode
		{
			get
			{
				return this.parentNode;
			}
			set
			{
				this.parentNode = value;
			}
		}
		internal List<XmlNode> ChildNodes
		{
			get
			{
				return this.childNodes;
			}
			set
			{
				this.childNodes = value;
			}
		}
		/// <summary>
		/// Records only an xmlns:prefix declaration on this node itself. Save searches ancestors
		/// for any other declaration.
		/// </summary>
		internal void UpdateNamespace()
		{
			string prefix = this.name.Prefix;
			if (this.attributes != null)
			{
				foreach (System.Collections.Generic.KeyValuePair<XmlName, string> current in this.attributes)
				{
					if (current.Key.Prefix == "xmlns" && current.Key.LocalName == prefix)
					{
						this.xmlNamespace = current.Key;
						break;
					}
				}
			}
		}
		internal XmlNode SelectSingleNode(params string[] nodePath)
		{
			List<XmlNode> list = this.SelectNodes(nodePath);
			if (list.Count <= 0)
			{
				return null;
			}
			return list[0];
		}

		internal XmlNode SelectSingleNode(string path, string attributeName, string attributeValue)
		{
			XmlNode result = null;
			string[] nodePath = path.Split(new char[]
			{
				'/'
			});
			List<XmlNode> list = this.SelectNodes(nodePath);
			if (attributeName == null)
			{
				result = ((list.Count > 0) ? list[0] : null);
			}
			else
			{
				XmlName key = new XmlName(attributeName);
				for (int i = 0; i < list.Count; i++)
				{
					if (list[i].Attributes != null && list[i].Attributes.ContainsKey(key))
					{
						// A null attributeValue accepts any value of the attribute.
						if (attributeValue == null || list[i].Attributes[key] == attributeValue)
						{
							result = list[i];
							break;
						}
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Steps match full qualified names. The result is empty if any step matches nothing or the
		/// path is empty.
		/// </summary>
		internal List<XmlNode> SelectNodes(params string[] nodePath)
		{
			List<XmlNode> list = new List<XmlNode>();
			list.Add(this);
			List<XmlNode> list2 = new List<XmlNode>();
			for (int i = 0; i < nodePath.Length; i++)
			{
				for (int j = 0; j < list.Count; j++)
				{
					for (int k = 0; k < list[j].ChildNodes.Count; k++)
					{
						if (list[j].ChildNodes[k].Name.Value == nodePath[i])
						{
							list2.Add(list[j].ChildNodes[k]);
						}
					}
				}
				if (list2.Count == 0)
				{
					break;
				}
				if (i != nodePath.Length - 1)
				{
					list = list2;
					list2 = new List<XmlNode>();
				}
			}
			return list2;
		}
		internal virtual void Save(XmlWriter xtw)
		{
			if (this.type == XmlNodeType.Element)
			{
				int num = this.name.Value.IndexOf(':');
				if (num != -1)
				{
					string prefix = this.name.Prefix;
					string localName = this.name.LocalName;
					if (this.xmlNamespace != null)
					{
						string namespaceName = this.attributes[this.xmlNamespace];
						xtw.WriteStartElement(prefix, localName, namespaceName);
					}
					else
					{
						// Uses the nearest ancestor's xmlns:prefix, or "" when none is found.
						string text = "";
						XmlName key = new XmlName("xmlns:" + prefix);
						for (XmlNode xmlNode = this.parentNode; xmlNode != null; xmlNode = xmlNode.parentNode)
						{
							if (xmlNode.Attributes != null && xmlNode.Attributes.ContainsKey(key))
							{
								text = xmlNode.Attributes[key];
								break;
							}
						}
						xtw.WriteStartElement(prefix, localName, text);
					}
				}
				else
				{
					// Started in the default namespace that the node's own xmlns declares, if any, so
					// that writing that attribute below redefines nothing.
					string text2 = null;
					if (this.attributes != null)
					{
						this.attributes.TryGetValue(new XmlName("xmlns"), out text2);
					}
					xtw.WriteStartElement(this.name.Value, text2);
				}
				if (this.attributes != null)
				{
					foreach (System.Collections.Generic.KeyValuePair<XmlName, string> current in this.attributes)
					{
						// The own namespace declaration is skipped because WriteStartElement
						// already emits it.
						if (this.xmlNamespace == null || current.Key != this.xmlNamespace)
						{
							num = current.Key.Value.IndexOf(':');
							if (num != -1)
							{
								string prefix2 = current.Key.Value.Substring(0, num);
								string localName2 = current.Key.Value.Substring(num + 1);
								xtw.WriteAttributeString(prefix2, localName2, null, current.Value);
							}
							else
							{
								xtw.WriteAttributeString(current.Key.Value, current.Value);
							}
						}
					}
				}
			}
			if (!string.IsNullOrEmpty(this.content))
			{
				xtw.WriteString(this.content);
			}
			for (int i = 0; i < this.childNodes.Count; i++)
			{
				this.childNodes[i].Save(xtw);
			}
			if (this.type == XmlNodeType.Element)
			{
				xtw.WriteEndElement();
			}
		}

		public override string ToString()
		{
			if (this.type == XmlNodeType.Element)
			{
				return this.name.Value;
			}
			return this.content;
		}
	}
	internal class XmlRawNode : XmlNode
	{
		/// <summary>
		/// Being an element, the content goes into a text child. Save writes it unescaped, with no
		/// tag and no children.
		/// </summary>
		internal XmlRawNode(string content) : base(new XmlName("raw"))
		{
			this.Content = content;
		}

		internal override void Save(XmlWriter xtw)
		{
			xtw.WriteRaw(base.Content);
		}
	}
}
namespace Mivoza.Pdf.Destinations
{
	using System;
	using Mivoza.Pdf;
	using Mivoza.Pdf.Core.Cos;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;

	public abstract class PdfDestination
	{
		private PdfCosArray cosArray;

		protected PdfDestinationType type;

		/// <summary>
		/// Default is an /XYZ array: page slot, then left 0, top 792 and zoom 1.
		/// </summary>
		public PdfDestination()
		{
			this.cosArray = new PdfCosArray();
			this.cosArray.Add(Pdf.Core.Cos.PdfCosNull.JoinDirectory);
			this.cosArray.Add(Pdf.Core.PdfNames.XYZ);
			this.cosArray.Add(new Pdf.Core.Cos.PdfCosNumber(0.0));
			this.cosArray.Add(new Pdf.Core.Cos.PdfCosNumber(792.0));
			this.cosArray.Add(new Pdf.Core.Cos.PdfCosNumber(1.0));
		}

		internal PdfCosArray CosArray
		{
			get
			{
				return this.cosArray;
			}
			set
			{
				this.cosArray = value;
			}
		}
		public PdfDestinationType Type
		{
			get
			{
				return this.type;
			}
		}
	}
}
namespace Mivoza.Pdf.Destinations
{
	using System;
	using System.Xml;
	using Mivoza.Pdf;
	using Mivoza.Pdf.Core;
	using Mivoza.Pdf.Core.Cos;

	public class PdfNamedDestination : PdfDestination
	{
		private PdfCosDictionary cosDictionary;

		private PdfCosObject cosName;

		private PdfDestination destination;

		public PdfNamedDestination()
		{
			// A named destination refers by name, not by an explicit array.
			this.CosArray = null;
			// The default name is the current tick count, so two created in the same tick share a
			// name.
			this.cosName = new Pdf.Core.Cos.PdfCosString(System.DateTime.Now.Ticks.ToString());
			this.cosDictionary = new PdfCosDictionaryContainer();
			this.type = PdfDestinationType.NamedDestination;
		}

		public PdfNamedDestination(string name)
		{
			if (name == null || name.Trim() == "")
			{
				throw new System.ArgumentNullException("name");
			}
			this.CosArray = null;
			this.cosName = new Pdf.Core.Cos.PdfCosString(name);
			this.cosDictionary = new PdfCosDictionaryContainer();
			this.type = PdfDestinationType.NamedDestination;
		}

		/// <summary>
		/// CosName is not set here. The collection assigns it from the key.
		/// </summary>
		internal PdfNamedDestination(PdfCosDictionary dictionary)
		{
			this.CosArray = null;
			this.cosDictionary = dictionary;
			PdfCosArray pdfCosArray = dictionary[PdfNames.D] as PdfCosArray;
			if (pdfCosArray != null)
			{
				// A number in the first slot means a page-number destination. Anything else is
				// treated as a direct page reference.
				if (pdfCosArray[0] is PdfCosNumber)
				{
					this.destination = new PdfPageNumberDestination(pdfCosArray);
				}
				else
				{
					this.destination = new PdfPageDirectDestination(pdfCosArray);
				}
			}
			this.type = PdfDestinationType.NamedDestination;
		}
		internal PdfCosDictionary CosDictionary
		{
			get
			{
				return this.cosDictionary;
			}
		}
		internal PdfCosObject CosName
		{
			get
			{
				return this.cosName;
			}
			set
			{
				this.cosName = value;
			}
		}
		public string Name
		{
			get
			{
				string result = "";
				switch (this.cosName.Type)
				{
				case PdfCosObjectType.String:
					result = ((PdfCosString)this.cosName).Value;
					break;
				case PdfCosObjectType.Name:
					result = ((PdfCosName)this.cosName).Value;
					break;
				}
				return result;
			}
			// When cosName is neither a string nor a name, the setter changes nothing and the
			// getter returns "".
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					throw new System.ArgumentNullException("Name");
				}
				switch (this.cosName.Type)
				{
				case PdfCosObjectType.String:
					((PdfCosString)this.cosName).Value = value;
					break;
				case PdfCosObjectType.Name:
					((PdfCosName)this.cosName).Value = value;
					break;
				}
			}
		}
		public PdfDestination Destination
		{
			get
			{
				return this.destination;
			}
			set
			{
				if (value == null)
				{
					throw new System.ArgumentNullException("Destination");
				}
				this.destination = value;
				// Writes the array into /D so the dictionary stays in step with the property.
				this.cosDictionary[PdfNames.D] = this.destination.CosArray;
			}
		}
	}
}
namespace Mivoza.Pdf.Destinations
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using Mivoza.Pdf.Core;
	using Mivoza.Pdf.Core.Cos;
	using System.Xml;

	public class PdfNamedDestinationCollection : Collection<PdfNamedDestination>
	{
		private Dictionary<string, PdfNamedDestination> nameLookup;

		private PdfCosArray namesArray;

		internal PdfNamedDestinationCollection(PdfCosDictionary catalog, bool buildLookup)
		{
			// A catalog-level /Dests dictionary takes precedence over the /Names /Dests tree. Its
			// name keys are stored as strings in the flattened key/value array.
			PdfCosDictionary pdfCosDictionary = catalog[PdfNames.Dests] as PdfCosDictionary;
			if (pdfCosDictionary != null)
			{
				this.namesArray = new PdfCosArray();
				foreach (KeyValuePair<PdfCosName, PdfCosObject> current in pdfCosDictionary.DisableDrive)
				{
					this.namesArray.Add(new PdfCosString(current.Key.Value));
					this.namesArray.Add(current.Value);
				}
			}
			else
			{
				PdfCosDictionary pdfCosDictionary2 = catalog[PdfNames.Names] as PdfCosDictionary;
				if (pdfCosDictionary2 != null)
				{
					pdfCosDictionary = (pdfCosDictionary2[PdfNames.Dests] as PdfCosDictionary);
					if (pdfCosDictionary != null)
					{
						this.namesArray = this.FlattenNameTree(pdfCosDictionary);
					}
				}
			}
			if (this.namesArray == null)
			{
				this.namesArray = new PdfCosArray();
			}
			int num = 0;
			for (int i = 0; i < this.namesArray.Length; i += 2)
			{
				PdfCosDictionary pdfCosDictionary3 = this.namesArray[i + 1] as PdfCosDictionary;
				if (pdfCosDictionary3 == null)
				{
					PdfCosArray pdfCosArray = this.namesArray[i + 1] as PdfCosArray;
					if (pdfCosArray != null)
					{
						// A bare destination array is wrapped in a new dictionary under /D so
						// every item has one. The wrapper takes the array's place in namesArray,
						// so a destination set on the item is kept there.
						pdfCosDictionary3 = new PdfCosDictionary();
						pdfCosDictionary3[PdfNames.D] = pdfCosArray;
						this.namesArray[i + 1] = pdfCosDictionary3;
					}
				}
				if (pdfCosDictionary3 != null)
				{
					PdfNamedDestination pdfNamedDestination = new PdfNamedDestination(pdfCosDictionary3);
					pdfNamedDestination.CosName = (this.namesArray[i] as PdfCosString);
					// Calls base.InsertItem so the override does not insert into namesArray pairs
					// it already holds.
					base.InsertItem(num, pdfNamedDestination);
					num++;
				}
			}
			if (buildLookup)
			{
				// Built here, emptied by each change to the items and built again by the indexer.
				// With duplicate names the lookup keeps the last entry, while the linear scan in the
				// indexer finds the first.
				this.nameLookup = new Dictionary<string, PdfNamedDestination>();
				for (int j = 0; j < base.Count; j++)
				{
					this.nameLookup[base[j].Name] = base[j];
				}
			}
		}

		internal PdfCosArray NamesArray
		{
			get
			{
				return this.namesArray;
			}
		}
		private PdfCosArray FlattenNameTree(PdfCosDictionary treeRoot)
		{
			PdfCosArray pdfCosArray = new PdfCosArray();
			this.CollectNames(pdfCosArray, treeRoot);
			return pdfCosArray;
		}

		/// <summary>
		/// Depth-first: a node's own /Names pairs come before its /Kids, so tree order is kept. An
		/// odd trailing key is dropped, so a length of 5 gives 2 pairs.
		/// </summary>
		private void CollectNames(PdfCosArray names, PdfCosDictionary node)
		{
			PdfCosArray pdfCosArray = node[PdfNames.Names] as PdfCosArray;
			if (pdfCosArray != null)
			{
				int num = pdfCosArray.Length / 2;
				for (int i = 0; i < num; i++)
				{
					PdfCosString pdfCosString = pdfCosArray[2 * i] as PdfCosString;
					PdfCosObject pdfCosObject = pdfCosArray[2 * i + 1] as PdfCosDictionary;
					if (pdfCosObject == null)
					{
						pdfCosObject = (pdfCosArray[2 * i + 1] as PdfCosArray);
					}
					if (pdfCosString != null && pdfCosObject != null)
					{
						names.Add(pdfCosString);
						names.Add(pdfCosObject);
					}
				}
			}
			PdfCosArray pdfCosArray2 = node[PdfNames.Kids] as PdfCosArray;
			if (pdfCosArray2 != null)
			{
				for (int j = 0; j < pdfCosArray2.Length; j++)
				{
					PdfCosDictionary child = pdfCosArray2[j] as PdfCosDictionary;
					this.CollectNames(names, child);
				}
			}
		}
		/// <summary>
		/// Keeps namesArray at two entries per item: item i sits at 2i (key) and 2i+1 (dictionary).
		/// An item already in the collection is ignored without error.
		/// </summary>
		protected override void InsertItem(int index, PdfNamedDestination newItem)
		{
			if (base.IndexOf(newItem) == -1)
			{
				base.InsertItem(index, newItem);
				if (string.IsNullOrEmpty(newItem.Name))
				{
					// The generated key goes only into namesArray. The item's own CosName is left
					// unchanged.
					this.namesArray.Insert(index * 2, new PdfCosString(System.DateTime.Now.Ticks.ToString() + base.Count.ToString()));
				}
				else
				{
					this.namesArray.Insert(index * 2, newItem.CosName);
				}
				this.namesArray.Insert(index * 2 + 1, newItem.CosDictionary);
				this.nameLookup?.Clear();
			}
		}

		protected override void SetItem(int index, PdfNamedDestination newItem)
		{
			base.SetItem(index, newItem);
			this.namesArray[index * 2] = newItem.CosName;
			this.namesArray[index * 2 + 1] = newItem.CosDictionary;
			this.nameLookup?.Clear();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			// Removes the value at 2i+1 first so that index 2i still points at the key when it is
			// removed.
			this.namesArray.RemoveAt(index * 2 + 1);
			this.namesArray.RemoveAt(index * 2);
			this.nameLookup?.Clear();
		}

		protected override void ClearItems()
		{
			this.namesArray.Clear();
			base.ClearItems();
			this.nameLookup?.Clear();
		}
		internal void Sort()
		{
			bool flag = false;
			while (!flag)
			{
				flag = true;
				for (int i = 0; i < base.Count - 1; i++)
				{
					if (string.CompareOrdinal(base[i].Name, base[i + 1].Name) > 0)
					{
						PdfNamedDestination pdfNamedDestination = base[i];
						// Swapping through the indexer goes through SetItem, so namesArray is
						// reordered in step. Name trees need the keys' byte order, not a culture's.
						base[i] = base[i + 1];
						base[i + 1] = pdfNamedDestination;
						flag = false;
					}
				}
			}
		}
		public PdfNamedDestination this[string name]
		{
			get
			{
				PdfNamedDestination result = null;
				if (this.nameLookup != null)
				{
					if (this.nameLookup.Count == 0)
					{
						for (int j = 0; j < base.Count; j++)
						{
							this.nameLookup[base[j].Name] = base[j];
						}
					}
					// A null name throws here when the lookup exists. An unknown name returns
					// null.
					if (this.nameLookup.ContainsKey(name))
					{
						result = this.nameLookup[name];
					}
				}
				else
				{
					for (int i = 0; i < base.Count; i++)
					{
						if (base[i].Name == name)
						{
							result = base[i];
							break;
						}
					}
				}
				return result;
			}
		}
	}
}
