namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Xml.XPath;

	#endregion //Using directives

	#region CellText Class
	/// <summary>
	/// The text node under a cell in the grid's XPath view (the cell's text).
	/// </summary>
	public class CellText : IXPathDataNavigable
	{
		private UltraGridCell cell;

		#region Constructors
		/// <summary>
		/// Constructor for the CellText class
		/// </summary>
		public CellText()
		{}

		/// <summary>
		/// Creates the text node of the given cell.
		/// </summary>
		public CellText(UltraGridCell cell)
		{
			this.cell = cell;
		}
		#endregion

		#region IXPathDataNavigable Members

		XPathNavigator IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			return null;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			return null;
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			return -1;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get { return false; }
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			return this;
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.cell;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			return null;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get { return false; }
		}

		string IXPathDataNavigable.LocalName
		{
			get { return string.Empty; }
		}

		string IXPathDataNavigable.Value
		{
			get { return this.cell == null ? null : this.cell.Text; }
		}

		XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Text;
		}

		#endregion
	}
	#endregion //CellText Class
}
