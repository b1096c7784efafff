using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;
using System.Xml;
using Infragistics.WebUI.CalcEngine;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// View state, calc manager link, active row/cell restoring and browser checks of the layout.
	/// </summary>
	public partial class UltraGridLayout
	{
		#region Constants

		// Slots of the layout's view state array.
		private const int viewStateSize = 32;

		#endregion // Constants

		#region ViewState

		/// <summary>
		/// The layout's own state bag; tracks changes once the layout tracks view state.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal StateBag ViewState
		{
			get
			{
				if ( this._viewState == null )
				{
					this._viewState = new StateBag( false );
					if ( this.isTrackingViewState )
						( (IStateManager)this._viewState ).TrackViewState();
				}
				return this._viewState;
			}
		}

		/// <summary>
		/// True once the layout tracks changes of its view state.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
		}

		// The sub-object kept in a view state slot (1..29): its style or state-managed object;
		// null when it does not exist yet and 'create' is false.
		private object GetViewStateSlot( int slot, bool create )
		{
			switch ( slot )
			{
				case 1: return create || this.HasFrameStyle ? this.FrameStyle : null;
				case 2: return create || this.HasRowStyleDefault ? this.RowStyleDefault : null;
				case 3: return create || this.HasRowAlternateStyleDefault ? this.RowAlternateStyleDefault : null;
				case 4: return create || this.HasHeaderStyleDefault ? this.HeaderStyleDefault : null;
				case 5: return create || this.HasFooterStyleDefault ? this.FooterStyleDefault : null;
				case 6: return create || this.HasEditCellStyleDefault ? this.EditCellStyleDefault : null;
				case 7: return create || this.HasRowSelectorStyleDefault ? this.RowSelectorStyleDefault : null;
				case 8: return create || this.HasSelectedRowStyleDefault ? this.SelectedRowStyleDefault : null;
				case 9: return create || this.HasSelectedHeaderStyleDefault ? this.SelectedHeaderStyleDefault : null;
				case 10: return create || this.HasGroupByRowStyleDefault ? this.GroupByRowStyleDefault : null;
				case 11: return create || this.HasSelectedGroupByRowStyleDefault ? this.SelectedGroupByRowStyleDefault : null;
				case 12: return create || this.HasRowExpAreaStyleDefault ? this.RowExpAreaStyleDefault : null;
				case 13: return create || this.HasFixedCellStyleDefault ? this.FixedCellStyleDefault : null;
				case 14: return create || this.HasFixedHeaderStyleDefault ? this.FixedHeaderStyleDefault : null;
				case 15: return create || this.HasFixedFooterStyleDefault ? this.FixedFooterStyleDefault : null;
				case 16: return create || this.HasFormulaErrorStyleDefault ? this.FormulaErrorStyleDefault : null;
				case 17: return create || this.HasImageUrls ? this.ImageUrls : null;
				case 18: return create || this.HasImages ? this.Images : null;
				case 19: return create || this.HasClientSideEvents ? this.ClientSideEvents : null;
				case 20: return this.Pager;
				case 21: return this.GroupByBox;
				case 22: return create || this.HasAddNewBox ? this.AddNewBox : null;
				case 23: return create || this.HasActivationObject ? this.ActivationObject : null;
				case 24: return create || this.HasAddNewRow ? this.AddNewRowDefault : null;
				case 25: return create || this.filterOptions != null ? this.FilterOptionsDefault : null;
				case 26: return create || this.HasStrings ? this.Strings : null;
				case 27: return this.Bands;
				case 28: return this.Rows;
				case 29: return this.SelectedRows;
				default: return this.SelectedCells;
			}
		}

		// Slots 1..16 hold the layout's default styles.
		private const int lastStyleSlot = 16;

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.isTrackingViewState;
			}
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;

			if ( this._viewState != null )
				( (IStateManager)this._viewState ).TrackViewState();

			for ( int slot = 1; slot < viewStateSize - 1; slot++ )
			{
				IStateManager o = (IStateManager)this.GetViewStateSlot( slot, false );
				if ( o != null )
					o.TrackViewState();
			}
			( (IStateManager)this.SelectedColumns ).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] states = new object[ UltraGridLayout.viewStateSize ];
			bool any = false;

			if ( this._viewState != null )
				states[0] = ( (IStateManager)this._viewState ).SaveViewState();

			for ( int slot = 1; slot < viewStateSize - 1; slot++ )
			{
				IStateManager o = (IStateManager)this.GetViewStateSlot( slot, false );
				if ( o != null )
					states[ slot ] = o.SaveViewState();
			}

			// Selected columns, active row and active cell (as row paths).
			this.SaveActiveStrings();
			object selectedColumns = ( (IStateManager)this.SelectedColumns ).SaveViewState();
			if ( selectedColumns != null || this.serActiveRowString.Length > 0 || this.serActiveCellString.Length > 0 )
				states[ viewStateSize - 1 ] = new Triplet( selectedColumns, this.serActiveRowString, this.serActiveCellString );

			for ( int i = 0; i < states.Length && !any; i++ )
				any = states[i] != null;

			return any ? states : null;
		}

		void IStateManager.LoadViewState( object savedState )
		{
			if ( savedState == null )
				return;

			object[] states = (object[])savedState;
			if ( states.Length != UltraGridLayout.viewStateSize )
				throw new ArgumentException( SR.GetString( "LE_InvalidViewstate" ) );

			if ( states[0] != null )
				( (IStateManager)this.ViewState ).LoadViewState( states[0] );

			// Bands (27) load before rows (28).
			for ( int slot = 1; slot < viewStateSize - 1; slot++ )
			{
				if ( states[ slot ] != null )
					( (IStateManager)this.GetViewStateSlot( slot, true ) ).LoadViewState( states[ slot ] );
			}

			Triplet last = states[ viewStateSize - 1 ] as Triplet;
			if ( last != null )
			{
				if ( last.First != null )
					( (IStateManager)this.SelectedColumns ).LoadViewState( last.First );
				this.serActiveRowString = (string)last.Second;
				this.serActiveCellString = (string)last.Third;
			}
		}

		#endregion // ViewState

		#region Active row and cell

		// Remembers the active row / cell as row paths ("0_2", "0_2_5" with the column index last).
		private void SaveActiveStrings()
		{
			UltraGridCell cell = this.ActiveCell;
			UltraGridRow row = this.ActiveRow;

			this.serActiveCellString = cell != null && cell.Row != null
				? cell.Row.GetRowLevel( true ).Substring( 1 ) + "_" + cell.Column.Index : "";
			this.serActiveRowString = cell == null && row != null ? row.GetRowLevel( true ).Substring( 1 ) : "";
		}

		/// <summary>
		/// Makes the row saved in view state the active row again.
		/// </summary>
		public void RestoreActiveRow()
		{
			if ( UltraWebGrid.IsNullOrEmpty( this.serActiveRowString ) )
				return;

			UltraGridRow row = this.Rows.GetRowFromPath( this.serActiveRowString );
			if ( row != null )
				this.ActiveRow = row;
			this.serActiveRowString = "";
		}

		/// <summary>
		/// Makes the cell saved in view state the active cell again.
		/// </summary>
		public void RestoreActiveCell()
		{
			if ( UltraWebGrid.IsNullOrEmpty( this.serActiveCellString ) )
				return;

			int last = this.serActiveCellString.LastIndexOf( '_' );
			UltraGridRow row = last > 0 ? this.Rows.GetRowFromPath( this.serActiveCellString.Substring( 0, last ) ) : null;
			if ( row != null )
			{
				UltraGridCell cell = row.Cells[ int.Parse( this.serActiveCellString.Substring( last + 1 ) ) ];
				if ( cell != null )
					this.ActiveCell = cell;
			}
			this.serActiveCellString = "";
		}

		#endregion // Active row and cell

		#region ISupportPresetSerialization

		/// <summary>
		/// The layout's part (the DisplayLayout element) of the grid's preset mask; null when there is none.
		/// </summary>
		XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			get
			{
				if ( this.Grid == null )
					return null;

				XmlDocument gridMask = ( (Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization)this.Grid ).FilterDocument;
				XmlNodeList nodes = gridMask == null ? null : gridMask.GetElementsByTagName( "DisplayLayout" );
				if ( nodes == null || nodes.Count == 0 )
					return null;

				XmlDocument mask = new XmlDocument();
				mask.AppendChild( mask.ImportNode( nodes[0], true ) );
				return mask;
			}
		}

		#endregion // ISupportPresetSerialization

		#region Calc manager

		/// <summary>
		/// The calc manager the grid is registered with.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public IUltraCalcManager CalcManager
		{
			get
			{
				return this.Grid != null ? this.Grid.CalcManager : null;
			}
		}

		/// <summary>
		/// The calc reference of the grid (root of the grid's formula references); created on first use.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal UltraCalc.GridReference CalcReference
		{
			get
			{
				if ( this.calcReference == null && this.Grid != null )
					this.calcReference = new UltraCalc.GridReference( this );
				return this.calcReference;
			}
		}

		/// <summary>
		/// True once the grid's calc reference exists.
		/// </summary>
		internal bool HasCalcReference
		{
			get
			{
				return this.calcReference != null;
			}
		}

		/// <summary>
		/// True while notifications to the calc manager are suspended (e.g. while rows are bound or grouped).
		/// </summary>
		internal bool CalcManagerNotificationsSuspended
		{
			get
			{
				return this.calcManagerNotificationsSuspended_Counter > 0;
			}
		}

		/// <summary>
		/// Suspends notifications to the calc manager; calls nest and must be paired with <see cref="ResumeCalcManagerNotifications"/>.
		/// </summary>
		internal void SuspendCalcManagerNotifications()
		{
			this.calcManagerNotificationsSuspended_Counter++;
		}

		/// <summary>
		/// Ends one <see cref="SuspendCalcManagerNotifications"/>.
		/// </summary>
		internal void ResumeCalcManagerNotifications()
		{
			if ( this.calcManagerNotificationsSuspended_Counter > 0 )
				this.calcManagerNotificationsSuspended_Counter--;
		}

		/// <summary>
		/// Moves the column and footer references from the old calc manager to the grid's current one.
		/// </summary>
		internal void RehookWithCalcManager( IUltraCalcManager oldCalcManager )
		{
			for ( int i = 0; i < this.Bands.Count; i++ )
			{
				UltraGridBand band = this.Bands[i];
				for ( int j = 0; j < band.Columns.Count; j++ )
				{
					UltraGridColumn column = band.Columns[j];
					column.ReAddReferenceToCalcNetwork( oldCalcManager );
					if ( column.HasFooter )
						column.Footer.ReAddReferenceToCalcNetwork( oldCalcManager );
				}
			}
		}

		/// <summary>
		/// Drops the calc references of the layout and its bands so they are created again with current names.
		/// </summary>
		internal void RecreateCalcReference()
		{
			for ( int i = 0; i < this.Bands.Count; i++ )
				this.Bands[i].ResetCalcReference();

			this.calcReference = null;
			this.allBandRefsInvalid = true;
		}

		#endregion // Calc manager

		#region Browser checks

		/// <summary>
		/// True for the Netscape / Mozilla family of browsers.
		/// </summary>
		internal bool IsNetscape()
		{
			return this.Browser == BrowserTarget.Net4 || this.IsNetscapeUpLevelBrowser();
		}

		/// <summary>
		/// True for the DOM level Netscape / Mozilla browsers (Netscape 6, 7 and FireFox).
		/// </summary>
		internal bool IsNetscapeUpLevelBrowser()
		{
			return this.Browser == BrowserTarget.Net6 || this.Browser == BrowserTarget.Net7 || this.Browser == BrowserTarget.FireFox;
		}

		/// <summary>
		/// True for browsers that render the DHTML grid without dragging (Netscape 6): they get postback links instead.
		/// </summary>
		internal bool IsMiddleLevelBrowser()
		{
			return this.Browser == BrowserTarget.Net6;
		}

		#endregion // Browser checks

		#region CopyFrom

		/// <summary>
		/// Copies the settings, styles and bands of another layout into this one.
		/// </summary>
		public void CopyFrom( UltraGridLayout source )
		{
			if ( source._viewState != null )
			{
				foreach ( string key in source._viewState.Keys )
					this.ViewState[ key ] = source._viewState[ key ];
			}

			for ( int slot = 1; slot <= lastStyleSlot; slot++ )
			{
				GridItemStyle style = (GridItemStyle)source.GetViewStateSlot( slot, false );
				if ( style != null )
					( (GridItemStyle)this.GetViewStateSlot( slot, true ) ).CopyFrom( style );
			}

			this.Name = source.Name;
			this.Grid = source.Grid;

			this.Bands.Clear();
			for ( int i = 0; i < source.Bands.Count; i++ )
			{
				UltraGridBand band = new UltraGridBand( this.IsTrackingViewState );
				this.Bands.Add( band );
				band.CopyFrom( source.Bands[i] );
				band.Layout = this;
			}
		}

		#endregion // CopyFrom
	}
}
