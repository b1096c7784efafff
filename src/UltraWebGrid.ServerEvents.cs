/*
 * Declares the grid's server-side events and the methods that raise them. Each event keeps its
 * subscribers in a private multicast delegate through explicit add and remove accessors. Each
 * raise method first asks the matching Handled check whether any subscriber exists, builds one
 * event-args object and passes it to every subscriber. Cancellable events return the args' Cancel
 * flag so the calling grid code can abandon the action, and return false when nobody subscribed.
 * InitializeDataSource works differently: it defers to DataSourceID binding, uses the shared
 * firstTimeInit flag so it fires once, and returns true when it could not supply data.
 */
using System;
using System.CodeDom;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml.XPath;
using System.Data.SqlClient;
using System.Web;
using System.Security;
using System.Security.Permissions;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.Design;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region UltraWebGrid

	/// <summary>
	/// UltraWebGrid control class
	/// </summary>
	#region UltraWebGrid Class definition
    public partial class UltraWebGrid : BaseDataList, 
        IPostBackDataHandler, 
        IPostBackEventHandler, 
        IUltraLicensedComponent, 
        INamingContainer, 
        IGetClientSideEvents, 
        IPlugInConsumer, 
        IProvideDesignTimeHtml, 
        ICanEditNavBar, 
        ISupportPresetSerialization, 
        Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, 
        ICallbackEventHandler, 
        IResolveStyles, 
        IProvideImageDirectoryResolution,
        IXPathDataNavigable,
        Infragistics.WebUI.Shared.ISmartCallbackRender,
		Infragistics.WebUI.Shared.IProvideStyleSheet,
		Infragistics.WebUI.Shared.IProvideAppStyling,
		Infragistics.WebUI.Shared.IProvideDefaultStyles
    {
		#region Event Declarations

		#region Server side

		#region Server Side events

		// ColumnSizeChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_ColumnSizeChange"),
		LocalizedCategory("LC_Behavior")
		]
		public event ColumnSizeChangeEventHandler
			ColumnSizeChange
		{
			// Delegate.Combine appends the new handler to the invocation list, so several
			// subscribers run in the order they were added. Combining with a null field just
			// yields the new handler. The same pattern backs every event in this class.
			add { columnSizeChangeHandler = (ColumnSizeChangeEventHandler)System.Delegate.Combine(columnSizeChangeHandler, value); }
			// Delegate.Remove drops the last occurrence of the handler and yields null once the
			// list is empty. That null is what the Handled checks test, so unsubscribing the final
			// handler turns the event off again.
			remove { columnSizeChangeHandler = (ColumnSizeChangeEventHandler)System.Delegate.Remove(columnSizeChangeHandler, value); }
		}

		/// <summary>
		/// Method that is called when ColumnSizeChange event is raised
		/// </summary>
		public virtual bool OnColumnSizeChange(UltraGridColumn column, object newSize)
		{
			// The guard is required because invoking a null delegate field throws a
			// NullReferenceException. It also skips building the args object when nobody listens.
			if ( this.ColumnSizeChangeHandled() )
			{
				// The new size travels as an object, so its concrete type is whatever the caller
				// passed in.
				ColumnEventArgs e = new ColumnEventArgs( column, newSize );
				
				columnSizeChangeHandler( this, e );

				// Every subscriber receives the same args instance, so a later handler can
				// overwrite the Cancel value an earlier one set. The value returned is whatever
				// Cancel holds after the last handler has run.
				return e.Cancel;
			}

			// With no subscribers the resize is never cancelled, so the caller goes ahead.
			return false;
		}

		/// <summary>
		/// Callers elsewhere can use this check to skip work whose only purpose is to feed this
		/// event.
		/// </summary>
		internal bool ColumnSizeChangeHandled()
		{			
			return columnSizeChangeHandler != null;
		}
		
		// DblClick
		[
		LocalizedDescription("LD_UltraWebGrid_E_DblClick"),
		LocalizedCategory("LC_Behavior")
		]
		public event ClickEventHandler
			DblClick
		{
			add { dblClickHandler = (ClickEventHandler)System.Delegate.Combine(dblClickHandler, value); }
			remove { dblClickHandler = (ClickEventHandler)System.Delegate.Remove(dblClickHandler, value); }
		}

		/// <summary>
		/// Method that is called when DblClick event is raised
		/// </summary>
		public virtual void OnDblClick(UltraGridRow row, UltraGridColumn column, UltraGridCell cell)
		{
			// DblClick cannot be cancelled. The method returns nothing and raises the event only
			// when a subscriber exists.
			if ( this.DblClickHandled() )
			{
				ClickEventArgs e = new ClickEventArgs( row, column, cell );
				
				dblClickHandler( this, e );
			}
		}

		internal bool DblClickHandled()
		{			
			return dblClickHandler != null;
		}

		// DeleteRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_DeleteRow"),
		LocalizedCategory("LC_Data")
		]
		public event DeleteRowEventHandler
			DeleteRow
		{
			add { deleteRowHandler = (DeleteRowEventHandler)System.Delegate.Combine(deleteRowHandler, value); }
			remove { deleteRowHandler = (DeleteRowEventHandler)System.Delegate.Remove(deleteRowHandler, value); }
		}

		/// <summary>
		/// Method that is called when DeleteRow event is raised
		/// </summary>
		public virtual bool OnDeleteRow(UltraGridRow row, int index)
		{
			if ( this.DeleteRowHandled() )
			{
				// An index of -1 becomes a null second argument, and any other index is boxed. For
				// example, index 3 gives handlers a boxed 3, while -1 gives them null.
				RowEventArgs e = new RowEventArgs( row, ( index == -1 ? null : (object)index ) );
				
				deleteRowHandler( this, e );

				// When this returns true, the caller is expected to keep the row.
				return e.Cancel;
			}

			return false;
		}

		internal bool DeleteRowHandled()
		{			
			return deleteRowHandler != null;
		}

		// DeleteRowBatch
		[
		LocalizedDescription("LD_UltraWebGrid_E_DeleteRowBatch"),
		LocalizedCategory("LC_Data")
		]
		public event DeleteRowBatchEventHandler
			DeleteRowBatch
		{
			// Batch deletion has its own delegate, so subscribers of DeleteRow are not notified
			// through this event.
			add { deleteRowBatchHandler = (DeleteRowBatchEventHandler)System.Delegate.Combine(deleteRowBatchHandler, value); }
			remove { deleteRowBatchHandler = (DeleteRowBatchEventHandler)System.Delegate.Remove(deleteRowBatchHandler, value); }
		}

		/// <summary>
		/// Method that is called when DeleteRowBatch event is raised
		/// </summary>
		public virtual bool OnDeleteRowBatch(UltraGridRow row, int index)
		{
			if ( this.DeleteRowBatchHandled() )
			{
				// Uses the same -1-to-null mapping as OnDeleteRow, so both delete events present
				// the index identically.
				RowEventArgs e = new RowEventArgs( row, ( index == -1 ? null : (object)index ) );
				
				deleteRowBatchHandler( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool DeleteRowBatchHandled()
		{			
			return deleteRowBatchHandler != null;
		}
		
		// ExpandRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_ExpandRow"),
		LocalizedCategory("LC_Behavior")
		]
		public event ExpandRowEventHandler
			ExpandRow
		{
			add { expandRowHandler = (ExpandRowEventHandler)System.Delegate.Combine(expandRowHandler, value); }
			remove { expandRowHandler = (ExpandRowEventHandler)System.Delegate.Remove(expandRowHandler, value); }
		}

		/// <summary>
		/// Method that is called when ExpandRow event is raised
		/// </summary>
		public virtual bool OnExpandRow(UltraGridRow row)
		{
			if ( this.ExpandRowHandled() )
			{
				// Only the row is passed here, without any extra data.
				RowEventArgs e = new RowEventArgs( row );
				
				expandRowHandler( this, e );

				// When this returns true, the caller should leave the row collapsed.
				return e.Cancel;
			}

			return false;
		}

		internal bool ExpandRowHandled()
		{			
			return expandRowHandler != null;
		}

		// GroupColumn
		[
		LocalizedDescription("LD_UltraWebGrid_E_GroupColumn"),
		LocalizedCategory("LC_Behavior")
		]
		public event GroupColumnEventHandler
			GroupColumn
		{
			add { groupColumnHandler = (GroupColumnEventHandler)System.Delegate.Combine(groupColumnHandler, value); }
			remove { groupColumnHandler = (GroupColumnEventHandler)System.Delegate.Remove(groupColumnHandler, value); }
		}

		/// <summary>
		/// Method that is called when GroupColumn event is raised
		/// </summary>
		public virtual bool OnGroupColumn(UltraGridColumn column)
		{
			if ( this.GroupColumnHandled() )
			{
				// Only the column is passed; unlike ColumnSizeChange, no second value is supplied.
				ColumnEventArgs e = new ColumnEventArgs( column );
				
				groupColumnHandler( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool GroupColumnHandled()
		{			
			return groupColumnHandler != null;
		}

		// InitializeBand
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeBand"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeBandEventHandler
			InitializeBand
		{
			add { initializeBandHandler = (InitializeBandEventHandler)System.Delegate.Combine(initializeBandHandler, value); }
			remove { initializeBandHandler = (InitializeBandEventHandler)System.Delegate.Remove(initializeBandHandler, value); }
		}

		/// <summary>
		/// Method that is called when InitializeBand event is raised
		/// </summary>
		public virtual void OnInitializeBand(UltraGridBand band)
		{
			// InitializeBand is not cancellable, so subscribers can only change the band itself.
			if (this.InitializeBandHandled())
			{				
				BandEventArgs e = new BandEventArgs( band );
				
				initializeBandHandler(this, e);
			}

			// This runs whether or not a handler exists, and only after all handlers have
			// returned. A handler therefore sees the band's earlier IsInitialized value, and the
			// band is marked initialized even when nobody subscribed.
			band.IsInitialized = true;
		}

		internal bool InitializeBandHandled()
		{			
			return initializeBandHandler != null;
		}
	
		// InitializeDataSource
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeDataSource"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeDataSourceEventHandler
			InitializeDataSource
		{
			add { initializeDataSourceHandler = (InitializeDataSourceEventHandler)System.Delegate.Combine(initializeDataSourceHandler, value); }
			remove { initializeDataSourceHandler = (InitializeDataSourceEventHandler)System.Delegate.Remove(initializeDataSourceHandler, value); }
		}

		/// <summary>
		/// Method that is called when InitializeDataSource event is raised
		/// </summary>
		public virtual bool OnInitializeDataSource()
		{
			// NOTE: If only the BaseDataList.DataSourceID property is set and UltraWebGrid.DataSource is still null
			// OnInitializeDataSource should not be raised.
			if (IsBoundUsingDataSourceID)
				// Return false to so the rendering code tries to retrieve the data source from BaseDataList.DataSourceID
				return false;

			// Do not raise the InitializeDataSource event during postback handling to save the time of data grabbing
			if (!firstTimeInit)
				return !InitializeDataSourceHandled();

			// At this point the control is not bound through DataSourceID and firstTimeInit is
			// still set. With a handler, it returns false when the data source was supplied and
			// true when the handler cancelled. Without a handler, it returns true, as does a later
			// postback that has no handler.
			if ( InitializeDataSourceHandled() )
			{				
				DataSourceEventArgs e = new DataSourceEventArgs( this );
				
				initializeDataSourceHandler( this, e );

				// The flag is cleared only on success, so a cancelled first call leaves
				// firstTimeInit set and the event is raised again on the next call. After success,
				// later calls take the early return above and do not raise the event.
				if ( !e.Cancel )
					firstTimeInit = false;

				// A true result tells the caller that no data source was supplied by this event.
				return e.Cancel;
			}

			// On a first-time call with no subscriber, true reports that no data source was
			// obtained here.
			return true;
			
		}

		internal bool InitializeDataSourceHandled()
		{
			// DataSourceID binding counts as handled for other callers of this check. Inside
			// OnInitializeDataSource that case has already returned early, so there the check only
			// tests the delegate.
			if (IsBoundUsingDataSourceID)
				return true;
			return initializeDataSourceHandler != null;
		}

		// XmlHTTPRequest
		[
		LocalizedDescription("LD_UltraWebGrid_E_XmlHTTPRequest"),
		LocalizedCategory("LC_Behavior")
		]
		public event XmlHTTPRequestEventHandler
			XmlHTTPRequest
		{
			add { xmlHttpRequestHandler = (XmlHTTPRequestEventHandler)System.Delegate.Combine(xmlHttpRequestHandler, value); }
			remove { xmlHttpRequestHandler = (XmlHTTPRequestEventHandler)System.Delegate.Remove(xmlHttpRequestHandler, value); }
		}

		/// <summary>
		/// Method that is called when XmlHTTPRequest event is raised ( with rowDataKey of type string )
		/// </summary>
		public virtual bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, string rowDataKey, object data)
		{
			// This overload carries a single string row key, and the object[] overload below
			// carries a composite key. Both build the same args type and invoke the same delegate,
			// so subscribers must be prepared for either key form.
			if ( this.XmlHTTPRequestHandled() )
			{
				XmlHTTPRequestEventArgs e = new XmlHTTPRequestEventArgs( type, band, column, rowNo, rowDataKey, data );
				
				xmlHttpRequestHandler( this, e );

				// The returned Cancel value lets the request handling code stop processing the
				// request.
				return e.Cancel;
			}

			return false;
		}
		
		/// <summary>
		/// Method that is called when XmlHTTPRequest event is raised ( with rowDataKey of type object[] )
		/// </summary>
		public virtual bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, object[] rowDataKey, object data)
		{
			if ( this.XmlHTTPRequestHandled() )
			{
				// This is identical to the string-key overload except that the key array is handed
				// to the args object.
				XmlHTTPRequestEventArgs e = new XmlHTTPRequestEventArgs( type, band, column, rowNo, rowDataKey, data );
				
				xmlHttpRequestHandler( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool XmlHTTPRequestHandled()
		{			
			return xmlHttpRequestHandler != null;
		}

		// InitializeFooter
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeFooter"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeFooterEventHandler
			InitializeFooter
		{
			add { initializeFooterHandler = (InitializeFooterEventHandler)System.Delegate.Combine(initializeFooterHandler, value); }
			remove { initializeFooterHandler = (InitializeFooterEventHandler)System.Delegate.Remove(initializeFooterHandler, value); }
		}

		/// <summary>
		/// Method that is called when InitializeFooter event is raised
		/// </summary>
		public virtual void OnInitializeFooter(RowsCollection rows)
		{
			// The footer event receives the whole rows collection, not a single row. It cannot be
			// cancelled.
			if ( this.InitializeFooterHandled() )
			{
				FooterEventArgs e = new FooterEventArgs( rows );
				
				initializeFooterHandler( this, e );
			}
		}

		internal bool InitializeFooterHandled()
		{			
			return initializeFooterHandler != null;
		}

		// InitializeLayout
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeLayout"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeLayoutEventHandler
			InitializeLayout
		{
			add { initializeLayoutHandler = (InitializeLayoutEventHandler)System.Delegate.Combine(initializeLayoutHandler, value); }
			remove { initializeLayoutHandler = (InitializeLayoutEventHandler)System.Delegate.Remove(initializeLayoutHandler, value); }
		}

		/// <summary>
		/// Method that is called when InitializeLayout event is raised
		/// </summary>
		public virtual void OnInitializeLayout(UltraGridLayout layout)
		{
			if ( this.InitializeLayoutHandled() )
			{
				// The layout object is passed directly, so any changes a handler makes to it
				// affect that layout.
				LayoutEventArgs e = new LayoutEventArgs( layout );
				
				initializeLayoutHandler( this, e );
			}
		}

		internal bool InitializeLayoutHandled()
		{			
			return initializeLayoutHandler != null;
		}

		// InitializeRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeRow"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeRowEventHandler
			InitializeRow
		{
			add { initializeRowHandler = (InitializeRowEventHandler)System.Delegate.Combine(initializeRowHandler, value); }
			remove { initializeRowHandler = (InitializeRowEventHandler)System.Delegate.Remove(initializeRowHandler, value); }
		}
		
		// Added another OnInitializeRow method that will take a data object. This is useful in cases when the
		// value that is needed during initialization is a column that has not yet been loaded and therefore
		// indexing into the cells to retrieve the val fails.
		//
		/// <summary>
		/// Method that is called when InitializeRow event is raised
		/// </summary>
		public virtual void OnInitializeRow(UltraGridRow row)
		{
			if ( this.InitializeRowHandled() )
			{
				// While the handler runs, the row is flagged as being inside InitializeRow, so row
				// code can tell it is being called from this event. A null row is allowed: the
				// flag is skipped and handlers receive null.
				if (row != null)
					row.InInitializeRowEvent = true;

				RowEventArgs e = new RowEventArgs( row );
				
				initializeRowHandler( this, e );

				// The flag is cleared after all handlers have returned, restoring the row's normal
				// state.
				if (row != null)
					row.InInitializeRowEvent = false;
			}
		}

		/// <summary>
		/// Method that is called when InitializeRow event is raised
		/// </summary>
		public virtual void OnInitializeRow(UltraGridRow row, object data)
		{
			if ( this.InitializeRowHandled() )
			{
				if (row != null)
					row.InInitializeRowEvent = true;

				// Handlers receive the data object alongside the row, so they can read values that
				// the row's cells may not hold yet. The in-event flag is handled exactly as in the
				// single-argument overload.
				RowEventArgs e = new RowEventArgs( row, data );
				
				initializeRowHandler( this, e );

				if (row != null)
					row.InInitializeRowEvent = false;
			}
		}

		/// <summary>
		/// Both InitializeRow overloads share this check and the same delegate. A subscriber is
		/// notified through whichever overload the caller uses.
		/// </summary>
		internal bool InitializeRowHandled()
		{			
			return initializeRowHandler != null;
		}

		// InitializeGroupByRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeGroupByRow"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeGroupByRowEventHandler
			InitializeGroupByRow
		{
			add { initializeGroupByRowHandler = (InitializeGroupByRowEventHandler)System.Delegate.Combine(initializeGroupByRowHandler, value); }
			remove { initializeGroupByRowHandler = (InitializeGroupByRowEventHandler)System.Delegate.Remove(initializeGroupByRowHandler, value); }
		}

		/// <summary>
		/// Method that is called when InitializeGroupByRow event is raised
		/// </summary>
		public virtual void OnInitializeGroupByRow(GroupByRow row)
		{
			if ( this.InitializeGroupByRowHandled() )
			{
				// Group-by rows use their own delegate, so a handler attached only to
				// InitializeRow is not notified through this event. The args type is the same
				// RowEventArgs.
				RowEventArgs e = new RowEventArgs( row );
				
				initializeGroupByRowHandler( this, e );
			}
		}

		internal bool InitializeGroupByRowHandled()
		{			
			return initializeGroupByRowHandler != null;
		}

		// MoveRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_MoveRow"),
		LocalizedCategory("LC_Behavior")
		]
		public event MoveRowEventHandler
			MoveRow
		{
			add { moveRowHandler = (MoveRowEventHandler)System.Delegate.Combine(moveRowHandler, value); }
			remove { moveRowHandler = (MoveRowEventHandler)System.Delegate.Remove(moveRowHandler, value); }
		}

		/// <summary>
		/// Method that is called when MoveRow event is raised
		/// </summary>
		public virtual bool OnMoveRow(UltraGridRow row, object data)
		{
			if ( this.MoveRowHandled() )
			{
				// The data object is passed through to handlers as given, with no mapping like the
				// -1 handling in the delete events.
				RowEventArgs e = new RowEventArgs( row, data );
				
				moveRowHandler( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool MoveRowHandled()
		{			
			return moveRowHandler != null;
		}

		// PageIndexChanged
		[
		LocalizedDescription("LD_UltraWebGrid_E_PageIndexChanged"),
		LocalizedCategory("LC_Behavior")
		]
		public event PageIndexChangedEventHandler
			PageIndexChanged
		{
			add { pageIndexChangedHandler = (PageIndexChangedEventHandler)System.Delegate.Combine(pageIndexChangedHandler, value); }
			remove { pageIndexChangedHandler = (PageIndexChangedEventHandler)System.Delegate.Remove(pageIndexChangedHandler, value); }
		}

		/// <summary>
		/// Method that is called when PageIndexChanged event is raised
		/// </summary>
		public virtual bool OnPageIndexChanged(int newPageIndex, int oldPageIndex)
		{
			if ( this.PageIndexChangedHandled() )
			{
				// The new page index is passed first and the old one second. For a move from page
				// 2 to page 3, the args are built as (3, 2).
				PageEventArgs e = new PageEventArgs( newPageIndex, oldPageIndex );
				
				pageIndexChangedHandler( this, e );

				// When this returns true, the caller is expected to stay on the old page.
				return e.Cancel;
			}

			return false;
		}

		internal bool PageIndexChangedHandled()
		{			
			return pageIndexChangedHandler != null;
		}

		// RowSizeChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_RowSizeChange"),
		LocalizedCategory("LC_Behavior")
		]
		public event RowSizeChangeEventHandler
			RowSizeChange
		{
			add { rowSizeChangeHandler = (RowSizeChangeEventHandler)System.Delegate.Combine(rowSizeChangeHandler, value); }
			remove { rowSizeChangeHandler = (RowSizeChangeEventHandler)System.Delegate.Remove(rowSizeChangeHandler, value); }
		}

		/// <summary>
		/// Method that is called when RowSizeChange event is raised
		/// </summary>
		public virtual bool OnRowSizeChange(UltraGridRow row)
		{
			if ( this.RowSizeChangeHandled() )
			{
				RowEventArgs e = new RowEventArgs( row );
				
				rowSizeChangeHandler( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool RowSizeChangeHandled()
		{			
			return rowSizeChangeHandler != null;
		}

		// SelectedCellsChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_SelectedCellsChange"),
		LocalizedCategory("LC_Selection")
		]
		public event SelectedCellsChangeEventHandler
			SelectedCellsChange
		{
			add { selectedCellsChangeHandler = (SelectedCellsChangeEventHandler)System.Delegate.Combine(selectedCellsChangeHandler, value); }
			remove { selectedCellsChangeHandler = (SelectedCellsChangeEventHandler)System.Delegate.Remove(selectedCellsChangeHandler, value); }
		}

		/// <summary>
		/// Method that is called when SelectedCellsChange event is raised
		/// </summary>
		public virtual bool OnSelectedCellsChange(SelectedCellsCollection selectedCells)
		{
            if ( this.SelectedCellsChangeHandled() )
            {
                // The selected-cells collection is passed as given.
                SelectedCellsEventArgs e = new SelectedCellsEventArgs( selectedCells );

                selectedCellsChangeHandler( this, e );

                // When this returns true, the caller should not apply the new cell selection.
                return e.Cancel;
            }

			return false;
		}

		internal bool SelectedCellsChangeHandled()
		{			
			return selectedCellsChangeHandler != null;
		}

		// SelectedColumnsChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_SelectedColumnsChange"),
		LocalizedCategory("LC_Selection")
		]
		public event SelectedColumnsChangeEventHandler
			SelectedColumnsChange
		{
			add { selectedColumnsChangeHandler = (SelectedColumnsChangeEventHandler)System.Delegate.Combine(selectedColumnsChangeHandler, value); }
			remove { selectedColumnsChangeHandler = (SelectedColumnsChangeEventHandler)System.Delegate.Remove(selectedColumnsChangeHandler, value); }
		}

		/// <summary>
		/// This check is declared before its raise method but works the same way: it is true only
		/// while at least one handler is subscribed.
		/// </summary>
		internal bool SelectedColumnsChangeHandled()
		{			
			return selectedColumnsChangeHandler != null;
		}

		/// <summary>
		/// Method that is called when SelectedColumnsChange event is raised
		/// </summary>
		public virtual bool OnSelectedColumnsChange(SelectedColsCollection selectedCols)
		{
			if ( this.SelectedColumnsChangeHandled() )
			{
				// The selected-columns collection is passed as given.
				SelectedColumnsEventArgs e = new SelectedColumnsEventArgs( selectedCols );
                
				selectedColumnsChangeHandler( this, e );

				// When this returns true, the caller should not apply the new column selection.
				return e.Cancel;
			}

			return false;
		}

		// SelectedRowsChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_SelectedRowsChange"),
		LocalizedCategory("LC_Selection")
		]
		public event SelectedRowsChangeEventHandler
			SelectedRowsChange
		{
			add { selectedRowsChangeHandler = (SelectedRowsChangeEventHandler)System.Delegate.Combine(selectedRowsChangeHandler, value); }
			remove { selectedRowsChangeHandler = (SelectedRowsChangeEventHandler)System.Delegate.Remove(selectedRowsChangeHandler, value); }
		}

		/// <summary>
		/// Method that is called when SelectedRowsChange event is raised
		/// </summary>
		public virtual bool OnSelectedRowsChange( SelectedRowsCollection selectedRows )
		{
			if ( this.SelectedRowsChangeHandled() )
			{
				// The selected-rows collection is passed as given.
				SelectedRowsEventArgs e = new SelectedRowsEventArgs( selectedRows );
				
				selectedRowsChangeHandler( this, e );

				// When this returns true, the caller should not apply the new row selection.
				return e.Cancel;
			}

			return false;
		}

		internal bool SelectedRowsChangeHandled()
		{			
			return selectedRowsChangeHandler != null;
		}

		/// <summary>
		/// Raises the SortColumn server event
		/// </summary>
		[
		LocalizedDescription("LD_UltraWebGrid_E_SortColumn"),
		LocalizedCategory("LC_Behavior")
		]
		public event SortColumnEventHandler
			SortColumn
		{
			add { sortColumnHandler = (SortColumnEventHandler)System.Delegate.Combine(sortColumnHandler, value); }
			remove { sortColumnHandler = (SortColumnEventHandler)System.Delegate.Remove(sortColumnHandler, value); }
		}

		/// <summary>
		/// Method that is called when SortColumn event is raised
		/// </summary>
		public virtual bool OnSortColumn(int bandNo, int columnNo)
		{
			// This overload passes only the band and column numbers. The shiftKey overload below
			// uses the same delegate and differs only in what it puts into the args.
			if ( this.SortColumnHandled() )
			{
				SortColumnEventArgs e = new SortColumnEventArgs( bandNo, columnNo );
				
				sortColumnHandler( this, e );
				
				// When this returns true, the caller should not sort.
				return e.Cancel;
			}

			return false;
		}

		/// <summary>
		/// Method that is called when SortColumn event is raised
		/// </summary>
		public virtual bool OnSortColumn(int bandNo, int columnNo, bool shiftKey )
		{
			if ( this.SortColumnHandled() )
			{
				// The shift key state is passed along with the band and column numbers.
				SortColumnEventArgs e = new SortColumnEventArgs( bandNo, columnNo, shiftKey );
				
				sortColumnHandler( this, e );
				
				// As with the two-argument overload, the result is the Cancel value after all
				// handlers have run.
				return e.Cancel;
			}

			return false;
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion UltraWebGrid Class definition
    #endregion
}
