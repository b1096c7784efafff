/*
 * Part of the grid control: clearing of built-in default styling, crawler detection and
 * client-info properties, pre-render handling, and a nested processor that replays client-side
 * state changes (page changes, cell edits, added and deleted rows) on the server grid. The
 * processor runs in two passes chosen by FireEvents. With it false, each change is applied to the
 * rows, and its OldValue and Applied flag are recorded. With it true, the same StateChange objects
 * are visited again to raise the grid's page, update, add and delete events and to undo the
 * changes whose handlers return true. Turning FireEvents on starts two parallel lists, where equal
 * indexes pair a live row with a copy of its earlier cell values.
 */
using System;
using System.Collections;

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.WebControls;

using Infragistics.WebUI.CalcEngine;

using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// An ultra powerfull grid control
	/// </summary>
	public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer, 
		Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, 
		ICanEditNavBar, ISupportPresetSerialization, IUltraCalcParticipant, ICallbackEventHandler, IResolveStyles, IProvideImageDirectoryResolution, IXPathDataNavigable, ISmartCallbackRender, IProvideStyleSheet, IProvideAppStyling, IProvideDefaultStyles
	{
		/// <summary>
		/// Clears the style settings that equal the grid's built-in default appearance.
		/// </summary>
		public void ResetDefaultStyleSettings()
		{
			// Each check clears a setting only when it still equals one fixed default, so values
			// the user set to anything else are kept.
			if ( lo.FrameStyle.BorderStyle == BorderStyle.Solid )
				lo.FrameStyle.BorderStyle = BorderStyle.NotSet;
			if ( lo.FrameStyle.BorderWidth == Unit.Pixel( 1 ) )
				lo.FrameStyle.BorderWidth = Unit.Empty;
			if ( lo.FrameStyle.Font.Name == "Verdana" )
				lo.FrameStyle.Font.Name = string.Empty;
			if ( lo.FrameStyle.Font.Size.Unit == Unit.Point( 8 ) )
				lo.FrameStyle.Font.Size = FontUnit.Empty;

			if ( lo.RowStyleDefault.BorderColor == Color.Gray )
				lo.RowStyleDefault.BorderColor = Color.Empty;
			if ( lo.RowStyleDefault.BorderStyle == BorderStyle.Solid )
				lo.RowStyleDefault.BorderStyle = BorderStyle.NotSet;
			if ( lo.RowStyleDefault.BorderWidth == Unit.Pixel( 1 ) )
				lo.RowStyleDefault.BorderWidth = Unit.Empty;
			if ( lo.RowStyleDefault.BackColor == Color.White )
				lo.RowStyleDefault.BackColor = Color.Empty;
			if ( lo.RowStyleDefault.BorderDetails.ColorLeft == Color.White )
				lo.RowStyleDefault.BorderDetails.ColorLeft = Color.Empty;
			if ( lo.RowStyleDefault.BorderDetails.ColorTop == Color.White )
				lo.RowStyleDefault.BorderDetails.ColorTop = Color.Empty;
			if ( lo.RowStyleDefault.Padding.Left == Unit.Pixel( 3 ) )
				lo.RowStyleDefault.Padding.Left = Unit.Empty;
			// Unlike the checks above, the row font name and size are filled in when they are
			// empty rather than cleared.
			if ( IsNullOrEmpty( lo.RowStyleDefault.Font.Name ) )
				lo.RowStyleDefault.Font.Name = "Verdana";
			if ( lo.RowStyleDefault.Font.Size.IsEmpty )
				lo.RowStyleDefault.Font.Size = new FontUnit( "8pt" );

			if ( lo.HeaderStyleDefault.BackColor == Color.LightGray )
				lo.HeaderStyleDefault.BackColor = Color.Empty;
			if ( lo.HeaderStyleDefault.BorderStyle == BorderStyle.Solid )
				lo.HeaderStyleDefault.BorderStyle = BorderStyle.NotSet;
			if ( lo.HeaderStyleDefault.BorderDetails.ColorLeft == Color.White )
				lo.HeaderStyleDefault.BorderDetails.ColorLeft = Color.Empty;
			if ( lo.HeaderStyleDefault.BorderDetails.ColorTop == Color.White )
				lo.HeaderStyleDefault.BorderDetails.ColorTop = Color.Empty;

			if ( lo.Pager.PagerStyle.BackColor == Color.LightGray )
				lo.Pager.PagerStyle.BackColor = Color.Empty;
			if ( lo.Pager.PagerStyle.BorderWidth == Unit.Pixel( 1 ) )
				lo.Pager.PagerStyle.BorderWidth = Unit.Empty;
			if ( lo.Pager.PagerStyle.BorderStyle == BorderStyle.Solid )
				lo.Pager.PagerStyle.BorderStyle = BorderStyle.NotSet;
			if ( lo.Pager.PagerStyle.BorderDetails.ColorLeft == Color.White )
				lo.Pager.PagerStyle.BorderDetails.ColorLeft = Color.Empty;
			if ( lo.Pager.PagerStyle.BorderDetails.ColorTop == Color.White )
				lo.Pager.PagerStyle.BorderDetails.ColorTop = Color.Empty;

			if ( lo.AddNewBox.BoxStyle.BackColor == Color.LightGray )
				lo.AddNewBox.BoxStyle.BackColor = Color.Empty;
			if ( lo.AddNewBox.BoxStyle.BorderWidth == Unit.Pixel( 1 ) )
				lo.AddNewBox.BoxStyle.BorderWidth = Unit.Empty;
			if ( lo.AddNewBox.BoxStyle.BorderStyle == BorderStyle.Solid )
				lo.AddNewBox.BoxStyle.BorderStyle = BorderStyle.NotSet;
			if ( lo.AddNewBox.BoxStyle.BorderDetails.ColorLeft == Color.White )
				lo.AddNewBox.BoxStyle.BorderDetails.ColorLeft = Color.Empty;
			if ( lo.AddNewBox.BoxStyle.BorderDetails.ColorTop == Color.White )
				lo.AddNewBox.BoxStyle.BorderDetails.ColorTop = Color.Empty;

			if ( lo.EditCellStyleDefault.BorderWidth == Unit.Pixel( 0 ) )
				lo.EditCellStyleDefault.BorderWidth = Unit.Empty;
			if ( lo.EditCellStyleDefault.BorderStyle == BorderStyle.None )
				lo.EditCellStyleDefault.BorderStyle = BorderStyle.NotSet;

			// Raised once after all the checks, so a designer sees a single change for the whole
			// reset.
			RaiseComponentChanged();
		}

		/// <summary>
		/// Resets all style settings.
		/// </summary>
		public void ResetAllStyleSettings()
		{
		}

		/// <summary>
		/// Determines whether the grid detects web crawlers.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ),
		  NotifyParentProperty( true ),
		  DefaultValue( true ),
		  LocalizedDescription( "LD_UltraWebGrid_P_EnableCrawlerDetection" )
		]
		public bool EnableCrawlerDetection
		{
			get
			{
				// Only false is ever stored, so a missing entry means the default value true.
				object val = this.ViewState["EnableCrawlerDetection"];
				if ( val == null )
				{
					return true;
				}
				return (bool)val;
			}
			set
			{
				// Setting true removes the entry instead of storing it, which keeps the default
				// out of view state.
				if ( value )
				{
					this.ViewState.Remove( "EnableCrawlerDetection" );
					return;
				}
				this.ViewState["EnableCrawlerDetection"] = value;
			}
		}

		internal bool IsWebCrawler()
		{
			// Turning the property off skips the request check entirely, so no request is treated
			// as a crawler.
			return EnableCrawlerDetection && ClientMachine.IsWebCrawler( this.Page );
		}

		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		internal ClientMachine Client
		{
			get
			{
				// The client description is created lazily and filled from this grid the first
				// time it is read outside design mode while not yet ready.
				if ( _Client == null )
				{
					_Client = new ClientMachine();
				}
				if ( !_Client.IsReady && !IsDesign )
				{
					_Client.FillValues( this );
				}
				return _Client;
			}
		}

		/// <summary>
		/// Overrides base method to clear rows before databinding
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender(EventArgs e)
		{			
			// When binding through a data source control is still pending, the existing rows are
			// cleared so the coming binding starts from an empty collection.
			if (this.IsBoundUsingDataSourceID && this.RequiresDataBinding)
			{
				this.Rows.Clear();
			}
			
			base.OnPreRender( e );
			// Runs after the base pre-render, so any data binding triggered there has already
			// filled the rows.
			this.PreRenderGrid();			
		}


		[ EditorBrowsable( EditorBrowsableState.Never ),
		  DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		  Browsable( false ),
		  DefaultValue( false )
		]		
		public bool RenderInitScriptInline 
		{ 
			get
			{
				return renderInitScriptsInline; 
			}
			set
			{
				renderInitScriptsInline = value;
			}
		}

		
		/// <summary>
		/// Represents the US English culture
		/// </summary>
		internal static CultureInfo USCulture =  CultureInfo.CreateSpecificCulture( "en-US" );

		
		internal partial class StateChangeProcessor 
		{
			private StateChanges _StateChanges;
			private UltraWebGrid _Grid;
			private bool _FireEvents;
			private ArrayList _ChangedRows;
			private ArrayList _OldChangedRows;
			private UltraGridRow _FirstRowOnNextPage;
			private int _CurrentStateChangeIndex = -1;

			internal StateChangeProcessor( UltraWebGrid grid) 
			{ 
				_Grid = grid;
				// The processor works on the layout's own StateChanges collection, not on a copy
				// taken at this point.
				_StateChanges = grid.DisplayLayout.StateChanges;
			}


			private StateChanges StateChanges 
			{
				get
				{
					return _StateChanges;
				}
			}

			private UltraWebGrid Grid 
			{
				get
				{
					return _Grid;
				}
			}

			private UltraGridLayout DisplayLayout 
			{
				get
				{
					return Grid.DisplayLayout;
				}
			}
			public bool FireEvents 
			{
				get
				{
					return _FireEvents;
				}
				set 
				{
					// Each switch to true starts new, empty lists, so rows recorded in an earlier
					// event pass are dropped.
					_FireEvents = value;
					if( _FireEvents ) 
					{						
						_ChangedRows = new ArrayList();
						_OldChangedRows = new ArrayList();
					}
				}
			}

			#region ChangedRows Property

			internal ArrayList ChangedRows 
			{
				get
				{
					return _ChangedRows;
				}
			}

			#endregion ChangedRows Property
			
			# region OldChangedRows Property

			internal ArrayList OldChangedRows 
			{
				get
				{
					return _OldChangedRows;
				}
			}

			#endregion OldChangedRows Property


			#region FirstRowOnNextPage Property
			
			internal UltraGridRow FirstRowOnNextPage 
			{
				get
				{
					return this._FirstRowOnNextPage;
				}
				set
				{
					this._FirstRowOnNextPage = value;
				}
			}

			#endregion


			public int CurrentStateChangeIndex 
			{
				get
				{
					return _CurrentStateChangeIndex;
				}
				set 
				{
					_CurrentStateChangeIndex = value;
				}
			}
			
			#region Process Section

			#region ProcessPageChanged
			private void ProcessPageChanged( StateChange stateChange) 
			{
				// Page changes are ignored entirely when paging is off.
				if( DisplayLayout.Pager.AllowPaging ) 
				{
					if( FireEvents ) 
					{
						if( stateChange.Applied ) 
						{
							int curIndex = DisplayLayout.Pager.CurrentPageIndex;
							// OldValue is the page index saved by the apply pass below, so the
							// event receives the new page first and the previous page second.
							int oldIndex = ((int)stateChange.OldValue);										
							
							if( Grid.DisplayLayout.EnableInternalRowsManagement  && DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic ) 
							{								
								// When the handler returns true, the rows are reset and the
								// earlier page is restored.
								if ( Grid.OnPageIndexChanged( curIndex, oldIndex ) ) 
								{
									Grid.ResetRowsOld();										
									DisplayLayout.Pager.CurrentPageIndex = oldIndex;
								}
							}
							else if( Grid.InitializeDataSourceHandled() ) 
							{
								if( Grid.OnPageIndexChanged( curIndex, oldIndex ) ) 
								{
									Grid.bInsidePageChange = true;
									if( Grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic ) 
									{
										// With automatic load on demand, the rows are cleared
										// before rebinding for the restored page.
										DisplayLayout.Rows.Clear();
									}
									DisplayLayout.Pager.CurrentPageIndex = oldIndex;										
									Grid.DataBind();
									Grid.bInsidePageChange = false;
								}
							}
						} 							
					}
					else 
					{
						int nextIndex = Convert.ToInt32( stateChange.Value  );
						int curIndex = DisplayLayout.Pager.CurrentPageIndex;
						
						// The current page is stored so the event pass can report it and restore
						// it.
						stateChange.OldValue = curIndex;

						DisplayLayout.Pager.CurrentPageIndex = nextIndex;
						if( !DisplayLayout.EnableInternalRowsManagement || DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic )
						{
							// Set the inside page change flag so that we don't get multiple photo freeze screens.
							Grid.bInsidePageChange = true;
							if( DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic ) 
							{
								DisplayLayout.Rows.Clear();
							}								
							// When the data source is supplied through the initialize-data-source
							// event, the grid is rebound for the new page. Otherwise
							// OnPageIndexChanged is raised, and a true result restores the old
							// page and returns without marking the change applied.
							if( Grid.InitializeDataSourceHandled() && !Grid.OnInitializeDataSource()) 
							{
								Grid.DataBind();
							}
							else if( Grid.OnPageIndexChanged( nextIndex, curIndex ) )
							{
								Grid.bInsidePageChange = false;
								DisplayLayout.Pager.CurrentPageIndex = curIndex;
								return;
							}
							Grid.bInsidePageChange = false;
						}							

						stateChange.Applied = true;

						// The page index is read before ResetRowsOld and written back after it, so
						// the page chosen here is kept after the reset.
						nextIndex = DisplayLayout.Pager.CurrentPageIndex;
						
						
						Grid.ResetRowsOld();

						DisplayLayout.Pager.CurrentPageIndex = nextIndex;
					}
				} 				
			}
			#endregion ProcessPageChanged

			#region ProcessChancedCells
			private void ProcessChangedCells( StateChange stateChange, UltraGridCell cell,UltraGridRow row, UltraGridColumn column ) 
			{
				if( FireEvents ) 
				{
					if( stateChange.Applied ) 
					{
						if( cell.Row != null && cell.Row.ParentCollection != null) 
						{
							// The loop runs once for the edited cell and again for each following
							// cell in a run of merged cells that holds the same value.
							bool fireEventsForCell = true;
							
							while( fireEventsForCell ) 
							{
								fireEventsForCell = false;

								// Events fire only when this change is the cell's current one and
								// the value really differs from the old one, or when the old value
								// was null and the cell now holds something.
								if ( ( cell.CurrentCellChange != null && cell.CurrentCellChange == stateChange && stateChange.OldValue != null && !stateChange.OldValue.Equals ( cell.Value ) ) 
									|| ( stateChange.OldValue == null && stateChange.OldValue != cell.Value) ) 
								{									
									Grid.OnUpdateCell( cell, stateChange.OldValue  );
										
									Grid.OnUpdateCellBatch( cell, stateChange.OldValue );
										
									// If, after the handlers, the cell holds the same object as
									// the old value, the edit is treated as undone. The cell flag
									// is cleared, and the row goes back to Unchanged when no other
									// cell in it is flagged.
									if ( stateChange.OldValue == cell.Value ) 
									{
										cell.DataChanged = false;
										int i = 0;
										{
											for( i = 0; i < cell.Row.Cells.Count; i++ ) 
											{
												if( cell.Row.Cells[i].DataChanged ) 
													break;
											}
											if( i == cell.Row.Cells.Count ) 
											{
												cell.Row.DataChanged = DataChanged.Unchanged;
											}
										}
									}
									else
									{
										Grid.gridUpdated = true;
									}

									
									TemplatedColumn tc = column as TemplatedColumn;
									if( tc != null && tc.CellTemplate != null && cell.CellItemIndex != -1 && tc.CellItems != null && tc.CellItems.Count > cell.CellItemIndex ) 
									{
										// A templated cell's item is rebound so the template shows
										// the new value.
										tc.CellItems[cell.CellItemIndex].DataBind();
									}
								
									if( ChangedRows != null ) 
									{
										int i = 0;
										for( i = 0; i < ChangedRows.Count; i++ ) 
										{
											// A row already recorded only has its copy updated:
											// the edited cell's slot gets this change's old value.
											if( ( UltraGridRow) ChangedRows[i] == cell.Row ) 
											{
												( ( UltraGridRow) OldChangedRows[i]).Cells[ cell.Row.Cells.IndexOf( cell ) ].Value = stateChange.OldValue;
												break;
											}
										}
																		
										// First change to this row: the live row is added and a
										// copy is built with all current values, except the edited
										// cell, which gets its old value. Both go in at the same
										// index.
										if( i == ChangedRows.Count ) 
										{
											ChangedRows.Add( cell.Row );
											UltraGridRow oldRow = new UltraGridRow( );
											oldRow.setParentCollection( cell.Row.ParentCollection );
											for( i = 0; i < cell.Row.Cells.Count; i++ ) 
											{
												oldRow.Cells.Add();
												oldRow.Cells[i].Value = cell.Row.Cells[ i ].Value;
											}
											oldRow.Cells[ cell.Row.Cells.IndexOf( cell ) ].Value = stateChange.OldValue;
											OldChangedRows.Add( oldRow );
										}
									}
								}
							
								if( column != null ) 
								{	
									// For merged cells, the walk moves to the next row when its
									// cell equals the new value (or both are null). This stops at
									// the first different cell, at an added row, or in a
									// hierarchical view at a row with expandable children.
									if ( column.MergeCells ) 
									{
										if ( row.NextRow != null && row.DataChanged != DataChanged.Added ) 
										{
											if ( DisplayLayout.ViewType == ViewType.Flat || !row.HasChildRows || row.Band.ExpandableResolved == Expandable.No )
											{
												if ( ( row.ParentCollection[ row.Index + 1 ].Cells[ column.Index ].Value == null && cell.Value == null ) 
													|| ( cell.Value != null && cell.Value.Equals ( row.NextRow.Cells[ column.Index ].Value ) ) ) 
												{
													cell = row.NextRow.Cells[ column.Index ];
													row = row.NextRow;
													fireEventsForCell = true;
												}
											}
										}
									}
								}
							}	
						}		
						return;
					}
				} 
				else 
				{
					// The value before the edit is saved so the event pass can compare it and
					// report it.
					stateChange.OldValue = cell.Value;

					// This is temp fix because the client script sends the maining string if the value is null.
					if ( stateChange.Value == "%01" ) 
					{
						stateChange.Value = "";
					}

					bool applyValueToCell = true;
					bool exitLoop = false;

					CultureInfo formatProvider = USCulture;
					string value = stateChange.Value;

					if ( value != null && value.Length > 0 ) 
					{
						// Plus signs are rewritten before the value is URL-decoded.
						value = RenderDHTMLGrid.UrlDecode( value.Replace( "+", "%2b-" ) );
					}

					while( applyValueToCell && !exitLoop ) 
					{						
						// When SetCellValue returns false, this cell is left unmarked and the
						// merged-cell walk stops after this step.
						exitLoop = (!Grid.SetCellValue( cell, value, formatProvider ));
						applyValueToCell = false;

						cell.CurrentCellChange = stateChange;
						
						if ( !exitLoop ) 
						{
							bool changed;
							if ( cell.Value == null ) 
							{
								changed = stateChange.OldValue != null;
							}
							else 
							{
								// A value equal to the old one is not counted as a change, so the
								// cell and row flags stay as they were.
								changed = !cell.Value.Equals ( stateChange.OldValue );
							}
							
							if ( changed ) 
							{
								stateChange.Applied = true;
								cell.DataChanged = true;
								if ( cell.Row.DataChanged == DataChanged.Unchanged ) 
								{
									cell.Row.DataChanged = DataChanged.Modified;
								}
							}
						}
						if( stateChange.Applied && stateChange.Tag == null ) 
						{
							// Tag keeps the first cell that actually changed, even when the value
							// spreads to merged cells below it.
							stateChange.Tag = cell;
						}					

						if( column != null ) 
						{	
							if ( column.MergeCells ) 
							{
								if ( row.NextRow != null && row.DataChanged != DataChanged.Added ) 
								{
									if ( DisplayLayout.ViewType == ViewType.Flat || !row.HasChildRows || row.Band.ExpandableResolved == Expandable.No )
									{
										// The spread follows the old value. Example: rows 4, 5 and
										// 6 hold "A" and row 7 holds "C" in a merged column.
										// Editing row 4 to "B" also sets rows 5 and 6 to "B" and
										// stops at row 7.
										if ( ( row.ParentCollection[ row.Index + 1 ].Cells[ column.Index ].Value == null  && stateChange.OldValue == null ) 
											|| ( ( stateChange.OldValue != null) && stateChange.OldValue.Equals ( row.NextRow.Cells[ column.Index ].Value ) ) ) 
										{
											cell = row.NextRow.Cells[ column.Index ];
											row = row.NextRow;
											applyValueToCell = true;
										}
									}
								}
							}
						}
					}
				}  
			}
			#endregion ProcessChancedCells
			
			#region ProcessAddedRows
			private void ProcessAddedRows( StateChange stateChange  ) 
			{
				if( FireEvents ) 
				{			
					if( stateChange.Applied && stateChange.FireEvent ) 
					{
						// OldValue holds the row created in the apply pass.
						UltraGridRow theRow = ((UltraGridRow)stateChange.OldValue);
						if( theRow  != null && theRow.ParentCollection != null  ) 
						{							
							// The batch handler runs only when the first handler returns false. A
							// true result from either removes the new row again.
							bool cancel = Grid.OnAddRow( theRow );
							if( !cancel ) 
							{
								cancel = Grid.OnAddRowBatch( theRow );
							}							

							if( cancel ) 
							{
								theRow.ParentCollection.Remove( theRow );									
							} 
							else 
							{								
								/** 
								 *	there should be no easy way the user can update the client already during the 
								 *		server handler, otherwise data integrity will break
								 **/
								Grid.gridUpdated = true;

								// Added rows are always appended as new pairs, with a copy holding
								// the row's current values.
								if( ChangedRows != null ) 
								{
									ChangedRows.Add( theRow );
									UltraGridRow oldRow = new UltraGridRow( );
									oldRow.setParentCollection( theRow.ParentCollection );
									for( int i = 0; i < theRow.Cells.Count; i++ ) 
									{
										oldRow.Cells.Add();
										oldRow.Cells[i].Value = theRow.Cells[ i ].Value;
									}
									OldChangedRows.Add( oldRow );
								}
							}
						}						
					}
				}
				else 
				{  					
					// The row is built detached and is placed by the path in Level, read below.
					UltraGridRow aRow = new UltraGridRow( DisplayLayout.IsTrackingViewState );					

					// Level is an underscore-separated index path. Every segment but the last
					// picks a row whose child rows are the next collection, and the last segment
					// is not used. With internal row management and paging past page 1, the top
					// index is offset by the page start. Example: page 3, PageSize 20, Level
					// "2_0_5" gives top row 42, then that row's child 0.
					string[] rowIndexes = stateChange.Level.Split( '_' );
					RowsCollection currentCollection = DisplayLayout.Rows;
					int startingIndex = 0;
					if ( DisplayLayout.EnableInternalRowsManagement && DisplayLayout.Pager.AllowPaging && DisplayLayout.Pager.CurrentPageIndex > 1) 
					{
						startingIndex = ( DisplayLayout.Pager.CurrentPageIndex - 1 ) * DisplayLayout.Pager.PageSize;
					}

					for( int i = 0;i < rowIndexes.Length - 1;i++ ) 
					{
						int index = int.Parse( rowIndexes[i] ) + startingIndex;

						if( index < currentCollection.Count ) 
						{							
							currentCollection = currentCollection[index].Rows;
						} 
						else 
						{
							// An index past the end of the collection drops the change without
							// marking it applied.
							return;
						}
						startingIndex = 0;
					}


					aRow.setParentCollection( currentCollection );

					if( currentCollection.Band.Index < DisplayLayout.Bands.Count - 1 ) 
					{
						// The new row's child collection gets the next band, when there is one.
						aRow.Rows.Band = DisplayLayout.Bands[ currentCollection.Band.Index + 1 ];
					}

					for( int i = 0, count = currentCollection.Band.Columns.Count;i < count;i++ ) 
					{
						UltraGridCell cell = new UltraGridCell( );
						aRow.Cells.Add( cell );

						// Each cell starts at its column's default value and is flagged as
						// changed.
						cell.Value = cell.Column.DefaultValue;
						cell.DataChanged = true;
													
					}
					aRow.DataChanged = DataChanged.Added;
					

					// On a paged top band whose rows reach past the current page, the row is
					// inserted before the first row of the next page, so it stays on the current
					// page.
					if ( currentCollection.Band.Index == 0 && DisplayLayout.EnableInternalRowsManagement &&
						DisplayLayout.Pager.AllowPaging && ( DisplayLayout.Pager.CurrentPageIndex * DisplayLayout.Pager.PageSize < currentCollection.Count ) && FirstRowOnNextPage != null ) 
					{
						currentCollection.Insert( FirstRowOnNextPage.Index, aRow, true);
					} 
					else 
					{
						currentCollection.Add( aRow, true, false);
					}
					
					// OldValue carries the new row to the event pass.
					stateChange.OldValue = aRow;
					stateChange.Applied = true;					
				}
			}
			#endregion ProcessAddedRows

			#region ProcessDeletedRows
			private void ProcessDeletedRows( StateChange stateChange, 
				UltraGridRow row ) 
			{
				if( FireEvents ) 
				{			
					if( stateChange.Applied && stateChange.FireEvent ) 
					{
						row = (UltraGridRow)stateChange.OldValue;
						if( row != null ) 
						{			
							DataChanged oldValue = row.DataChanged; 
							// The row is marked Deleted while the handlers run, and its earlier
							// state is restored if either handler returns true.
							row.DataChanged = DataChanged.Deleted;

							bool cancel = Grid.OnDeleteRow( row, int.Parse( stateChange.Value ) );
							if( !cancel ) 
							{
								// The batch handler runs only when the first handler returns
								// false.
								cancel = Grid.OnDeleteRowBatch( row, int.Parse( stateChange.Value ) );
							}							

							if( cancel ) 
							{								
								int rowIndex = int.Parse(stateChange.Value);	
								row.DataChanged = oldValue;
								// Value holds the row's index from before the removal, so a
								// rejected delete puts the row back where it was.
								row.ParentCollection.Insert( rowIndex, row, true );
							} 
							else 
							{								
								Grid.gridUpdated = true;

								if( ChangedRows != null ) 
								{
									// Any pending update record for this row is removed from both
									// lists at the same index, keeping the pairs aligned.
									for( int i = 0; i < ChangedRows.Count; i++ ) 
									{
										if( ( UltraGridRow) ChangedRows[i] == row ) 
										{
											ChangedRows.RemoveAt( i );
											OldChangedRows.RemoveAt( i );
											break;
										}
									}
								}
								Grid.DeleteDBRow( row );
							}
						}			
					}
				} 
				else 
				{					
					// The active row, an active cell in it, and its selection entry are cleared
					// before removal, so none of them points to a detached row.
					if( DisplayLayout.ActiveRow == row ) 
					{
						DisplayLayout.ActiveRow = null;
					}

					if ( DisplayLayout.ActiveCell != null && DisplayLayout.ActiveCell.Row == row ) 
					{
						DisplayLayout.ActiveCell = null;
					}

					if( DisplayLayout.SelectedRows.Contains( row ) ) 
					{
						DisplayLayout.SelectedRows.Remove( row );
					}

					stateChange.OldValue = row;
					// The index is saved as text because StateChange.Value is a string. The event
					// pass parses it back.
					stateChange.Value = row.Index.ToString();
					RowsCollection rc = row.ParentCollection;
					rc.Remove( row, true );
					// The parent is set again after removal, so the detached row still knows its
					// collection for reinsertion or for the group-by walk below.
					row.setParentCollection( rc );

					
					// delete the group by rows up the heirarchy that are left with no child rows after deleting this row
					while ( rc.Count == 0 )
					{
						// Group-by rows left with no children are removed one level at a time,
						// stopping at a non-empty collection or at an owner that is not a group-by
						// row.
						row = rc.Owner;
						if (row == null || !(row is GroupByRow))
							break;

						rc = row.ParentCollection;
						row.ParentCollection.Remove( row );
					}

					Grid.RowsDeleted = true;

					stateChange.Applied = true;
				}
			}
			#endregion ProcessDeletedRows

			#endregion Process Section
		}
	}
}
