using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using System.Web.UI;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// SpecialBoxBase is the base class from which the SpecialCell and SpecialRow classes
	/// are derived. It implements the properties relevant to them in common.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001", Justification = "Implementation understands the disposing pattern. Disposed() method does not need to be virtual")]
	public class SpecialBoxBase : WebComponentBase, IDisposable 
	{

		private Infragistics.WebUI.UltraWebGrid.GridItemStyle style;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle styleMerged;
		internal UltraGridLayout lo;

		/// <summary>
		/// Public constructor to fulfill ControlBase requirement of a public constructor.
		/// </summary>
		public SpecialBoxBase() : base()
		{ 
		}



		/// <summary>
		/// Obsolete -- The Style property for the SpecialBox control has been deprecated. Use BoxStyle instead of Style.
		/// </summary>
        [Obsolete("Use the BoxStyle property instead.")]
		[ DefaultValue(null), EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable(false) ]
		public GridItemStyle Style
		{
			get 
			{
                return this.BoxStyle;
			}
		}

		/// <summary>
		/// Returns a reference to the GridItemStyle object defining the appearance of the special box.
		/// </summary>
		[LocalizedDescription("LD_SpecialBoxBase_P_Style") ]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]

		public virtual GridItemStyle BoxStyle
		{
			get
			{
				// Have to create the style object only on demand because GridItemStyle has no
				// public constructor, and is therefore always constructed internally.
				//
				if ( this.style == null )
				{
					style = new GridItemStyle( this.IsTrackingViewState );
				}
				return this.style;
			}
		}

		/// <summary>
		/// Internal Property for getting the merged GridItemStyle.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle StyleMerged
		{
			get
			{
				if ( this.styleMerged == null)
				{
					this.styleMerged = new GridItemStyle();
					// Do merging only if needed.
					if ( HasStyle ) 
					{
						this.styleMerged.CopyFrom( this.BoxStyle );
					}

					if ( lo.MergeStyles )
						this.styleMerged.MergeWith( lo.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow" );
				}
				return this.styleMerged;
			}
			set 
			{
                this.styleMerged = value;
			}
		}

		/// <summary>
		/// Gets or sets the color for the connector lines to the expand/collapse button.
		/// </summary>
		[LocalizedDescription("LD_SpecialBoxBase_P_ButtonConnectorColor")]
		[DefaultValue(typeof(Color), "")]			
		[NotifyParentProperty(true)]
		public Color ButtonConnectorColor
		{
			get
			{
				object o = this.ViewState["ButtonConnectorColor"];
				if (o != null )
					return (Color)o;

				return Color.Empty;
			}
			set
			{
				this.ViewState["ButtonConnectorColor"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the style for the connector lines to the expand/collapse button.
		/// </summary>
		[LocalizedDescription("LD_SpecialBoxBase_P_ButtonConnectorStyle")]
		[DefaultValue(BorderStyle.NotSet)]			
		[NotifyParentProperty(true)]
		public BorderStyle ButtonConnectorStyle
		{
			get
			{
				object o = this.ViewState["ButtonConnectorStyle"];
				if (o != null )
					return (BorderStyle)o;

				return BorderStyle.NotSet;
			}
			set
			{
				this.ViewState["ButtonConnectorStyle"] = value;
			}            
		}

		/// <summary>
		/// Returns a value indicating if this instance has a GridItemStyle object.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasStyle
		{
			get
			{				
				return ( this.style != null );
			}
		}

		/// <summary>
		/// Resets the SpecialBoxBase's properties to their default values.
		/// </summary>
		public override void Reset() 
		{
			this.style = null;
			base.Reset();
		}

		/// <summary>
		///  Copies property settings from a specified SpecialBoxBase object to this instance.
		/// </summary>
		[ SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "We need to only call methods that don't use WebComponentBase's IsTrackingViewState")]
		public virtual SpecialBoxBase CopyFrom( SpecialBoxBase passin ) 
		{
			// check for copying to self
			//
			if ( passin == this )
			{
				return this;
			}

			if ( HasStyle )
				this.BoxStyle.Reset();

			if ( passin.HasStyle )
				this.BoxStyle.CopyFrom( passin.BoxStyle );

			this.ButtonConnectorColor = passin.ButtonConnectorColor;
			this.ButtonConnectorStyle = passin.ButtonConnectorStyle;

			return this;
		}

		/// <summary>
		/// Tells the SpecialBoxBase object to track the changes to its view state so that
		/// they can be stored in the grid's view state.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public override void TrackViewState() 
		{
			base.TrackViewState();
			if ( HasStyle )
				( (IStateManager)this.BoxStyle ).TrackViewState();
		}
		
		/// <summary>
		/// Loads the SpecialBoxBase's previously saved view state.
		/// </summary>
		[Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public override void LoadViewState( object savedState )
		{
			object[] state;			

			if ( savedState == null )
				return;

			state = (object[])savedState;
			if (state.Length != 2)
				throw new System.ArgumentException( SR.GetString("LE_InvalidViewstate"));

			if (state[0] != null )
				base.LoadViewState( state[0] );

			if ( state[1] != null )
				( (IStateManager)this.BoxStyle ).LoadViewState( state[1] ); 
		}

		/// <summary>
		/// Saves the store's SpecialBoxBase's current view state.
		/// </summary>
        [Browsable( false ), EditorBrowsable( EditorBrowsableState.Never )]
        public override object SaveViewState() 
		{	
			object obj1 = null;
			object obj2 = null;		

			obj1 = base.SaveViewState();

			if ( HasStyle )
				obj2 = ( (IStateManager)BoxStyle ).SaveViewState();

			if ( obj1 != null || obj2 != null )
				return new object[] { obj1, obj2 };
		
			return null;
		}

		/// <summary>
		/// Disposes the internal GridItemStyle object.
		/// </summary>
		public virtual void Dispose()
		{
			this.style		= null;
			this.styleMerged	= null;

		}
	}
}
