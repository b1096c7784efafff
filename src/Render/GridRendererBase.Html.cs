namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.IO;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#endregion //Using directives

	// The table steps of the renderer. The base writes plain HTML (a table of headers, rows and footers
	// without script); the DHTML renderer overrides every step with its scripted output.
	internal abstract partial class GridRendererBase
	{
		#region Table frame

		/// <summary>
		/// Renders the outer table: pager, heading area, the data table and the status line area.
		/// </summary>
		internal virtual void RenderTableFrame()
		{
			if (this.ShouldEmitNoDataMessage(this.lo.Grid.Bands))
				return;

			this.siw("<table border='0' cellpadding='0' cellspacing='0' id='" + (this.DesignTime ? this.lo.Grid.ClientID : this.lo.Name + "_main") + "'"
				+ (this.lo.Section508Compliant ? " summary=''" : string.Empty));
			this.RenderTableFrameStyle();
			this.swl(">");
			this.indent();
			this.RenderPagerRow(true);
			this.RenderHeadingArea();
			this.siw("<tr><td style=\"vertical-align:top;" + (this.lo.FrameStyle.Height.IsEmpty ? string.Empty : "height:100%;") + "\">");
			this.swl(string.Empty);
			this.RenderTableDiv();
			this.siwl("</td></tr>");
			this.RenderStatusLineArea();
			this.RenderPagerRow(false);
			this.outdent();
			this.siwl("</table>");
		}

		/// <summary>
		/// Renders a pager row above (<paramref name="top"/>) or below the data when paging shows a pager there.
		/// </summary>
		protected virtual void RenderPagerRow(bool top)
		{
			Pager pager = this.lo.Pager;
			if (pager == null || !pager.AllowPaging || !pager.HasEnoughRowsToShowPager())
				return;
			if (pager.PagerAppearance != PagerAppearance.Both && pager.PagerAppearance != (top ? PagerAppearance.Top : PagerAppearance.Bottom))
				return;
			RenderDnLvlHTML plain = this as RenderDnLvlHTML;
			if (plain == null)
				return;
			this.siw("<tr><td>");
			pager.RenderPagerDnLvl(plain, this.lo);
			this.siwl("</td></tr>");
		}

		/// <summary>
		/// Writes the class and style attributes of the outer table (frame style and the CSS position of the grid).
		/// </summary>
		internal void RenderTableFrameStyle()
		{
			string css = this.lo.HasFrameStyle ? this.writeStyles(this.lo.FrameStyle, string.Empty) : string.Empty;
			if (this.lo.Position != null && this.lo.Position.Length > 0)
				css += "position:" + this.lo.Position + ";";
			if (this.lo.Left != null && this.lo.Left.Length > 0)
				css += "left:" + this.lo.Left + ";";
			if (this.lo.Top != null && this.lo.Top.Length > 0)
				css += "top:" + this.lo.Top + ";";
			string cls = this.lo.Grid.CssClass;
			if (this.lo.HasFrameStyle && this.lo.FrameStyle.CssClass.Length > 0)
				cls = (cls.Length > 0 ? cls + " " : string.Empty) + this.lo.FrameStyle.CssClass;
			if (cls.Length > 0)
				this.w(" class=\"" + cls + "\"");
			if (css.Length > 0)
				this.w(" style=\"" + css.Replace("\"", "'") + "\"");
		}

		/// <summary>
		/// Renders the area above the data: group-by box, add-new box and the stationary header, where placed on top.
		/// </summary>
		internal void RenderHeadingArea()
		{
			if (this.lo.ViewType == ViewType.OutlookGroupBy && this.lo.GroupByBox.Location == BoxLocation.Top && !this.lo.GroupByBox.Hidden)
				this.RenderGroupByBox();
			if (this.addNewIncl && this.lo.AddNewBox.Location == BoxLocation.Top)
				this.RenderAddNewBox();
			if (this.currentBand.HasStationaryHeader && (this.lo.ReadOnly == ReadOnly.NotSet || this.lo.ReadOnly == ReadOnly.LevelTwo))
				this.RenderHeaderStationary();
		}

		/// <summary>
		/// Renders the area below the data: stationary footer, group-by box and add-new box, where placed at the bottom.
		/// </summary>
		internal virtual void RenderStatusLineArea()
		{
			if (this.currentBand.HasStationaryFooter && (this.lo.ReadOnly == ReadOnly.NotSet || this.lo.ReadOnly == ReadOnly.LevelTwo))
				this.RenderFooterStationary();
			if (this.lo.ViewType == ViewType.OutlookGroupBy && this.lo.GroupByBox.Location == BoxLocation.Bottom && !this.lo.GroupByBox.Hidden)
				this.RenderGroupByBox();
			if (this.addNewIncl && this.lo.AddNewBox.Location == BoxLocation.Bottom)
				this.RenderAddNewBox();
		}

		/// <summary>
		/// Renders the data area around the root table.
		/// </summary>
		internal virtual void RenderTableDiv()
		{
			this.RenderTable(this.lo.Grid.Rows);
		}

		/// <summary>
		/// Renders the stationary header row (band 0 headers kept outside the scrolling area).
		/// </summary>
		internal virtual void RenderHeaderStationary()
		{
			this.RenderStationaryTable(true);
		}

		/// <summary>
		/// Renders the stationary footer row (band 0 footers kept outside the scrolling area).
		/// </summary>
		internal virtual void RenderFooterStationary()
		{
			this.RenderStationaryTable(false);
		}

		// A row of the frame holding a table with only the headers or footers of the root band.
		private void RenderStationaryTable(bool header)
		{
			StringBuilder sb = new StringBuilder();
			this.stationary = true;
			this.currentRows = this.lo.Rows;
			this.siwl("<tr><td>");
			this.indent();
			this.siwl("<table border='0' cellpadding='" + this.currentBand.CellPaddingResolved + "' cellspacing='" + this.currentBand.CellSpacingResolved
				+ "' style='table-layout:fixed;border-collapse:collapse;width:100%;'>");
			if (header)
				this.RenderColumnsHeaders(sb, this.lo.Bands[0], string.Empty);
			else
				this.RenderColumnsFooters(sb, this.lo.Bands[0], string.Empty);
			this.w(sb.ToString());
			this.siwl("</table>");
			this.outdent();
			this.siwl("</td></tr>");
			this.currentRows = null;
			this.stationary = false;
		}

		// True while the stationary header or footer table is rendered.
		private bool stationary;

		// True when the root band's headers (or footers) go to the stationary area instead of the data table.
		private bool IsStationary(UltraGridBand band, bool header)
		{
			return !this.stationary && band.Index == 0 && (header ? band.HasStationaryHeader : band.HasStationaryFooter)
				&& (this.lo.ReadOnly == ReadOnly.NotSet || this.lo.ReadOnly == ReadOnly.LevelTwo);
		}

		/// <summary>
		/// Renders the group-by box: the grouped columns of each band, or the prompt when nothing is grouped.
		/// </summary>
		internal void RenderGroupByBox()
		{
			GroupByBox box = this.lo.GroupByBox;
			this.siw("<tr><td id=\"" + this.lo.Name + "_groupBox\"");
			string cls = this.lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.GroupByBox);
			if (cls.Length > 0)
				this.w(" class=\"" + cls + "\"");
			if (box.HasStyle)
				this.w(" style=\"" + this.writeStyles(box.Style, string.Empty) + "\"");
			this.w(">");
			bool any = false;
			foreach (UltraGridBand band in this.lo.Bands)
			{
				bool bandLabel = false;
				foreach (UltraGridColumn column in band.SortedColumns)
				{
					if (!column.IsGroupByColumn)
						continue;
					if (!bandLabel && box.ShowBandLabels != ShowBandLabels.None)
					{
						this.w("<span" + (box.HasBandLabelStyle ? " style=\"" + this.writeStyles(box.BandLabelStyle, string.Empty) + "\"" : string.Empty) + ">"
							+ HttpUtility.HtmlEncode(band.BaseTableName != null && band.BaseTableName.Length > 0 ? band.BaseTableName : band.Key) + "</span> ");
						bandLabel = true;
					}
					this.w("<span groupColumn=\"" + band.Index + "_" + column.Index + "\"" + this.ResolveStyleString(column) + ">"
						+ column.ConvertToBrowserFriendly(column.Header.Caption) + "</span> ");
					any = true;
				}
			}
			if (!any)
				this.w(HttpUtility.HtmlEncode(box.Prompt));
			this.swl("</td></tr>");
		}

		/// <summary>
		/// Renders the add-new box: its prompt and one button per band that allows adding rows.
		/// </summary>
		internal void RenderAddNewBox()
		{
			AddNewBox box = this.lo.AddNewBox;
			if (box.Hidden)
				return;
			this.siw("<tr><td id=\"" + this.lo.Name + "_addBox\"");
			if (box.HasStyle)
				this.w(" style=\"" + this.writeStyles(box.Style, string.Empty) + "\"");
			this.w(">" + HttpUtility.HtmlEncode(box.Prompt));
			string buttonCss = box.HasButtonStyle ? this.writeStyles(box.ButtonStyle, string.Empty) : string.Empty;
			foreach (UltraGridBand band in this.lo.Bands)
			{
				if (band.AllowAddResolved != AllowAddNew.Yes)
					continue;
				string caption = band.AddButtonCaption.Length > 0 ? band.AddButtonCaption : band.BaseTableName != null && band.BaseTableName.Length > 0 ? band.BaseTableName : band.Key;
				this.w(" <input type='button' value=\"" + HttpUtility.HtmlEncode(caption) + "\"");
				if (band.AddButtonToolTipText.Length > 0)
					this.w(" title=\"" + HttpUtility.HtmlEncode(band.AddButtonToolTipText) + "\"");
				if (buttonCss.Length > 0)
					this.w(" style=\"" + buttonCss + "\"");
				if (this.ClientScriptEnabled && this.lo.ReadOnly == ReadOnly.NotSet && !this.DesignTime)
					this.w(" onclick=\"igtbl_addNew('" + this.lo.Name + "'," + band.Index + ");\"");
				else
					this.w(" disabled='disabled'");
				this.w(" />");
			}
			this.swl("</td></tr>");
		}

		/// <summary>
		/// Renders the row edit templates of the bands, hidden until the client opens one.
		/// </summary>
		internal void RenderRowEditTemplates()
		{
			foreach (UltraGridBand band in this.lo.Bands)
			{
				if (band.RowEditItem == null)
					continue;
				this.siw("<div id=\"" + this.lo.Name + "_" + band.Index + "_rt\" style=\"display:none;position:absolute;"
					+ this.writeStyles(band.RowTemplateStyleMerged, string.Empty) + "\">");
				band.RowEditItem.RenderControl(this.o);
				this.swl("</div>");
			}
		}

		#endregion //Table frame

		#region Table

		/// <summary>
		/// Renders the table of a rows collection: headers, rows and footers.
		/// </summary>
		internal virtual void RenderTable(RowsCollection rows)
		{
			UltraGridBand band = rows.Band;
			this.siw("<table border='1' bandNo='" + band.Index + "' cellpadding='" + band.CellPaddingResolved + "' cellspacing='" + band.CellSpacingResolved + "'"
				+ (this.lo.Section508Compliant ? " summary=''" : string.Empty));
			int width = band.Index == 0 ? this.TopTableWidth() : -1;
			this.w(" style='border-collapse:collapse;" + (width != -1 ? "width:" + width + "px;" : (this.lo.FrameStyle.Width.IsEmpty ? string.Empty : "width:100%;")) + "'");
			this.RenderTableEvent();
			this.swl(">");
			this.indent();
			this.RenderColumnsHeaders(rows);
			this.siwl("<tbody>");
			this.indent();
			this.RenderTableData(rows);
			this.outdent();
			this.siwl("</tbody>");
			this.RenderColumnsFooters(rows);
			this.outdent();
			this.siwl("</table>");
		}

		/// <summary>
		/// Writes the script event handlers of a table (none in plain HTML).
		/// </summary>
		internal virtual void RenderTableEvent()
		{
			if (this.ClientScriptEnabled && this.lo.ReadOnly == ReadOnly.NotSet)
				this.w(" onmousedown='igtbl_cellClickDown(event,\"" + this.lo.Name + "\");' onmouseup='igtbl_cellClickUp(event,\"" + this.lo.Name + "\");'");
		}

		/// <summary>
		/// Renders the rows of the current page; expanded rows with children get a nested table.
		/// </summary>
		internal virtual void RenderTableData(RowsCollection rows)
		{
			int start = 0;
			int end = int.MaxValue;
			if (rows.Owner == null && this.lo.Pager.AllowPaging && !this.lo.Pager.AllowCustomPaging)
			{
				start = (this.lo.Pager.CurrentPageIndex - 1) * this.lo.Pager.PageSize;
				end = start + this.lo.Pager.PageSize;
				// Too few pages for the pager to show: all rows are rendered.
				if (start == 0 && Math.Ceiling((double)this.lo.Rows.Count / this.lo.Pager.PageSize) < this.lo.Pager.MinimumPagesForDisplay)
					end = int.MaxValue;
			}
			int index = 0;
			foreach (UltraGridRow row in rows)
			{
				// A grid re-bound per page (no internal rows management) holds only the current page's rows.
				if ((index >= start && index < end) || (!this.lo.EnableInternalRowsManagement && index < this.lo.Pager.PageSize))
				{
					GroupByRow groupRow = row as GroupByRow;
					if (groupRow != null)
						this.RenderRowGroupBy(groupRow, 0);
					else
					{
						this.RenderRowPreArea(row);
						this.RenderRowLabel(row);
						this.RenderRowData(row);
						if (row.HasChildRows && row.Expanded && this.lo.ViewType != ViewType.Flat
							&& this.lo.Bands[this.currentBand.Index + 1] != null && !this.lo.Bands[this.currentBand.Index + 1].Hidden)
							this.RenderHiddenRow(row);
					}
				}
				index++;
			}
		}

		/// <summary>
		/// Width in pixels of the root table when every visible column of the root band has a pixel width; otherwise -1.
		/// </summary>
		internal int TopTableWidth()
		{
			UltraGridBand band = this.lo.Bands[0];
			if (this.lo.TableLayout != TableLayout.Fixed || band == null)
				return -1;
			int width = 0;
			if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat)
				width += band.IndentationResolved;
			if (band.RowSelectorsResolved != RowSelectors.No)
			{
				Unit rs = band.RowSelectorStyleMerged.Width;
				if (!rs.IsEmpty && rs.Type != UnitType.Pixel)
					return -1;
				width += rs.IsEmpty ? 22 : (int)rs.Value;
			}
			foreach (UltraGridColumn column in band.Columns)
			{
				if (column.ServerOnly || column.Hidden)
					continue;
				if (column.IsGroupByColumn && band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
					continue;
				Unit cw = column.WidthResolved;
				if (cw.IsEmpty || cw.Type != UnitType.Pixel)
					return -1;
				width += (int)cw.Value;
			}
			return width;
		}

		/// <summary>
		/// True when Firefox gets a table of width 1 that its fixed-layout columns widen (fixed headers).
		/// </summary>
		internal bool RenderStaticTableFirefox(RowsCollection rows)
		{
			return rows != null && this.lo.Grid.Client.IsFirefox && this.lo.UseFixedHeaders
				&& this.lo.TableLayout == TableLayout.Fixed && this.TopTableWidth() != -1;
		}

		#endregion //Table

		#region Headers and footers

		/// <summary>
		/// The rows whose headers or footers are being rendered.
		/// </summary>
		internal RowsCollection currentRows;

		/// <summary>
		/// Renders the headers of the band of <paramref name="rows"/>.
		/// </summary>
		internal virtual void RenderColumnsHeaders(RowsCollection rows)
		{
			StringBuilder sb = new StringBuilder();
			this.currentRows = rows;
			this.RenderColumnsHeaders(sb, rows.Band, string.Empty);
			this.currentRows = null;
			this.w(sb.ToString());
		}

		/// <summary>
		/// Appends the header row of <paramref name="band"/> to <paramref name="res"/>.
		/// </summary>
		internal virtual void RenderColumnsHeaders(StringBuilder res, UltraGridBand band, string indent)
		{
			if (band.ColHeadersVisibleResolved == ShowMarginInfo.No || this.IsStationary(band, true))
				return;
			res.Append(indent).Append("<thead><tr>");
			this.AppendMarginCells(res, band, true);
			foreach (UltraGridColumn column in band.Columns)
			{
				if (this.IsColumnRendered(column))
					this.RenderColumnHeader(res, column);
			}
			res.Append("</tr></thead>").Append(CrLf);
		}

		/// <summary>
		/// Appends the footer row of <paramref name="band"/> to <paramref name="res"/> when footers are shown.
		/// </summary>
		internal virtual void RenderColumnsFooters(StringBuilder res, UltraGridBand band, string indent)
		{
			if (band.ColFootersVisibleResolved != ShowMarginInfo.Yes || this.IsStationary(band, false))
				return;
			res.Append(indent).Append("<tfoot><tr>");
			this.AppendMarginCells(res, band, false);
			foreach (UltraGridColumn column in band.Columns)
			{
				if (this.IsColumnRendered(column))
					this.RenderColumnFooter(res, column);
			}
			res.Append("</tr></tfoot>").Append(CrLf);
		}

		/// <summary>
		/// Renders the footers of the band of <paramref name="rows"/>.
		/// </summary>
		internal virtual void RenderColumnsFooters(RowsCollection rows)
		{
			StringBuilder sb = new StringBuilder();
			this.currentRows = rows;
			this.RenderColumnsFooters(sb, rows.Band, string.Empty);
			this.currentRows = null;
			this.w(sb.ToString());
		}

		// Empty cells over the expansion area and the row selectors.
		private void AppendMarginCells(StringBuilder res, UltraGridBand band, bool header)
		{
			if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat)
			{
				res.Append("<th");
				this.RenderRowExpAreaBandStyleClass(res, band);
				res.Append(">&nbsp;</th>");
			}
			if (band.RowSelectorsResolved != RowSelectors.No)
			{
				res.Append("<th");
				if (header)
					this.RenderColumnNonSelHeaderBandStyleClass(res, band);
				else
					this.RenderColumnNonSelFooterBandStyleClass(res, band);
				res.Append(">&nbsp;</th>");
			}
		}

		/// <summary>
		/// True when the column has a cell in the rendered rows (not server-only, not hidden, not a hidden group-by column).
		/// </summary>
		protected bool IsColumnRendered(UltraGridColumn column)
		{
			return !column.ServerOnly && !column.Hidden
				&& !(column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No);
		}

		/// <summary>Renders the header cell of the column.</summary>
		internal virtual void RenderColumnHeader(UltraGridColumn column)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderColumnHeader(sb, column);
			this.w(sb.ToString());
		}

		/// <summary>Appends the header cell of the column.</summary>
		internal virtual void RenderColumnHeader(StringBuilder res, UltraGridColumn column)
		{
			res.Append("<th");
			this.RenderColumnHeaderPreArea(res, column);
			res.Append(">");
			this.RenderColumnHeaderBeforeText(res, column);
			string caption = column.Header.Caption;
			if (column is TemplatedColumn && ((TemplatedColumn)column).HeaderItem != null)
				((TemplatedColumn)column).HeaderItem.RenderControl(new HtmlTextWriter(new StringWriter(res)));
			else
				res.Append(caption == null || caption.Length == 0 ? "&nbsp;" : column.ConvertToBrowserFriendly(caption));
			res.Append("</th>");
		}

		/// <summary>Writes the attributes of the column's header cell.</summary>
		internal virtual void RenderColumnHeaderPreArea(UltraGridColumn column)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderColumnHeaderPreArea(sb, column);
			this.w(sb.ToString());
		}

		/// <summary>Appends the attributes of the column's header cell (class, style, width).</summary>
		internal virtual void RenderColumnHeaderPreArea(StringBuilder res, UltraGridColumn column)
		{
			res.Append(this.ResolveStyleString(column));
			if (!column.WidthResolved.IsEmpty)
				res.Append(" width='" + column.WidthResolved + "'");
			if (this.lo.Section508Compliant)
				res.Append(" scope='col'");
		}

		/// <summary>Writes the adornments before the header text.</summary>
		internal virtual void RenderColumnHeaderBeforeText(UltraGridColumn column)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderColumnHeaderBeforeText(sb, column);
			this.w(sb.ToString());
		}

		/// <summary>Appends the adornments before the header text: the header image.</summary>
		internal virtual void RenderColumnHeaderBeforeText(StringBuilder res, UltraGridColumn column)
		{
			column.Header.RenderHeaderImage(column.Header, res);
		}

		/// <summary>Writes the footer cell of the column for <paramref name="rows"/>.</summary>
		internal virtual void RenderColumnFooter(RowsCollection rows, UltraGridColumn column)
		{
			StringBuilder sb = new StringBuilder();
			this.currentRows = rows;
			this.RenderColumnFooter(sb, column);
			this.currentRows = null;
			this.w(sb.ToString());
		}

		/// <summary>Appends the footer cell of the column: its text for the current rows.</summary>
		internal virtual void RenderColumnFooter(StringBuilder res, UltraGridColumn column)
		{
			res.Append("<th");
			this.RenderColumnFooterPreArea(res, column);
			res.Append(">");
			this.RenderColumnFooterBeforeText(res, column);
			FooterItem item = column is TemplatedColumn ? ((TemplatedColumn)column).FooterItem : null;
			if (item != null)
			{
				item.FooterSummary = ColumnFooterSummary(this.currentRows, column, column.FooterTotal);
				item.RenderControl(new HtmlTextWriter(new StringWriter(res)));
			}
			else
			{
				string text = this.currentRows != null ? this.currentRows.GetFooterText(column.Index) : null;
				res.Append(text == null || text.Length == 0 ? "&nbsp;" : text);
			}
			this.RenderColumnFooterAfterText(res, column);
			res.Append("</th>");
		}

		/// <summary>Writes the attributes of the column's footer cell.</summary>
		internal virtual void RenderColumnFooterPreArea(RowsCollection rows, UltraGridColumn column)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderColumnFooterPreArea(sb, column);
			this.w(sb.ToString());
		}

		/// <summary>Appends the attributes of the column's footer cell.</summary>
		internal virtual void RenderColumnFooterPreArea(StringBuilder res, UltraGridColumn column)
		{
			res.Append(this.ResolveColumnFooterStyleString(column));
			if (!column.WidthResolved.IsEmpty)
				res.Append(" width='" + column.WidthResolved + "'");
		}

		/// <summary>Appends the adornments before the footer text: the footer image.</summary>
		internal void RenderColumnFooterBeforeText(StringBuilder res, UltraGridColumn column)
		{
			if (column.HasFooter)
				column.Footer.Image.Render(new HtmlTextWriter(new StringWriter(res)));
		}

		/// <summary>Appends the adornments after the footer text: the title of the footer as a tooltip marker.</summary>
		internal void RenderColumnFooterAfterText(StringBuilder res, UltraGridColumn column)
		{
			if (column.HasFooter && column.Footer.Title != null && column.Footer.Title.Length > 0 && this.lo.Section508Compliant)
				res.Append("<span style='display:none;'>" + HttpUtility.HtmlEncode(column.Footer.Title) + "</span>");
		}

		/// <summary>Writes the class of the margin header cells of the band.</summary>
		internal virtual void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderColumnNonSelHeaderBandStyleClass(sb, band);
			this.w(sb.ToString());
		}

		/// <summary>Appends the class of the margin header cells of the band.</summary>
		internal virtual void RenderColumnNonSelHeaderBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			AppendClass(res, band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Header));
		}

		/// <summary>Writes the class of the margin footer cells of the band.</summary>
		internal virtual void RenderColumnNonSelFooterBandStyleClass(UltraGridBand band)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderColumnNonSelFooterBandStyleClass(sb, band);
			this.w(sb.ToString());
		}

		/// <summary>Appends the class of the margin footer cells of the band.</summary>
		internal virtual void RenderColumnNonSelFooterBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			AppendClass(res, band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Footer));
		}

		#endregion //Headers and footers

		#region Rows

		/// <summary>Writes the start tag of a row with its class and style.</summary>
		internal virtual void RenderRowPreArea(UltraGridRow row)
		{
			this.siw("<tr");
			StringBuilder sb = new StringBuilder();
			this.ResolveRowCSSName(sb, row);
			if (sb.Length > 0)
				this.w(" class=\"" + sb + "\"");
			if (row.HeightResolved != Unit.Empty || row.Hidden || row.IsFilteredOut())
				this.w(" style='" + (row.HeightResolved != Unit.Empty ? "height:" + row.HeightResolved + ";" : string.Empty)
					+ (row.Hidden || row.IsFilteredOut() ? "display:none;" : string.Empty) + "'");
			this.RenderRowEvent(row);
			this.swl(">");
			this.indent();
		}

		/// <summary>Writes the row selector cell of a row (its number when rows are numbered).</summary>
		internal virtual void RenderRowLabel(UltraGridRow row)
		{
			if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat)
			{
				this.siw("<th");
				this.RenderRowExpAreaBandStyleClass(row.Band);
				this.swl(">&nbsp;</th>");
			}
			if (row.Band.RowSelectorsResolved == RowSelectors.No)
				return;
			this.siw("<th");
			this.RenderRowLabelStyleClass(row);
			this.w(">");
			long number = row.Band.AllowRowNumberingResolved != RowNumbering.None && !row.IsAddNewRow && !row.IsFilterRow ? row.GetRowNumber() : -1;
			this.swl((number > -1 ? number.ToString() : "&nbsp;") + "</th>");
		}

		/// <summary>Writes the cells of a row and ends the row.</summary>
		internal virtual void RenderRowData(UltraGridRow row)
		{
			foreach (UltraGridColumn column in row.Band.Columns)
				this.RenderCell(row, column);
			this.outdent();
			this.siwl("</tr>");
		}

		/// <summary>
		/// Renders the cell of <paramref name="row"/> in <paramref name="column"/> (the cell renders itself).
		/// </summary>
		internal virtual void RenderCell(UltraGridRow row, UltraGridColumn column)
		{
			if (column.Index >= row.Cells.Count)
				return;
			if (!this.Compact)
				this.o.Write(this.Indentation);
			((IRenderable)row.Cells[column.Index]).Render(this.o);
			if (!this.Compact)
				this.o.Write(CrLf);
		}

		/// <summary>
		/// Writes the cell as a plain &lt;td&gt; with its text node (text or template item), class and inline style (no script attributes).
		/// </summary>
		protected void RenderPlainCell(UltraGridRow row, UltraGridColumn column)
		{
			if (!this.IsColumnRendered(column) || column.Index >= row.Cells.Count)
				return;
			UltraGridCell cell = row.Cells[column.Index];
			this.siw("<td");
			string cls = column.HasCellStyle ? this.lo.Grid.WebAgent.GetClassName(column.CellStyle) : string.Empty;
			if (cell.HasStyle)
				cls = JoinClasses(cls, cell.Style.CssClass);
			if (cls.Length > 0)
				this.w(" class=\"" + cls + "\"");
			if (cell.HasStyle)
			{
				string css = this.writeStyles(cell.Style, string.Empty);
				if (css.Length > 0)
					this.w(" style=\"" + css.Replace("\"", "'") + "\"");
			}
			this.w(">");
			((IRenderable)((IXPathDataNavigable)cell).GetFirstChild()).Render(this.o);
			this.swl("</td>");
		}

		/// <summary>
		/// Renders the add-new row of the root band in the stationary header (top) or footer (bottom) area.
		/// </summary>
		internal void RenderAddNewRowStationary(AddNewRowView view)
		{
			UltraGridBand band = this.lo.Bands[0];
			UltraGridRow newRow = new UltraGridRow();
			newRow.IsAddNewRow = true;
			for (int i = 0; i < band.Columns.Count; i++)
				newRow.Cells.Add(new UltraGridCell(band.Columns[i].DefaultValue));
			this.RenderTemporaryRow(newRow, view == AddNewRowView.Top);
		}

		/// <summary>
		/// Renders the filter row of the root band in the stationary header (top) or footer (bottom) area.
		/// </summary>
		internal void RenderFilterRowStationary(RowLocation location)
		{
			UltraGridBand band = this.lo.Bands[0];
			UltraGridRow filterRow = new UltraGridRow();
			filterRow.IsFilterRow = true;
			for (int i = 0; i < band.Columns.Count; i++)
				filterRow.Cells.Add(new FilterRowCell());
			this.RenderTemporaryRow(filterRow, location == RowLocation.Top);
		}

		// Puts the row into the root rows for the time it renders, so that it knows its band and layout.
		private void RenderTemporaryRow(UltraGridRow row, bool top)
		{
			RowsCollection rows = this.lo.Rows;
			if (top)
				rows.Insert(0, row, false);
			else
				rows.Add(row, false, false);
			this.RenderRowPreArea(row);
			this.RenderRowLabel(row);
			this.RenderRowData(row);
			rows.Remove(row);
		}

		/// <summary>Writes the script handlers of a row: row selection in the read-only levels that allow it.</summary>
		internal void RenderRowEvent(UltraGridRow row)
		{
			if (!this.ClientScriptEnabled || this.DesignTime)
				return;
			if (this.lo.ReadOnly == ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo)
				this.w(" onmousedown='igtblro_rowClickDown(event);' onmouseup='igtblro_rowClickUp(event,\"" + this.lo.Grid.UniqueID + "\");'");
		}

		/// <summary>Writes a group-by row: its text and, when expanded, the table of its rows.</summary>
		internal virtual void RenderRowGroupBy(GroupByRow row, int width)
		{
			int span = this.VisibleColumnCount(row.Band) + (row.Band.RowSelectorsResolved != RowSelectors.No ? 1 : 0)
				+ (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat ? 1 : 0);
			this.siw("<tr><td colspan='" + span + "'");
			this.RenderGroupByRowStyleClass(row, false);
			this.w(width > 0 ? " style='width:" + width + "px;'>" : ">");
			this.w(row.Column.ConvertToBrowserFriendly(row.Text));
			if (row.Expanded && row.Rows.Count > 0)
				this.RenderTable(row.Rows);
			this.swl("</td></tr>");
		}

		/// <summary>Writes the row that holds the child rows of an expanded row.</summary>
		internal virtual void RenderHiddenRow(UltraGridRow row)
		{
			int span = this.VisibleColumnCount(row.Band) + (row.Band.RowSelectorsResolved != RowSelectors.No ? 1 : 0);
			this.siw("<tr>");
			if (this.lo.Bands.Count > 1 && this.lo.ViewType != ViewType.Flat)
				this.w("<th>&nbsp;</th>");
			this.swl("<td colspan='" + span + "'>");
			UltraGridBand band = this.currentBand;
			this.currentBand = this.lo.Bands[band.Index + 1];
			this.RenderTable(row.Rows);
			this.currentBand = band;
			this.siwl("</td></tr>");
		}

		/// <summary>Writes the class of a group-by row (of its table body when <paramref name="top"/>).</summary>
		internal void RenderGroupByRowStyleClass(GroupByRow row, bool top)
		{
			string cls;
			if (top)
				cls = this.lo.Grid.WebAgent.GetOptimizedClassName(row.Band, GridStyleRole.GrpItem, true);
			else
			{
				cls = this.GetBandGroupClassName(row.Band);
				if (cls.Length == 0)
					cls = this.GetGroupClassName();
				if (row.Selected)
					cls = JoinClasses(cls, row.Band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.SelGrp));
				if (row.HasStyle)
					cls = JoinClasses(cls, this.lo.Grid.WebAgent.GetClassName(row.Style));
			}
			if (cls != null && cls.Length > 0)
				this.w(" class=\"" + cls + "\"");
		}

		/// <summary>Writes the class of the expansion area cell of the band.</summary>
		internal virtual void RenderRowExpAreaBandStyleClass(UltraGridBand band)
		{
			StringBuilder sb = new StringBuilder();
			this.RenderRowExpAreaBandStyleClass(sb, band);
			this.w(sb.ToString());
		}

		/// <summary>Appends the class of the expansion area cell of the band.</summary>
		internal virtual void RenderRowExpAreaBandStyleClass(StringBuilder res, UltraGridBand band)
		{
			string cls = this.GetBandRowExpAreaClassName(band);
			AppendClass(res, cls.Length > 0 ? cls : this.GetRowExpAreaClassName());
		}

		/// <summary>Writes the class of the row selector cell of a row.</summary>
		internal virtual void RenderRowLabelStyleClass(UltraGridRow row)
		{
			this.w(this.ResolveRowLabelStyleString(row));
		}

		/// <summary>Number of columns that have cells in the band's rows.</summary>
		protected int VisibleColumnCount(UltraGridBand band)
		{
			int count = 0;
			foreach (UltraGridColumn column in band.Columns)
			{
				if (this.IsColumnRendered(column))
					count++;
			}
			return count;
		}

		#endregion //Rows
	}
}
