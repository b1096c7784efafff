namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System.Text;
	using System.Xml;
	using System.Xml.XPath;

	#endregion //Using directives

	#region XPathDataNavigator Class
	/// <summary>
	/// An XPathNavigator over the grid's object tree: every node is an <see cref="IXPathDataNavigable"/>
	/// (grid, layout, bands, columns, rows, cells ...) that supplies its own attributes, children and siblings.
	/// Above the top-most node sits a virtual document root.
	/// </summary>
	public class XPathDataNavigator : XPathNavigator
	{
		#region Member Variables

		// the node the navigator was created on; it identifies the document
		private IXPathDataNavigable origin;
		// the current node; null while positioned on the document root
		private IXPathDataNavigable current;
		// index of the current attribute of the current node; -1 when not on an attribute
		private int attributeIndex = -1;
		private XmlNameTable nameTable;

		#endregion

		#region Constructors
		/// <summary>
		/// Creates a navigator positioned on the given node.
		/// </summary>
		public XPathDataNavigator(IXPathDataNavigable root)
		{
			this.origin = root;
			this.current = root;
		}

		private XPathDataNavigator(XPathDataNavigator other)
		{
			this.origin = other.origin;
			this.current = other.current;
			this.attributeIndex = other.attributeIndex;
			this.nameTable = other.nameTable;
		}
		#endregion

		#region Helpers

		private bool OnAttribute
		{
			get { return this.attributeIndex >= 0; }
		}

		// the top-most ancestor of the origin node: the document element
		private IXPathDataNavigable TopNode()
		{
			IXPathDataNavigable node = this.origin;
			IXPathDataNavigable parent = node.GetParent();
			while (parent != null)
			{
				node = parent;
				parent = node.GetParent();
			}
			IXPathDataNavigable first = node.GetFirstSibling();
			return first != null ? first : node;
		}

		// XPath string-value of an element: the concatenated text of its descendants
		private static void AppendText(IXPathDataNavigable node, StringBuilder sb)
		{
			string value = node.Value;
			if (value != null)
			{
				sb.Append(value);
				return;
			}
			if (!node.HasChildren)
				return;
			for (IXPathDataNavigable child = node.GetFirstChild(); child != null; child = child.GetNextSibling())
				AppendText(child, sb);
		}

		#endregion

		#region Clone / position comparison
		/// <summary>
		/// Creates a navigator at the same position.
		/// </summary>
		public override XPathNavigator Clone()
		{
			return new XPathDataNavigator(this);
		}

		/// <summary>
		/// True when the other navigator is on the same node (and attribute) of the same tree.
		/// </summary>
		public override bool IsSamePosition(XPathNavigator other)
		{
			XPathDataNavigator nav = other as XPathDataNavigator;
			return nav != null
				&& object.ReferenceEquals(nav.TopNode(), this.TopNode())
				&& object.ReferenceEquals(nav.current, this.current)
				&& nav.attributeIndex == this.attributeIndex;
		}

		/// <summary>
		/// Moves to the position of another navigator over the same tree.
		/// </summary>
		public override bool MoveTo(XPathNavigator other)
		{
			XPathDataNavigator nav = other as XPathDataNavigator;
			if (nav == null || !object.ReferenceEquals(nav.TopNode(), this.TopNode()))
				return false;
			this.origin = nav.origin;
			this.current = nav.current;
			this.attributeIndex = nav.attributeIndex;
			return true;
		}
		#endregion

		#region Attributes and namespaces
		/// <summary>
		/// Moves to the first attribute of the current element.
		/// </summary>
		public override bool MoveToFirstAttribute()
		{
			if (this.current == null || this.OnAttribute || !this.current.HasAttributes)
				return false;
			if (this.current.GetAttributeName(0) == null)
				return false;
			this.attributeIndex = 0;
			return true;
		}

		/// <summary>
		/// Moves to the next attribute of the element.
		/// </summary>
		public override bool MoveToNextAttribute()
		{
			if (!this.OnAttribute || this.current.GetAttributeName(this.attributeIndex + 1) == null)
				return false;
			this.attributeIndex++;
			return true;
		}

		/// <summary>
		/// The grid's nodes declare no namespaces.
		/// </summary>
		public override bool MoveToFirstNamespace(XPathNamespaceScope namespaceScope)
		{
			return false;
		}

		/// <summary>
		/// The grid's nodes declare no namespaces.
		/// </summary>
		public override bool MoveToNextNamespace(XPathNamespaceScope namespaceScope)
		{
			return false;
		}
		#endregion

		#region Tree moves
		/// <summary>
		/// Moves to the next sibling node.
		/// </summary>
		public override bool MoveToNext()
		{
			if (this.current == null || this.OnAttribute)
				return false;
			IXPathDataNavigable next = this.current.GetNextSibling();
			if (next == null)
				return false;
			this.current = next;
			return true;
		}

		/// <summary>
		/// Moves to the previous sibling node.
		/// </summary>
		public override bool MoveToPrevious()
		{
			if (this.current == null || this.OnAttribute)
				return false;
			IXPathDataNavigable previous = this.current.GetPreviousSibling();
			if (previous == null)
				return false;
			this.current = previous;
			return true;
		}

		/// <summary>
		/// Moves to the first child node.
		/// </summary>
		public override bool MoveToFirstChild()
		{
			if (this.OnAttribute)
				return false;
			if (this.current == null)
			{
				this.current = this.TopNode();
				return true;
			}
			if (!this.current.HasChildren)
				return false;
			IXPathDataNavigable child = this.current.GetFirstChild();
			if (child == null)
				return false;
			this.current = child;
			return true;
		}

		/// <summary>
		/// Moves to the parent node (from an attribute: to its element).
		/// </summary>
		public override bool MoveToParent()
		{
			if (this.OnAttribute)
			{
				this.attributeIndex = -1;
				return true;
			}
			if (this.current == null)
				return false;
			this.current = this.current.GetParent();
			return true;
		}

		/// <summary>
		/// Moves to the document root.
		/// </summary>
		public override void MoveToRoot()
		{
			this.current = null;
			this.attributeIndex = -1;
		}

		/// <summary>
		/// The grid's nodes have no ID attributes.
		/// </summary>
		public override bool MoveToId(string id)
		{
			return false;
		}
		#endregion

		#region Node properties
		/// <summary>
		/// The name table of the navigator.
		/// </summary>
		public override XmlNameTable NameTable
		{
			get
			{
				if (this.nameTable == null)
					this.nameTable = new NameTable();
				return this.nameTable;
			}
		}

		/// <summary>
		/// The type of the current node.
		/// </summary>
		public override XPathNodeType NodeType
		{
			get
			{
				if (this.current == null)
					return XPathNodeType.Root;
				if (this.OnAttribute)
					return XPathNodeType.Attribute;
				return this.current.GetType();
			}
		}

		/// <summary>
		/// The name of the current element or attribute.
		/// </summary>
		public override string LocalName
		{
			get
			{
				if (this.current == null)
					return string.Empty;
				if (this.OnAttribute)
					return this.current.GetAttributeName(this.attributeIndex);
				XPathNodeType type = this.current.GetType();
				if (type != XPathNodeType.Element && type != XPathNodeType.ProcessingInstruction)
					return string.Empty;
				string name = this.current.LocalName;
				return name == null ? string.Empty : name;
			}
		}

		/// <summary>
		/// The qualified name; the same as LocalName since no prefixes are used.
		/// </summary>
		public override string Name
		{
			get { return this.LocalName; }
		}

		/// <summary>
		/// No namespaces are used.
		/// </summary>
		public override string NamespaceURI
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// No prefixes are used.
		/// </summary>
		public override string Prefix
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// The tree has no base URI.
		/// </summary>
		public override string BaseURI
		{
			get { return string.Empty; }
		}

		/// <summary>
		/// True for an element without children.
		/// </summary>
		public override bool IsEmptyElement
		{
			get
			{
				return this.current != null && !this.OnAttribute
					&& this.current.GetType() == XPathNodeType.Element && !this.current.HasChildren;
			}
		}

		/// <summary>
		/// The string value of the current node.
		/// </summary>
		public override string Value
		{
			get
			{
				if (this.OnAttribute)
				{
					string attribute = this.current.GetAttribute(this.attributeIndex);
					return attribute == null ? string.Empty : attribute;
				}
				StringBuilder sb = new StringBuilder();
				AppendText(this.current == null ? this.TopNode() : this.current, sb);
				return sb.ToString();
			}
		}
		#endregion
	}
	#endregion
}
