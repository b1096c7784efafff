/*
 * Binds a data source to the grid's bands, columns and rows. DataBind sorts the source by kind and
 * sends flat sources to BindList and hierarchical or XPath sources to BindHierarchicalEnumerable.
 * BindList calls FillColumns to build bound columns per band, recursing into child bands through
 * DataSet relations or list-typed properties. It then calls FillRows, which filters and sorts a
 * DataView first and restores its RowFilter, Sort and CaseSensitive afterward. The currentBand
 * field is the shared cursor that recursive fillers move to a child band and back, while
 * listAccessors holds the property path an ITypedList needs at each depth. Once rows are built,
 * grouping or page counts are computed and rows outside the current page are dropped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Drawing.Design;
using System.Reflection;
using System.Xml;
using Infragistics.WebUI.Shared;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Xml.XPath;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Binds data sources to the bands, columns and rows of the grid.
	/// </summary>
	internal class DBBinding
	{
		/// <summary>
		/// A ChildBandColumn equal to this marker stops FillColumns and FillRows from creating a
		/// child band under that band.
		/// </summary>
		private const string noChildBand = "NoChildBand";

		/// <summary>
		/// Row cap for Xml load-on-demand, read from the layout each bind unless a filter-values
		/// request is running; while it is -1 the rows.Count == rowsRange checks cannot match.
		/// </summary>
		private int rowsRange = -1;
		/// <summary>
		/// Number of rows the fillers build in design mode before they stop, so the designer shows
		/// a short sample.
		/// </summary>
		private const int sampleRowsCount = 5;
		/// <summary>
		/// Table name used for views bound through a data source ID; FillColumns turns it into an
		/// empty string on both sides before comparing band and table names.
		/// </summary>
		readonly string defaultView = "DefaultView";
		/// <summary>
		/// Band the column and row fillers are working on. Recursive calls move it to the child
		/// band and set it back by index when they return, so every child bind must leave it
		/// restored.
		/// </summary>
		private UltraGridBand currentBand;
		/// <summary>
		/// Top-level source from the last BindList; GetPropertyDescriptors asks it for item
		/// properties when it is an ITypedList.
		/// </summary>
		private IEnumerable datasource;
		/// <summary>
		/// Path of list-valued property descriptors from band 0 down to the band being filled,
		/// passed to ITypedList.GetItemProperties; FillRows trims it back to its earlier length
		/// after each child recursion.
		/// </summary>
		private PropertyDescriptorCollection listAccessors;
		private UltraWebGrid grid;
		/// <summary>
		/// Set for the length of DataBind, so a nested DataBind call skips the state-change replay.
		/// </summary>
		private bool inDataBind;
		private int bandsDepth;
		/// <summary>
		/// Selection and activation saved by RememberRowsSate as row-level strings, so
		/// RestoreRowsSate can resolve them against rebuilt rows.
		/// </summary>
		private ArrayList selectedRows;
		private ArrayList selectedCells;
		private string activeCell;
		private string activeRow;

		internal DBBinding(UltraWebGrid control)
		{
			this.grid = control;
		}

		/// <summary>
		/// Clears the accessor path, makes sure band 0 exists, and points every band at its
		/// collection before dispatching on the source type. A string names a DataSet component in
		/// the design-time container. A DataSet binds the table named by dataMember, or its first
		/// table when no table has that name. Null or unknown sources clear the grid. A DataSet
		/// with no tables returns at once, so neither the state-change replay nor OnDataBound runs.
		/// </summary>
		public void DataBind(object dataSource, string dataMember)
		{
			if (this.listAccessors == null)
				this.listAccessors = new PropertyDescriptorCollection(new PropertyDescriptor[0]);
			else
				this.listAccessors.Clear();

			UltraGridLayout layout = this.grid.DisplayLayout;
			BandsCollection bands = layout.Bands;

			// Posted state changes are replayed only on the outermost call, with a real source,
			// after post data has loaded, when changes exist and the grid has no rows yet.
			bool stateChangesCleanupRequired = !this.inDataBind && 
				dataSource != null && 
				grid.isPostDataLoaded && 
				layout.StateChanges.Count > 0 && 
				layout.Rows.Count <= 0;

			inDataBind = true;


			// Every branch below binds into bands[0], so an empty band collection gets one band
			// first.
			if (bands.Count <= 0)
				bands.Add(new UltraGridBand(layout.IsTrackingViewState));

			// Bands without an owning collection are attached to it before any band is bound.
			for (int i = 0; i < bands.Count; i++)
			{
				if (bands[i].PrimaryCollection == null)
					bands[i].setPrimaryCollection(bands);
			}

			// A string source is resolved only when the grid is sited with a container that holds
			// a DataSet of that name; otherwise nothing is bound.
			if (dataSource is String)
			{
				String name = (String)dataSource;
				ISite site = this.grid.Site;
				if (site != null)
				{
					IContainer container = (IContainer)site.GetService(typeof(IContainer));
					if (container != null)
					{
						IComponent comp = container.Components[name];
						if (comp is DataSet)
						{
							DataSet ds = (DataSet)comp;
							// A set with no tables has nothing to bind; a dataMember that names no
							// table falls back to the first table.
							if (ds.Tables.Count == 0)
								return;
							DataTable dt = ds.Tables[dataMember];
							if (dt == null)
								dt = ds.Tables[0];
							this.currentBand = bands[0];
							this.BindList(dt.DefaultView);
						}
					}
				}
			}
			else if (dataSource is DataSet)
			{
				DataSet ds = (DataSet)dataSource;
				if (ds.Tables.Count == 0)
					return;
				DataTable dt = ds.Tables[dataMember];
				if (dt == null)
					dt = ds.Tables[0];
				this.currentBand = bands[0];
				this.BindList(dt.DefaultView);
			}
			else if (dataSource is DataView)
			{
				this.currentBand = bands[0];
				this.BindList((DataView)dataSource);
			}
			else if (dataSource is DataTable)
			{
				DataTable dt = (DataTable)dataSource;
				this.currentBand = bands[0];
				this.BindList(dt.DefaultView);
			}
			else if (dataSource is IHierarchicalEnumerable)
			{
				// Tested before plain IEnumerable because hierarchical sources are enumerable too
				// and must go through the hierarchy binder.
				this.BindHierarchicalEnumerable((IEnumerable)dataSource);
			}
			else if (dataSource is IEnumerable)
			{
				IEnumerable enumField = (IEnumerable)dataSource;
				// Data readers are forward-only and are never probed. For other enumerables the
				// first item is peeked: XPath-navigable items go to the hierarchical binder and
				// enumField is set to null so the flat path is skipped; otherwise the enumerator
				// is reset, and a reset that throws is ignored.
				if (!(dataSource is IDataReader))
				{
					IEnumerator testEnumerator = enumField.GetEnumerator();

					if (testEnumerator.MoveNext())
					{
						if (testEnumerator.Current is IXPathNavigable)
						{
							this.BindHierarchicalEnumerable(enumField);
							enumField = null;
						}
						else
						{
							try { testEnumerator.Reset(); }
							catch (Exception) { }
						}
					}
				}

				if (enumField != null)
				{
					this.currentBand = bands[0];
					this.BindList(enumField);
				}
			}
			else
			{
				layout.SuspendCalcManagerNotifications();
				
				bool shouldClear = (this.grid.IsDesign && (this.grid.DesignDataSourceID == null || this.grid.DesignDataSourceID.Length == 0)) || (!this.grid.IsDesign && (this.grid.DataSourceID == null || this.grid.DataSourceID.Length == 0));
				if (shouldClear && (this.grid.DisplayLayout.AutoGenerateColumns || this.grid.DataSource != null))
					this.grid.Clear();
				else
					this.grid.Rows.Clear();
				layout.ResumeCalcManagerNotifications();
			}


			if (stateChangesCleanupRequired)
				this.grid.ProcessChanges(layout.StateChanges, false);

			// Raised after the binding and the state-change replay, so handlers see the final
			// rows.
			if ( this.grid != null )
				this.grid.OnDataBound(EventArgs.Empty);

			this.inDataBind = false;
		}


		/// <summary>
		/// Removes unused  rows for current page in CertainRows Mode  or Page by Page mode (automatic loading)
		/// </summary>
		/// <param name="dataSource"></param>
		private bool RemoveUnusedRows(object dataSource)
		{
			UltraGridLayout layout = grid.DisplayLayout;
			// Trimming applies only to built-in paging (no custom paging, no internal rows
			// management) outside Automatic load-on-demand and custom binds, and in XmlHttp
			// requests only for non-DataView sources. A false return tells the caller nothing was
			// trimmed, so templates need no realignment.
			bool appropriateMode = !layout.EnableInternalRowsManagement && layout.Pager.AllowPaging && !layout.Pager.AllowCustomPaging && 
				layout.LoadOnDemand != LoadOnDemand.Automatic &&
				(! grid.IsXmlHttpRequest || (grid.IsXmlHttpRequest && !(dataSource is DataView)))
				&& !grid.CustomBind;

			if ( !appropriateMode )
				return false;			


			// startIndex is the first row of the page with a 1-based CurrentPageIndex; e.g. page 3
			// with PageSize 20 gives 40. It is forced to 0 for custom paging, XmlHttp requests on
			// non-DataView, non-hierarchical sources, and non-XmlHttp Xml load-on-demand past page
			// 1, so trimming then starts at the first row held.
			int startIndex = ( layout.Pager.CurrentPageIndex - 1 ) * layout.Pager.PageSize;
			if ( layout.Pager.AllowCustomPaging || 
				(grid.IsXmlHttpRequest && !(dataSource is DataView) && !(dataSource is IHierarchicalEnumerable) 
					|| !grid.IsXmlHttpRequest && layout.LoadOnDemand==LoadOnDemand.Xml && layout.Pager.CurrentPageIndex>1) )			
				startIndex = 0;
		

			// stopIndex is one past the page's last row. When starting at 0 with fewer pages than
			// MinimumPagesForDisplay, every row is kept; e.g. 45 rows with PageSize 20 give
			// Ceiling(2.25) = 3 pages, and a minimum of 4 keeps all 45.
			int stopIndex = startIndex + layout.Pager.PageSize;
			if ( startIndex == 0 && ( layout.pager.PageSize > 0 )  )
			{
				int numPages = ( int ) Math.Ceiling( ( double ) layout.Rows.Count / ( double ) layout.pager.PageSize );
				if (layout.pager.MinimumPagesForDisplay > numPages)
					stopIndex = layout.Rows.Count;
			}

			// Clamped to the rows actually held; custom paging always keeps every row to the end.
			if ( stopIndex > layout.Rows.Count || layout.Pager.AllowCustomPaging )
				stopIndex = layout.Rows.Count;

			//Remove all rows after stopIndex
			int toRemove = layout.Rows.Count - stopIndex;
			// Rows after stopIndex are removed first, so the removals at index 0 that follow do
			// not move the tail; e.g. 45 rows, startIndex 20 and stopIndex 40 remove 5 from the
			// end, then 20 from the front, leaving original rows 20 to 39.
			for ( int i = 0; i < toRemove; i++ )
				layout.Rows.RemoveAt( layout.Rows.Count - 1 );


			//Remove all rows before startIndex
			for ( int i = 0; i < startIndex; i++ )
				layout.Rows.RemoveAt( 0 );


			return true;
		}


		/// <summary>
		/// Binds a flat source into currentBand. Unless only rows are bound, this step rebuilds
		/// columns, splits the per-band where and sort strings, instantiates templates and raises
		/// InitializeLayout. Unless only columns are bound, it fills rows with the DataView's state
		/// saved and restored around FillRows. It then groups or counts pages and drops rows
		/// outside the page.
		/// </summary>
		private void BindList(IEnumerable datasource)
		{
			UltraWebGrid grid=this.grid;
            this.datasource = datasource;
			UltraGridLayout layout=grid.DisplayLayout;

			layout.SuspendCalcManagerNotifications();

			if(grid.BindingOption!=BindingOption.RowsOnly)
			{
				this.FillColumns(grid, currentBand, datasource);
				// FillColumns pushes child-list descriptors while probing for child bands; the
				// path is emptied so FillRows starts from band 0.
				this.listAccessors.Clear();

				if ( datasource is DataView && ( grid.sqlWhere != null && grid.sqlWhere.Length > 0 ) )
				{
					// grid.sqlWhere holds one clause per band separated by ';'; e.g. 'A=1;;B=2'
					// sets bands 0 and 2 and leaves band 1. A string with more parts than bands is
					// discarded entirely.
					string[] sqlSplitted=grid.sqlWhere.Split(';');
					if (sqlSplitted.Length<=grid.Bands.Count)
					{
						for (int i=0;i<sqlSplitted.Length;i++)
							if (sqlSplitted[i].Length>0)
								grid.Bands[i].sqlWhere=sqlSplitted[i];
					}
					else
						grid.sqlWhere=null;
				}

				if ( datasource is DataView && ( grid.SortOrder != null && grid.SortOrder.Length > 0 ) )
				{
					// Split up the sortorder per band and set the band.SortOrder to that.
					string[] sortOrderArray = grid.SortOrder.Split(';');
					// Same per-band split for SortOrder, but when there are more parts than bands
					// no band sort is set and the grid value is left as it is.
					if ( sortOrderArray.Length <= grid.Bands.Count )
					{
						for ( int i = 0; i < sortOrderArray.Length; i++ )
						{
							if ( sortOrderArray[i].Length > 0 )
								grid.Bands[i].sortOrder = sortOrderArray[i];
							
						}
					}
				}				

				// Must run before rows are filled, because FillRows and the XPath filler read each
				// band's RowToExpand.
				this.SetRowsToExpand();
				layout.Rows.Band=this.currentBand;

				if (!grid.IsDesign)
					this.InstantiateTemplates();

				// InitializeLayout is skipped only when all of these hold: there is a page, a
				// DataSourceID, a postback, view state enabled on grid and page, and loaded post
				// data.
				if ( grid.Page == null || 
					String.IsNullOrEmpty(grid.DataSourceID) || 
					!grid.Page.IsPostBack ||
					!grid.EnableViewState || 
					!grid.Page.EnableViewState ||
					!grid.bLoadedPostData)
					grid.OnInitializeLayout( layout );
			}

			if(grid.BindingOption==BindingOption.ColumnsOnly )
				return;

			// SetRowToStart fixes the first row for Xml paging and getRowsRange the row cap;
			// FillRows reads both.
			this.SetRowToStart();
			if (grid._filterColumnForDataAck == null)
				this.rowsRange = grid.DisplayLayout.getRowsRange();

            string oldRowFilter = "";
            string oldSort = "";
            bool oldCaseSensitive = false;
			// ProcessDataViewForFillRows rewrites RowFilter, Sort and Table.CaseSensitive on the
			// caller's view. The originals are saved here and put back after FillRows; an
			// ArgumentException from restoring CaseSensitive is ignored.
			DataView dv =this.datasource as DataView;
			if  (dv != null)
			{
				oldRowFilter = dv.RowFilter;
				oldSort = dv.Sort;
				oldCaseSensitive = dv.Table.CaseSensitive;
            }

			FillRows(grid, grid.Rows, datasource);
			if (dv != null)
			{
				dv.RowFilter = oldRowFilter;
				dv.Sort = oldSort;

				try
				{
					dv.Table.CaseSensitive = oldCaseSensitive;
				}
				catch (ArgumentException)
				{}
			}

			// PerformGroupRows runs when all rows are loaded. In an XmlHttp request that has a
			// sort order and no group-by column as the first sorted column of any band, only the
			// page count is calculated.
			if ( layout.LoadOnDemand!=LoadOnDemand.Automatic)
			{
				bool isGroupByColumnSortedColumn = false;
				
				// Check if there are sortedcolumns that are actually grouped on.
				foreach ( UltraGridBand b in grid.Bands)
				{
					if ( b.SortedColumns.Count > 0)
					{
						isGroupByColumnSortedColumn |= b.SortedColumns[0].IsGroupByColumn;
					}
				}

				if(!grid.IsXmlHttpRequest || UltraWebGrid.IsNullOrEmpty(grid.SortOrder) || isGroupByColumnSortedColumn)
					// ok, everything is loaded, and we can calculate paging and row group-bys
					grid.PerformGroupRows();
				else
					// OK, this is a sorted tree and can't pre-calc page count, but we do still have to CalculatePageCount
					grid.CalculatePageCount();
			}
			else
			{
				// Calculating paging info. Since this is loading on demand, we need to get some basic information
				grid.CalculatePageCount();		
			}


			// After trimming, the cell item indexes of templated columns are renumbered so the
			// remaining rows point at consecutive items.
			bool rowsWereRemoved = this.RemoveUnusedRows(datasource);			
			if (rowsWereRemoved)
			{
				if (layout.Rows != null && layout.Rows.Count > 0)
					StraightenRowsColumnTemplates(layout.Rows);
			}

			layout.ResumeCalcManagerNotifications();

			// The bound source ID recorded here lets the next FillColumns notice a changed source
			// and rebuild bound columns.
			if (grid.DesignDataSourceID.Length > 0)
				grid.BoundDataSourceID=grid.DesignDataSourceID;
			else
				grid.BoundDataSourceID=grid.DataSourceID;
		}

		/// <summary>
		/// For each band, builds the row edit template item and, per templated column, the header
		/// and footer items. Each item is added to the grid's controls before it is data-bound.
		/// Cell items are cleared except under Automatic or Xml load on demand, where the existing
		/// items are kept.
		/// </summary>
		private void InstantiateTemplates()
		{
			for (int i = 0; i < this.grid.Bands.Count; i++)
			{
				UltraGridBand band=grid.Bands[i];
				if (band.RowEditTemplate != null)
				{
					band.RowEditItem = new RowEditItem(band);
					band.RowEditTemplate.InstantiateIn(band.RowEditItem);
					grid.Controls.Add(band.RowEditItem);
					band.RowEditItem.DataBind();
				}
				foreach (UltraGridColumn col in band.Columns)
				{
					if (col is TemplatedColumn)
					{
						TemplatedColumn tcol=(TemplatedColumn)col;
						if ( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic && grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml)
							// create new empty items for each templated column in each band:
							// loaded in get current rows
							tcol.CellItems.Clear();

						if (tcol.HeaderTemplate!=null)
						{
							tcol.HeaderItem=new HeaderItem(tcol);
							tcol.HeaderTemplate.InstantiateIn(tcol.HeaderItem);
							grid.Controls.Add(tcol.HeaderItem);
							tcol.HeaderItem.DataBind();
						}

						if (tcol.FooterTemplate!=null)
						{
							tcol.FooterItem=new FooterItem(tcol);
							tcol.FooterTemplate.InstantiateIn(tcol.FooterItem);
							grid.Controls.Add(tcol.FooterItem);
							tcol.FooterItem.DataBind();
						}
					}
				}

			}
		}

		/// <summary>
		/// Removes templated cell items for rows start to end-1, walking backward, along with those
		/// of their descendants. Every removal takes the item at itemIndex, the CollectionIndex of
		/// rows[start] (0 when start is past the end), so later items slide into that slot and a
		/// consecutive block is removed. Child collections work out their own itemIndex from their
		/// first row.
		/// </summary>
		internal void RemoveRowsColumnTemplates(RowsCollection rows, int start, int end)
		{
			// Index for the most top-level items
			int itemIndex = 0;	
			if(start<rows.Count)
				itemIndex = rows[start].CollectionIndex;

			for ( int i = end - 1; i >= start; i-- )
			{
				for (int j=0;j<rows.Band.Columns.Count;j++)
				{
					if (rows.Band.Columns[j] is TemplatedColumn && ((TemplatedColumn)rows.Band.Columns[j]).CellTemplate != null)
					{
						TemplatedColumn tcol=(TemplatedColumn)rows.Band.Columns[j];
						if (itemIndex < tcol.CellItems.Count)
						{
							grid.Controls.Remove((CellItem)tcol.CellItems[itemIndex]);
							tcol.CellItems.RemoveAt(itemIndex);
						}
					}
				}

				if (rows[i].HasChildRows)
					this.RemoveRowsColumnTemplates(rows[i].Rows, 0, rows[i].Rows.Count);
			}
		}

		/// <summary>
		/// Renumbers CellItemIndex in templated columns so each row points at consecutive items
		/// from the first row's CollectionIndex; e.g. when that index is 20, the rows get 20, 21,
		/// 22 and so on. Child collections restart from their own first row. rows[0] is read, so at
		/// least one row is required.
		/// </summary>
		internal void StraightenRowsColumnTemplates( RowsCollection rows )
		{
			int itemIndex = rows[0].CollectionIndex;

			for (int i = 0; i < rows.Count; i++)
			{
				for (int j = 0; j < rows.Band.Columns.Count; j++)
				{
					if ( rows.Band.Columns[j] is TemplatedColumn && ((TemplatedColumn)rows.Band.Columns[j]).CellTemplate != null)
					{
						rows[i].Cells[j].CellItemIndex = itemIndex;
					}
				}

				if ( rows[i].HasChildRows )
					this.StraightenRowsColumnTemplates(rows[i].Rows);

				itemIndex += 1;
			}
		}

		
		/// <summary>
		/// Names the band after the table: its TableName when set, else 'DefaultView' when a data
		/// source ID is in use, else its column names run together; e.g. columns Id and Name give
		/// 'IdName'.
		/// </summary>
		private string GenerateBaseTableName( DataTable dt )
		{
			if ( dt.TableName != null && dt.TableName.Length > 0 )
				return dt.TableName;

			if ( ! String.IsNullOrEmpty( this.grid.DataSourceID ) || ! String.IsNullOrEmpty( this.grid.DesignDataSourceID ) )
				if ( dt.TableName == this.defaultView || dt.TableName == String.Empty )	// otherwise it will be "" - this occurs when using XmlDataSources
					return this.defaultView;

			//in lack of a better option, the concatenated column names
			//of the bound table will be used
			StringBuilder sb = new StringBuilder();
			foreach ( DataColumn dc in dt.Columns )
				sb.Append( dc.ColumnName );

			return sb.ToString();
		}


		/// <summary>
		/// True with no grid, or when the grid has exactly three columns captioned 'Databound Col0'
		/// to 'Databound Col2'. FillColumns then rebuilds a DataView's columns even if the table
		/// name is unchanged.
		/// </summary>
		private bool IsBoundToDummyData()
		{

			if (this.grid == null) return true;
			if (this.grid.Columns.Count == 3 &&  this.grid.Columns[0].Header.Caption == "Databound Col0" && this.grid.Columns[1].Header.Caption == "Databound Col1" && this.grid.Columns[2].Header.Caption == "Databound Col2") return true;
			return false;
		}
		
		/// <summary>
		/// Joins the names of schema fields flagged as primary key with commas, skipping null
		/// entries; e.g. keys OrderId and LineNo give 'OrderId,LineNo', and no key fields give an
		/// empty string.
		/// </summary>
		private string GenerateDataKeyThroughReflection(IDataSourceFieldSchema[] schema)
		{
			StringBuilder dataKey = new StringBuilder();
			
			//Build the data key
			for ( int index = 0; index < schema.Length; index++ )
			{
				if ( schema[index] != null && schema[index].PrimaryKey )
				{
					if ( dataKey.Length > 0 )
						dataKey.Append( "," );

					dataKey.Append( schema[index].Name );
				}
			}

			return dataKey.ToString();
		}

		/// <summary>
		/// True for types that implement non-generic IList, or generic types whose definition
		/// passes the check against IList&lt;&gt;. The fillers treat properties of such types as
		/// child lists, not cell values. Null gives false.
		/// </summary>
		private bool IsAssignableFromIList(Type type)
		{
			if (type != null)
			{
				if (typeof(IList).IsAssignableFrom(type) ||
						(type.IsGenericType && typeof(System.Collections.Generic.IList<>).IsAssignableFrom(type.GetGenericTypeDefinition())))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Called when the column collection is to be filled for the given band
		/// </summary>
		/// <param name="currentBand"></param>
		internal bool FillColumns(UltraWebGrid grid, UltraGridBand currentBand, IEnumerable datasource)
		{
			// The band needs its layout before any column work.
			currentBand.Layout=grid.DisplayLayout;

			// If the columns collection is already filled for the given band
			// then there is no need to re-create the columns collection...
			// This will help us with the Designer support where the DataSource is set 
			// several times this event is fired for every change..

			if ( datasource is DataView )
			{
				// For a DataView the band's bound columns are dropped, and its key, base table
				// name and add-button caption are reset, in any of these cases: the table name
				// differs case-insensitively (DefaultView counting as empty), the bound source ID
				// changed, or IsBoundToDummyData holds. Unbound columns always survive.
				DataView sdv = (DataView) datasource;
				string bandBaseTableName = currentBand.BaseTableName;
				string baseTableName = GenerateBaseTableName( sdv.Table );

				// Turn "DefaultView" table names into empty strings for comparison
				if ( bandBaseTableName == defaultView) 
					bandBaseTableName = string.Empty;
				if ( baseTableName == defaultView) 
					baseTableName = string.Empty;

				// If the underlying data table has changed then we need to throw
				// away and rebuild the column collection for the given band...
				if ( ( 0 != String.Compare( bandBaseTableName, baseTableName, true, System.Globalization.CultureInfo.InvariantCulture ) ) ||
					(this.grid.DesignDataSourceID.Length > 0 && this.grid.BoundDataSourceID!=this.grid.DesignDataSourceID) ||
					(this.grid.DesignDataSourceID.Length == 0 && this.grid.BoundDataSourceID!=this.grid.DataSourceID) || (this.IsBoundToDummyData()) )
				{
					currentBand.Key=baseTableName;
					currentBand.BaseTableName=baseTableName;
					currentBand.AddButtonCaption=baseTableName;
					currentBand.NextLevelPropDescriptor = null;				

					// Grab all the unbound columns in the collection...
					for ( int index = 0 ; index < currentBand.Columns.Count; index++ )
					{
						// The index is decremented after the read, so the loop looks at the same
						// position again, since removal shifts the next column into it. Removed
						// columns also leave SortedColumns.
						if ( currentBand.Columns[index].IsBound )
						{
							UltraGridColumn tempColumn = currentBand.Columns[index--];
							currentBand.Columns.Remove( tempColumn );
							currentBand.SortedColumns.Remove(tempColumn);
						}
					}

					//
					// Build the data key from the primary key columns of the table, or
					// from the columns marked as primary key in the data source schema.
					//
					if ( sdv.Table.PrimaryKey != null && sdv.Table.PrimaryKey.Length > 0 )
					{
						// DataKeyField becomes the comma-joined names of the table's key columns,
						// e.g. 'CustomerId,OrderId'. Without a table key, band 0 falls back to the
						// key fields of the data source schema.
						currentBand.DataKeyField = string.Empty;
						foreach( DataColumn dc in sdv.Table.PrimaryKey )
						{
							if ( currentBand.DataKeyField.Length > 0 )
								currentBand.DataKeyField += ",";

							currentBand.DataKeyField += dc.ColumnName;
						}
					}
					else if (currentBand.Index == 0 && this.grid.DataSourceSchema != null && this.grid.DataSourceSchema.Length > 0)
					{
						currentBand.DataKeyField = GenerateDataKeyThroughReflection( this.grid.DataSourceSchema );
					}
				}
			}
			else if ( datasource is IDataReader || 
				(this.grid.DesignDataSourceID.Length > 0 && this.grid.BoundDataSourceID!=this.grid.DesignDataSourceID) ||
				(this.grid.DesignDataSourceID.Length == 0 && this.grid.BoundDataSourceID!=this.grid.DataSourceID) 
				)
			{
				// Grab all the unbound columns in the collection...
				for ( int index = 0 ; index < currentBand.Columns.Count; index++ )
				{
					// Data readers, or a changed bound source ID, drop bound columns the same way
					// but leave the band's names alone. In every other case a band without a key
					// got 'Band ' plus its index just above.
					if ( currentBand.Columns[index].IsBound )
					{
						UltraGridColumn tempColumn = currentBand.Columns[index--];
						currentBand.Columns.Remove( tempColumn );
						currentBand.SortedColumns.Remove(tempColumn);
					}
				}
			}
			else if ( currentBand.Key == null || currentBand.Key.Length == 0 )
				currentBand.Key = "Band " + currentBand.Index;

			bool columnsAreEmpty = true;
			// Check if there are any unbound columns in the column collection 
			// if there are unbound columns then there is no need to create the
			// columns again...
			for ( int index = 0; index < currentBand.Columns.Count && columnsAreEmpty != false; index++ )
			{
				if ( currentBand.Columns[index].IsBound )
					columnsAreEmpty = false;
			}

			// For a data reader only the schema table is read, so no records are consumed.
			// Existing columns whose key matches a ColumnName take its DataType. When
			// auto-generating, one bound column is added per schema row, with Boolean columns
			// shown as check boxes. InitializeBand is skipped only on a postback with view state
			// and a DataSourceID.
			if ( datasource is IDataReader )
			{
				if ( grid.Page == null || 
					!grid.Page.IsPostBack ||
					String.IsNullOrEmpty(grid.DataSourceID) || 
					!grid.EnableViewState ||
					!grid.Page.EnableViewState)
					grid.OnInitializeBand(currentBand);

				// Get the datareader definition...
				IDataReader reader   = (IDataReader) datasource;
				DataTable dt = reader.GetSchemaTable();

				// Fill data of our custom columns into our own type of columns
				foreach ( DataRow dr in dt.Rows )
				{
					for ( int i = 0; i < currentBand.Columns.Count; i++ )
					{
						if ( currentBand.Columns[i].Key == (string) dr[ "ColumnName"] )
						{
							currentBand.Columns[i].internalDataType =  (Type) dr[ "DataType" ];
						}
					}

					if (grid.DisplayLayout.AutoGenerateColumns)
					{
						if ( columnsAreEmpty )
						{
							// Create a column an initialize the caption/text, BaseColumnName
							UltraGridColumn gridColumn = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);

							gridColumn.internalDataType=(Type) dr["DataType"];

							if(gridColumn.DataType.ToString().Equals("System.Boolean"))
								gridColumn.Type=ColumnType.CheckBox;

							gridColumn.BaseColumnName=(string) dr[ "ColumnName"];
							gridColumn.HeaderText=(string) dr[ "ColumnName"];
							gridColumn.Key=gridColumn.BaseColumnName;
							gridColumn.IsBound=true;
							// Add it to the collection...
							currentBand.Columns.Add( gridColumn );
						}
					}
				}
			}
			else
			{

				// Other sources are probed by their first item. An empty DataView or DataTable
				// still yields columns from its table schema; any other empty source returns
				// false.
				IEnumerator enumerator = datasource.GetEnumerator();
				// Reset() must be called before calling MoveNext()
				try { enumerator.Reset(); }
				catch (Exception){}

				if ( !enumerator.MoveNext() )
				{
					DataTable dt = null;
					if ( datasource is DataView )
					{
						dt =  ((DataView)datasource).Table;
					}
					else if ( datasource is DataTable )
						dt = (DataTable) datasource;

					else return false;

					if ( grid.Page == null || 
						!grid.Page.IsPostBack ||
						String.IsNullOrEmpty(grid.DataSourceID) || 
						!grid.EnableViewState ||
						!grid.Page.EnableViewState)
						grid.OnInitializeBand(currentBand);

					foreach ( DataColumn dc in dt.Columns )
					{
						// Checking the column type (is assigable from IList)
						if ( !( this.IsAssignableFromIList(dc.DataType) ) )
						{
							for ( int i = 0; i < currentBand.Columns.Count; i++ )
							{
								if ( currentBand.Columns[i].Key == dc.ColumnName )
								{
									currentBand.Columns[i].internalDataType =  dc.DataType;
									currentBand.Columns[i].propertyDescriptor = null;
								}
							}

							if (grid.DisplayLayout.AutoGenerateColumns)
							{
								if ( columnsAreEmpty )
								{
									// Create a column an initialize the caption/text, BaseColumnName
									UltraGridColumn gridColumn=CreateColumn(dc);
									currentBand.Columns.Add(gridColumn);
								}
							}
						}
					}

					// If the dataTable has a DataSet, look for a relation where this table is the parent table
					if ( dt.DataSet != null )
					{
						// Finds the first relation that has this table as parent and is not
						// self-referencing, and that ChildBandColumn allows (empty or naming the
						// relation, and not the no-child marker). On a match dt becomes the child
						// table and the loop breaks, so i < Relations.Count afterward means a
						// relation was found.
						int i = 0;
						for ( i = 0; i < dt.DataSet.Relations.Count; i++ )
						{
							DataRelation dr = dt.DataSet.Relations[i];
							
							//	If this table is the parent and is not circular, (childTable == this table is circular)
							if ( dr.ParentTable == dt && dr.ParentTable != dr.ChildTable )
							{
								//	And the child band column is either not set or is this child table, create the child band.

								if ( ( currentBand.ChildBandColumn.Length == 0 || currentBand.ChildBandColumn == dr.RelationName ) )
								{
									if ( currentBand.ChildBandColumn != noChildBand )
									{
										dt = dr.ChildTable;
										break;
									}

								}
							}
						}

						// If we found a relation, fill the cell collection with the columns from the child table
						if ( i < dt.DataSet.Relations.Count )
						{
							// A null entry at the next index is treated as a missing band and one
							// is added. The child table's DefaultView then fills it, which
							// recurses down the relation chain.
							if ( grid.Bands[currentBand.Index + 1] == null)
							{
								UltraGridBand band = new UltraGridBand(grid.DisplayLayout.IsTrackingViewState);
								band.Layout = this.grid.DisplayLayout;
								grid.DisplayLayout.Bands.Add(band);
							}
							FillColumns(grid,grid.Bands[currentBand.Index + 1], dt.DefaultView);
						}
						else if ( columnsAreEmpty && this.grid.DisplayLayout.AutoGenerateColumns)
						{
							// If we had previously created child bands due to discovery of an IList 
							// member (possibly array) on the data item, we need to remove those 
							// child bands from the collection
							while (grid.Bands[currentBand.Index + 1]!=null)
							{
								// Without a relation, freshly generated columns mean any deeper
								// bands left from an earlier bind are removed one at a time.
								grid.Bands.Remove(grid.Bands[currentBand.Index + 1]);
							}
						}
					}
				}
				else
				{
					Object item = enumerator.Current;

					bool isArray = false;

					// Get propertyDescriptors
					PropertyDescriptorCollection propertyDescriptors = this.GetPropertyDescriptors(datasource, item);

					// Arrays of strings or of property-less items at band 0 bind as a single
					// column whose cells hold the item itself. Any other item without properties
					// returns false.
					if ( ( propertyDescriptors.Count == 0 || item is String) && ( datasource is Array ) && currentBand.Index == 0 )
					{
						isArray = true;
					}

					if ( propertyDescriptors.Count == 0 && !isArray )
						return false;

					// Same InitializeBand rule as for data readers.
					if (grid.Page == null || 
						!grid.Page.IsPostBack ||
						String.IsNullOrEmpty(grid.DataSourceID) || 
						!grid.EnableViewState ||
						!grid.Page.EnableViewState)
						grid.OnInitializeBand(currentBand);

					// Fill data of our custom columns into our own type of columns
					int loopCount = propertyDescriptors.Count;

					// If we are dealing with an Array, we should loop just once...

					if ( isArray )
						loopCount = 1;

					bool childBandWasCreated = false;
					DataTable matchingDataTable = null;

					// Set only for DataViews and DataTables, so new columns can take their header
					// from the matching DataColumn's Caption.
					if ( datasource is DataView )
						matchingDataTable = ((DataView)datasource).Table;
					else if ( datasource is DataTable )
						matchingDataTable = (DataTable) datasource;
					else
						matchingDataTable = null;

					// A child descriptor kept from an earlier bind is tried on the first item; if
					// reading or casting it throws, it is dropped so a child property is searched
					// for again.
					if (currentBand.NextLevelPropDescriptor != null)
					{
						// With the new feature, we need to assume that the next level property may have changed
						// Verify to make sure that it is still a valid property by making the following call to GetValue
						try
						{
							IEnumerable nextLevelEnumerable = (IEnumerable)currentBand.NextLevelPropDescriptor.GetValue(item);
						}
						catch (Exception)
						{
							currentBand.NextLevelPropDescriptor = null;
						}
					}

					for ( int j = 0; j < loopCount; j++ )
					{
						if ( !isArray && this.IsAssignableFromIList(propertyDescriptors[j].PropertyType) && grid.DisplayLayout.ViewType != ViewType.Flat )
						{
							if ( ( currentBand.ChildBandColumn.Length == 0 || currentBand.ChildBandColumn == propertyDescriptors[j].Name ) )
							{
								if ( currentBand.ChildBandColumn != noChildBand)
								{
									// We found a child band - create a new band - if there is already a nested band then skip
									//
									if ( this.grid.DisplayLayout.AutoGenerateColumns ||
										this.grid.Bands[currentBand.Index + 1] != null )
									{
										if ( childBandWasCreated )
											continue;

										childBandWasCreated = true;

										// Walks forward through the source until some item's
										// property yields a usable list. Null values and empty
										// arrays move on to the next item. Arrays whose first
										// element is a string or has no properties end the search,
										// and so does DBNull. A candidate is tried by filling the
										// next band recursively; a false return drops the
										// descriptor and moves on to the next item.
										bool rowExhausted = false;

										// Keep trying items of the datasource until one yields a 
										// collection from which a child band can be created.
										while (currentBand.NextLevelPropDescriptor == null && !rowExhausted)
										{
											// If the property value is null, keep moving thru the datasource 
											// until we find a non-null collection. We need this for XPath
											while (!rowExhausted &&  propertyDescriptors[j].GetValue(enumerator.Current) == null)
											{
												rowExhausted = !enumerator.MoveNext();
											}

											if ( rowExhausted )
												break;

											object possibleArray = propertyDescriptors[j].GetValue( enumerator.Current );

											System.Array arr = possibleArray as System.Array;

											if (arr != null)
											{
												// This could still be an array type of some other type that has a List, but is not a databound entity
												if (arr.Length == 0)
												{
													// Since we just found an empty (non-databound) array, we should skip this one and move on to the next.
													rowExhausted = !enumerator.MoveNext();
													continue;
												}

												PropertyDescriptorCollection possiblePDC = this.GetPropertyDescriptors(datasource, arr.GetValue(0));

												if (possiblePDC != null && possiblePDC.Count == 0 || (arr.GetValue(0) is string))
													break;

											}


											if ( possibleArray is System.DBNull )
												break;

											if ( grid.Bands[currentBand.Index + 1] == null)
											{
												UltraGridBand band = new UltraGridBand(grid.DisplayLayout.IsTrackingViewState);
												band.Layout = this.grid.DisplayLayout;
												grid.DisplayLayout.Bands.Add(band);
											}


											//Store the NextLevelPropertyDescriptor on the current band
											currentBand.NextLevelPropDescriptor=propertyDescriptors[j];
											// The descriptor is pushed onto listAccessors before
											// the recursive call, so an ITypedList source is asked
											// for the child item's properties at the right depth.
											this.listAccessors.Add(propertyDescriptors[j]);
											

											if (!this.FillColumns(grid, grid.Bands[currentBand.Index + 1], ( IEnumerable ) possibleArray ))
											{
												currentBand.NextLevelPropDescriptor=null;
												rowExhausted = !enumerator.MoveNext();
											}
										} // end while

										// On success the loop goes to the next property. On
										// failure the flag is cleared so another list property may
										// be tried, and a source that ran out is rewound to its
										// first item when its enumerator can reset.
										if ( currentBand.NextLevelPropDescriptor != null )
											continue;

										// No child band could be created from this property
										childBandWasCreated = false;

										if ( rowExhausted )
										{
											try { enumerator.Reset(); }
											catch (Exception) { }

											enumerator.MoveNext();
										}

										continue;
									} // end if AutoGenerateColumns ...

								}
							}
						}

						// Properties that are not list-typed and are serializable become cells, as
						// does the lone array column. Existing columns whose BaseColumnName
						// matches the property name, ignoring case, take its descriptor and type.
						if (isArray || this.IsAssignableFromIList(propertyDescriptors[j].PropertyType) == false && propertyDescriptors[j].PropertyType.IsSerializable )
						{
							// If the underlying data table structure has changed then we need to 
							// throw away and rebuild the column list...
							if (!isArray)
							{
								for ( int i = 0; i < currentBand.Columns.Count; i++ )
								{
									if ( String.Compare( currentBand.Columns[i].BaseColumnName, propertyDescriptors[j].Name, true, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
									{
										currentBand.Columns[i].propertyDescriptor = propertyDescriptors[j];
										currentBand.Columns[i].internalDataType =  propertyDescriptors[j].PropertyType;
									}
								}
							}

							// A new column gets its header from the matching DataColumn's Caption
							// when the source is a DataView or DataTable, otherwise from the
							// descriptor's DisplayName. Its key equals BaseColumnName. For the
							// array case no descriptor, base name or header is set.
							if (grid.DisplayLayout.AutoGenerateColumns)
							{
								if ( columnsAreEmpty )
								{
									// Create a column an initialize the caption/text, BaseColumnName
									UltraGridColumn gridColumn = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);
									if(!isArray)
									{
										gridColumn.propertyDescriptor = propertyDescriptors[j];
										gridColumn.internalDataType =  gridColumn.propertyDescriptor.PropertyType;
									}
									if(gridColumn.DataType.ToString().Equals("System.Boolean"))
										gridColumn.Type=ColumnType.CheckBox;

									if(!isArray)
										gridColumn.BaseColumnName = gridColumn.propertyDescriptor.Name;
									if ( matchingDataTable != null )
									{
										int tabindex=0;
										for (tabindex=0; tabindex<matchingDataTable.Columns.Count; tabindex++ )
										{
											if (String.Compare( gridColumn.BaseColumnName, matchingDataTable.Columns[tabindex].ColumnName, true, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
											{
												gridColumn.HeaderText=matchingDataTable.Columns[tabindex].Caption;
												break;
											}
										}
										if(tabindex==matchingDataTable.Columns.Count)
											gridColumn.HeaderText = gridColumn.propertyDescriptor.DisplayName;											
									}
									else if(!isArray)
										gridColumn.HeaderText = gridColumn.propertyDescriptor.DisplayName;

									gridColumn.Key = gridColumn.BaseColumnName;
									gridColumn.IsBound=true;
									// Add it to the collection...
									currentBand.Columns.Add( gridColumn );
								}
							}
						}
					}

					// With no child band found and freshly generated columns, bands below this one
					// are removed, which happens when a source changes from a hierarchy to a flat
					// list.
					if ( !childBandWasCreated )
					{
						// When switching from a hierachy to a flat view, remove all child bands
						if ( columnsAreEmpty && this.grid.DisplayLayout.AutoGenerateColumns )
						{
							while (grid.Bands[currentBand.Index+1] != null)
							{
								grid.Bands.Remove(grid.Bands[currentBand.Index+1]);
							}
						}
					}
				}
			}

			// Prune filters whose columns are no longer in the band
			if (currentBand.Index == 0)
			{
				// At band 0, band-wide and root-collection filters whose column is no longer in
				// the band are removed, walking backward so RemoveAt keeps the remaining indexes
				// valid.
				if (currentBand.HasColumnFilters)
				{
					ColumnFiltersCollection filters = currentBand.ColumnFilters;
					for (int i = filters.Count - 1; i >= 0; i--)
					{
						if (!currentBand.Columns.Contains(filters[i].Column)) filters.RemoveAt(i);
					}
				}

				if (currentBand.Layout.Rows.HasColumnFilters)
				{
					ColumnFiltersCollection filters = currentBand.Layout.Rows.ColumnFilters;
					for (int i = filters.Count - 1; i >= 0; i--)
					{
						if (!currentBand.Columns.Contains(filters[i].Column)) filters.RemoveAt(i);
					}
				}
			}

			return true;
		}

		/// <summary>
		/// Builds a bound column from a table column: its type, a check box for Boolean, base name
		/// and key from ColumnName, and header from Caption. View-state tracking follows
		/// currentBand's column collection, so currentBand must be set.
		/// </summary>
		private UltraGridColumn CreateColumn(DataColumn dataColumn)
		{
			// Create a column an initialize the caption/text, BaseColumnName
			UltraGridColumn gridColumn = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);
			gridColumn.internalDataType =  dataColumn.DataType;

			if(dataColumn.DataType.FullName.Equals("System.Boolean"))
				gridColumn.Type=ColumnType.CheckBox;

			gridColumn.BaseColumnName=dataColumn.ColumnName;
			gridColumn.HeaderText = dataColumn.Caption;
			gridColumn.Key=gridColumn.BaseColumnName;
			gridColumn.IsBound=true;
			return gridColumn;
		}

		/// <summary>
		/// Like the DataColumn overload, but the name, type and DisplayName come from the
		/// descriptor, which is kept on the column for reading cell values.
		/// </summary>
		private UltraGridColumn CreateColumn(PropertyDescriptor propertyDescriptor)
		{
			// Create a column an initialize the caption/text, BaseColumnName
			UltraGridColumn gridColumn = new UltraGridColumn(currentBand.Columns.IsTrackingViewState);
			gridColumn.propertyDescriptor = propertyDescriptor;
			gridColumn.internalDataType =  propertyDescriptor.PropertyType;

			if(gridColumn.DataType.ToString().Equals("System.Boolean"))
				gridColumn.Type=ColumnType.CheckBox;

			gridColumn.BaseColumnName = gridColumn.propertyDescriptor.Name;
			
			gridColumn.HeaderText = gridColumn.propertyDescriptor.DisplayName;
			
			gridColumn.Key = gridColumn.BaseColumnName;
			gridColumn.IsBound=true;
			return gridColumn;
		}


		#region Row Level Filtering Helpers
		/// <summary>
		/// Builds a LIKE or NOT LIKE clause. It returns an empty string when the value is empty,
		/// contains the single-character marker, or uses the multi-character marker anywhere but
		/// once at the end. A value with no marker gets one appended; e.g. if the marker is '*',
		/// 'abc' gives [Key] LIKE 'abc*', while 'a*c' and 'a**' give nothing.
		/// </summary>
		private string FilterLikeBuilder(FilterComparisionOperator op, string val, UltraGridColumn col)
		{
			if (val == null || val.Length == 0 || val.IndexOf(col.Band.Grid.DisplayLayout.FilterOptionsDefault.LikeSingleCharacterReplace) != -1) return "";
			// if wildcards - check for valid usage
			string[] sChars = val.Split(col.Band.Grid.DisplayLayout.FilterOptionsDefault.LikeMultiCharacterReplace);
			if (sChars.Length > 2) return "";
			if (sChars.Length == 1)
				val = val + col.Band.Grid.DisplayLayout.FilterOptionsDefault.LikeMultiCharacterReplace;
			else if (sChars[sChars.Length - 1].Length != 0) return "";
			return "[" + col.Key + "] " + (op == FilterComparisionOperator.NotLike ? "NOT LIKE" : "LIKE") + " '" + val + "'";
		}

		/// <summary>
		/// Adds % around the value for starts-with, ends-with or contains, and uses NOT LIKE for
		/// the negated forms; e.g. Contains on 'ab' gives [Key] LIKE '%ab%'. An empty value yields
		/// an empty string, so no clause is appended.
		/// </summary>
		private string FilterStringBasedFunctions(FilterComparisionOperator op, string val, UltraGridColumn col)
		{
			if (val == null || val.Length == 0) return "";
			bool bNot = false;
			switch (op)
			{
				case FilterComparisionOperator.StartsWith:
				case FilterComparisionOperator.DoesNotStartWith:
					val += "%";
					bNot = op == FilterComparisionOperator.DoesNotStartWith;
					break;
				case FilterComparisionOperator.EndsWith:
				case FilterComparisionOperator.DoesNotEndWith:
					val = "%" + val;
					bNot = op == FilterComparisionOperator.DoesNotEndWith;
					break;
				case FilterComparisionOperator.Contains:
				case FilterComparisionOperator.DoesNotContain:
					val = "%" + val + "%";
					bNot = op == FilterComparisionOperator.DoesNotContain;
					break;
			}
			return "[" + col.Key + "] " + (bNot ? "NOT LIKE" : "LIKE") + " '" + val + "'";
		}

		/// <summary>
		/// Appends one column condition to a DataView RowFilter, wrapped as ' AND (...)' when a
		/// filter already exists. The compare value is formatted by the column's DataType name.
		/// Strings and chars are single-quoted with quotes doubled, and dates are wrapped in #
		/// using the invariant culture. Numbers use the invariant culture and other types use
		/// ToString.
		/// </summary>
		private string AppendColumnToRowFilter(String rowFilter, UltraGridColumn column, FilterCondition filterCondition)
		{
			bool hasRowFilter = !UltraWebGrid.IsNullOrEmpty( rowFilter);
			string columnRowFilter = String.Empty;

			if ( hasRowFilter )
				columnRowFilter += " AND (";

			string compareValue = string.Empty;

			switch ( column.DataType)
			{
				case "System.String":

					if ( filterCondition.CompareValue != null )
					{
						compareValue = "'" + SQLEncode((string)filterCondition.CompareValue) + "'";
					}
					else
						compareValue = "''";

					break;

				case "System.Char":

					if ( filterCondition.CompareValue != null )
					{
						string cv = ((char)filterCondition.CompareValue).ToString();
						cv=cv.Replace("'","''");
						compareValue = "'" + cv + "'";
					}
					else
						compareValue = "''";

					break;


				case "System.DateTime":

					compareValue = "#" + ((DateTime)filterCondition.CompareValue).ToString(System.Globalization.CultureInfo.InvariantCulture) + "#";

					break;

				case "System.Guid":

					compareValue = "'" + filterCondition.CompareValue.ToString() + "'";

					break;
	
				case "System.Double":

					compareValue = ((double)filterCondition.CompareValue).ToString(System.Globalization.CultureInfo.InvariantCulture);

					break;

				case "System.Int16":
					
					compareValue = ((short)filterCondition.CompareValue).ToString(System.Globalization.CultureInfo.InvariantCulture);

					break;

				case "System.Int32":
					
					compareValue = ((int)filterCondition.CompareValue).ToString(System.Globalization.CultureInfo.InvariantCulture);

					break;

				case "System.Int64":
					
					compareValue = ((long)filterCondition.CompareValue).ToString(System.Globalization.CultureInfo.InvariantCulture);

					break;

				case "System.Decimal":
	
					compareValue = ((decimal)filterCondition.CompareValue).ToString(System.Globalization.CultureInfo.InvariantCulture);

					break;

				default:
					compareValue = filterCondition.CompareValue.ToString();
					break;

			}

			switch ( filterCondition.ComparisonOperator )
			{
				case FilterComparisionOperator.NotEquals:
					columnRowFilter += string.Format( "[{0}] not = {1}", column.Key, compareValue );
					break;

				case FilterComparisionOperator.Empty:
					columnRowFilter += string.Format( "[{0}] IS NULL", column.Key );
					break;

				case FilterComparisionOperator.NotEmpty:
					columnRowFilter += string.Format( "[{0}] IS NOT NULL", column.Key );
					break;

				case FilterComparisionOperator.Like:
				case FilterComparisionOperator.NotLike:
					// LIKE uses the raw compare value with only brackets and quotes escaped, so
					// its wildcards still work. The quoted value built above bracketed % and * as
					// literals.
					columnRowFilter += FilterLikeBuilder( filterCondition.ComparisonOperator, SQLEncodeForLike(filterCondition.CompareValue as string), column);
					break;

				case FilterComparisionOperator.GreaterThanOrEqualTo:
					columnRowFilter += string.Format( "[{0}] >= {1}", column.Key, compareValue );
					break;

				case FilterComparisionOperator.LessThanOrEqualTo:
					columnRowFilter += string.Format( "[{0}] <= {1}", column.Key, compareValue );
					break;

				case FilterComparisionOperator.GreaterThan:
					columnRowFilter += string.Format( "[{0}] > {1}", column.Key, compareValue );
					break;

				case FilterComparisionOperator.LessThan:
					columnRowFilter += string.Format( "[{0}] < {1}", column.Key, compareValue );
					break;
				case FilterComparisionOperator.StartsWith:
				case FilterComparisionOperator.DoesNotStartWith:
				case FilterComparisionOperator.EndsWith:
				case FilterComparisionOperator.DoesNotEndWith:
				case FilterComparisionOperator.Contains:
				case FilterComparisionOperator.DoesNotContain:
					// The quotes around the value are stripped before % is added. Values of two
					// characters or fewer, such as the quoted empty string '' or a one-digit
					// number, become empty and add no clause.
					if (compareValue.Length > 2)
					compareValue = compareValue.Substring(1, compareValue.Length - 2);
					else compareValue = "";
					columnRowFilter += FilterStringBasedFunctions( filterCondition.ComparisonOperator, compareValue, column);
					break;

				default:
					// Plain equality on strings uses '=' only when the column's comparison type is
					// case-sensitive; otherwise it uses LIKE with the same quoted value.
					switch ( column.DataType )
					{
						case "System.String":
							if ( column.FilterComparisonTypeResolved == FilterComparisonType.CaseSensitive )
								columnRowFilter += string.Format( "[{0}] = {1}", column.Key, compareValue );
							else
								columnRowFilter += string.Format( "[{0}] LIKE {1}", column.Key, compareValue );
					
							break;

						default:

							columnRowFilter += string.Format( "[{0}] = {1}", column.Key, compareValue );
							break;
					}

					break; //case FilterComparisionOperator.Equals:
			} // switch ( filterCondition.ComparisonOperator )


			if ( hasRowFilter )
				columnRowFilter += ")";

			return rowFilter + columnRowFilter;
		}
		#endregion // Row Level Filtering Helpers

		/// <summary>
		/// Escapes a value for a quoted filter literal: '[' and ']' become '[[]' and '[]]', quotes
		/// are doubled, and % and * are bracketed so they match literally. Brackets go first so the
		/// brackets added around % and * are not escaped again; e.g. 50%[x] becomes 50[%][[]x[]].
		/// </summary>
		private string SQLEncode(string text)
		{
			if ( text.Contains( "[" ) || text.Contains( "]" ) )
			{
				string result = string.Empty;
				for ( int i = 0; i < text.Length; i++ )
				{
					if ( text[i] == '[' )
					{
						result += "[[]";
					}
					else if ( text[i] == ']' )
					{
						result += "[]]";
					}
					else
					{
						result += text[i];
					}
				}

				text = result;
			}

			text = text.Replace("'","''");
			//wildcards used as text in a filter value would otherwise be treated
			//as wildcards in a LIKE expression, e.g. 'this%value%'.
			//always replace a % with a [%] and a * with a [*]
			//so that % and * become literals
			text = text.Replace("%","[%]");
			text = text.Replace("*","[*]");

			return text;
		}

		/// <summary>
		/// Same as SQLEncode but leaves % and * untouched so they still act as wildcards; null is
		/// returned as null.
		/// </summary>
		private string SQLEncodeForLike(string text)
		{
			if ( text == null )
				return null;

			if ( text.Contains( "[" ) || text.Contains( "]" ) )
			{
				string result = string.Empty;
				for ( int i = 0; i < text.Length; i++ )
				{
					if ( text[i] == '[' )
					{
						result += "[[]";
					}
					else if ( text[i] == ']' )
					{
						result += "[]]";
					}
					else
					{
						result += text[i];
					}
				}

				text = result;
			}

			text = text.Replace("'","''");

			return text;
		}

		/// <summary>
		/// Prepares the view for FillRows by adding the band's SelectWhere and SelectSort. When
		/// required it builds a filter from the band's sqlWhere and column filters, raises table
		/// case sensitivity and applies the band sort. At band 0 it records the view's row count as
		/// the server total. The caller's view is changed in place.
		/// </summary>
		private void ProcessDataViewForFillRows(DataView dataView, RowsCollection rows)
		{
            // RowFilters and Sorting are optional features.
            //
			if ( this.currentBand.SelectWhere.Length > 0 )
			{
				// The existing filter is parenthesized so the AND applies to all of it; e.g. 'A=1
				// OR B=2' with 'C=3' gives '(A=1 OR B=2) AND (C=3)'.
				if ( dataView.RowFilter.Length > 0 )
					dataView.RowFilter = "(" + dataView.RowFilter + ") AND (" + this.currentBand.SelectWhere + ")";
				else
					dataView.RowFilter = this.currentBand.SelectWhere;

				// remember the case sensitivity of the select binding (used when server filtering)
				SetViewCaseSensitive(dataView, IsCaseSensitiveBind(this.currentBand, rows));
            }

			if ( this.currentBand.SelectSort.Length > 0 )
			{
                if (dataView.Sort.Length > 0)
                    dataView.Sort = dataView.Sort + "," + this.currentBand.SelectSort;
                else
                    dataView.Sort = this.currentBand.SelectSort;
			}

			// Server filtering is in effect when no filter-values request is running and the band
			// either filters on the server without grouping, or filters on the client under Xml
			// load-on-demand. allRowsFilter uses the band's filters and siblingFilter those of
			// this rows collection.
			bool filterMode = this.grid._filterColumnForDataAck == null && 
							((!currentBand.IsGrouped() && currentBand.AllowRowFilteringResolved == RowFiltering.OnServer) || 
							(grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && currentBand.AllowRowFilteringResolved == RowFiltering.OnClient));

			bool hasSQLWhere	= !UltraWebGrid.IsNullOrEmpty(currentBand.sqlWhere);
			bool allRowsFilter	= filterMode && currentBand.RowFilterModeResolved == Infragistics.WebUI.UltraWebGrid.RowFilterMode.AllRowsInBand && currentBand.HasColumnFilters;
			bool siblingFilter	= filterMode && currentBand.RowFilterModeResolved == Infragistics.WebUI.UltraWebGrid.RowFilterMode.SiblingRowsOnly && rows.HasColumnFilters;


			bool caseSensitiveComparison = false;
			// Each filter contributes only its first condition. The condition is skipped when the
			// collection holds an 'all' condition and, for band-wide filters, when it is Empty or
			// NotEmpty. The column must be bound or keyed by its base column name.
			if (hasSQLWhere || allRowsFilter || siblingFilter)
			{
				string DV_RowFilter = dataView.RowFilter;
				bool hasRowFilter = !UltraWebGrid.IsNullOrEmpty( DV_RowFilter );

				if (hasRowFilter)
					DV_RowFilter = "(" + DV_RowFilter + ")";

				if ( hasSQLWhere )
				{
					if ( hasRowFilter )
						DV_RowFilter += " AND (";
					DV_RowFilter += this.currentBand.sqlWhere;
					
					if ( hasRowFilter )
						DV_RowFilter += ")";
				}

				if ( allRowsFilter )
				{
					// Apply column filter to the table...
					int count = currentBand.ColumnFilters.Count;
					for ( int i = 0; i < count; i++ )
					{
						ColumnFilter filter = currentBand.ColumnFilters.GetItem( i );
						if (filter != null && filter.HasFilterConditions)
						{
							FilterConditionsCollection filterConditions = filter.FilterConditions;
							if (filterConditions.Count > 0)
							{
								// only the first condition is handled
								FilterCondition filterCondition = filterConditions[ 0 ];

								UltraGridColumn column = filter.Column;
								if (column.IsBound || (!UltraWebGrid.IsNullOrEmpty(column.BaseColumnName) && column.Key == column.BaseColumnName))
								{
									if (filterCondition.ComparisonOperator != FilterComparisionOperator.Empty && 
										filterCondition.ComparisonOperator != FilterComparisionOperator.NotEmpty &&
										!filterConditions.ContainsAllCondition )
									{
										DV_RowFilter = AppendColumnToRowFilter( DV_RowFilter, column, filterCondition);
										caseSensitiveComparison |= (column.FilterComparisonTypeResolved == FilterComparisonType.CaseSensitive && column.DataType.Equals("System.String"));
									}
								}
							}
						}
					}
				}

				if ( siblingFilter )
				{
					int count = rows.ColumnFilters.Count;
					for ( int i = 0; i < count; i++ )
					{
						ColumnFilter filter = rows.ColumnFilters[ i ];
						if (filter != null && filter.HasFilterConditions)
						{
							FilterConditionsCollection filterConditions = filter.FilterConditions;
							if (filterConditions.Count > 0)
							{
								if (!filterConditions.ContainsAllCondition )
								{
									// Only a single filter condition is supported for column filtering
									FilterCondition filterCondition = filterConditions[ 0 ];

									UltraGridColumn column = filter.Column;
									if (column.IsBound || (!UltraWebGrid.IsNullOrEmpty(column.BaseColumnName) && column.Key == column.BaseColumnName))
									{
										DV_RowFilter = AppendColumnToRowFilter( DV_RowFilter, column, filterCondition);
										caseSensitiveComparison |= (column.FilterComparisonTypeResolved == FilterComparisonType.CaseSensitive && column.DataType.Equals("System.String"));
									}
								}
							}
						}
					}
				}

				// Case sensitivity is only ever turned on, in three cases. With filtering only, a
				// case-sensitive string filter is needed. With sorting only, SortCaseSensitive
				// must be True. With both, a case-sensitive filter or a SortCaseSensitive other
				// than False is enough. An ArgumentException from the table is ignored.
				bool allowSorting		= currentBand.AllowSortingResolved != AllowSorting.No && ((currentBand.AllowSortingResolved == AllowSorting.OnClient && grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml) || currentBand.AllowSortingResolved == AllowSorting.Yes);
				
				if (filterMode && !allowSorting)
				{
					if (caseSensitiveComparison == true)
					{
						try { dataView.Table.CaseSensitive = true; }
						catch (ArgumentException) { }
					}
				}
				else if (allowSorting && !filterMode)
				{
					if (this.currentBand.SortCaseSensitiveResolved == DefaultableBoolean.True)
					{
						try { dataView.Table.CaseSensitive = true; }
						catch (ArgumentException) { }
					}
				}
				else if (filterMode)
				{
					if (filterMode && (caseSensitiveComparison == true || this.currentBand.SortCaseSensitiveResolved != DefaultableBoolean.False))
					{
						try { dataView.Table.CaseSensitive = true; }
						catch (ArgumentException) { }
					}
				}


				dataView.RowFilter = DV_RowFilter;

				if (this.currentBand.SelectWhere.Length == 0 && this.grid.XmlRequestType == XmlHTTPRequestType.LoadChildRows)
					this.currentBand.RowToExpand = 0;
			}

			// Apply sorting if there is something to sort based on...
			if (this.currentBand.sortOrder != null && this.currentBand.sortOrder.Length > 0)
			{
				// sortOrder is applied only when every comma-separated part names a table column,
				// optionally followed by ' DESC'; e.g. 'Name,Date DESC' needs columns Name and
				// Date. Otherwise the view's sort is left as it is.
				string[] sortArray = this.currentBand.sortOrder.Split(',');

				bool appliableToView = true;

				foreach ( string sortCol in sortArray )
				{
					if ( !dataView.Table.Columns.Contains( sortCol ) )
					{
						if ( sortCol.EndsWith(" DESC") )
						{
							string trimmedCol = sortCol.Substring(0, sortCol.Length - 5);

							if ( !dataView.Table.Columns.Contains( trimmedCol ) )
								appliableToView = false;
						}
						else
						{
							appliableToView = false;
						}
					}
				}


				// A different existing sort is merged with the band order by SanitizeSortOrder.
				// When there is no existing sort, or it equals the band order or differs only by '
				// DESC', the band order alone is used.
				if ( appliableToView )
				{
					// Set the sort-order
					if ( dataView.Sort != null && 
						dataView.Sort.Length > 0 &&
						this.currentBand.sortOrder != dataView.Sort &&
						this.currentBand.sortOrder != dataView.Sort + " DESC" &&
						this.currentBand.sortOrder + " DESC" != dataView.Sort
						)
					{
						dataView.Sort = this.SanitizeSortOrder( dataView.Sort, this.currentBand.sortOrder );
					}
					else
					{
						dataView.Sort = this.SanitizeSortOrder( String.Empty, this.currentBand.sortOrder );
					}
				}
			}
			else if (this.currentBand.SortedColumns.Count > 0)
			{
				// Without a sortOrder string, the sort is built from the bound SortedColumns; e.g.
				// Name ascending, then Date descending, gives 'Name,Date DESC'.
				StringBuilder builder = new StringBuilder();
				for ( int i = 0; i < this.currentBand.SortedColumns.Count; i++ )
				{
					if (this.currentBand.SortedColumns[i].IsBound)
					{
						if ( builder.Length > 0 )
							builder.Append( "," );

						builder.Append( this.currentBand.SortedColumns[i].BaseColumnName );
					
						if ( this.currentBand.SortedColumns[i].SortIndicator == SortIndicator.Descending )
							builder.Append( " DESC" );
					}
				}

				if ( builder.Length > 0 )
				{
					if ( dataView.Sort != null && dataView.Sort.Length > 0 )
						dataView.Sort = this.SanitizeSortOrder( dataView.Sort, builder.ToString() );
					else
						dataView.Sort = this.SanitizeSortOrder( String.Empty, builder.ToString() );

				}
			}

			if ( this.currentBand.Index == 0)
			{
				// The filtered view's Count becomes the total row count, unless a custom bind has
				// already set one.
				if ( this.grid.serverRowsLength == -1 || !this.grid.CustomBind )
				{
					this.grid.serverRowsLength = dataView.Count;
				}
			}
		}

		/// <summary>
		/// Merges two comma-separated sort lists. An appended entry equal to a current entry, or
		/// differing from it only by ' DESC', replaces that entry in place; any other entry is
		/// added at the end, and all entries are trimmed. E.g. 'A DESC,B' with 'A,C' gives 'A,B,C'.
		/// An empty current list adds neither text nor a comma.
		/// </summary>
		private string SanitizeSortOrder( string currentSortOrder, string appendingSortOrder)
		{
			ArrayList currentArray;

			if ( currentSortOrder.IndexOf(",") == -1 )
				currentArray = new ArrayList(new string[]{currentSortOrder});
			else
				currentArray = new ArrayList(currentSortOrder.Split(','));

			string[] appendingArray;

			if ( appendingSortOrder.IndexOf(",") == -1 )
				appendingArray = new string[]{appendingSortOrder};
			else
				appendingArray = appendingSortOrder.Split(',');

			for ( int i = 0; i < appendingArray.Length; i++ )
			{
				bool hasFound = false;

				for ( int j = 0; j < currentArray.Count; j++ )
				{
					if ( (string)currentArray[j] == appendingArray[i] )
					{
						hasFound = true;
						break;
					}
					else if ( (string)currentArray[j] == appendingArray[i] + " DESC" )
					{
						currentArray[j] = appendingArray[i];
						hasFound = true;
						break;
					}
					else if ( (string)currentArray[j] + " DESC" == appendingArray[i] )
					{
						currentArray[j] = appendingArray[i];
						hasFound = true;
						break;
					}
				}

				if ( !hasFound )
					currentArray.Add( appendingArray[i] );
			}

			StringBuilder builder = new StringBuilder();

			for ( int i = 0; i < currentArray.Count; i++ )
			{
				if ( builder.Length > 0 )
					builder.Append( "," );

				builder.Append( ( (string)currentArray[i] ).Trim() );
			}

			return builder.ToString();
		}

		/// <summary>
		/// Tells whether to force an case sensitive bind
		/// </summary>
		/// <param name="band"></param>
		/// <param name="rows"></param>
		/// <returns></returns>
		private bool IsCaseSensitiveBind(UltraGridBand band, RowsCollection rows)
		{
			bool serverSorting = band.SortServerSide;
			bool serverFiltering = band.FilterServerSide;
			bool caseSensitiveSorting = (band.SortCaseSensitiveResolved == DefaultableBoolean.True);


			// determine top-band filtering
			bool specificFiltering = false;
			if (serverFiltering)
			{
				foreach (ColumnFilter f in rows.ColumnFilters)
				{
					specificFiltering |= (f.Column.FilterComparisonTypeResolved == FilterComparisonType.CaseSensitive && f.Column.DataType.Equals("System.String"));
				}
			}

            if (serverFiltering && !serverSorting)
                return specificFiltering;

            if (serverSorting && !serverFiltering)
                return caseSensitiveSorting;

			if ( serverFiltering )
				if ( serverSorting )
					if ( !caseSensitiveSorting )
						return specificFiltering; // filter specific
					else
						return true;
			return false;
		}

		/// <summary>
		/// Only turns case sensitivity on, and only when it is off; an ArgumentException from the
		/// table is ignored.
		/// </summary>
		private void SetViewCaseSensitive(DataView dataView, bool caseSensitive)
		{
			if (caseSensitive && !dataView.Table.CaseSensitive)
			{
				try { dataView.Table.CaseSensitive = true; }
				catch (ArgumentException) { }
			}
		}

		/// <summary>
		/// Reads the reader to the end, one row per record with one cell per band column, and turns
		/// DBNull into null. Under Automatic load-on-demand, rows already held are kept and nothing
		/// is read. Unless a custom bind set the server row count, it is counted here. Design mode
		/// stops after sampleRowsCount rows.
		/// </summary>
		private void FillRows(IDataReader dataReader, RowsCollection rows, string[] dataKeyFields )
		{
			if ((this.grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic) &&rows.Count>0)
				return;

			bool countServerRows = false;
			if ( grid.serverRowsLength == -1 || !this.grid.CustomBind )
			{
				countServerRows = true;
				grid.serverRowsLength = 0;
			}

			DataTable schemaTable = dataReader.GetSchemaTable();

			while ( dataReader.Read() )
			{
				if ( countServerRows )
					grid.serverRowsLength += 1;
				
				UltraGridRow  row = new UltraGridRow(this.grid.DisplayLayout.IsTrackingViewState);

				// Initialize the data key array size using the passed in datakeyFields
				if ( dataKeyFields != null && dataKeyFields.Length > 1 )
					row.DataKey = new object[dataKeyFields.Length];

				for ( int i = 0; i < currentBand.Columns.Count; i++ )
				{
					UltraGridCell cell = new UltraGridCell();
					row.Cells.Add(cell);

					// The value is matched by comparing BaseColumnName to the schema ColumnName,
					// ignoring case; columns with no match keep the cell's default value.
					for ( int j = 0; j < schemaTable.Rows.Count; j++ )
					{
						if ( String.Compare( (string) schemaTable.Rows[j]["ColumnName"], currentBand.Columns[i].BaseColumnName, true, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
						{
							cell.Value=dataReader.GetValue(j);
							break;
						}
					}

					if ( cell.Value is System.DBNull )
						cell.Value = null;

					// One key field stores the value itself in DataKey. Several fields use the
					// array allocated above, filled at the field's position; e.g. fields A and B
					// put A's value at [0] and B's at [1].
					if ( dataKeyFields != null )
					{
						for ( int keyFieldsCounter = 0; keyFieldsCounter < dataKeyFields.Length; keyFieldsCounter++ )
						{
							string dataKeyFld = dataKeyFields[ keyFieldsCounter ];
							if ( String.Compare( dataKeyFld, currentBand.Columns[i].BaseColumnName, true, System.Globalization.CultureInfo.InvariantCulture ) == 0 )
							{
								if ( row.DataKey == null )
								{
									row.DataKey = cell.Value;
									break;
								}

								( ( object[] )row.DataKey )[ keyFieldsCounter ] = cell.Value;
								break;
							}
						}
					}
				}

				row.setParentCollection( rows );
				rows.Add( row, true, false );

				grid.OnInitializeRow( row, dataReader);

				DetectFilterDropDownValue( row );

				if (this.grid.DesignMode && rows.Count >= sampleRowsCount )
					return;
			} // end of while...
		}


		/// <summary>
		/// FillRows
		/// </summary>
		/// <param name="grid"></param>
		/// <param name="rows"></param>
		/// <param name="datasource"></param>
		internal void FillRows(UltraWebGrid grid, RowsCollection rows, IEnumerable datasource)
		{
			// Applies posted filter changes, prepares a DataView, and clears the target rows (with
			// load-on-demand exceptions). It then fills rows from a reader or enumerable and
			// recurses into child lists. On entry currentBand must be the band of rows.
			this.ProcessFiltering( rows, grid.DisplayLayout.StateChanges, datasource);
			if ( datasource is DataView )
				this.ProcessDataViewForFillRows((DataView) datasource, rows );

			// Rows are cleared unless an Automatic load-on-demand bind carries expanded-row
			// changes, or an Xml load-on-demand bind runs outside an XmlHttp request. Xml
			// load-on-demand with paging always clears.
			if ( ( !( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic && grid.DisplayLayout.StateChanges.HasChange("ExpandedRows") ) && 
				( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml || grid.IsXmlHttpRequest ) ) ||
				(grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && grid.DisplayLayout.Pager.AllowPaging) )
				rows.Clear(true);

			if(datasource is IDataReader)
				this.FillRows((IDataReader)datasource, rows, this.currentBand.DataKeyFieldResolved );
			else
			{
				IEnumerator enumerator = datasource.GetEnumerator();

				try { enumerator.Reset(); }
				catch (Exception){}

				if ( !enumerator.MoveNext() )
					return;

				// Under Automatic load-on-demand, a collapsed owner is filled only if a posted
				// ExpandedRows change resolves to it; resolved rows are tagged along the way.
				// Otherwise the owner only shows an expander. Under Xml load-on-demand, owners
				// that are collapsed or not being requested return with no rows unless a
				// filter-values request is running.
				if ( rows.Owner != null )
				{
					UltraGridRow owner = rows.Owner;
					if(grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)
					{
						if(!owner.Expanded)
						{
							bool hasStateChange =false;
							if (this.grid.DisplayLayout.StateChanges!=null)
							{
								for(int i=0; !hasStateChange && i<this.grid.DisplayLayout.StateChanges.Count;i++)
								{
									StateChange stateChange=this.grid.DisplayLayout.StateChanges[i];
									if(stateChange.Type == "ExpandedRows")
									{
										UltraGridRow row = grid.ResolveRowLevel(stateChange.Level, RenderDHTMLGrid.UrlDecode(stateChange.DataKey) );
										if (row==owner)
											hasStateChange = true;
										if (row!=null)
											stateChange.InternalTag=row;
									} // if
								} // for
							} // if 
							if ( !hasStateChange )
							{ 
								owner.ShowExpand = true;
								if ( rows.Count > 0 )
									rows.Clear();								
								return; 
							} // if 
						} // if 
					} // if
					else if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml )
					{
						if(!owner.Expanded || owner.Band.RowToExpand == -1 && grid.IsXmlHttpRequest)
							owner.ShowExpand = true;
						if (grid._filterColumnForDataAck == null) 
						{
							if (owner.Band.RowToExpand == -1 && grid.IsXmlHttpRequest ||  // RowToExpand == -1 -- FIX: PostBack hierarchy getting duplicated
								!owner.Expanded && 
								(!grid.Page.IsPostBack || grid.DisplayLayout.XmlLoadOnDemandType != XmlLoadOnDemandType.Accumulative || !owner.IsExpanding()) &&
								!grid.IsXmlHttpRequest)
								return; 
						}
					}
				} // if ( rows.Owner != null ...

				// Non-DataView band-0 sources are counted while enumerating; a DataView's count
				// was already taken from the view.
				bool countServerRows = false;

				if ( grid.serverRowsLength == -1 || !this.grid.CustomBind )
				{
					countServerRows = true;
					if (!(datasource is DataView) && this.currentBand.Index == 0)
						grid.serverRowsLength = 0;
				}

				bool isArray = false;

				PropertyDescriptorCollection properties = null;

				// The parent band's child descriptor is pushed onto the path; the recursive caller
				// pops it after this call returns.
				if (this.currentBand.ParentBand != null)
					this.listAccessors.Add(this.currentBand.ParentBand.NextLevelPropDescriptor);
				// Descriptors come from the first item's type and are fetched again whenever an
				// item of another type appears.
				Type lastType  = enumerator.Current.GetType();
				properties = this.GetPropertyDescriptors(datasource, enumerator.Current);
				
				// Arrays and ArrayLists of strings or property-less items bind at band 0 as one
				// column holding the item. Any other property-less source ends the fill.
				if ( properties.Count == 0 || enumerator.Current is String)
				{
					if ( ( datasource is Array || datasource is ArrayList ) && this.currentBand.Index == 0 )
					{
						isArray = true;
					}
				}

				if ( properties.Count == 0 && !isArray )
					return;

				int loopCount = properties.Count;

				if ( isArray )
					loopCount = 1;

				// startRowPos counts items that pass any early filter, starting at 0. With paging
				// under Automatic load-on-demand at band 0, only positions from min to max are
				// shown; e.g. page 2 of size 10 keeps positions 10 to 19.
				int startRowPos = -1;
				int minIndexForDisplay = 0, maxIndexForDisplay = 0;

				// LIMIT ROW COUNT ONLY IF => Top level && AllowPaging && LoadOnDemand Automatic
				if ( this.currentBand.Index == 0 && grid.DisplayLayout.Pager.AllowPaging && !grid.DisplayLayout.EnableInternalRowsManagement				  
					&& grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic)		
				{
					minIndexForDisplay = (grid.DisplayLayout.Pager.CurrentPageIndex - 1) * grid.DisplayLayout.Pager.PageSize;
					maxIndexForDisplay = minIndexForDisplay + grid.DisplayLayout.Pager.PageSize - 1;
				}
				int maxRows = sampleRowsCount;

				//SD: DataRowView is IEnumerable, and it is bound as an Enumerable:
				foreach ( object item1 in datasource )
				{
					UltraGridRow newRow=null;
					bool isNewRowFiltered = false;

					if ( lastType != item1.GetType() )
					{
						properties = GetPropertyDescriptors(datasource, item1);				
						loopCount = properties.Count;
					}

					// With row filtering on a non-DataView source under Xml load-on-demand, rows
					// are built early so filtered-out items are skipped before they are counted.
					if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && !(datasource is DataView) 
						&& rows.Band.AllowRowFilteringResolved != RowFiltering.No )
					{
						if ( isArray )
							newRow = CreateRow( rows, item1 );
						else
							newRow = CreateRow( rows, properties, item1, datasource );

						if ( newRow.IsFilteredOut(rows) ) 
							continue;
					}

					startRowPos++;

					// Items are counted toward the server total even after the Xml row cap is
					// reached; continue then keeps counting without adding rows.
					if (!(datasource is DataView) && this.currentBand.Index == 0)
					{
						if ( countServerRows )
							grid.serverRowsLength += 1;
						
						if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && rows.Count == this.rowsRange )
							// exit the fore-each lop 
							continue;
					}				

					// Without custom paging, a set RowToExpand binds only the item at that
					// position, and the loop ends at the next item. At band 0, items before
					// rowToStart are skipped unless the bind is custom.
					if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml )
					{
						if (!grid.DisplayLayout.Pager.AllowCustomPaging)
						{
							if (this.currentBand.RowToExpand != -1 && startRowPos != this.currentBand.RowToExpand && grid._filterColumnForDataAck == null)
							{   //RowToExpand == -1 -- FIX: PostBack hierarchy getting duplicated
								if (startRowPos >= this.currentBand.RowToExpand)
									break; //Loop Breaking condition
								continue;
							}

							if (this.currentBand.Index == 0 && startRowPos < grid.rowToStart && !grid.CustomBind)
							continue;
						}				
					} // end if grid.DisplayLayout.LoadOnDemand ...
					
					// initial discard to fix situation when root nodes are being repeated when going to previous page
					if (   (minIndexForDisplay <= 0) || (startRowPos >= minIndexForDisplay)  )
					{ 
						if (  (maxIndexForDisplay <= 0) || (startRowPos <= maxIndexForDisplay)  )
						{
							//If there is no child-band yet..and if more than one level display is on..
							if (!isArray && grid.DisplayLayout.ViewType!=ViewType.Flat && this.currentBand.NextLevelPropDescriptor == null)
							{
								// While a deeper band exists and no child property is known, one
								// is chosen. It is the list property named by ChildBandColumn or,
								// with no name set, the first whose first element has properties.
								// An empty list ends the search.
								if ( this.currentBand.Index < grid.Bands.Count - 1 )
								{//STOP IF THE LAST BAND IS REACHED
									for (int i=0;i<loopCount;i++)
									{
										if (this.IsAssignableFromIList(properties[i].PropertyType))
										{
											//if a desired col name was found or if there is no desired column name
											//we have found the column to use to create the child-band
											if (this.currentBand.ChildBandColumn == properties[i].Name &&
												this.currentBand.ChildBandColumn != noChildBand)
											{
												currentBand.NextLevelPropDescriptor = properties[i];
												break;
											}
											else if ( this.currentBand.ChildBandColumn.Length == 0 &&
											(this.currentBand.ChildBandColumn != noChildBand) )
											{
												IEnumerable therow=(IEnumerable) properties[i].GetValue(item1);

												IEnumerator enumeratorTest = therow.GetEnumerator();
												enumeratorTest.Reset();
												if (!enumeratorTest.MoveNext()) 
													break;

												PropertyDescriptorCollection propertiesTest = GetPropertyDescriptors(datasource, enumeratorTest.Current);

												if ( propertiesTest.Count != 0 )
												{
													currentBand.NextLevelPropDescriptor = properties[i];
													break;
												}
											}
										}							
									} // for
								} // if
							}

							// Positions past the row planes already held get a new row. Positions
							// inside reuse the row at that plane, or, when a data key is set and
							// differs, the row in the same collection with an equal key.
							if ( startRowPos - minIndexForDisplay >= rows.CountPlanes )
							{
								if (newRow == null)
								{
									if ( isArray )
										newRow = CreateRow( rows, item1 );
									else
										newRow = CreateRow( rows, properties, item1, datasource );
								}

								rows.Add( newRow, true, false, item1 );
							}
							else
							{
								// Update the PropertyDescriptor for all Columns that don't have it set yet and which are representation scalar props

								if (this.currentBand.Columns.Count > 0 && this.currentBand.Columns[0].propertyDescriptor == null)
								{
									// Columns without a descriptor are matched, ignoring case, by
									// BaseColumnName against a property's DisplayName. This
									// happens only when the first column has none.
									for (int i = 0; i < this.currentBand.Columns.Count; i++)
									{
										if (!this.IsAssignableFromIList(this.currentBand.Columns[i].internalDataType))
										{
											if (!isArray && this.currentBand.Columns[i].propertyDescriptor == null)
											{
												for (int j = 0; j < properties.Count; j++)
												{
													if (String.Compare(this.currentBand.Columns[i].BaseColumnName, properties[j].DisplayName, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
													{
														this.currentBand.Columns[i].propertyDescriptor = properties[j];
														this.currentBand.Columns[i].internalDataType = properties[j].PropertyType;

														break;
													}
												}
											}
										}
									}
								}

								// The plane index is relative to the page start, so the first
								// shown item maps to plane 0.
								newRow = rows.GetRowPlane( startRowPos - minIndexForDisplay );
								if ( this.currentBand.DataKeyFieldResolved != null && this.currentBand.DataKeyFieldResolved.Length > 0 && !newRow.IsDataKeyEqual( item1, this.currentBand.DataKeyFieldResolved ) )
								{
									RowsCollection collection = newRow.ParentCollection; // enumerate through each row in the collection
									for ( int collectionCounter = 0; collectionCounter < collection.Count; collectionCounter++)
									{
										if ( collection[ collectionCounter ].IsDataKeyEqual( item1, this.currentBand.DataKeyFieldResolved ) )
										{
											newRow = collection[ collectionCounter ];
											break;
										}
									}
								}
							}

							// Under Automatic load-on-demand, the row whose position within the
							// page equals RowToExpand is expanded.
							if (grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic && startRowPos - minIndexForDisplay == this.currentBand.RowToExpand )
								newRow.Expanded = true;

							// Fire OnInitialize for each row
							grid.OnInitializeRow(newRow, item1);
							isNewRowFiltered = true;

							
							// With server-side filtering, a row that fails the filter is removed
							// after InitializeRow has run for it.
							if ( rows.Band.FilterServerSide && newRow.IsFilteredOut() )
							{
								rows.Remove( newRow );
								continue;
							}
						
							DetectFilterDropDownValue( newRow );								
						
							IEnumerable childEnumerable = null;
							// If reading the child property throws on this item, the descriptor is
							// dropped, so later items get no child rows from it.
							if ( this.currentBand.NextLevelPropDescriptor != null )
							{
								try
								{
									childEnumerable = ( IEnumerable )this.currentBand.NextLevelPropDescriptor.GetValue( item1 );
								}
								catch (Exception)
								{
									childEnumerable = null;
									this.currentBand.NextLevelPropDescriptor = null;
								}
							}
                         
							// Child rows go into the next band: currentBand is moved down, and the
							// accessor path is trimmed back to its length before the call.
							// currentBand is then moved back up by index.
							if ( grid.DisplayLayout.ViewType != ViewType.Flat && childEnumerable != null )
							{
								newRow.Rows.Band = grid.Bands[ rows.Band.Index + 1 ];
								currentBand = grid.Bands[ this.currentBand.Index + 1 ];
								int accessorCount = this.listAccessors.Count;
								this.FillRows(grid, newRow.Rows, childEnumerable);
								while ( this.listAccessors.Count > accessorCount )
									this.listAccessors.RemoveAt( this.listAccessors.Count - 1 );
								currentBand = grid.Bands[ this.currentBand.Index - 1 ];

								// Under Xml load-on-demand at band 0, reaching the row cap ends a
								// DataView fill after a child recursion; other sources keep
								// iterating only to count.
								if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && this.currentBand.Index == 0 && rows.Count == this.rowsRange )
								{
									if ( !( datasource is DataView ) )
										continue;

									if ( isNewRowFiltered )
										break;

									grid.OnInitializeRow(newRow, item1 );
									DetectFilterDropDownValue( newRow );
									break;
								}

							}

							// When the row cap or a full page is reached at band 0, non-DataView
							// sources keep iterating only to count. DataViews stop, except on page
							// 1 of a paged grid while HasEnoughRowsToShowPager is false.
							if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && this.currentBand.Index == 0 )
							{
								if ( rows.Count == this.rowsRange || 
									(grid.DisplayLayout.Pager.AllowPaging && !grid.DisplayLayout.pager.AllowCustomPaging && grid.DisplayLayout.Pager.PageSize <= rows.Count) )
								{
									if ( !( datasource is DataView ) )
										continue;

									grid.DisplayLayout.Pager.Lo = grid.DisplayLayout;
										
									if(!grid.DisplayLayout.Pager.AllowPaging && !grid.DisplayLayout.pager.AllowCustomPaging ||
										grid.DisplayLayout.Pager.CurrentPageIndex != 1 || this.grid.DisplayLayout.Pager.HasEnoughRowsToShowPager())
									{
										break;
									}

									continue;
								}
							}

							if ( this.grid.DesignMode && rows.Count >= maxRows)
								break;
						} // if ( maxIndexForDisplay <= 0 || startRowPos <= maxIndexForDisplay )
					} // initial discard ends
				} // foreach ( Object item1 in datasource ) 

				// With a page window, AutoRowCount becomes the number of items seen; e.g. 57 items
				// give 57.
				if ( maxIndexForDisplay > 0 )
				{
					grid.AutoRowCount = startRowPos + 1;
				}
			} // else clause for ( dataReader...
		}


		/// <summary>
		/// Builds a row with one cell per column that is not list-typed, read through the column's
		/// descriptor, looking the descriptor up when missing. If reading throws, design mode shows
		/// a default string. Otherwise descriptors are refreshed once and the read is retried, and
		/// the cell stays empty if it fails again. The parent is the owner's child collection when
		/// rows has an owner, and the data key is generated from the cells.
		/// </summary>
		private UltraGridRow CreateRow(RowsCollection rows, PropertyDescriptorCollection properties, object item1, IEnumerable datasource )
		{
			UltraGridRow row = new UltraGridRow(this.grid.DisplayLayout.IsTrackingViewState);

			foreach ( UltraGridColumn gridColumn in currentBand.Columns )
			{
				if ( !this.IsAssignableFromIList(gridColumn.internalDataType) )
				{
					UltraGridCell cell = new UltraGridCell();
					row.Cells.Add( cell );

					if ( gridColumn.propertyDescriptor == null )
					{
						if ( properties == null )
							properties = GetPropertyDescriptors( datasource, item1 );

						gridColumn.UpdatePropertyDescriptor( properties );
					}

					if ( gridColumn.propertyDescriptor != null )
					{
						try
						{
							cell.Value = gridColumn.propertyDescriptor.GetValue( item1 );
						}
						catch (Exception)
						{
							if (grid.DesignMode)
								cell.Value = SR.GetString("DesignTimeDefaultString");
							else
							{
								try
								{
									properties = GetPropertyDescriptors( datasource, item1 );
									gridColumn.UpdatePropertyDescriptor( properties );
									cell.Value = gridColumn.propertyDescriptor.GetValue( item1 );
								}
								catch (Exception)
								{
								}
							}
						}

						if ( cell.Value is System.DBNull )
							cell.Value = null;
					}
				}
			}

			if ( rows.Owner != null )
			{
				UltraGridRow tOwner = rows.Owner;
				row.setParentCollection( tOwner.Rows );
			}
			else
				row.setParentCollection( rows );

			row.GenerateDataKey();

			return row;
		}


		/// <summary>
		/// For arrays of simple values: each column that is not list-typed gets the item itself as
		/// its value, with DBNull turned into null.
		/// </summary>
		private UltraGridRow CreateRow(RowsCollection rows, object item1 )
		{
			UltraGridRow row = new UltraGridRow(this.grid.DisplayLayout.IsTrackingViewState);

			foreach (UltraGridColumn gridColumn in currentBand.Columns)
			{
				if ( !this.IsAssignableFromIList(gridColumn.internalDataType) )
				{
					UltraGridCell cell = new UltraGridCell();
					row.Cells.Add( cell );
					cell.Value = item1;

					if ( cell.Value is System.DBNull )
						cell.Value = null;
				}
			}

			row.setParentCollection( rows );

			row.GenerateDataKey();

			return row;
		}



		/// <summary>
		/// A top-level ITypedList source describes items through the accessor path, except for
		/// DataViews and DataRowView items. Everything else is described by TypeDescriptor from the
		/// item.
		/// </summary>
		private PropertyDescriptorCollection GetPropertyDescriptors(IEnumerable list, object item)
		{
			if ( this.datasource is ITypedList && ! ( list is DataView ) && ! ( item is DataRowView ) )
				return this.GetPropertyDescriptors( (ITypedList) this.datasource, this.listAccessors );
			else
				return TypeDescriptor.GetProperties( item );
		}


		/// <summary>
		/// Passes the path as an array, or null at the top level, and turns a null answer into an
		/// empty collection so callers can read Count.
		/// </summary>
		private PropertyDescriptorCollection GetPropertyDescriptors(ITypedList list, PropertyDescriptorCollection propertyPath)
		{

			PropertyDescriptorCollection pdc ;
			if ( propertyPath == null || propertyPath.Count == 0 )
				// Call with Null parameters
				pdc = list.GetItemProperties( null );
			else
			{
				// Callwith an parameter array
				PropertyDescriptor[] parmArray = new PropertyDescriptor[ propertyPath.Count ];
				propertyPath.CopyTo( parmArray, 0 );
				pdc = list.GetItemProperties( parmArray );
			}

			if ( pdc != null )
				return pdc;
			else
				return PropertyDescriptorCollection.Empty;
		}


		/// <summary>
		/// Detect current filter value
		/// </summary>
		/// <param name="r"></param>
		private void DetectFilterDropDownValue( UltraGridRow r )
		{
			// During a filter-values request, collects the distinct non-blank display texts of the
			// filter column from non-group-by rows in that column's band. Each new text is added
			// to the gathered string list, and to the value list with its value and the text as
			// key.
			if (this.grid._filterColumnForDataAck != null && !(r is GroupByRow) &&
				r.Band.Index == this.grid._filterColumnForDataAck.Band.Index && 
				(this.grid._filterColumnForDataAck.Band.RowFilterModeResolved == Infragistics.WebUI.UltraWebGrid.RowFilterMode.AllRowsInBand ||
				this.grid._filterColumnForDataAck.Band.Index == 0) )
			{
				string s = r.Cells[this.grid._filterColumnForDataAck.Index].GetText();
                object o = r.Cells[this.grid._filterColumnForDataAck.Index].Value;
				if (s != null && s.Length > 0 && s.Trim().Length > 0)
				{
					if (!this.grid._filterValuesGatheredAtBind.Contains(s))
					{
						this.grid._filterValuesGatheredAtBind.Add(s);
					}
					if (!this.grid._filterValueListGatheredAtBind.Exists(s))
					{
                        this.grid._filterValueListGatheredAtBind.Add(o, s);
                        this.grid._filterValueListGatheredAtBind[(this.grid._filterValueListGatheredAtBind.Count) -1].Key = s;
					}
				}
			}
			else if (this.grid._filterColumnForDataAck != null && !(r is GroupByRow) && r.Band.Index == this.grid._filterColumnForDataAck.Band.Index)
			{
                string s = r.Cells[this.grid._filterColumnForDataAck.Index].GetText();
                object o = r.Cells[this.grid._filterColumnForDataAck.Index].Value;
				if (s != null && s.Length > 0 && s.Trim().Length > 0)
				{
					if (!this.grid._filterValuesGatheredAtBind.Contains(s))
					{
						this.grid._filterValuesGatheredAtBind.Add(s);
					}
					if (!this.grid._filterValueListGatheredAtBind.Exists(s))
					{
                        this.grid._filterValueListGatheredAtBind.Add(o, s);
                        this.grid._filterValueListGatheredAtBind[(this.grid._filterValueListGatheredAtBind.Count) -1].Key = s;
					}
				}
			}
		}

		/// <summary>
		/// SetRowsToExpand
		/// </summary>
		private void SetRowsToExpand()
		{
			// Copies grid.rowToExpand into each band's RowToExpand by index, only when the array
			// is shorter than the band count, and skips bands that have a sqlWhere.
			if ( this.grid.rowToExpand != null && this.grid.rowToExpand.Length < this.grid.Bands.Count )
			{
				for ( int i = 0; i < this.grid.rowToExpand.Length ; i++)
				{
					if ( this.grid.Bands[i].sqlWhere == null || this.grid.Bands[i].sqlWhere.Length == 0 )
						this.grid.Bands[i].RowToExpand = this.grid.rowToExpand[i];
				}
			}
		}

		/// <summary>
		/// For paged Xml load-on-demand, the first row to bind is the page start; this excludes
		/// child-row requests, custom binds and filter-values requests. E.g. page 3 of size 25
		/// gives 50.
		/// </summary>
		private void SetRowToStart()
		{
			UltraGridLayout layout = this.grid.DisplayLayout;
			if(layout.Pager.AllowPaging && layout.LoadOnDemand==LoadOnDemand.Xml
				  && this.grid.XmlRequestType!=XmlHTTPRequestType.LoadChildRows && !grid.CustomBind 
                  && grid._filterColumnForDataAck == null )
			{ 
				this.grid.rowToStart = ( layout.Pager.CurrentPageIndex - 1 ) * layout.Pager.PageSize;
			}
		}
        #region Binding HierarchyEnumerable

		/// <summary>
		/// Dispatches on the first item. INavigateUIData items bind as description, title and URL
		/// rows. IHierarchyData over an XmlElement goes to the XPath filler, or, for an element
		/// directly under the document, its children are bound instead. Other IHierarchyData binds
		/// through property descriptors. XmlElements bind one row per element and IXPathNavigable
		/// items bind through a navigator. An empty source clears rows and returns.
		/// </summary>
		private void BindHierarchy(IEnumerable datasource, RowsCollection rows)
		{
			if ( datasource == null )
				return;

			IHierarchicalEnumerable hEnumerable = datasource as IHierarchicalEnumerable;

			IEnumerator enumerator = datasource.GetEnumerator();

			// Reset() must be called before calling MoveNext()
			try { enumerator.Reset(); }
			catch (Exception){}

			if ( !enumerator.MoveNext() )
			{
				rows.Clear(true,false);
				return;
			}

			IHierarchyData iHd = null;
			if ( enumerator.Current is INavigateUIData )
			{
				this.FillNavigateUIDataColumns();

				// Rows are cleared except under Automatic load-on-demand, and under Xml
				// load-on-demand outside XmlHttp requests.
				if ( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic)
					if ( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml || grid.IsXmlHttpRequest)
						rows.Clear(true);

				foreach(Object o in datasource )
				{
					if (this.grid.DesignMode && rows.Count >= sampleRowsCount)
						return;

					iHd = hEnumerable.GetHierarchyData( o );
					if ( iHd.Item is INavigateUIData )
					{
						this.FillNavigateUIDataRow(iHd, rows);
					}
					else
					{
						return; // return Early, we don't have a clue how to handle anything else
					}

				} // foreach

			}
			else if ( enumerator.Current is IHierarchyData )
			{
				iHd = (IHierarchyData) enumerator.Current;
				if ( iHd.Item is XmlElement )
				{
					XmlElement node = iHd.Item as XmlElement;
					// An element whose parent is the document itself does not become a row; its
					// children are bound at this level instead.
					if ( node.ParentNode != null && !( node.ParentNode.Name == "#document" ) )
					{
						this.NavigateAndFillXPathData( node.CreateNavigator(), rows );
					}
					else
					{
						this.BindHierarchy(iHd.GetChildren(), rows);
					}
				}
				else
				{

					// Other hierarchy data replaces every grid row, rebuilds templates, and
					// records the current band count as the bind depth.
					grid.Rows.Clear();
					this.InstantiateTemplates();
					this.BindHierarchicalData(hEnumerable, grid.Rows );
					this.bandsDepth = grid.Bands.Count;
				}
			}
			else if ( enumerator.Current is XmlElement )
			{
				this.FillXmlDataColumns( enumerator.Current as XmlElement );

				// The first element supplied the columns; the enumerator is reset so every
				// element, the first included, becomes a row.
				enumerator.Reset();

				while ( enumerator.MoveNext() )
				{
					FillXmlDataRow( enumerator.Current as XmlElement, rows, true);
				}
			}
			else if ( enumerator.Current is IXPathNavigable )
			{
				this.NavigateAndFillXPathData( ( enumerator.Current as IXPathNavigable ).CreateNavigator(), rows );
			}
		}

		#region HierarchyNavigateUIDataBinding
		/// <summary>
		/// Builds the three site-map columns (description, title, and URL as a hyperlink) once per
		/// bind; a band already marked bound returns at once. Bound columns are dropped when the
		/// bound source ID changed, and a band is created when currentBand is null. The band is
		/// marked bound and counted in bandsDepth even when no columns are generated.
		/// </summary>
		private void FillNavigateUIDataColumns()
		{
			if ( this.currentBand != null && this.currentBand.IsBound() ) 
				return;

			if ( this.currentBand != null )
			{
				if ( (this.grid.DesignDataSourceID.Length > 0 && this.grid.BoundDataSourceID!=this.grid.DesignDataSourceID) ||
					(this.grid.DesignDataSourceID.Length == 0 && this.grid.BoundDataSourceID!=this.grid.DataSourceID) 
					)
				{
					// Grab all the unbound columns in the collection...
					for ( int i = 0 ; i < this.currentBand.Columns.Count; i++ )
					{
						if ( this.currentBand.Columns[i].IsBound )
						{
							UltraGridColumn uColumn = this.currentBand.Columns[i--];
							this.currentBand.Columns.Remove( uColumn );
							this.currentBand.SortedColumns.Remove(uColumn);
						}
					}
				}
			}

			if ( this.currentBand == null )
			{
				this.currentBand = new UltraGridBand(this.grid.DisplayLayout.IsTrackingViewState);
				this.currentBand.Layout = this.grid.DisplayLayout;
				this.grid.DisplayLayout.Bands.Add( this.currentBand );
			}


			bool columnsAreEmpty = true;
			// Check if there are any unbound columns in the column collection 
			// if there are unbound columns then there is no need to create the
			// columns again...
			for ( int i = 0; i < this.currentBand.Columns.Count && columnsAreEmpty != false; i++ )
			{
				if ( this.currentBand.Columns[i].IsBound )
					columnsAreEmpty = false;
			}

			this.currentBand.MarkBound();
			this.bandsDepth += 1;
            if (!grid.DisplayLayout.AutoGenerateColumns || !columnsAreEmpty)
                return;

			this.CreateStringColumn(this.currentBand, SR.GetString("SiteMapDescription"));
			this.CreateStringColumn(this.currentBand, SR.GetString("SiteMapTitle"));
			UltraGridColumn navigateUrlCol= this.CreateStringColumn(this.currentBand, SR.GetString("SiteMapUrl"));
			navigateUrlCol.Type = ColumnType.HyperLink;


			// InitializeBand and, for band 0, InitializeLayout follow the same postback and
			// view-state tests as the flat binder; the layout test ignores the DataSourceID.
			if ( !grid.Page.IsPostBack ||
				String.IsNullOrEmpty(grid.DataSourceID) || 
				!grid.EnableViewState ||
				!grid.Page.EnableViewState)
				grid.OnInitializeBand(currentBand);

			if ( currentBand.Index == 0 )
			{
				if ( !grid.Page.IsPostBack ||
					!grid.EnableViewState ||
					!grid.Page.EnableViewState)
					grid.OnInitializeLayout( this.grid.DisplayLayout );
			}

		}


		/// <summary>
		/// Adds one row whose three cells follow the column order above: Description, Name,
		/// NavigateUrl; the item's Value goes into Tag. Children bind recursively into the next
		/// band, created if missing, with currentBand moved down and back. InitializeRow for the
		/// parent fires after its children are bound.
		/// </summary>
		private void FillNavigateUIDataRow(IHierarchyData hData, RowsCollection rows)
		{
			if ( this.grid.DesignMode && rows.Count >= sampleRowsCount )
				return;

			INavigateUIData iNav = (INavigateUIData) hData;

			UltraGridRow  row = new UltraGridRow(this.grid.DisplayLayout.IsTrackingViewState);
			
			UltraGridCell cell = new UltraGridCell();
			row.Cells.Add(cell);
			cell.Value = iNav.Description;

			cell = new UltraGridCell();
			row.Cells.Add(cell);
			cell.Value = iNav.Name;

			cell = new UltraGridCell();
			row.Cells.Add(cell);
			cell.Value = iNav.NavigateUrl;

			row.Tag = iNav.Value;  // Store the navigation value
			row.setParentCollection(rows);

			rows.Add(row, true, false);

			// Create a child band if there's children and view type is not flat
			if (grid.DisplayLayout.ViewType != ViewType.Flat && hData.HasChildren)
			{
				int index = this.currentBand.Index;
				if (this.grid.Bands[index+1]==null)
				{
					UltraGridBand band = new UltraGridBand(this.grid.DisplayLayout.IsTrackingViewState);
					band.Layout = grid.DisplayLayout;
					this.grid.DisplayLayout.Bands.Add(band);
				}
				
				currentBand = this.grid.DisplayLayout.Bands[index+1];
				this.BindHierarchy(hData.GetChildren(), row.Rows); // Childrows
				currentBand = this.grid.DisplayLayout.Bands[index];
			}
			
			// Fire OnInitialize for each row
			grid.OnInitializeRow( row, iNav );
			
			this.DetectFilterDropDownValue( row );
		}
		#endregion // HierarchyNavigateUIDataBinding

		#region HierarchyXmlDataBinding
		/// <summary>
		/// Sets up the band for an XML element and returns if the band is already bound this pass.
		/// Key, base table name and bound columns are reset when the element name or the parent's
		/// ChildBandColumn disagree, or when the source ID changed. A band is created if none
		/// exists. One string column per attribute of this element is generated only when none are
		/// bound, followed by InitializeBand and, for band 0, InitializeLayout.
		/// </summary>
		private void FillXmlDataColumns(XmlElement node)
		{
			if ( this.currentBand != null  && this.currentBand.IsBound())
				return;

			if ( this.currentBand != null )
			{
				if ( this.currentBand.BaseTableName != node.Name ||
					(currentBand.Index > 0 && this.currentBand.Grid.Bands[currentBand.Index-1].ChildBandColumn.Length > 0 && this.currentBand.Grid.Bands[currentBand.Index-1].ChildBandColumn != node.Name ) ||
					(this.grid.DesignDataSourceID.Length > 0 && this.grid.BoundDataSourceID!=this.grid.DesignDataSourceID) ||
					(this.grid.DesignDataSourceID.Length == 0 && this.grid.BoundDataSourceID!=this.grid.DataSourceID) 
					)
				{
					this.currentBand.Key=node.Name;
					this.currentBand.BaseTableName=this.currentBand.Key;
					this.currentBand.AddButtonCaption=this.currentBand.Key;
				
					// Grab all the unbound columns in the collection...
					for ( int i = 0 ; i < this.currentBand.Columns.Count; i++ )
					{
						if ( this.currentBand.Columns[i].IsBound )
						{
							UltraGridColumn uColumn = this.currentBand.Columns[i--];
							this.currentBand.Columns.Remove( uColumn );
							this.currentBand.SortedColumns.Remove(uColumn);
						}
					}
				}
			}

			if ( this.currentBand == null )
			{
				this.currentBand = new UltraGridBand(this.grid.DisplayLayout.IsTrackingViewState);
				this.currentBand.Layout = this.grid.DisplayLayout;
				this.currentBand.BaseTableName = node.Name;
				this.currentBand.Key = node.Name;
				this.currentBand.AddButtonCaption = node.Name;
				this.grid.DisplayLayout.Bands.Add( this.currentBand );
			}


			bool columnsAreEmpty = true;
			// Check if there are any unbound columns in the column collection 
			// if there are unbound columns then there is no need to create the
			// columns again...
			for ( int i = 0; i < this.currentBand.Columns.Count && columnsAreEmpty != false; i++ )
			{
				if ( this.currentBand.Columns[i].IsBound )
					columnsAreEmpty = false;
			}

			this.currentBand.MarkBound();
			this.bandsDepth += 1;
            if (!grid.DisplayLayout.AutoGenerateColumns || !columnsAreEmpty)
                return;

            for (int i = 0; i < node.Attributes.Count; i++)
            {
                this.CreateStringColumn(this.currentBand, node.Attributes[i].Name);
            }


			grid.OnInitializeBand( currentBand );

			if ( currentBand.Index == 0 )
				grid.OnInitializeLayout( this.grid.DisplayLayout );

		}

		/// <summary>
		/// Maps each attribute to the column keyed by its name, creating a string column for names
		/// not seen before. The cell list is padded so the cell index matches the column index;
		/// e.g. an attribute for column 3 on an empty row adds four cells. Columns without an
		/// attribute keep empty cells.
		/// </summary>
		private UltraGridRow FillXmlDataRow(XmlElement node, RowsCollection rows, bool fireInit)
		{
			UltraGridRow  row = new UltraGridRow(grid.DisplayLayout.IsTrackingViewState);

			for ( int i = 0; i < node.Attributes.Count; i++ )
			{
				UltraGridColumn column = this.currentBand.Columns.FromKey( node.Attributes[i].Name );

				if (column == null)
                    column = this.CreateStringColumn(this.currentBand, node.Attributes[i].Name);

				while ( row.Cells.Count <= column.Index )
				{
					UltraGridCell cell = new UltraGridCell();
					row.Cells.Add(cell);
				}
						
				row.Cells[column.Index].Value = node.Attributes[i].Value;
			}

			row.setParentCollection(rows);

			rows.Add(row, true, true);

            if (fireInit)
                grid.OnInitializeRow(row, node);

            return row;
		}


		/// <summary>
		/// Adds the element's row, then binds its children into the next band with currentBand
		/// moved down and back. InitializeRow fires afterward with the element as data item.
		/// </summary>
		private void FillXmlHierarchyDataRow( IHierarchyData hData, RowsCollection rows)
		{
			if ( this.grid.DesignMode && rows.Count >= sampleRowsCount )
				return;

			UltraGridRow row = this.FillXmlDataRow( hData.Item as XmlElement, rows, false);
			if (row != null && grid.DisplayLayout.ViewType != ViewType.Flat && hData.HasChildren)
			{
				int index = this.currentBand.Index;
				currentBand = this.grid.DisplayLayout.Bands[index+1];
				this.BindHierarchy(hData.GetChildren(), row.Rows); // Childrows
				currentBand = this.grid.DisplayLayout.Bands[index];
			}
			if (row != null)
				// Fire OnInitialize for each row
				grid.OnInitializeRow( row, hData.Item );
		}
		#endregion // HierarchyXmlDataBinding

		#region HierarchyXPathDataBinding
		/// <summary>
		/// Like FillXmlDataColumns for a navigator, but first moves to the node the band binds,
		/// through MoveToNextBandNode, before taking its name. When no such node exists it returns
		/// without building columns. Attribute columns come from the current node, and the
		/// navigator is moved back from the attributes to its element.
		/// </summary>
		private void FillXPathDataColumns(XPathNavigator navigator)
		{
			if ( this.currentBand != null && this.currentBand.IsBound() )
				return;

			if ( this.currentBand != null )
			{
				if ( this.currentBand.BaseTableName != navigator.Name ||
					(currentBand.Index > 0 && this.grid.Bands[currentBand.Index-1].ChildBandColumn.Length > 0 && this.grid.Bands[currentBand.Index-1].ChildBandColumn != navigator.Name ) ||
					(this.grid.DesignDataSourceID.Length > 0 && this.grid.BoundDataSourceID!=this.grid.DesignDataSourceID) ||
					(this.grid.DesignDataSourceID.Length == 0 && this.grid.BoundDataSourceID!=this.grid.DataSourceID) 
					)
				{
					// The node we bind to may be nested in other elements,
					// so move to it before taking its name.
					if (!MoveToNextBandNode(navigator))
						return;

					// ok set the base table name now that we've moved to the child row
					this.currentBand.Key=navigator.Name;
					this.currentBand.BaseTableName=this.currentBand.Key;
					this.currentBand.AddButtonCaption=this.currentBand.Key;
				
					// Grab all the unbound columns in the collection...
					for ( int i = 0 ; i < this.currentBand.Columns.Count; i++ )
					{
						if ( this.currentBand.Columns[i].IsBound )
						{
							UltraGridColumn uColumn = this.currentBand.Columns[i--];
							this.currentBand.Columns.Remove( uColumn );
							this.currentBand.SortedColumns.Remove(uColumn);
						}
					}
				}
			}

			if ( this.currentBand == null )
			{
				if (!MoveToNextBandNode(navigator))
					return;
				
				this.currentBand = new UltraGridBand(this.grid.DisplayLayout.IsTrackingViewState);
				this.currentBand.Layout = this.grid.DisplayLayout;
				this.currentBand.BaseTableName = navigator.Name;
				this.currentBand.Key = navigator.Name;
				this.currentBand.AddButtonCaption = navigator.Name;
				this.grid.DisplayLayout.Bands.Add( this.currentBand );
			}


			bool columnsAreEmpty = true;
			// Check if there are any unbound columns in the column collection 
			// if there are unbound columns then there is no need to create the
			// columns again...
			for ( int i = 0; i < this.currentBand.Columns.Count && columnsAreEmpty != false; i++ )
			{
				if ( this.currentBand.Columns[i].IsBound )
					columnsAreEmpty = false;
			}

			this.currentBand.MarkBound();
			this.bandsDepth += 1;
            if (!grid.DisplayLayout.AutoGenerateColumns || !columnsAreEmpty)
                return;


            if (navigator.HasAttributes)
            {
                navigator.MoveToFirstAttribute();

                do
                {
                    this.CreateStringColumn(this.currentBand, navigator.Name);
                }
                while (navigator.MoveToNextAttribute());
                
				navigator.MoveToParent();
            }

			if ( !grid.Page.IsPostBack ||
				String.IsNullOrEmpty(grid.DataSourceID) || 
				!grid.EnableViewState ||
				!grid.Page.EnableViewState)
				grid.OnInitializeBand(currentBand);

			if ( currentBand.Index == 0 )
			{
				if ( !grid.Page.IsPostBack ||
					!grid.EnableViewState ||
					!grid.Page.EnableViewState)
					grid.OnInitializeLayout( this.grid.DisplayLayout );
			}

		}

		
		/// <summary>
		/// Walks the navigator's siblings, adding one row per matching node and recursing into
		/// first children for the next band. Owners under load-on-demand are handled as in
		/// FillRows. At band 0 the count of visited nodes becomes the server row total.
		/// </summary>
		private void NavigateAndFillXPathData(XPathNavigator navigator, RowsCollection rows)
		{
			this.FillXPathDataColumns( navigator );

			if ( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Automatic)
				if ( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml || grid.IsXmlHttpRequest)
					rows.Clear(true);

			int startRowPos = 0;
			do 
			{
                // With RowToExpand set, nodes are counted up to that position and skipped; the
                // node at that position goes to the else branch, and the next one ends the loop.
                if (this.currentBand.RowToExpand != -1 && startRowPos != this.currentBand.RowToExpand && grid._filterColumnForDataAck == null)
                {
					if (startRowPos >= this.currentBand.RowToExpand)
                        break;
					startRowPos++;
                }
	            else
	            {   
                    if ( rows.Owner != null )
					{
						UltraGridRow owner = rows.Owner;

						if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Automatic )
						{
							if ( !owner.Expanded )
							{
								bool hasStateChange = false;
								if ( grid.DisplayLayout.StateChanges != null )
								{
									for(int i=0; !hasStateChange && i < grid.DisplayLayout.StateChanges.Count;i++)
									{
										StateChange stateChange = grid.DisplayLayout.StateChanges[i];
										if(stateChange.Type == "ExpandedRows")
										{
											UltraGridRow row = grid.ResolveRowLevel(stateChange.Level, RenderDHTMLGrid.UrlDecode(stateChange.DataKey) );
											if (row==owner)
												hasStateChange = true;
											if (row!=null)
												stateChange.InternalTag=row;
										} // if
									} // for
								} // if 
								if ( !hasStateChange )
								{ 
									owner.ShowExpand = true;
									if ( rows.Count > 0 )
										rows.Clear();
									return; 
								} // if 
							}
						} // if
						else if ( grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml )
						{
							if ( !owner.Expanded )
								owner.ShowExpand = true;

							if (grid._filterColumnForDataAck == null) 
							{
								if (owner.Band.RowToExpand == -1 && grid.IsXmlHttpRequest ||  // RowToExpand == -1 -- FIX: PostBack hierarchy getting duplicated
									!owner.Expanded && !grid.IsXmlHttpRequest)		// FIX: Sorted tree is gaining rows at Loadondemand="LoadRowsAtInitial"
									return;
							}
						}
					}

					startRowPos += 1; // turned from 0 based to 1 Based
					
					// Child bands bind every node. Band 0 binds from rowToStart on, or always for
					// custom binds, and stops adding rows at the Xml row cap.
					if ( currentBand.Index != 0 ||
						( ( startRowPos >= grid.rowToStart || grid.CustomBind ) &&
						( grid.DisplayLayout.LoadOnDemand != LoadOnDemand.Xml || rows.Count != this.rowsRange ) ) )
					{
						if (!MoveToNextBandNode(navigator))
							return;
					
						UltraGridRow  row = new UltraGridRow(grid.DisplayLayout.IsTrackingViewState);

                        if (navigator.HasAttributes)
                        {
                            navigator.MoveToFirstAttribute();

                            do
                            {
                                UltraGridColumn column = this.currentBand.Columns.FromKey(navigator.Name);

                                if (column == null)
                                    column = this.CreateStringColumn(this.currentBand, navigator.Name);

                                while (row.Cells.Count <= column.Index)
                                {
                                    UltraGridCell cell = new UltraGridCell();
                                    row.Cells.Add(cell);
                                }

                                row.Cells[column.Index].Value = navigator.Value;
                            }
                            while (navigator.MoveToNextAttribute());

                            navigator.MoveToParent();
                        }

						row.setParentCollection(rows);
						rows.Add(row, true, false);

						// Children bind into the next band, created if missing. The navigator
						// moves to the first child and back to the parent, so the sibling walk
						// continues from this node.
						if (grid.DisplayLayout.ViewType != ViewType.Flat && navigator.HasChildren)
						{
							int index = this.currentBand.Index;
							if (this.grid.Bands[index+1]==null)
							{
								UltraGridBand band = new UltraGridBand(this.grid.DisplayLayout.IsTrackingViewState);
								band.Layout = grid.DisplayLayout;
								this.grid.DisplayLayout.Bands.Add(band);
							}
				
							currentBand = this.grid.DisplayLayout.Bands[index+1];

							navigator.MoveToFirstChild();

							this.NavigateAndFillXPathData(navigator, row.Rows);

							navigator.MoveToParent();

							currentBand = this.grid.DisplayLayout.Bands[index];
						}
	
						// Fire OnInitialize for each row
						grid.OnInitializeRow( row, navigator );

						this.DetectFilterDropDownValue( row);
					
						if ( this.grid.DesignMode && rows.Count >= sampleRowsCount )
							break;
					} // if test returns TRUE
               } // if check returns FALSE
			} while(navigator.MoveToNext());
   
			if ( currentBand.Index==0 )
			{
				// startRowPos counts every node visited at band 0, skipped ones included.
				if ( grid.serverRowsLength == -1 || !grid.CustomBind)
					grid.serverRowsLength = startRowPos;
			}
		}

		/// <summary>
		/// Moves the navigator forward along its siblings to the node the current band binds. The
		/// target is named by the previous band's ChildBandColumn when set, else by the band's
		/// BaseTableName, or, without a name, is the first node with attributes. Moving happens
		/// only when the band's name differs from the current node or from the parent's
		/// ChildBandColumn. Returns false when the siblings run out; the caller's navigator is the
		/// one moved.
		/// </summary>
		private bool MoveToNextBandNode(XPathNavigator navigator)
		{
            // Move to the appropriate child node..
            if (this.currentBand != null &&
                ((this.currentBand.BaseTableName.Length > 0 && this.currentBand.BaseTableName != navigator.Name) ||
                (this.currentBand.Index > 0 && this.currentBand.Grid.Bands[this.currentBand.Index - 1].ChildBandColumn.Length > 0 && this.currentBand.Grid.Bands[this.currentBand.Index - 1].ChildBandColumn != this.currentBand.BaseTableName) ||
                this.currentBand == null))
            {
                string tableOrColName = string.Empty;

                if (this.currentBand == null && grid.Bands.Count > 0)
                    tableOrColName = grid.Bands[grid.Bands.Count - 1].ChildBandColumn;

                if (tableOrColName.Length == 0 && this.currentBand != null)
                {
                    tableOrColName = this.currentBand.BaseTableName;

                    if (this.currentBand.Index > 0 && this.currentBand.Grid.Bands[this.currentBand.Index - 1].ChildBandColumn.Length > 0)
                        tableOrColName = this.currentBand.Grid.Bands[this.currentBand.Index - 1].ChildBandColumn;
                }

                while (navigator != null && (tableOrColName.Length > 0 && navigator.Name != tableOrColName ||
                    tableOrColName.Length == 0 && !navigator.HasAttributes))
                {
                    if (!navigator.MoveToNext())
                        navigator = null;
                }

                if (navigator == null)
                    return false;
            }

			return true;
		}
		#endregion // HierarchyXPathDataBinding 
		

        /// <summary>
        /// Adds a bound string column to currentBand with key and caption both set to the name, and
        /// returns it so callers can use its Index.
        /// </summary>
        private UltraGridColumn CreateStringColumn(UltraGridBand band, string key)
        {
            UltraGridColumn column = new UltraGridColumn();
            currentBand.Columns.Add(column);
            column.Header.Caption = key;
            column.internalDataType = typeof(string);
            column.Key = key;
            column.IsBound = true;
            return column;
        }

		/// <summary>
		/// Clears every band's bound flag and the depth counter, so the hierarchical fillers build
		/// columns afresh for this bind.
		/// </summary>
		private void ResetBandsDB()
		{
			for (int i=0;i<grid.DisplayLayout.Bands.Count;i++) grid.DisplayLayout.Bands[i].ResetBindFlag();
			bandsDepth = 0;
		}

		private void BindHierarchicalEnumerable(IEnumerable dataSource)
		{
			ResetBandsDB();
			this.currentBand = this.grid.DisplayLayout.Bands[0];
				
			this.SetRowsToExpand();

			UltraGridLayout layout = this.grid.DisplayLayout;

			this.SetRowToStart();

			if (grid._filterColumnForDataAck == null)
				this.rowsRange = grid.DisplayLayout.getRowsRange();

			BindHierarchy(dataSource, grid.Rows);

			if ( layout.LoadOnDemand != LoadOnDemand.Xml && layout.AutoGenerateColumns )
			{
				// Removal repeats at the same index until the Bands indexer gives null there; e.g.
				// with bandsDepth 2 and four bands, bands 2 and 3 are removed.
				while ( grid.DisplayLayout.Bands[ bandsDepth ] != null )
					grid.DisplayLayout.Bands.RemoveAt( bandsDepth ); // Assume bands are sequential
			}

			if ( grid.DesignDataSourceID.Length > 0 ) // Set here
				grid.BoundDataSourceID = grid.DesignDataSourceID;
			else
				grid.BoundDataSourceID = grid.DataSourceID;

			if ( layout.LoadOnDemand != LoadOnDemand.Automatic)
				// ok, everything is loaded, and we can calculate paging iinformation
				this.grid.PerformGroupRows();
			else
				// Calculating paging info. Since this is loading on demand, we need to get some basic information
				this.grid.CalculatePageCount();		


			this.RemoveUnusedRows( dataSource );
		}

		private void BindHierarchicalData(IHierarchicalEnumerable dataSource, RowsCollection rows)
		{
			IEnumerator enumerator = dataSource.GetEnumerator();
			enumerator.Reset();
			while ( enumerator.MoveNext() )
			{
				IHierarchyData iHd = enumerator.Current as IHierarchyData;

				if ( iHd != null && iHd.Item != null )
				{
					if ( currentBand == null || currentBand.Columns.Count == 0 )
					{
						if ( !grid.DisplayLayout.AutoGenerateColumns )
							return;

						if ( currentBand == null )
						{
							currentBand = new UltraGridBand(this.grid.DisplayLayout.IsTrackingViewState);
							currentBand.Layout = this.grid.DisplayLayout;
							grid.Bands.Add( currentBand );
						}

						if ( this.grid.DataSourceViews != null )
							currentBand.BaseTableName = this.grid.DataSourceViews[currentBand.Index];

						FillColumnsOffDataItem(dataSource, iHd.Item, currentBand);
					}
					
					if ( !currentBand.IsInitialized )
					{
						grid.OnInitializeBand(currentBand);

						if ( currentBand.Index == 0 )
							grid.OnInitializeLayout( this.grid.DisplayLayout );
					}

					UltraGridRow row = this.FillRowOffDataItem(dataSource, rows, iHd.Item);

					if (iHd.HasChildren)
					{
						UltraGridBand tmp = currentBand;

						IHierarchicalEnumerable childrenData = iHd.GetChildren();

						if (currentBand.Index < grid.Bands.Count - 1)
						{
							currentBand = grid.Bands[currentBand.Index + 1];
						}
						else if (childrenData is IList && ((IHierarchyData)((IList)childrenData)[0]).Type.Equals(tmp.BaseTableName))
						{
							currentBand = new UltraGridBand(grid.DisplayLayout.IsTrackingViewState);
							currentBand.CopyFrom(tmp);
							grid.Bands.Add(currentBand);
						}
						else
						{
							currentBand = null;
						}

						this.BindHierarchicalData(childrenData, row.Rows);
						currentBand = tmp;
					}
				}
			}
		}

		/// <summary>
		/// Stores the item's descriptors on the band, where FillRowOffDataItem later passes them to
		/// CreateRow, and adds one column per descriptor, list-typed ones included.
		/// </summary>
		private void FillColumnsOffDataItem(IEnumerable dataSource, Object item, UltraGridBand band)
		{
			PropertyDescriptorCollection propertyDescriptors = GetPropertyDescriptors( dataSource, item );
			band.PropertyDescriptors = propertyDescriptors;

			for (int i = 0; i < propertyDescriptors.Count; i++)
				band.Columns.Add(CreateColumn(propertyDescriptors[i]));
		}

		/// <summary>
		/// Builds the row from the band's stored descriptors, adds it with its data item, and
		/// raises InitializeRow.
		/// </summary>
		private UltraGridRow FillRowOffDataItem(IEnumerable dataSource, RowsCollection rows, object item)
		{
			UltraGridRow row = CreateRow(rows, currentBand.PropertyDescriptors, item, dataSource);
			
			rows.Add(row, true, false, item);
			grid.OnInitializeRow(row, item);
			return row;
		}
		#endregion

		/// <summary>
		/// Saves selected rows, selected cells, and the active cell (or, without one, the active
		/// row) as row-level strings without their first character. Cell strings have '_' and the
		/// column index appended, so RestoreRowsSate can find them after rows are rebuilt.
		/// </summary>
		private void RememberRowsSate()
		{
			if ( grid.DisplayLayout.SelectedRows != null && grid.DisplayLayout.SelectedRows.Count > 0 )
			{
				selectedRows = new ArrayList( grid.DisplayLayout.SelectedRows.Count );
				for ( int i = 0; i < grid.DisplayLayout.SelectedRows.Count; i++ )
				{
					UltraGridRow row = grid.DisplayLayout.SelectedRows[i];
					selectedRows.Add( row.GetRowLevel( true ).Substring( 1 ) );
				}
			}
			if ( grid.DisplayLayout.SelectedCells != null && grid.DisplayLayout.SelectedCells.Count > 0 )
			{
				selectedCells = new ArrayList( grid.DisplayLayout.SelectedCells.Count );
				for ( int i = 0; i < grid.DisplayLayout.SelectedCells.Count; i++ )
				{
					UltraGridCell cell = grid.DisplayLayout.SelectedCells[i];
					selectedCells.Add( cell.Row.GetRowLevel( true ).Substring( 1 ) + "_" + cell.Column.Index );
				}
			}
			if ( grid.DisplayLayout.ActiveCell != null )
			{
				UltraGridCell cell = grid.DisplayLayout.ActiveCell;
				activeCell = cell.Row.GetRowLevel( true ).Substring( 1 ) + "_" + cell.Column.Index;
			}
			else if ( grid.DisplayLayout.ActiveRow != null )
			{
				UltraGridRow row = grid.DisplayLayout.ActiveRow;
				activeRow = row.GetRowLevel( true ).Substring( 1 );
			}
		}
		/// <summary>
		/// Resolves each saved string back to a row or cell, selecting those still present and
		/// skipping the rest, then clears the saved state so a second call does nothing.
		/// </summary>
		private void RestoreRowsSate()
		{
			if ( selectedRows != null )
			{
				for ( int i = 0; i < selectedRows.Count; i++ )
				{
					UltraGridRow row = grid.ResolveRowLevel( ( string )selectedRows[i] );
					if ( row != null )
						row.Selected = true;
				}

				selectedRows = null;
			}
			if ( selectedCells != null )
			{
				for ( int i = 0; i < selectedCells.Count; i++ )
				{
					UltraGridCell cell = grid.ResolveCellLevel( ( string )selectedCells[i] );
					if ( cell != null )
						cell.Selected = true;
				}
				
				selectedCells = null;
			}
			if ( activeCell != null )
			{
				grid.DisplayLayout.ActiveCell = grid.ResolveCellLevel( activeCell );
				activeCell = null;
			}
			else if ( activeRow != null )
			{
				grid.DisplayLayout.ActiveRow = grid.ResolveRowLevel( activeRow );
				activeRow = null;
			}
		}
		
		/// <summary>
		/// Drops any saved selection and activation without restoring it.
		/// </summary>
		private void ResetRowsSate()
		{
			selectedRows = null;
			selectedCells = null;
			activeCell = null;
			activeRow = null;
		}
		
		/// <summary>
		/// Applies posted FilterColumn changes not yet applied, with event firing off on the state
		/// change processor. The decoded value is split on a control character and needs at least
		/// five parts; the fifth must be 'server' unless the source is not a DataView. Band-wide
		/// filters always apply, and so do root-level filters whose third and fourth parts are
		/// empty. Others apply only when those parts resolve to an existing row.
		/// </summary>
		private void ProcessFiltering( RowsCollection rows, StateChanges stateChanges, object datasource)
		{

			grid.StateChangesProcessor.FireEvents = false;
			for ( int i = 0; i < stateChanges.Count; i++ )
			{
				StateChange change = stateChanges[i];

				if ( change.Type == "FilterColumn" && !change.Applied )
				{
					string[] vals = RenderDHTMLGrid.UrlDecode(change.Value).Split( '\u0001' );

					if ( vals.Length > 4 && ( vals[4] == "server" || !(datasource is DataView)) )
					{
						UltraGridColumn column = grid.ResolveColumnLevel( change.Level );

						if ( column != null )
						{
							if ( rows.Band.RowFilterModeResolved == RowFilterMode.AllRowsInBand )
                                grid.StateChangesProcessor.ProcessFilterColumn( change, column );
							else if ( rows.Band.Index == 0 && vals[2] == String.Empty && vals[3] == String.Empty )
                                grid.StateChangesProcessor.ProcessFilterColumn( change, column );
							else
							{
								UltraGridRow matchingRow = grid.ResolveRowLevel( vals[2], vals[3] );
								if ( matchingRow != null )
                                    grid.StateChangesProcessor.ProcessFilterColumn( change, column );
							}
						}
					}
				} // if ...
			} // for ...
		}
	}//end of class
}//end of namespace
