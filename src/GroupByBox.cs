using System;
using System.Text;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using System.Web.UI.HtmlControls;
using System.Drawing.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region GroupByBox Class

	/// <summary>
	/// Class GroupByBox represents the area at the top of the grid where the band header can be 
	/// dragged in to group that band.
	/// </summary>
	public class GroupByBox : SpecialBoxBase
	{
		internal const string promptDefault = "Drag a column header here to group by that column";

		/// <summary>
		/// Constructor. Initializes the new GroupByBox instance.
		/// </summary>
		public GroupByBox( ) : base( )
		{
			// localize our default prompt
			string strDefaultPrompt = SR.GetString("IV_GroupByBox_P_Prompt");  
			// if we have a localized string, set our our prompt
			// Otherwise, the default (English) property value will be used
			// by the ToString/TypeDescriptor mechanisms
			if ( strDefaultPrompt != GroupByBox.promptDefault )
				this.Prompt = strDefaultPrompt;
		}


		#region Prompt

		/// <summary>
		/// Gets or sets the prompt of the group by box that is displayed in it. It is displayed in the middle of the box when it is empty.
		/// </summary>
		/// <remarks>
		/// <p class="body">The prompt text may also be changed on the client-side at run time. To do so, first reference the object in javascript through its ID, then retrieve its parent grid, then call the <b>setPrompt</b> function on its object and pass the new prompt text as the string <b>value</b>. For example:</p>
		/// <p class="code">grid1.getDisplayLayout().getHeaders().setPrompt("my text here!");</p>
		/// <p class="body">Please note that this change in prompt text lasts only for the client-side session, typically until the next postback.</p>
		/// </remarks>
		[ 
		DefaultValue( "Drag a column header here to group by that column" ),
		Localizable(true),
		NotifyParentProperty(true),
		LocalizedDescriptionAttribute("LD_GroupByBox_P_Prompt")		
		] 
		public string Prompt
		{
			get
			{
				
				object temp = this.ViewState["Prompt"];
				if (temp != null)
					return (string)temp;
				else
					return promptDefault;
			}

			set
			{
				this.ViewState["Prompt"] = value;
			}
		}

		#endregion // Prompt

		#region Location

		/// <summary>
		/// Gets or sets the location of the different header and group-by boxes.
		/// </summary>
		[ 
		DefaultValue( BoxLocation.Top ),
		NotifyParentProperty( true ),
		LocalizedDescriptionAttribute( "LD_GroupByBox_P_Location" )		
		]
		public BoxLocation Location
		{
			get
			{
				object temp = this.ViewState["Location"];
				if (temp != null)
					return (BoxLocation)temp;
				else
					return BoxLocation.Top;
			}

			set
			{
				this.ViewState["Location"] = value;
			}
		}
		#endregion // Location

		#region BandLabelStyle
		private GridItemStyle bandLabelStyle = null;
		private GridItemStyle bandLabelStyleMerged = null;

		/// <summary>
		/// Gets a value indicating what style is used for the bands label element.
		/// </summary>
		/// <remarks>
		/// <p class="body">To get a reference to the bands label element use the <b>UltraWebGrid.getDisplayLayout().getHeaders().getBandLabelElement</b> function.
		/// </p>
		/// </remarks>
		[ 
		NotifyParentProperty( true ),
		LocalizedDescriptionAttribute( "LD_GroupByBox_P_BandLabelStyle" ),
		Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) ),
		PersistenceMode( PersistenceMode.InnerProperty ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Content ),
		DefaultValue( null )
		]
		public GridItemStyle BandLabelStyle
		{ 
			get
			{
				if ( null == this.bandLabelStyle )
				{
					this.bandLabelStyle = new GridItemStyle( base.IsTrackingViewState );

					// Pre-Initialize the style with the appstyling default.
					// 
					this.lo.AppStylingParticipant.PreRegisterStyle( this.bandLabelStyle, null, GridStyleRole.GroupBandLabel, UltraGridLayout.PRI_Label );
				}

				return this.bandLabelStyle; 
			}
		}

		/// <summary>
		/// For internal use only. Returns the merged bandLabelStyle.
		/// </summary>
		[ 
		Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )		
		]
		internal GridItemStyle BandLabelStyleMerged
		{
			get 
			{ 
				if ( null == this.bandLabelStyleMerged ) 
				{
					this.bandLabelStyleMerged = new GridItemStyle( );

					// Just to be safe, don't copyfrom null in case the implementation of HasBandLabelStyle
					// and BandLabelStyle become inconsistent.
					//
					if ( this.HasBandLabelStyle )
						this.bandLabelStyleMerged.CopyFrom( this.BandLabelStyle );

					if ( this.lo.MergeStyles )
						this.bandLabelStyleMerged.MergeWith( this.lo.HeaderStyleMerged );
				}

				return this.bandLabelStyleMerged;
			}
			
			set
			{
				this.bandLabelStyleMerged = value;
			}
		}

		/// <summary>
		/// Returns true if BandLabelStyle is not null.
		/// </summary>
		[ 
		Browsable( false ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public bool HasBandLabelStyle
		{
			get { return ( null != this.bandLabelStyle );}
		}
		#endregion // BandLabelStyle



		#region ShowBandLabels

		/// <summary>
		/// Gets or sets a value indicating whether to show the band labels in group-by rows.
		/// </summary>
		/// <remarks>
		/// A Band Label is the summarized information shown just in the header of rows whose child rows are group by rows (ie. the rows are group-by rows, not the one whose child rows are group by rows).
		/// </remarks>
		[
		DefaultValue( ShowBandLabels.Default ),
		LocalizedDescriptionAttribute("LD_GroupByBox_P_ShowBandLabels"),
		NotifyParentProperty(true)
		]
		public ShowBandLabels ShowBandLabels
		{
			get
			{
				object temp = this.ViewState["ShowBandLabels"];
				if (temp != null)
					return (ShowBandLabels)temp;
				else
					return Infragistics.WebUI.UltraWebGrid.ShowBandLabels.Default;
			}
			set
			{
				this.ViewState["ShowBandLabels"] = value;
			}
		}

		#endregion // ShowBandLabels

		#region Hidden

		/// <summary>
		/// Gets or sets a value that determines if the GroupByBox is visible.
		/// </summary>
		[ 
		DefaultValue( false ), 
		NotifyParentProperty( true ),
		LocalizedDescriptionAttribute( "LD_GroupByBox_P_Hidden" )
		]
		public bool Hidden
		{
			get
			{
				object temp = this.ViewState["Hidden"];
				return temp != null && (bool)temp;
			}
			set
			{
				this.ViewState["Hidden"] = value;
			}
		}
		#endregion // Hidden

		#region Reset

		/// <summary>
		/// Resets the settings of this GroupByBox instance to their uninitialized state. 
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.bandLabelStyle = null;
		}

		#endregion // Reset

		#region CopyFrom

        /// <summary>
        /// Copies the serializable members from a source GroupBox instance.
        /// </summary>
        /// <param name="source">source instance to use values to copy from</param>
        /// <returns>returns a reference to 'this' GroupByBox</returns>
        public override SpecialBoxBase CopyFrom( SpecialBoxBase source )
        {
            GroupByBox src = source as GroupByBox;
            if ( null == src )
                return null;

            if ( src == this )
                return this;

            base.CopyFrom( source );

            // Handle this when one is initialized and other not.
			// 
			if ( this.HasBandLabelStyle )
				this.BandLabelStyle.Reset( );

			if ( src.HasBandLabelStyle )
                this.BandLabelStyle.CopyFrom( src.BandLabelStyle );			

            this.Prompt   = src.Prompt;
            this.Location = src.Location;
            this.ShowBandLabels = src.ShowBandLabels;
            
            return this;
		}
		#endregion // CopyFrom

		#region ToString

		/// <summary>
		/// Returns an empty string.
		/// </summary>
		/// <returns>Returns an empty string.</returns>
		public override string ToString( )
		{
			return "";
		}
		#endregion // ToString

		#region ViewState

		#region TrackViewState
		/// <summary>
		/// Indicates to track changes made to this instance's state.
		/// </summary>
		[ 
		Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public override void TrackViewState( )
		{
			base.TrackViewState();
			if ( this.HasBandLabelStyle )
				((IStateManager)this.BandLabelStyle).TrackViewState();
		}
		#endregion // TrackViewState

		#region LoadViewState
		/// <summary>
		/// Loads the contents of the instance from a previsouly saved ViewState.
		/// </summary>
		/// <param name="savedState">Saved view state with which to initialize this instance.</param>
		[ 
		EditorBrowsable( EditorBrowsableState.Never ), 
		Browsable( false )
		]
		public override void LoadViewState(object savedState)
		{
			object[] stateArray = null;
			object viewState = null;

			if (savedState != null)
			{
				stateArray = (object[])savedState;
				if (stateArray.Length != 2)
					throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));

				viewState = stateArray[0];
			}

			base.LoadViewState(viewState);

			if ( null != stateArray && null != stateArray[1] )
				((IStateManager)this.BandLabelStyle).LoadViewState( stateArray[1] );
		}
		#endregion // LoadViewState

		#region SaveViewState
		/// <summary>
		/// Saves the instances state.
		/// </summary>
		/// <returns>An object containing the objects state.</returns>
		[ 
		Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public override object SaveViewState()
		{
			object[] stateArray = null;

			object viewState = null;
			object bandLabelStyleViewState = null;

			viewState = base.SaveViewState();
			
			if ( this.HasBandLabelStyle )
				bandLabelStyleViewState = ((IStateManager)this.BandLabelStyle).SaveViewState();

			if (viewState != null || bandLabelStyleViewState != null )
			{
				stateArray = new object[2];
				stateArray[0] = viewState;
				stateArray[1] = bandLabelStyleViewState;
			}

			return stateArray;
		}

		#endregion // SaveViewState

		#endregion // ViewState

		#region Change Tracking

		/// <summary>
		/// Used to determine if any significant changes have occurred since the 
		/// last time ResetChangeTracker was called.
		/// </summary>
		[ 
		Browsable( false ), 
		EditorBrowsable( EditorBrowsableState.Never ), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public override bool HasChanges
		{
			get
			{ 
				return
					base.HasChanges					
					|| (
					    this.HasBandLabelStyle &&
					    this.BandLabelStyle.HasChanges
                        ); 
			}
		}

		/// <summary>
		/// Copies all relevant changeable properties into their backup counterparts.
		/// </summary>
		[ 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public override void CreateBackup()
		{
			base.CreateBackup();
			if ( this.HasBandLabelStyle )
				this.BandLabelStyle.CreateBackup();
		}

		/// <summary>
		/// Method that allows a target to tell the source that we are applying its changes.
		/// </summary>
		[ 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public override void Commit()
		{
			base.Commit();
			if ( this.HasBandLabelStyle )
				this.BandLabelStyle.Commit();
		}

		/// <summary>
		/// Method that allows a target to tell the source to undo our changes.
		/// </summary>
		[ 
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public override void Rollback()
		{			
			base.Rollback();
			this.BandLabelStyle.Rollback();
		}
		#endregion // Change Tracking

		#region Dispose

		/// <summary>
		/// Disposes off all the objects that this object contains.
		/// </summary>
		public override void Dispose( )
		{
			base.Dispose( );

			this.bandLabelStyle = null;
			this.bandLabelStyleMerged = null;
		}

		#endregion // Dispose
	}
	#endregion // GroupByBox

}
