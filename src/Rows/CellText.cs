namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Web.UI;
	using System.Xml.XPath;

	#endregion //Using directives

	#region CellText Class
	/// <summary>
	/// The text node under a cell in the grid's XPath view (the cell's text), rendered inside the cell's element.
	/// </summary>
	public class CellText : IXPathDataNavigable, IRenderable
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

		#region IRenderable Members

		void IRenderable.Render(HtmlTextWriter stream)
		{
			((IRenderable)this).RenderInner(stream);
		}

		/// <summary>
		/// Writes the controls of the cell's template item, or the cell's formatted text browser-friendly (a non-breaking space when empty).
		/// </summary>
		void IRenderable.RenderInner(HtmlTextWriter stream)
		{
			UltraGridColumn column = this.cell.Column;
			TemplatedColumn templatedColumn = column as TemplatedColumn;
			if (templatedColumn != null && templatedColumn.CellTemplate != null && this.cell.CellItemIndex != -1 && templatedColumn.CellItems.Count > this.cell.CellItemIndex)
			{
				templatedColumn.CellItems[this.cell.CellItemIndex].RenderControl(stream);
				return;
			}
			string text = this.cell.GetText();
			if (text == null || text.Length == 0)
				stream.Write("&nbsp;");
			else
				stream.Write(column.Band.Layout.Grid.getRenderer(false).ReplaceLeadTrailSpaces(column.ConvertToBrowserFriendly(text), column.CellMultiline == CellMultiline.Yes));
		}

		#endregion
	}
	#endregion //CellText Class
}
