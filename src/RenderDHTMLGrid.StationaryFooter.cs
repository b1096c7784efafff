/*
 * Writes the HTML for the grid's stationary footer as one outer table row. That row holds a div,
 * which wraps a fixed-layout table with column widths in a colgroup, optional bottom add-new and
 * filter row bodies, and a tfoot row of footer cells. Output goes through the renderer's indenting
 * writers, and each indent() is paired with an outdent() before the matching closing tag. Each
 * column's footer markup comes from column.Footer.Render, with currentRows set just for that call.
 * Two static helpers count and index the data rows below group-by rows by recursing into each
 * group.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid {
	using System;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;

	internal partial class RenderDHTMLGrid : GridRendererBase {

		/// <summary>
		/// The layout uses band 0 for indentation, row selectors and footer columns, but
		/// currentBand for heights, padding, spacing and the optional bottom rows.
		/// </summary>
		internal override void RenderFooterStationary() {
			siw("<tr");
			// footerLayoutHeight is used as a row count: above 1 the base height is multiplied by
			// it. For example, 20px with 3 layout rows gives 60px.
			int footerLayoutHeight = this.currentBand.FooterLayout.GetHeight();
			// The band's footer style height wins; the band's resolved row height is only the
			// fallback.
			Unit hgt = this.currentBand.FooterStyleMerged.Height.IsEmpty? this.currentBand.RowHeightResolved : this.currentBand.FooterStyleMerged.Height;
			Unit newHeight = hgt;
			if (footerLayoutHeight > 1) {
				switch (hgt.Type) {
					case UnitType.Percentage:
						newHeight = Unit.Percentage(newHeight.Value * footerLayoutHeight);
						break;

					case UnitType.Pixel:
						// Pixel and point values are cast to int before multiplying, so 20.7pt
						// over 2 rows gives 40pt. Percentages keep their fraction, and other unit
						// types are left unchanged.
						newHeight = Unit.Pixel((int)newHeight.Value * footerLayoutHeight);
						break;

					case UnitType.Point:
						newHeight = Unit.Point((int)newHeight.Value * footerLayoutHeight);
						break;
				}
			}
			int indent = 0;
			int j = 0;
			// j++ sits in the condition, so the scan stops at the first sorted column that is not
			// group-by. Two leading group-by columns with IndentationResolved 20 give indent 40.
			while (j < this.lo.Bands[0].SortedColumns.Count && this.lo.Bands[0].SortedColumns[j++].IsGroupByColumn) {
				indent += this.lo.Bands[0].IndentationResolved;
			}
			// Left padding is added only when band 0 is grouped, Outlook-style group-by margins
			// are on and indent is positive. Outside design mode the div also gets
			// position:relative.
			this.swl(
				"><td align='left' style='overflow:hidden;width:100%;" +
				(this.lo.Bands[0].IsGrouped() && lo.StationaryMarginsOutlookGroupBy && indent > 0 ? "padding-left:" + indent.ToString() + "px;" : string.Empty) +
				"'>" +
				"<div id='" + this.lo.Name + "_fdiv' onscroll=\"igtbl_onStationaryMarginScroll(event, '" + this.lo.Name + "', '" + this.lo.Name +
				"_fdiv" + "')\" style='overflow:hidden;width:100%;" + (this.lo.Grid.IsDesign ? string.Empty : "position:relative;") + "'>");
			this.indent();
			// A width of -1 means no explicit width. Firefox then gets width 100% instead.
			int tableWidth = this.TopTableWidth();
			this.siw(
				"<table border='0' cellpadding='" +
				this.currentBand.CellPaddingResolved.ToString() + "' cellspacing='" +
				this.currentBand.CellSpacingResolved.ToString() + "'" +
				(this.lo.Section508Compliant ? " summary=''" : "") + " style='position:relative;" +
				(this.currentBand.CellSpacingResolved > 0 || this.currentBand.BorderCollapseResolved == BorderCollapse.Separate ? "" : "border-collapse:collapse;") +
				"table-layout:fixed;height:100%;" +
				(tableWidth != -1? "width:" + tableWidth.ToString() + "px;" : (this.lo.Grid.Client.IsFirefox? "width: 100%" : string.Empty)) + "'" +
				" bandNo='0'"
			);
			// The client table event markup is written only when a bottom add-new row or a bottom
			// filter row will be rendered.
			if ((this.currentBand.AddNewRow.VisibleResolved == AddNewRowVisible.Yes &&
				 this.currentBand.AddNewRow.ViewResolved == AddNewRowView.Bottom) ||
				 (this.currentBand.FilterUITypeResolved == FilterUIType.FilterRow &&
				  this.currentBand.FilterRowViewResolved == RowLocation.Bottom))
				this.RenderTableEvent();
			this.swl(">");
			this.indent();

			this.siwl("<colgroup>");
			this.indent();
			// An indentation col exists only for hierarchical views (more than one band, not
			// flat), and it is hidden when the indentation is 0.
			if (this.lo.Bands.Count > 1 &&
				this.lo.ViewType != Infragistics.WebUI.UltraWebGrid.ViewType.Flat)
				this.siwl("<col width='" +
					this.lo.Rows.Band.GetIndentationString(true) +
					"'" + (this.lo.Rows.Band.IndentationResolved == 0 ? " style='display:none'" : string.Empty) +
					" />");
			if (this.lo.Rows.Band.RowSelectorsResolved != RowSelectors.No)
				this.siwl(
					"<col width='" +
					this.lo.Rows.Band.GetRowSelectorWidthString() +
					"' />");
			// Under IE9+ with fixed headers, non-fixed columns don't get a col each. Their widths
			// are summed into one col, so 100 and 150 give a single col of 250.
			double sbWidth = 0;
			foreach (UltraGridColumn column in this.currentBand.Columns) 
			{
				if (column.ServerOnly || column.Hidden) continue;
				// Group-by columns are left out unless the band keeps group-by columns visible.
				if (column.IsGroupByColumn  && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)	continue;
				Unit width = column.WidthResolved;
				// In IE7-compatible XHTML output with fixed headers, non-fixed columns get their
				// width widened by CalcWidthPlus using the footer style.
				if (this.lo.Grid.Client.IsIE7Compat && this.lo.UseFixedHeaders && !column.Header.Fixed && this.lo.Grid.IsXHTML) {
					width = GridItemStyle.CalcWidthPlus(column.FooterStyleMerged, width);
				}

				if (this.lo.Grid.Client.IsIE9Plus && this.lo.UseFixedHeaders && !(this.lo.Grid.Client.IsIE9Plus && column.Header.Fixed))
				{
					sbWidth += width.Value;
					continue;
				}

				this.siwl(
					"<col width='" +
					width.ToString() +
					"'" +
					" />");
			}
			if (sbWidth > 0)
			{
				this.siwl(
					"<col width='" +
					sbWidth.ToString() +
					"'" +
					" />");
			}

			// Hidden client columns get 1px display:none cols after the visible ones, so the col
			// count still matches every client-side cell.
			foreach (UltraGridColumn column in this.currentBand.Columns) {
				if (!column.Hidden || column.ServerOnly) continue;
				if (column.IsGroupByColumn &&  column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)	continue;
				this.siwl("<col width='1' style='display:none;' />");
			}
			this.outdent();
			this.siwl("</colgroup>");

			// The bottom add-new body also requires adding to be allowed and the band to be
			// ungrouped.
			if (this.currentBand.AddNewRow.VisibleResolved == AddNewRowVisible.Yes &&
				this.currentBand.AddNewRow.ViewResolved == AddNewRowView.Bottom &&
				this.currentBand.AllowAddResolved == AllowAddNew.Yes &&
				!this.currentBand.IsGrouped()) {
				// With optimized CSS names, the body takes band 0's Item class, and the attribute
				// is written only when that name is non-empty.
				if (this.lo.OptimizeCSSClassNamesOutputResolved) {
					this.siw("<tbody");
					string CssClassName = this.lo.Grid.WebAgent.GetOptimizedClassName(this.lo.Bands[0], GridStyleRole.Item, true);
					if (!UltraWebGrid.IsNullOrEmpty(CssClassName)) {
						w(" class=\"");
						w(CssClassName);
						w("\"");
					}
					this.swl(">");
				} else {
					this.siwl("<tbody>");
				}
				this.indent();
				this.RenderAddNewRowStationary(Infragistics.WebUI.UltraWebGrid.AddNewRowView.Bottom);
				this.outdent();
				this.siwl("</tbody>");
			}
			// The bottom filter row body needs row filtering enabled, the FilterRow UI type and
			// the Bottom location.
			if (this.currentBand.AllowRowFilteringResolved != RowFiltering.No &&
				this.currentBand.FilterUITypeResolved == FilterUIType.FilterRow &&
				this.currentBand.FilterRowViewResolved == RowLocation.Bottom) {
				if (this.lo.OptimizeCSSClassNamesOutputResolved) {
					this.siw("<tbody");
					string CssClassName = this.lo.Grid.WebAgent.GetOptimizedClassName(this.lo.Bands[0], GridStyleRole.Item, true);
					if (!UltraWebGrid.IsNullOrEmpty(CssClassName)) {
						w(" class=\"");
						w(CssClassName);
						w("\"");
					}
					this.swl(">");
				} else {
					this.siwl("<tbody>");
				}
				this.indent();
				this.RenderFilterRowStationary(Infragistics.WebUI.UltraWebGrid.RowLocation.Bottom);
				this.outdent();
				this.siwl("</tbody>");
			}

			this.siw("<tfoot");
			// The tfoot id and stationary marker are written only for ReadOnly.LevelTwo.
			if (this.lo.ReadOnly == ReadOnly.LevelTwo) {
				this.wf(" id='{0}_foot'", this.lo.Name);
				this.w(" stationary='true'");
			}
			string CssClsName = this.lo.Grid.WebAgent.GetOptimizedClassName(this.lo.Bands[0], GridStyleRole.Footer, true);
			if (!UltraWebGrid.IsNullOrEmpty(CssClsName)) {
				w(" class=\"");
				w(CssClsName);
				w("\"");
			}
			// The row height comes from the band footer height, then the layout footer height,
			// then the band row height. The last applies only to a one-row footer layout;
			// otherwise no height style is written.
			bool hasHeightLayout = footerLayoutHeight > 1;
			Unit rowHght = Unit.Empty;
			if (this.currentBand.FooterStyleMerged.Height.IsEmpty) {
				if (this.lo.FooterStyleMerged.Height.IsEmpty) {
					if (!hasHeightLayout) rowHght = this.currentBand.RowHeightResolved;
				} else {
					rowHght = this.lo.FooterStyleMerged.Height;
				}
			} else {
				rowHght = this.currentBand.FooterStyleMerged.Height;
			}
			this.swl("><tr");
			if (rowHght != Unit.Empty) w(" style=\"height:" + rowHght.ToString() + "\"");
			w(">");
			this.indent();
			// This th is the hierarchy indentation cell. It spans all footer layout rows and holds
			// a hidden blank image.
			if (this.lo.Bands.Count > 1 &&
				this.lo.ViewType != Infragistics.WebUI.UltraWebGrid.ViewType.Flat) {
				this.siw("<th");
				RenderColumnNonSelFooterBandStyleClass(this.lo.Bands[0]);
				if (this.currentBand.IndentationResolved == 0) {
					if (this.lo.IsNetscapeUpLevelBrowser() || this.lo.Grid.Client.IsIEStandards)
						this.w(" style='display:none'");
				}
				if (this.currentBand.HasFooterLayout && footerLayoutHeight > 1)
					this.w(" rowspan='" + footerLayoutHeight.ToString() + "'");
				this.w(" width='" + this.currentBand.GetIndentationString(true) + "'");
				// hgt is overwritten here, so the row selector cell below sees the multiplied
				// height as well.
				if (footerLayoutHeight > 1) hgt = newHeight;
				if (!hgt.IsEmpty) this.w(" height='" + hgt.ToString() + "'");
				int cellAdjust = 0;
				// cellAdjust adds left and right header padding plus left and right border widths.
				// A per-side width is preferred over the general BorderWidth. Padding 2+2 with
				// borders 1+1 gives 6.
				if (this.lo.IsNetscapeUpLevelBrowser()) {
					if (this.currentBand.HeaderStyleMerged.HasPadding &&
						!this.currentBand.HeaderStyleMerged.Padding.Left.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.Padding.Left.Value;
					if (this.currentBand.HeaderStyleMerged.HasPadding &&
						!this.currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.Padding.Right.Value;
					if (this.currentBand.HeaderStyleMerged.HasBorderDetails &&
						!this.currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
					else if (!this.currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderWidth.Value;
					if (this.currentBand.HeaderStyleMerged.HasBorderDetails &&
						!this.currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
					else if (!this.currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderWidth.Value;
				}
				this.swl(
					"><img src='" +
					this.lo.ImageUrls.BlankImageResolved +
					"' border='0'" +
					(this.lo.Section508Compliant ? String.Format(" alt='{0}'", this.lo.Images.BlankImage.AlternateText) : "") +
					" imgType='blank'" + 
					(cellAdjust > 0 ? " width='" + (this.currentBand.IndentationResolved > cellAdjust ? this.currentBand.IndentationResolved - cellAdjust : 0).ToString() + "px'" : string.Empty) +
					" style='visibility:hidden;' /></th>");
			}
			if (this.lo.Bands[0].RowSelectorsResolved != RowSelectors.No) {
				this.siw("<th");
				RenderColumnNonSelFooterBandStyleClass(this.lo.Bands[0]);
				if (this.currentBand.HasFooterLayout && footerLayoutHeight > 1)
					this.w(" rowspan='" + footerLayoutHeight.ToString() + "'");
				this.w(" width='" + this.currentBand.GetRowSelectorWidthString() + "'");
				if (footerLayoutHeight > 1) hgt = newHeight;
				if (!hgt.IsEmpty) this.w(" height='" + hgt.ToString() + "'");
				int cellAdjust = 0;
				if (this.lo.IsNetscapeUpLevelBrowser()) {
					if (this.currentBand.HeaderStyleMerged.HasPadding &&
						!this.currentBand.HeaderStyleMerged.Padding.Left.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.Padding.Left.Value;
					if (this.currentBand.HeaderStyleMerged.HasPadding &&
						!this.currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.Padding.Right.Value;
					if (this.currentBand.HeaderStyleMerged.HasBorderDetails &&
						!this.currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
					else if (!this.currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderWidth.Value;
					if (this.currentBand.HeaderStyleMerged.HasBorderDetails &&
						!this.currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
					else if (!this.currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
						cellAdjust += (int)this.currentBand.HeaderStyleMerged.BorderWidth.Value;
				}
				// If the selector width is empty, not in pixels or no larger than cellAdjust, the
				// width is based on 22. That gives 22-cellAdjust, or 22 when cellAdjust is above
				// 22. Otherwise width 30px with adjust 6 gives 24px.
				this.swl(
					"><img src='" +
					this.lo.ImageUrls.BlankImageResolved +
					"' border='0'" +
					(this.lo.Section508Compliant ? String.Format(" alt='{0}'", this.lo.Images.BlankImage.AlternateText) : "") +
					" imgType='blank'" + (cellAdjust > 0 ? " width='" + (this.currentBand.RowSelectorStyleMerged.Width.IsEmpty ||
					 this.currentBand.RowSelectorStyleMerged.Width.Type != UnitType.Pixel || this.currentBand.RowSelectorStyleMerged.Width.Value <= cellAdjust ? 
					(cellAdjust > 22 ? 22 : 22 - cellAdjust) : (int)this.currentBand.RowSelectorStyleMerged.Width.Value - cellAdjust).ToString() + "px'" : string.Empty) +
					" style='visibility:hidden;' /></th>");
			}
			// A custom footer layout renders its own cells; currentRows is set only for the
			// duration of that call.
			if (!this.currentBand.FooterLayout.IsDefault()) {
				this.currentRows = this.lo.Rows;
				this.currentBand.FooterLayout.Render(this);
				this.currentRows = null;
			} else {
				// In the default layout with fixed headers, the first non-fixed column opens one
				// scrolling th that holds the rest of the footers. useFixedHeaders is then cleared
				// so this happens only once.
				bool useFixedHeaders = this.lo.UseFixedHeaders;
				int visibleColumnArrayIndex = 0;
				foreach (UltraGridColumn column in this.lo.Bands[0].Columns) {
					if (!column.Header.IsFixed && useFixedHeaders != false) {
						// colspan is ClientCount minus the non-server-only columns already passed.
						// With ClientCount 6 and two fixed columns before it, the colspan is 4.
						this.siwl("<th" + (!this.lo.OptimizeCSSClassNamesOutputResolved ? string.Empty : " class=\"" + this.lo.AppStylingParticipant.WebAgent.GetClassName(this.lo.StopperStyle, false) + "\"") + " colspan='" + (column.Band.Columns.ClientCount - visibleColumnArrayIndex).ToString() + "' style='text-align:left;vertical-align:top;" + ((this.lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional || this.lo.Grid.IsDesign) && this.lo.Grid.Client.IsIE7Compat ? "height:" + column.GetFooterHeightResolved(true).ToString() + ";" : string.Empty) + (this.lo.Grid.IsXHTML ? string.Empty : "width:100%") + "'>");
						this.indent();

						this.siwl("<div id='" + this.lo.Name + "_drs' style='" + (rowHght.IsEmpty ? "overflow-x:hidden;" : "overflow:hidden;") + (this.lo.Grid.IsXHTML && !this.lo.Grid.Client.IsIE6 ? string.Empty : "height:100%;") + "position:relative;'>");
						this.indent();

						global::StyleBuilder StyleAttr = new global::StyleBuilder("position:relative;table-layout:fixed;");
						// The inner table is shifted left by the stored scroll offset, so
						// ScrollLeft 50 becomes left:-50px. Nothing is added when ScrollLeft is 0.
						StyleAttr.AddStyle(this.lo.ScrollLeft > 0, "left", Unit.Pixel(this.lo.ScrollLeft * -1));

						this.siwl("<table border='0' cellspacing='0' cellpadding='0'" + StyleAttr.ToStyleAttribute());
						if (!this.lo.Grid.IsXHTML)
							this.siwl(" height='100%'");

						if (!this.lo.Grid.Client.IsIE7Compat) {
							this.siwl(" width='1'");
						}
						this.siwl(">");

						this.indent();
						this.siwl("<colgroup>");
						this.indent();
						// This inner colgroup covers only columns from this one to the end. It
						// uses the same skip rules as the outer one, and hidden ones get trailing
						// display:none cols.
						for (int i = column.Index; i < column.Band.Columns.Count; i++) {
							UltraGridColumn col = column.Band.Columns[i];
							Unit width = col.WidthResolved;
							if (col.ServerOnly || col.Hidden) continue;
							if (col.IsGroupByColumn && col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)	
								continue;
							this.siwl(
								"<col width='" +
								width.ToString() +
								"'" +
								" />");
						}
						for (int i = column.Index; i < column.Band.Columns.Count; i++) {
							UltraGridColumn col = column.Band.Columns[i];
							if (col.ServerOnly || !col.Hidden) continue;
							if (col.IsGroupByColumn && col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No) continue;
							this.siwl("<col width='1px' style='display:none;' />");
						}
						this.outdent();
						this.siwl("</colgroup>");
						this.siwl("<tr>");
						this.indent();
						useFixedHeaders = false;
					} else if (!column.ServerOnly) visibleColumnArrayIndex++;
					// Each footer is rendered whether or not the fixed-header wrapper was just
					// opened. Footers after that point land inside the inner table row.
					this.RenderColumnFooter(this.lo.Rows, column);
				}
				// The wrapper closes only if it was opened, which is exactly when useFixedHeaders
				// went from true to false.
				if (this.lo.UseFixedHeaders && !useFixedHeaders) {
					this.outdent();
					this.siwl("</tr>");
					this.outdent();
					this.siwl("</table>");
					this.outdent();
					this.siwl("</div>");
					this.outdent();
					this.siwl("</th>");
				}
			}
			// These outdents pair with the indents done after the tfoot row, the outer table and
			// the div.
			this.outdent();
			this.siwl("</tr></tfoot>");
			this.outdent();
			this.siwl("</table>");
			this.outdent();
			this.siwl("</div></td></tr>");
		}

		internal override void RenderColumnFooter(RowsCollection rows, UltraGridColumn column) {
			this.currentRows = rows;
			// currentRows is reset to null after rendering, so later code doesn't see a stale row
			// collection.
			column.Footer.Render(this);
			this.currentRows = null;
		}

		internal override void RenderColumnFooter(StringBuilder res, UltraGridColumn column) {
			StringBuilder begText = new StringBuilder();
			// The prefix is level copies of inchar. It stays empty for Netscape or compact
			// rendering.
			if (!this.lo.IsNetscape() && !this.lo.CompactRendering)
				for (int i = 0; i < this.level; i++)
					begText.Append(inchar);
			column.Footer.Render(res, this, begText.ToString());
		}

		internal override void RenderColumnFooterPreArea(RowsCollection rows, UltraGridColumn column) {
			// sbRender is a shared buffer. It is cleared first, so earlier contents never leak
			// into this footer's attributes.
			this.sbRender.Remove(0, this.sbRender.Length);
			this.RenderColumnFooterPreArea(this.sbRender, column);
			this.w(this.sbRender.ToString());
		}

		internal override void RenderColumnFooterPreArea(StringBuilder res, UltraGridColumn column) {
			// The id takes the form name_f_band_column, using currentBand's index and
			// column.Index.
			res.Append(" id='" + this.lo.Name + "_f_" + this.currentBand.Index.ToString() + "_" + column.Index.ToString() + "'");
			res.Append(this.ResolveColumnFooterStyleString(column));
			if (column.Hidden) res.Append(" style='display:none;'");
			// The width attribute is written only when stationary margins include the footer.
			if (this.lo.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.Footer ||
				this.lo.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.HeaderAndFooter) {
				if (column.WidthResolved != Unit.Empty) {
					res.Append(" width='" + column.WidthResolved.ToString() + "'");
				}
			}
			// When the column's band has a footer height, currentBand's footer height is the value
			// used.
			Unit hgt = column.Band.FooterStyleMerged.Height.IsEmpty? column.Band.RowHeightResolved : this.currentBand.FooterStyleMerged.Height;
			// The condition tests the header layout's SpanY, but the multiplier is the footer's
			// SpanY. Pixel and point values are truncated to int first.
			if (column.Band.HasHeaderLayout && column.Header.RowLayoutColumnInfo.SpanY > 1) {
				switch (hgt.Type) {
					case UnitType.Percentage:
						hgt = Unit.Percentage(hgt.Value * column.Footer.RowLayoutColumnInfo.SpanY);
						break;

					case UnitType.Pixel:
						hgt = Unit.Pixel((int)hgt.Value * column.Footer.RowLayoutColumnInfo.SpanY);
						break;

					case UnitType.Point:
						hgt = Unit.Point((int)hgt.Value * column.Footer.RowLayoutColumnInfo.SpanY);
						break;
				}
			}
			res.Append(" height='" + hgt.ToString() + "'");
		}
		/// <summary>
		/// Reads rows[0] first, so it expects a non-empty collection. For group-by rows it sums its
		/// own result over each group's child rows.
		/// </summary>
		private static int GetNGRowsCount(RowsCollection rows) {
			if (rows[0] is GroupByRow) {
				int count = 0;
				for (int i = 0; i < rows.Count; i++)
					count += GetNGRowsCount(rows[i].Rows);
				return count;
			}
			UltraGridLayout lo = rows.Band.Layout;
			// In band 0 with XML load-on-demand, the count is the grid's server row total rather
			// than the rows present here.
			if (rows.Band.Index == 0 && lo.LoadOnDemand == LoadOnDemand.Xml) {
				return lo.Grid.serverRowsLength;
			}
			return rows.Count;
		}

		/// <summary>
		/// Maps a flat row number into nested groups by subtracting each group's count until it
		/// fits. With groups of 3 and 5 rows, rowNo 4 goes to index 1 of the second group.
		/// </summary>
		private static UltraGridRow GetNGRow(RowsCollection rows, int rowNo) {
			if (rows[0] is GroupByRow) {
				for (int i = 0; i < rows.Count; i++) {
					int count = GetNGRowsCount(rows[i].Rows);
					if (rowNo < count) return GetNGRow(rows[i].Rows, rowNo);
					rowNo -= count;
				}
			}
			return rows[rowNo];
		}
	}
}
