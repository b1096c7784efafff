using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Post back, post back event and callback handling of the grid.
	/// </summary>
	public partial class UltraWebGrid
	{
		#region Variables

		// True once the posted selections, expansions and state changes were applied to the rows.
		private bool postDataApplied;

		// True when an XmlHTTPRequest handler took over the callback (it removed the controls from the page).
		private bool callbackCancelled;

		#endregion // Variables

		#region IPostBackDataHandler

		/// <summary>
		/// Reads the grid's hidden field (URL-encoded &lt;WEBGRID&gt; XML) into the posted XML document,
		/// the scroll position and <see cref="UltraGridLayout.StateChanges"/>; returns true when
		/// <see cref="RaisePostDataChangedEvent"/> has to run.
		/// </summary>
		public virtual bool LoadPostData( string postDataKey, NameValueCollection postCollection )
		{
			if ( this.isPostDataLoaded )
				return false;

			string value = postCollection[ this.GetGridName() ];
			if ( value == null )
				value = postCollection[ postDataKey ];

			this.isPostDataLoaded = true;
			if ( IsNullOrEmpty( value ) )
				return false;

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.LoadXml( RenderDHTMLGrid.UrlDecode( value ) );
			}
			catch ( XmlException )
			{
				return false;
			}

			this._value = value;
			this._valueXml = doc;

			StateChanges changes = this.DisplayLayout.StateChanges;
			foreach ( XmlNode node in doc.DocumentElement.ChildNodes )
			{
				if ( node.NodeType != XmlNodeType.Element )
					continue;

				switch ( node.Name )
				{
					case "ScrollLeft":
						this.DisplayLayout.ScrollLeft = ParsePostedInt( node );
						break;
					case "ScrollTop":
						this.DisplayLayout.ScrollTop = ParsePostedInt( node );
						break;
					case "StateChanges":
						foreach ( XmlNode child in node.ChildNodes )
						{
							if ( child.NodeType == XmlNodeType.Element )
								( (IList)changes ).Add( CreateStateChange( GetPostedAttribute( child, "Type" ), GetPostedAttribute( child, "Level" ),
									GetPostedAttribute( child, "DataKey" ), GetPostedAttribute( child, "Value" ) ) );
						}
						break;
					case "ExpandedRows":
						// Kept as state changes too: binding on demand reloads the children of these rows.
						foreach ( XmlNode child in node.ChildNodes )
						{
							if ( child.NodeType == XmlNodeType.Element )
								( (IList)changes ).Add( CreateStateChange( node.Name, this.GetPostedLevel( child ),
									GetPostedAttribute( child, "dataKey" ), null ) );
						}
						break;
				}
			}

			this.oldSelRows = new SelectedRowsCollection( this.DisplayLayout );
			foreach ( UltraGridRow row in this.DisplayLayout.SelectedRows )
				this.oldSelRows.Add( row );
			this.oldSelCells = new SelectedCellsCollection( this.DisplayLayout );
			foreach ( UltraGridCell cell in this.DisplayLayout.SelectedCells )
				this.oldSelCells.Add( cell );
			this.oldSelCols = new SelectedColsCollection( this.DisplayLayout );
			foreach ( UltraGridColumn column in this.DisplayLayout.SelectedColumns )
				this.oldSelCols.Add( column );

			// With the rows restored from view state the posted changes apply right away;
			// otherwise the page binds the grid in Load and they apply before their events fire.
			this.bLoadedPostData = this.Rows.Count > 0;
			if ( this.bLoadedPostData )
				this.ApplyPostData();

			return true;
		}

		/// <summary>
		/// Applies the posted selections, expanded/collapsed rows and state changes to the grid's rows (once).
		/// </summary>
		internal void ApplyPostData()
		{
			if ( this.postDataApplied || this._valueXml == null )
				return;
			this.postDataApplied = true;

			foreach ( XmlNode node in this._valueXml.DocumentElement.ChildNodes )
			{
				if ( node.NodeType != XmlNodeType.Element )
					continue;

				switch ( node.Name )
				{
					case "SelectedRows":
						this.DisplayLayout.SelectedRows.Clear();
						foreach ( XmlNode child in node.ChildNodes )
						{
							UltraGridRow row = child.NodeType == XmlNodeType.Element ? this.ResolveRowLevel( this.GetPostedLevel( child ) ) : null;
							if ( row != null )
								row.Selected = true;
						}
						this.selRowsChanged = SelectionDiffers( this.oldSelRows, this.DisplayLayout.SelectedRows );
						break;
					case "SelectedCells":
						this.DisplayLayout.SelectedCells.Clear();
						foreach ( XmlNode child in node.ChildNodes )
						{
							UltraGridCell cell = child.NodeType == XmlNodeType.Element ? this.ResolveCellLevel( this.GetPostedLevel( child ) ) : null;
							if ( cell != null )
								cell.Selected = true;
						}
						this.selCellsChanged = SelectionDiffers( this.oldSelCells, this.DisplayLayout.SelectedCells );
						break;
					case "SelectedColumns":
						this.DisplayLayout.SelectedColumns.Clear();
						foreach ( XmlNode child in node.ChildNodes )
						{
							UltraGridColumn column = child.NodeType == XmlNodeType.Element ? this.ResolveColumnLevel( GetPostedAttribute( child, "level" ) ) : null;
							if ( column != null )
								column.Selected = true;
						}
						this.selColsChanged = SelectionDiffers( this.oldSelCols, this.DisplayLayout.SelectedColumns );
						break;
				}
			}

			this.ApplyPostBackAttribute( "ExpandedRows;CollapsedRows" );

			if ( this.DisplayLayout.StateChanges.Count > 0 )
				this.ProcessChanges( this.DisplayLayout.StateChanges, false );
		}

		// True when the posted selection holds other items than the one before the post-back.
		private static bool SelectionDiffers( IList previous, IList current )
		{
			if ( previous.Count != current.Count )
				return true;
			foreach ( object item in current )
			{
				if ( !previous.Contains( item ) )
					return true;
			}
			return false;
		}

		private static StateChange CreateStateChange( string type, string level, string dataKey, string value )
		{
			StateChange stateChange = new StateChange();
			stateChange.Type = type;
			stateChange.Level = level;
			stateChange.DataKey = dataKey;
			stateChange.Value = value;
			return stateChange;
		}

		private static string GetPostedAttribute( XmlNode node, string name )
		{
			XmlAttribute attr = node.Attributes[ name ];
			return attr != null ? attr.Value : null;
		}

		private static int ParsePostedInt( XmlNode node )
		{
			string value = GetPostedAttribute( node, "value" );
			int result;
			return int.TryParse( value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result ) ? result : 0;
		}

		// The row/cell path of a posted element: its 'level' attribute, else taken from its id-like name.
		private string GetPostedLevel( XmlNode node )
		{
			string level = GetPostedAttribute( node, "level" );
			if ( level != null )
				return level;

			string[] path = this.ExtractRowPath( node.Name );
			return path == null ? null : string.Join( "_", path );
		}

		#endregion // IPostBackDataHandler

		#region IPostBackEventHandler

		/// <summary>
		/// Handles the events the client posts through igtbl_doPostBack: "Name:arguments", the arguments separated by ':'.
		/// </summary>
		public virtual void RaisePostBackEvent( string eventArgument )
		{
			this._eventArguments = eventArgument;
			if ( IsNullOrEmpty( eventArgument ) )
				return;

			int sep = eventArgument.IndexOf( ':' );
			string name = sep < 0 ? eventArgument : eventArgument.Substring( 0, sep );
			string args = sep < 0 ? string.Empty : eventArgument.Substring( sep + 1 );
			string[] parts = args.Split( ':' );

			switch ( name )
			{
				case "GroupByDrop":
				{
					// group:band:column:...: a column header dropped on the group-by box.
					StateChange stateChange = CreateStateChange( "ColumnGroup", parts[1] + "_" + parts[2], null, args );
					( (IList)this.DisplayLayout.StateChanges ).Add( stateChange );
					this.ProcessChanges( this.DisplayLayout.StateChanges, false );
					this.ProcessChanges( this.DisplayLayout.StateChanges, true );
					break;
				}
				case "Page":
				{
					// Page:index from the pager links (GetPostBackClientHyperlink in Pager).
					( (IList)this.DisplayLayout.StateChanges ).Add( CreateStateChange( "Page", null, null, parts[0] ) );
					this.ProcessChanges( this.DisplayLayout.StateChanges, false );
					this.ProcessChanges( this.DisplayLayout.StateChanges, true );
					break;
				}
				case "Click":
				case "DblClick":
				{
					// (cell|row|column):level
					UltraGridRow row = null;
					UltraGridColumn column = null;
					UltraGridCell cell = null;
					switch ( parts[0] )
					{
						case "cell":
							cell = this.ResolveCellLevel( parts[1] );
							if ( cell != null )
							{
								row = cell.Row;
								column = cell.Column;
							}
							break;
						case "row":
							row = this.ResolveRowLevel( parts[1] );
							break;
						case "column":
							column = this.ResolveColumnLevel( parts[1] );
							break;
					}
					if ( row == null && column == null )
						break;
					if ( name == "Click" )
						this.OnClick( row, column, cell );
					else
						this.OnDblClick( row, column, cell );
					break;
				}
				case "ClickCellButton":
				{
					UltraGridCell cell = this.ResolveCellLevel( parts[0] );
					if ( cell != null )
						this.OnClickCellButton( cell );
					break;
				}
				case "ColumnSizeChange":
				{
					// band_column:width
					UltraGridColumn column = this.ResolveColumnLevel( parts[0] );
					if ( column == null )
						break;
					Unit width = Unit.Parse( parts[1], CultureInfo.InvariantCulture );
					if ( !this.OnColumnSizeChange( column, width ) )
						column.Width = width;
					break;
				}
				case "RowSizeChange":
				{
					// rowLevel:height
					UltraGridRow row = this.ResolveRowLevel( parts[0] );
					if ( row == null )
						break;
					Unit height = Unit.Parse( parts[1], CultureInfo.InvariantCulture );
					if ( !this.OnRowSizeChange( row ) )
						row.Height = height;
					break;
				}
				case "DemandLoad":
				{
					UltraGridRow row = this.ResolveRowLevel( parts[0] );
					if ( row != null )
						this.OnDemandLoad( row );
					break;
				}
			}
		}

		#endregion // IPostBackEventHandler

		#region ICallbackEventHandler

		void ICallbackEventHandler.RaiseCallbackEvent( string eventArgument )
		{
			this.ClientResponse.Reset();
			Page page = this.Page;
			this.callbackCancelled = false;

			this.RaiseCallbackEventHandler( eventArgument );

			// A handler that took the request over cleared the page's controls.
			this.callbackCancelled = page != null && page.Controls.Count == 0;
		}

		string ICallbackEventHandler.GetCallbackResult()
		{
			if ( this.callbackCancelled )
				return string.Empty;

			// The callback switched the grid to the XML browser level: pick its renderer anew.
			this.renderer = null;
			this.PreRenderGrid();

			StringWriter text = new StringWriter( CultureInfo.InvariantCulture );
			HtmlTextWriter writer = new HtmlTextWriter( text );
			this.Render( writer );
			writer.Flush();
			return text.ToString();
		}

		#endregion // ICallbackEventHandler

		#region StateChangeProcessor

		internal partial class StateChangeProcessor
		{
			// Number of state changes already run through the apply pass and through the event pass.
			private int _AppliedCount;
			private int _FiredCount;

			/// <summary>
			/// Runs the state changes not yet processed in the current pass (apply or fire events)
			/// through their Process* method. Changes posted before the rows existed are applied first.
			/// </summary>
			internal void ProcessChanges()
			{
				if ( _AppliedCount < StateChanges.Count )
				{
					bool fire = FireEvents;
					Grid.ApplyPostData();
					_FireEvents = fire;	// the apply pass ApplyPostData ran turned it off

					if ( fire && _AppliedCount < StateChanges.Count )
					{
						_FireEvents = false;
						RunPass( _AppliedCount );
						_FireEvents = true;
					}
				}

				RunPass( FireEvents ? _FiredCount : _AppliedCount );

				// A filter applied while paging (ProcessFilterColumn) needs the rows of every page.
				if ( Grid.needDataBind )
				{
					Grid.needDataBind = false;
					if ( !Grid.OnInitializeDataSource() )
						Grid.DataBind();
				}
			}

			private void RunPass( int start )
			{
				bool fire = FireEvents;
				for ( CurrentStateChangeIndex = start; CurrentStateChangeIndex < StateChanges.Count; CurrentStateChangeIndex++ )
				{
					ProcessChange( StateChanges[ CurrentStateChangeIndex ] );
					// A DataBind run by a handler turns FireEvents off (DBBinding.ProcessFiltering).
					_FireEvents = fire;
				}

				if ( fire )
					_FiredCount = StateChanges.Count;
				else
					_AppliedCount = StateChanges.Count;
			}

			private void ProcessChange( StateChange stateChange )
			{
				switch ( stateChange.Type )
				{
					case "Page":
						ProcessPageChanged( stateChange );
						break;
					case "ChangedCells":
					{
						UltraGridCell cell = stateChange.Tag as UltraGridCell;
						if ( cell == null )
							cell = (UltraGridCell)Resolve( stateChange, false );
						if ( cell != null )
							ProcessChangedCells( stateChange, cell, cell.Row, cell.Column );
						break;
					}
					case "AddedRows":
						ProcessAddedRows( stateChange );
						break;
					case "DeletedRows":
					{
						UltraGridRow row = FireEvents ? null : (UltraGridRow)Resolve( stateChange, false );
						if ( FireEvents || row != null )
							ProcessDeletedRows( stateChange, row );
						break;
					}
					case "SortedColumns":
					{
						UltraGridColumn column = (UltraGridColumn)Resolve( stateChange, false );
						if ( column != null )
							ProcessSortedColumns( stateChange, column );
						break;
					}
					case "FilterColumn":
					{
						// Filters for server-side evaluation may already have been applied while binding.
						UltraGridColumn column = (UltraGridColumn)Resolve( stateChange, false );
						if ( column != null && ( FireEvents || !stateChange.Applied ) )
							ProcessFilterColumn( stateChange, column );
						break;
					}
					case "FilterIcon":
					{
						UltraGridColumn column = (UltraGridColumn)Resolve( stateChange, false );
						if ( column != null && !FireEvents )
							ProcessFilterIconChanged( stateChange, column );
						break;
					}
					case "ColumnGroup":
					{
						UltraGridColumn column = stateChange.Tag as UltraGridColumn;
						if ( column == null )
							column = (UltraGridColumn)Resolve( stateChange, false );
						if ( column != null )
							ProcessColumnGroup( stateChange, column );
						break;
					}
					case "ActiveRow":
					{
						UltraGridRow row = (UltraGridRow)Resolve( stateChange, true );
						if ( row != null )
							ProcessActiveRow( stateChange, row );
						break;
					}
					case "ActiveCell":
					{
						UltraGridCell cell = (UltraGridCell)Resolve( stateChange, true );
						if ( cell != null )
							ProcessActiveCell( stateChange, cell );
						break;
					}
					case "ColumnMove":
					{
						UltraGridColumn column = (UltraGridColumn)Resolve( stateChange, true );
						if ( column != null )
							ProcessColumnMove( stateChange, column );
						break;
					}
					case "MoveRow":
					{
						UltraGridRow row = (UltraGridRow)Resolve( stateChange, true );
						if ( row != null || !FireEvents )
							ProcessMoveRow( stateChange, row );
						break;
					}
				}
			}

			// Resolves the row, cell or column a state change refers to by its Level (and DataKey).
			// With 'keep' the object found in the apply pass is reused in the event pass, since
			// the apply pass may have moved rows and columns.
			private object Resolve( StateChange stateChange, bool keep )
			{
				if ( keep && FireEvents && stateChange.InternalTag != null )
					return stateChange.InternalTag;
				if ( stateChange.Level == null )
					return null;

				string dataKey = IsNullOrEmpty( stateChange.DataKey ) ? null : RenderDHTMLGrid.UrlDecode( stateChange.DataKey );
				object found;
				switch ( stateChange.Type )
				{
					case "ChangedCells":
					case "ActiveCell":
						found = Grid.ResolveCellLevel( stateChange.Level, dataKey );
						break;
					case "DeletedRows":
					case "ActiveRow":
					case "MoveRow":
						found = Grid.ResolveRowLevel( stateChange.Level, dataKey );
						break;
					default:
						found = Grid.ResolveColumnLevel( stateChange.Level );
						break;
				}

				if ( keep && !FireEvents )
					stateChange.InternalTag = found;
				return found;
			}
		}

		#endregion // StateChangeProcessor
	}
}
