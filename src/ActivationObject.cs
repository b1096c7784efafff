using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary> 
	/// The class defines all of the stylistic properties for a active cell boxes.	
	/// </summary>	
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001")]//Implementation understands the disposing pattern. Disposed() method does not need to be virtual
	public class ActivationObject : WebComponentBase, IDisposable
	{
		/// <summary>
		/// Initializes a new instance of the ActivationObject class.
		/// </summary>
		public ActivationObject()
		{
		}

        #region Properties
		/// <summary>
		/// Returns/sets a value that determines whether a cell within a data region can become the active cell
		/// </summary>
		[ LocalizedDescription("LD_ActivationObject_P_AllowActivation") ]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool AllowActivation
		{
			get
			{
				object o = ViewState["AllowActivation"];
				return ( o == null ) || ( (bool)o );
			}
			set
			{
				ViewState["AllowActivation"] = value;
			}
		}

		/// <summary>
		/// Returns/sets the border style of an element
		/// </summary>
		[ LocalizedDescription("LD_ActivationObject_P_BorderStyle") ]
		[NotifyParentProperty(true)]
		[DefaultValue(BorderStyle.NotSet)]
		public BorderStyle BorderStyle
		{
			get
			{
				object o = ViewState["BorderStyle"];
				if ( o != null ) return (BorderStyle)o;
				return BorderStyle.NotSet;

			}
			set
			{
				ViewState["BorderStyle"] = value;
			}
		}


		/// <summary>
		/// Returns/sets the border color of the box.
		/// </summary>
		[ LocalizedDescription("LD_ActivationObject_P_BorderColor") ]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Color), "Empty")]
		public Color BorderColor
		{
			get
			{
				object o = ViewState["BorderColor"];
				if ( o != null ) return ((Color)o);
				return Color.Empty;
			}
			set
			{
				ViewState["BorderColor"] = value;
			}
		}


		/// <summary>
		/// Returns/sets The width of the border of the box.
		/// </summary>
		[ LocalizedDescription("LD_ActivationObject_P_BorderWidth") ]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(System.Web.UI.WebControls.Unit), "Empty")]
		public Unit BorderWidth
		{
			get
			{
				object o = ViewState["BorderWidth"];
				if ( o != null ) return ((Unit)o);
				return Unit.Empty;
			}
			set
			{
				ViewState["BorderWidth"] = value;
			}
		}

		/// <summary>
		/// Returns a reference to a BorderDetails object that provides access to border details for specific edges of the cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use this property to access a <b>BorderDetails</b> object that provides individual border settings for each edge of the cell.
		/// Border settings include style, color, and width.
		/// </p>
		/// </remarks>
		[ PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_ActivationObject_P_BorderDetails"), NotifyParentProperty( true ) ]
		public Infragistics.WebUI.Shared.BorderDetails BorderDetails
		{
			get
			{
				if ( borderDetails == null )
				{
					borderDetails = new Infragistics.WebUI.Shared.BorderDetails();
					if ( IsTrackingViewState )
						((IStateManager)borderDetails).TrackViewState();
				}

				return borderDetails;
			}
			set
			{
				borderDetails = value;
			}
		}

		/// <summary>
		/// Returns a value indicating if this instance has a BorderDetails object.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasBorderDetails
		{
			get { return ( borderDetails != null ); }
		}
        #endregion //Properties

        #region Methods
        #region ToString

		/// <summary>
		/// Returns the empty string (we need to return empty string so that the property grid doesn't show any text)
		/// </summary>
		/// <returns></returns>
		public override string ToString( )
		{
			// return empty string so that no text is show in the VS.NET design mode property grid.
			return "";
		}
		

		#endregion ToString

        #region Reset

		/// <summary>
		/// Resets the ActivationObject's properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			
			AllowActivation = true;
			BorderStyle = System.Web.UI.WebControls.BorderStyle.Dotted;
			BorderColor = System.Drawing.Color.Black;
			BorderWidth = new System.Web.UI.WebControls.Unit( "1px" );
		}

		#endregion //Reset

        #region CopyFrom

		/// <summary>
		///  Copies property settings from a specified ActivationObject object to this instance.
		/// </summary>
		public ActivationObject CopyFrom( ActivationObject passin ) 
		{
			// check for copying to self
			//
			if ( passin == this )
			{
				return this;
			}


			AllowActivation = passin.AllowActivation;

			BorderStyle = passin.BorderStyle;
			BorderColor = passin.BorderColor;
			BorderWidth = passin.BorderWidth;

			return this;
		}
		#endregion // CopyFrom

        #region Clone
		/// <summary>
		/// Creates and returns another ActivationObject object whose properties are equal to the properties for this instance.
		/// </summary>
		public ActivationObject Clone( )
		{
			ActivationObject obj = new ActivationObject();
			obj.CopyFrom( this );
			return obj;
		}
        #endregion // Clone

		#region InternalGridStyle
		internal GridItemStyle RenderStyleTB
		{
			get
			{
				if (this.styleTB == null)
				{
					this.styleTB = new GridItemStyle();

					
					if ( this.HasBorderDetails && this.BorderDetails.StyleTop != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleTB.BorderDetails.StyleTop = this.BorderDetails.StyleTop;
					else if ( this.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleTB.BorderDetails.StyleTop = this.BorderStyle;
					else 
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleTB.BorderDetails.StyleTop = System.Web.UI.WebControls.BorderStyle.Solid;

					if ( this.HasBorderDetails && this.BorderDetails.StyleBottom != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleTB.BorderDetails.StyleBottom = this.BorderDetails.StyleBottom;
					else if ( this.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleTB.BorderDetails.StyleBottom = this.BorderStyle;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleTB.BorderDetails.StyleBottom = System.Web.UI.WebControls.BorderStyle.Solid;

					if ( this.HasBorderDetails && this.BorderDetails.WidthTop != Unit.Empty )
						this.styleTB.BorderDetails.WidthTop = this.BorderDetails.WidthTop;
					else if ( this.BorderWidth != Unit.Empty )
						this.styleTB.BorderDetails.WidthTop = this.BorderWidth;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleTB.BorderDetails.WidthTop = Unit.Pixel(1);

					if ( this.HasBorderDetails && this.BorderDetails.WidthBottom != Unit.Empty )
						this.styleTB.BorderDetails.WidthBottom = this.BorderDetails.WidthBottom;
					else if ( this.BorderWidth != Unit.Empty )
						this.styleTB.BorderDetails.WidthBottom = this.BorderWidth;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleTB.BorderDetails.WidthBottom = Unit.Pixel(1);

					if ( this.HasBorderDetails && !this.BorderDetails.ColorTop.IsEmpty)
						this.styleTB.BorderDetails.ColorTop = this.BorderDetails.ColorTop;
					else if ( !this.BorderColor.IsEmpty )
						this.styleTB.BorderDetails.ColorTop = this.BorderColor;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleTB.BorderDetails.ColorTop = Color.Black;

					if ( this.HasBorderDetails && !this.BorderDetails.ColorBottom.IsEmpty)
						this.styleTB.BorderDetails.ColorBottom = this.BorderDetails.ColorBottom;
					else if ( !this.BorderColor.IsEmpty )
						this.styleTB.BorderDetails.ColorBottom = this.BorderColor;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleTB.BorderDetails.ColorBottom = Color.Black;

					this.styleTB.Role = GridStyleRole.ActiveBorderTopBottom;
				}
				
				return this.styleTB;
			}
		}
	internal GridItemStyle RenderStyleL
		{
			get
			{
				if (this.styleL == null)
				{
					this.styleL = new GridItemStyle();

					
					if ( this.HasBorderDetails && this.BorderDetails.StyleLeft != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleL.BorderDetails.StyleLeft = this.BorderDetails.StyleLeft;
					else if ( this.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleL.BorderDetails.StyleLeft = this.BorderStyle;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleL.BorderDetails.StyleLeft = System.Web.UI.WebControls.BorderStyle.Solid;

					if ( this.HasBorderDetails && this.BorderDetails.WidthLeft != Unit.Empty )
						this.styleL.BorderDetails.WidthLeft = this.BorderDetails.WidthLeft;
					else if ( this.BorderWidth != Unit.Empty )
						this.styleL.BorderDetails.WidthLeft = this.BorderWidth;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleL.BorderDetails.WidthLeft = Unit.Pixel(1);

					if ( this.HasBorderDetails && !this.BorderDetails.ColorLeft.IsEmpty)
						this.styleL.BorderDetails.ColorLeft = this.BorderDetails.ColorLeft;
					else if ( !this.BorderColor.IsEmpty )
						this.styleL.BorderDetails.ColorLeft = this.BorderColor;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleL.BorderDetails.ColorLeft = Color.Black;

					this.styleL.Role = GridStyleRole.ActiveBorderLeft;
				}
				
				return this.styleL;
			}
		}
	internal GridItemStyle RenderStyleR
		{
			get
			{
				if (this.styleR == null)
				{
					this.styleR = new GridItemStyle();

					
					if ( this.HasBorderDetails && this.BorderDetails.StyleRight != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleR.BorderDetails.StyleRight = this.BorderDetails.StyleRight;
					else if ( this.BorderStyle != System.Web.UI.WebControls.BorderStyle.NotSet )
						this.styleR.BorderDetails.StyleRight = this.BorderStyle;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleR.BorderDetails.StyleRight = System.Web.UI.WebControls.BorderStyle.Solid;

					if ( this.HasBorderDetails && this.BorderDetails.WidthRight != Unit.Empty )
						this.styleR.BorderDetails.WidthRight = this.BorderDetails.WidthRight;
					else if ( this.BorderWidth != Unit.Empty )
						this.styleR.BorderDetails.WidthRight = this.BorderWidth;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleR.BorderDetails.WidthRight = Unit.Pixel(1);

					if ( this.HasBorderDetails && !this.BorderDetails.ColorRight.IsEmpty)
						this.styleR.BorderDetails.ColorRight = this.BorderDetails.ColorRight;
					else if ( !this.BorderColor.IsEmpty )
						this.styleR.BorderDetails.ColorRight = this.BorderColor;
					else
                        if (!lo.Grid.WebAgent.EnableAppStylingResolved)
                            styleR.BorderDetails.ColorRight = Color.Black;

					this.styleR.Role = GridStyleRole.ActiveBorderRight;
				}
				
				
				return this.styleR;
			}
		}
		internal void setLayout(UltraGridLayout lo)
		{
			this.lo = lo;
		}

		#endregion InternalGridStyle

		#region ViewState Methods

		/// <summary>
		/// Tells the ActivationObject object to track the changes to its view state so that
		/// they can be stored in the containing Grid's view state.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		[Browsable ( false )]
        public override void TrackViewState( )
		{
			base.TrackViewState();   
			if ( this.HasBorderDetails )
				((IStateManager)BorderDetails).TrackViewState();
		}

		/// <summary>
		/// Loads the ActivationObject object's previously saved view state.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		[Browsable ( false )]
        public override void LoadViewState( object savedState )
		{
			object[] state = null;
			object serviceState = null;

			if ( savedState != null )
			{
				state = (object[])savedState;

				if (state.Length != 2)
					throw new System.ArgumentException(SR.GetString("LE_InvalidViewstate"));

				serviceState = state[0];
			}

			base.LoadViewState( serviceState );

			if ( state != null && state[1] != null )
				((IStateManager)BorderDetails).LoadViewState( state[1] );
		}

		/// <summary>
		/// Saves the ActivationObject object's current view state.
		/// </summary>
		[EditorBrowsable ( EditorBrowsableState.Never )]
		[Browsable ( false )]
        public override object SaveViewState( )
		{
			object[] state = null;
			object serviceState = null;
			object styleState = null;		

			serviceState = base.SaveViewState();

			// style
			if ( this.HasBorderDetails )
				styleState = ((IStateManager)BorderDetails).SaveViewState();

			if ( serviceState != null || styleState != null )
			{
				state = new object[] { serviceState,
										 styleState };
			}

			return state;
		}
		#endregion //ViewState Methods
        #endregion //Methods

        #region Interfaces
        #region IDisposable
		/// <summary>
		/// Disposes the internal GridItemStyle objects.
		/// </summary>
		public void Dispose()
		{
			this.styleL =
			this.styleR =
			this.styleTB = null;
		}
        #endregion //IDisposable
        #endregion //Interfaces

		#region Private Variables

	private GridItemStyle	styleTB = null;
	private GridItemStyle	styleL = null;
	private GridItemStyle	styleR = null;
	private UltraGridLayout lo = null;
	private Infragistics.WebUI.Shared.BorderDetails borderDetails = null;

		#endregion PrivateVariables

	}
}
