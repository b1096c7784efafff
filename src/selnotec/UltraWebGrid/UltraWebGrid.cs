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
			add { ad = (ColumnSizeChangeEventHandler)System.Delegate.Combine(ad, value); }
			remove { ad = (ColumnSizeChangeEventHandler)System.Delegate.Remove(ad, value); }
		}

		/// <summary>
		/// Method that is called when ColumnSizeChange event is raised
		/// </summary>
		public virtual bool OnColumnSizeChange(UltraGridColumn column, object newSize)
		{
			if ( this.ColumnSizeChangeHandled() )
			{
				ColumnEventArgs e = new ColumnEventArgs( column, newSize );
				
				ad( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool ColumnSizeChangeHandled()
		{			
			return ad != null;
		}
		
		// DblClick
		[
		LocalizedDescription("LD_UltraWebGrid_E_DblClick"),
		LocalizedCategory("LC_Behavior")
		]
		public event ClickEventHandler
			DblClick
		{
			add { ae = (ClickEventHandler)System.Delegate.Combine(ae, value); }
			remove { ae = (ClickEventHandler)System.Delegate.Remove(ae, value); }
		}

		/// <summary>
		/// Method that is called when DblClick event is raised
		/// </summary>
		public virtual void OnDblClick(UltraGridRow row, UltraGridColumn column, UltraGridCell cell)
		{
			if ( this.DblClickHandled() )
			{
				ClickEventArgs e = new ClickEventArgs( row, column, cell );
				
				ae( this, e );
			}
		}

		internal bool DblClickHandled()
		{			
			return ae != null;
		}

		// DeleteRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_DeleteRow"),
		LocalizedCategory("LC_Data")
		]
		public event DeleteRowEventHandler
			DeleteRow
		{
			add { af = (DeleteRowEventHandler)System.Delegate.Combine(af, value); }
			remove { af = (DeleteRowEventHandler)System.Delegate.Remove(af, value); }
		}

		/// <summary>
		/// Method that is called when DeleteRow event is raised
		/// </summary>
		public virtual bool OnDeleteRow(UltraGridRow row, int index)
		{
			if ( this.DeleteRowHandled() )
			{
				RowEventArgs e = new RowEventArgs( row, ( index == -1 ? null : (object)index ) );
				
				af( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool DeleteRowHandled()
		{			
			return af != null;
		}

		// DeleteRowBatch
		[
		LocalizedDescription("LD_UltraWebGrid_E_DeleteRowBatch"),
		LocalizedCategory("LC_Data")
		]
		public event DeleteRowBatchEventHandler
			DeleteRowBatch
		{
			add { ag = (DeleteRowBatchEventHandler)System.Delegate.Combine(ag, value); }
			remove { ag = (DeleteRowBatchEventHandler)System.Delegate.Remove(ag, value); }
		}

		/// <summary>
		/// Method that is called when DeleteRowBatch event is raised
		/// </summary>
		public virtual bool OnDeleteRowBatch(UltraGridRow row, int index)
		{
			if ( this.DeleteRowBatchHandled() )
			{
				RowEventArgs e = new RowEventArgs( row, ( index == -1 ? null : (object)index ) );
				
				ag( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool DeleteRowBatchHandled()
		{			
			return ag != null;
		}
		
		// ExpandRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_ExpandRow"),
		LocalizedCategory("LC_Behavior")
		]
		public event ExpandRowEventHandler
			ExpandRow
		{
			add { ah = (ExpandRowEventHandler)System.Delegate.Combine(ah, value); }
			remove { ah = (ExpandRowEventHandler)System.Delegate.Remove(ah, value); }
		}

		/// <summary>
		/// Method that is called when ExpandRow event is raised
		/// </summary>
		public virtual bool OnExpandRow(UltraGridRow row)
		{
			if ( this.ExpandRowHandled() )
			{
				RowEventArgs e = new RowEventArgs( row );
				
				ah( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool ExpandRowHandled()
		{			
			return ah != null;
		}

		// GroupColumn
		[
		LocalizedDescription("LD_UltraWebGrid_E_GroupColumn"),
		LocalizedCategory("LC_Behavior")
		]
		public event GroupColumnEventHandler
			GroupColumn
		{
			add { ai = (GroupColumnEventHandler)System.Delegate.Combine(ai, value); }
			remove { ai = (GroupColumnEventHandler)System.Delegate.Remove(ai, value); }
		}

		/// <summary>
		/// Method that is called when GroupColumn event is raised
		/// </summary>
		public virtual bool OnGroupColumn(UltraGridColumn column)
		{
			if ( this.GroupColumnHandled() )
			{
				ColumnEventArgs e = new ColumnEventArgs( column );
				
				ai( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool GroupColumnHandled()
		{			
			return ai != null;
		}

		// InitializeBand
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeBand"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeBandEventHandler
			InitializeBand
		{
			add { aj = (InitializeBandEventHandler)System.Delegate.Combine(aj, value); }
			remove { aj = (InitializeBandEventHandler)System.Delegate.Remove(aj, value); }
		}

		/// <summary>
		/// Method that is called when InitializeBand event is raised
		/// </summary>
		public virtual void OnInitializeBand(UltraGridBand band)
		{
			if (this.InitializeBandHandled())
			{				
				BandEventArgs e = new BandEventArgs( band );
				
				aj(this, e);
			}

			band.IsInitialized = true;
		}

		internal bool InitializeBandHandled()
		{			
			return aj != null;
		}
	
		// InitializeDataSource
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeDataSource"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeDataSourceEventHandler
			InitializeDataSource
		{
			add { ak = (InitializeDataSourceEventHandler)System.Delegate.Combine(ak, value); }
			remove { ak = (InitializeDataSourceEventHandler)System.Delegate.Remove(ak, value); }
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

			// NAS 10.2
			// Do not raise the InitializeDataSource event during postback handling to save the time of data grabbing
			if (!firstTimeInit)
				return !InitializeDataSourceHandled();

			if ( InitializeDataSourceHandled() )
			{				
				DataSourceEventArgs e = new DataSourceEventArgs( this );
				
				ak( this, e );

				if ( !e.Cancel )
					firstTimeInit = false;

				return e.Cancel;
			}

			return true;
			
		}

		internal bool InitializeDataSourceHandled()
		{
			if (IsBoundUsingDataSourceID)
				return true;
			return ak != null;
		}

		// XmlHTTPRequest
		[
		LocalizedDescription("LD_UltraWebGrid_E_XmlHTTPRequest"),
		LocalizedCategory("LC_Behavior")
		]
		public event XmlHTTPRequestEventHandler
			XmlHTTPRequest
		{
			add { am = (XmlHTTPRequestEventHandler)System.Delegate.Combine(am, value); }
			remove { am = (XmlHTTPRequestEventHandler)System.Delegate.Remove(am, value); }
		}

		/// <summary>
		/// Method that is called when XmlHTTPRequest event is raised ( with rowDataKey of type string )
		/// </summary>
		public virtual bool OnXmlHTTPRequest(XmlHTTPRequestType type, UltraGridBand band, UltraGridColumn column, int rowNo, string rowDataKey, object data)
		{
			if ( this.XmlHTTPRequestHandled() )
			{
				XmlHTTPRequestEventArgs e = new XmlHTTPRequestEventArgs( type, band, column, rowNo, rowDataKey, data );
				
				am( this, e );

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
				XmlHTTPRequestEventArgs e = new XmlHTTPRequestEventArgs( type, band, column, rowNo, rowDataKey, data );
				
				am( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool XmlHTTPRequestHandled()
		{			
			return am != null;
		}

		// InitializeFooter
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeFooter"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeFooterEventHandler
			InitializeFooter
		{
			add { an = (InitializeFooterEventHandler)System.Delegate.Combine(an, value); }
			remove { an = (InitializeFooterEventHandler)System.Delegate.Remove(an, value); }
		}

		/// <summary>
		/// Method that is called when InitializeFooter event is raised
		/// </summary>
		public virtual void OnInitializeFooter(RowsCollection rows)
		{
			if ( this.InitializeFooterHandled() )
			{
				FooterEventArgs e = new FooterEventArgs( rows );
				
				an( this, e );
			}
		}

		internal bool InitializeFooterHandled()
		{			
			return an != null;
		}

		// InitializeLayout
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeLayout"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeLayoutEventHandler
			InitializeLayout
		{
			add { ap = (InitializeLayoutEventHandler)System.Delegate.Combine(ap, value); }
			remove { ap = (InitializeLayoutEventHandler)System.Delegate.Remove(ap, value); }
		}

		/// <summary>
		/// Method that is called when InitializeLayout event is raised
		/// </summary>
		public virtual void OnInitializeLayout(UltraGridLayout layout)
		{
			if ( this.InitializeLayoutHandled() )
			{
				LayoutEventArgs e = new LayoutEventArgs( layout );
				
				ap( this, e );
			}
		}

		internal bool InitializeLayoutHandled()
		{			
			return ap != null;
		}

		// InitializeRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeRow"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeRowEventHandler
			InitializeRow
		{
			add { aq = (InitializeRowEventHandler)System.Delegate.Combine(aq, value); }
			remove { aq = (InitializeRowEventHandler)System.Delegate.Remove(aq, value); }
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
				if (row != null)
					row.InInitializeRowEvent = true;

				RowEventArgs e = new RowEventArgs( row );
				
				aq( this, e );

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

				RowEventArgs e = new RowEventArgs( row, data );
				
				aq( this, e );

				if (row != null)
					row.InInitializeRowEvent = false;
			}
		}

		internal bool InitializeRowHandled()
		{			
			return aq != null;
		}

		// InitializeGroupByRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_InitializeGroupByRow"),
		LocalizedCategory("LC_Initialization")
		]
		public event InitializeGroupByRowEventHandler
			InitializeGroupByRow
		{
			add { ar = (InitializeGroupByRowEventHandler)System.Delegate.Combine(ar, value); }
			remove { ar = (InitializeGroupByRowEventHandler)System.Delegate.Remove(ar, value); }
		}

		/// <summary>
		/// Method that is called when InitializeGroupByRow event is raised
		/// </summary>
		public virtual void OnInitializeGroupByRow(GroupByRow row)
		{
			if ( this.InitializeGroupByRowHandled() )
			{
				RowEventArgs e = new RowEventArgs( row );
				
				ar( this, e );
			}
		}

		internal bool InitializeGroupByRowHandled()
		{			
			return ar != null;
		}

		// MoveRow
		[
		LocalizedDescription("LD_UltraWebGrid_E_MoveRow"),
		LocalizedCategory("LC_Behavior")
		]
		public event MoveRowEventHandler
			MoveRow
		{
			add { at = (MoveRowEventHandler)System.Delegate.Combine(at, value); }
			remove { at = (MoveRowEventHandler)System.Delegate.Remove(at, value); }
		}

		/// <summary>
		/// Method that is called when MoveRow event is raised
		/// </summary>
		public virtual bool OnMoveRow(UltraGridRow row, object data)
		{
			if ( this.MoveRowHandled() )
			{
				RowEventArgs e = new RowEventArgs( row, data );
				
				at( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool MoveRowHandled()
		{			
			return at != null;
		}

		// PageIndexChanged
		[
		LocalizedDescription("LD_UltraWebGrid_E_PageIndexChanged"),
		LocalizedCategory("LC_Behavior")
		]
		public event PageIndexChangedEventHandler
			PageIndexChanged
		{
			add { au = (PageIndexChangedEventHandler)System.Delegate.Combine(au, value); }
			remove { au = (PageIndexChangedEventHandler)System.Delegate.Remove(au, value); }
		}

		/// <summary>
		/// Method that is called when PageIndexChanged event is raised
		/// </summary>
		public virtual bool OnPageIndexChanged(int newPageIndex, int oldPageIndex)
		{
			if ( this.PageIndexChangedHandled() )
			{
				PageEventArgs e = new PageEventArgs( newPageIndex, oldPageIndex );
				
				au( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool PageIndexChangedHandled()
		{			
			return au != null;
		}

		// RowSizeChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_RowSizeChange"),
		LocalizedCategory("LC_Behavior")
		]
		public event RowSizeChangeEventHandler
			RowSizeChange
		{
			add { av = (RowSizeChangeEventHandler)System.Delegate.Combine(av, value); }
			remove { av = (RowSizeChangeEventHandler)System.Delegate.Remove(av, value); }
		}

		/// <summary>
		/// Method that is called when RowSizeChange event is raised
		/// </summary>
		public virtual bool OnRowSizeChange(UltraGridRow row)
		{
			if ( this.RowSizeChangeHandled() )
			{
				RowEventArgs e = new RowEventArgs( row );
				
				av( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool RowSizeChangeHandled()
		{			
			return av != null;
		}

		// SelectedCellsChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_SelectedCellsChange"),
		LocalizedCategory("LC_Selection")
		]
		public event SelectedCellsChangeEventHandler
			SelectedCellsChange
		{
			add { aw = (SelectedCellsChangeEventHandler)System.Delegate.Combine(aw, value); }
			remove { aw = (SelectedCellsChangeEventHandler)System.Delegate.Remove(aw, value); }
		}

		/// <summary>
		/// Method that is called when SelectedCellsChange event is raised
		/// </summary>
		public virtual bool OnSelectedCellsChange(SelectedCellsCollection selectedCells)
		{
            if ( this.SelectedCellsChangeHandled() )
            {
                SelectedCellsEventArgs e = new SelectedCellsEventArgs( selectedCells );

                aw( this, e );

                return e.Cancel;
            }

			return false;
		}

		internal bool SelectedCellsChangeHandled()
		{			
			return aw != null;
		}

		// SelectedColumnsChange
		[
		LocalizedDescription("LD_UltraWebGrid_E_SelectedColumnsChange"),
		LocalizedCategory("LC_Selection")
		]
		public event SelectedColumnsChangeEventHandler
			SelectedColumnsChange
		{
			add { ax = (SelectedColumnsChangeEventHandler)System.Delegate.Combine(ax, value); }
			remove { ax = (SelectedColumnsChangeEventHandler)System.Delegate.Remove(ax, value); }
		}

		internal bool SelectedColumnsChangeHandled()
		{			
			return ax != null;
		}

		/// <summary>
		/// Method that is called when SelectedColumnsChange event is raised
		/// </summary>
		public virtual bool OnSelectedColumnsChange(SelectedColsCollection selectedCols)
		{
			if ( this.SelectedColumnsChangeHandled() )
			{
				SelectedColumnsEventArgs e = new SelectedColumnsEventArgs( selectedCols );
                
				ax( this, e );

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
			add { ay = (SelectedRowsChangeEventHandler)System.Delegate.Combine(ay, value); }
			remove { ay = (SelectedRowsChangeEventHandler)System.Delegate.Remove(ay, value); }
		}

		/// <summary>
		/// Method that is called when SelectedRowsChange event is raised
		/// </summary>
		public virtual bool OnSelectedRowsChange( SelectedRowsCollection selectedRows )
		{
			if ( this.SelectedRowsChangeHandled() )
			{
				SelectedRowsEventArgs e = new SelectedRowsEventArgs( selectedRows );
				
				ay( this, e );

				return e.Cancel;
			}

			return false;
		}

		internal bool SelectedRowsChangeHandled()
		{			
			return ay != null;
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
			add { az = (SortColumnEventHandler)System.Delegate.Combine(az, value); }
			remove { az = (SortColumnEventHandler)System.Delegate.Remove(az, value); }
		}

		/// <summary>
		/// Method that is called when SortColumn event is raised
		/// </summary>
		public virtual bool OnSortColumn(int bandNo, int columnNo)
		{
			if ( this.SortColumnHandled() )
			{
				SortColumnEventArgs e = new SortColumnEventArgs( bandNo, columnNo );
				
				az( this, e );
				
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
				SortColumnEventArgs e = new SortColumnEventArgs( bandNo, columnNo, shiftKey );
				
				az( this, e );
				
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
