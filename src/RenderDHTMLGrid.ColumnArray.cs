/*
 * Builds JavaScript array literals as strings for the client-side grid script. One call produces
 * the column descriptions of a band, and another produces the client event handler entries.
 * RenderColumnArray walks the band's columns in order. For each column it appends a fixed sequence
 * of positional fields, the drop-down value list, validator client IDs, cell styles and filter and
 * sort settings. To resolve a column's editor, it calls FindControlNearGrid, which climbs to the
 * hosting form or page and searches that control tree with FindControlOnPage.
 * RenderClientSideEventsArray emits a [name, flag] pair for each event through wfCSE, where the
 * flag comes from whether the grid handles that event on the server.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;

	using System.ComponentModel;

	using Infragistics.WebUI.Shared;

    using System.Web.UI.WebControls;
    using System.Text;

	/// <summary>
	/// Renders the client-side column and event arrays of the DHTML grid.
	/// </summary>
    internal partial class RenderDHTMLGrid : GridRendererBase
	{
        /// <summary>
        /// Builds the client-side array that describes the columns of a band.
        /// </summary>
        internal override string RenderColumnArray(int bandNo)
        {
            // The result opens with "[" and each column adds one bracketed entry, with commas
            // between entries, so a band with two columns yields "[[...],[...]]".
            System.Text.StringBuilder columnsList = new StringBuilder("[");

            // bandNo indexes _layout.Bands directly, so it must be a valid band index.
            UltraGridBand band = _layout.Bands[bandNo];
            for(int col=0;col<band.Columns.Count;col++)
            {
                UltraGridColumn column = band.Columns[col];
				// The header and column-footer style strings here pass 0 to the resolvers, while
				// the footer slots near the end of the entry pass 1 to the same methods.
				int cs = 0;

				string headerStyle = ResolveStyleString( column, cs );
                string colFooterStyle = ResolveColumnFooterStyleString(column, cs);
                colFooterStyle = ResolveColumnFooterStyleString(column, cs);

                // The entry has no field names, so each value's meaning is its position, and
                // adding or moving a slot shifts every later one. Key, HeaderText and the header
                // image texts are URL-encoded, with "+" turned back into a space. Booleans are
                // lowercased to become JavaScript literals, and enums are written as integers.
                columnsList.Append(

					"[" + 
					"\""+ UrlEncode(column.Key == null ? string.Empty : column.Key).Replace("+", " ") + "\"" + "," +			// Key
					"\""+ UrlEncode(column.HeaderText == null ? string.Empty : column.HeaderText).Replace("+", " ") + "\"" + "," +			// HeaderText
					column.DataTypeInt()					+ "," +													// DataType
					(int)column.CellMultiline				+ "," +													// Wrap
					column.Hidden.ToString().ToLower(CultureInfo.CurrentCulture)	+ "," +											// Hidden
					(int)column.AllowGroupBy				+ "," +													// AllowGroupBy
					(int)column.AllowResize					+ "," +													// AllowResize
					(int)column.AllowUpdate					+ "," +													// AllowUpdate
                    (int)column.Case						+ "," +													// Case
					 column.FieldLen							+ "," +													// FieldLen
					(int)column.CellButtonDisplay			+ "," +													// CellButtonDisplay
					(int)column.HeaderClickAction			+ "," +													// HeaderClickAction
					column.IsGroupByColumn.ToString().ToLower(CultureInfo.CurrentCulture) 		+ "," +											// IsGroupByColumn
					"\""+ column.Format+ "\"" + "," +								// Format
					column.Selected.ToString().ToLower(CultureInfo.CurrentCulture)				+ "," +													// Selected
					(int)column.SortIndicator				+ "," +													// SortIndicator
					"\""+ column.NullText+ "\"" + "," +										// NullText
					"\""+ column.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Button) + "\"" + "," +   // ButtonClass
					"\""+ column.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Sel) + "\"" + "," +   // CellClass
					"\""+ column.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.SelHeader) + "\"" + "," +   // HeaderClass
					(int)column.Type						+ "," +													// Type
					"\""+ column.ValueList.Prompt+ "\"" + "," +				// Prompt
					"["
					);

				// Only drop-down list columns fill the value-list array, which the "[" above opens
				// and the "]" at the next append closes. Every other column type gets "[]".
				if( column.Type == ColumnType.DropDownList)
				{
					// Each item becomes a two-string pair [value, text], and a comma follows every
					// pair except the one where r equals Count - 1.
					for(int r=0;r<column.ValueList.ValueListItems.Count;r++)
					{
						ValueListItem item = column.ValueList.ValueListItems[r];

						// The first string is the non-empty DataValue if there is one. Otherwise
						// it is "" for DBNull, then DisplayText, then "". For example, DataValue
						// null with DisplayText "Red" gives "Red" as the first string.
						if(item.DataValue != null && item.DataValue.ToString().Length != 0)
						{
							//new code to fix auto-casting problems that occur when Threading.CurrentThread.CurrentCulture is one for a region where dates are not in the format MM/dd/yyyy
							string sItem;
							if( item.DataValue is DateTime )
							{
								// DateTime values use UltraWebGrid.USCulture instead of the thread
								// culture, so the emitted date text does not vary with the
								// server's regional settings.
								sItem = ((DateTime)item.DataValue).ToString( UltraWebGrid.USCulture );
							}
							else
								sItem = item.DataValue.ToString();

							sItem = sItem.Replace( "\"", "\\\"" );
							sItem = sItem.Replace( "\n", string.Empty );
							sItem = sItem.Replace( "\r", string.Empty );
							sItem = sItem.Replace( @"\u", @"\\u" );
							columnsList.Append( "[" + "\"" + sItem + "\"" + "," );
						}
						else if( item.DataValue is DBNull )
						{
							// DBNull reaches this branch because its ToString() is empty, so the
							// first test does not take it.
							columnsList.Append( "[" + "\"" + ""  + "\"" + "," );
						}
						else if( item.DisplayText != null && item.DisplayText.Length != 0 ) 
						{
							string sItem = item.DisplayText;
							sItem = sItem.Replace( "\"", "\\\"" );
							sItem = sItem.Replace( "\n", string.Empty );
							sItem = sItem.Replace( "\r", string.Empty );
							sItem = sItem.Replace( @"\u", @"\\u" );
							columnsList.Append ( "[" + "\"" + sItem + "\"" + "," );
						}
						else
						{
							columnsList.Append ( "[" + "\"" + ""  + "\"" + "," );
						}

						// The second string is DisplayText unless the value list's display style
						// is DataValue. In that case, or when the text is empty, the data value is
						// used, and failing both it is "".
						if( item.DisplayText != null && item.DisplayText.Length != 0 && column.ValueList.DisplayStyle != ValueListDisplayStyle.DataValue )
						{
							string sItem = item.DisplayText;
							sItem = sItem.Replace( "\"", "\\\"" );
							sItem = sItem.Replace( "\n", string.Empty );
							sItem = sItem.Replace( "\r", string.Empty );
							sItem = sItem.Replace( @"\u", @"\\u" );
							columnsList.Append(
								"\"" + sItem + "\"" +
								"]" +
								(r == column.ValueList.ValueListItems.Count - 1 ? string.Empty : ",")
								);
						}
						else if(item.DataValue != null && item.DataValue.ToString().Length != 0)
						{
							//new code to fix auto-casting problems that occur when Threading.CurrentThread.CurrentCulture is one for a region where dates are not in the format MM/dd/yyyy
							string sItem;
							if( item.DataValue is DateTime )
							{
								sItem = ((DateTime)item.DataValue).ToString( UltraWebGrid.USCulture );
							}
							else
								sItem = item.DataValue.ToString();

                                
							sItem = sItem.Replace( "\"", "\\\"" );
							sItem = sItem.Replace( "\n", string.Empty );
							sItem = sItem.Replace( "\r", string.Empty );
							sItem = sItem.Replace( @"\u", @"\\u" );
							columnsList.Append(
								"\"" + sItem + "\"" +
								"]" + 
								( r==column.ValueList.ValueListItems.Count-1?string.Empty:",")
								);
						}
						else
						{
							// Neither a display text nor a data value is present, so the pair gets
							// an empty text.
							columnsList.Append(
								"\"" + "\"" +
								"]" + 
								( r==column.ValueList.ValueListItems.Count-1?string.Empty:",")
								);
						}
					}
				}

				// This stays empty unless a WebCombo is attached to the value list.
				string sEditorClientID = "";

				if ( column.ValueList.WebCombo != null )
				{
					//the ClientID can contain unsafe characters for client JS variable names, so replace those specific chars
					sEditorClientID = column.ValueList.WebCombo.ClientID.Replace( ":", "" );
					// For example, a ClientID of "grid1:combo_a" becomes "grid1comboxa".
					sEditorClientID = sEditorClientID.Replace( "_", "x" );
				}
				
				//resolve the editor control 

				if ( column.EditorControlID != null && column.EditorControlID.Length > 0 )
				{
					//automatic detection of a corresponding editor control
					Control editorControl = FindControlNearGrid( _layout.Grid, column.EditorControlID );

					// An EditorControlID that matches no control is passed over silently. A
					// matched control that does not implement IProvidesEmbeddableEditor throws and
					// aborts the whole render.
					if ( editorControl != null )
					{
						Infragistics.WebUI.Shared.IProvidesEmbeddableEditor ctrlWithInlineEditorCapability = editorControl as Infragistics.WebUI.Shared.IProvidesEmbeddableEditor;

						if ( ctrlWithInlineEditorCapability != null )
						{
							// EditorClientID is assigned only when the editor accepts the type
							// named by column.DataType. Otherwise the column's existing
							// EditorClientID is left as it is.
							if ( ctrlWithInlineEditorCapability.CanEditType( System.Type.GetType( column.DataType ) ) )
							{
								// This writes to the column object itself, so rendering changes
								// column state. The value is emitted further down only for Custom
								// columns.
								column.EditorClientID = ctrlWithInlineEditorCapability.EditorClientID;

								if( column.EditorClientID == null || column.EditorClientID.Length == 0)
								{
									// try to use the ClientID of the editor control itself
									column.EditorClientID = editorControl.ClientID;
								}
							}
						}
						else
						{
							// The control does not provide the Embeddable Editor
							throw new Exception( string.Format( SR.GetString("LE_EmbeddableEditorNotIProvideEmbeddableEditor"), column.EditorControlID, column.Id ) );
						}
					}
				}
				
				// Bit flags: 1 means a header template, 2 a cell template and 4 a footer template,
				// so a column with cell and footer templates yields 6. Non-templated columns yield
				// 0.
				int templatedColumnFlag = 0;
                TemplatedColumn templatedColumn = column as TemplatedColumn;
                if (templatedColumn != null)
                {
                    if (templatedColumn.HeaderTemplate != null)
						templatedColumnFlag |= 0x1;

                    if (templatedColumn.CellTemplate != null)
						templatedColumnFlag |= 0x2;

                    if (templatedColumn.FooterTemplate != null)
						templatedColumnFlag |= 0x4;
				}

				// A null default falls back to NullTextResolved. DateTime uses the US culture, and
				// double, float and decimal use the invariant culture, so 1234.5 is written with a
				// "." even under a culture that uses ",". Any other type uses ToString(), and
				// backslashes are then doubled.
				string defValue = string.Empty;
				object objectDefValue = column.DefaultValue;
				if ( objectDefValue == null )
					defValue = column.NullTextResolved; 
				else if ( objectDefValue is System.DateTime )
				{
					defValue = ((System.DateTime)objectDefValue).ToString(UltraWebGrid.USCulture);
				}
				else if ( objectDefValue is System.Double )
				{
					defValue = ( (double)objectDefValue ).ToString( CultureInfo.InvariantCulture );
				}
				else if ( objectDefValue is System.Single )
				{
					defValue = ( (float)objectDefValue ).ToString( CultureInfo.InvariantCulture );
				}
				else if ( objectDefValue is System.Decimal )
				{
					defValue = ( (decimal)objectDefValue ).ToString( CultureInfo.InvariantCulture );
				}
				else
					defValue = objectDefValue.ToString();

				//escape the default value
				defValue = defValue.Replace( "\\", "\\\\" );

				// Closes the value-list array, then writes the drop-down class and the editor
				// client ID. The editor ID is a Custom column's own EditorClientID when set, and
				// otherwise the combo-derived ID. The default value and template flags follow, and
				// the validator array is opened.
				columnsList.Append(
					"]" +  // End ValueList Array
					"," +
					"\""+  column.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.DropDown ) +"\"" + "," +
					"\""+  (column.Type == ColumnType.Custom && column.EditorClientID != null && column.EditorClientID.Length > 0 ? column.EditorClientID : sEditorClientID) +"\"" + "," +
					"\""+  defValue + "\"" +	 "," +													// defvalue
					templatedColumnFlag.ToString().ToLower(CultureInfo.CurrentCulture) + "," +
					"[" );

				////------------------------------------------- Column validators 
				bool isFirst = false;
				// Each column validator entry is compared against every page validator. A match
				// needs the same ID, the same naming container ID as the grid, and both Enabled
				// and EnableClientScript set. isFirst turns true after the first ID is written, so
				// each later ID gets a leading comma. Duplicate entries in column.Validators emit
				// the same client ID more than once.
				for(int k=0;k<column.Validators.Count;k++)
					for( int j=0; j<_layout.Grid.Page.Validators.Count; j++ )
					{
						ValidatorCollection validators = null;

                        validators = _layout.Grid.Page.Validators;

                        if (validators[j] is BaseValidator)
                            if (column.Validators[k].Value == ((BaseValidator)validators[j]).ID &&
							_layout.Grid.NamingContainer.ID == ((BaseValidator)validators[j]).NamingContainer.ID && 
							((BaseValidator)validators[j]).Enabled == true &&
							((BaseValidator)validators[j]).EnableClientScript == true
							)
						{
							if(isFirst)
								columnsList.Append(",");
							
							isFirst = true;
							columnsList.Append(											
								"\""+  ((BaseValidator)validators[j]).ClientID +"\"" );
						}
					}//for end

				//-------------------------------------------
				StringBuilder cellStyles = new StringBuilder();

				// Style text is concatenated in a fixed order: the layout's fixed-cell default,
				// then the band's fixed-cell style, both only for a fixed header when fixed
				// headers are in use, and then the column's own cell style.
				if ( _layout.UseFixedHeaders && column.Header.Fixed )
				{
					if (_layout.HasFixedCellStyleDefault)
					{
						cellStyles.Append(writeStyles(_layout.FixedCellStyleDefault, ""));
					}
					if (column.Band.HasFixedCellStyle)
					{
						cellStyles.Append(writeStyles(column.Band.FixedCellStyle, ""));
					}
				}

				if ( column.HasCellStyle )
				{
					cellStyles.Append(writeStyles(column.CellStyle,""));
				}

                // In standards mode the width is enlarged by CalcWidthPlus from the merged cell
                // style. This adjusted value goes into the slot just before HTMLEncodeContent,
                // while the "col width" slot carries WidthResolved.
                var width = column.WidthResolved;
                if (_layout.Grid.StandardsMode)
                    width = GridItemStyle.CalcWidthPlus(column.CellStyleMerged, width);
				// Wrap is true when either the column's cell style or the band's merged row style
				// wraps. The SEC508 slot is empty on IE5 when the button style sets a width or
				// height. Otherwise it emits width:100%; and/or height:100% for whichever
				// dimension is empty. The filter icon and case-sensitive sort are true unless
				// explicitly False, so an unset value counts as true.
				columnsList.Append(
					"]" +  // End Columns
					"," +
					"\""+  (column.HasCellStyle?_layout.Grid.WebAgent.GetClassName(column.CellStyle,true):"") +"\"" +	 "," +											// class
					"\""+  cellStyles.ToString() +"\"" +	 "," +											// style
					"\""+  column.WidthResolved.ToString() +"\"" +	 "," +												// col width
					(column.AllowNull).ToString().ToLower() + "," +										// AllowNull
					(
					(((column.HasCellStyle && column.CellStyle.Wrap) || (column.Band.RowStyleMerged.Wrap))) ? 
					"true" : "false"
					) +	 "," +													// Wrap
					(column.ServerOnly).ToString().ToLower() +				"," +						// ServerOnly
					"\""+  headerStyle +"\"" +	 "," +									// HeaderStyle
					"\""+	(_layout.Browser == BrowserTarget.IE5 && column.HasCellButtonStyle && !( column.CellButtonStyle.Width.IsEmpty && column.CellButtonStyle.Height.IsEmpty )
								? ""
								: concat( column.CellButtonStyle.Width.IsEmpty ? "width:100%;" : "" , column.CellButtonStyle.Height.IsEmpty ? "height:100%;" : "" ) ) +"\"" +	 "," +							// SEC508
					column.Header.Fixed.ToString().ToLower() +	 "," +									// Fixed
					"\""+  colFooterStyle +"\"" +
					"," +
					(int)column.Header.FixedHeaderIndicator + "," +									// FixedHeaderIndicator
					"\""+
						( column.HasFooter && column.Footer.Caption != null && column.Footer.Caption.Length > 0 
							? column.Footer.Caption
							: "" ) +"\"" + "," +											// Footer Caption
					"\""+  ResolveStyleString( column, 1 ) +"\"" +	 "," +							// Footer Style
					"\""+  ResolveColumnFooterStyleString( column, 1 ) +"\"" + "," +							// ColumnFooter Style
					column.Header.StyleMerged.Wrap.ToString().ToLower() +	 "," +									// HeaderWrap
					"\""+	UrlEncode( column.Header.Image.Url == null ? string.Empty : column.Header.Image.Url ).Replace("+", " ") + "\"" + "," +
					"\""+	UrlEncode( column.Header.Image.AlternateText == null ? string.Empty : column.Header.Image.AlternateText ).Replace("+", " ") + "\"" + "," +
					"\""+	column.Header.Image.Height.ToString() + "\"" + "," +
					"\""+	column.Header.Image.Width.ToString() + "\"" + "," +
					column.MergeCells.ToString().ToLower() + "," +
					"[" +
					column.BaseColumnFilterOptions() +
					"]" +
					"," +
					(int)column.Band.RowFilterModeResolved + "," + 
					(int)column.AllowRowFilteringResolved + "," + 
					(int)column.GatherFilterDataResolved + "," + 
					//show icon
					(column.FilterIconResolved != DefaultableBoolean.False).ToString().ToLower() + "," +
					(int)column.Header.TitleMode + "," +
					//FilterOperandDropDownDefaultValue 
					(int)column.FilterOperatorDefaultValue + "," +
					//FilterComparisonType
					(int)column.FilterComparisonTypeResolved  + "," +
					(int)column.SortingAlgorithm + "," +
					(column.SortCaseSensitiveResolved != DefaultableBoolean.False).ToString().ToLower()  + "," +
					"\"" + width.ToString() + "\"" + "," +
                    column.HTMLEncodeContent.ToString().ToLower() +
					"]"
					);	

				// The comma goes only between columns, so no trailing comma follows the last
				// entry.
				if(col<band.Columns.Count-1) columnsList.Append(",");
			}

			// A band with no columns yields "[]".
			columnsList.Append("]");

            return columnsList.ToString();
		}

        
        #region FindControlNearGrid
        /// <summary>
        /// Finds a control by id inside the form or page that hosts the grid.
        /// </summary>
        /// <param name="grid">The grid whose container is searched</param>
        /// <param name="controlID">The id of the control to find</param>
        /// <returns>Control</returns>
        internal static Control FindControlNearGrid( UltraWebGrid grid, string controlID )
        {
            // The search root is the nearest HtmlForm or Page above the grid. If the parent chain
            // ends without one, including when the grid has no parent, the result is null.
            Control returnedControl = null;

            returnedControl = grid.Parent;

            while ( returnedControl != null && !(returnedControl is HtmlForm) && !(returnedControl is System.Web.UI.Page) )
                returnedControl = returnedControl.Parent;

            if ( returnedControl != null )
                return FindControlOnPage( returnedControl.Controls, controlID, true );

            return null;
        }

        /// <summary>
        /// This overload always descends into user controls.
        /// </summary>
        internal static System.Web.UI.Control FindControlOnPage( System.Web.UI.ControlCollection controls, string controlID )
        {
            return FindControlOnPage( controls, controlID, true );
        }

        /// <summary>
        /// Find a control on the page
        /// </summary>
        /// <param name="controls">The collection of controls</param>
        /// <param name="controlID">The id of the control to find</param>
        /// <param name="scanUserControls">does the search scan any controls marked as system.web.ui.usercontrol if it doesnt match</param>
        /// <returns>System.Web.UI.Control</returns>
        internal static System.Web.UI.Control FindControlOnPage( System.Web.UI.ControlCollection controls, string controlID, bool scanUserControls )
        {
            // The search is depth-first in collection order, and the first control whose UniqueID
            // or ID equals controlID wins. Each control is tested before its children.
            for ( int i = 0; i < controls.Count; i++ )
            {
                if ( controls[i].UniqueID == controlID )
                {
                    return controls[i];
                }

                if ( controls[i].ID == controlID )
                {
                    return controls[i];
                }

                // A user control's children are skipped only when scanUserControls is false.
                // Nested levels are searched through the two-argument overload, which scans user
                // controls.
                if ( !( controls[i] is System.Web.UI.UserControl ) || scanUserControls )
                {

                    if ( controls[i].Controls != null && controls[i].Controls.Count > 0 )
                    {
                        System.Web.UI.Control returnedControl = FindControlOnPage( controls[i].Controls, controlID );
                        if ( returnedControl != null )
                            return returnedControl;
                    }
                }

            }

            return null;
        }
        #endregion

        /// <summary>
        /// Appends one ["name", flag] pair followed by the given separator. The handler name is
        /// inserted without escaping.
        /// </summary>
        private void wfCSE( System.Text.StringBuilder str, string name, int param, string comma )
		{
			// For example, name "onCellClick", param 1 and comma "," give ["onCellClick", 1],.
			string templ = "[\"{0}\", {1}]{2}";
			str.Append( string.Format(templ, name, param, comma) );
		}

		internal override string RenderClientSideEventsArray()
		{
			UltraWebGrid grid			= _layout.Grid;
			ClientSideEvents events		= _layout.ClientSideEvents;
			// The same pattern as in wfCSE, used by the inline Append calls further down.
			string				templ	= "[\"{0}\", {1}]{2}";
			
			System.Text.StringBuilder eventsList = null;

			// Entries are positional, so the client side must expect the events in exactly this
			// order, and inserting one shifts all that follow.
			eventsList = new StringBuilder( "[");
			
			// create binding functions from 0/1 flag
			wfCSE( eventsList, events.AfterCellUpdateHandler,		grid.UpdateCellHandled()?1:0,		"," );
			// A flag of 0 marks an event with no server-side handling check.
			wfCSE( eventsList, events.AfterColumnMoveHandler,		0,									"," );
			wfCSE( eventsList, events.AfterColumnSizeChangeHandler,	0,									"," );
			wfCSE( eventsList, events.AfterEnterEditModeHandler,	0,									"," );
			wfCSE( eventsList, events.AfterExitEditModeHandler,		0,									"," );
			// A nonzero flag is set only when the grid reports that the matching server event is
			// handled.
			wfCSE( eventsList, events.AfterRowActivateHandler,		grid.ActiveRowChangeHandled()?1:0,	"," );
			wfCSE( eventsList, events.AfterRowCollapsedHandler,		grid.CollapseRowHandled()?1:0,		"," );
			wfCSE( eventsList, events.AfterRowDeletedHandler,		grid.DeleteRowHandled()  ?1:0 ,		"," );
			wfCSE( eventsList, events.AfterRowTemplateCloseHandler, 0,									"," );
			wfCSE( eventsList, events.AfterRowTemplateOpenHandler,	0,									"," );
			wfCSE( eventsList, events.AfterRowExpandedHandler,		grid.ExpandRowHandled() ?1:0,		"," );
			// Bit 1 marks add-row handling and bit 2 move-row handling, so both together give 3.
			wfCSE( eventsList, events.AfterRowInsertHandler,		(grid.AddRowHandled()?1:0)|(grid.MoveRowHandled()?2:0),			","	  );
			wfCSE( eventsList, events.AfterRowSizeChangeHandler,	0,									"," );
			// Bits: 1 for selected cells, 2 for rows and 4 for columns, so row and column handlers
			// together give 6.
			wfCSE( eventsList, events.AfterSelectChangeHandler,		(grid.SelectedCellsChangeHandled()?1:0)|(grid.SelectedRowsChangeHandled()?2:0) | (grid.SelectedColumnsChangeHandled() ? 4 : 0 ) , "," );
			wfCSE( eventsList, events.AfterSortColumnHandler,		grid.SortColumnHandled()?1:0,		"," );
			wfCSE( eventsList, events.BeforeCellChangeHandler,		0,									"," );
			wfCSE( eventsList, events.BeforeCellUpdateHandler,		0,									"," );
			wfCSE( eventsList, events.BeforeColumnMoveHandler,		0,									"," );
			wfCSE( eventsList, events.BeforeColumnSizeChangeHandler,0,									"," );
			wfCSE( eventsList, events.BeforeEnterEditModeHandler,	0,									"," );
			wfCSE( eventsList, events.BeforeExitEditModeHandler,	0,									"," );
			wfCSE( eventsList, events.BeforeRowActivateHandler,		0,									"," );
			wfCSE( eventsList, events.BeforeRowCollapsedHandler,	0,									"," );
			wfCSE( eventsList, events.BeforeRowDeletedHandler,		0,									"," );
			wfCSE( eventsList, events.BeforeRowTemplateCloseHandler,0,									"," );
			wfCSE( eventsList, events.BeforeRowTemplateOpenHandler,	0,									"," );
			// The flag is driven by load-on-demand instead of a server handler check. It is 1
			// whenever LoadOnDemand is anything other than None.
			wfCSE( eventsList, events.BeforeRowExpandedHandler,		_layout.LoadOnDemand == LoadOnDemand.None ? 0 : 1,"," );
			wfCSE( eventsList, events.BeforeRowInsertHandler,		0,									"," );
			wfCSE( eventsList, events.BeforeRowSizeChangeHandler,	0,									"," );
			wfCSE( eventsList, events.BeforeSelectChangeHandler,	0,									"," );
			wfCSE( eventsList, events.BeforeSortColumnHandler,		0,									"," );
			wfCSE( eventsList, events.ClickCellButtonHandler,		grid.ClickCellButtonHandled()?1:0,	"," );
			wfCSE( eventsList, events.CellChangeHandler,			grid.ActiveCellChangeHandled()?1:0,	"," );
			// Cell click, column header click and row selector click all take their flag from
			// ClickHandled.
			wfCSE( eventsList, events.CellClickHandler,				grid.ClickHandled()?1:0,			"," );
			wfCSE( eventsList, events.ColumnDragHandler,			0,									"," );
			wfCSE( eventsList, events.ColumnHeaderClickHandler,		grid.ClickHandled()?1:0,			"," );
			wfCSE( eventsList, events.DblClickHandler,				grid.DblClickHandled()?1:0,			"," );
			wfCSE( eventsList, events.EditKeyDownHandler,			0,									"," );
			wfCSE( eventsList, events.EditKeyUpHandler,				0,									"," );
			wfCSE( eventsList, events.InitializeLayoutHandler,		0,									"," );
			wfCSE( eventsList, events.InitializeRowHandler,			0,									"," );
			wfCSE( eventsList, events.KeyDownHandler,				0,									"," );
			wfCSE( eventsList, events.KeyUpHandler,					0,									"," );
			wfCSE( eventsList, events.MouseDownHandler,				0,									"," );
			wfCSE( eventsList, events.MouseOverHandler,				0,									"," );
			wfCSE( eventsList, events.MouseOutHandler,				0,									"," );
			wfCSE( eventsList, events.MouseUpHandler,				0,									"," );
			wfCSE( eventsList, events.RowSelectorClickHandler,		grid.ClickHandled()?1:0,			"," );
			wfCSE( eventsList, events.TemplateUpdateCellsHandler,	0,									"," );
			wfCSE( eventsList, events.TemplateUpdateControlsHandler,0,									"," );
			wfCSE( eventsList, events.ValueListSelChangeHandler,	0,									"," );

			// Additional events
			wfCSE( eventsList, events.BeforeRowUpdateHandler,		0,									"," );
			wfCSE( eventsList, events.AfterRowUpdateHandler,		grid.UpdateRowHandled()?1:0,		"," );
			wfCSE( eventsList, events.BeforeXmlHttpRequest,			0,									"," );
			wfCSE( eventsList, events.AfterXmlHttpResponseProcessed,0,									"," );
			// The XML HTTP response entry is flagged from XmlHTTPRequestHandled.
			wfCSE( eventsList, events.XmlHTTPResponseHandler,		grid.XmlHTTPRequestHandled()?1:0,	"," );
			
			// vscroll - do not forget the ','
			eventsList.Append( String.Format(templ, events.XmlVirtualScrollHandler,	0, "," )  );

			// filters
			eventsList.Append( String.Format(templ, events.BeforeFilterDroppedDown,	0, "," )  );
			// Filter events always carry 0.
			eventsList.Append( String.Format(templ, events.BeforeFilterPopulated,	0, "," )  );
			eventsList.Append( String.Format(templ, events.BeforeFilterClosed,	0, "," )  );
			eventsList.Append( String.Format(templ, events.AfterFilterDroppedDown,	0, "," )  );
			eventsList.Append( String.Format(templ, events.AfterFilterPopulated,	0, "," )  );
			eventsList.Append( String.Format(templ, events.AfterFilterClosed,	0, "," )  );
			eventsList.Append( String.Format(templ, events.BeforeRowFilterApplied,	0, "," )  );
			eventsList.Append( String.Format(templ, events.AfterRowFilterApplied,	0, "," )  );

			wfCSE( eventsList, events.BeforeRowDeactivateHandler,	0,									"," );
			
			// Clipboard
			wfCSE( eventsList, events.BeforeClipboardOperation,	0,									"," );
			wfCSE( eventsList, events.AfterClipboardOperation,	0,									"," );
			// The final entry, the grid corner image click, is written with an empty separator so
			// the array has no trailing comma. Any entry appended after it must pass ",".
			wfCSE( eventsList, events.ClipboardError,			0,									"," );

			// Header image click event.
			wfCSE( eventsList, events.GridCornerImageClickHandler,	0,									"" );

			// add closing bracket
			eventsList.Append( "]" );

			// The result is a single JavaScript array of pairs, such as [["h1", 0],["h2", 1]].
			return eventsList.ToString();
		}
	}
}
