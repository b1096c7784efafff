/*
 * Applies client-posted grid state changes (sorting, filtering, filter icon, grouping, active row
 * and cell, column and row moves) in two passes chosen by FireEvents. With FireEvents false, most
 * methods parse stateChange.Value, keep in OldValue or Tag what is needed to go back, change the
 * layout and set Applied. With FireEvents true, only applied changes raise the matching grid
 * event, and when that call returns true the saved OldValue or Tag puts the earlier state back.
 * Runs of SortedColumns entries are read together through the shared StateChanges list and
 * CurrentStateChangeIndex, so entry order matters.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Xml;
using System.Drawing.Design;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.CalcEngine;


namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid : System.Web.UI.WebControls.BaseDataList, 
										IPostBackDataHandler, 
										IPostBackEventHandler, 
										IUltraLicensedComponent, 
										INamingContainer, 
										IPlugInConsumer, 
										IGetClientSideEvents, 
										IProvideDesignTimeHtml, 
										ICanEditNavBar,
										IUltraCalcParticipant,
										ISupportPresetSerialization,
										ICallbackEventHandler,
										IResolveStyles,
										IProvideImageDirectoryResolution,
										IXPathDataNavigable,
										ISmartCallbackRender,
										IProvideStyleSheet,
										IProvideAppStyling,
                                        IProvideDefaultStyles

	{
		internal partial class StateChangeProcessor
		{
			private void ProcessSortedColumns(StateChange stateChange, UltraGridColumn column)
			{
				// When the layout has a calc reference, the calc manager is detached for the whole
				// method, so sorting and rebinding run without it. It is put back at the end, and
				// no return path skips that.
				IUltraCalcManager tempCalcMgr = null;
				
				if ( DisplayLayout.HasCalcReference )
				{
					tempCalcMgr = this.Grid.CalcManager;
					this.Grid.CalcManager = null;
				}

				
				
				if (FireEvents)
				{
					if (stateChange.Applied)
					{
						// Event pass: walks forward over consecutive SortedColumns entries,
						// advancing CurrentStateChangeIndex so the outer processing does not see
						// them again. It keeps the last column that resolved. If entries i, i+1
						// and i+2 are all SortedColumns and resolve, the index ends at i+2 and one
						// OnSortColumn call is made for the column from i+2.
						UltraGridColumn firstColumn = column;
						while(column != null)
						{
							firstColumn = column;
							column = null;
							if (CurrentStateChangeIndex < this.StateChanges.Count - 1 && this.StateChanges[CurrentStateChangeIndex + 1].Type.Equals("SortedColumns"))
							{
								CurrentStateChangeIndex++;
								stateChange = this.StateChanges[CurrentStateChangeIndex];
								column = Grid.ResolveColumnLevel(stateChange.Level);
							}
						}
						// Band and column index are -1 when no column resolved. The flag is true
						// when the decoded Value of the last entry read starts with "false", that
						// is, when its clear-all field is false.
						if (Grid.OnSortColumn(firstColumn == null ? - 1 : firstColumn.Band.Index, firstColumn == null ? -1 : firstColumn.Index, RenderDHTMLGrid.UrlDecode(stateChange.Value).StartsWith("false")))
						{
							// OldValue holds the (column, SortIndicator) pairs captured in the
							// apply pass. It is used to rebuild every band's sort list after
							// OnSortColumn returns true.
							ArrayList historySortedColumns = (ArrayList)stateChange.OldValue;
							for (int i = 0; i < DisplayLayout.Bands.Count; i++)
							{
								// The second argument is true only when there is saved history to
								// put back.
								DisplayLayout.Bands[i].SortedColumns.Clear(false, historySortedColumns != null && historySortedColumns.Count > 0);
							}
							// Each saved column gets its saved indicator back and is re-added to
							// its own band in the saved order.
							for (int i = 0; i < historySortedColumns.Count; i++)
							{
								((UltraGridColumn)((Pair)historySortedColumns[i]).First).SortIndicator = (SortIndicator)((Pair)historySortedColumns[i]).Second;
								((UltraGridColumn)((Pair)historySortedColumns[i]).First).Band.SortedColumns.Add((UltraGridColumn)((Pair)historySortedColumns[i]).First);
							}

							// With XML load on demand and a row range, the current rows are
							// dropped so the rebind below loads them again in the restored order.
							if (DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && DisplayLayout.RowsRange > 0)
								DisplayLayout.Rows.Clear();

							// Rebinding happens only when no rows were deleted and
							// OnInitializeDataSource returns false.
							if (!Grid.RowsDeleted && !Grid.OnInitializeDataSource())
								Grid.DataBind(); // re-sort the data
						}
					}
				}
				else
				{
					// Apply pass: for every band, everything in SortedColumns after the leading
					// run of group-by columns is recorded with its indicator. The event pass
					// restores from this list.
					ArrayList historySortedColumns = new ArrayList();
					for (int i = 0; i < Grid.Bands.Count; i++)
					{
						if (Grid.Bands[i].SortedColumns.Count > 0)
						{
							int j;
							for (j = 0; j < Grid.Bands[i].SortedColumns.Count; j++)
							{
								if (!Grid.Bands[i].SortedColumns[j].IsGroupByColumn) break;
							}

							for (; j < Grid.Bands[i].SortedColumns.Count; j++)
							{
								historySortedColumns.Add( new Pair(Grid.Bands[i].SortedColumns[j] , Grid.Bands[i].SortedColumns[j].SortIndicator) );
							} 
						}
					}
					stateChange.OldValue = historySortedColumns;
					bool changed = false;
					while(column != null)
					{
						// Value decodes to "clearAll:indicator". For example, "false:2" keeps
						// existing sorts, appends the column if it is absent and sets its
						// SortIndicator to (SortIndicator)2. bool.Parse and Int32.Parse throw on
						// any other shape.
						string[] arr = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(new char[]{':'});
						bool clearAllsort = bool.Parse(arr[0]);
						int sort = Int32.Parse(arr[1]);

						if (clearAllsort)
						{
							// Removes entries from the end of the list until it is empty or a
							// group-by column is reached, so the group-by prefix survives. Removed
							// columns get None unless they are Disabled.
							while (column.Band.SortedColumns.Count > 0 && !column.Band.SortedColumns[column.Band.SortedColumns.Count-1].IsGroupByColumn)
							{
								UltraGridColumn col = column.Band.SortedColumns[column.Band.SortedColumns.Count-1];
								if (col.SortIndicator != SortIndicator.Disabled)
								{
									col.SortIndicator = SortIndicator.None;
								}
								column.Band.SortedColumns.Remove(col);
							}
						}
						if (clearAllsort || !column.Band.SortedColumns.Contains(column))
						{
							column.Band.SortedColumns.Add(column);
							changed = true;
						}
						if ((int) column.SortIndicator != sort)
						{
							column.SortIndicator = (SortIndicator) sort;
							changed = true;
						}
						// sortOrder is a comma list of "Name" or "Name DESC". Any entry for this
						// column is dropped, then it is appended at the end. Example: "A,B DESC"
						// with B now ascending splits to ["A","B DESC"], rebuilds "A", then
						// appends to give "A,B".
						if (column.BaseColumnName != null && column.BaseColumnName.Length > 0)
						{
							if (column.Band.sortOrder != null && column.Band.sortOrder.Length > 0)
							{
								string[] cols = column.Band.sortOrder.Split(new char[] {','});
								column.Band.sortOrder = "";
								for (int i = 0; i < cols.Length; i++)
								{
									if (cols[i] != column.BaseColumnName &&
										cols[i] != column.BaseColumnName+" DESC")
									{
										column.Band.sortOrder += (column.Band.sortOrder.Length == 0?"":",") + cols[i];
									}
								}
							}
							column.Band.sortOrder += (column.Band.sortOrder.Length == 0?"":",") + column.BaseColumnName + (column.SortIndicator == SortIndicator.Descending?" DESC":"");
						}

						if (changed) stateChange.Applied = true;

						column = null;
						// Lookahead: when the next entry is also SortedColumns at the same level
						// and this raw Value starts with "false", that entry's column gets the
						// same flags here. CurrentStateChangeIndex is not advanced, and column is
						// null again afterwards, so the while ends.
						if (CurrentStateChangeIndex < this.StateChanges.Count - 1 && this.StateChanges[CurrentStateChangeIndex + 1].Type.Equals("SortedColumns") && this.StateChanges[CurrentStateChangeIndex + 1].Level == this.StateChanges[CurrentStateChangeIndex].Level && stateChange.Value.StartsWith("false"))
						{
							column = Grid.ResolveColumnLevel(this.StateChanges[CurrentStateChangeIndex + 1].Level);
							// Parse next client side changes

							bool colChanged = false;
							if (clearAllsort || !column.Band.SortedColumns.Contains(column))
							{
								column.Band.SortedColumns.Add(column);
								colChanged = true;
							}
							if ((int) column.SortIndicator != sort)
							{
								column.SortIndicator = (SortIndicator) sort;
								colChanged = true;
							}

							if (colChanged) stateChange.Applied = true;

							stateChange = this.StateChanges[CurrentStateChangeIndex];
							changed |= colChanged;
							column = null;
						}

					}

					// Rows are cleared for XML load on demand with a row range, except in the
					// Accumulative mode.
					if (DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && DisplayLayout.XmlLoadOnDemandType != XmlLoadOnDemandType.Accumulative && DisplayLayout.RowsRange > 0)
						DisplayLayout.Rows.Clear();
					// A full rebind happens when nothing was deleted and OnInitializeDataSource
					// returns false. It also needs either no rows, or server-side paging (internal
					// rows management off) over more than one page with the page full or on the
					// last page. Otherwise, if anything changed, the rows in memory are regrouped
					// instead.
					if (!Grid.RowsDeleted &&
						(DisplayLayout.Rows.Count == 0 ||
						!DisplayLayout.EnableInternalRowsManagement &&
						DisplayLayout.Pager.AllowPaging &&
						DisplayLayout.Pager.PageCount > 1 &&
						(DisplayLayout.Rows.Count == DisplayLayout.Pager.PageSize || DisplayLayout.Pager.IsLastPage)) &&
						!Grid.OnInitializeDataSource())
					{
						Grid.DataBind();
					}
					else
					{
						if (changed)
							Grid.PerformGroupRows();
					}

				}
				// Reattaches the calc manager detached at the start.
				if (tempCalcMgr != null)
					this.Grid.CalcManager = tempCalcMgr;
			}

			internal void ProcessFilterColumn(StateChange stateChange, UltraGridColumn column)
			{
				// Client side
				string[] arr = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split('\x1');
				// The compare text is decoded a second time. Any "%2b" is carried through a
				// placeholder so it ends as '+' rather than going through the decoder.
				arr[1] = RenderDHTMLGrid.UrlDecode(arr[1].Replace("%2b", "@ig_plus@")).Replace("@ig_plus@", "+");

				ColumnFilter filter = null;
				FilterCondition newFC = null;
				RowsCollection rows = null;
				if (FireEvents)
				{
					// Event pass: only for changes marked "client" in the apply pass.
					// OnRowFilterApplied is raised with the filter kept in Tag[0], and nothing is
					// undone.
					if (((string)stateChange.OldValue) == "client")
					{
						object[] t = (object[]) stateChange.Tag;
						filter = (ColumnFilter) t[0];
						Grid.OnRowFilterApplied(filter);
					}
				}
				else
				{
					// All, Empty and NotEmpty take no operand, so they get an empty string. Other
					// operators keep the text and a typed CompareValue from ConvertToType.
					FilterComparisionOperator op = (FilterComparisionOperator)int.Parse(arr[0]);
					if (op == FilterComparisionOperator.All || op == FilterComparisionOperator.Empty || op == FilterComparisionOperator.NotEmpty)
					{
						newFC = new FilterCondition(op, "");
					}
					else
					{
						newFC = new FilterCondition(op, arr[1]);
						newFC.CompareValue = column.ConvertToType(arr[1]);
					}
					// With AllRowsInBand the condition goes on the band's filter for this column,
					// created on first use. Otherwise it goes on a rows collection: the root rows
					// for band 0 when ungrouped or when stationary header margins apply to outlook
					// group-by, else the child rows of the row located by arr[2] and arr[3].
					if (column.Band.RowFilterModeResolved == RowFilterMode.AllRowsInBand)
					{
						filter = column.Band.ColumnFilters.GetFilterByColumn(column);
						if (filter == null)
						{
							filter = column.Band.ColumnFilters.Add(column);
						}
						// Add returns the stored condition, which replaces newFC for the Tag
						// below.
						newFC = filter.FilterConditions.Add(newFC);
					}
					else
					{
						UltraGridBand band = column.Band;
						if (band.Index == 0 && (!band.IsGrouped() || (DisplayLayout.StationaryMargins == StationaryMargins.Header || DisplayLayout.StationaryMargins == StationaryMargins.HeaderAndFooter) && DisplayLayout.StationaryMarginsOutlookGroupBy)) 
						{
							rows = Grid.Rows;
							filter = rows.ColumnFilters.GetFilterByColumn(column);
							if (filter == null)
							{
								filter = rows.ColumnFilters.Add(column);
							}
							newFC = filter.FilterConditions.Add(newFC);
						}
						else
						{

							// If the row is not found, filter, rows and the added condition stay
							// null, and later steps check filter for null.
							UltraGridRow row = Grid.ResolveRowLevel(arr[2], arr[3]);
							if (row != null)
							{
								rows = row.Rows;
								filter = rows.ColumnFilters.GetFilterByColumn(column);
								if (filter == null)
								{
									filter = rows.ColumnFilters.Add(column);
								}
								newFC = filter.FilterConditions.Add(newFC);
							}
						}
					}

					// Tag keeps filter, condition and rows. OldValue becomes the origin marker, so
					// the check below sees arr[4].
					stateChange.Tag = new object[] {filter, newFC, rows};
					stateChange.OldValue = arr[4];
					stateChange.Applied = true;

					// Server side
					if (((string)stateChange.OldValue) == "client")
					{
						// For "client" changes, OnRowFilterApplying is raised in this same pass. A
						// true return removes the condition just added. Otherwise the filter is
						// reduced to the new condition alone, or emptied for All. A rebind is
						// requested for paging on band 0, or when All is applied to a band-wide
						// filter.
						object[] t = (object[]) stateChange.Tag;
						filter = (ColumnFilter) t[0];
						newFC = (FilterCondition) t[1];
						rows = (RowsCollection)t[2];

						if (Grid.OnRowFilterApplying(filter, newFC))
						{
							if (filter != null)
								filter.FilterConditions.InternalRemove(newFC);
						}
						else
						{
							if (filter != null)
							{
								filter.FilterConditions.Clear();
								if (newFC.ComparisonOperator != FilterComparisionOperator.All)
									filter.FilterConditions.Add(newFC);
							}
							if (DisplayLayout.Pager.AllowPaging && column.Band.Index == 0 ||
									column.Band.RowFilterModeResolved == RowFilterMode.AllRowsInBand &&
									op == FilterComparisionOperator.All)
								Grid.needDataBind = true;
						}
					}
				}
			}

			private void ProcessFilterIconChanged(StateChange stateChange, UltraGridColumn column)
			{
				// Applied is checked first, so the icon is set once. bool.Parse throws for any
				// Value other than true or false text.
				if (!stateChange.Applied)
				{
					if (bool.Parse(stateChange.Value))
						column.FilterIcon = DefaultableBoolean.True;
					else
						column.FilterIcon = DefaultableBoolean.False;
					stateChange.Applied = true;
				}
			}

			private void ProcessColumnGroup(StateChange stateChange, UltraGridColumn column)
			{
				// Returns without doing anything when the change is not flagged to fire, view
				// state is on and the grid already has rows.
				if (!stateChange.FireEvent && this.Grid.EnableViewState && this.Grid.Rows.Count > 0)
				{
					return;
				}
				// arr[0] is "group" for grouping; any other value ungroups. The grouping branch
				// also reads arr[1], arr[3], arr[4], arr[5] and arr[6].
				string[] arr = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(new char[]{':'});
				UltraGridBand band = column.Band;
				if (FireEvents)
				{
					  if (stateChange.Applied) 
					  {
						  if (arr[0].Equals("group"))
						  {
							  if (Grid.OnGroupColumn(column))
							  {
								  // When OnGroupColumn returns true, the grouping is undone from
								  // the list saved in the apply pass: [0] page index, [1] old
								  // place in SortedColumns or -1, [2] HeaderClickAction, [3]
								  // SortIndicator, [4] filters taken off the band.
								  ArrayList list = (ArrayList)stateChange.OldValue;
								  int currentPageIndex = (int) list[0];
								  int sortedIndex = (int) list[1];
								  HeaderClickAction headerClickAction = (HeaderClickAction) list[2];
								  SortIndicator sortIndicator = (SortIndicator) list[3];

								  column.IsGroupByColumn = false;
								  if (DisplayLayout.Pager.AllowPaging) 
									  DisplayLayout.Pager.CurrentPageIndex = currentPageIndex;

								  if (sortedIndex != - 1) band.SortedColumns.Insert(sortedIndex, column);
								  column.HeaderClickAction = headerClickAction;
								  column.SortIndicator = sortIndicator;
								  ColumnFiltersCollection historyFilter = (ColumnFiltersCollection) list[4];
								  if (historyFilter != null)
								  {
									  // Filters come back in their first order. Band [F0,F1,F2]
									  // was emptied from the end into history [F2,F1,F0], and
									  // reading history from the end adds F0, F1, F2.
									  for (int i = historyFilter.Count - 1; i >= 0; i--)
									  {
										  ColumnFilter f = historyFilter[i];
										  historyFilter.RemoveAt(i);
										  band.ColumnFilters.Add(f);
									  }
								  }
								  // Grouping is not redone when rows are not managed internally.
								  if (!DisplayLayout.EnableInternalRowsManagement)
									  Grid.NeedPerformGroupRows = false;
								  return;
							  }

						  }
						  else
						  {
							  // When OnUnGroupColumn returns true, the page is restored and the
							  // column is grouped again. Otherwise, under virtual XML load on
							  // demand, data is rebound from row 0.
							  if (Grid.OnUnGroupColumn(column))
							  {
								  int currentPageIndex = (int) stateChange.OldValue;
								  if (DisplayLayout.Pager.AllowPaging)
									  DisplayLayout.Pager.CurrentPageIndex = currentPageIndex;

								  column.IsGroupByColumn = true;

								  if (!DisplayLayout.EnableInternalRowsManagement)
									  Grid.NeedPerformGroupRows = false;
								  return;
							  }
							  else
								  if (Grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && Grid.DisplayLayout.XmlLoadOnDemandType == 	XmlLoadOnDemandType.Virtual)
								  {
									  Grid.rowToStart = 0;
									  Grid.DataBind();
								  }
						  }
					  }
				}
				else
				{
					bool newIndicator = false;
					if (arr[0].Equals("group"))
					{
						// Apply pass: page, old sort position and indicator are saved, then the
						// column leaves SortedColumns so it can be reinserted at its new place.
						int oldCurPageIndex = Grid.DisplayLayout.Pager.CurrentPageIndex;
						int oldSortIndex = band.SortedColumns.IndexOf(column);
						SortIndicator oldSortIndicator = column.SortIndicator;
						if (oldSortIndex != - 1) band.SortedColumns.Remove(column);

						// index is the insert position in SortedColumns. In the "col" case it is
						// the position of the sorted column whose band index equals arr[6], or the
						// count if none matches. In the other accepted shapes it is the old
						// position, or the first slot after the leading group-by columns. For
						// example, [G1(group), S1] gives 1. Otherwise it stays 0.
						int index = 0;

						// Column grouping.
						if (arr[4].Equals("col") && arr.Length == 7 && arr[1].Equals(arr[5]))
						{
							for (int i = 0; i < band.SortedColumns.Count; i++)
							{
								if (band.Columns.IndexOf(band.SortedColumns[i]) == Int32.Parse(arr[6]))
                                    break;
                                index++;
							}
						}
						else if (arr.Length < 6 || (arr.Length == 6 && arr[1] == arr[5]))
						{
							if (oldSortIndex != -1)
								index = oldSortIndex;
							else 
							{
							for (int i = 0; i < band.SortedColumns.Count; i++)
							{
								if (!band.SortedColumns[i].IsGroupByColumn) break;
								index++;
							} 
						}
						}

						// A newly grouped column triggers regrouping, scrolls back to the left and
						// returns paging to page 1.
						if (!column.IsGroupByColumn)
						{
							column.IsGroupByColumnInternal = true;
							Grid.NeedPerformGroupRows = true;
							newIndicator = true;
							// Scrolling should be in the primary area after grouping
							DisplayLayout.ScrollLeft = 0;
							if (DisplayLayout.Pager.AllowPaging)
								DisplayLayout.Pager.CurrentPageIndex = 1;

						}
						// The old HeaderClickAction is kept for undo. A None or Disabled indicator
						// is replaced by the old Ascending or Descending, or else by Ascending.
						HeaderClickAction hca = column.HeaderClickAction;
						column.HeaderClickAction = HeaderClickAction.SortMulti;
						if (column.SortIndicator == SortIndicator.None || column.SortIndicator == SortIndicator.Disabled)
						{
							switch (oldSortIndicator)
							{
								case SortIndicator.Ascending:
								case SortIndicator.Descending:
									column.SortIndicator = oldSortIndicator;
									break;
								default:
									column.SortIndicator = SortIndicator.Ascending;
									break;
							}
						}

						// With seven fields, arr[3] "false", arr[4] not "band" and arr[1] equal to
						// arr[5], the insert moves one place further when it is still in range.
						if (arr.Length == 7 && arr[3].Equals("false") && index < band.SortedColumns.Count && !arr[4].Equals("band") && arr[1].Equals(arr[5])) index++;
						// An already sorted column that changes position also counts as applied
						// and needs regrouping.
						if (oldSortIndex > -1 && oldSortIndex != index)
						{
							stateChange.Applied = true;
							Grid.NeedPerformGroupRows = true;
						}
						band.SortedColumns.Insert(index, column);
						column.setPrimaryCollection(band.Columns);
						ColumnFiltersCollection historyFilter = null;
						// Band-level filters are moved out, from the end, into historyFilter. The
						// list saved next has the five entries the event pass reads.
						if (band.HasColumnFilters)
						{
							historyFilter = new ColumnFiltersCollection();
							for (int i = band.ColumnFilters.Count - 1; i >= 0; i--)
							{
								ColumnFilter f = band.ColumnFilters[i];
								band.ColumnFilters.RemoveAt(i);
								historyFilter.Add(f);
							}
						}
                        stateChange.OldValue = new ArrayList(new object[] { oldCurPageIndex, oldSortIndex, hca, oldSortIndicator, historyFilter });
					}
					else
					{
						// Ungrouping saves only the page index as an int, which is the shape the
						// event pass expects.
						int currentPageIndex = DisplayLayout.Pager.CurrentPageIndex;
						if (DisplayLayout.Pager.AllowPaging) 
							DisplayLayout.Pager.CurrentPageIndex = 1;
						// Ungrouping
						column.IsGroupByColumn = false;
						stateChange.OldValue = currentPageIndex;

						newIndicator = true;
					}
					// Rows are cleared for XML load on demand with a row range, or for server-side
					// paging when OnInitializeDataSource returns false. Then the data is rebound
					// if the grid is empty, or regrouped in memory under internal rows management.
					if (   DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && DisplayLayout.RowsRange > 0 
						|| DisplayLayout.Pager.AllowPaging && !DisplayLayout.EnableInternalRowsManagement && !Grid.OnInitializeDataSource())
						DisplayLayout.Rows.Clear();
					if (!Grid.RowsDeleted && DisplayLayout.Rows.Count == 0 && !Grid.OnInitializeDataSource()) 
						Grid.DataBind();
					else if (DisplayLayout.EnableInternalRowsManagement) 
						Grid.PerformGroupRows();
					if (newIndicator) stateChange.Applied = true;
					// Tag is set to the column once, on first application.
					if (stateChange.Applied && stateChange.Tag == null)
					{
						stateChange.Tag = column;
					}
				}
			}

			private void ProcessActiveRow(StateChange stateChange, UltraGridRow row)
			{
				if (FireEvents)
				{
					  if (stateChange.Applied) 
					  {
						  // OldValue holds the previous active cell if there was one, else the
						  // previous row. The cell event is tried first and the row event second.
						  // A true return from either restores the old cell or row.
						  UltraGridCell cell = stateChange.OldValue as UltraGridCell;
						  UltraGridRow oldRow = cell != null ? cell.Row : stateChange.OldValue as UltraGridRow;

						  if (DisplayLayout.ActiveCell != cell && Grid.OnActiveCellChange(DisplayLayout.ActiveCell, cell))
						  {
							  if (cell != null) DisplayLayout.ActiveCell = cell;
							  else DisplayLayout.ActiveRow = oldRow;
							  return;
						  }
						  else if ((cell == null || cell.Row != row) && Grid.OnActiveRowChange(row, oldRow))
						  {
							  if (cell != null) DisplayLayout.ActiveCell = cell;
							  else DisplayLayout.ActiveRow = oldRow;
							  return;
						  }
					  }
				}
				else if (row != DisplayLayout.ActiveRow || DisplayLayout.ActiveCell != null)
				{
					stateChange.Applied = true;
					if (DisplayLayout.ActiveCell != null)
						stateChange.OldValue = DisplayLayout.ActiveCell;
					else
						stateChange.OldValue = DisplayLayout.ActiveRow;

					DisplayLayout.ActiveRow = row;
				}
			}

			private void ProcessActiveCell(StateChange stateChange, UltraGridCell cell)
			{
				if (FireEvents)
				{
					  if (stateChange.Applied) 
					  {
						  UltraGridCell oldCell = stateChange.OldValue as UltraGridCell;
						  UltraGridRow oldRow = oldCell != null ? oldCell.Row : stateChange.OldValue as UltraGridRow;

						  // A true return from OnActiveCellChange restores the old cell or row at
						  // once. Otherwise OnActiveRowChange is raised when the earlier row
						  // differs from the active row, and a true return there also restores.
						  if (!Grid.OnActiveCellChange(cell, oldCell))
						  {
							  if ((oldCell != null && oldCell.Row != DisplayLayout.ActiveRow || oldRow != DisplayLayout.ActiveRow) && Grid.OnActiveRowChange(cell.Row, oldCell != null ? oldCell.Row : oldRow))
							  {
								  if (oldCell != null) DisplayLayout.ActiveCell = oldCell;
								  else DisplayLayout.ActiveRow = oldRow;
								  return;
							  }
						  }
						  else
						  {
							  if (oldCell != null) DisplayLayout.ActiveCell = oldCell;
							  else DisplayLayout.ActiveRow = oldRow;
							  return;
						  }
					  }
				}
				else if (cell != null && cell != DisplayLayout.ActiveCell)
				{
					if (DisplayLayout.ActiveCell != null)
						stateChange.OldValue = DisplayLayout.ActiveCell;
					else
						stateChange.OldValue = DisplayLayout.ActiveRow;

					DisplayLayout.ActiveCell = cell;
					stateChange.Applied = true;
				}
			}

			private void ProcessColumnMove(StateChange stateChange, UltraGridColumn column)
			{
				// A one-field Value is a plain target index, used for all three event arguments.
				// Otherwise [2] is the original index, [3] "true" means place after, and [5] is
				// the other column's index in the band.
				string[] arr = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(new char[]{':'});
				int targetIndex, origIndex, posAdjust;
				UltraGridColumn otherColumn;
				bool after;

				if (arr.Length == 1)
				{
					int moveToIndex = int.Parse(arr[0]);
					targetIndex = moveToIndex;
					posAdjust = moveToIndex;
					origIndex = moveToIndex;
				}
				else
				{
					after = arr[3].Equals("true");
					origIndex = Int32.Parse(arr[2]);
					posAdjust = Int32.Parse(arr[5]);
					otherColumn = column.Band.Columns[posAdjust];
					// Returns without moving when no column is found at that index.
					if (otherColumn == null) return;
					// Example: column 2 with other 5 gives 4 when after and 5 when not. Column 6
					// with other 3 gives 3 when after and 4 when not.
					targetIndex = otherColumn.Index + (column.Index < otherColumn.Index ? after ? -1 : 0 : after ? 0 : 1);
					// When not placing after, the position passed to the event is one past the
					// other column's index.
					if (!after) posAdjust ++;
				}

				if (FireEvents)
				{
						if (stateChange.Applied) 
						{
							// When OnColumnMove returns true, the column moves back to the index
							// saved before the move.
							if (Grid.OnColumnMove(column, origIndex, posAdjust, targetIndex)) 
								column.Move((int)stateChange.OldValue);
						}
				}
				else
				{
					stateChange.OldValue = column.Index;
					column.Move(targetIndex);

					stateChange.Applied = true;
				}
			}

			private void ProcessMoveRow(StateChange stateChange, UltraGridRow row)
			{
				if (FireEvents)
				{
						if (stateChange.Applied) 
						{				
							// Tag holds the moved row and OldValue its original index. When
							// OnMoveRow returns true, the row is put back there, with the same
							// view-state change records the apply pass writes.
							UltraGridRow movedRow = (UltraGridRow)stateChange.Tag;
							int targetIndex = (int)stateChange.OldValue;

							if (Grid.OnMoveRow(movedRow, targetIndex)) 
							{
								RowsCollection rows = movedRow.ParentCollection;
								if (((IStateManager)rows).IsTrackingViewState)
								{
									rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(2, 0, 0));
									rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)movedRow.Index, 0));
								}
								rows.InternalRemove(movedRow);
								if (((IStateManager)rows).IsTrackingViewState)
								{
									rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)targetIndex, 0));
									movedRow.SetDirty();
								}
								rows.InternalInsert(targetIndex, movedRow);
							}
						}
				}
				else
				{
					if (row != null)
					{
						// parts[1] is a path resolved to a rows collection. Its last
						// underscore-separated segment is the destination index, so a path ending
						// in "_3" gives 3.
						string[] parts = RenderDHTMLGrid.UrlDecode(stateChange.Value).Split(new char[]{':'});
						RowsCollection rows = Grid.ResolveRowsCollection(parts[1]);

						// The move is done only when the row still belongs to that same band and
						// collection.
						if (rows != null
							&& row.Band == rows.Band	// row is still in expected band
							&& row.ParentCollection == rows) // same row collection as expected
						{
							string[] rowPath = parts[1].Split(new char[]{'_'});
							int rowsArrayIndex = Int32.Parse(rowPath[rowPath.Length - 1]);

							// An out-of-range destination is ignored, and Applied stays false.
							if (rowsArrayIndex < 0 || rowsArrayIndex >= rows.Count)
								return;

							stateChange.OldValue = row.Index;
							stateChange.Tag = row;	// store the original row
							stateChange.Applied = true;

							// When view state is tracked, changes are recorded before the removal
							// and before the insert, and the row is marked dirty, so the new order
							// carries over to later requests.
							if (((IStateManager)rows).IsTrackingViewState)
							{
								rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(2, 0, 0));
								rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)row.Index, 0));
							}
							rows.InternalRemove(row);
							if (((IStateManager)rows).IsTrackingViewState) 
							{
								rows.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)rowsArrayIndex, 0));
								row.SetDirty();
							}
							rows.InternalInsert(rowsArrayIndex, row);
						}
					}
				}
			}
		}
	}
}
