/*
 * Writes the grid's HTML table for one rows collection: a `<table>` element with id, band and
 * layout attributes, the column headers, a `<tbody>` of rows, then the footers. RenderTable drives
 * the process and calls RenderTableData, which walks the rows and, for each data row, calls
 * RenderRowPreArea, RenderRowLabel and RenderRowData in that order. RenderRowPreArea opens the
 * `<tr>` and leaves it open, so the other two calls write cells into it. RenderRowLabel also
 * records expanded and selected rows in shared builders that are later emitted for the client, and
 * column filter attributes are gathered the same way into FilteredRowsInfo. Temporary add-new and
 * filter rows are rendered through the same three calls.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.ComponentModel;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		internal override void RenderTable( RowsCollection rows )
		{
			indent();
			// Fixed layout is the default, but auto layout is chosen when the first row is a
			// group-by row or when the layout asks for a non-fixed table outside design mode.
			string styleTable = "table-layout:fixed;";
			if( rows[ 0 ] != null && rows[ 0 ] is GroupByRow )
			{
				styleTable = "table-layout:auto;";
			}
			if( lo.TableLayout != TableLayout.Fixed && !lo.Grid.IsDesign)
			{
				styleTable = "table-layout:auto;";
			}

			siw( "<table" );

			int width;
			{
				// The root table gets the id G_ plus the grid name; a child table gets the grid
				// name, _t and the owner row's level, so the client can find nested tables.
				w(  rows.Owner == null ? this.concat( " id='G_", lo.Name, "'" ) : this.concat( " id='", lo.Name, "_t", rows.Owner.GetRowLevel(true), "'" ) );
				w(  this.concat( " bandNo='", currentBand.Index.ToString(), "' " ) );
				w( RenderStaticTableFirefox(rows) ? "width='1' " : String.Empty );

				if(lo.Grid.Browser == BrowserLevel.UpLevel && lo.StationaryMarginsOutlookGroupBy)
				{
					w( this.concat( " StationaryMarginsOutlookGroupBy='", lo.StationaryMarginsOutlookGroupBy.ToString(), "'" ) );
				}
				w( !lo.Section508Compliant ? "" : this.concat( " summary='", currentBand.BaseTableName != null ? currentBand.BaseTableName : "", "'" ) );
				// A height of 100% is written only when neither the band nor the layout sets a
				// default row height and the frame has a height. Group-by levels always stretch to
				// full width.
				w( this.concat( rows[ 0 ] != null && rows[ 0 ] is GroupByRow ? " width='100%'" : "", ( ( currentBand.DefaultRowHeight != Unit.Empty || lo.RowHeightDefault != Unit.Empty ) || lo.FrameStyle.Height == Unit.Empty ? "" : " height='100%'" ), " border='0' cellpadding='", currentBand.CellPaddingResolved.ToString(), "' cellspacing='", currentBand.CellSpacingResolved.ToString(), "'" ) );
				w( RenderStaticTableFirefox(rows) ? "width='1' " : String.Empty );
				w( this.concat( " style='", styleTable, ( currentBand.CellSpacingResolved > 0 || currentBand.BorderCollapseResolved == BorderCollapse.Separate ? "" : "border-collapse:collapse;position:relative;" ) ) );
			}
			if( currentBand.Index == 0 )
			{
				// For band 0, TopTableWidth returns -1 when no pixel width can be given. In that
				// case the table falls back to 100% width, but only if the frame itself has a
				// width.
				width = TopTableWidth();
				if( width != -1 )
				{
					bool skipWidth = false;
					if( lo.UseFixedHeaders && lo.Grid.Client.IsIE7Compat )
					{
						// In IE7 compatibility mode with fixed headers, the pixel width is kept
						// only when the frame width is a percentage and band 0 is grouped. In
						// every other case it is omitted.
						if( lo.FrameStyle.Width.Type != UnitType.Percentage || !lo.Bands[ 0 ].IsGrouped() || !lo.UseFixedHeaders )
						{
							skipWidth = true;
						}
					}
					if( !skipWidth )
					{
						w( this.concat( "width:", width + "px;" ) );
					}
				}
				else
				{
					if( lo.FrameStyle.Width != Unit.Empty )
					{
						w( "width:100%;" );
					}
				}
			}
			else
			{
				// Child tables get 100% width only under Firefox or IE standards mode, and only
				// when the frame and the grid are both 100% wide and the band has a
				// percentage-width column.
				if( lo.Grid.Client.IsFirefox || lo.Grid.Client.IsIEStandards )
				{
					if( lo.FrameStyle.Width == Unit.Percentage( 100.0 ) && lo.Grid.Width == Unit.Percentage( 100.0 ) )
					{
						if( currentBand.HasPercentageColumn() )
						{
							w( "width:100%;" );
						}
					}
				}
			}
			if( lo.ReadOnly != ReadOnly.PrintingFriendly )
			{
				if( lo.Grid.DocumentType != RenderDtdType.Xhtml11Strict || lo.UseFixedHeaders )
				{
					w( "position:relative;" );
				}
			}
			w( "'" );
			// Mouse and selection handlers are attached once, on the root table only. Child tables
			// depend on events bubbling up to it.
			if( rows.Owner == null )
			{
				RenderTableEvent();
			}
			swl( ">" );
			indent();
			RenderColumnsHeaders( rows );
			siw( "<tbody" );
			if( rows.Band.RowHeightResolved != Unit.Empty )
			{
				w( " style=\"height:100%\"" );
			}
			// The item CSS class goes on the tbody only for data rows. Group-by levels get no
			// class here.
			if( rows.Count == 0 || !( rows[ 0 ] is GroupByRow ) )
			{
				string cn = lo.Grid.WebAgent.GetOptimizedClassName(rows.Band, GridStyleRole.Item, true );
				if( !UltraWebGrid.IsNullOrEmpty( cn ) )
				{
					w( " class=\"" );
					w( cn );
					w( "\"" );
				}
			}

		    // A column filter attribute loses its first and last characters before being added;
		    // for example, "xabcx" becomes "abc". Values from successive tables are joined with
		    // commas in FilteredRowsInfo.
		    var navigable = (IXPathDataNavigable) rows;
            if (navigable.HasAttributes)
            {
                var attr = navigable.GetAttribute("columnFilters");
                if (attr != null && attr.Length > 0)
                {
                    attr = attr.Remove(attr.Length - 1, 1);
                    attr = attr.Substring(1);
                    if (this.FilteredRowsInfo == null)
                    {
                        this.FilteredRowsInfo = new System.Text.StringBuilder();
                    }
                    if (this.FilteredRowsInfo.Length > 0)
                        this.FilteredRowsInfo.Append(",");
                    this.FilteredRowsInfo.Append(attr);
                }
            }
            
			swl( ">" );
			indent();
			RenderTableData( rows );
			outdent();
			siwl( "</tbody>" );
			RenderColumnsFooters( rows );
			outdent();
			siwl( "</table>" );
			outdent();
		}

		/// <summary>
		/// Returns the pixel width for a group-by row's content, or 0 when no fixed sum can be
		/// formed. A result of 0 occurs when the rows are not group-by rows, when the frame width
		/// is a percentage, or when any column has an empty or non-pixel width (visible or hidden).
		/// </summary>
		internal int CalcGroupedColWidth(RowsCollection rows)
		{
			UltraGridBand band;
			UltraGridLayout layout;
			int width;
			band = rows.Band;
			layout = band.Layout;
			width = 0;
			if( rows.Count > 0 && rows[ 0 ] is GroupByRow )
			{
				if( layout.FrameStyle.Width.Type != UnitType.Percentage )
				{
					// Indentation is counted only when there are several bands and the indentation
					// is not flat. The 22 added below is the same default row-selector width that
					// RenderRowLabel writes.
					if( layout.Bands.Count > 1 && rows.Band.IndentationTypeResolved != IndentationType.Flat )
					{
						width += rows.Band.IndentationResolved;
					}
					if( band.RowSelectorsResolved == RowSelectors.Yes )
					{
						width += 22;
					}
					int k = 0;
					for(; k < band.Columns.Count; k++)
					{
						Unit wu = band.Columns[ k ].WidthResolved;
						if( !wu.IsEmpty )
						{
							if( wu.Type == UnitType.Pixel )
							{
								if( !band.Columns[ k ].Visible )
								{
									continue;
								}
								else
								{
									// Only in IE7 Standard-compliant mode the padding will cover the width.
									if(layout.Grid.Client.IsIE7Compat && layout.Grid.IsXHTML)
										width += (int)GridItemStyle.CalcWidthPlus(band.HeaderStyleMerged, band.Columns[ k ].WidthResolved).Value;
									else
										width += (int)band.Columns[ k ].WidthResolved.Value;
								}
								continue;
							}
						}
						// A single column whose width is not in pixels makes the total unknowable,
						// so the whole result is dropped to 0.
						width = 0;
						break;
					}
					{
						// Adds one indentation, plus one more for each hidden group-by column that
						// sorts after this row's group-by column. For example, with indentation
						// 20, row selectors on, visible columns of 100 and 80, and one later
						// group-by column, the result is 20+22+180+20+20 = 262.
						if(width > 0)
						{
							int width1 = band.IndentationResolved;
							       
							for( int i = band.SortedColumns.Count - 1; i >= 0; i-- )
							{	            
								if(band.SortedColumns[i].IsGroupByColumn && band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
								{                
									if(( ( GroupByRow )rows[ 0 ] ).Column == band.SortedColumns[i])
										break; 	                
									else 		                
										width1 += band.IndentationResolved;
								}
							}
							width += width1;
						}
					}
				}
			}
			return width;
		}

		/// <summary>
		/// Renders the rows of one collection in order: an optional top filter row and add-new row,
		/// then the paged data or group-by rows, then an optional bottom add-new row and filter
		/// row.
		/// </summary>
		internal override void RenderTableData( RowsCollection rows )
		{
			int row_count;
			int start_row;
			int end_row;
			int page_size;
			int page_num;
			bool isRoot;
			int gcWidth;
			bool isGroupedBand;
			row_count = 0;
			start_row = 0;
			end_row = -1;
			page_size = 10;
			isRoot = rows.Owner == null ? true : false;
			// Paging slices only the root collection, and only for built-in paging. An end_row of
			// -1 means every row is rendered.
			if( isRoot && lo.Pager.AllowPaging && !lo.Pager.AllowCustomPaging )
			{
				page_num = lo.Pager.CurrentPageIndex;
				page_size = lo.Pager.PageSize;
				// The page index is treated as 1-based here. For example, page 2 with size 10
				// gives start_row 10 and end_row 20, which covers rows 10 through 19.
				start_row = ( page_num - 1 ) * page_size;
				if( lo.Pager.AllowCustomPaging )
				{
					start_row = 0;
				}
				// On the first page, if the row count needs fewer pages than
				// MinimumPagesForDisplay, all rows are shown. For example, 25 rows with size 10 is
				// 3 pages; with a minimum of 4, all 25 rows render.
				if( start_row == 0 && Math.Ceiling( (double)lo.Rows.Count / (double)page_size ) < lo.Pager.MinimumPagesForDisplay )
				{
					end_row = lo.Rows.Count;
				}
				else
				{
					end_row = start_row + page_size;
				}
			}
			allowClientSort = true;
			gcWidth = 0;
			gcWidth = CalcGroupedColWidth( rows );
			int i = 0;
			isGroupedBand = true;
			// Outside grouping this stays true. In a grouped band it is true only at the level
			// holding data rows, and only when the outlook margins are not stationary, so filter
			// rows appear beside data rows and not beside group headers.
			if(rows.Band.IsGrouped() && rows.Count > 0) 
				isGroupedBand = !(rows[0] is GroupByRow) && !(lo.StationaryMarginsOutlookGroupBy);
			if( isGroupedBand && rows.Band.AllowRowFilteringResolved != RowFiltering.No && rows.Band.FilterUITypeResolved == FilterUIType.FilterRow && rows.Band.FilterRowViewResolved == RowLocation.Top )
			{
				// A root band with stationary headers does not get the filter row here, because
				// that row is rendered with the headers instead.
				if( rows.Owner != null || !rows.Band.HasStationaryHeader )
				{
					UltraGridRow filterrow = new UltraGridRow();
					filterrow.IsFilterRow = true;
					for( i = 0; i < rows.Band.Columns.Count; i++ )
					{
						filterrow.Cells.Add( new FilterRowCell() );
					}
					// The temporary row is in the collection only while its three render calls
					// run, and it is removed right after. The collection therefore has the same
					// contents when the method returns.
					rows.Insert(0, filterrow, false);
					RenderRowPreArea( filterrow );
					RenderRowLabel( filterrow );
					RenderRowData( filterrow );
					rows.RemoveAt(0);
				}
			}
			if(!rows.Band.IsGrouped() && 
				(rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes && 
				rows.Band.AddNewRow.ViewResolved == AddNewRowView.Top && 
				rows.Band.AllowAddResolved == AllowAddNew.Yes))
			{
				if( rows.Owner != null || !rows.Band.HasStationaryHeader )
				{
					UltraGridRow newRow = new UltraGridRow();
					newRow.IsAddNewRow = true;
					for( i = 0; i < rows.Band.Columns.Count; i++ )
					{
						newRow.Cells.Add( new UltraGridCell(rows.Band.Columns[i].DefaultValue) );
					}
					rows.Insert(0, newRow, false);
					RenderRowPreArea( newRow );
					RenderRowLabel( newRow );
					RenderRowData( newRow );
					rows.RemoveAt(0);
				}
			}
			foreach( UltraGridRow row in rows )
			{
				// A row is rendered if it falls in the page window, if there is no window, or,
				// when internal rows management is off, if it is among the first page_size rows.
				// row_count still advances for rows that are skipped.
				if( ( row_count >= start_row && row_count < end_row ) || ( end_row == -1 ) || ( !lo.EnableInternalRowsManagement && row_count < page_size) )
				{
                    GroupByRow gr = row as GroupByRow;
                    if (gr != null)
                    {
                        RenderRowGroupBy(gr, gcWidth);
					}
					else
					{
						RenderRowPreArea( row );

						RenderRowLabel( row );

						RenderRowData( row );
                        
						// The hidden child row is written only when a next band exists and is
						// visible, the view is not flat, and the row has children, a visible
						// add-new row in the child band, or column filters that still need a
						// container.
						UltraGridBand childBnd = lo.Bands[ currentBand.Index + 1 ];
                        if (childBnd != null && (row.Rows.Count > 0 || childBnd.AddNewRow.Visible == AddNewRowVisible.Yes || row.Rows.HasColumnFilters || row.Rows.Band.HasColumnFilters) &&
                            (!childBnd.Hidden && lo.ViewType != ViewType.Flat))
                        {
							
							RenderHiddenRow( row );
						}
					}
				}
				row_count++;
			}
			if(!rows.Band.IsGrouped() && 
				(rows.Band.AddNewRow.VisibleResolved == AddNewRowVisible.Yes && 
				rows.Band.AddNewRow.ViewResolved == AddNewRowView.Bottom && 
				rows.Band.AllowAddResolved == AllowAddNew.Yes))
			{
				if( rows.Owner != null || !rows.Band.HasStationaryFooter )
				{
					UltraGridRow newRow = new UltraGridRow();
					newRow.IsAddNewRow = true;
					for( i = 0; i < rows.Band.Columns.Count; i++ )
					{
						newRow.Cells.Add( new UltraGridCell(rows.Band.Columns[i].DefaultValue) );
					}
					// The bottom add-new row is appended and then removed by reference. A root
					// band with a stationary footer skips it, since the footer area renders it
					// instead.
					rows.Add(newRow, false, false);
					RenderRowPreArea( newRow );
					RenderRowLabel( newRow );
					RenderRowData( newRow );
					rows.Remove(newRow);
				}
			}

			if( isGroupedBand && rows.Band.AllowRowFilteringResolved != RowFiltering.No && rows.Band.FilterUITypeResolved == FilterUIType.FilterRow && rows.Band.FilterRowViewResolved == RowLocation.Bottom )
			{
				if( rows.Owner != null || !rows.Band.HasStationaryFooter )
				{
					UltraGridRow filterrow = new UltraGridRow();
					filterrow.IsFilterRow = true;
					for( i = 0; i < rows.Band.Columns.Count; i++ )
					{
						filterrow.Cells.Add( new FilterRowCell() );
					}					
					rows.Insert(0, filterrow, false);
					RenderRowPreArea( filterrow );
					RenderRowLabel( filterrow );
					RenderRowData( filterrow );
					rows.RemoveAt(0);
				}
			}
		}

		/// <summary>
		/// Handlers go on only for a fully editable grid (ReadOnly.NotSet). Each handler passes the
		/// event and the grid name to the client script.
		/// </summary>
		internal override void RenderTableEvent()
		{
			if( lo.ReadOnly == ReadOnly.NotSet )
			{
				w( this.concat( " onSelectStart='igtbl_selectStart(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " onmousedown='igtbl_cellClickDown(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " onmouseup='igtbl_cellClickUp(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " oncontextmenu='igtbl_cellContextMenu(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " onmousemove='igtbl_cellMouseMove(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " onmouseover='igtbl_cellMouseOver(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " onmouseout='igtbl_cellMouseOut(event,\"", lo.Name, "\");'" ) );
				w( this.concat( " ondblclick='igtbl_cellDblClick(event,\"", lo.Name, "\");'" ) );
				// Wheel handling is needed only when rows scroll under fixed headers or load
				// through XML on demand.
				if(lo.UseFixedHeaders || (useXmlLoadOnDemandType))
				{
					w( this.concat( " onmousewheel='igtbl_mouseWheel(event,\"", lo.Name, "\");'" ) );
				}
			}
		}

		/// <summary>
		/// Opens a `&lt;tr&gt;` and leaves it open for RenderRowLabel and RenderRowData to fill.
		/// The id prefix tells row kinds apart: _anr for add-new rows and _flr for filter rows
		/// (both keyed by the parent row's level, or empty at root), and _r plus the row level for
		/// data rows.
		/// </summary>
		internal override void RenderRowPreArea( UltraGridRow row )
		{
			siw("<tr");
			String rowLevel = String.Empty;
			if(row.IsAddNewRow)
			{
				if (row.ParentRow != null)
					rowLevel = row.ParentRow.GetRowLevel( true );
				w( this.concat( " id='", lo.Name, "_anr", rowLevel, "'" ) );
			}
			else if(row.IsFilterRow)
			{
				if (row.ParentRow != null)
					rowLevel = row.ParentRow.GetRowLevel( true );
				w( this.concat( " id='", lo.Name, "_flr", rowLevel, "'" ) );
			}
			else
			{
				rowLevel = row.GetRowLevel();
				w( this.concat( " id='", lo.Name, "_r", rowLevel, "'" ) );
			}
			// An optimized band writes the resolved row class directly. With client sorting, the
			// row's own CSS class is kept in rowClass so the client can restore it after
			// reordering rows.
			if( row.Band.OptSelectRow )
			{
				StringBuilder sb = new StringBuilder();
				ResolveRowCSSName( sb, row );
				if( sb.Length > 0 )
				{
					w( this.concat( " class=\"", sb.ToString(), "\"" ) );
				}
			}
			else if( row.Band.AllowSortingResolved == AllowSorting.OnClient )
			{
				if( row.HasStyle && row.Style.CssClass.Length > 0 )
				{
					w( " rowClass='" );
					w( row.Style.CssClass );
					w( "'" );
				}
			}
			bool filteredOut = row.IsFilteredOut();
			// Hidden and filtered-out rows are still rendered, with display:none, so the client
			// can show them again without a round trip.
			if( row.HeightResolved != Unit.Empty ||
				row.Hidden == true ||
				filteredOut )
			{
				w( " style='" );
				if( row.HeightResolved != Unit.Empty )
				{
					w( this.concat( "height:", row.HeightResolved.ToString(), ";" ) );
				}
				if( row.Hidden == true || filteredOut )
				{
					w( "display:none;" );
				}
				w( "'" );
			}
			if( row.DataKey != null )
			{
				string dkStr;
				if( row.DataKey is object[] )
				{
					// The elements of a composite key are joined with the delimiter, and null
					// elements contribute an empty string. For example, {1, null, 3} gives "1",
					// delimiter, "", delimiter, "3".
					object[] data = (object[])row.DataKey;
					int i;
					// Beginning of delimiter for the object[].
					string _SD_BINARY_BREAK = "\x0007";
					StringBuilder sbData = new StringBuilder();
					for(i = 0; i < data.Length; i++)
					{
						if( i > 0 )
						{
							sbData.Append( _SD_BINARY_BREAK );
						}
						if( data[ i ] != null )
						{
							sbData.Append( data[ i ].ToString() );
						}
					}
					dkStr = sbData.ToString();
				}
				else
					if( row.DataKey == null )
				{
					dkStr = "";
				}
				else
				{
					dkStr = row.DataKey.ToString();
				}
				// After URL encoding, plus signs are turned back into spaces and apostrophes into
				// an entity, so the value fits inside the single-quoted attribute.
				wf( " {0}DataKey='{1}'", litPrefix, UrlEncode( dkStr ).Replace( "+", " " ).Replace( "'", "&#39;" ) );
			}
			if( lo.SelectedRows.Contains( row ) )
			{
				w( " selected='true'" );
			}
			if( row.Band.RowAlternateStylingResolved )
			{
				if( lo.HasRowAlternateStyleDefault )
				{
					if( row.IsAlternate() )
					{
						w( " alt='true'" );
					}
				}
			}
			if( lo.ViewType == ViewType.OutlookGroupBy || ( lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 0 ) )
			{
				// The level is written only for outlook group-by views or paged grids past index
				// 0. Its first character is dropped.
				w( this.concat( " level='", row.GetPageRowLevel(lo).Substring(1), "'" ) );
			}
			if( row.Sizing != AllowSizing.NotSet )
			{
				// Sizing is written only when it differs from the band's resolved default, which
				// keeps the markup small.
				if( row.Sizing != row.Band.RowSizingResolved )
				{
					w( this.concat( " sizing='", ((int)row.Sizing).ToString(), "'" ) );
				}
			}
			// The expand indicator is shown when the row requests it, or when it has no child rows
			// but the next band allows adding and shows an add-new row, so a child can still be
			// created.
			bool showExpand = row.ShowExpand || (!row.HasChildRows && row.Band.Index < lo.Bands.Count - 1 && lo.Bands[row.Band.Index + 1].AllowAddResolved != AllowAddNew.No && lo.Bands[row.Band.Index + 1].AddNewRow.VisibleResolved != AddNewRowVisible.No);
			if( showExpand )
			{			
				w( " showExpand='true'" );
			}
			if(row.IsAddNewRow)
			{
				w(" addNewRow='true'");
			}
			if(row.IsFilterRow)
			{
				w(" filterRow=\"true\"");
			}
			RenderRowEvent( row );
			swl( ">" );
			indent();
		}

		/// <summary>
		/// Adds the row to comma-separated lists of quoted entries. Expanded rows are written as
		/// "id;level", with the level's first character dropped, and selected rows as "id". Every
		/// row that passes through RenderRowLabel is recorded, including the temporary rows.
		/// </summary>
		void RegisterRowClientObject( UltraGridRow row )
		{
			if(row.Expanded)
			{
				if(expandedRowsInfo == null)
				{
					expandedRowsInfo = new StringBuilder();
				}
				if(expandedRowsInfo.Length > 0)
				{
					expandedRowsInfo.Append(",");
				}
				expandedRowsInfo.Append("\"");
				expandedRowsInfo.Append(row.GetRowId());
				expandedRowsInfo.Append(";");
				expandedRowsInfo.Append(row.GetRowLevel(true).Substring(1));
				expandedRowsInfo.Append("\"");		
			}
			if(row.Selected)
			{
				if(selectedRowsInfo == null)
				{
					selectedRowsInfo = new StringBuilder();
				}
				if(selectedRowsInfo.Length > 0)
				{
					selectedRowsInfo.Append(",");
				}
				selectedRowsInfo.Append("\"");
				selectedRowsInfo.Append(row.GetRowId());
				selectedRowsInfo.Append("\"");		
			}
		}

		internal override void RenderRowLabel( UltraGridRow row )
		{
			RegisterRowClientObject(row);

			string rowLevel;
			rowLevel = row.GetRowLevel();
			
			// The expansion cell exists only with several bands in a non-flat view. It is hidden
			// when indentation is zero in Netscape up-level or IE standards mode.
			if( lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat )
			{
				siw( "<th" );
				UltraGridBand b = row.Band;
				RenderRowExpAreaBandStyleClass( b);
				bool hide = ( currentBand.IndentationResolved == 0 && ( lo.IsNetscapeUpLevelBrowser() || lo.Grid.Client.IsIEStandards ) );
				bool rowHeightResolved = ( row.HeightResolved != Unit.Empty );
				if( hide || rowHeightResolved )
				{
					w( " style=\"" );
				}
				if ( hide )
				{
					w( "display:none;" );
				}

				if ( rowHeightResolved )
				{
					w( "height:" );
					w( row.HeightResolved.ToString() );
					w( ";" );
				}

				if ( hide || rowHeightResolved )
				{
					w( "\"" );
				}
				w( ">" );
				int ndx = currentBand.Index + 1;
				int bndx = b.Index + 1;
				bool showExh = ( lo.LoadOnDemand != LoadOnDemand.None && row.ShowExpand );
				bool nextBandExists = lo.Bands[ ndx ] != null;
				bool hasChildRows = nextBandExists && row.Rows.Count > 0;
				// Expansion needs the band, or the layout default when the band is NotSet, to be
				// expandable, plus child rows in a next band that is not hidden.
				bool exp = ( ( currentBand.Expandable == Expandable.Yes ) || ( currentBand.Expandable == Expandable.NotSet && lo.ExpandableDefault == Expandable.Yes ) ) && hasChildRows && !lo.Bands[ ndx ].Hidden;

				bool childBandExists = lo.Bands[ bndx ] != null;
				bool canAddChildRow = childBandExists && lo.Bands[ bndx ].AllowAddResolved != AllowAddNew.No && lo.Bands[ bndx ].AddNewRow.VisibleResolved != AddNewRowVisible.No && !row.IsAddNewRow && !row.IsFilterRow;
				// An image is drawn when load-on-demand rows ask to expand, when there are
				// expandable children, or when a child add-new row is possible. Otherwise a hidden
				// blank image keeps the column width.
				if( showExh || ( hasChildRows && exp != false || canAddChildRow ) )
				{
					string imgURL = "";
					string expImage = "";
					string collImage = "";
					String refS508String = SR.GetString("S508ExpandButton");
                        
					if( currentBand.ExpandImage == null || currentBand.ExpandImage.Length == 0 )
					{
						expImage = lo.ImageUrls.ExpandImageResolved;
					}
					else
					{
						expImage = currentBand.ExpandImageResolved;
					}
					if( currentBand.CollapseImage == null ||currentBand.CollapseImage.Length == 0 )
					{
						collImage = lo.ImageUrls.CollapseImageResolved;
					}
					else
					{
						collImage = currentBand.CollapseImageResolved;
					}
					if( (  row.Expanded && ( row.Rows.Count > 0 || lo.LoadOnDemand != LoadOnDemand.None ) ) || lo.Grid.IsDesign )
					{
						// The format string closes the alt quote and opens a second attribute, so
						// the output reads alt='collapse text' igAltX='expand text'. This lets the
						// client swap the text when the row toggles.
						refS508String = string.Format("{0}' igAltX='{1}", lo.Images.CollapseImage.AlternateText, lo.Images.ExpandImage.AlternateText);
						imgURL = collImage;
					}
					else
					{
						refS508String = string.Format("{0}' igAltC='{1}", lo.Images.ExpandImage.AlternateText, lo.Images.CollapseImage.AlternateText);
						imgURL = expImage;
					}
					if( imgURL == null )
						imgURL = "";
					// No onclick is written for LevelZero or PrintingFriendly grids. Other
					// read-only modes use the read-only toggle, which also takes both image URLs.
					w( this.concat( "<img src=\"", imgURL, "\" border='0'", ( lo.ReadOnly != ReadOnly.LevelZero && lo.ReadOnly != ReadOnly.PrintingFriendly ) ? this.concat( " onclick=\"", lo.ReadOnly == ReadOnly.NotSet ? "igtbl_toggleRow" : "igtblro_toggleRow", "('", lo.Name, "','", lo.Name, "_r", rowLevel, "'", ( lo.ReadOnly == ReadOnly.NotSet ) ? "" : this.concat( ",'", expImage, "','", collImage, "'" ), ");\"" ) : "", ( !lo.Section508Compliant ? "" : this.concat( " alt='", refS508String, "'" ) ), " />" ) );
				}
				else
				{
					wf( "<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1} />", lo.ImageUrls.BlankImageResolved, lo.Section508Compliant ? String.Format( " alt='{0}'", lo.Images.BlankImage.AlternateText ) : "" );
				}
				siw( "" );
			}
			if( row.Band.RowSelectorsResolved != RowSelectors.No )
			{
				siw( "<th" );
				if(row.IsAddNewRow)
				{
					// Selector cell ids follow the row ids: _anl and _fll plus the parent level
					// for add-new and filter rows, and _l plus the row level otherwise.
					w( this.concat( " id='", lo.Name, "_anl", row.ParentRow != null ? row.ParentRow.GetRowLevel( true ) : string.Empty, "'" ) );
				}
				else if(row.IsFilterRow)
				{
					w( this.concat( " id='", lo.Name, "_fll", row.ParentRow != null ? row.ParentRow.GetRowLevel( true ) : string.Empty, "'" ) );
				}
				else
				{
					w( this.concat( " id='", lo.Name, "_l", rowLevel, "'" ) );
				}
				RenderRowLabelStyleClass( row );
				if( !DesignTime )
				{
					// Without an explicit selector width, 22px is used, the same value that
					// CalcGroupedColWidth adds.
					wf( "style=\"width:{0}; ", row.Band.RowSelectorStyleMerged.Width.IsEmpty ? "22px" : row.Band.RowSelectorStyleMerged.Width.ToString() );
					if( row.HeightResolved != Unit.Empty )
					{
						wf( " height:{0};", row.HeightResolved );
					}
					w( "\"" );
				}
				w( ">" );
				String newRowImageFilename;
				newRowImageFilename = lo.ImageUrls.NewRowImageResolved;
				if( row.Band.AllowRowNumberingResolved != RowNumbering.None && !row.IsAddNewRow && !row.IsFilterRow)
				{
					long rn;
					rn = row.GetRowNumber();
					// A negative row number is not written, which leaves the selector cell empty.
					if( rn > -1 )
					{
						w( rn.ToString() );
					}
				}
				else
					if( row.IsAddNewRow)
				{
					wf( "<img src='{0}' border='0' imgType='newRow'{1} />", newRowImageFilename, lo.Section508Compliant ? String.Format( " alt='{0}'", lo.Images.NewRowImage.AlternateText ) : "" );
				}
				else if( lo.ImageUrls.RowLabelBlankImage != "" )
				{
					wf( "<img src='{0}' border='0' imgType='blank'{1} />", lo.ImageUrls.RowLabelBlankImageResolved, lo.Section508Compliant ? String.Format( " alt='{0}'", lo.Images.RowLabelBlankImage.AlternateText ) : "" );
				}
				else
				{
					wf( "<img src='{0}' border='0' imgType='blank' style='visibility:hidden;'{1} />", lo.ImageUrls.BlankImageResolved, lo.Section508Compliant ? String.Format( " alt='{0}'", lo.Images.BlankImage.AlternateText ) : "" );
				}	
				siw( "" );
			}
		}

		internal override void RenderRowExpAreaBandStyleClass( UltraGridBand band )
		{
			// Reuses the shared sbRender buffer. It must be cleared first, or text from an earlier
			// call would be written again.
			this.sbRender.Remove( 0, this.sbRender.Length );
			RenderRowExpAreaBandStyleClass( this.sbRender, band );
			if( this.sbRender.Length > 0 )
				w( this.sbRender.ToString() );
		}

		internal override void RenderRowExpAreaBandStyleClass( StringBuilder res, UltraGridBand band )
		{
			string sClassExpArea = lo.Grid.WebAgent.GetOptimizedClassName( band, GridStyleRole.ExpArea, false );
			if( !UltraWebGrid.IsNullOrEmpty( sClassExpArea ) )
			{
				res.Append( " class=\"" );
				res.Append( sClassExpArea );
				res.Append( "\"" );
			}

			// Under Firefox or IE standards mode, a band with zero indentation has its expansion
			// cell hidden.
			if( lo.Grid.Client.IsFirefox || lo.Grid.Client.IsIEStandards )
			{
				if( band.IndentationResolved == 0 )
				{
					res.Append( " style=\"display:none;\"" );
				}
			}
		}

		internal override void RenderRowLabelStyleClass( UltraGridRow row )
		{
			w( ResolveRowLabelStyleString( row ) );
		}
	}
}
