using System;
using System.ComponentModel;
using System.Collections;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using Style = System.Web.UI.WebControls.Style;
using System.Xml;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.UltraWebGrid
{
    #region Class UltraWebGrid
    public partial class UltraWebGrid : BaseDataList,
        IPostBackDataHandler,
		IPostBackEventHandler, IUltraLicensedComponent
        , INamingContainer
        , IPlugInConsumer , Infragistics.WebUI.Design.IProvideDesignTimeHtml
        , ICanEditNavBar
		// Interface used by the designer for supporting clientside event handlers.
		, Infragistics.WebUI.Design.IGetClientSideEvents
		, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization
		// UltraWebGrid is an UltraCalc participant.
		, Infragistics.WebUI.CalcEngine.IUltraCalcParticipant
		, ICallbackEventHandler
		// Internal interface that's used to resolve styles.
		, IResolveStyles 
		, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution
		, IXPathDataNavigable
		, System.Xml.XPath.IXPathNavigable
        , ISmartCallbackRender
        , IProvideStyleSheet
        , IProvideAppStyling
        , IProvideDefaultStyles
    {
        #region Utility Functions

        #region SortPendingDeletions

        /// <summary>
        /// Sorts the pending deletions in descending order.
        /// </summary>
        /// <remarks>
        /// <p class="note">
        /// <b>Note</b> : This method exists for internal use. This method is marked Obsolete and 
        /// calling it will result in Visual Studio to trigger a design time warning indicating use 
        /// an alternate method. For future development TraverseRows method must be used instead of 
        /// SortPendingDeletions.
        /// </p> 
        /// </remarks>
		[Obsolete("This method is obsolete and should not be used for future development")]
		[EditorBrowsable( EditorBrowsableState.Never )]
        public XmlNode SortPendingDeletions( XmlNode varAr )
        {
            // descending order sort
            if (varAr != null && varAr.Name.Equals("DeletedRows"))
            {
                bool exchflag = true;                
                XmlNodeList xnlist = varAr.ChildNodes;
                while (exchflag && xnlist.Count > 1)
                {
                    exchflag = false;
                    // sort bubble-style
					for ( int i = 0, count = xnlist.Count - 1; i < count;  i++ )
                    {
                        // The level is appended to the name because the row path is created
                        // by splitting up the name on the delimiter.
						string[] arg1 = ExtractRowPath( xnlist[i].Name + ( null != xnlist[i].Attributes[ "level" ] ? "\u0005" + xnlist[i].Attributes[ "level" ].Value  : string.Empty ) );
						string[] arg2 = ExtractRowPath( xnlist[i + 1].Name + ( null != xnlist[i + 1].Attributes[ "level" ] ? "\u0005" + xnlist[i + 1].Attributes[ "level" ].Value  : string.Empty ) );

                        // young goes first
                        if (arg1.Length < arg2.Length)
                        {
                            exchflag = true;
                            XmlNode tmpnode = varAr.RemoveChild(xnlist[i]);
                            varAr.InsertAfter(tmpnode, xnlist[i]);
                        }else if( arg1.Length == arg2.Length )
                        {
                            // two elements have the same lengths
                            for (int j = 0; j < arg1.Length; j++)
                            {
                                // child related to parent check
                                if (int.Parse(arg1[j]) < int.Parse(arg2[j]))
                                {
                                    exchflag = true;
                                    XmlNode tmpnode = varAr.RemoveChild(xnlist[i]);
                                    varAr.InsertAfter(tmpnode, xnlist[i]);
                                    break;
                                }
                                else
                                {
                                    // If arg1[j] is greater than arg2[j] then we don't have to check any 
                                    // further because array1 will come before array2 anyway. So 
                                    // just break out of the loop.
                                    if (int.Parse(arg1[j]) > int.Parse(arg2[j]))
                                        break;
                                }
                            }
                        }
                    }
                }
            }
            else
                varAr = null;
            return varAr;
        }

        #endregion // SortPendingDeletions        

        #region ApplyPendingDeletion

        /// <summary>
        /// Deletes the given row.
        /// </summary>
        /// <param name="row"><see cref="UltraGridRow"/> Object</param>
        /// <returns>true, if the deletion applied, false otherwise.</returns>
        /// <remarks>
        /// <p class="note">
        /// <b>Note</b> : This method exists for internal use. This method is marked Obsolete and
        /// calling it will result in Visual Studio to trigger a design time warning indicating use 
        /// an alternate. For future development TraverseRows method must be used instead of 
        /// ApplyPendingDeletion.
        /// </p> 
        /// </remarks>
		[Obsolete("This method is obsolete and should not be used for future development")]
		[EditorBrowsable( EditorBrowsableState.Never )]
        public bool ApplyPendingDeletion( UltraGridRow row )
        {
            DataChanged oldDataChanged = row.DataChanged;
            row.DataChanged = DataChanged.Deleted;

            bool bErrors = false;
            
            bErrors = OnDeleteRow(row, -1);

            if (!bErrors)
            {
                bErrors = OnDeleteRowBatch(row, -1);
            }

            if ( ! bErrors )
            {
                // Reset the grid's active and selected rows and cells.
                //
                if ( DisplayLayout.ActiveRow == row )
                    DisplayLayout.ActiveRow = null;
                if ( null != DisplayLayout.ActiveCell && DisplayLayout.ActiveCell.Row == row )
                    DisplayLayout.ActiveCell = null;
                if ( DisplayLayout.SelectedRows.Contains( row ) )
                    DisplayLayout.SelectedRows.Remove( row );
                row.ParentCollection.Remove( row );
            }
            else 
                row.DataChanged = oldDataChanged;
            return !bErrors;
        }

		#endregion // ApplyPendingDeletion

        #region ApplyPendingInsertion

        /// <summary>
        /// inserts a new row in the collection of the passed row. 
        /// if the row is null then it inserts it into the rows collection
        /// NOTE: insertion must be done always before deletions are applied.
        /// </summary>
        /// <param name="row"><see cref="UltraGridRow"/> Object</param>
        /// <param name="insOverride">When true, the new row is inserted at the index given by 
        /// <paramref name="insIndex"/>, or at the index of <paramref name="row"/> when that is -1.</param>
        /// <param name="insIndex">The index at which the new row is inserted.</param>
        /// <returns>The <see cref="UltraGridRow"/> object that was inserted.</returns>
        /// <remarks>
        /// <p class="note">
        /// <b>Note</b> : This method exists for internal use. This method is marked Obsolete and
        /// calling it will result in Visual Studio to trigger a design time warning indicating use 
        /// an alternate method. For future development TraverseRows method must be used instead of 
        /// ApplyPendingInsertion.
        /// </p> 
        /// </remarks>
		[Obsolete("This method is obsolete and should not be used for future development")]
		[EditorBrowsable( EditorBrowsableState.Never )]
        public UltraGridRow ApplyPendingInsertion( UltraGridRow row, bool insOverride, int insIndex)
        {
			bool adding_to_grid = false;

            RowsCollection cRows;
            if (row == null)
                cRows = DisplayLayout.Rows;
            else
            {
                // If paging is enabled and the row is past the end of the page, add the new row
                // to the grid's rows collection instead of to the child rows of the row.
                // ------------------------------------------------------------------------------
                if ( DisplayLayout.Pager.AllowPaging && null != row && row.Band.Index == 0 
                    && null != rowPath && rowPath.Length == 1 
					&& ( ( DisplayLayout.EnableInternalRowsManagement && row.Index > DisplayLayout.Pager.CurrentPageIndex * DisplayLayout.Pager.PageSize - 1 )
					    || ( !DisplayLayout.EnableInternalRowsManagement && row.Index > DisplayLayout.Pager.PageSize - 1 ) ) )
				{
					cRows = DisplayLayout.Rows;
					adding_to_grid = true;
				}
                // Expand the row and add the new row to its child rows
                else
                {
                    row.Expanded = true;
                    cRows = row.Rows;
                }
                // ------------------------------------------------------------------------------
            }
			            
            UltraGridRow newRow = new UltraGridRow( DisplayLayout.IsTrackingViewState );
            // Set the parent collection of the row.
            //
            newRow.setParentCollection(cRows);

			try
			{
				// Don't set the child band if the band is the last in the bands collection.
				//
				if ( cRows.Band.Index < DisplayLayout.Bands.Count - 1 )
					newRow.Rows.Band = DisplayLayout.Bands[cRows.Band.Index + 1];
			}
            catch (NullReferenceException)
            {
                string msg = string.Format(SR.GetString("LE_InsertIntoNullBand"), 
                    SR.GetString("Band"), DisplayLayout.Bands.Count);
                throw new InvalidOperationException(msg);
            }

            // Fill the cells of the new row with the columns' default values
			for (int i = 0, count = cRows.Band.Columns.Count; i < count; i++ )  
            {
                UltraGridCell newCell = new UltraGridCell();
                newRow.Cells.Add(newCell);
                newCell.Value = newCell.Column.DefaultValue;
                newCell.DataChanged = true;
            }
            
            // mark the new row as changed
            newRow.DataChanged = DataChanged.Added;
			if ( adding_to_grid && row != null || insOverride )
				cRows.Insert( insIndex == -1 ? row.Index : insIndex, newRow );
			else
				cRows.Add( newRow, true, false );

            // --------------------------------------------------------------------
			bool adderrors = false;
			int addedrowindex = newRow.Index;

			adderrors = OnAddRow( newRow );
			// Fire the batch event too.
			//
			if ( !adderrors )
			{
				adderrors = OnAddRowBatch( newRow );
			}

			if ( adderrors )
			{
				// Remove the row if there were any errors
				//
				cRows.Remove( newRow );

				newRow = null;
			}
			else if ( cRows[ addedrowindex ] != newRow )
			{
                addedRowsLevels.Clear();

				// Get the newly added row from the rows collection because the row at the
				// index may no longer be the one we added.
				//
				newRow = cRows[ addedrowindex ];
			}
			// --------------------------------------------------------------------

            return newRow;
        }

        /// <summary>
        /// This version of the method is no longer used; calls have been converted to the newer version that properly handles inserting a new row.
        /// </summary>
		[Obsolete("Obsolete method")]
		private UltraGridRow ApplyPendingInsertion( UltraGridRow row )
        {
            try
            {
                return ApplyPendingInsertion( row, false, -1 );
            }
            catch ( InvalidOperationException )
            {
                return null;
            }			
        }

        #endregion // ApplyPendingInsertion        

        #endregion // Utility Functions

        #region RaisePostDataChangedEvent
        /// <summary>
        /// function is triggered after all PostBack POST data has been loaded 
        /// and the grid has to reset its dirty state and raise events
        /// </summary>
        public virtual void RaisePostDataChangedEvent()
        {
            ProcessChanges( DisplayLayout.StateChanges, true );	

            if ( ( oldSelRows == null && DisplayLayout.SelectedRows.Count > 0 ) ||
                ( oldSelRows != null && oldSelRows.Count != DisplayLayout.SelectedRows.Count ) )
            {
                selRowsChanged = true;
            }

            if ( ( oldSelCells == null && DisplayLayout.SelectedCells.Count > 0 ) ||
                ( oldSelCells != null && oldSelCells.Count != DisplayLayout.SelectedCells.Count ) )
            {
                selCellsChanged = true;
            }

            if ( ( oldSelCols == null && DisplayLayout.SelectedColumns.Count > 0 ) ||
                ( oldSelCols != null && oldSelCols.Count != DisplayLayout.SelectedColumns.Count ) )
            {
                selColsChanged = true;
            }                
            
            // order doesnt really matter as events arent mutually exclusive            

            if ( selColsChanged )
            {
                // Need to roll back if user cancels any of the events.
                bool bCancel = OnSelectedColumnsChange(DisplayLayout.SelectedColumns);

                if ( bCancel )
                {
                    DisplayLayout.SelectedColumns.Clear();

                    if ( null != oldSelCols )
                    foreach ( UltraGridColumn tempColumn in oldSelCols )
                    {
                        tempColumn.Selected = true;
                    }
                }
            }
            if ( selCellsChanged )
            {
                // Need to roll back if user cancels any of the events.
                bool bCancel = OnSelectedCellsChange( DisplayLayout.SelectedCells );

                if ( bCancel )
                {
                    DisplayLayout.SelectedCells.Clear();

                    if ( null != oldSelCells )
                    foreach ( UltraGridCell tempCell in oldSelCells )
                        tempCell.Selected = true;
                }
            }
            if ( selRowsChanged )
            {
                // Need to roll back if user cancels any of the events.
                bool bCancel = OnSelectedRowsChange(DisplayLayout.SelectedRows);
                if ( bCancel )
                {
                    DisplayLayout.SelectedRows.Clear();

                    if ( null != oldSelRows )
                    foreach ( UltraGridRow tempRow in oldSelRows )
                    {
                        tempRow.Selected = true;
                    }
                }
            }			
            
            if ( gridUpdated )
            {
                OnUpdateGrid(this);
            }			
        }

        #endregion // RaisePostDataChangedEvent

		#region Utility Functions

		#region IsDesign

        /// <summary>
        /// Returns true if the control in in design mode
        /// </summary>
		internal bool IsDesign
        {
			get 
			{
				if ( DesignMode )
					return true;

				if ( ( this.Site != null && this.Site.DesignMode ) ||
					(this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode ) )
					return true;

				return false;
			}
		}

		#endregion IsDesign

		internal bool IsRendertime 
		{
			get 
			{
				return this.isRendertime;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
        public void Export( IUltraGridExporter exporter )
        {
			if ( null == exporter )
				throw new ArgumentNullException( SR.GetString( "LE_NullExporterObject" ) );

			ReadyFooterFormulas( );

            exporter.BeginExport( this.DisplayLayout, this.Rows );

			bool errors = ! this.Rows.InternalTraverseRowsHelper( exporter );

            // Pass in true for errors if user aborted the operation
            //
            exporter.EndExport( errors );
        }
		#endregion // Utility Functions

		#region IResolveStyles Implementation
		
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		GridItemStyle IResolveStyles.Resolve( UltraGridCell cell )
		{
			return this.Resolver.Resolve( cell );
		}

		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		GridItemStyle IResolveStyles.Resolve( UltraGridColumn column )
		{
			return this.Resolver.Resolve( column );
		}

		StyleContext IResolveStyles.Context
		{
			get
			{
				// resolver is only created if needed.
				// 
				if ( null != this.resolver )
					return this.resolver.Context;
				else
					return StyleContext.Default;
			}
			set
			{
				if ( null != this.resolver )
					this.resolver.Context = value;
			}
		}

		#endregion // IResolveStyles Implementation

		#region Calc Manager and IUltraCalcParticipant Implementation

		// Methods and properties for hooking up with the Calc Manager and for being an 
		// UltraCalc participant.
		// 

		internal void OnCalcReferenceDirtied( object sender, 
			Infragistics.WebUI.CalcEngine.UltraCalcReferenceEventArgs e )
		{ 
			Infragistics.WebUI.CalcEngine.IUltraCalcReference reference =  e.Reference; 
			if ( reference is Infragistics.WebUI.CalcEngine.RefUnAnchored )
				reference = ((Infragistics.WebUI.CalcEngine.RefUnAnchored)reference).WrappedReference;

			if ( reference is UltraCalc.UltraWebGridRefBase 
				&& this == ((UltraCalc.UltraWebGridRefBase)reference).Grid )
			{
				if ( reference is UltraCalc.FormulaRefBase )
				{
					UltraCalc.FormulaRefBase formulaRef = (UltraCalc.FormulaRefBase)reference;
					formulaRef.valueDirtyCounter++;
				}
				else if ( reference is UltraCalc.FormulaTargetRefBase )
				{
					UltraCalc.FormulaTargetRefBase formulaTargetRef = (UltraCalc.FormulaTargetRefBase)reference;
					UltraCalc.FormulaRefBase formulaRef = formulaTargetRef.ContainingFormulaRef;
					if ( null != formulaRef )
						formulaTargetRef.verifiedValueDirtyCounter = formulaRef.valueDirtyCounter - 1;
				}
			}
		}

		private void ReadyFooterFormulas( )
		{
			BandsCollection bands = this.Bands;
			for ( int i = 0, count = bands.Count; i < count; i++ )
			{
				ColumnsCollection columns = bands[ i ].Columns;
				for ( int j = 0, jcount = columns.Count; j < jcount; j++ )
				{
					UltraGridColumn column = columns[ j ];
					if ( column.HasFooter )
					{
						ColumnFooter footer = column.Footer;
						if ( footer.HasActiveFormula )
						{
						}
					}
				}
			}
		}

		internal void RegisterWithCalcManager( )
		{
			if ( this.lastCalcManagerGridRegisteredTo != this.calcManager )
			{
				this.UnRegisterFromCalcManager( );

				try
				{
					if ( null != this.calcManager )
					{
						this.calcManager.CalcEngineDirtyValue +=
							new Infragistics.WebUI.CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcReferenceDirtied );

						this.calcManager.AddParticipant( this );

						Infragistics.WebUI.CalcEngine.IUltraCalcReference rootRef = (this as Infragistics.WebUI.CalcEngine.IUltraCalcParticipant).RootReference;
						if ( null != rootRef )
							this.calcManager.AddReference( rootRef );
					}

					if ( null != this.DisplayLayout )
						this.DisplayLayout.RehookWithCalcManager( this.lastCalcManagerGridRegisteredTo );
				}
				finally
				{
					this.lastCalcManagerGridRegisteredTo = this.calcManager;
				}
			}
		}

		internal void UnRegisterFromCalcManager( )
		{
			if ( null != this.lastCalcManagerGridRegisteredTo )
			{
				Infragistics.WebUI.CalcEngine.IUltraCalcReference rootRef = ((Infragistics.WebUI.CalcEngine.IUltraCalcParticipant)this).RootReference;

				try
				{
					this.calcManager.CalcEngineDirtyValue -=
						new Infragistics.WebUI.CalcEngine.UltraCalcReferenceEventHandler( this.OnCalcReferenceDirtied );

					if ( null != rootRef )
						this.lastCalcManagerGridRegisteredTo.RemoveReference( rootRef );

					this.lastCalcManagerGridRegisteredTo.RemoveParticipant( this );

				}
				finally
				{
					this.lastCalcManagerGridRegisteredTo = null;
				}				
			}			
		}

		private void FindCalcManagerAndRegisterWithIt( Control container )
		{
			if ( null != container )
			{
				ControlCollection ctrls = container.Controls;
				bool found = false;
				for ( int i = 0, count = ctrls.Count; i < count; i++ )
				{
					Control ctrl = ctrls[ i ];
					// ok to hardcode the checkes in here.
					if ( ctrl.GetType().Name.EndsWith( "UltraWebCalcManager" ) )
					{
						this.CalcManager = ctrl as Infragistics.WebUI.CalcEngine.IUltraCalcManager;
						found = true;
						break;
					}
				}

				// And search recursively.
				//
				if ( ! found )
				{
					container = container.Parent;
					FindCalcManagerAndRegisterWithIt( container );
				}
			}
		}

		private void FindCalcManagerAndRegisterWithIt( )
		{
			if ( this.IsDesign )
			{
				foreach ( System.ComponentModel.IComponent comp in this.Site.Container.Components )
				{
					// ok to hardcode the checkes in here.
					if ( comp.GetType().FullName.EndsWith( "UltraWebCalcManager" ) )
					{						
						this.CalcManager = comp as Infragistics.WebUI.CalcEngine.IUltraCalcManager;
					}
				}
			}
			else
			{
				FindCalcManagerAndRegisterWithIt( this.Parent );
			}
		}
		
		/// <summary>
		/// Returns or sets Calc Manager associated with this grid. This is the manager you
		/// use to link UltraWebGrid with UltraWebCalcManager using UltraCalc formula engine.
		/// </summary>
		[Browsable( false )]
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.WebUI.CalcEngine.IUltraCalcManager CalcManager
		{
			get
			{
				return this.calcManager;
			}
			set
			{
				if ( this.calcManager != value )
				{
					this.UnRegisterFromCalcManager( );
					this.calcManager = value;

					if ( ! this.Initializing )
						this.RegisterWithCalcManager( );
				}
			}
		}

		private bool Initializing
		{
			get
			{
				return ! this.bInitialized;
			}
		}

		void Infragistics.WebUI.CalcEngine.IUltraCalcParticipant.RecreateReference( )
		{
			if ( null != this.lo && ! this.isDisposing )
				this.DisplayLayout.RecreateCalcReference( );
		}

		Infragistics.WebUI.CalcEngine.IUltraCalcReference Infragistics.WebUI.CalcEngine.IUltraCalcParticipant.RootReference
		{
			get
			{
				return null != this.DisplayLayout ? this.DisplayLayout.CalcReference : null;
			}
		}

		bool Infragistics.WebUI.CalcEngine.IUltraCalcParticipant.SuppressCalcSettings
		{
			get
			{
				string typeName = this.GetType( ).FullName;
				if ( typeName.StartsWith( "Infragistics.WebUI" ) && typeName.EndsWith( "WebCombo") )
					return false;
				return true;
			}
		}

		private Infragistics.WebUI.CalcEngine.ReferenceNode[] GetChildBandDesignerReferences( UltraGridBand childBand )
		{
			System.Collections.ArrayList nodes = new System.Collections.ArrayList( );
			
			ColumnsCollection columns = childBand.Columns;
			for ( int i = 0, count = columns.Count; i < count; i++ )
			{
				UltraGridColumn col = columns[ i ];
				nodes.Add( new Infragistics.WebUI.CalcEngine.ReferenceNode( col.CalcReference, null, true ) );
			}

			BandsCollection bands = this.DisplayLayout.Bands;
			if ( childBand.Index < bands.Count - 1 )
			{
				UltraGridBand band = this.DisplayLayout.Bands[ childBand.Index + 1 ];
				nodes.Add( new Infragistics.WebUI.CalcEngine.ReferenceNode( band.CalcReference, GetChildBandDesignerReferences( band ), false ) );
			}
		
			return (Infragistics.WebUI.CalcEngine.ReferenceNode[])nodes.ToArray( typeof( Infragistics.WebUI.CalcEngine.ReferenceNode ) );
		}

		Infragistics.WebUI.CalcEngine.ReferenceNode Infragistics.WebUI.CalcEngine.IUltraCalcParticipant.GetDesignerReferences( Infragistics.WebUI.CalcEngine.IFormulaProvider formulaProvider )
		{
			Infragistics.WebUI.CalcEngine.ReferenceNode node = null;
			if ( formulaProvider is UltraGridColumn )
			{
				node = ((UltraGridColumn)formulaProvider).GetDesignerReferences( );
			}
			else if ( formulaProvider is ColumnFooter )
			{
				node = ((ColumnFooter)formulaProvider).GetDesignerReferences( );
			}
			else if ( null != this.DisplayLayout )
			{
				// Return the band and it's child references when creating formulas for the grid column area.
				// 
				BandsCollection bands = this.DisplayLayout.Bands;
				if ( bands.Count == 1 )
					node = UltraGridColumn.GetReferenceNode( bands[0] );
				else if ( bands.Count > 1 )
					node = new Infragistics.WebUI.CalcEngine.ReferenceNode( bands[0].CalcReference, 
						this.GetChildBandDesignerReferences( bands[0] ), false );
			}

			if ( null != node && null != this.DisplayLayout && null != this.DisplayLayout.CalcReference )
			{
				node = new Infragistics.WebUI.CalcEngine.ReferenceNode
				{
					Reference = this.DisplayLayout.CalcReference,
					ChildReferences = new Infragistics.WebUI.CalcEngine.ReferenceNode[] { node }
				};
			}

			return node;
		}

		#endregion // Calc Manager Implementation

		#region UpdateWebGridInMemoryState

		internal UltraGridRow GetRowFromListIndex( string index )
		{
			return this.Rows.GetRowFromPath( index );
		}

		#endregion // UpdateWebGridInMemoryState

		#region RaiseComponentChanged

		// Raises the IComponentChangeService's OnComponentChanged for the DisplayLayout 
		// property if we are in design mode.
		// 
		internal void RaiseComponentChanged( )
		{
			if ( insideOfRaiseComponentChange )
				return;

			insideOfRaiseComponentChange = true;

			PropertyDescriptor prop = TypeDescriptor.GetProperties( this )[ "DisplayLayout" ];
			RaiseComponentChanged( prop, null, null );

			insideOfRaiseComponentChange = false;
		}

		// RaiseComponentChanged method that can take PropertyDescriptor, oldValue and 
		// newValue.
		//
		internal void RaiseComponentChanged( PropertyDescriptor prop, object oldValue, object newValue )
		{
			if ( !IsDesign || this.Site == null )
				return;

			IComponentChangeService svc = this.Site.GetService( typeof( IComponentChangeService ) ) as IComponentChangeService;
			svc.OnComponentChanged( this, prop, oldValue, newValue );
		}

		#endregion // RaiseComponentChanged

        #region GetDesignTimeHtml
        string Infragistics.WebUI.Design.IProvideDesignTimeHtml.GetDesignTimeHtml()
        {
			RenderDesignHTML ir = null;

            bool isEmptyRows = false;
            bool defaultColumns = false;
			bool emptyCells = false;            

            int rows = 5;
            int cols = 3;

			// Show default styles.
			// 
			if ( null == this.DisplayLayout.Version )
			{
				this.DisplayLayout.Version = "4.00";
				this.InitializeStyles( );
			}

            UltraGridBand band = this.Bands[0];

            if ( this.Rows.Count == 0 )
            {
                isEmptyRows = true;
                for ( int i = 0; i < rows; i++ )
                {
                    UltraGridRow newRow = new UltraGridRow( DisplayLayout.IsTrackingViewState );
                    Rows.Add( newRow, true, true );

                    // Set the parent collection of the row.
                    //
                    newRow.setParentCollection( Rows );

                    for ( int j = 0; j < cols; j++ )
                    {
                        emptyCells = true;
                        UltraGridCell newCell = new UltraGridCell();
                        newRow.Cells.Add( newCell );
						newCell.Text = SR.GetString( "DesignTimeDefaultString" );
                    }
                }
            }
            else
            {
                foreach ( UltraGridRow row in Rows )
                {
                    // Set the parent collection of the row.
                    //
                    row.setParentCollection( Rows );

                    if ( row.Cells.Count == 0 )
                    {
                        if ( Columns.Count == 0 )
                        {
                            defaultColumns = true;
                            UltraGridColumn hc = new UltraGridColumn();
                            hc.HeaderText = SR.GetString("DefaultSingleColumnName");
                            Columns.Add(hc);
                        }
                        for ( int k = 0; k < Columns.Count; k++ )
                        {
                            UltraGridCell newCell = new UltraGridCell();
                            row.Cells.Add(newCell);
							newCell.Text = SR.GetString( "DesignTimeDefaultString" );
                        }
                    }
                }
            }

            if ( this.Columns.Count == 0 )
            {
                defaultColumns = true;

                for ( int i = 0; i < cols; i++ )
				{
					UltraGridColumn col = new UltraGridColumn( );
					col.HeaderText = SR.GetString( "Column" ) + i.ToString( );
					col.Width = new Unit( "33%" );
	                this.Columns.Add( col );
				}
            }
            else
            {
                // Iterate through rows to check for updated rows which have
                // newly created columns and hence its cell needs to be created.
                foreach ( UltraGridColumn col in Columns )
                {
                    col.setPrimaryCollection( Columns );

                    foreach ( UltraGridRow row in this.Rows )
                    {
                        if ( row.Cells.Count < Columns.Count )
                        {
                            for ( int j = 0; j < Columns.Count - row.Cells.Count; j++ )
                            {
                                UltraGridCell c = new UltraGridCell();
                                row.Cells.Add( c );
                                // Give the cell a value that conforms to the column's data type.
								//
								Type t = Type.GetType( c.Column.DataType );
								if ( typeof( bool ) == t )
								{
									c.Value = false;
								}
								else if ( typeof( DateTime ) == t )
								{
									c.Value = DateTime.Now;
								}
								else if ( typeof( short ) == t || typeof( ushort ) == t || typeof( int ) == t 
									|| typeof( uint ) == t || typeof( long ) == t || typeof( ulong ) == t 
									|| typeof( decimal ) == t || typeof( sbyte ) == t || typeof( byte ) == t )
								{
									c.Value = 0;
								}
								else if ( typeof( string ) == t )
								{
									c.Value = SR.GetString( "DesignTimeDefaultString" );
								}
								else if ( typeof( char ) == t )
								{
									c.Value = 'A';
								}
								else
								{
									c.Value = SR.GetString( "DesignTimeDefaultString" );
								}
                            }														
                        }
                        else if ( row.Cells.Count > Columns.Count )
                        {
                            while ( Columns.Count < row.Cells.Count )
                            {
                                row.Cells.RemoveAt( row.Cells.Count - 1 );
                            }
                        }
                    }
                }
            }

			// Create a memory stream to write the html to.
			System.IO.MemoryStream ms = null;
			System.IO.StreamWriter sw = null;
			System.IO.StreamReader sr = null;
			HtmlTextWriter html = null;

            CreateChildControls();
			
            try 
			{
				this.IdentifyDocumentType( this.Page );

				ms = new System.IO.MemoryStream( );	
				sw = new System.IO.StreamWriter( ms );
				html = new HtmlTextWriter( sw ); 

				ir = new RenderDesignHTML( this.lo );

				// Use the css style width because the width property may not be correct
				// as the user can use the style to modify the width
				string cssWidth = this.Attributes.CssStyle[ "WIDTH" ];
				string cssHeight = this.Attributes.CssStyle[ "HEIGHT" ];

				// Only use the css width and height if they have been specified. Otherwise
				// keep the width and height that were set on the grid.
				// --------------------------------------------------
				this.DisplayLayout.FrameStyle.Width = cssWidth == null || cssWidth == string.Empty ? this.Width : Unit.Parse( cssWidth );
				this.DisplayLayout.FrameStyle.Height = cssHeight == null || cssHeight == string.Empty ? this.Height : Unit.Parse( cssHeight );
				// --------------------------------------------------					
				
				// Setup css properties directly on the display layout
				this.DisplayLayout.Left = this.Attributes.CssStyle[ "LEFT" ];
				this.DisplayLayout.Top = this.Attributes.CssStyle[ "TOP" ];
				this.DisplayLayout.Position = this.Attributes.CssStyle[ "POSITION" ];
				
				this.WebAgent.InitializeStyles( );
				ir.Render( html );
				html.Flush( );
				ms.Flush( );
				this.DisplayLayout.Position = null;
			}
			catch ( NullReferenceException )
			{
				// Ignore the exception because it doesn't matter.
			}

            ms.Seek( 0, System.IO.SeekOrigin.Begin );
            sr = new System.IO.StreamReader(ms);            
            string output = sr.ReadToEnd();
            
            // Close the html writer.
            //
            html.Close();
			ms.Close();

            if ( emptyCells )
            {
                foreach ( UltraGridRow row in Rows )
                {
                    row.Cells.Clear();
                }
            }
            if ( isEmptyRows )
            {
                foreach ( UltraGridRow row in Rows )
                {
                    row.Cells.Clear();
                }
                Rows.Clear();
            }

            if ( defaultColumns )
            {
                Columns.Clear();
            }

            return output;
        }
        
        private void InitializeStyles()
        {
			UltraGridLayout lo = this.lo;
			
			if ( lo.FrameStyle.Height == Unit.Empty )
				lo.FrameStyle.Height = new Unit( 200, UnitType.Pixel );
			if ( lo.FrameStyle.Width == Unit.Empty )
				lo.FrameStyle.Width = new Unit( 325, UnitType.Pixel );
 
			lo.BorderCollapseDefault = BorderCollapse.Separate;
			lo.CellSpacingDefault = 0;

			lo.RowHeightDefault = new Unit( 20, UnitType.Pixel );

			lo.RowSelectorsDefault = RowSelectors.Yes;

			if ( !this.EnableAppStylingResolved )
				this.SetDefaultStyleSettings( );
		}

        #endregion // GetDesignTimeHtml

		#region LES related code

		bool ICanEditNavBar.IsNavBarEditable
		{
			get 
			{
				if(mRendererConsumer != null)
				{
					navBar = null;
					for(int i=0, count=mRendererConsumer.Count; i<count && (null==navBar); ++i)
					{
						IPlugInFactory factory = mRendererConsumer.GetFactoryByIndex(i);						
						try
						{
							navBar = ((System.ComponentModel.ISite)factory).Component;
						}
						catch(System.InvalidCastException)
						{
						}
					}
				}
				return (null != navBar);
			}
		}

		void ICanEditNavBar.EditNavBar()
		{	
			if ( ((ICanEditNavBar)this).IsNavBarEditable )
			{
				System.ComponentModel.Design.ISelectionService SelectionService = (System.ComponentModel.Design.ISelectionService)this.Site.GetService(typeof(System.ComponentModel.Design.ISelectionService));
				if (SelectionService != null)					
					SelectionService.SetSelectedComponents( new IComponent[] { this.navBar } );
			}
		}

		#endregion

		#region Caption
		/// <summary>
		/// Returns or sets the caption text of the grid.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public string Caption 
		{
			get 
			{
				return this.caption;
			}

			set 
			{
				this.caption = value;
			}
		}
		#endregion //Caption

		#region AccessibleHeader

		/// <summary>
		/// Indicates whether the header caption is created as an accessible table.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public bool UseAccessibleHeader
		{
			get
			{
				return this.useAccessibleHeader;
			}
			set
			{
				this.useAccessibleHeader = value;
			}
		}

		#endregion // AccessibleHeader

		#region ImageDirectoryResolved
		/// <summary>
		/// Returns the combined directy of the page and the ImageUrls.ImageDirectory
		/// </summary>
		[ Browsable( false )
		, EditorBrowsable( EditorBrowsableState.Never )
		, DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public string ImageDirectoryResolved
		{
			get { return ClientScript.ResolveImageDirectory( this.DisplayLayout.ImageUrls.ImageDirectory, this ); }
		}

		#endregion //ImageDirectoryResolved

		#region IProvideImageDirectoryResolution Members

		/// <summary>
		/// IProvideImageDirectoryResolution ResolveImageUrl implementation
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		string Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution.ResolveImageUrl( string url )
		{
			// return if empty string
			if (url == null || url.Length == 0) return url;
			string s = url;
			string imageDirectory = this.DisplayLayout.ImageUrls.ImageDirectory;
			char ch = s[0];
			if (imageDirectory != null && imageDirectory.Length > 0 && 
				ch != '~' &&
				ch != '.')
			{

				// If it's just the ImageDirectory, or if it's a relative url and we have ImageDirectory 
				// then map the url to be relative to the resolved image directory
				imageDirectory = ClientScript.ResolveImageDirectory( imageDirectory, this ) ;
				
				s = url.Replace("\\", "/");
                
				// Remove the root slash because the resolved image directory already contains it.
				if (s[0] == '/')
					s = s.Substring(1);

				// otherwise map directly to the image directory plus url
				return imageDirectory + s;
			}
			return ClientScript.ResolveUrl(url, this );
		}

		string Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution.ResolveImageResourceUrl( string path )
		{
			if (this.Page == null)
				return path;

			return ClientScript.GetWebResourceUrl( this.Page, this.GetType(), path );
		}

		string Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution.ResolveImageResourceUrl( System.Type type, string path )
		{
			if (this.Page == null)
				return path;

			return ClientScript.GetWebResourceUrl( this.Page, type, path );
		}

		#endregion
	}
	#endregion // Class UltraWebGrid
}
