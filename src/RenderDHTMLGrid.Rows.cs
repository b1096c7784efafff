/*
 * Writes the HTML for the grid's column headers, data rows, group-by rows and the hidden rows that
 * hold child rows, mostly through the siw/siwl/w/swl writers and indent/outdent. Header markup is
 * built in a StringBuilder with an indent string that depends on nesting level, then written in
 * one call. When fixed headers are on, a data row's cells after the first non-fixed column go into
 * a nested td/div/table scroll region, which is closed after the cell loop. A group-by row renders
 * its caption table and then calls RenderHiddenRow, which renders the child rows through
 * RenderTable; for ordinary rows it moves currentBand to the next band and back.
 */
using System;
using System.Text;
using System.Drawing;
using System.Web;

using Infragistics.WebUI.WebControls;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.ComponentModel.Design.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// This class was created for the Grid to use as a helper class.
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		/// <summary>
		/// Appends the text, prefixed by the indent only when the indent is non-null and non-empty.
		/// </summary>
		private void ws(StringBuilder where, string what, string indent)
		{
			if (indent != null && indent.Length > 0)
				where.Append(indent);
			
			where.Append(what);
		}

		/// <summary>
		/// Like ws, but also appends newLine, and only when the indent is non-empty, so output with
		/// an empty indent gets neither indentation nor line breaks.
		/// </summary>
		private void wsl(StringBuilder where, string what, string indent)
		{
			if (indent != null && indent.Length > 0)
				where.Append(indent);

			where.Append(what);
			
			if (indent != null && indent.Length > 0)
				where.Append(this.newLine);

		}

		internal override void RenderColumnsHeaders(RowsCollection rows)
		{
			StringBuilder sb = new StringBuilder();

			StringBuilder sbIndent = new StringBuilder();

			// The indent is one inchar per nesting level (level 2 gives two copies), built only
			// for non-Netscape, non-compact rendering; otherwise it stays empty and the header
			// output has no indentation or newlines.
			if (!this.lo.IsNetscape() && !this.lo.CompactRendering)
			{
				for (int i = 0; i < this.level; i++)
					sbIndent.Append(this.inchar);
			}

            // the headers are collected in a string builder first and written in one go
            this.currentRows = rows;
            // currentRows is set only for the duration of this call and cleared right after it.
            this.RenderColumnsHeaders( sb, rows.Band, sbIndent.ToString());
            this.currentRows = null;
			
			this.w(sb.ToString());
		}
		

		/// <summary>
		/// Writes each column's cell through RenderCell. The local useFixedHeaders acts as a
		/// one-shot flag: it stays true until the first non-fixed column, which opens the scroll
		/// wrapper and then clears it.
		/// </summary>
		internal override void RenderRowData(UltraGridRow row)
        {
            bool useFixedHeaders = this.lo.UseFixedHeaders;

            // Counts non-server-only columns met before the wrapper opens; the wrapper cell spans
            // the rest of the client columns, e.g. ClientCount 6 with 2 fixed gives colspan 4.
            int fixedClientColumnCount = 0;


            foreach (UltraGridColumn column in row.Band.Columns)
            {
                if (!column.Header.IsFixed && useFixedHeaders == true)
                {
                    Unit height = row.GetHeightResolvedDTD(true);
                    // Height goes into the style only for IE other than IE6. Without row selection
                    // the style gets vertical-align:top; with it the style attribute is closed and
                    // a class attribute with the stopper style class follows instead.
                    this.siwl("<td" + " colspan=\"" + (row.Band.Columns.ClientCount - fixedClientColumnCount ).ToString() + "\" style=\"text-align:left;" + (lo.Grid.Client.IsIE && !lo.Grid.Client.IsIE6 ? "height:" + height.ToString() + ";" : string.Empty) 
                    + (!row.Band.OptSelectRow ? "vertical-align:top;" : "\" class=\"" + lo.AppStylingParticipant.WebAgent.GetClassName(lo.StopperStyle, false))
                    + "\">");
                    indent();

                    // Height is 100% unless the page is XHTML on a non-IE6 client, and width:100%
                    // is added only outside XHTML.
                    this.siw("<div id='" + lo.Name + "_drs' style='overflow:hidden;" + (lo.Grid.IsDesign ? height.ToString() : (lo.Grid.IsXHTML && !lo.Grid.Client.IsIE6) ? "" : "height:100%;") + (lo.Grid.IsXHTML ? string.Empty : "width:100%;") + "position:relative;" + "'>");

					indent();
					
                    StyleBuilder sb = new StyleBuilder("position:relative;table-layout:fixed;");
                    // A positive ScrollLeft shifts the inner table left by that amount, e.g.
                    // ScrollLeft 40 gives left:-40px; zero adds no left style.
                    sb.AddStyle((lo.ScrollLeft > 0), "left", Unit.Pixel(lo.ScrollLeft * -1));

					this.siwl("<table border='0' cellspacing='0' cellpadding='0'"
                        + sb.ToStyleAttribute ()
                        + (lo.Grid.IsXHTML ? string.Empty : " height='100%'") 
						+ (this.RenderStaticTableFirefox(row.ParentCollection) ? " width='1'" : string.Empty) 
						+ ">");
                    indent();
                    this.siwl("<colgroup>");
                    indent();

                    // Writes one width col per visible, client-rendered column from the current
                    // column onward.
                    for (int i = column.Index; i < column.Band.Columns.Count; i++)
                    {
                        UltraGridColumn col = column.Band.Columns[i];
						// Server-only columns are kept in ViewState but never rendered.
                        if (col.ServerOnly || col.Hidden)
                            continue;

                        // A grouped-by column that is hidden in the band is not rendered.
                        if (col.IsGroupByColumn && col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
                            continue;
                        
						this.siwl("<col width='" + col.WidthResolved.ToString () + "'" + " />");         
                    }

                    // A second pass appends zero-display cols for hidden columns, so the colgroup
                    // lists all visible widths first and the hidden ones after them.
                    for (int i = column.Index; i < column.Band.Columns.Count; i++)
                    {
                        UltraGridColumn col = column.Band.Columns[i];
                        if (col.ServerOnly)
                            continue;

                        if (col.IsGroupByColumn && col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
                            continue;
                    
                        // Hidden columns still get a col element so that a column dropped onto them sizes correctly.
                        if (col.Hidden)
                            this.siwl("<col width='1px' style='display:none;' />");
                    }

					outdent();
                    this.siwl("</colgroup>");
                   
                    Unit rowHeight;

					// This test reads the field useFixedHeaders, not the local flag. On IE6 with
					// XHTML 1.0 Transitional the height has the style's extra size taken off;
					// otherwise the DTD-resolved height is used.
					if (this.useFixedHeaders && lo.Browser == BrowserTarget.IE6 && lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional)
						rowHeight = GridItemStyle.CalcHeightMinus(row.Style, row.HeightResolved);
					else
						rowHeight = row.GetHeightResolvedDTD(true);

					StringBuilder sbHeight = new StringBuilder();
					
					// An empty height writes no style attribute on the inner row.
					if (rowHeight != Unit.Empty)
						sbHeight.Append(" style='height:" + rowHeight.ToString() + ";'");

					// The inner row id marks the row kind: add-new and filter rows take the parent
					// row's level (empty at top level), other rows their own level.
					if (row.IsAddNewRow)
					{
						this.siwl("<tr id='" + lo.Name+ "_anfr" + (row.ParentRow == null ? String.Empty : row.ParentRow.GetRowLevel(true)) + "'" + sbHeight.ToString() + ">");
					}
					else if (row.IsFilterRow)
					{
						this.siwl("<tr id='" + lo.Name+ "_flfr" + (row.ParentRow == null ? String.Empty : row.ParentRow.GetRowLevel(true)) + "'" + sbHeight.ToString() + ">");
					}
					else
					{
						this.siwl("<tr id='" + lo.Name+ "_nfr" + row.GetRowLevel() + "'" + sbHeight.ToString() + ">");
					}
                    indent();

                    // Clearing the flag stops a second wrapper from opening; the remaining cells
                    // are written into the inner row.
                    useFixedHeaders = false;

                }
                else if (!column.ServerOnly)
                {
                    fixedClientColumnCount++;
                }

                
                // Every column, fixed or not, reaches RenderCell; once the wrapper is open, cells
                // land in the inner row.
                RenderCell(row, column);
            }

            // The wrapper's row, table, div and cell are closed in the reverse order of opening,
            // and only if a wrapper was opened; the row's own closing tag is written in every
            // case.
            if (lo.UseFixedHeaders && !useFixedHeaders)
            {
                outdent();
                this.siwl("</tr>");
                this.outdent();
                this.siwl("</table>");
                outdent();
                this.siwl("</div>");
                outdent();
                this.siwl("</td>");
            }
		    outdent();
			this.siwl ("</tr>");
		}

		/// <summary>
		/// Writes nothing when the row, its image or the image URL is missing or empty; otherwise
		/// the image renders straight to the writer.
		/// </summary>
		internal void RenderGroupByRowImage(GroupByRow row)
		{
			// render group by row image
			if ( row == null || row.Image == null || row.Image.Url == null || row.Image.Url.Length <= 0)
				return;
			
			row.Image.Render(writer);
        }

		internal override void RenderRowGroupBy(GroupByRow row, int width)
		{
            // The client object is registered before any markup for the row is written.
            RegisterRowClientObject(row);

            this.siw ("<tr");

            string rowLevel = row.GetRowLevel(true);

            this.w(" id='" + lo.Name+ "_gr" + rowLevel + "'");

            // A style attribute is written only when a height is set, the row is hidden, or the
            // document is XHTML 1.0 Transitional; position:relative is added only in that DTD with
            // fixed headers.
            if ( row.HeightResolved != Unit.Empty || row.Hidden || 
				lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional)
            {
                this.w(" style='");
                if ( row.HeightResolved != Unit.Empty )
                    this.w("height:" + row.HeightResolved.ToString() + ";");
                
                if ( row.Hidden )
                    this.w("display:none;");

				if (lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional && lo.UseFixedHeaders)
				{
					this.w("position:relative;");
				}
				
				this.w("'");
            }
			// Array keys give an empty value; other keys are URL-encoded with '+' turned back into
			// spaces and apostrophes turned into &#39; so the value stays inside the single-quoted
			// attribute.
			if (lo.LoadOnDemand == LoadOnDemand.Xml && lo.IsNetscape())
			    this.wf (" {0}DataKey='{1}'", this.litPrefix, (row.DataKey is object[] ? "" : (row.DataKey != null ? UrlEncode(row.DataKey.ToString ()).Replace ("+", " ").Replace ("'", "&#39;") : "")));

			this.w(" groupRow='" + row.Column.Id + "'");
            this.w("><td");
			
            if ( lo.OptimizeCSSClassNamesOutputResolved )
                this.w(" class=\"" + lo.Grid.WebAgent.GetClassName(lo.StopperStyle, false) + "\"");

            swl(">");
            indent();

            string backgroundColor = "";

            // The band's group-by back color wins over the layout default; empty or transparent
            // colors add no bgcolor.
            if ( row.Band.HasGroupByRowStyle && 
                    row.Band.GroupByRowStyle.BackColor != Color.Empty &&
                    row.Band.GroupByRowStyle.BackColor != Color.Transparent)
                backgroundColor = " bgcolor='#" + tohex(row.Band.GroupByRowStyle.BackColor.ToArgb())+"'";
            else if ( row.Band.Layout.HasGroupByRowStyleDefault && 
                    row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Empty &&
                    row.Band.Layout.GroupByRowStyleDefault.BackColor != Color.Transparent)
                backgroundColor = " bgcolor='#" + tohex(row.Band.Layout.GroupByRowStyleDefault.BackColor.ToArgb())+"'";

            // Grouping is (short level or level ending in "0") and non-percentage frame width, or
            // else an IE-standards client. A level like "3" splits into one part and qualifies; a
            // qualifying row gets width px, or 100% when width is 0, and otherwise an empty width.
            this.siw ("<table width='" + ((rowLevel.Split('_').Length <= 2 || rowLevel.EndsWith("0")) && lo.FrameStyle.Width.Type != UnitType.Percentage || lo.Grid.Client.IsIEStandards ? (width != 0 ? width.ToString() + "px" : "100%" ) : "") + "'" + (lo.Grid.Client.IsIE7Compat ? " height='100%'" : string.Empty) + " border='0' cellpadding='0' cellspacing='0'" +
				(lo.Section508Compliant ? " summary=''" : "") + backgroundColor);

            if ( lo.TableLayout == TableLayout.Fixed )
                this.w(" style=\"table-layout:fixed;position:relative;\"");
            else
                this.w(" style=\"position:relative;\"");


            // bandNo records the band being rendered.
            this.w(" bandNo='" + this.currentBand.Index + "'>");
			if ( lo.OptimizeCSSClassNamesOutputResolved ) 
			{
				this.w("<tbody");
				this.RenderGroupByRowStyleClass ( row, true );
				this.w(">");
			}
            // The _sgr id is the target of the toggle image's igtbl_toggleRow call below.
            this.w("<tr id='" + lo.Name+ "_sgr" + rowLevel + "'");
            this.w(string.Format(" height=\"{0};\"", row.HeightResolved.ToString ()));

            if ( lo.SelectedRows.Contains(row))
                this.w(" selected='true'");

            this.w(" groupRow='" + row.Column.Id + "'><th id='" + lo.Name+ "_grc" + rowLevel + "_0' groupRow='" + row.Column.Id + "'" );

			RenderGroupByRowStyleClass ( row, false);
            
			this.w(" style=\"text-align:left;width:auto;\"");

            
            string valueStr = "";

            // A null value shows the band's null text and writes no cellValue; otherwise the
            // formatted text is HTML-encoded into cellValue, and the raw value goes into uV only
            // when the column has a format string.
            if ( row.Value == null )
                valueStr = row.Band.NullTextResolved;
            else
            {
                valueStr = row.Column.GetFormattedText ( row.Value );
				
                this.w (" cellValue=\"" + HttpUtility.HtmlEncode(valueStr) + "\"" );
                if ( row.Column.Format != null && row.Column.Format.Length > 0)
                    this.w (" uV=\"" + HttpUtility.HtmlEncode(row.Value.ToString()) + "\"" );
            }

            
            this.swl(">");
			
            this.indent();

            // The expand image appears under load on demand when ShowExpand is set, or when the
            // row has children and the band is expandable (Yes, or NotSet with a Yes default).
            if ( ((lo.LoadOnDemand != LoadOnDemand.None) && row.ShowExpand) ||
                (row.Rows.Count > 0 && (lo.Bands[this.currentBand.Index].Expandable == Expandable.Yes || 
				((lo.Bands[this.currentBand.Index].Expandable == Expandable.NotSet) && (lo.ExpandableDefault == Expandable.Yes)) ) ))
            {
                string imageUrl = "";
                string altText = SR.GetString("S508ExpandButton");
                if ( row.Expanded )
                {
                    // The band's own image is used when set, otherwise the layout's resolved
                    // image.
                    if ( this.currentBand.CollapseImage == null || this.currentBand.CollapseImage.Length == 0 )
                        imageUrl = lo.ImageUrls.CollapseImageResolved;
                    else
                        imageUrl = currentBand.CollapseImageResolved;

                    // The format closes the alt value and opens a second attribute, producing
                    // alt='collapse text' igAltX='expand text', which holds the text for the other
                    // state.
                    altText = string.Format("{0}' igAltX='{1}", lo.Images.CollapseImage.AlternateText, lo.Images.ExpandImage.AlternateText);
                }
                else
                {
                    if ( this.currentBand.ExpandImage == null || this.currentBand.ExpandImage.Length == 0 )
                        imageUrl = lo.ImageUrls.ExpandImageResolved;
                    else
                        imageUrl = currentBand.ExpandImageResolved;

                    altText = string.Format("{0}' igAltC='{1}", lo.Images.ExpandImage.AlternateText, lo.Images.CollapseImage.AlternateText);
                }
                // A null URL becomes an empty src.
                if (imageUrl == null)
                    imageUrl = "";

                this.siw("<img src=\"" + imageUrl + "\" border='0'" + 
                    " onclick=\"igtbl_toggleRow('"+ lo.Name
                    + "','"+ lo.Name + "_sgr" + rowLevel + "');\"" +
					" onmousedown=\"return igtbl_cancelEvent(event);\" onmouseup=\"return igtbl_cancelEvent(event);\"" +
					(lo.Section508Compliant ? " alt='" + altText + "'" : "") +
					" />&nbsp;");
            }

            this.RenderGroupByRowImage ( row );

            this.w("");

            this.swl( row.Column.ConvertToBrowserFriendly(row.Text));
            this.outdent();
            this.siwl("</th></tr>");

            // The child rows go into the same caption table, after its caption row and before it
            // is closed.
            this.RenderHiddenRow ( row );

            this.siwl("</tbody></table>");
            this.outdent();
            this.siwl("</td></tr>");

        }

        internal override void RenderHiddenRow(UltraGridRow row)
        {

            this.siw("<tr");

            // The _rh id uses the row's level.
            this.w(" id='" + lo.Name + "_rh" + row.GetRowLevel(true) + "'");
			
            if ( !lo.Grid.IsDesign )
            {
				// Outside design mode a style is written when the row is collapsed or filtered
				// out, or when output is not printing-friendly. Collapsed or filtered rows get
				// display:none; position:relative is added only when not printing-friendly and not
				// XHTML 1.1 Strict.
				bool bFilteredOut = row.IsFilteredOut();

				if (! row.Expanded || lo.ReadOnly != ReadOnly.PrintingFriendly || bFilteredOut)
				{
					this.w(" style='");
					if (! row.Expanded || bFilteredOut )
						this.w("display:none;");

					if ( lo.ReadOnly != ReadOnly.PrintingFriendly && lo.Grid.DocumentType != RenderDtdType.Xhtml11Strict)
						this.w("position:relative;");
				
					this.w("'");
				}
            }

            // When the first child is a group-by row, groupRow names its grouped column.
            this.swl(" hiddenRow='true'" + (row.HasChildRows && row.Rows[0] is GroupByRow ? " groupRow='" + ((GroupByRow)row.Rows[0]).Column.Id + "'" : "") + ">");

            this.indent();
            GroupByRow grpRow = row as GroupByRow;

            if (grpRow == null)
            {
                // With indented bands, blank th cells stand in for the expansion area and row
                // selector, and colspan starts from 0. With flat indentation those cells are left
                // out and counted in colspan instead.
                int colspan = 0;
                
                if ( this.currentBand.IndentationTypeResolved != IndentationType.Flat )
                {
                    this.siw("<th");
                    this.RenderRowExpAreaBandStyleClass (row.Band);
                    this.swl(">" + 
                        "<img src='" + lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" +
							(lo.Section508Compliant ? string.Format(" alt='{0}'", lo.Images.BlankImage.AlternateText) : "") +
							" />" + "</th>");

                
                    if ( row.Band.RowSelectorsResolved != RowSelectors.No )
                    {
                        this.siw("<th");
                        this.RenderRowLabelStyleClass ( row );
						this.w(" style=\"height:auto;\"");
                        this.swl(">" + 
                            "<img src='" + lo.ImageUrls.BlankImageResolved + "' border='0' imgType='blank' style='visibility:hidden;'" +
							(lo.Section508Compliant ? string.Format(" alt='{0}'", lo.Images.BlankImage.AlternateText) : "") +
							" />" + "</th>");
                    }
                    
                    this.siw("<td");
                }
                else
                {
                    this.siw("<td");
                    colspan += 1;
                    if ( row.Band.RowSelectorsResolved != RowSelectors.No )
                    {
                        colspan += 1;
                    }
                }

                if ( lo.OptimizeCSSClassNamesOutputResolved )
                {
                    this.w(" class=\"");
                    this.w(lo.Grid.WebAgent.GetClassName(lo.StopperStyle, false));
                    this.w("\"");
                }
    

                // Every column counts except grouped-by columns hidden in the band, e.g. flat
                // indentation, row selectors on and 4 such columns give colspan 6.
                foreach (UltraGridColumn column in row.Band.Columns)
                {
					// A grouped-by column that is hidden in the band does not take a column position.
                    if (column.IsGroupByColumn && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No)
                        continue;
					
                    colspan += 1;
                }
                string style = "width:100%;";

                if (lo.ReadOnly != ReadOnly.PrintingFriendly )
                    style +=  String.Format("overflow:{0};", lo.Grid.Client.IsIEStandards ? "visible" : "auto");

                string s = " colspan='" + colspan + "' style=\"" + style + "\">";
                // IE7 compatibility mode on a browser other than IE7 adds the Name-crc class.
                if (lo.Grid.Client.IsIE7Compat && !lo.Grid.Client.IsIE7)
                    s = " class=\"" + lo.Name + "-crc\"" + s;

                swl(s);
                
                // Child rows of an ordinary row render with the next band, which must exist. It is
                // restored only after RenderTable returns, so the restore must stay after the
                // child rendering.
                this.currentBand = lo.Bands[this.currentBand.Index + 1];
            }
            else
            {
                this.siw("<td");
                if ( lo.OptimizeCSSClassNamesOutputResolved )
                {
                    this.w(" class=\"");
                    this.w(lo.Grid.WebAgent.GetClassName(lo.StopperStyle, false));
                    this.w("\"");
                }

                // Children of a group-by row stay in the same band and are only indented: 0px when
                // flat, the band's pixel indentation without row selectors, and otherwise the
                // band's indentation string.
                if ( currentBand.IndentationTypeResolved == IndentationType.Flat )
                    this.swl(" style='padding-left:0px;'>");
                else
                    this.swl(" style='padding-left:" + (row.Band.RowSelectorsResolved == RowSelectors.No ? Unit.Pixel(row.Band.IndentationResolved).ToString() :
                                                        this.currentBand.GetIndentationString(false)) + ";'>");

            }
            // Renders the child rows with the band now in currentBand.
            RenderTable(row.Rows);

            this.siwl("</td>");
            this.outdent();
            this.siwl("</tr>");
			
			// Only ordinary rows advanced the band, so only they step it back.
			if (grpRow == null) 
			    this.currentBand = lo.Bands[this.currentBand.Index - 1];

        }
    }
}
