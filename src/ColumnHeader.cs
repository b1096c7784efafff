/*
 * Stores a column header's settings (click action, fixed state, fixed-header indicator, title
 * mode) in ViewState and resolves each against band and layout defaults. Rendering reuses the
 * DHTML renderer's shared StringBuilder: the two renderer-only Render overloads clear it, build an
 * indent string, call the core Render that appends one <th> element, and then write the buffer
 * out. The Fixed setter moves the column inside its collection so that fixed columns stay together
 * at the front. The protected overrides support XPath-style navigation, where the header's next
 * sibling is the column's footer.
 */
using System;
using System.Data;
using System.Text;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Represents the header of the column class.
	/// You can manipulate column's header attributes through column's Header property.
	/// </summary>
    public class ColumnHeader : HeaderBase
	{	
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the ColumnHeader class with no parameters.
		/// </summary>
		public ColumnHeader()
		{
		}

		/// <summary>
		/// Initializes a new instance of the ColumnHeader class with a bool for tracking.
		/// </summary>
		/// <param name="bTrack"></param>
		public ColumnHeader(bool bTrack) : base ( bTrack )
		{
		}

		#endregion

		#region public properties
        #region ClickAction
        /// <summary>
        /// Specifies when to change appearance of the column header or cell.
        /// Returns or sets a value that determines how the control responds 
		/// to one or more clicks on a column header or cell.
        /// </summary>
        [DefaultValue(HeaderClickAction.NotSet)]
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_UltraGridColumn_P_HeaderClickAction")]
        public HeaderClickAction ClickAction
        {
            get
            {
                // ViewState yields null for a key that was never assigned, so an unset header
                // reports NotSet instead of failing the cast.
                object o = ViewState["ClickAction"];
                if (o != null) return (HeaderClickAction)o;
                return HeaderClickAction.NotSet;
            }
            set { ViewState["ClickAction"] = value; }
        }

        /// <summary>
        /// used for rendering
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public HeaderClickAction ClickActionResolved
        {
            // Resolution runs from narrowest to widest scope: the header's own value, then the
            // band's, then the layout default; with no column the result is Select. For example, a
            // header and band both at NotSet take the layout's HeaderClickActionDefault.
            get
            {
                // We do not have a column - return default value
                HeaderClickAction action = HeaderClickAction.Select;
                if (this.Column != null)
                    action = this.Column.Band.Layout.HeaderClickActionDefault;

                if (this.ClickAction != HeaderClickAction.NotSet)
                    action = this.ClickAction;
                else if (this.Column != null && this.Column.Band.HeaderClickAction != HeaderClickAction.NotSet)
                    action = this.Column.Band.HeaderClickAction;
                return action;
            }
        }
        #endregion
        #region Fixed
        /// <summary>
        /// Specifies whether the header should be fixed or floating
        /// </summary>
        [DefaultValue(false)]
        [LocalizedDescription("LD_ColumnHeader_P_Fixed")]
        [NotifyParentProperty(true)]
        public bool Fixed
        {
            get
            {
                object o = ViewState["Fixed"];
                // A missing entry reads as false, so headers are unfixed by default.
                return ( o != null ) && ((bool)o);
            }
            set
            {
                // nothing to do when the value does not change
                if ( value == Fixed ) return;

                if (this.Column != null && this.Column.Band != null)
                {
                    // When the layout does not use fixed headers, the stored flag is dropped and
                    // nothing is stored, so Fixed then reads false whatever value was assigned.
                    if (!this.Column.Band.Layout.UseFixedHeaders)
                    {
                        ViewState.Remove("Fixed");
                        return;
                    }

                    // make all columns with fixed header to be first columns    
                    int	colIndex = 0;
                    // Counts the consecutive fixed columns at the start of the column's
                    // collection; this header's own current state is included in that count.
                    while( colIndex < Column.PrimaryCollection.Count && ((ColumnsCollection)Column.PrimaryCollection)[ colIndex ].Header.Fixed ) 
                        colIndex++;

                    // Fixing column 5 with columns 0 to 2 already fixed gives colIndex 3, so the
                    // column moves to 3, just after the fixed block. Unfixing fixed column 1 in
                    // that block gives 3 - 1 = 2, so the column moves to 2, the last slot of the
                    // block, and becomes the first unfixed column.
                    colIndex -= value ? 0 : 1;
                    if( (value && colIndex != Column.Index) || ( !value && ( Column.Index < colIndex ) ) )
                        Column.Move( colIndex );

                }

                // Stored after any move. A header with no column or band skips the move and is
                // stored directly.
                ViewState["Fixed"] = value;
            }
        }
        #endregion //Fixed


        #region FixedHeaderIndicator

        /// <summary>
        /// Determines how the grid shows if Headers can be 'Fixed'.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The value of this property is inherited through the hierarchy.
        /// </p>
        /// </remarks>
        /// <RelatedTopics>
        /// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraGridLayout.FixedHeaderIndicator" />
        /// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraGridBand.FixedHeaderIndicator" />
        /// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraGridColumn.Header" />
        /// <seealso cref="Infragistics.WebUI.UltraWebGrid.ColumnHeader.Fixed" />
        /// <seealso cref="Infragistics.WebUI.UltraWebGrid.GroupHeader.Button" />
        /// </RelatedTopics>
        /// <RelatedTopics>
        /// <see cref="Infragistics.WebUI.UltraWebGrid.UltraGridLayout.UseFixedHeaders"/>
        /// <see cref="Infragistics.WebUI.UltraWebGrid.UltraGridLayout.FixedHeaderIndicatorDefault"/>
        /// </RelatedTopics>
        [LocalizedDescription("LD_ColumnHeader_P_FixedHeaderIndicator")]
        [DefaultValue(FixedHeaderIndicator.NotSet)]
        [NotifyParentProperty(true)]
        public FixedHeaderIndicator FixedHeaderIndicator
        {
            get
            {
                object o = this.ViewState["FixedHeaderIndicator"];
                // A missing entry reads as NotSet, which the resolved property treats as inherit.
                return o == null ? FixedHeaderIndicator.NotSet : (FixedHeaderIndicator)o;
            }
            set
            {
                this.ViewState["FixedHeaderIndicator"] = value;
            }
        }

        /// <summary>
        /// Determines how the grid shows the fixed header indicator.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public FixedHeaderIndicator FixedHeaderIndicatorResolved
        {
            get
            {
                // None is the result only when no column is attached; otherwise the layout default
                // replaces it, and a band or header value that is set overrides that, in the same
                // order as ClickActionResolved.
                FixedHeaderIndicator fixedHeaderIndicator = FixedHeaderIndicator.None;
                if (this.Column != null)
                {
                    // Initialize the column's FixedHeaderIndicator with the value we have in the layout.
                    fixedHeaderIndicator = Column.Band.Layout.FixedHeaderIndicatorDefault;
                }

                if (this.FixedHeaderIndicator != FixedHeaderIndicator.NotSet)
                    fixedHeaderIndicator = this.FixedHeaderIndicator;
                else if (this.Column != null && this.Column.Band.FixedHeaderIndicator != FixedHeaderIndicator.NotSet)
                    fixedHeaderIndicator = this.Column.Band.FixedHeaderIndicator;

                return fixedHeaderIndicator;
            }
        }

        #endregion  // FixedHeaderIndicator


        #region IsFixed

		internal bool IsFixed
		{
			get
			{
                // Without a full column, band and layout chain, the raw flag is returned because
                // there is no layout setting to check.
                if ( this.Column == null || this.Column.Band == null || this.Column.Band.Layout == null )
                    return this.Fixed;

                return this.Fixed && this.Column.Band.Layout.UseFixedHeaders;
			}
		}

        internal DefaultableBoolean IsFixedResolved
        {
            get
            {
                // The three-state result is NotSet whenever fixed headers are not in effect, so
                // callers can tell "not applicable" apart from an unfixed header.
                if ( this.Column == null || this.Column.Band == null || this.Column.Band.Layout == null || !this.Column.Band.Layout.UseFixedHeaders )
                    return DefaultableBoolean.NotSet;

                if (this.Fixed)
                    return DefaultableBoolean.True;

                return DefaultableBoolean.False;
            }
        }

        #endregion //IsFixed	
        #region FixedHeaderIndicatorHTMLCode

        internal string FixedHeaderIndicatorHTMLCode
        {
            get
            {
                if (this.Column != null)
                {
                    UltraGridLayout layout = this.Column.Band.Layout;

                    // Markup is produced only for a Button indicator in a layout that uses fixed
                    // headers; every other case returns an empty string.
                    if (layout.UseFixedHeaders && this.FixedHeaderIndicatorResolved == FixedHeaderIndicator.Button)
                    {
                        string
                            imageUrlFormat = "<img src='{0}' border='0' {1}width='12' height='12' imgType='fixed' onclick='igtbl_fixedClick(event)'>",
                            imageUrl, alt;

                        // The image shown reflects the current state: the "on" image for a fixed
                        // header and the "off" image otherwise.
                        if (this.Fixed)
                        {
                            imageUrl = layout.ImageUrls.FixedHeaderOnImageResolved;
                            alt = (layout.Section508Compliant) ? "alt='" + layout.Images.FixedHeaderOnImage.AlternateText + "' " : "";
                        }
                        else
                        {
                            imageUrl = layout.ImageUrls.FixedHeaderOffImageResolved;
                            alt = (layout.Section508Compliant) ? "alt='" + layout.Images.FixedHeaderOffImage.AlternateText + "' " : "";
                        }
                        return string.Format(imageUrlFormat, imageUrl, alt);
                    }
                }
                return string.Empty;
            }
        }

		#endregion //FixedHeaderIndicatorHTMLCode		

        #endregion //public properties

        #region public methods
        #region CopyFrom

        /// <summary>
        /// Copies a column header into current one
        /// </summary>
        /// <param name="source">Source column header, whose properties copy into current</param>
        public ColumnHeader CopyFrom( ColumnHeader source )
        {
            // prevent CopyFrom for self-assignment case
            if( source == this )
                return this;

            // Base properties are copied first, then the header-specific ones.
            base.CopyFrom( source );
            this.ClickAction = source.ClickAction;
            // Going through the Fixed setter means copying can also move this header's column when
            // its layout uses fixed headers.
            this.Fixed = source.Fixed;
            this.FixedHeaderIndicator = source.FixedHeaderIndicator;
            this.TitleMode = source.TitleMode;

            return this;
        }
        #endregion //CopyFrom
        #endregion //public methods


        #region internal methods

		#region Render

        internal override void Render ( GridRendererBase renderer )
		{
            // The renderer owns one shared buffer, so it is cleared before this header writes into
            // it and handed to renderer.w once complete.
            StringBuilder sb = ((RenderDHTMLGrid)renderer).sbRender;
            sb.Remove ( 0, sb.Length);

            StringBuilder indentSB = new StringBuilder();

			// Indentation is added only for non-Netscape, non-compact output, one renderer.inchar
			// per level; at level 2 the indent is two of those characters.
			if ( Band != null && !Band.Layout.IsNetscape() && !Band.Layout.CompactRendering )
			{
				for ( int indent = 0; indent < renderer.level; indent++ )
				{
					indentSB.Append ( renderer.inchar );
				}
			}

            Render ( sb, renderer, indentSB.ToString() );
			renderer.w ( sb.ToString() );
		}

        /// <summary>
        /// Same as the overload above, but passes the rows on so the filter image can be rendered
        /// for that row set.
        /// </summary>
        internal void Render(GridRendererBase renderer, RowsCollection rows)
        {
            StringBuilder sb = ((RenderDHTMLGrid)renderer).sbRender;
            sb.Remove(0, sb.Length);

            StringBuilder indentSB = new StringBuilder();

            if (Band != null && !Band.Layout.IsNetscape() && !Band.Layout.CompactRendering)
            {
                for (int indent = 0; indent < renderer.level; indent++)
                {
                    indentSB.Append(renderer.inchar);
                }
            }

            Render(sb, renderer, indentSB.ToString(), rows);
            renderer.w(sb.ToString());
        }

		#endregion //Render	

        #region RenderHeaderImage
        internal void RenderHeaderImage(ColumnHeader header, StringBuilder sb)
        {
            // Nothing is written unless the header has an image with a non-empty URL.
            if ( header != null && header.Image != null && header.Image.Url != null && header.Image.Url.Length > 0 )
            {
                // The image renders itself through an HtmlTextWriter over a StringWriter, and the
                // collected text is then appended to the caller's buffer.
                HtmlTextWriter cellWriter = new HtmlTextWriter( new System.IO.StringWriter() );

                header.Image.Render( cellWriter );

                cellWriter.Flush();
                sb.Append( cellWriter.InnerWriter.ToString() );
                cellWriter.Close();
            }
        }
        #endregion

        #region Render
        internal override void Render( StringBuilder res, GridRendererBase renderer, string indent )
        {            
            // Passing null rows means the filter image is built without a specific row collection.
            Render( res, renderer, indent, null );
        }

        internal void Render(StringBuilder res, GridRendererBase renderer, string indent,
            RowsCollection rows)
        {
            // Only the DHTML renderer is supported; any other renderer produces no output.
            RenderDHTMLGrid r = renderer as RenderDHTMLGrid;
			if ( r == null )
				return;

			UltraGridColumn	col = this.Column;

            UltraGridBand   band = this.Band;
			if ( band == null )
				return;

			UltraGridLayout	layout = band.Layout;
            
            // A non-empty indent marks pretty-printed output, which puts the indent before the
            // element and the renderer's newline after it.
            bool crLf = ( ( indent != null ) && ( indent.Length > 0 ) );

			if ( col != null )
			{
				// skip serverOnly columns
				if ( col.ServerOnly )
					return;

                // In OutlookGroupBy view with group-by columns hidden, a grouped column's header
                // is skipped unless the exceptional case below applies.
                if (col.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No &&
                    col.IsGroupByColumn &&
                    layout.ViewType == ViewType.OutlookGroupBy)
                {
                    // A hidden group-by column is rendered only when it is the lowest level sorted column
                    // and every column of the band is grouped by.
                    if (band.SortedColumns.IndexOf(col) != band.SortedColumns.Count - 1 ||
                        band.GrouppedColumnsCount() != band.Columns.Count)
                        return;
                }
			}
			if ( crLf )
			{
				res.Append ( indent );
			}

			res.Append ( "<th" );
			if ( col != null )
			{
				// if no caption was given, provide a default
				if ( Utils.NullOrEmpty( col.HeaderText ) && layout.Grid.DropDownCombo )
					col.HeaderText = SR.GetString( "Column" ) + col.Index.ToString();

				r.RenderColumnHeaderPreArea( res, col );
            }
            else
            {
                // A header without a column is identified by layout name, band index and its
                // position in the band's HeaderLayout, giving an id such as Grid1_hb_0_2.
                res.Append(" id='" + layout.Name + "_hb_" + band.Index + "_" + band.HeaderLayout.IndexOf(this) + "'");

                if ( this.Title != null && this.Title.Length > 0 )
                    res.Append( " title=\"" + HttpUtility.HtmlEncode( Title ).Replace( " ", "&nbsp;") + "\"" );

                if ( this.Key != null && this.Key.Length > 0 )
                    res.Append( " key='" +  Key + "'" );

                if ( layout.Section508Compliant )
                    res.Append( " scope='col'" );

                IParticipateInAppStyling appStylingParticipant = band.AppStylingParticipant;

                if (col != null)
                    appStylingParticipant = col.AppStylingParticipant;

                // Class names are joined with single spaces, with the header's own style class
                // last so that its rules come after the role class.
                string className = appStylingParticipant.GetObjectRoleClassName(GridStyleRole.HeaderCol);

                // Regardless of there not being a style for this object, we want to apply all other styles before this
                // style.
                if (this.HasStyle)
                {
                    if (className.Length > 0)
                        className += " ";

                    className += appStylingParticipant.WebAgent.GetClassName(this.Style);
                }

                if (className.Length > 0)
                {
                    res.Append(" class=\"");
                    res.Append(className);
                    res.Append("\"");
                }
            }

            // origX of -1 means no column offset is emitted. With fixed headers, offsets at or
            // past the first non-fixed column are made relative to it: origX 5 with
            // FirstNonFixedIndex 2 gives coloffs='3'.
            if (origX != -1)
            {
                int offset = origX;
                if (this.Band.Grid.DisplayLayout.UseFixedHeaders && origX >= this.Band.FirstNonFixedIndex)
                    offset -= this.Band.FirstNonFixedIndex;
                res.Append(" coloffs='" + offset.ToString() + "'");
            }
            // Spans of 1 are the HTML default, so colspan and rowspan are emitted only above 1.
            if (spanX > 1)
                res.Append(" colspan='" + spanX.ToString() + "'");
            if (spanY > 1)
                res.Append(" rowspan='" + spanY.ToString() + "'");

            res.Append(">");

            // A band flagged to render hidden headers gets only a non-breaking space in each
            // column header cell, with no caption, images or indicators.
            if (band.renderHiddenHeader && col != null)
            {
                res.Append("&nbsp;");
            }
            else
            {
                if (col != null)
                {
                    r.RenderColumnHeaderBeforeText(res, col);
                }

                #region Detailed Render|NRender

                // A templated column's header control renders straight into res, because the
                // StringWriter writes into that same StringBuilder.
                if (col != null && col is TemplatedColumn && ((TemplatedColumn)col).HeaderItem != null && !r.noTemplateRendering)
                {
                    ((TemplatedColumn)col).HeaderItem.RenderControl(new HtmlTextWriter(new System.IO.StringWriter(res)));
                }
                else
                {
                    RenderHeaderImage( this, res );

                    // With no caption, the cell still holds a sort indicator or a non-breaking
                    // space, so it is never empty, followed by the filter image.
                    if (this.Caption == null || this.Caption.Length == 0)
                    {
                        if (col != null)
                        {
                            if (col.SortIndicator == SortIndicator.Ascending || col.SortIndicator == SortIndicator.Descending)
                                res.Append(col.SortIndicatorHTMLCode);
                            else
                                res.Append("&nbsp;");
                            res.Append(col.FilterImageHTMLCode(rows));
                        }
                        else
                            res.Append("&nbsp;");
                    }
                    else
                    {
                        // The nobr wrapper keeps the caption, sort indicator and filter image on
                        // one line when the merged style does not allow wrapping.
                        if (!this.StyleMerged.Wrap)
                            res.Append("<nobr>");

                        if (col != null)
                        {
                            // Column captions pass through the column's conversion; a header
                            // without a column appends its caption unchanged.
                            res.Append(col.ConvertToBrowserFriendly(this.Caption));
                        }
                        else
                            res.Append(this.Caption);

                        if (col != null)
                        {
                            if (col.SortIndicator == SortIndicator.Ascending || col.SortIndicator == SortIndicator.Descending)
                                res.Append(" " + col.SortIndicatorHTMLCode);

                            res.Append(col.FilterImageHTMLCode(rows));
                        }

                        if (!this.StyleMerged.Wrap)
                            res.Append("</nobr>");
                    }
                }

                #endregion //Detailed Render|NRender

                // The fixed-header button comes after the caption, separated by a space, under the
                // same conditions FixedHeaderIndicatorHTMLCode checks.
                if (col != null && col.Band.Layout.UseFixedHeaders && this.FixedHeaderIndicatorResolved == FixedHeaderIndicator.Button)
                {
                    res.Append(" ");
                    res.Append(this.FixedHeaderIndicatorHTMLCode);
                }
            }

            res.Append("</th>");

			if ( crLf )
			{
				res.Append(r.newLine);
			}
        }
        #endregion //Render

        #endregion //internal methods   	

        #region Private methods

        /// <summary>
        /// Method used by XmlAttributeEnumerator in xpath navigation.
        /// </summary>
        protected override void GenerateHeaderAttributes()
        {
            // A title attribute is produced when the title mode is explicitly enabled, or always
            // under Section 508 compliance.
            if ((this.TitleMode != CellTitleMode.Never && this.TitleMode != CellTitleMode.NotSet) || this.Band.Layout.Section508Compliant)
            {
                string toolTip = this.Title;
                // An empty Title falls back to the column's BaseColumnName, so this path expects
                // an attached column.
                toolTip = UltraWebGrid.IsNullOrEmpty(toolTip) ? this.Column.BaseColumnName : toolTip;
                if (this.Band.Layout.Section508Compliant)
                    toolTip = string.Format(SR.GetString("Section508ColumnHeaderTooltipFormat"), this.Column.Index + 1, toolTip);
                // HTML-encoded here because the value goes into an attribute.
                xpathAttributes["title"] = HttpUtility.HtmlEncode(toolTip);
            }
        }

        protected override string GetLocalName()
        {
            return "Header";
        }

        protected override IXPathDataNavigable GetFirstHeaderSibling()
        {
            // A column header is the first of its header-type siblings, so navigation starts from
            // itself.
            return this;
        }

        protected override IXPathDataNavigable GetNextHeaderSibling()
        {
            // The footer follows the header; with no column or no footer there is no next sibling.
            if(this.Column == null || this.Column.Footer == null)
                return null;

            return this.Column.Footer;
        }

        #endregion Private methods

        #region TitleMode

        /// <summary>
        /// This property determines whether the column header or cell title is dislayed in the current column or cell
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [NotifyParentProperty(true)]
        [DefaultValue(CellTitleMode.NotSet)]
        [LocalizedDescription("LD_ColumnHeader_P_TitleMode")]
        public virtual CellTitleMode TitleMode
        {
            get
            {
                // An unset title mode reads as NotSet, which GenerateHeaderAttributes treats the
                // same as Never unless Section 508 compliance is on.
                object o = ViewState["TitleMode"];
                if (o != null)
                    return (CellTitleMode)o;

                return CellTitleMode.NotSet;
            }
            set
            {
                ViewState["TitleMode"] = value;
            }
        }

        #endregion TitleMode
    }
}
