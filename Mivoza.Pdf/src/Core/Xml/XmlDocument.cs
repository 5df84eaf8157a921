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

		/// <summary>
		/// True from a non-empty style start tag until its end tag. CDATA is read as CSS only in
		/// this span.
		/// </summary>
		private bool inStyle;

		/// <summary>
		/// Exists only while Load runs. It lets every repeat of a name string share one XmlName
		/// instance. It is cleared and dropped when loading ends.
		/// </summary>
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
		/// <summary>
		/// The XML declaration is written straight to the stream with CRLF, and OmitXmlDeclaration
		/// stops the writer from adding a second one. UTF8Encoding(false) keeps a byte order mark
		/// from landing after that text. The writer is flushed, not disposed, so buffered output
		/// reaches the stream and the stream stays open.
		/// </summary>
		internal void Save(Stream stream)
		{
			Mivoza.Pdf.Pcl.PdfRawWriter.WriteText(stream, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
			XmlWriterSettings xmlWriterSettings = new XmlWriterSettings();
			xmlWriterSettings.Encoding = new System.Text.UTF8Encoding(false);
			xmlWriterSettings.OmitXmlDeclaration = true;
			XmlWriter xmlWriter = XmlWriter.Create(stream, xmlWriterSettings);
			this.root.Save(xmlWriter);
			xmlWriter.Flush();
		}
		/// <summary>
		/// Builds the tree using a stack whose top is the current parent. For example, in
		/// &lt;a&gt;&lt;style&gt;...&lt;/style&gt;&lt;b/&gt;&lt;/a&gt; the root a is pushed, the
		/// style element only toggles inStyle, and b is added to a without a push. Then &lt;/a&gt;
		/// pops a, which empties the stack and ends the loop. Comments, whitespace, processing
		/// instructions and CDATA outside style fall through every branch and are dropped.
		/// </summary>
		internal void Load(Stream stream)
		{
			this.nameCache = new XmlNameCache();
			Stack<XmlNode> stack = new Stack<XmlNode>();
			XmlReader xmlReader = XmlReader.Create(stream, new XmlReaderSettings
			{
				DtdProcessing = DtdProcessing.Ignore
			});
			// Leaves the reader on the root element, so the first Read below moves into its
			// content.
			this.LoadRootNode(xmlReader);
			stack.Push(this.root);
			XmlNode xmlNode = null;
			while (xmlReader.Read())
			{
				xmlNode = stack.Peek();
				if (xmlReader.NodeType == System.Xml.XmlNodeType.Element)
				{
					XmlName name = this.nameCache.GetName(xmlReader.Name);
					// An empty <style/> has no end tag to reset inStyle, so it becomes an ordinary
					// node instead.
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
						// Must follow LoadNodeAttributes, because the namespace is looked up among
						// the node's own attributes.
						xmlNode2.UpdateNamespace();
						xmlNode.ChildNodes.Add(xmlNode2);
						// Empty elements produce no EndElement. Pushing one would leave the stack
						// out of step with the end tags.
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
						// Trimming keeps surrounding whitespace out of the content that Save
						// writes back.
						xmlNode3.Content = xmlReader.Value.Trim();
						xmlNode.ChildNodes.Add(xmlNode3);
					}
					else
					{
						if (xmlReader.NodeType == System.Xml.XmlNodeType.EndElement)
						{
							// The style start tag never pushed a node, so its end tag must not pop
							// one.
							if (xmlReader.Name == "style")
							{
								this.inStyle = false;
							}
							else
							{
								stack.Pop();
								if (stack.Count == 0)
								{
									break;
								}
							}
						}
						else
						{
							if (xmlReader.NodeType == System.Xml.XmlNodeType.CDATA && this.inStyle)
							{
								if (this.css == null)
								{
									this.css = new Dictionary<string, Dictionary<string, string>>();
								}
								// Splitting on both braces makes selectors and bodies alternate.
								// For example, "p { color: red; } h1 {font-size:2em}" gives ["p ",
								// " color: red; ", " h1 ", "font-size:2em", ""]. Pairs start at i
								// = 0 and i = 2, and the "- 1" bound skips the trailing leftover.
								string[] array = xmlReader.Value.Split(new char[]
								{
									'{',
									'}'
								});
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
										string[] array2 = collection[j].Split(new char[]
										{
											':'
										});
										text = array2[0].Trim();
										// The empty piece after a final ';' trims to "" and is
										// skipped.
										if (text != "")
										{
											dictionary[text] = array2[1].Trim();
										}
										j++;
									}
									// If a selector text repeats, the later rule's dictionary
									// replaces the earlier one whole.
									this.css[array[i].Trim()] = dictionary;
								}
							}
						}
					}
				}
			}
			// Only the lookup table is released. Nodes keep referencing their XmlName instances.
			this.nameCache.Clear();
			this.nameCache = null;
		}
		/// <summary>
		/// Positions the reader on the first element and turns it into the root. MoveToContent
		/// skips the declaration, comments and whitespace. If it stops on non-element content, the
		/// Read loop advances until an element is reached. The root gets no ParentNode.
		/// </summary>
		private void LoadRootNode(XmlReader xmlReader)
		{
			System.Xml.XmlNodeType xmlNodeType = System.Xml.XmlNodeType.None;
			try
			{
				xmlNodeType = xmlReader.MoveToContent();
			}
			finally
			{
				while (xmlNodeType != System.Xml.XmlNodeType.Element && xmlReader.Read())
				{
					xmlNodeType = xmlReader.NodeType;
				}
				this.root = new XmlNode(this.nameCache.GetName(xmlReader.Name));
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
			// Replaces any dictionary the node already had.
			node.Attributes = new Dictionary<XmlName, string>();
			while (xmlReader.MoveToNextAttribute())
			{
				node.Attributes[this.nameCache.GetName(xmlReader.Name)] = xmlReader.Value;
			}
			// Returns the reader from the last attribute to the element. The caller's
			// IsEmptyElement check and the next Read depend on that position.
			xmlReader.MoveToElement();
		}
	}
	/// <summary>
	/// Equality and hashing use the full qualified string, ordinal and case-sensitive. A freshly
	/// built XmlName("style") therefore finds a key created by the cache. An empty or null value
	/// throws.
	/// </summary>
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
				if (string.IsNullOrEmpty(value))
				{
					throw new System.ArgumentNullException("Value");
				}
				this.value = value;
			}
		}
		/// <summary>
		/// "xmlns:svg" gives "xmlns", and a name without a colon gives "".
		/// </summary>
		internal string Prefix
		{
			get
			{
				string result = "";
				int num = this.value.IndexOf(":");
				if (num != -1)
				{
					result = this.value.Substring(0, num);
				}
				return result;
			}
		}
		/// <summary>
		/// "xmlns:svg" gives "svg", and "svg" is returned unchanged.
		/// </summary>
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

		/// <summary>
		/// Returns the stored instance for a name already seen, otherwise creates and stores one.
		/// </summary>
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
	/// <summary>
	/// A node is either an element with a name, attributes and children, or a text node carrying
	/// Content. Type defaults to Element.
	/// </summary>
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
		/// For an element, this reads or writes its first text child. The getter returns "" when
		/// there is no text child. The setter updates that child, or appends a new text node after
		/// the existing children. For example, with children [b, text "x"], setting "y" changes
		/// only that text node.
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
		/// <summary>
		/// Creates an empty dictionary on first read. Code in this class that must know whether
		/// attributes were ever loaded reads the field instead.
		/// </summary>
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
		/// <summary>
		/// Parsed once from the style attribute and cached, so later edits to that attribute are
		/// not seen. It stays null when there is no style attribute. For example, "color: red;
		/// font-size: 2pt" gives {color: red, font-size: 2pt}.
		/// </summary>
		internal Dictionary<string, string> Style
		{
			get
			{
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
							string[] array2 = array[i].Split(new char[]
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
		/// For "svg:rect" carrying xmlns:svg, this stores that attribute's key, and Save reads the
		/// namespace URI through it. An unprefixed name never matches, because a plain "xmlns" key
		/// has prefix "". Save looks up those names and ancestor declarations separately.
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
		/// <summary>
		/// Returns the first match in the order SelectNodes yields, or null.
		/// </summary>
		internal XmlNode SelectSingleNode(params string[] nodePath)
		{
			List<XmlNode> list = this.SelectNodes(nodePath);
			if (list.Count <= 0)
			{
				return null;
			}
			return list[0];
		}

		/// <summary>
		/// The path is slash-separated, such as "a/b". A null attributeName takes the first match.
		/// A null attributeValue accepts any node that has the attribute.
		/// </summary>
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
		/// Walks one level per path step, matching children (never this node) by full qualified
		/// name. For example, ["a","b"] collects every a child, then every b child of those. A step
		/// with no matches ends the walk with an empty list, and an empty path also returns an
		/// empty list.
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
		/// <summary>
		/// A prefixed element takes its namespace URI from its own xmlns:prefix declaration.
		/// Failing that, it uses the nearest ancestor declaring that prefix, or else "".
		/// </summary>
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
						xtw.WriteStartElement(prefix, localName, this.attributes[this.xmlNamespace]);
					}
					else
					{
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
						// The writer already declares the namespace passed to WriteStartElement.
						// Writing that declaration attribute again would repeat it.
						if (this.xmlNamespace == null || current.Key != this.xmlNamespace)
						{
							num = current.Key.Value.IndexOf(':');
							if (num != -1)
							{
								string prefix2 = current.Key.Value.Substring(0, num);
								string localName2 = current.Key.Value.Substring(num + 1);
								// Passing a null namespace lets the writer resolve the prefix from
								// declarations in scope.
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
				// WriteString escapes markup characters in the text.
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
	/// <summary>
	/// The constructor stores the text in a text child through the Content setter. Save emits that
	/// text unescaped with WriteRaw, with no tags and no other children.
	/// </summary>
	internal class XmlRawNode : XmlNode
	{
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
