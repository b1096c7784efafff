using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
namespace Infragistics.WebUI.UltraWebGrid
{
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		internal override void RenderColumnsHeaders(StringBuilder res, UltraGridBand band, string indent)
		{
			bool addIndentation = ( null != indent && indent.Length > 0 );

			#region Groupby hack

			// SSP 12/10/03
			// If the Grouping View is OutlookGroupby and the rows are group-by rows, only render an empty hidden header.
			// 
			if ( lo.ViewType == ViewType.OutlookGroupBy && this.currentRows != null &&
				this.currentRows[0] is GroupByRow )
			{
				ws(res, "<thead style='display:none'><tr>", indent);
				res.Append("<th>&nbsp;</th>");
				res.Append("</tr></thead>");

				if ( addIndentation )
				{
					res.Append( newLine );
				}
				return;
			}

			#endregion // Groupby hack
			
			// set newLine string
			newLine = "\r\n";

			#region wsl(res, "<colgroup>", indent);
			
			wsl(res, "<colgroup>", indent);
			if (addIndentation)
			{
				indent += this.inchar;
			}

			#endregion //wsl(res, "<colgroup>", indent);

			this.indent();

			#region Haandle band indentation col

			// AS - 12/16/03
			// If there is only one band there is no indenting. However,
			// it was using an indentation because the zero-width was 
			// applied if the node imgs were not shown.
			if ( lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat )
				wsl( res, "<col width='" + band.GetIndentationString( !band.HasStationaryHeader ) + "'" + ( 0 == band.IndentationResolved ? " style='display:none'" : string.Empty ) + " />", indent );

			#endregion //Haandle band indentation col

			#region Handle row selectors COL

			// Add blank cell for the expandable cell
			//
			if ( RowSelectors.No != band.RowSelectorsResolved )
				wsl( res, "<col width='" + band.GetRowSelectorWidthString( ) + "' />", indent );

			#endregion //Handle row selectors COL

			#region Handle cols for columns
			
			// for each cell in the first row generate the <col>. add width attribute if not 0
			// SSP 1/30/04 UWG2800
			// Use GetCellWidth rather than Width property off column.
			// 
			double nonFixedHeaderColumnWidthSum = 0;
			foreach ( UltraGridColumn column in band.Columns )
			{
				if ( ! column.ServerOnly && ! column.Hidden )
				{
					if ( ! column.IsGroupByColumn || band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No )
					{
						Unit width = column.WidthResolved;
						if ( lo.Grid.Client.IsIE7Compat && lo.UseFixedHeaders && ! column.Header.Fixed && lo.Grid.IsXHTML )
							width = GridItemStyle.CalcWidthPlus( column.HeaderStyleMerged, width );

						// SSP 8/2/04 UWG3210 - Fixed headers
						// If we are rendering in strict mode, then we need to output cols for merged cells.
						// 
						if ( ! lo.Grid.Client.IsIE9Plus || ! lo.UseFixedHeaders || lo.Grid.Client.IsIE9Plus && column.Header.Fixed )
						{
							// MD 7/31/07 - BR24861
							// We are already around lots of indent/outdent calls to move the text over so no need to do it here as well
							wsl( res, "<col width='" + width.ToString( ) + "'" + " />", indent );
						}
						else if ( lo.Grid.Client.IsIE9Plus && lo.UseFixedHeaders && ! column.Header.Fixed )
						{
							nonFixedHeaderColumnWidthSum += width.Value;
						}
					}
				}
			}


			if ( nonFixedHeaderColumnWidthSum > 0 )
			{
				
				wsl( res, "<col width='" + nonFixedHeaderColumnWidthSum.ToString( ) + "'" + " />", indent );

			}


			// output <COL> for hidden columns as well
			foreach ( UltraGridColumn column in band.Columns )
			{
				if ( column.Hidden && !column.ServerOnly )
				{
					if ( ! column.IsGroupByColumn || band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No )
					{
						wsl(res, "<col width='1px' style='display:none;' />", indent);
					}
				}
			}
			
			#endregion //Handle cols for columns

			if ( addIndentation )
			{
				indent = indent.Substring( 0, indent.Length - 1 );
			}
			
			outdent();
			
			wsl(res, "</colgroup>", indent);

			#region Handle THead

			// render Head if ColHeadersVisibileResolved is anything but not visible or stationary header when read-only
			if ( !lo.Grid.IsDesign || band.ColHeadersVisibleResolved != ShowMarginInfo.No && 
				(!band.HasStationaryHeader || ReadOnly.NotSet != lo.ReadOnly && ReadOnly.LevelTwo != lo.ReadOnly) )
			{
				// generate <thead> w/applicable Id, Style and Class attributes
				ws(res,"<thead", indent);
				
				// add class
				string className = this.lo.Grid.WebAgent.GetOptimizedClassName( band, GridStyleRole.Header, true );
				if (!UltraWebGrid.IsNullOrEmpty(className))
				{
					res.Append(" class=\"");
					res.Append(className);
					res.Append("\"");
				}
				
				if (ShowMarginInfo.No == band.ColHeadersVisibleResolved
					|| ( band.HasStationaryHeader && ( ReadOnly.NotSet == lo.ReadOnly || ReadOnly.LevelTwo == lo.ReadOnly ) )
					// MD 7/20/07 - BR24863 - v7.2 NetFxCop Issue
					// We should not be referring to Members like this. Cast to the donor class
					|| this.lo.HasHeaderStyleDefault && ((Style)this.lo.HeaderStyleDefault).Height != Unit.Empty )
				{
					res.Append(" style='");

					// cell height attribute
					// MD 7/20/07 - BR24863 - v7.2 NetFxCop Issue
					// We should not be referring to Members like this. Cast to the donor class
					if ( this.lo.HasHeaderStyleDefault && ((Style)this.lo.HeaderStyleDefault).Height != Unit.Empty )
						res.Append( string.Format( "height:{0};", ((Style)this.lo.HeaderStyleDefault).Height ) );

					// hide header
					band.renderHiddenHeader = ShowMarginInfo.No == band.ColHeadersVisibleResolved
						|| ( band.HasStationaryHeader && ( ReadOnly.NotSet == lo.ReadOnly || ReadOnly.LevelTwo == lo.ReadOnly ) );

					if (band.renderHiddenHeader)
						res.Append("display:none;");

					res.Append("'");
				}
					
				// add event handlers for headers
				if ( ReadOnly.NotSet == this.lo.ReadOnly )
				{
					res.Append(" onmousedown='igtbl_headerClickDown(event,\"" + lo.Name + "\");'");
					res.Append(" onmouseup='igtbl_headerClickUp(event,\"" + lo.Name + "\");'");	
					res.Append(" onmouseout='igtbl_headerMouseOut(event,\"" + lo.Name + "\");'");
					res.Append(" onmousemove='igtbl_headerMouseMove(event,\"" + lo.Name + "\");'");
					res.Append(" onmouseover='igtbl_headerMouseOver(event,\"" + lo.Name + "\");'");
					res.Append(" oncontextmenu='igtbl_headerContextMenu(event,\"" + lo.Name + "\");'");
				}
				// MRS NAS v8.2 - ReadOnly Row/ColumnLevel Selection
				else if ( this.lo.ReadOnly == ReadOnly.LevelOne || this.lo.ReadOnly == ReadOnly.LevelTwo )
				{
					res.Append(" onmousedown='igtblro_headerClickDown(event);'");
					res.Append(" onmouseup='igtblro_headerClickUp(event,\"" + lo.Grid.UniqueID + "\");'");
					res.Append(" onmousemove='igtblro_headerMouseMove(event);'");
				}

				// end tag
				res.Append( "><tr>" );

				if ( addIndentation )
				{
					res.Append( newLine );
				}

				// add indentation at this point
				if ( addIndentation )
				{
					indent += this.inchar;
				}
				this.indent();

				// get header height to pass to all render th functions
				bool outputIndentTh = false;
				int headerHeight = band.HeaderLayout.GetHeight();

				Unit headerHeightUnits = Unit.Empty;

				#region Output band indentation cell and expanding cell
				
				// add empty cell for current band
				if ( lo.Bands.Count > 1 && lo.ViewType != ViewType.Flat )
				{
					// add 'th'
					outputIndentTh = true;

					ws(res,"<th", indent);

					// SSP 4/5/04 - Virtual Binding - Flat Mode
					// We need to add th for band indentation and row selectors even in the flat mode
					// for 2nd bands.
					// 
					// ------------------------------------------------------------------------------
					if ( IndentationType.Flat == band.IndentationTypeResolved && band.Index > 0 )
					{
						// add class='UWGth0'
						RenderRowExpAreaBandStyleClass( res, band );
					}
					else
					{
						// add class='UWGth1'
						RenderColumnNonSelHeaderBandStyleClass(res, band);
					}
					// ------------------------------------------------------------------------------

					// add style='display:none' if indent = 0
					if ( 0 == band.IndentationResolved )
					{
						if ( this.lo.IsNetscapeUpLevelBrowser() || this.lo.Grid.Client.IsIEStandards )
							res.Append( " style='display:none'" );
					}

					// add rowspan attribute
					if ( band.HasHeaderLayout && headerHeight > 1 )
						res.Append(" rowspan='" + headerHeight.ToString() + "'");

					headerHeightUnits = band.HeaderStyleMerged.Height.IsEmpty ? band.RowHeightResolved : band.HeaderStyleMerged.Height;
					if( headerHeight > 1 )
					{
						switch( headerHeightUnits.Type )
						{
							case UnitType.Percentage:
								headerHeightUnits = Unit.Percentage( headerHeightUnits.Value * headerHeight );
								break;
							case UnitType.Pixel:
								headerHeightUnits = Unit.Pixel( (int)headerHeightUnits.Value * headerHeight );
								break;
							case UnitType.Point:
								headerHeightUnits = Unit.Point( (int)headerHeightUnits.Value * headerHeight );
								break;
						}
					}

					// add height attribute
					if ( ! headerHeightUnits.IsEmpty )
						res.Append(" height='" + headerHeightUnits.ToString() + "'" );

					// add image and close TH
					if ( band.Index == 0 && !UltraWebGrid.IsNullOrEmpty( lo.ClientSideEvents.GridCornerImageClickHandler ) )
						res.Append(" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'");
					
					res.Append(">");
					
					// render non-blank corner image if this is the first band
					if (band.Index == 0 && lo.ImageUrls.GridCornerImage != "")
					{
						res.Append("<img src='");
						res.Append(lo.ImageUrls.GridCornerImageResolved);
						res.Append("' border='0'");
						res.Append(lo.Section508Compliant ? 
							String.Format( " alt='{0}'", this.lo.Images.GridCornerImage.AlternateText ) : "");
						res.Append(" />");
					}
						// otherwise use a blank image
					else
					{
						res.Append("<img src='");
						res.Append(lo.ImageUrls.BlankImageResolved);
						res.Append("' border='0' imgType='blank' style='visibility:hidden;'");
						res.Append(lo.Section508Compliant ? 
							String.Format( " alt='{0}'", this.lo.Images.GridCornerImage.AlternateText ) : "");
						res.Append(" />");
					}

					// close 'th'
					res.Append("</th>");

					if (addIndentation)
					{
						res.Append(newLine);
					}
				}
				
				#endregion //Output band indentation cell and expanding cell
	
				#region Output row selectors cell

				// add empty cell for expanding buttons
				if ( band.RowSelectorsResolved != RowSelectors.No )
				{
					ws(res,"<th", indent);

					// add class
					RenderColumnNonSelHeaderBandStyleClass(res, band);

					// add rowspan
					if ( band.HasHeaderLayout && headerHeight > 1 )
						res.Append(" rowspan='" + headerHeight.ToString() + "'");

					headerHeightUnits = band.HeaderStyleMerged.Height.IsEmpty ? band.RowHeightResolved : band.HeaderStyleMerged.Height;
					if( headerHeight > 1 )
					{
						switch( headerHeightUnits.Type )
						{
							case UnitType.Percentage:
								headerHeightUnits = Unit.Percentage( headerHeightUnits.Value * headerHeight );
								break;
							case UnitType.Pixel:
								headerHeightUnits = Unit.Pixel( (int)headerHeightUnits.Value * headerHeight );
								break;
							case UnitType.Point:
								headerHeightUnits = Unit.Point( (int)headerHeightUnits.Value * headerHeight );
								break;
						}
					}

					// add height
					if ( ! headerHeightUnits.IsEmpty )
						res.Append(" height='" + headerHeightUnits.ToString() + "'" );

					res.Append(">");
					
					// render non-blank corner image if this is the first band
					if (band.Index == 0
						// only do this if there was no Indentation > 0 before in which case it would have already
						// rendered this corner image.
						&& ! outputIndentTh
						&& lo.ImageUrls.GridCornerImage != "")
					{
						res.Append("<img src='");
						res.Append(lo.ImageUrls.GridCornerImageResolved);
						res.Append("'");
						res.Append(lo.Section508Compliant ? 
							String.Format( " alt='{0}'", this.lo.Images.GridCornerImage.AlternateText ) : "");
						res.Append(" border='0'");
						if (null != lo.ClientSideEvents.GridCornerImageClickHandler)						
							res.Append(" onclick='" + lo.ClientSideEvents.GridCornerImageClickHandler + "(\"" + lo.Name + "\");'");
						res.Append(" />");
					}
						// otherwise use a blank image
					else
					{
						res.Append("<img src='");
						res.Append(lo.ImageUrls.BlankImageResolved);
						res.Append("'");
						res.Append(lo.Section508Compliant ? 
							String.Format( " alt='{0}'", this.lo.Images.GridCornerImage.AlternateText ) : "");
						res.Append(" border='0' imgType='blank' style='visibility:hidden;' />");
					}

					// close 'th'
					res.Append("</th>");

					if (addIndentation)
					{
						res.Append(newLine);
					}
				}
				
				#endregion //Output row selectors cell

				#region Output add new box cell

				if (lo.StationaryMargins == StationaryMargins.Header	|| lo.StationaryMargins == StationaryMargins.HeaderAndFooter)
				{
					if (band.Index == 0) 
					{
						noTemplateRendering = true;
					}
				}
				
				#endregion //Output add new box cell
				if ( !band.HeaderLayout.IsDefault() )
				{
					band.HeaderLayout.Render(res,this,indent);
				}
				else
				{
					RenderThForColumns(res, band, headerHeightUnits, false, addIndentation, ref indent);
				}
				band.renderHiddenHeader = false;
				noTemplateRendering = false;
				
				if ( addIndentation )
				{
					indent = indent.Substring(0,indent.Length - 1);	
				}
				outdent();

				wsl(res,"</tr></thead>", indent);
			}
			#endregion
		}

		internal override void RenderColumnNonSelHeaderBandStyleClass(UltraGridBand band)
		{
			// SSP 4/9/04 UWG3131
			// Reuse the string builder instance. Don't create new ones.
			//
			sbRender.Remove( 0, sbRender.Length );

			RenderColumnNonSelHeaderBandStyleClass(sbRender, band);
			if ( sbRender.Length > 0 )
				w( sbRender.ToString() );
		}

		internal override void RenderColumnNonSelHeaderBandStyleClass( StringBuilder res, UltraGridBand band )
		{
			string className = lo.Grid.WebAgent.GetOptimizedClassName(band, GridStyleRole.Header, false);
			if (className.Length >0)
			{
				res.Append(" class=\"" + className + "\"");
			}

			if ( this.lo.Grid.IsDesign )
				res.Append( " style=\"padding:0px;\"" );
		}
	}
}
