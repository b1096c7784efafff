/*
 * Writes the stationary header block of the grid as one table row. That row holds a clipping div,
 * and the div holds an inner table. The inner table has a colgroup of column widths, a thead with
 * the corner and row-selector cells and every column header, and optional tbodies for a top filter
 * row and a top add-new row. Markup goes out through the shared writer helpers, and every indent()
 * is matched by an outdent() as each nested element closes. The RenderColumnHeader overloads pass
 * the work to the column's own Header.Render along with the shared currentRows.
 */
using System;
using System.Drawing;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Caching;
using System.Security.Permissions;
using Infragistics.WebUI.Shared;
using System.Collections.Generic;


namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid: GridRendererBase
	{
		internal override void RenderHeaderStationary()
		{
			// nHeight is the number of header rows in the band's layout. The header height falls
			// back to the band's row height when the header style sets no height.
			int nHeight = currentBand.HeaderLayout.GetHeight();
			Unit unitHeaderHeight = currentBand.HeaderStyleMerged.Height.IsEmpty ? currentBand.RowHeightResolved : currentBand.HeaderStyleMerged.Height;
			Unit unitH = unitHeaderHeight;
			// With several header rows the single-row height is scaled by the row count, for
			// example 20px with 3 rows gives 60px. The Pixel and Point values are cast to int
			// before the multiply, so 20.5px with 2 rows gives 40px. Other unit types keep the
			// single-row height.
			if (nHeight > 1)
			{
				switch (unitH.Type)
				{
					case System.Web.UI.WebControls.UnitType.Pixel:
						unitH = Unit.Pixel((int)unitH.Value * nHeight);
						break;
					case System.Web.UI.WebControls.UnitType.Percentage:
						unitH = Unit.Percentage(unitH.Value * nHeight);
						break;
					case System.Web.UI.WebControls.UnitType.Point:
						unitH = Unit.Point((int)unitH.Value * nHeight);
						break;
				}
			}

			siw("<tr>");

			// Counts the group-by columns at the front of band 0's sorted column list and adds one
			// band indentation for each. The i++ in the condition moves past each tested column,
			// so the loop stops at the first column that is not group-by, or at the end of the
			// list. For example, two leading group-by columns with an indentation of 22 give 44.
			int nIndentation = 0;
			int i = 0;
			while (i < lo.Bands[0].SortedColumns.Count && 
				lo.Bands[0].SortedColumns[i++].IsGroupByColumn)
			{
				nIndentation += lo.Bands[0].IndentationResolved;
			}
			
			// The style attribute is left open here so the padding and vertical-align rules can be
			// appended before it is closed further down.
			string headerCellTag = "<td align=\"left\" style=\"overflow:hidden;width:100%;"; 
			lo.IsNetscapeUpLevelBrowser();
			if (lo.Bands[0].IsGrouped() && lo.StationaryMarginsOutlookGroupBy && nIndentation > 0)
			{
				headerCellTag += "padding-left:" + nIndentation + "px;";
			}
			if (lo.Grid.Client.IsFirefox)
			{
				headerCellTag += "vertical-align:top;";
			}
			
			headerCellTag += "\">";

			swl(headerCellTag);

			// The div is named after the grid with an _hdiv suffix, and its onscroll handler is
			// given that same id. The position:relative rule is left out at design time.
			string renderString = "<div id='" + lo.Name + "_hdiv' onscroll=\"igtbl_onStationaryMarginScroll(event, '" + lo.Name + "', '" + lo.Name + "_hdiv')\" style='overflow:hidden;width:100%;" +
				(lo.Grid.IsDesign ? "" : "position:relative;") +
				"'>";
			
			swl(renderString);

			indent();
			// A value of -1 is treated as no explicit width, and the table then gets at most a
			// 100% width below.
			int tableWidth = TopTableWidth();

			string s = "<table border='0' cellpadding='" + currentBand.CellPaddingResolved + "' cellspacing='" + currentBand.CellSpacingResolved + "'" + (lo.Section508Compliant ? " summary=''" : "");
			StyleBuilder _attr = new StyleBuilder("position:relative;table-layout:fixed;height:100%;");
			// Borders are collapsed only when cell spacing is zero or less and the band does not
			// ask for separate borders.
			_attr.AddStyle(currentBand.CellSpacingResolved <= 0 && currentBand.BorderCollapseResolved != BorderCollapse.Separate, "border-collapse", "collapse");
			// Without fixed headers the whole table is moved left by the current horizontal
			// scroll, so ScrollLeft 120 gives left:-120px. With fixed headers the same shift is
			// applied to the nested table of the stopper cell instead.
			if (!lo.UseFixedHeaders)
				_attr.AddStyle(lo.ScrollLeft > 0, "left", Unit.Pixel(lo.ScrollLeft * -1));
				

			// Only Firefox and IE standards mode get width:100% when no pixel width is known.
			// Other clients get no width rule.
			if (tableWidth == -1)
				_attr.AddStyle(lo.Grid.Client.IsFirefox || lo.Grid.Client.IsIEStandards, "width", Unit.Percentage(100));
			else
				_attr.AddStyle("width", Unit.Pixel(tableWidth));
			
			s += _attr.ToStyleAttribute();
			
			s += " bandNo='0'";
			if (RenderStaticTableFirefox(lo.Grid.Rows))
			{
				// Since we don't really know what the proper width should be, the goal is to set it to a wide value that way
				// the browser will respect the table and tr/td widths. Overflow will be hidden anyway so we shouldn't have an issue here.
				s += " width='1' ";
			}
			w(s);

			// Because && binds tighter than ||, either a visible top add-new row or a top filter
			// row triggers RenderTableEvent. It runs before the ">" so its output falls inside the
			// table tag.
			if (currentBand.AddNewRow.VisibleResolved == AddNewRowVisible.Yes &&
				currentBand.AddNewRow.ViewResolved == AddNewRowView.Top ||
				currentBand.FilterUITypeResolved == FilterUIType.FilterRow &&
				currentBand.FilterRowViewResolved == RowLocation.Top)
				RenderTableEvent();
			swl(">");
			indent();
			
			// The col elements go in the same order as the header cells: the indentation column
			// (only with several bands outside flat view), the row-selector column, the visible
			// columns, and last the hidden columns.
			siwl("<colgroup>");
			indent();
			if ( lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat )
			{
				siwl("<col width='" + lo.Rows.Band.GetIndentationString(true) + "'" +
														(lo.Rows.Band.IndentationResolved == 0 ? " style='display:none'" : string.Empty) + " />");
			}

			if (lo.Rows.Band.RowSelectorsResolved != RowSelectors.No)
			{
				siwl("<col width='" + lo.Rows.Band.GetRowSelectorWidthString() + "' />");
			}

			double extraWidth = 0;
			foreach (UltraGridColumn column in currentBand.Columns)
			{
				if (column.ServerOnly || column.Hidden)
					continue;

				if (column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
					continue;

				Unit width = column.WidthResolved;
				// In IE7 compatibility mode with fixed headers and XHTML, each unfixed column's
				// width is enlarged by its header style through CalcWidthPlus.
				if (lo.Grid.Client.IsIE7Compat && lo.UseFixedHeaders && !column.Header.Fixed && lo.Grid.IsXHTML)
				{
					width = GridItemStyle.CalcWidthPlus(column.HeaderStyleMerged, width);
				}
				
				// On IE9+ with fixed headers, unfixed columns get no col of their own. Their
				// widths are summed into a single col at the end, so unfixed columns of 100 and
				// 150 become one col of width 250.
				if (!lo.Grid.Client.IsIE9Plus || !lo.UseFixedHeaders  || lo.Grid.Client.IsIE9Plus && column.Header.Fixed)
					siwl("<col width='" + width + "'" + " />");
				else if ( lo.Grid.Client.IsIE9Plus && !column.Header.Fixed )
					extraWidth += width.Value;
			}


			if ( extraWidth > 0 )
			{
				siwl("<col width='" + extraWidth + "'" + " />");
			}

			// Hidden columns that are not server-only each get a col that is 1 wide and set to
			// display:none. These come after all the visible ones.
			foreach (UltraGridColumn column in currentBand.Columns)
			{
				if (!column.Hidden || column.ServerOnly)
					continue;

				if (column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
					continue;

                siwl("<col width='1' style='display:none;' />");
			}

			outdent();
			siwl("</colgroup>");

			// These four locals are assigned only in the default-layout branch below.
			int lastStopper;
			bool needsStopper;
			Unit stopperHeight;
			string fixedPadding;

			siw("<thead");
			{
				// The optimized header class for band 0 is written only when one is returned.
				string optStyleName = lo.Grid.WebAgent.GetOptimizedClassName(lo.Bands[0], GridStyleRole.Header, true);

				if (!UltraWebGrid.IsNullOrEmpty(optStyleName))
				{
					w(" class=\"");
					w(optStyleName);
					w("\"");
				}
				// When ReadOnly is NotSet, the thead gets the full set of interactive header
				// handlers, each given the grid name. Otherwise it gets only the igtblro mouse
				// handlers, an id made from the grid name with a _head suffix, and a stationary
				// flag.
				if (lo.ReadOnly == ReadOnly.NotSet)
				{
					w(" onmousedown='igtbl_headerClickDown(event,\"" + lo.Name + "\");'" +
						" onmouseup='igtbl_headerClickUp(event,\"" + lo.Name + "\");'" +
						" onmouseout='igtbl_headerMouseOut(event,\"" + lo.Name + "\");'" +
						" onmousemove='igtbl_headerMouseMove(event,\"" + lo.Name + "\");'" +
						" onmouseover='igtbl_headerMouseOver(event,\"" + lo.Name + "\");'");

					w(" oncontextmenu='igtbl_headerContextMenu(event,\"" + lo.Name + "\");'");

					w(" ondblclick='igtbl_cellDblClick(event,\"" + lo.Name + "\");'");
				}
				else
				{
					w(" onmousedown='igtblro_headerClickDown(event);'");
					w(" onmouseup='igtblro_headerClickUp(event,\"" + lo.Grid.UniqueID + "\");'");
					w(" onmousemove='igtblro_headerMouseMove(event);'");
					wf(" id='{0}_head'", lo.Name);
					w(" stationary='true'");
				}

				w("><tr");
				{
					// The tr height is set only with fixed headers. It comes from the band's
					// header style height, then the grid's header style height, then the band's
					// row height. The band row height is skipped when the header has several rows,
					// and an empty value writes no attribute.
					Unit rowElementHeight = Unit.Empty;
					if (lo.UseFixedHeaders)
					{
						bool multiRow = nHeight > 1;
						if (currentBand.HeaderStyleMerged.Height.IsEmpty)
						{
							if (lo.HeaderStyleMerged.Height.IsEmpty)
							{
								if (!multiRow)
									rowElementHeight = currentBand.RowHeightResolved;
							}
							else
								rowElementHeight = lo.HeaderStyleMerged.Height;
						}
						else
							rowElementHeight = currentBand.HeaderStyleMerged.Height;
						if (rowElementHeight != Unit.Empty)
						{
							w(" height='" + rowElementHeight.ToString() + "'");
						}
					}

					swl(">");
					indent();

					// Records that the corner image has already gone into the indentation cell, so
					// that the row-selector cell does not write it a second time.
					bool renderedCorner = false;
					if (lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat)
					{
						renderedCorner = true;
						siw("<th");
						RenderColumnNonSelHeaderBandStyleClass(lo.Bands[0]);

						// A band with zero indentation hides this cell on Netscape up-level
						// browsers and in IE standards mode.
						if (currentBand.IndentationResolved == 0)
						{
							if (lo.IsNetscapeUpLevelBrowser() || lo.Grid.Client.IsIEStandards)
								w(" style='display:none'");
						}

						if (currentBand.HasHeaderLayout && nHeight > 1)
							w(" rowspan='" + nHeight + "'");

						w(" width='" + currentBand.GetIndentationString(true) + "'");
						// For multi-row headers, rowElementHeight is set to the scaled height
						// after the tr tag has been written. It then decides the overflow rule of
						// the stopper div.
						if (nHeight > 1) rowElementHeight = unitH;
						if (!unitHeaderHeight.IsEmpty) w(" height='" + unitHeaderHeight.ToString() + "'");
						
						w(">");

						if (lo.ImageUrls.GridCornerImage != "")
						{
							w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" + 
								(lo.Section508Compliant ? string.Format(" alt='{0}'", lo.Images.GridCornerImage.AlternateText) : "" ) +
								" border='0'" +
								(lo.ClientSideEvents.GridCornerImageClickHandler == null ? "" : " onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'") +
								" />");
						}
						else
						{
							// On Netscape up-level browsers the header's left and right padding
							// and border widths are added up, using the per-side border widths
							// before the general width. The blank image is made that much narrower
							// than the indentation: indentation 22 with 3+3 padding and 1+1 border
							// gives 14px. If the total is not below the indentation the width is
							// 0, and with no padding no width is written.
							int padding = 0;
							if (lo.IsNetscapeUpLevelBrowser())
							{
								if (currentBand.HeaderStyleMerged.HasPadding &&
									!currentBand.HeaderStyleMerged.Padding.Left.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.Padding.Left.Value;
								if (currentBand.HeaderStyleMerged.HasPadding &&
									!currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.Padding.Right.Value;
								if (currentBand.HeaderStyleMerged.HasBorderDetails &&
									!currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
								else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
								if (currentBand.HeaderStyleMerged.HasBorderDetails &&
									!currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
								else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
							}
							w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" +
								(lo.Section508Compliant ? string.Format(" alt='{0}'", lo.Images.BlankImage.AlternateText) : "" ) +
								" border='0'" +
								(padding > 0 ? " width='" + (currentBand.IndentationResolved > padding ? currentBand.IndentationResolved - padding : 0) + "px'" : string.Empty) +
								" imgType='blank' style='visibility:hidden;' />");
						}

						swl("</th>");
					}
					
					if (lo.Bands[0].RowSelectorsResolved != RowSelectors.No)
					{
						siw("<th");
						RenderColumnNonSelHeaderBandStyleClass(lo.Bands[0]);

						if (currentBand.HasHeaderLayout && nHeight > 1)
							w(" rowspan='" + nHeight + "'");
						w(" width='" + currentBand.GetRowSelectorWidthString() + "'");
						if (nHeight > 1) rowElementHeight = unitH;
						if (!unitHeaderHeight.IsEmpty) w(" height='" + unitHeaderHeight.ToString() + "'");
						w(">");

						if (!renderedCorner && lo.ImageUrls.GridCornerImage != "")
						{
							w("<img src='" + lo.ImageUrls.GridCornerImageResolved + "'" + 
								(lo.Section508Compliant ? string.Format(" alt='{0}'", lo.Images.GridCornerImage.AlternateText) : "" ) +
								" border='0'" +
								(lo.ClientSideEvents.GridCornerImageClickHandler == null ? "" : " onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'") +
								" />");
						}
						else
						{
							// The same padding total is used here. The image width is the pixel
							// row-selector width minus the padding when that width is larger than
							// the padding, otherwise 22 minus the padding, or 22 when the padding
							// is over 22. For example, padding 6 with no selector width gives
							// 16px.
							int padding = 0;
							if (lo.IsNetscapeUpLevelBrowser())
							{
								if (currentBand.HeaderStyleMerged.HasPadding &&
									!currentBand.HeaderStyleMerged.Padding.Left.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.Padding.Left.Value;
								if (currentBand.HeaderStyleMerged.HasPadding &&
									!currentBand.HeaderStyleMerged.Padding.Right.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.Padding.Right.Value;
								if (currentBand.HeaderStyleMerged.HasBorderDetails &&
									!currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthLeft.Value;
								else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
								if (currentBand.HeaderStyleMerged.HasBorderDetails &&
									!currentBand.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderDetails.WidthRight.Value;
								else if (!currentBand.HeaderStyleMerged.BorderWidth.IsEmpty)
									padding += (int)currentBand.HeaderStyleMerged.BorderWidth.Value;
							}
                            // At design time nothing is written inside the row-selector cell.
                            if (lo.Grid.IsDesign)
                                w("");
                            else
							w("<img src='" + lo.ImageUrls.BlankImageResolved + "'" +
								(lo.Section508Compliant ? string.Format(" alt='{0}'", lo.Images.BlankImage.AlternateText) : "") +
								" border='0'" +
								(padding > 0 ?
										" width='" +
										((!currentBand.RowSelectorStyleMerged.Width.IsEmpty && currentBand.RowSelectorStyleMerged.Width.Type == UnitType.Pixel &&
												currentBand.RowSelectorStyleMerged.Width.Value > padding) ? (int)currentBand.RowSelectorStyleMerged.Width.Value - padding : 
													(padding <= 22) ? 22 - padding : 22) +
													"px'"
								: string.Empty) +
								" imgType='blank' style='visibility:hidden;' />");
						}

						swl("</th>");
					}

					// A custom header layout renders its own cells. The default layout below
					// writes one header per column of band 0.
					if (!currentBand.HeaderLayout.IsDefault())
						currentBand.HeaderLayout.Render(this);
					else
					{
						// With fixed headers, the first unfixed column opens a single stopper th.
						// The remaining headers are rendered into a nested table inside it, and
						// needsStopper turns false so that this happens only once. lastStopper
						// counts the non-server-only columns before it, so with ClientCount 6 and
						// two fixed columns first, the colspan is 4.
						needsStopper = lo.UseFixedHeaders;
						stopperHeight = lo.bands[0].Columns.MaxHeaderHeightPixels();
						lastStopper = 0;
						foreach (UltraGridColumn c in lo.Bands[0].Columns)
						{
							// Picks the stopper cell's height rule, which is written only for IE.
							// It uses the tallest header height when a stopper is still needed,
							// adjusted by the header style in standards mode. It is empty when the
							// document is not XHTML 1.0 Transitional and this is not design time.
							// Otherwise it is this column's own header height.
							if (needsStopper && stopperHeight != Unit.Empty)
								fixedPadding = "height:" + (lo.Grid.StandardsMode ? GridItemStyle.CalcHeightPlus(lo.Bands[0].HeaderStyleMerged, stopperHeight).ToString() : stopperHeight.ToString()) + ";";
							else if (lo.Grid.DocumentType != RenderDtdType.Xhtml10Transitional && !lo.Grid.IsDesign)
								fixedPadding = string.Empty;
							else
								fixedPadding = "height:" + c.GetHeaderHeightResolved(true).ToString() + ";";

							if (!c.Header.IsFixed && needsStopper)
							{
                                siwl("<th" + 
										(lo.OptimizeCSSClassNamesOutputResolved ? " class=\"" + lo.AppStylingParticipant.WebAgent.GetClassName(lo.StopperStyle, false) + "\"" : "") +
										" colspan='" + (c.Band.Columns.ClientCount - lastStopper) + "' style='text-align:left;vertical-align:top;" + (lo.Grid.Client.IsIE ? fixedPadding : String.Empty) + (lo.Grid.IsXHTML ? string.Empty : "width:100%") + "'>");				
								indent();
	                            // The div named after the grid with a _drs suffix clips both
	                            // directions when the row has a height, and only horizontally
	                            // otherwise.
	                            siwl("<div id='" + lo.Name + "_drs' style='" + (rowElementHeight.IsEmpty ? "overflow-x:hidden;" : "overflow:hidden;") + "position:relative;" + (lo.Grid.IsXHTML && !lo.Grid.Client.IsIE6 ? "" : "height:100%;") + "'>");
								indent();
								StyleBuilder _styleAttr = new StyleBuilder("position:relative;table-layout:fixed;");
								_styleAttr.AddStyle(lo.ScrollLeft > 0, "left", Unit.Pixel(lo.ScrollLeft * -1));

								siwl("<table border='0' cellspacing='0' cellpadding='0'" + _styleAttr.ToStyleAttribute() + (lo.Grid.IsXHTML ? "" : " height='100%'") + (!lo.Grid.Client.IsIE7Compat ? " width='1'" : string.Empty) + ">");
								indent();

								siwl("<colgroup>");
								indent();

								ColumnsCollection cs = c.Band.Columns;
								// The nested colgroup covers the columns from the stopper column
								// to the end, with visible widths first and hidden placeholders
								// after, using the same skip rules as the outer colgroup.
								for (int j = c.Index; j < cs.Count; j++)
								{
									UltraGridColumn col = cs[j];
									if (col.ServerOnly || col.Hidden)
										continue;

									if (col.IsGroupByColumn && col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
										continue;

									siwl("<col width='" + col.WidthResolved + "'" + " />");
								}

								for (int j = c.Index; j < cs.Count; j++)
								{
									UltraGridColumn col = cs[j];
									if (col.ServerOnly || !col.Hidden)
										continue;

									if (col.IsGroupByColumn && col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
										continue;

                                    siwl("<col width='1px' style='display:none;' />");
								}
								outdent();
								siwl("</colgroup>");

								siwl("<tr>");
								indent();
								needsStopper = false;
							}
							else
							{
								if (!c.ServerOnly)
									lastStopper++;
							}
							// Every column header is rendered, either straight into the outer row
							// or, once the stopper is open, into the nested table's row.
							RenderColumnHeader(c);
						}
						// With fixed headers, needsStopper is false here only if a stopper was
						// opened. Its tr, table, div and th are closed in the reverse of their
						// opening order.
						if (lo.UseFixedHeaders && needsStopper == false)
						{
							outdent();
							siwl("</tr>");

							outdent();
							siwl("</table>");

							outdent();
							siwl("</div>");

							outdent();
							siwl("</th>");
						}
					}

					outdent();
					siwl("</tr></thead>");
				}
				outdent();

				// The top filter row gets its own tbody, which carries the optimized item class
				// when optimized class names are enabled.
				if (currentBand.AllowRowFilteringResolved != RowFiltering.No &&
					currentBand.FilterUITypeResolved == FilterUIType.FilterRow &&
					currentBand.FilterRowViewResolved == RowLocation.Top)
				{
                    if (lo.OptimizeCSSClassNamesOutputResolved)
                    {
                        siw("<tbody");
                        
						optStyleName = lo.Grid.WebAgent.GetOptimizedClassName(lo.Bands[0], GridStyleRole.Item, true);

						if (!UltraWebGrid.IsNullOrEmpty(optStyleName))
						{
							w(" class=\"");
							w(optStyleName);
							w("\"");
						}
                        swl(">");
                    }
                    else
						siwl("<tbody>");
					indent();

					RenderFilterRowStationary(RowLocation.Top);

					outdent();
					siwl("</tbody>");
				}

				// The top add-new row also needs adding to be allowed. When the band is grouped,
				// its tbody is still written but left empty.
				if (currentBand.AddNewRow.VisibleResolved == AddNewRowVisible.Yes &&
					currentBand.AddNewRow.ViewResolved == AddNewRowView.Top &&
					currentBand.AllowAddResolved == AllowAddNew.Yes)
				{
                    if (lo.OptimizeCSSClassNamesOutputResolved)
                    {
                        siw("<tbody");

						optStyleName = lo.Grid.WebAgent.GetOptimizedClassName(lo.Bands[0], GridStyleRole.Item, true);

						if (!UltraWebGrid.IsNullOrEmpty(optStyleName))
						{
							w(" class=\"");
							w(optStyleName);
							w("\"");
						}
                        swl(">");
                    }
                    else
						siwl("<tbody>");
					indent();

					// Don't show add-new-row outside of the grid if grouping is applied.
					if (!currentBand.IsGrouped())
						RenderAddNewRowStationary(AddNewRowView.Top);

					outdent();
					siwl("</tbody>");
				}

				// Closes the inner table, then the div, cell and row opened at the start of this
				// method.
				siwl("</table>");

				outdent();
				siwl("</div></td></tr>");
			}
		}

		/// <summary>
		/// Writes the header straight to the output, passing the shared currentRows.
		/// </summary>
		internal override void RenderColumnHeader(UltraGridColumn column)
		{
			column.Header.Render(this, currentRows);
		}

		/// <summary>
		/// Builds a prefix of level copies of inchar unless the client is Netscape or rendering is
		/// compact. The header then writes itself into res with that prefix.
		/// </summary>
		internal override void RenderColumnHeader(System.Text.StringBuilder res, UltraGridColumn column)
		{
			System.Text.StringBuilder childPadding = new System.Text.StringBuilder();
			if (!lo.IsNetscape() && !lo.CompactRendering)
				for (int i = 0; i < level; i++)
					childPadding.Append(inchar);

			column.Header.Render(res, this, childPadding.ToString(), currentRows);
		}

		/// <summary>
		/// sbRender is a shared buffer, so it is emptied before the pre-area is built into it and
		/// then written out.
		/// </summary>
		internal override void RenderColumnHeaderPreArea(UltraGridColumn column)
		{
			sbRender.Remove(0, sbRender.Length);
			RenderColumnHeaderPreArea(sbRender, column);
			w(sbRender.ToString());
		}
	}
}
