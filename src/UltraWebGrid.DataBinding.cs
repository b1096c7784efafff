namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	using Infragistics.WebUI.CalcEngine;
	using Infragistics.WebUI.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Util.Serialization;
	using Infragistics.WebUI.WebControls;

	public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, INamingContainer, IGetClientSideEvents, IPlugInConsumer, IProvideDesignTimeHtml, ICanEditNavBar, ISupportPresetSerialization, IUltraCalcParticipant, ICallbackEventHandler, IResolveStyles, IProvideImageDirectoryResolution, IXPathDataNavigable, ISmartCallbackRender, IProvideStyleSheet, IProvideAppStyling, IProvideDefaultStyles
	{
		#region Alpha Data Binding Code
		/// <summary>
		/// Gets or sets the schema of the fields of the bound data source.
		/// </summary>
		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Web.UI.Design.IDataSourceFieldSchema[] DataSourceSchema
		{
			get 
			{
				return this.dataSourceSchema;
			}
			
			set 
			{
				this.dataSourceSchema = value;
			}
		}

		/// <summary>
		/// Performs a databind using the current <see cref="BaseDataList.DataSource"/> or, when bound by DataSourceID, the data source control's views.
		/// </summary>
		public override void DataBind() 
		{
			base.DataBind();
			if ( this.DataSource == null && this.IsBoundUsingDataSourceID )
			{
				// Get the top view
				HierarchicalDataSourceView hdsView	= this.GetHierarchicalDataSourceView();
				IHierarchicalEnumerable		ile		= null;

				if ( hdsView != null )
				{
					DataSourceView tdsView = this.GetTopHierarchicalView();

					if (tdsView != null)
						this.SetupDataSourceView(tdsView);

					try
					{
						ile = hdsView.Select();                
					}
					catch (NullReferenceException)
					{
						ile = null;
					}
				}

				// IF not null, use it
				if ( ile != null )
					this.dataBinding.DataBind( ile, string.Empty );

					// Else use a standard DataSourceView select
				else
				{
					DataSourceView dsView	= this.GetDataSourceView(this.DataMember);

					if ( dsView != null ) 
					{
						this.SetupDataSourceView(dsView);
						try
						{
							dsView.Select( dsArguments, this.DataSourceViewSelectCallBack );
						}
						catch (System.Data.OleDb.OleDbException)
						{
							throw;
						}
						catch (System.Data.SqlClient.SqlException)
						{
							throw;
						}
						catch (System.Security.SecurityException)
						{
							throw;
						}
						catch(Exception)
						{
                            if (!this.IsDesign)
							    throw;
						}
					}
						// As a last resort
					else 
					{
						// Get all the data from the source and DataBind
						try 
						{
							dataBinding.DataBind( this.GetData(), string.Empty );
						}
						catch (HttpException)
						{
						}
					}
				}

			}
			else
			{
				dataBinding.DataBind( this.DataSource, this.DataMember );
			}

			// The cell items of templated columns, as CreateChildControls makes them from the rows
			this.InstantiateCellItems( this.DisplayLayout.Rows );
			this.FillCellItemsControlsCollection( this.DisplayLayout.Rows );

			this.ChildControlsCreated = true;

			#region CalcManagerSupport
#pragma warning disable 1690
			if (this.lastCalcManagerGridRegisteredTo != null)
			{
				this.UnRegisterFromCalcManager();
				this.RegisterWithCalcManager();
			}
#pragma warning restore 1690
			#endregion CalcManagerSupport

			this.ViewState[ "_!ItemCount" ] = this.Rows.Count;			
			if ( this.DropDownCombo )
			{
				IDataBindable db = this.Parent as IDataBindable;

				// Disable a recursive databind...
				if ( db != null )
					db.RequiresDataBinding = false;
			}

			if ( !this.IsDesign )
			{
				for ( int i = 0; i < this.Bands.Count; i++ )
				{
					UltraGridBand band = this.Bands[i];
					
					for ( int j = 0; j < band.Columns.Count; j++ )
					{
						UltraGridColumn column = band.Columns[j];
						
						if ( column.HasValueList && column.ValueList.DataSourceID != null && column.ValueList.DataSourceID.Length > 0 )
							column.ValueList.DataBind();
					}
				}
			}
			
		}

		private void SetupDataSourceView( DataSourceView dsView )
		{
			if ( dsView == null ) 
				return;

			// Create a DataSource Arguments object			
			dsArguments = new DataSourceSelectArguments();


			#region Supporting Paging And LoadOnDemand...
			// Supporting paging
			if( dsView.CanPage && dsView.CanRetrieveTotalRowCount )
			{
				if ( this.DisplayLayout.Pager.AllowPaging )
				{
					dsArguments.RetrieveTotalRowCount = true;
					dsArguments.MaximumRows           = this.DisplayLayout.Pager.PageSize;
					dsArguments.StartRowIndex         = this.DisplayLayout.Pager.PageSize * ( this.DisplayLayout.Pager.CurrentPageIndex - 1 );
				}
				else if( this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && 
					this.DisplayLayout.RowsRange > 0 )
				{
					dsArguments.RetrieveTotalRowCount = true;  
					dsArguments.MaximumRows           = this.DisplayLayout.getRowsRange();
					dsArguments.StartRowIndex         = this.rowToStart;
				}
			}
			#endregion Supporting Paging And LoadOnDemand...

			#region Supporting SortOrder...
			if ( dsView.CanSort )
			{				
				if ( string.IsNullOrEmpty( this.SortOrderReturned ) )
					dsArguments.SortExpression = this.SortOrder;
				else
				{
					string[] array = this.SortOrderReturned.Split(';');
					dsArguments.SortExpression = array[0];
				}
			}			
			#endregion Supporting SortOrder...

		}

        /// <summary>
        /// Gets or sets the identifier of the data source control that supplies data for this control.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string BoundDataSourceID
		{
			get 
			{
				return this.boundDataSourceID;
			}
			
			set 
			{
				this.boundDataSourceID = value;
			}
		}

        /// <summary>
        /// Gets or sets the identifier of the data source used at design time.
        /// </summary>
		/// <exclude />
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DesignDataSourceID
		{
			get 
			{
				return this.designDataSourceID;
			}
			
			set 
			{
				this.designDataSourceID = value;
			}
		}

		/// <summary>
		/// Returns a DataSourceView
		/// </summary>
		/// <param name="viewName">Specify the view's name</param>
		protected DataSourceView GetDataSourceView( string viewName )
		{
			if ( this.IsBoundUsingDataSourceID )
			{
				Control boundControl = null;

				try
				{
					if ( this.Page != null )
						boundControl = this.Page.FindControl( this.DataSourceID );
				}
				catch (HttpException)
				{
					boundControl = null;
				}

				// Get the control using the UniqueId
				if ( boundControl == null )
				{
					// try recursing through the parents to find
					// the control based on the UniqueId
					//
					Control parent;

					for ( parent = this.Parent; parent != null && boundControl == null; boundControl = parent.FindControl( this.DataSourceID ), parent = parent.Parent );

					if ( boundControl == null )
						return null;
				}

				// get a data source from the bound control
				
				IDataSource dataSource = boundControl as IDataSource;

				if ( dataSource == null )
					return null;

				// Get a view from the data source/set of view names
				ICollection views					= dataSource.GetViewNames();
				
				if (views != null)
				{
					bool validDataMember = false;

					foreach (string dmember in views)
					{
						if (viewName == dmember)
						{
							validDataMember = true;
							break;
						}

					}

					if (validDataMember)
						return dataSource.GetView(viewName);
				}

				return dataSource.GetView(string.Empty);
			}

			return null;
		}

		internal string[] DataSourceViews
		{
			get
			{
				return this._dataSourceViews;
			}
		}

		/// <summary>
		/// Returns a HierarchicalDataSourceView
		/// </summary>
		public HierarchicalDataSourceView GetHierarchicalDataSourceView()
		{
			if ( this.IsBoundUsingDataSourceID )
			{
				Control boundControl = null;

				try
				{
					if ( this.Page != null )
						boundControl = this.Page.FindControl( this.DataSourceID );
				}
				catch (HttpException)
				{
					boundControl = null;
				}
				
				if ( boundControl == null )
					return null;

				if ( boundControl is IDataSource )
				{
					ICollection views	= ((IDataSource)boundControl).GetViewNames();

					if (views != null)
					{
						this._dataSourceViews = new string[views.Count];

						int i = 0;

						foreach (string viewName in views)
						{
							this._dataSourceViews[i++] = viewName;
						}
					}
				}

				// Get the View
				IHierarchicalDataSource dataSource = boundControl as IHierarchicalDataSource;

				if ( dataSource == null )
					return null;
				
				return dataSource.GetHierarchicalView( this.DataMember );
			}

			return null;
		}

		/// <summary>
		/// Returns the top DataSourceView of the bound data source control.
		/// </summary>
		private DataSourceView GetTopHierarchicalView()
		{
			if ( this.IsBoundUsingDataSourceID )
			{
				Control boundControl = null;

				try
				{
					if ( this.Page != null )
						boundControl = this.Page.FindControl( this.DataSourceID );
				}
				catch (HttpException)
				{
					boundControl = null;
				}
				
				if ( boundControl == null )
					return null;

				if ( boundControl is IDataSource )
				{
					if (!string.IsNullOrEmpty(this.DataMember))
						return ((IDataSource)boundControl).GetView( this.DataMember );

					ICollection views					= ((IDataSource)boundControl).GetViewNames();

					if (views == null || views.Count == 0)
						return null;

					IEnumerator enumerator				= views.GetEnumerator();

					enumerator.Reset();

					if (enumerator.MoveNext())
						return ((IDataSource)boundControl).GetView( (string)enumerator.Current );
				}
			}

			return null;
		}

		private void DataSourceViewSelectCallBack( IEnumerable dataSource ) 
		{
			if ( this.dsArguments != null &&
				this.dsArguments.RetrieveTotalRowCount == true ) 
			{				
				this.serverRowsLength = this.dsArguments.TotalRowCount;
			}
				this.dataBinding.DataBind( dataSource, string.Empty );
		}

		#endregion Alpha Data Binding Code

		#region SetupRows

		private void SetupRows( int bandIndex, RowsCollection rows, RowsCollection oldRows )
		{
			if ( rows == null )
				return;

			rows.Band = this.DisplayLayout.Bands[bandIndex];

			for (int i = 0; i < rows.Count; i++)
			{
				UltraGridRow row = rows[i];

				row.setParentCollection(rows);

				row.Cells.Row = row;
				if ( !(row is GroupByRow) )
				{
				for (int n = 0; n < row.Cells.Count; n++)
					row.Cells[n].PrimaryCollection = row.Cells;
				}
				else
					((GroupByRow)row).RestoreGroupColumn();

				if ( row.HasChildRows )
				{
					int newIndex = bandIndex;
                    
					if ( !(row is GroupByRow) )
						newIndex++;
                    
					row.Rows.Band = this.DisplayLayout.Bands[newIndex];
					row.Rows.SetOwner( row );

					this.SetupRows( newIndex, row.Rows, null );
				}
			}
		}

		#endregion

		#region FilterDropDown-Related Events

		#region FilterPopulating

		/// <summary>
		/// <b>FilterPopulating</b> occurs before the Filter list is populated.
		/// <p class="body"> The handler can cancel the event or mark it as handled. </p>
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_BeforeFilterPopulated")]
		[LocalizedCategory("LC_Behavior")]
		public event FilterPopulatingEventHandler FilterPopulating
		{
			add { this.filterPopulatingHandler += value; }
			remove { this.filterPopulatingHandler -= value; }
		}
		
		internal bool HasFilterPopulatingHander()
		{
			return this.filterPopulatingHandler != null;
		}

		/// <summary>
		/// Invoked when the column filter list items are gathered.
		/// </summary>		
		public virtual bool OnFilterPopulating( UltraGridColumn c, string parentDataKey, System.Collections.ArrayList al, ValueListItemsCollection vc )
		{
			if ( this.filterPopulatingHandler != null )
			{
				FilterDropDownEventArgs e = new FilterDropDownEventArgs( c, parentDataKey, al, vc );

				this.filterPopulatingHandler( this, e );

				if ( e.Cancel || e.Handled )
					return e.Cancel;
			}

			if ( !this.OnInitializeDataSource() )
			{
				this._filterValuesGatheredAtBind = al;
				this._filterColumnForDataAck = c;
				this._filterValueListGatheredAtBind = vc;
				this.DataBind();
				
				if (al != null)
					al.Sort();
			}
			return false;
		}

		/// <summary>
		/// Invoked when the column filter list items are gathered.
		/// </summary>
		public virtual bool OnFilterPopulating( UltraGridColumn c, string parentDataKey, System.Collections.ArrayList al )
		{
			if ( this.filterPopulatingHandler != null )
			{
				FilterDropDownEventArgs e = new FilterDropDownEventArgs( c, parentDataKey, al );

				this.filterPopulatingHandler( this, e );

				if ( e.Cancel || e.Handled )
					return e.Cancel;
			}

			if ( !this.OnInitializeDataSource() )
			{
				this._filterValuesGatheredAtBind = al;
				this._filterColumnForDataAck = c;

				this.DataBind();
				
				if (al != null)
					al.Sort();
			}
			return false;
		}

		internal bool HasXmlFilteringButNoEvent()
		{
			if ( this.lo.LoadOnDemand != LoadOnDemand.Xml )
				return false;

			if ( this.lo.AllowRowFilteringResolved != RowFiltering.No )
				return true;

			foreach ( UltraGridBand band in this.Bands )
			{
				if ( band.AllowRowFilteringResolved != RowFiltering.No )
					return true;
			}
			
			return false;
		}

		#endregion

		#region FilterPopulated

		/// <summary>
		/// <b>FilterPopulated</b> occurs after the Filter list is populated. <p class="body"> <b>FilterPopulated</b> is the last opportunity to 
		///	modify the values of the Filter list. </p>
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_AfterFilterPopulated")]
		[LocalizedCategory("LC_Behavior")]
		public event FilterPopulatedEventHandler FilterPopulated
		{
			add { this.filterPopulatedHandler += value; }
			remove { this.filterPopulatedHandler -= value; }
		}

		internal bool HasFilterPopulatedHander()
		{
			return this.filterPopulatedHandler != null;
		}
		
		/// <summary>
		/// Invoked when the list of values for the specified column has been populated.
		/// </summary>
		public virtual void OnFilterPopulated( UltraGridColumn c, string parentDataKey, System.Collections.ArrayList al )
		{
			if ( this.filterPopulatedHandler != null )
			{
				FilterDropDownEventArgs e = new FilterDropDownEventArgs( c, parentDataKey, al, null );

				this.filterPopulatedHandler( this, e );
			}
		}

		/// <summary>
		/// Invoked when the list of values for the specified column has been populated.
		/// </summary>
		public virtual void OnFilterPopulated( UltraGridColumn c, string parentDataKey, System.Collections.ArrayList al, ValueListItemsCollection vc )
		{
			if ( this.filterPopulatedHandler != null )
			{
				FilterDropDownEventArgs e = new FilterDropDownEventArgs( c, parentDataKey, al, vc );

				this.filterPopulatedHandler( this, e );
			}
		}

		#endregion

		#region RowFilterApplying

		/// <summary>
		/// <b>RowFilterApplying</b> occurs before a row filter is applied.
		/// <p class="body"> You can examine the condition before it is applied and cancel it if necessary. </p>		
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_BeforeRowFilterApplied")]
		[LocalizedCategory("LC_Behavior")]
		public event RowFilterApplyingEventHandler RowFilterApplying
		{
			add { this.rowFilterApplyingHandler += value; }
			remove { this.rowFilterApplyingHandler -= value; }
		}

		internal bool HasRowFilterApplyingHander()
		{
			return this.rowFilterApplyingHandler != null;
		}

		/// <summary>
		/// Invoked when the row filter is about to be applied.
		/// </summary>
		public virtual bool OnRowFilterApplying( ColumnFilter cf, FilterCondition fc )
		{
			if ( this.rowFilterApplyingHandler != null )
			{
				FilterEventArgs e = new FilterEventArgs( cf, fc );

				this.rowFilterApplyingHandler( this, e );
				
				return e.Cancel;
			}
			
			return false;
		}

		#endregion

		#region RowFilterApplied

		/// <summary>
		/// <b>RowFilterApplied</b> occurs after a row filter has been applied.
		///	<seealso cref="UltraGridBand.RowFilterMode"/>
		///	<seealso cref="UltraGridBand.RowFiltersDefault"/>
		///	<seealso cref="UltraGridBand.RowFilterStyle"/>
		///	<seealso cref="UltraGridBand.RowFilterDefaultString"/>
		///	<seealso cref="UltraGridColumn.RowFilterMode"/>
		///</summary>
		[LocalizedDescription("LD_UltraWebGrid_E_AfterRowFilterApplied")]
		[LocalizedCategory("LC_Behavior")]
		public event RowFilterAppliedEventHandler RowFilterApplied
		{
			add { this.rowFilterAppliedHandler += value; }
			remove { this.rowFilterAppliedHandler -= value; }
		}

		internal bool HasRowFilterAppliedHander()
		{
			return this.rowFilterAppliedHandler != null;
		}

		/// <summary>
		/// Invoked when the row filter has been applied.
		/// </summary>
		public virtual void OnRowFilterApplied( ColumnFilter cf )
		{
			if ( this.rowFilterAppliedHandler != null )
			{
				FilterEventArgs e = new FilterEventArgs( cf, null );

				this.rowFilterAppliedHandler( this, e );
			}
		}

		#endregion

		#endregion

		#region Misc Events

		/// <summary>
		/// <b>ActiveCellChange</b> occurs when the active cell is changed.
		/// </summary>
		/// <seealso cref="CellEventArgs"/>
		/// <seealso cref="CellEventArgs.Cell"/>
		///	<seealso cref="CellEventArgs.Cancel"/>
		[LocalizedDescription("LD_UltraWebGrid_E_ActiveCellChange")]
		[LocalizedCategory("LC_Behavior")]
		public event ActiveCellChangeEventHandler ActiveCellChange
		{
			add { this.activeCellChangeHandler += value; }
			remove { this.activeCellChangeHandler -= value; }
		}
		
		/// <summary>
		/// Invoked when a different cell becomes active.
		/// </summary>
		public virtual bool OnActiveCellChange( UltraGridCell cell )
		{
			if ( this.activeCellChangeHandler != null ) 
			{
				CellEventArgs e = new CellEventArgs( cell );

				this.activeCellChangeHandler( this, e );
				
				return e.Cancel;
			}
			
			return false;
		}
	
		/// <summary>
		/// Invoked when a different cell becomes active.
		/// </summary>
		/// <param name="cell">refers to active cell</param>
		/// <param name="data">data passed with the event arguments.</param>
		public virtual bool OnActiveCellChange( UltraGridCell cell, object data )
		{
			if ( this.activeCellChangeHandler != null ) 
			{
				CellEventArgs e = new CellEventArgs( cell, data );

				this.activeCellChangeHandler( this, e );

				 
				return e.Cancel;
			}

			return false;
		}

		/// <exclude />
		internal bool ActiveCellChangeHandled()
		{
			return this.activeCellChangeHandler != null;
		}

		/// <summary>
		/// <b>ActiveRowChange</b> occurs when the active row has changed. 
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_ActiveRowChange")]
		[LocalizedCategory("LC_Behavior")]
		public event ActiveRowChangeEventHandler ActiveRowChange
		{
			add { this.activeRowChangeHandler += value; }
			remove { this.activeRowChangeHandler -= value; }
		}

		/// <summary>
		/// Invoked when the active row has changed.
		/// </summary>			
		public virtual bool OnActiveRowChange( UltraGridRow row )
		{
			if ( this.activeRowChangeHandler != null ) 
			{
				RowEventArgs e = new RowEventArgs( row );

				this.activeRowChangeHandler( this, e );
				
				return e.Cancel;
			}
			
			return false;
		}

		/// <summary>
		/// Invoked when the active row has changed and a value is passed with the new active row.
		/// </summary>
		public virtual bool OnActiveRowChange( UltraGridRow row, Object data )
		{
			if ( this.activeRowChangeHandler != null ) 
			{
				RowEventArgs e = new RowEventArgs( row, data );

				this.activeRowChangeHandler( this, e );

				return e.Cancel;
			}

			return false;
		}

		/// <exclude />
		internal bool ActiveRowChangeHandled()
		{
			return this.activeRowChangeHandler != null;
		}



		/// <summary>
		/// <b>AddRow</b> occurs when a row is added to the grid.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_AddRow")]
		[LocalizedCategory("LC_Data")]
		public event AddRowEventHandler AddRow
		{
			add { this.addRowHandler += value; }
			remove { this.addRowHandler -= value; }
		}

		/// <summary>
		/// Invoked when a new row is added.
		/// </summary>
		public virtual bool OnAddRow( UltraGridRow row )
		{
			if ( this.addRowHandler != null ) 
			{
				RowEventArgs e = new RowEventArgs( row );

				this.addRowHandler( this, e );
				
				return e.Cancel;
			}
			
			return false;
		}

		/// <exclude />
		internal bool AddRowHandled()
		{
			return this.addRowHandler != null;
		}

		/// <summary>
		/// <b>AddRowBatch</b> occurs when a row is added to the grid using batch functionality.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_AddRowBatch")]
		[LocalizedCategory("LC_Data")]
		public event AddRowBatchEventHandler AddRowBatch
		{
			add { this.addRowBatchHandler += value; }
			remove { this.addRowBatchHandler -= value; }
		}
		
		/// <summary>
		/// Invoked when a new row is added using batch functionality.
		/// </summary>
		public virtual bool OnAddRowBatch( UltraGridRow row )
		{
			if ( this.addRowBatchHandler != null ) 
			{
				RowEventArgs e = new RowEventArgs( row );

				this.addRowBatchHandler( this, e );
	
				return e.Cancel;
			}
			
			return false;
		}

		/// <exclude />
		internal bool AddRowBatchHandled()
		{
			return this.addRowBatchHandler != null;
		}

		/// <summary>
		/// <b>ClickCellButton</b> occurs when a cell button is clicked.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_ClickCellButton")]
		[LocalizedCategory("LC_Behavior")]
		public event ClickCellButtonEventHandler ClickCellButton
		{
			add { this.clickCellButtonHandler += value; }
			remove { this.clickCellButtonHandler -= value; }
		}

		/// <summary>
		/// Invoked when a button in a cell is clicked.
		/// </summary>
		public virtual void OnClickCellButton( UltraGridCell cell )
		{
			if ( this.clickCellButtonHandler != null ) 
			{
				this.clickCellButtonHandler( this, new CellEventArgs( cell ) );
			}
		}

		/// <exclude />
		internal bool ClickCellButtonHandled()
		{
			return this.clickCellButtonHandler != null;
		}

		/// <summary>
		/// <b>Click</b> occurs when a control or part of a control is clicked. 
		/// </summary>		
		[LocalizedDescription("LD_UltraWebGrid_E_Click")]
		[LocalizedCategory("LC_Behavior")]
		public event ClickEventHandler Click
		{
			add { this.clickHandler += value; }
			remove { this.clickHandler -= value; }
		}

		/// <summary>
		/// Invoked when a control or part of a control is clicked.
		/// </summary>
		public virtual void OnClick( UltraGridRow row, UltraGridColumn column, UltraGridCell cell )
		{
			if ( this.clickHandler != null ) 
			{
				this.clickHandler( this, new ClickEventArgs( row, column, cell ) );
			}
		}

		/// <exclude />
		internal bool ClickHandled()
		{
			return this.clickHandler != null;
		}

		/// <summary>
		/// <b>CollapseRow</b> occurs when a row is collapsed.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_CollapseRow")]
		[LocalizedCategory("LC_Behavior")]
		public event CollapseRowEventHandler CollapseRow
		{
			add { this.collapseRowHandler += value; }
			remove { this.collapseRowHandler -= value; }
		}

		/// <summary>
		/// Invoked when a row is requested to collapse
		/// </summary>
		public virtual bool OnCollapseRow( UltraGridRow row )
		{
			if ( this.collapseRowHandler != null ) 
			{
				RowEventArgs e = new RowEventArgs( row );

				this.collapseRowHandler( this, e );

				return e.Cancel;
			}
			return false;

		}

		/// <exclude />
		internal bool CollapseRowHandled()
		{
			return this.collapseRowHandler != null;
		}

		/// <summary>
		/// <b>ColumnMove</b> occurs whenever a column is moved.
		/// </summary>
		/// <seealso cref="ColumnMoveEventArgs"/>
		[LocalizedDescription("LD_UltraWebGrid_E_ColumnMove")]
		[LocalizedCategory("LC_Behavior")]
		public event ColumnMoveEventHandler ColumnMove
		{
			add { this.columnMoveHandler += value; }
			remove { this.columnMoveHandler -= value; }
		}
		
		/// <summary>
		/// Invoked when the given column has been moved.
		/// </summary>
		public virtual bool OnColumnMove( UltraGridColumn column, object index )
		{
			if ( this.ColumnMoveHandled() == true ) 
			{
				ColumnEventArgs e = new ColumnEventArgs( column, index );

				this.columnMoveHandler( this, e );

				return e.Cancel;
			}

			return false;
		}
	
		internal bool ColumnMoveHandled()
		{
			return this.columnMoveHandler != null;
		}

		/// <summary>
		/// Invoked when the given column has been moved.
		/// </summary>
		protected internal virtual bool OnColumnMove( UltraGridColumn column, int fromIndex, int toIndex, object oldData )
		{
			if ( this.ColumnMoveHandled() == true ) 
			{
				ColumnMoveEventArgs e = new ColumnMoveEventArgs( column, fromIndex, toIndex, oldData );

				this.columnMoveHandler( this, e );

				return e.Cancel;
			}

			return false;
		}
		#endregion
	}
}
