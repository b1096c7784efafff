using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region AddNewBox

	/// <summary>
	/// Represents the AddNew box of the grid.
	/// </summary>
	public class AddNewBox : SpecialBoxBase
	{
		/// <summary>
		/// Returned by the Prompt getter when nothing is stored. The constructor compares the
		/// localized text against it.
		/// </summary>
		internal const string promptDefault = "Add...";
		private GridItemStyle buttonStyle						= null;
		private GridItemStyle buttonStyleMerged					= null;
		
		/// <summary>
		/// Constructor
		/// </summary>
		public AddNewBox()
		{
			// set the localized default value
			string localizedDefault = SR.GetString("IV_AddNewBox_P_Prompt");
			// Stores the prompt only when the localized text differs from the default. With the
			// default culture, ViewState stays empty and the getter falls back to the constant.
			if ( localizedDefault != AddNewBox.promptDefault )
				this.Prompt = localizedDefault;
		}

		/// <summary>
		/// Gets / sets prompt string to appear in AddNew box.
		/// </summary>
		[NotifyParentProperty(true), Localizable(true)]
		[LocalizedDescription("LD_AddNewBox_P_Prompt")]
		[DefaultValue("Add...")]
		public string Prompt
		{
			get
			{
				object val = this.ViewState[ "Prompt" ];
				return ( null != val ? (string)val : AddNewBox.promptDefault );
			}
			set 
			{
				this.ViewState[ "Prompt" ] = value;
			}
		}
		
		/// <summary>
		/// Applies to caption header only. Indicates whether to place the new row UI
        /// at the top or at the bottom of the grid. Middle AddNewRow location is no longer supported.
		/// </summary>
		/// <remarks>
		/// <p class="body">It is possible to have 2 AddNewRows with the same Location.  In this case, the AddNewRow that is presented depends on the value of the <see cref="AddNewRowDefault.View"/> property. 
		/// If <see cref="AddNewRowDefault.View"/> = Top, the Top AddNewRow is presented, or if <see cref="AddNewRowDefault.View"/> = Bottom, the Bottom AddNewRow is presented.
		/// The same logic holds for Band.AddNewRow.View.  or the Top AddNewRow is presented.</p> 
		/// </remarks>
		/// <seealso cref="AddNewRow.View"/>
		/// <seealso cref="AddNewRowDefault.View"/>
		[NotifyParentProperty( true )]
		[LocalizedDescription("LD_AddNewBox_P_Location")]
		[DefaultValue( BoxLocation.Bottom )]
		public BoxLocation Location
		{
			get
			{
				object val = this.ViewState[ "Location" ];
				return ( null != val ? (BoxLocation)val : BoxLocation.Bottom );
			}
			set { this.ViewState[ "Location" ] = value; }
		}

		/// <summary>
		/// Gets the AddNew box button's style.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("LD_AddNewBox_P_ButtonStyle")]
		[PersistenceMode( PersistenceMode.InnerProperty ), Editor("Infragistics.WebUI.Design.StyleEditor,"+AssemblyRef.Design, typeof( UITypeEditor ) )]
		[ NotifyParentProperty( true ) ]
        public GridItemStyle ButtonStyle
		{
			// Reading this creates the style, which makes HasButtonStyle true from then on. Code
			// that only inspects the style should check HasButtonStyle first.
			get 
			{
				if ( null == this.buttonStyle )
				{
					// Passing the current tracking state makes edits to a style created after
					// TrackViewState be recorded as changes.
					this.buttonStyle = new GridItemStyle( this.IsTrackingViewState );
					this.lo.AppStylingParticipant.PreRegisterStyle( this.buttonStyle, null, GridStyleRole.AddNewBtn, (int)Infragistics.WebUI.Shared.RoleState.Normal ); 
				}

				return this.buttonStyle;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		internal GridItemStyle ButtonStyleMerged
		{
			get
			{
				// Computed once and cached. Later edits to ButtonStyle or the header style are not
				// reflected until the cache is set to null.
				if ( null != this.buttonStyleMerged ) return this.buttonStyleMerged;

				this.buttonStyleMerged =  new GridItemStyle();
				// Style.MergeWith fills only properties that are still unset, so copying the box's
				// own style first lets it win over the merged header style.
				if ( this.HasButtonStyle )
					this.buttonStyleMerged.CopyFrom(  this.ButtonStyle );
				
				if ( this.lo.MergeStyles )
					this.buttonStyleMerged.MergeWith(  this.lo.HeaderStyleMerged );
			
				return this.buttonStyleMerged;
			}
			set
			{
				this.buttonStyleMerged = value; 
			}
		}

		/// <summary>
		/// Indicates whether the AddNew box button's style has been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool HasButtonStyle
		{
			get { return null != this.buttonStyle; }
		}

        /// <summary>
        /// Gets or sets whether addnewbox should rendered.
        /// </summary>
        [LocalizedDescription("LD_AddNewBox_P_Hidden")]
        [DefaultValue(true)]
		[NotifyParentProperty( true )]
        public bool Hidden
		{
			get
			{
				object val = this.ViewState[ "Hidden" ];
				// A missing value counts as hidden, matching the DefaultValue of true.
				return ( null == val || (bool) val );
			}
			set
			{
				// When the layout's ReadOnly is set, only true is stored. The box can then be
				// hidden but not shown again.
				if ( null == this.lo || ( ReadOnly.NotSet == this.lo.ReadOnly || value ) )
					this.ViewState[ "Hidden" ] = value;
			}
		}

		/// <summary>
		/// Gets or sets when the New Row Interface is shown in top caption AddNewBox.
		/// </summary>
		[LocalizedDescription("LD_AddNewBox_P_View")]
		[DefaultValue( AddNewBoxView.Full )]
		[NotifyParentProperty( true )]
		public AddNewBoxView View
		{
			get
			{
				object obj = this.ViewState[ "View" ];
				if ( null == obj ) return AddNewBoxView.Full;
				return (AddNewBoxView)obj;
			}
			set
			{
				this.ViewState[ "View" ] = value;
			}
		}

		#region IWebComponent method impl's

		/// <summary>
		/// Resets all properties of this SpecialBoxBase to their default state.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			// Dropping the style makes HasButtonStyle false, so a later read creates a fresh one.
			this.buttonStyle = null;
		}

		/// <summary>
		/// Copies all property values from another object of the same type.
		/// </summary>
		/// <param name="passin"></param>
		/// <returns></returns>
		public override SpecialBoxBase CopyFrom( SpecialBoxBase passin )
		{
			// Returns null for a null or foreign type instead of throwing. Callers must check the
			// result.
			if ( !( passin is AddNewBox ) ) return null;

			// Copying onto itself would reset the style below before reading it, which would wipe
			// the values.
			if ( passin == this ) return this;
			
			AddNewBox source = (AddNewBox)passin;

			base.CopyFrom( passin );
			// Clears the target's style first, so properties the source leaves unset do not
			// survive from earlier.
			if ( this.HasButtonStyle ) this.ButtonStyle.Reset();
			if ( source.HasButtonStyle ) this.ButtonStyle.CopyFrom( source.ButtonStyle );

			this.View = source.View;
			// Goes through the Hidden setter, so the ReadOnly rule there can ignore a copied
			// false.
			this.Hidden = source.Hidden;
			this.Prompt = source.Prompt;
			this.Location = source.Location;

			return this;
		}

		/// <summary>
		/// Creates a string to represent this AddNewBox.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "";
		}
		#endregion IWebComponent method impl's

		#region IStateManager Members

		/// <summary>
		/// Call to enable tracking of modified properties.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Browsable( false ) ]
		public override void TrackViewState()
		{
			base.TrackViewState();
			// Only an existing style is told to track. A style created later gets tracking from
			// its constructor argument.
			if ( this.HasButtonStyle ) ((IStateManager)this.ButtonStyle).TrackViewState();
		}

		/// <summary>
		/// Called to load persisted property values.
		/// </summary>
		/// <param name="savedState"></param>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Browsable( false ) ]
		public override void LoadViewState( object savedState)
		{
			object[] arr = null;
			object obj = null;
			if (savedState != null)
			{
				// The layout is [base state, button style state]. It must match SaveViewState, and
				// any other length throws.
				arr = (object[])savedState;
				if ( arr.Length != 2 )
					throw new ArgumentException( SR.GetString( "LE_InvalidViewstate" ) );
				obj = arr[0];
			}
			// Base is always called, even with null.
			base.LoadViewState( obj );

			if ( null != arr && null != arr[ 1 ] )
				((IStateManager)this.ButtonStyle).LoadViewState( arr[ 1 ] );
		}

		/// <summary>
		/// Called to save modified properties.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never), Browsable( false ) ]
		public override object SaveViewState()
		{
			object[] arr = null;
			object localObj = null;
			object buttonObj = null;

			localObj = base.SaveViewState();
			if ( this.HasButtonStyle ) buttonObj = ((IStateManager)this.ButtonStyle).SaveViewState();
			// Returns null when neither part changed, so nothing is written to the page state.
			if ( null != localObj || null != buttonObj )
			{
				arr = new object[ 2 ];
				arr[ 0 ] = localObj;
				arr[ 1 ] = buttonObj;
			}
			return arr;
		}

		/// <summary>
		/// Indicates whether any part of this object has changed.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
		[Browsable( false ), EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never) ]
		public override bool HasChanges 
		{ 
			// A style that was never created cannot hold changes.
			get { return base.HasChanges || ( this.HasButtonStyle && this.ButtonStyle.HasChanges ); }
		}

		/// <summary>
		/// Called to cend to child objects and mark all properties as being unmodified.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void CreateBackup()
		{
			base.CreateBackup();
			if ( this.HasButtonStyle ) this.ButtonStyle.CreateBackup();
		}

		/// <summary>
		/// Marks any changed properties as no longer being changed.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void Commit()
		{
			base.Commit();
			if ( this.HasButtonStyle ) this.ButtonStyle.Commit();
		}

		/// <summary>
		/// Reverts object to last Commit()/CreateBackup() state.
		/// </summary>
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public override void Rollback()
		{
			base.Rollback();
			if ( this.HasButtonStyle ) this.ButtonStyle.Rollback();
		}
		#endregion IStateManager Members

		/// <summary>
		/// Releases the styles held by this object.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
			this.buttonStyle = null;
			this.buttonStyleMerged = null;
		}
	}
    #endregion AddNewBox
}
