/*
 * Holds the new-row settings either for one band or as the layout-wide default. Visible and View
 * are kept in ViewState. VisibleResolved and ViewResolved first try the band's own value, then the
 * layout's AddNewRowDefault, then a fixed fallback. RowStyle is created on first use, and
 * StyleMerged caches a combination of it with the layout default and parent row styles. View state
 * is saved and loaded as a two-slot array, holding the base state and then the row style's state.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region AddNewRow

	/// <summary>
	/// Adding new row to grid.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class AddNewRow : WebComponentBase, ISupportRollback, System.IDisposable
	{
		/// <summary>
		/// Owning layout, set through Layout. When it is non-null, Visible and View return concrete
		/// defaults instead of NotSet.
		/// </summary>
		private UltraGridLayout lo						= null;
		private UltraGridBand band						= null;

		/// <summary>
		/// Created on first read of RowStyle; HasStyle reports whether that has happened.
		/// </summary>
		private GridItemStyle style						= null;
		/// <summary>
		/// Built on the first read of StyleMerged and reused until the setter replaces it or
		/// Dispose clears it.
		/// </summary>
		private GridItemStyle styleMerged				= null;

		/// <summary>
		/// Constructor
		/// </summary>
		public AddNewRow()
		{
		}

		#region Misc properties/methods

		/// <summary>
		/// Parent layout object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal UltraGridLayout Layout
		{ 
			get
			{ 
				// An attached band's layout takes precedence, so the lo field is only returned
				// when Band is null.
				if ( null != this.Band ) return this.Band.Layout; 
				return this.lo; 
			}
			set{ this.lo = value; }
		}

		/// <summary>
		/// Parent band object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal UltraGridBand Band
		{ 
			get { return this.band; }
			set{ this.band = value; }
		}
		#endregion Misc properties/methods

		#region Main properties/methods

		/// <summary>
		/// Gets / sets whether new row UI should be displayed.
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_AddNewRow_P_Visible")]
		[DefaultValue( AddNewRowVisible.No )]   
		public AddNewRowVisible Visible
		{
			get
			{
				if( null != this.ViewState[ "Visible" ]) return (AddNewRowVisible)this.ViewState[ "Visible" ];
				// With no stored value, an instance that has a layout reports No, while a
				// band-owned instance without lo reports NotSet so the resolved value can fall
				// through to the layout default.
				if ( null != this.lo ) return AddNewRowVisible.No; 
				// return default values when this addnewrow is used as default of layout
				else return AddNewRowVisible.NotSet;
			}
			set { this.ViewState[ "Visible" ] = value; }
		}

		internal AddNewRowVisible VisibleResolved
		{
			get
			{
				// The band's own value counts only when a band is attached. For example, a band
				// row with Visible NotSet and a layout default that is set resolves to the layout
				// default; if both are NotSet, the result is No.
				if ( null != this.Band && AddNewRowVisible.NotSet != this.Visible  ) 
					return this.Visible;
				if ( null != this.Layout && AddNewRowVisible.NotSet != this.Layout.AddNewRowDefault.Visible ) 
					return this.Layout.AddNewRowDefault.Visible;
				return AddNewRowVisible.No;
			}
		}

		/// <summary>
		/// Gets / sets whether new row UI is to be displayed at the top or bottom of grid.
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_AddNewRow_P_View")]
		[DefaultValue( AddNewRowView.Bottom )]   
		public AddNewRowView View
		{
			get
			{
				if( null != this.ViewState[ "View" ]) return (AddNewRowView)this.ViewState[ "View" ];
				if ( null != this.lo ) return AddNewRowView.Bottom; 
				// return default values when this addnewrow is used as default of layout
				else return AddNewRowView.NotSet;
			}
			set { this.ViewState[ "View" ] = value; }
		}

		internal AddNewRowView ViewResolved
		{
			get
			{ 
				// Same fallback chain as VisibleResolved: band value, then layout default, then
				// Bottom when neither is set.
				if ( null != this.Band && AddNewRowView.NotSet != this.View	) 
					return this.View;
				if ( null != this.Layout && AddNewRowView.NotSet != this.Layout.AddNewRowDefault.View ) 
					return this.Layout.AddNewRowDefault.View;
				return AddNewRowView.Bottom;
			}
		}

		/// <summary>
		/// The appearance applied to new row.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[Obsolete("Use the RowStyle property instead.")] 
		[LocalizedCategory("LC_Appearance")]
		[Browsable( false )]
		public GridItemStyle Style { get { return this.RowStyle; } }

		/// <summary>
		/// The appearance applied to new row.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[ NotifyParentProperty( true ) ]
		[ PersistenceMode( PersistenceMode.InnerProperty ), Editor("Infragistics.WebUI.Design.StyleEditor,"+AssemblyRef.Design, typeof( System.Drawing.Design.UITypeEditor )   )]
		[LocalizedDescription("LD_AddNewRow_P_Style")]
		public virtual GridItemStyle RowStyle 
		{ 
			get
			{ 
				if ( null == this.style  ) 
				{ 
					// The new style starts tracking if this object already is, so changes made to
					// it after tracking began are saved.
					this.style = new GridItemStyle( ((System.Web.UI.IStateManager)this).IsTrackingViewState ); 


					// The style is pre-registered with the band's styling participant when a band
					// is attached, otherwise with the layout's; with neither, it is not
					// registered.
					if ( this.Band!= null )
						this.Band.AppStylingParticipant.PreRegisterStyle( this.style, null, GridStyleRole.ItemCell, (int)RoleState.Regular );
					else if ( this.lo != null )
						this.lo.AppStylingParticipant.PreRegisterStyle( this.style, null, GridStyleRole.ItemCell, (int)RoleState.Regular );
				}
				
				return this.style; 
			} 
		}

		/// <summary>
		/// Determines whether the Style property has been modified from the default value.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasStyle { get { return null != this.style; } }

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle StyleMerged 
		{
			get
			{
				if ( null != styleMerged ) return styleMerged;

				styleMerged = new GridItemStyle();

				if ( HasStyle )
					styleMerged.CopyFrom( RowStyle );

				// Band path: own style first, then the layout default's row style if it has one,
				// then the band's merged row style, merged in that order. The MergeStyles flag is
				// read from the band's layout.
				if ( null != band && band.Layout.MergeStyles )
				{
					if ( this.Layout.AddNewRowDefault.HasStyle )
						styleMerged.MergeWith( Layout.AddNewRowDefault.RowStyle );
								
					styleMerged.MergeWith( band.RowStyleMerged );
				}
				else if ( null != Layout && Layout.MergeStyles  )
				{
					// Without a band, only the layout's merged row style is combined with the own
					// style.
					styleMerged.MergeWith( Layout.RowStyleMerged );
				}
				return styleMerged;
			}
			set
			{
				styleMerged = value; 
			}
		}
		#endregion Main properties/methods
		
		#region IWebComponent Members
		/// <exclude />
		public override string ToString()
		{
			return string.Empty;
		}
		/// <exclude />
		public AddNewRow CopyFrom(AddNewRow source)
		{
			// Copies the raw stored values, including NotSet, not the resolved ones.
			this.View = source.View;
			this.Visible = source.Visible;

			// Resetting first stops properties that the source lacks from surviving the copy.
			if (HasStyle)
				((System.Web.UI.WebControls.Style)this.RowStyle).Reset();
			if (source.HasStyle)
				this.RowStyle.CopyFrom(source.RowStyle);
			return this;
		}
		#endregion IWebComponent Members

		#region IStateManager implementation
		/// <exclude />
		public override void Reset()
		{
			base.Reset();
			if ( HasStyle ) ((System.Web.UI.WebControls.Style)this.RowStyle).Reset();
		}
		/// <exclude />
		[Browsable( false )]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override void TrackViewState() 
		{
			base.TrackViewState();
			if (this.HasStyle)
				((System.Web.UI.IStateManager)this.RowStyle).TrackViewState();
		}

		/// <exclude />
		[Browsable( false )]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override void LoadViewState(object savedState)
		{
			// A null state leaves the current values unchanged.
			if (savedState == null)
			{
				return;
			}
			object[] myState = (object[])savedState;
			// Expects the two-slot layout written by SaveViewState: base state first, then style
			// state.
			if ( myState.Length != 2 )
				throw new ArgumentException( SR.GetString( "LE_InvalidViewstate" ) );
			if ( myState[0] != null )
				base.LoadViewState(myState[0]);
			
			// Reading RowStyle creates the style if it is absent, so loaded style state always has
			// a target.
			if ( null != myState[ 1 ] ) ((System.Web.UI.IStateManager)this.RowStyle).LoadViewState( myState[1] );
		}

		/// <exclude />
		[Browsable( false )]
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		public override object SaveViewState()
		{
			object[] myState = new object[2]; 
			myState[0] = base.SaveViewState();

			if ( this.HasStyle ) 
				myState[1] = ((System.Web.UI.IStateManager)this.RowStyle).SaveViewState(); 

			// Returns null when both slots are empty, so an unchanged object adds nothing to view
			// state.
			for ( int i = 0; i < myState.Length; i++ )
				if ( null != myState[ i ] )
					return myState;
			return null;
		}

		#endregion IStateManager implementation

		#region IDisposable Members
		/// <exclude />
		public void Dispose()
		{
			// Only clears references; the styles themselves are not disposed here.
			this.style = null;
			this.styleMerged = null;
			this.band = null;
			this.lo = null;
		}
		#endregion

	}
    #endregion AddNewRow

}
