/*
 * Handles a grid callback: the event argument is split on control-character separators, and the
 * first field picks the request kind, such as loading child rows, more rows, sort, refresh, cell
 * or row update, add, delete, custom, paging, filter drop-down fill or filtering. Each branch
 * records the kind in xmlRequestType, rebuilds only the state it needs (sort columns, filters,
 * data keys, pager position, rows) and raises OnXmlHTTPRequest. If that event returns true, the
 * branch stops the grid's own output and returns. Otherwise the branch binds data, fires its
 * specific events and writes changes through the DB helpers. Successful updates then raise
 * OnUpdateGrid, and DataSourceID is emptied at the end.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Text;
using System.Threading;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Data;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using System.Security.Cryptography;
using System.Linq;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region UltraWebGrid class

	/// <summary>
	/// UltraWebGrid class.
	/// </summary>
	public partial class UltraWebGrid :
		BaseDataList, IPostBackDataHandler, IPostBackEventHandler,
		IUltraLicensedComponent, INamingContainer, IGetClientSideEvents,
        IPlugInConsumer,
		IProvideDesignTimeHtml, ICanEditNavBar,
		Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization,

		IUltraCalcParticipant,

		ICallbackEventHandler,

        IResolveStyles, 
		Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution,

		IXPathDataNavigable, ISmartCallbackRender, IProvideStyleSheet, IProvideAppStyling, IProvideDefaultStyles
	{
		#region INITIALIZE_AND_HANDLE_CALLBACK

		/// <summary>
		/// Renders the grid HTTP XML response
		/// </summary>
		/// <param name="eventArgument">A HTTP request</param>
		private void RaiseCallbackEventHandler( string eventArgument )
		{
			// Browser level, load-on-demand mode and IsXmlHttpRequest are set before the argument
			// is parsed, so they hold even for an unknown request kind that falls to the default
			// case.
			Browser = BrowserLevel.Xml;
			this.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;
			
			IsXmlHttpRequest = true;

			this.WebAgent.SetUseRender( );

			// The view state is not used for callbacks.
			//
			this.EnableViewState = false;

			// These locals become the arguments of OnXmlHTTPRequest (band, column c, rowId, keys,
			// requestData); rowId stays -1 and the others null unless a branch fills them.
			UltraGridBand band = null;
			UltraGridColumn c = null;
			int rowId;
			object[] keys;
			object requestData;
			// Set only by the UpdateCell, UpdateRow and DeleteRow branches; it decides whether
			// OnUpdateGrid fires after the switch.
			bool isUpdated;
			string filterString;
			string parentFilterString;
			string[] filterStrings;

			rowId = -1;
			keys = null;
			requestData = null;
			isUpdated = false;
			filterString = null;
			parentFilterString = null;
			filterStrings = null;
			ColumnFiltersCollection fltCollect = null;
			ColumnFilter filter = null;

			char[] charSeparatorArr = new char[] { '\u0001' };
			string[] separatorArr = eventArgument.Split( charSeparatorArr );

			switch ( separatorArr[0] )
			{
				case "LODXml":
				case "NeedMoreRows":
				case "Sort":
				case "Refresh":
				{
					#region LODXml, NeedMoreRows, Sort, Refresh

					// LODXml and Sort always take this branch; because && binds tighter than ||,
					// Refresh takes it only when a payload field follows, and a bare Refresh
					// matches neither branch and leaves xmlRequestType unchanged.
					if ( separatorArr[0] == "LODXml" || separatorArr[0] == "Sort" || separatorArr[0] == "Refresh" && separatorArr.Length > 1 )
					{
						if ( separatorArr[0] == "LODXml" )
							this.xmlRequestType = XmlHTTPRequestType.LoadChildRows;
						else if ( separatorArr[0] == "Refresh" )
							this.xmlRequestType = XmlHTTPRequestType.Refresh;
						else
							this.xmlRequestType = XmlHTTPRequestType.Sort;

						string [] arrCodesFromCallback = separatorArr[1].Split( new char[] { '\u0002' } );
						if ( arrCodesFromCallback[0].Length > 0 )
						{
							// The parent path is underscore-separated row ids, and its last id
							// becomes rowId; for example, "2_5" gives rowToExpand = {2, 5} and
							// rowId = 5.
							string[] arrParentPath = arrCodesFromCallback[0].Split( new char[] { '_' } );

							rowToExpand = new int[ arrParentPath.Length ];
							for ( int i = 0; i < rowToExpand.Length; i++ )
							{
								rowToExpand[ i ] = int.Parse( arrParentPath[ i ] );
								if ( i == rowToExpand.Length - 1 )
									rowId = rowToExpand[ i ];
							}
							// Field 4 is read only when a parent path was sent, because this check
							// is nested inside the path check.
							if ( arrCodesFromCallback.Length > 4 )
							{
								// Field 4 is '|'-separated: entry 0 is the band index and each
								// later entry is column:isGroupBy:indicator; for example,
								// "1|3:false:2" adds column 3 of band 1 to SortedColumns with a
								// descending indicator.
								string [] arrLODBandAndSortData = arrCodesFromCallback[4].Split( new char[] { '|' } );
								// grab the band disregard the rest
								band = this.Bands[ int.Parse( arrLODBandAndSortData[0] ) ];

								for ( int i = 1; i < arrLODBandAndSortData.Length; i++ )
								{
									char[] arrColSort = { ':' };
									string[] arrColAndSort = arrLODBandAndSortData[i].Split( arrColSort );

									UltraGridColumn cSort = band.Columns[ int.Parse( arrColAndSort[0] ) ];
									// A group-by column is flagged instead of being added to
									// SortedColumns, but both kinds still receive the sort
									// indicator below.
									if ( arrColAndSort[1] == "true" ) 
										cSort.IsGroupByColumn = true;
									else band.SortedColumns.Add( cSort );
									// Codes "1", "2" and "3" map to Ascending, Descending and
									// Disabled; any other text gives None.
									switch ( arrColAndSort[2] )
									{
										case "1": cSort.SortIndicator = SortIndicator.Ascending
											;break;
										case "2": cSort.SortIndicator = SortIndicator.Descending
											;break;
										case "3": cSort.SortIndicator = SortIndicator.Disabled
											;break;
										default: cSort.SortIndicator = SortIndicator.None
											;break;
									}
								}

								// Only bands below the root get data keys. They are recovered from
								// the where clause in field 1 and typed by the band one level up.
								if ( int.Parse( arrLODBandAndSortData[0] ) > 0 )
								{
									char[] split = { ',' };
									// Turning '=' and " AND " into commas flattens the clause into
									// alternating column and value, so odd indexes hold values;
									// for example, "ID='7' AND Part=3" becomes ID,'7',Part,3.
									string filterValuesString = arrCodesFromCallback[1].Replace('=', ',').Replace(" AND ",",");
									string[] filterValues = filterValuesString.Split( split );

									if ( filterValues.Length > 0 )
									{
										string keyValues = "";
										// Surrounding single or double quotes are removed from
										// each value; continuing the example, keyValues becomes
										// "7,3", with no comma after the last value.
										for ( int i = 1; i < filterValues.Length; i += 2 )
										{
											keyValues += filterValues[i].StartsWith( "'" ) && filterValues[i].EndsWith( "'" )
												|| filterValues[i].StartsWith( "\"" ) && filterValues[i].EndsWith( "\"" )
												? filterValues[i].Substring( 1, filterValues[i].Length - 2 )
												: filterValues[i];

											// if its the last one, don't append a comma
											if ( i + 2 < filterValues.Length )
												keyValues += ",";
										}

										if ( keyValues.Length > 0 )
										{
											UltraGridBand parentBand = this.Bands[ int.Parse( arrLODBandAndSortData[0] ) - 1 ];
											keys = this.CreateDataKeyArray( parentBand, keyValues.Split( split ) );
										}
									}
								}
							}
						}

						// The remaining fields are optional and are read only when present; column
						// order also needs a resolved band, so it is dropped when field 4 was
						// absent.
						if ( arrCodesFromCallback.Length > 1 )
						{
							sqlWhere = arrCodesFromCallback[1];
						}
						if ( arrCodesFromCallback.Length > 2 )
						{
							SortOrder = arrCodesFromCallback[2];
						}
						if ( arrCodesFromCallback.Length > 3 && band != null )
						{
							band.columnsOrder = arrCodesFromCallback[3];
						}
						if ( arrCodesFromCallback.Length > 5 )
						{
							filterString = arrCodesFromCallback[5];
						}
						// Field 6 has two meanings: for LODXml it is the filter string of the
						// parent band, and for Refresh it becomes requestData; Sort ignores it.
						if ( this.xmlRequestType == XmlHTTPRequestType.LoadChildRows && arrCodesFromCallback.Length > 6 )
						{
							parentFilterString = arrCodesFromCallback[6];
						}
						if ( this.xmlRequestType == XmlHTTPRequestType.Refresh && arrCodesFromCallback.Length > 6 )
						{
							requestData = arrCodesFromCallback[6];
						}
					}
					else if ( separatorArr[0] == "NeedMoreRows" )
					{
						this.xmlRequestType			= XmlHTTPRequestType.LoadMoreRows;
						band						= this.Bands[0];
						string[] arrCodesFromCallback = separatorArr[1].Split( new char[] { '\u0002' } );
						if ( arrCodesFromCallback.Length > 3 )
							SortOrder				= arrCodesFromCallback[3];
						if ( arrCodesFromCallback.Length > 4 )
							sqlWhere				= arrCodesFromCallback[4];

						if ( arrCodesFromCallback.Length > 5 )
						{
							char [] arrFilterSep = { '\u0003' };
							string[] arrFilterStr = arrCodesFromCallback[5].Split( arrFilterSep );
							ColumnFiltersCollection clmnFltrCol = null;
							// In AllRowsInBand mode the filters live on the band; otherwise they
							// attach to the root Rows collection.
							if ( band.RowFilterModeResolved == RowFilterMode.AllRowsInBand )
								clmnFltrCol = band.ColumnFilters;
							else
								clmnFltrCol = this.Rows.ColumnFilters;

							for ( int i = 0; i < arrFilterStr.Length; i++ )
							{
								if ( arrFilterStr[i].Length == 0 )
									continue;

								char [] arrFilterDataSep = { '\u0005' };
								string[] arrfltData = arrFilterStr[i].Split( arrFilterDataSep );
								UltraGridColumn clmn = this.ResolveColumnLevel( arrfltData[0] );

								// Unlike the Page and Filter branches, this branch adds a new
								// ColumnFilter for every entry without first looking up an
								// existing filter for the column.
								ColumnFilter clmnFltr = clmnFltrCol.Add( clmn );
								// TrimStart with an empty character array strips leading
								// whitespace from the value.
								Infragistics.WebUI.UltraWebGrid.FilterCondition fc = 
									clmnFltr.FilterConditions.Add(
									   (FilterComparisionOperator)int.Parse( arrfltData[1] ), arrfltData[2].TrimStart( new char[] { } ) );

								// convert if the data type is strongly typed
								//
								if ( fc.ComparisonOperator != FilterComparisionOperator.LikeCustom &&
									fc.ComparisonOperator != FilterComparisionOperator.Empty &&
									fc.ComparisonOperator != FilterComparisionOperator.NotEmpty &&
									clmn.DataType != null && clmn.DataType.Length > 0 )
								{
									// Custom like, empty and not empty conditions keep the string.
									// For other conditions, a column with a data type name gets
									// the value converted with the invariant culture; for example,
									// "3.5" becomes a double for System.Double. An unresolvable
									// type, a string column or a type with no converter from
									// string leaves the string.
									Type type = Type.GetType( clmn.DataType );
									if ( type != null &&
										null != arrfltData[2] && type != arrfltData[2].GetType( ) &&
										TypeDescriptor.GetConverter( type ).CanConvertFrom( arrfltData[2].GetType( ) ) )
									{
										// A failed conversion is swallowed, and the condition
										// keeps its string compare value.
										try
										{
											fc.CompareValue = TypeDescriptor.GetConverter( type ).ConvertFrom( 
												null, CultureInfo.InvariantCulture, arrfltData[2] );
										}
										catch ( Exception )
										{
										}
									}
								}
							}
						}

						// The start fields are parsed after the filters are built; rowId mirrors
						// rowToStart so the request event receives the first row requested.
						rowToStart = int.Parse( arrCodesFromCallback[0] );
						indexToStart = int.Parse( arrCodesFromCallback[1] );
						rowId = rowToStart;
						if ( arrCodesFromCallback.Length > 2 && band != null )
						{
							band.columnsOrder = arrCodesFromCallback[2];
						}
					}

					// Sorting the root band starts again from the first page.
					//
					if ( this.xmlRequestType == XmlHTTPRequestType.Sort && band == this.Bands[0] )
						this.DisplayLayout.Pager.CurrentPageIndex = 1;

					// Sort and Refresh need column definitions to resolve the sort column. With no
					// bands or columns yet, the grid first binds columns only, then switches to
					// RowsOnly so the later bind loads just rows; the option returns to Default at
					// the end of this case.
					if ( this.xmlRequestType == XmlHTTPRequestType.Sort || this.xmlRequestType == XmlHTTPRequestType.Refresh )
					{
						if ( Bands.Count == 0 || Columns.Count == 0 )
						{
							this.BindingOption = BindingOption.ColumnsOnly;
							if ( !OnInitializeDataSource( ) )
								DataBind();
							this.BindingOption = BindingOption.RowsOnly;
						}

						// Without band data in field 4, the root band is used.
						if ( band == null )
							band = this.Bands[0];

						// The last entry of the band's sortOrder names the column given to the
						// request event, with a trailing " DESC" in any case removed; for example,
						// "Name,Price DESC" resolves key "Price". For Sort, the whole sortOrder
						// string also becomes requestData.
						if ( band.sortOrder != null && band.sortOrder.Length > 0 )
						{
							if ( this.xmlRequestType == XmlHTTPRequestType.Sort )
								requestData = band.sortOrder;

							char [] arrSort = { ',' };
							string[] tempArr = band.sortOrder.Split( arrSort );
							string tempStr = tempArr[tempArr.Length - 1];
							if ( tempStr.Length > 5 && tempStr.Substring( tempStr.Length - 5 ).ToUpper() == " DESC" )
								tempStr = tempStr.Substring( 0, tempStr.Length - 5 );
							c = band.Columns.FromKey( tempStr );
						}
					}

					// A true return means the request event produced the response; clearing
					// Page.Controls leaves nothing of the grid to render, and no binding takes
					// place.
					if ( this.OnXmlHTTPRequest( this.xmlRequestType, band, c, rowId, keys, requestData ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					// Client filters are restored before binding so the bound rows reflect them;
					// for a child band, the parent filter string is restored on the band one level
					// up.
					this.RehydrateCurrentFilters( filterString, band );
					if ( parentFilterString != null && band != null && band.Index > 0 )
						this.RehydrateCurrentFilters( parentFilterString, this.Bands[ band.Index - 1 ] );

					// As in the other branches, DataBind runs only when OnInitializeDataSource
					// returns false.
					if ( !OnInitializeDataSource( ) )
						DataBind();

					this.BindingOption = BindingOption.Default;
					break;
					#endregion //LODXml, NeedMoreRows, Sort, Refresh
				}
				case "UpdateCell":
				{
					#region UpdateCell

					// This branch binds before parsing its payload, so the bands and columns
					// indexed below exist.
					this.xmlRequestType = XmlHTTPRequestType.UpdateCell;

					if ( !OnInitializeDataSource( ) )
						DataBind();

					// Get the Band
					char [] arrBand = { '\u0002' };
					string[] arrBands = separatorArr[1].Split( arrBand );
					band = this.Bands[ int.Parse( arrBands[0] ) ];
					if ( band != null )
						c = band.Columns[ int.Parse( arrBands[1] ) ];
					rowId = int.Parse(arrBands[2]);
					if ( arrBands[3].Length > 0 )
						keys = this.CreateDataKeyArray( band, arrBands[3].Split( new char[] { '\u0007' } ) );
					// A non-empty new value also becomes the request data passed to
					// OnXmlHTTPRequest.
					if ( arrBands[4].Length > 0 )
						requestData = arrBands[4];

					UltraGridCell updatedCell = null;

					// AddNewInternal supplies the row that carries the edited values. When it
					// returns null, a standalone row is placed in a new RowsCollection for the
					// band and marked Modified.
					UltraGridRow lastRowUpdated = band.AddNewInternal( );

					if ( null == lastRowUpdated )
					{
						RowsCollection rows = new RowsCollection( );
						rows.Band = band;
						lastRowUpdated = new UltraGridRow( );
						rows.Add( lastRowUpdated, false, false );
						lastRowUpdated.setParentCollection( rows );
						lastRowUpdated.DataChanged = DataChanged.Modified;
					}

					if ( arrBands.Length > 7 )
					{
						char [] cellSep = { '\u0006' };
						string[] arrChanesFromCallBack = arrBands[7].Split( cellSep );

						if ( "CellValues" == arrChanesFromCallBack[0] )
						{
							string[] colAndValues = arrChanesFromCallBack[1].Split( new char[] { '\u0003' } );
							foreach ( string colValTemp in colAndValues )
							{
								string colVal = RenderDHTMLGrid.UrlDecode( colValTemp.Replace( "%2b", "%2b-" ) );

								char [] cellData = { '\u0005' };
								string[] arrcellData = colVal.Split( cellData );

								// First try to resolve the cell by key.
								//
								UltraGridCell cellCurUpdated = lastRowUpdated.Cells.FromKey( arrcellData[0] );
								// When no cell has the key, the column index is used instead, and
								// the row is padded with empty cells until it is long enough; for
								// example, index 4 on a two-cell row adds three cells.
								if ( null == cellCurUpdated )
								{
									int columnIndex = int.Parse( arrcellData[1] );
									while ( columnIndex >= lastRowUpdated.Cells.Count )
										lastRowUpdated.Cells.Add( new UltraGridCell() );

									cellCurUpdated = lastRowUpdated.Cells[ columnIndex ];
								}

								// The comparison uses the string form of Value when it is set and
								// Text otherwise, so a value the client sends back unchanged is
								// not reapplied.
								string existingCellText = cellCurUpdated.Text;
								if ( cellCurUpdated.Value != null )
									existingCellText = cellCurUpdated.Value.ToString();

								// Only apply the value if it actually changed.
								//
								if ( cellCurUpdated != null && existingCellText != arrcellData[2] )
								{
									// Client values are parsed with USCulture, whatever the
									// server's current culture.
									SetCellValue( cellCurUpdated, arrcellData[2], USCulture );
								}
							}
						}
					}

					// The edited cell first receives field 6, so the request event sees that
					// state. Field 4 is applied only if no handler takes over, and the oldValue
					// then given to OnUpdateCell is the field-6 value.
					updatedCell = lastRowUpdated.Cells[ c.Index ];
					SetCellValue( updatedCell, arrBands[6], USCulture );

					// A single key is stored unwrapped; several keys are stored as the array, and
					// no keys as null.
					if ( keys != null && keys.Length == 1 )
						lastRowUpdated.DataKey = keys[ 0 ];
					else
						lastRowUpdated.DataKey = keys;

					if ( updatedCell != null )
						this.ClientResponse.Row = updatedCell.Row;

					if ( this.OnXmlHTTPRequest( this.xmlRequestType, band, c, rowId, keys, requestData ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					// If no cell was found, the update stops without raising OnUpdateCell, writing
					// to the database or setting isUpdated.
					if ( null == updatedCell )
						break;

					object oldValue = updatedCell.Value;
					SetCellValue( updatedCell, arrBands[4], USCulture );
					OnUpdateCell( updatedCell, oldValue );
					// The data source write happens right after OnUpdateCell, using the row that
					// holds the new value.
					UpdateDBRow( updatedCell.Row );
					isUpdated = true;
					break;
					#endregion // UpdateCell
				}
				case "UpdateRow":
				{
					#region UpdateRow

					this.xmlRequestType = XmlHTTPRequestType.UpdateRow;
					char [] arr_SplitOnKeys = { '\u0004' };
					string[] keys2Split = separatorArr[1].Split( arr_SplitOnKeys );

					UltraGridRow lastRowUpdated, copyOfLastRowUpdated;
					UltraGridRow addNewRow;
					int iAction;
					UltraGridRow rowAddNew;

					addNewRow = null;
					copyOfLastRowUpdated = null;
					lastRowUpdated = null;
					rowAddNew = null;

					// get the first item because indicates band, action and data key
					char [] hdrChanges = { '\u0002' };
					string[] headerChanges = keys2Split[0].Split( hdrChanges );

					// When the grid binds itself, it binds the client's page with the client's
					// rows range and rowToStart 0. rowToStart and RowsRange are then restored so
					// only this bind uses them, while the new page index remains in place.
					if (!OnInitializeDataSource())
					{
						// Set the rowToStart to 0 before databinding.
						//
						int origRowToStart = this.rowToStart;
						this.rowToStart = 0;
						this.DisplayLayout.Pager.CurrentPageIndex = int.Parse( headerChanges[5] );
						int origRowsRange = this.DisplayLayout.RowsRange;
						this.DisplayLayout.RowsRange = int.Parse( headerChanges[4] );
						DataBind();
						this.rowToStart = origRowToStart;
						this.DisplayLayout.RowsRange = origRowsRange;
					}
				
					// The action is a bit set; the XMLHTTP_REQUEST_INSERT bit separates inserts
					// from edits of existing rows.
					iAction = int.Parse( headerChanges[0] );
					band = this.Bands[ int.Parse(headerChanges[1]) ];

					char [] keySep = { '\u0007' };
					keys = this.CreateDataKeyArray( band, headerChanges[3].Split( keySep ) );

					if ( (iAction & XMLHTTP_REQUEST_INSERT ) == 0 )
					{
						// Edits resolve the existing row from its path and keys. If the row is not
						// loaded, a standalone row is built that stores the raw key string as its
						// DataKey. Either way the row is marked Modified; inserts leave
						// lastRowUpdated null until an AddNewRow section.
						lastRowUpdated = ResolveRowLevel( 
							headerChanges[2], this.GetDataKeysFromCallback( headerChanges[3], '\u0008', '\u0007', true ) );

						if ( null == lastRowUpdated )
						{
							RowsCollection rows = new RowsCollection( );
							rows.Band = band;
							lastRowUpdated = new UltraGridRow( );
							rows.Add( lastRowUpdated, false, false );
							lastRowUpdated.setParentCollection( rows );
							lastRowUpdated.DataKey = headerChanges[3];
							keys = this.CreateDataKeyArray( band, headerChanges[3].Split( keySep ) );
						}

						lastRowUpdated.DataChanged = DataChanged.Modified;
					}

					for ( int j = 1; j < keys2Split.Length; j++ )
					{
						string [] tmpCellorRow = keys2Split[j].Split( new char[] { '\u0006' } );
						if ( tmpCellorRow.Length == 1 )
							continue;
						string[] colsAndValues = tmpCellorRow[1].Split( new char[] { '\u0002' } );

						switch ( tmpCellorRow[0] )
						{
							case "CellValues":
							{
								string[] cellValues = tmpCellorRow[1].Split( new char[] { '\u0003' } );
								for ( int i = 0; i < cellValues.Length; i++ )
								{
									char [] cellData = { '\u0005' };

									string colVal = RenderDHTMLGrid.UrlDecode( cellValues[i].Replace( "%2b", "%2b-" ) );

									string[] arrcellData = colVal.Split( cellData );

									UltraGridCell cell = lastRowUpdated.Cells.FromKey( arrcellData[0] );
									if ( null == cell )
									{
										int columnIndex = int.Parse( arrcellData[1] );
										while ( columnIndex >= lastRowUpdated.Cells.Count )
											lastRowUpdated.Cells.Add( new UltraGridCell() );
										cell = lastRowUpdated.Cells[ columnIndex ];
									}

									string existingCellText = cell.Text;

									if ( null != cell.Value )
										existingCellText = cell.Value.ToString( );

									// Only apply the new cell's value if it's actually different.
									//
									if ( cell != null && existingCellText != arrcellData[2] )
									{
										SetCellValue( cell, arrcellData[2], USCulture );
									}
								}
								break;
							}

							// AddNewRow fields: [0] parent row path, [1] parent keys. Root-band
							// rows come from band.AddNew. A child row is appended to the resolved
							// parent's Rows, or else to the Rows of a placeholder row whose
							// collection is given the band, and the parent keys become
							// requestData.
							case "AddNewRow":
							{
								if ( colsAndValues[0].Length > 0 )
								{
									lastRowUpdated = this.ResolveRowLevel( colsAndValues[0] );
								}
								
								if ( colsAndValues[1].Length > 0 )
								{
									keys = this.CreateDataKeyArray( band, colsAndValues[1].Split( keySep ) );
								}

								// Adding to a child band must not append the row at the end of the root rows.
								//
								if ( band.Index == 0 )
								{
									addNewRow = band.AddNew( );
								}
								else
								{
									RowsCollection addTo;
									if ( null != lastRowUpdated )
										addTo = lastRowUpdated.Rows;
									else
									{
										rowAddNew = new UltraGridRow();
										addTo = rowAddNew.Rows;
										addTo.setOwner( rowAddNew );
										addTo.Band = band;
									}
									addNewRow = new UltraGridRow( );
                                    addTo.Add(addNewRow, false, true);
                                    addNewRow.setParentCollection(addTo);
									requestData = keys;
								}

								// The new row is marked Added and becomes the target of the
								// sections that follow.
								addNewRow.DataChanged = DataChanged.Added;
								lastRowUpdated = addNewRow;
								break;
							}

							// UpdateCell fields: [0] column key, [1] URL-encoded value; the cell
							// is set and flagged DataChanged so the event and rollback loops below
							// pick it up.
							case "UpdateCell":
							{
								if ( null != band )
									c = band.Columns.FromKey( colsAndValues[0] );

								// Before the first cell change to an existing row, its values are
								// copied once. The copy supplies old values to OnUpdateCell, the
								// rollback and UpdateDBRow, and it is also requestData; new rows
								// get no copy.
								if ( addNewRow != null )
								{
									lastRowUpdated = addNewRow;
								}
								else if ( copyOfLastRowUpdated == null )
								{
									// Keep a copy of the original values for the event args
									//
									copyOfLastRowUpdated = new UltraGridRow( );
									copyOfLastRowUpdated.setParentCollection( lastRowUpdated.ParentCollection );
									for ( int i1 = 0; i1 < lastRowUpdated.Cells.Count; i1++ )
									{
										copyOfLastRowUpdated.Cells.Add( );
										copyOfLastRowUpdated.Cells[ i1 ].Value = lastRowUpdated.Cells[ i1 ].Value;
									}
									requestData = copyOfLastRowUpdated;
								}

								SetCellValue( lastRowUpdated.Cells[ c.Index ], 
									RenderDHTMLGrid.UrlDecode( colsAndValues[1].Replace( "%2b", "%2b-" ) ), USCulture );
								lastRowUpdated.Cells[ c.Index ].DataChanged = true;
								break;
							}
						}
					}

					this.ClientResponse.Row = lastRowUpdated;
					// The request event receives the row itself as request data, not requestData.
					if ( this.OnXmlHTTPRequest( XmlHTTPRequestType.UpdateRow, band, null, -1, keys, lastRowUpdated ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					// Cancel this operation
					//
					bool cancel = false;

					// OnAddRow fires only for inserts; a true return cancels the insert, skipping
					// the cell events, the data source write and isUpdated.
					if ( ( iAction & XMLHTTP_REQUEST_INSERT ) != 0 )
						cancel = OnAddRow( lastRowUpdated );
					
					if ( cancel )
						break;

					// OnUpdateCell fires for each flagged cell, with an old value of null when no
					// copy exists, as for inserts.
					for ( int i = 0; i < lastRowUpdated.Cells.Count; i++ )
					{
                        if (lastRowUpdated.Cells[i].DataChanged)
                        {
                            OnUpdateCell(lastRowUpdated.Cells[i],
                                copyOfLastRowUpdated == null ? null : copyOfLastRowUpdated.Cells[i].Value);
                        }
					}

					// OnUpdateRow receives requestData: the copy for edits, the parent keys for
					// child inserts, and null otherwise.
					bool handled = OnUpdateRow( lastRowUpdated, requestData );
					// When the handler returns true for an edited row, each flagged cell whose
					// value differs from the copy gets its original value back; null against
					// non-null counts as a difference.
					if ( handled && copyOfLastRowUpdated != null )
					{
						// The handler took care of the update, so restore the original values.
						//
						for ( int i = 0; i < lastRowUpdated.Cells.Count; i++ )
						{
							if ( lastRowUpdated.Cells[i].DataChanged )
							{
								if ( ( lastRowUpdated.Cells[i].Value == null && copyOfLastRowUpdated.Cells[i].Value != null )
									|| ( lastRowUpdated.Cells[i].Value != null && copyOfLastRowUpdated.Cells[i].Value == null )
									|| ( lastRowUpdated.Cells[i].Value != null && copyOfLastRowUpdated.Cells[i].Value != null
										&& ! lastRowUpdated.Cells[i].Value.Equals( copyOfLastRowUpdated.Cells[i].Value ) ) )
								{
									lastRowUpdated.Cells[i].Value = copyOfLastRowUpdated.Cells[i].Value;
								}
							}
						}
					}
					
					//
					// If UpdateRow is not handled then the database is updated automatically.
					//
					if ( !handled )
					{
						// Otherwise the row is written through InsertDBRow for inserts or through
						// UpdateDBRow, which also receives the original values.
						if ( ( iAction & XMLHTTP_REQUEST_INSERT ) != 0 )
							InsertDBRow( lastRowUpdated );
						else
							UpdateDBRow( lastRowUpdated, copyOfLastRowUpdated );
					}
					isUpdated = true;
					break;
					#endregion // UpdateRow
				}
				case "AddNewRow":
				{
					#region AddNewRow

					this.xmlRequestType = XmlHTTPRequestType.AddNewRow;

					string [] arrBands = separatorArr[1].Split( new char[] { '\u0002' } );

					band = this.Bands[int.Parse(arrBands[0]) ];

					if ( arrBands[1].Length > 0 )
						rowId = int.Parse(arrBands[1]);

					// fire the event
					if ( this.OnXmlHTTPRequest( this.xmlRequestType, band, c, rowId, keys, requestData ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					break;
					#endregion // AddNewRow
				}
				case "DeleteRow":
				{
					#region DeleteRow

					this.xmlRequestType = XmlHTTPRequestType.DeleteRow;

					char [] arr_Split = { '\u0004' };
					string[] current_keys = separatorArr[1].Split( arr_Split );

					// Get the delimited keys
					// Strip it off the data key
					arr_Split[0] = '\u0002';
					string [] arrBands = current_keys[0].Split( arr_Split );

					// if it has a rowId, set the rowId variable
					if ( arrBands[1].Length > 0 )
						rowId = int.Parse(arrBands[1]);

					string[] arrPagerKey = null;
					if (3 <= current_keys.Length)
					{
						char[] splitPager = { '\u0003' };
						arrPagerKey = current_keys[2].Split(splitPager);
					}

					// get the page
					int page = -1;
					// A page is taken only when the pager info has exactly two parts; a
					// non-numeric number is ignored and leaves page at -1.
					if (null != arrPagerKey && 2 == arrPagerKey.Length)
					{
						try
						{
							page = int.Parse(arrPagerKey[1]);

						}
						catch (System.FormatException)
						{ }
					}

					// if the page was captured reset the pagers
					if (page >= 0)
					{
						// For example, page 3 with PageSize 20 gives rowToStart = (3 - 1) * 20 =
						// 40.
						this.DisplayLayout.Pager.CurrentPageIndex = page;
						// Point the rowToStart to the first row of the requested page.
						//
						this.rowToStart = (page - 1) * this.DisplayLayout.Pager.PageSize;
					}

					if (4 <= current_keys.Length)
						this.SortOrder = current_keys[3];

					// Binding happens before the band and row are resolved, so the row to delete
					// can be found among the bound rows.
					if (!OnInitializeDataSource())
					{
						this.DataBind();
					}

					band = this.Bands[int.Parse(arrBands[0])];

					// Get the data keys
					//
					if ( arrBands[2].Length > 0 )
						keys = this.CreateDataKeyArray( band, arrBands[2].Split( new char[] { '\u0007' } ) );

					UltraGridRow lastRowUpdated = this.ResolveRowLevel( arrBands[3], 
						this.GetDataKeysFromCallback( arrBands[2], '\u0008', '\u0007', true ) );

					if ( null == lastRowUpdated )
					{
						// The row is not loaded, so build it from the values sent by the client.
						//
						for ( int j = 1; j < current_keys.Length; j++ )
						{
							if ( current_keys[j] == null || current_keys[j] == "" )
								break;

							string[] tmpCellorRow = current_keys[j].Split( new char[] { '\u0006' } );
							if ( tmpCellorRow.Length <= 1 )
								break;

							lastRowUpdated = new UltraGridRow( );
							RowsCollection rows = new RowsCollection( );
							rows.Band = band;
							rows.Add( lastRowUpdated, false, false );
							lastRowUpdated.setParentCollection( rows );

							if ( tmpCellorRow[0] == "CellValues" )
							{
								foreach ( string colValTemp in tmpCellorRow[1].Split( new char[] { '\u0003' } ) )
								{
									string colVal = RenderDHTMLGrid.UrlDecode( colValTemp.Replace( "%2b", "%2b-" ) );
									string[] arrcellData = colVal.Split( new char[] { '\u0005' } );

									UltraGridCell cell = lastRowUpdated.Cells.FromKey( arrcellData[0] );
									if ( null == cell )
									{
										int columnIndex = int.Parse( arrcellData[1] );
										while ( columnIndex >= lastRowUpdated.Cells.Count )
											lastRowUpdated.Cells.Add( new UltraGridCell() );
										cell = lastRowUpdated.Cells[ columnIndex ];
									}

									string existingCellText = cell.Text;
									if ( null != cell.Value )
										existingCellText = cell.Value.ToString( );

									if ( cell != null && existingCellText != arrcellData[2] )
										SetCellValue( cell, arrcellData[2], USCulture );
								}
							}
						}

						// As in UpdateCell, a single key is stored unwrapped.
						if ( null != lastRowUpdated )
							lastRowUpdated.DataKey = keys != null && keys.Length == 1 ? keys[0] : keys;
					}

					this.ClientResponse.Row = lastRowUpdated;
					requestData = lastRowUpdated;

					// Unlike other branches, a handled delete clears the grid's rows and the
					// response row instead of the page's controls.
					if ( this.OnXmlHTTPRequest( this.xmlRequestType, band, c, rowId, keys, requestData ) )
					{
                        // Clear the rows so any added rows are removed from the grid.
                        Rows.Clear();
                        ClientResponse.Row = null;
						return;
					}

					// With no row found or built, nothing is deleted and isUpdated stays false.
					if ( null == lastRowUpdated )
						break;

					// Call the delete row event before actually deleting the row so that
					// the developers can access the row's values in the event.
					//
					DataChanged oldDataChanged = lastRowUpdated.DataChanged;
					lastRowUpdated.DataChanged = DataChanged.Deleted;
					// A cancelled delete restores the earlier DataChanged state and skips
					// DeleteDBRow; isUpdated is still set, so OnUpdateGrid fires either way.
					bool cancelDelete = this.OnDeleteRow( lastRowUpdated, rowId );
					if ( cancelDelete )
						lastRowUpdated.DataChanged = oldDataChanged;

					if ( !cancelDelete )
					{
						DeleteDBRow( lastRowUpdated );
					}

					isUpdated = true;
					break;
					#endregion // DeleteRow
				}
				case "Custom":
				{
					#region Custom

					// The whole payload is passed as request data. The event's return value is
					// ignored, and this branch binds nothing.
					this.xmlRequestType = XmlHTTPRequestType.Custom;
					requestData = separatorArr[1];
					this.OnXmlHTTPRequest( this.xmlRequestType, null, null, -1, keys, requestData );
					break;
					#endregion // Custom
				}
				case "Page":
				{
					#region Page

					// Fields: [1] new page, [2] previous page, [3] sort order, [4] filter string.
					this.xmlRequestType = XmlHTTPRequestType.Page;
					requestData = separatorArr[1];

					int pageNo = int.Parse(separatorArr[1]);
					int origPageNo = int.Parse(separatorArr[2]);

					if ( separatorArr.Length > 2 )
						SortOrder = separatorArr[3];

					// The first row of the page; for example, page 2 with PageSize 25 starts at
					// row 25.
					rowToStart				= ( pageNo - 1 ) * this.DisplayLayout.Pager.PageSize;

					filterString = separatorArr[4];
					filterStrings = filterString.Split( new char[] { '\u0003' } );

					fltCollect = null;
					band = this.Bands[0];
					// Filters go to the band in AllRowsInBand mode and to the root Rows otherwise.
					if ( band.RowFilterModeResolved == RowFilterMode.AllRowsInBand )
						fltCollect = band.ColumnFilters;
					else if ( band.Index == 0 )
						fltCollect = this.Rows.ColumnFilters;
					else
						throw new NullReferenceException( SR.GetString( "LE_NoChildPaging" ) );

					filter = null;
					for ( int i = 0; i < filterStrings.Length; i++ )
					{
						if ( filterStrings[i].Length == 0 )
							continue;

						char [] sepcolfil = { '\u0005' };

						// arrat[0] = colKey, arrat[1] = conditiontype, arrat[2]=value
						//
						string[] arrat = filterStrings[i].Split( sepcolfil );

						UltraGridColumn clm = this.ResolveColumnLevel( arrat[0] );

						// An existing filter for the column is reused, so several entries for one
						// column add several conditions to it.
						filter = fltCollect.GetFilterByColumn( clm );
						if ( null == filter )
							filter = fltCollect.Add( clm );

						Infragistics.WebUI.UltraWebGrid.FilterCondition fc = filter.FilterConditions.Add( 
							(FilterComparisionOperator)int.Parse( arrat[1] ), arrat[2] );

						// convert if the data type is strongly typed
						//
						if ( fc.ComparisonOperator != FilterComparisionOperator.LikeCustom &&
							fc.ComparisonOperator != FilterComparisionOperator.Empty &&
							fc.ComparisonOperator != FilterComparisionOperator.NotEmpty &&
							clm.DataType != null && clm.DataType.Length > 0 )
						{
							Type type = Type.GetType( clm.DataType );

							if ( type != null &&
								null != arrat[2] && type != arrat[2].GetType( ) &&
								TypeDescriptor.GetConverter( type ).CanConvertFrom( arrat[2].GetType( ) ) )
							{
								fc.CompareValue = TypeDescriptor.GetConverter( type ).ConvertFrom( null, CultureInfo.InvariantCulture, arrat[2] );
							}
						}
					}

					// fire the request event
					//
					if ( this.OnXmlHTTPRequest( XmlHTTPRequestType.Page, null, null, -1, (string)null, pageNo ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					// The page index changes only after the request event has declined to handle
					// the request.
					this.DisplayLayout.Pager.CurrentPageIndex = pageNo;

					// The result is held so OnPageIndexChanged fires between data source
					// initialization and DataBind; a true return from that event clears the page
					// and skips binding.
					bool skipDataBind = OnInitializeDataSource();

					// The page index changed event fires only after the data source has been initialized.
					//
					if ( this.OnPageIndexChanged( pageNo, origPageNo ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					if ( skipDataBind )
						break;
				
					DataBind();
					break;
					#endregion // Page
				}
				case "FilterDropFill":
				{
					#region FilterDropFill

					// Fills a column's filter drop-down. Field 1 is the column id. For
					// sibling-only filtering on a child or grouped band, fields 2 to 5 carry
					// parent key values, the parent row id, a where clause and an
					// underscore-separated parent path.
					this.xmlRequestType			= XmlHTTPRequestType.FilterDropFill;
					UltraGridColumn dropFillCol = ResolveColumnLevel(separatorArr[1]);
					if ( null == dropFillCol )
						throw new NullReferenceException(SR.GetString("LE_NullFilterColumn"));
					band = dropFillCol.Band;

					string keyValues = "";
					string parentRowToStart = "";
					if ( band.RowFilterModeResolved == RowFilterMode.SiblingRowsOnly && ( band.Index > 0 || band.IsGrouped( ) ) )
					{
						keyValues = separatorArr[2];
						parentRowToStart = separatorArr[3];
						sqlWhere = separatorArr[4];

						char [] arrPath = { '_' };
						string [] arrParentPath = separatorArr[5].Split( arrPath );

						// Set the selected row to the id of the last parent.
						//
						rowToExpand = new int[ arrParentPath.Length ];
						for ( int i = 0; i < rowToExpand.Length; i++ )
						{
							rowToExpand[ i ] = int.Parse( arrParentPath[ i ] );
							if ( i == rowToExpand.Length - 1 )
								rowId = rowToExpand[ i ];
						}
					}

					// fire the request event for dropfills
					if ( this.OnXmlHTTPRequest( XmlHTTPRequestType.FilterDropFill, band, dropFillCol, -1, keyValues, null ) )
					{
						this.Page.Controls.Clear();
						return;
					}

					// Two parallel lists are built: plain condition strings, and a value list
					// seeded from the column's FilterCollectionValues; the populating event may
					// fill either list.
					System.Collections.ArrayList filterConditions = new System.Collections.ArrayList();
					ValueListItemsCollection filterConditionsValueList = new ValueListItemsCollection( );
					
					if ( dropFillCol.HasFilterCollectionValues && dropFillCol.FilterCollectionValues.Count > 0 )
						filterConditionsValueList.ValueList.CopyFrom( dropFillCol.FilterCollectionValues.ValueList );

					this.OnFilterPopulating( dropFillCol, keyValues, filterConditions, filterConditionsValueList );

					// If only the string list was filled, each string becomes both the value and
					// the text of a value list item.
					if ( filterConditionsValueList.Count == 0 && filterConditions.Count > 0 )
					{
						foreach (string condition in filterConditions) 
						{
							filterConditionsValueList.Add( condition, condition );
						}
					}

					// Each option is inserted at position 0, so the final order is All, Empty,
					// NonEmpty, then the other values.
					if ( band.ShowNonEmptyConditionResolved == ShowFilterString.Yes )
					{
						filterConditions.Insert( 0, band.FilterNonEmptyStringResolved( ) );
						filterConditionsValueList.Insert( 0, band.FilterNonEmptyStringResolved( ), band.FilterNonEmptyStringResolved( ) );
					}
					
					if ( band.ShowEmptyConditionResolved == ShowFilterString.Yes )
					{
						filterConditions.Insert( 0, band.FilterEmptyStringResolved( ) );
						filterConditionsValueList.Insert( 0, band.FilterEmptyStringResolved( ), band.FilterEmptyStringResolved( ) );
					}

					if ( band.ShowAllConditionResolved == ShowFilterString.Yes )
					{
						filterConditions.Insert( 0, band.FilterAllStringResolved( ) );
						filterConditionsValueList.Insert( 0, band.FilterAllStringResolved( ), band.FilterAllStringResolved( ) );
					}

					this.OnFilterPopulated( dropFillCol, keyValues, filterConditions, filterConditionsValueList );

					// The lists are kept on fields for the response; this branch does not bind
					// data.
					this.filterConditionsViaXmlRequest = filterConditions;
					this.filterConditionsColumn = dropFillCol.Id;
					this.filterConditionsParentRowId = parentRowToStart;
					this.filterConditionsValueListViaXmlRequest = filterConditionsValueList;
					break;
					#endregion //FilterDropFill
				}
				case "Filter":
				{
					#region Filter

					// Fields: [1] column id, [2] key value, [3] parent row path, [4] filter
					// string, [5] sort order.
					this.xmlRequestType			= XmlHTTPRequestType.Filter;
					c = ResolveColumnLevel(separatorArr[1]);
					if ( null == c )
						throw new NullReferenceException(SR.GetString("LE_NullFilterColumn"));
					band = c.Band;
					
					string keyValue = separatorArr[2];
					string parentRowToStart = separatorArr[3];

					SortOrder = separatorArr[5];
					
					// The first two underscore parts of the path are skipped; for example,
					// "a_b_4_2" gives rowToExpand = {4, 2} and rowId = 2.
					if ( parentRowToStart.Length > 0 )
					{
						char [] arrPath = { '_' };
						string [] arrParentPath = parentRowToStart.Split( arrPath );

						rowToExpand = new int[ arrParentPath.Length - 2 ];
						for ( int i = 0; i < rowToExpand.Length; i++ )
						{
							rowToExpand[ i ] = int.Parse( arrParentPath[ i + 2 ] );
							if ( i == rowToExpand.Length - 1 )
								rowId = rowToExpand[ i ];
						}
					}

					if ( Bands.Count == 0 || Columns.Count == 0 )
					{
						this.BindingOption = BindingOption.ColumnsOnly;
						if ( !OnInitializeDataSource( ) )
						{
							DataBind();
						}
						this.BindingOption = BindingOption.RowsOnly;
					}

					if ( band == null )
						band = this.Bands[0];

					if ( null == c && band.sortOrder != null && band.sortOrder.Length > 0 )
					{
						char [] arrSort = { ',' };
						string[] tempArr = band.sortOrder.Split( arrSort );
						string tempStr = tempArr[tempArr.Length - 1];
						if ( tempStr.Length > 5 && tempStr.Substring( tempStr.Length - 5 ).ToUpper() == " DESC" )
							tempStr = tempStr.Substring( 0, tempStr.Length - 5 );
						c = band.Columns.FromKey( tempStr );
					}
					
					filterString = separatorArr[4];
					char [] arrFilterSep = { '\u0003' };
					filterStrings = filterString.Split( arrFilterSep );

					// fire the request event
					if ( this.OnXmlHTTPRequest( XmlHTTPRequestType.Filter,
						band, c, rowId, keyValue, null ) )
					{
						// A handled filter request ends the HTTP response instead of clearing the
						// page's controls.
						this.Page.Response.End( );
						return;
					}

					Infragistics.WebUI.UltraWebGrid.ColumnFilter clmnFilter = null;
					Infragistics.WebUI.UltraWebGrid.FilterCondition newCondition = null;

					// When the filter is not applied to a resolved parent row, the filters are
					// attached to the expanded parent rows after data binding.
					//
					bool explicitParentFilterDependency = false;

					fltCollect = null;
					// Filters go on the band in AllRowsInBand mode and on the root Rows for band
					// 0. Other bands use a standalone collection that is attached to a parent row
					// after binding.
					if ( band.RowFilterModeResolved == RowFilterMode.AllRowsInBand )
					{
						fltCollect = band.ColumnFilters;
						clmnFilter = fltCollect.GetFilterByColumn( c );
						if ( null == clmnFilter )
							clmnFilter = fltCollect.Add( c );
					}
					else if ( band.Index == 0 )
					{
						fltCollect = Rows.ColumnFilters;
						clmnFilter = fltCollect.GetFilterByColumn( c );
						if ( null == clmnFilter )
							clmnFilter = fltCollect.Add( c );
					}
					else
					{
						fltCollect = new ColumnFiltersCollection( ); 
						clmnFilter = new ColumnFilter( c );
						fltCollect.Add( clmnFilter );
						explicitParentFilterDependency = true;
					}

					filter = null;
					for ( int i = 0; i < filterStrings.Length; i++ )
					{
						if ( filterStrings[i].Length == 0 )
							continue;

						char [] arrFilterDataSep = { '\u0005' };
						string[] arrfltData = filterStrings[i].Split( arrFilterDataSep );

						UltraGridColumn cl = this.ResolveColumnLevel( arrfltData[0] );

						filter = fltCollect.GetFilterByColumn( cl );
						if ( null == filter )
							filter = fltCollect.Add( cl );

						// The filter value is HTML-decoded before it becomes the condition's
						// compare value.
						Infragistics.WebUI.UltraWebGrid.FilterCondition fc = 
							filter.FilterConditions.Add( (FilterComparisionOperator)int.Parse( arrfltData[1] ), System.Web.HttpUtility.HtmlDecode(arrfltData[2] ));

						// convert if the data type is strongly typed
						//
						if ( fc.ComparisonOperator != FilterComparisionOperator.LikeCustom &&
							fc.ComparisonOperator != FilterComparisionOperator.Empty &&
							fc.ComparisonOperator != FilterComparisionOperator.NotEmpty &&
							cl.DataType != null && cl.DataType.Length > 0 )
						{
							Type type = Type.GetType( cl.DataType );

							if ( type != null &&
								null != arrfltData[2] && type != arrfltData[2].GetType( ) &&
								TypeDescriptor.GetConverter( type ).CanConvertFrom( arrfltData[2].GetType( ) ) )
							{
								bool tryFailed = false;
								try
								{
									if ( cl.DataType == "System.Double"
											|| cl.DataType == "System.Decimal"
											|| cl.DataType == "System.Int16"
											|| cl.DataType == "System.Int32"
											|| cl.DataType == "System.Int64"
											|| cl.DataType == "System.DateTime" )
									{
										// A custom like value is in the end-user format, otherwise
										// the value is in the invariant culture.
										//
										if ( "true" == arrfltData[3] )
										{
											fc.CompareValue = TypeDescriptor.GetConverter( type ).ConvertFrom( 
												null, Thread.CurrentThread.CurrentCulture, arrfltData[2] );
										}
										else
										{
											fc.CompareValue = TypeDescriptor.GetConverter( type ).ConvertFrom( 
												null, CultureInfo.InvariantCulture, arrfltData[2] );
										}
									}
									else
									{
										fc.CompareValue = TypeDescriptor.GetConverter( type ).ConvertFrom( 
												null, CultureInfo.InvariantCulture, arrfltData[2] );
									}
								}
								catch ( Exception )
								{
									tryFailed = true;
								}

								// If the first conversion throws, it is repeated with the
								// invariant culture, and an exception from that retry is not
								// caught.
								if ( tryFailed )
								{
									fc.CompareValue = TypeDescriptor.GetConverter( type ).ConvertFrom( 
										null, CultureInfo.InvariantCulture, arrfltData[2] );
									tryFailed = false;
								}
							}
						}
						// Field 3 set to "true" marks the condition passed to OnRowFilterApplying
						// as the new one; when several entries are marked, the last one wins.
						if ( arrfltData[3] == "true" )
							newCondition = fc;
					}

					// A true return from OnRowFilterApplying cancels filtering by ending the
					// response before any binding.
					if ( OnRowFilterApplying( clmnFilter, newCondition ) )
					{
						this.Page.Response.End( );
						return;
					}

					if ( ! this.OnInitializeDataSource( ) )
						this.DataBind();

					this.BindingOption = BindingOption.Default;

					// The standalone collection goes to the row reached by taking Rows[0] and then
					// the first child at each further level, rowToExpand.Length - 1 times; the
					// values in rowToExpand set only the depth.
					if ( explicitParentFilterDependency )
					{
						UltraGridRow parentRow = Rows[0];
						for ( int i = 1; i < rowToExpand.Length; i++ )
							parentRow = parentRow.Rows[0];

						if ( null != fltCollect )
							parentRow.Rows.setColumnFilters( fltCollect );
					}

					this.OnRowFilterApplied( clmnFilter );
					// The parent path is kept on a field so the response can identify the filtered
					// rows' parent.
					this.filterConditionsParentRowId = parentRowToStart;
					break;
					#endregion //Filter
				}
				
				default:
				{
					break;
				}
			}

			// OnUpdateGrid fires once per callback, after whichever update or delete branch set
			// the flag.
			if ( isUpdated )
			{
				OnUpdateGrid( this );
			}
			
			// Set the data source to the don't bind state
			//
			if ( this.DataSourceID.Length > 0 )
				this.DataSourceID	= String.Empty;
		}
		#endregion

	}
	#endregion // UltraWebGrid class
}
