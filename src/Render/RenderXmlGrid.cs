namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Globalization;
	using System.Web.UI;
	using System.Xml;

	#endregion //Using directives

	#region RenderXmlGrid Class
	/// <summary>
	/// Renders the grid for XML load on demand (Browser = Xml): the DHTML grid on the page, and for callbacks the
	/// rows as XML: the child rows of the expanded row (or of the parent row a sort, refresh or filter names), the
	/// next block of rows, the updated row, the values of a filter drop-down, or the rows of the current page.
	/// </summary>
	internal class RenderXmlGrid : RenderDHTMLGrid
	{
		#region Constructors

		/// <summary>
		/// Creates an XML renderer for the given layout.
		/// </summary>
		public RenderXmlGrid(UltraGridLayout lo) : base(lo)
		{
		}

		#endregion //Constructors

		#region Overrides

		/// <summary>
		/// Writes the DHTML grid, or for a callback &lt;Grid&gt; with the request type, the server row count and
		/// the rows the request asks for.
		/// </summary>
		public override void VisitObjects(HtmlTextWriter output)
		{
			if (this.lo == null)
				return;
			if (!this.lo.Grid.IsXmlHttpRequest)
			{
				base.VisitObjects(output);
				return;
			}
			this.o = output;
			UltraWebGrid grid = this.lo.Grid;

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.OmitXmlDeclaration = true;
			settings.ConformanceLevel = ConformanceLevel.Fragment;
			XmlWriter xml = XmlWriter.Create(output, settings);

			xml.WriteStartElement("Grid");
			xml.WriteAttributeString("id", this.lo.Name);
			xml.WriteAttributeString("requestType", ((int)grid.XmlRequestType).ToString(CultureInfo.InvariantCulture));
			xml.WriteAttributeString("rowsCount", grid.serverRowsLength.ToString(CultureInfo.InvariantCulture));
			if (grid.ClientResponse != null && grid.ClientResponse.Cancel)
				xml.WriteAttributeString("cancel", "true");

			if (!this.ShouldEmitNoDataMessage(grid.Bands))
			{
				switch (grid.XmlRequestType)
				{
					case XmlHTTPRequestType.LoadChildRows:
					case XmlHTTPRequestType.Sort:
					case XmlHTTPRequestType.Refresh:
					case XmlHTTPRequestType.Filter:
						// These requests name the parent row (rowToExpand) when they are about a child band's rows.
						UltraGridRow parent = this.FindRow(grid.rowToExpand);
						if (parent == null)
							goto default;
						this.WriteRows(xml, parent.Rows, 0, int.MaxValue, false);
						break;
					case XmlHTTPRequestType.FilterDropFill:
						this.WriteFilterList(xml, grid);
						break;
					case XmlHTTPRequestType.LoadMoreRows:
						this.WriteRows(xml, this.lo.Rows, grid.rowToStart, this.lo.RowsRange > 0 ? this.lo.RowsRange : int.MaxValue, true);
						break;
					case XmlHTTPRequestType.UpdateCell:
					case XmlHTTPRequestType.UpdateRow:
					case XmlHTTPRequestType.AddNewRow:
					case XmlHTTPRequestType.GetRow:
						UltraGridRow updated = grid.ClientResponse == null ? null : grid.ClientResponse.Row;
						if (updated != null)
						{
							xml.WriteStartElement("Rows");
							this.WriteRow(xml, updated, false);
							xml.WriteEndElement();
						}
						break;
					default:
						int start = 0, count = int.MaxValue;
						if (this.lo.Pager.AllowPaging && !this.lo.Pager.AllowCustomPaging)
						{
							start = (this.lo.Pager.CurrentPageIndex - 1) * this.lo.Pager.PageSize;
							count = this.lo.Pager.PageSize;
						}
						this.WriteRows(xml, this.lo.Rows, start, count, true);
						break;
				}
			}
			xml.WriteEndElement();
			xml.Flush();
		}

		#endregion //Overrides

		#region Private Methods

		// The row at the path of indexes (root index first), or null. A band bound with a where-clause (the data key
		// of the row) holds only the keyed row, whatever its index on the client.
		private UltraGridRow FindRow(int[] path)
		{
			if (path == null || path.Length == 0)
				return null;
			RowsCollection rows = this.lo.Rows;
			UltraGridRow row = null;
			foreach (int index in path)
			{
				int at = rows != null && rows.Band != null && !string.IsNullOrEmpty(rows.Band.sqlWhere) ? 0 : index;
				if (rows == null || at < 0 || at >= rows.Count)
					return null;
				row = rows[at];
				rows = row.HasChildRows ? row.Rows : null;
			}
			return row;
		}

		// Writes <FilterList> with the column, the parent row and the values the callback gathered for the filter drop-down.
		private void WriteFilterList(XmlWriter xml, UltraWebGrid grid)
		{
			xml.WriteStartElement("FilterList");
			xml.WriteAttributeString("columnId", grid.filterConditionsColumn);
			xml.WriteAttributeString("parentRowId", grid.filterConditionsParentRowId);
			if (grid.filterConditionsValueListViaXmlRequest != null)
			{
				foreach (ValueListItem item in grid.filterConditionsValueListViaXmlRequest)
				{
					xml.WriteStartElement("Item");
					xml.WriteAttributeString("value", item.DataValue == null ? string.Empty : Convert.ToString(item.DataValue, CultureInfo.InvariantCulture));
					xml.WriteString(item.DisplayText == null ? string.Empty : item.DisplayText);
					xml.WriteEndElement();
				}
			}
			xml.WriteEndElement();
		}

		// Writes <Rows> with count rows from start; expanded rows carry their child rows when asked.
		private void WriteRows(XmlWriter xml, RowsCollection rows, int start, int count, bool children)
		{
			xml.WriteStartElement("Rows");
			xml.WriteAttributeString("band", rows.Band == null ? "0" : rows.Band.Index.ToString(CultureInfo.InvariantCulture));
			xml.WriteAttributeString("count", rows.Count.ToString(CultureInfo.InvariantCulture));
			for (int i = start; i < rows.Count && i - start < count; i++)
				this.WriteRow(xml, rows[i], children);
			xml.WriteEndElement();
		}

		// Writes <R> with the row's level, key and state and one <C> per client column.
		private void WriteRow(XmlWriter xml, UltraGridRow row, bool children)
		{
			xml.WriteStartElement("R");
			xml.WriteAttributeString("level", row.GetRowLevel(true));
			GroupByRow groupRow = row as GroupByRow;
			if (groupRow != null)
			{
				xml.WriteAttributeString("groupRow", groupRow.Column.Id);
				xml.WriteAttributeString("text", groupRow.Text);
			}
			if (row.DataKey != null && !(row.DataKey is object[]))
				xml.WriteAttributeString("dataKey", UltraWebGrid.ConvertToUrlEncode(row.DataKey.ToString()));
			if (row.Expanded)
				xml.WriteAttributeString("expanded", "true");
			if (row.Selected)
				xml.WriteAttributeString("selected", "true");
			if (row.Hidden || row.IsFilteredOut())
				xml.WriteAttributeString("hidden", "true");
			if (row.ShowExpand || row.HasChildRows)
				xml.WriteAttributeString("showExpand", "true");

			if (groupRow == null)
			{
				foreach (UltraGridColumn column in row.Band.Columns)
				{
					if (column.ServerOnly || column.Index >= row.Cells.Count)
						continue;
					UltraGridCell cell = row.Cells[column.Index];
					xml.WriteStartElement("C");
					if (cell.Value != null && !(cell.Value is DBNull))
						xml.WriteAttributeString("value", Convert.ToString(cell.Value, CultureInfo.InvariantCulture));
					xml.WriteString(cell.Text == null ? string.Empty : cell.Text);
					xml.WriteEndElement();
				}
			}
			if ((children && row.Expanded || groupRow != null) && row.HasChildRows)
				this.WriteRows(xml, row.Rows, 0, int.MaxValue, children);
			xml.WriteEndElement();
		}

		#endregion //Private Methods
	}
	#endregion //RenderXmlGrid Class
}
