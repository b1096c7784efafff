// Stand-in for the maker's web-controls assembly (Infragistics.WebUI.WebControls), written from the grid's
// callers: the image objects of the grid's ImageUrls, headers and group-by rows, and the interface the grid
// implements to resolve image urls.
namespace Infragistics.WebUI.WebControls
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#endregion //Using directives

	#region IProvideImageDirectoryResolution
	/// <summary>
	/// A control that resolves image urls against its image directory and its embedded resources.
	/// </summary>
	public interface IProvideImageDirectoryResolution
	{
		/// <summary>
		/// Resolves an image url against the control's image directory.
		/// </summary>
		string ResolveImageUrl( string url );

		/// <summary>
		/// Returns the url of an image embedded in the control's assembly.
		/// </summary>
		string ResolveImageResourceUrl( string path );

		/// <summary>
		/// Returns the url of an image embedded in the assembly of the given type.
		/// </summary>
		string ResolveImageResourceUrl( Type type, string path );
	}
	#endregion //IProvideImageDirectoryResolution

	#region SimpleImage
	/// <summary>
	/// An image url with its alternate text, falling back to default values, kept in view state.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class SimpleImage : IStateManager
	{
		private StateBag viewState;
		private bool isTrackingViewState;
		private bool useDefaults;
		private string defaultUrl = String.Empty;
		private string defaultAlternateText = String.Empty;

		/// <summary>
		/// Creates an image.
		/// </summary>
		/// <param name="url">The initial url, or null.</param>
		/// <param name="isTrackingViewState">True to track view state changes from the start.</param>
		/// <param name="useDefaults">True if <see cref="Url"/> and <see cref="AlternateText"/> return the default values while they are not set.</param>
		public SimpleImage( string url, bool isTrackingViewState, bool useDefaults )
		{
			this.useDefaults = useDefaults;
			if ( isTrackingViewState )
				((IStateManager)this).TrackViewState();
			if ( null != url )
				this.Url = url;
		}

		/// <summary>
		/// The view state of the image.
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				if ( null == this.viewState )
				{
					this.viewState = new StateBag( false );
					if ( this.isTrackingViewState )
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>
		/// The url of the image.
		/// </summary>
		[NotifyParentProperty( true ), UrlProperty]
		public string Url
		{
			get
			{
				string url = this.ViewState["Url"] as string;
				return null == url && this.useDefaults ? this.defaultUrl : url;
			}
			set { this.ViewState["Url"] = value; }
		}

		/// <summary>
		/// The alternate text of the image.
		/// </summary>
		[NotifyParentProperty( true )]
		public string AlternateText
		{
			get
			{
				string text = this.ViewState["AlternateText"] as string;
				return null == text && this.useDefaults ? this.defaultAlternateText : text;
			}
			set { this.ViewState["AlternateText"] = value; }
		}

		/// <summary>
		/// The url used while <see cref="Url"/> is not set; empty when there is none.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string DefaultUrl
		{
			get { return this.defaultUrl; }
			set { this.defaultUrl = value ?? String.Empty; }
		}

		/// <summary>
		/// The alternate text used while <see cref="AlternateText"/> is not set.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public string DefaultAlternateText
		{
			get { return this.defaultAlternateText; }
			set { this.defaultAlternateText = value; }
		}

		/// <summary>
		/// True if the url or the alternate text differs from its default value.
		/// </summary>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeUrl() || this.ShouldSerializeAlternateText();
		}

		/// <summary>
		/// True if the url differs from its default value.
		/// </summary>
		protected bool ShouldSerializeUrl()
		{
			string url = this.ViewState["Url"] as string;
			return null != url && url != this.defaultUrl;
		}

		/// <summary>
		/// True if the alternate text differs from its default value.
		/// </summary>
		protected bool ShouldSerializeAlternateText()
		{
			string text = this.ViewState["AlternateText"] as string;
			return null != text && text != this.defaultAlternateText;
		}

		/// <summary>
		/// Returns the url and the alternate text to their default values.
		/// </summary>
		public void Reset()
		{
			this.ViewState.Remove( "Url" );
			this.ViewState.Remove( "AlternateText" );
		}

		/// <summary>
		/// Marks every value in view state dirty, so that it is saved with the next view state.
		/// </summary>
		public void SetDirty()
		{
			this.ViewState.SetDirty( true );
		}

		#region IStateManager

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.LoadViewState( object state )
		{
			if ( null != state )
				((IStateManager)this.ViewState).LoadViewState( state );
		}

		object IStateManager.SaveViewState()
		{
			return null != this.viewState ? ((IStateManager)this.viewState).SaveViewState() : null;
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			if ( null != this.viewState )
				((IStateManager)this.viewState).TrackViewState();
		}

		#endregion //IStateManager
	}
	#endregion //SimpleImage

	#region Image
	/// <summary>
	/// An image shown in a header or a group-by row: url, alternate text and size, kept in view state,
	/// rendered as an &lt;img&gt; element.
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class Image : SimpleImage
	{
		/// <summary>
		/// Creates an image with no url.
		/// </summary>
		public Image() : this( false )
		{
		}

		/// <summary>
		/// Creates an image with no url, tracking view state from the start if asked to.
		/// </summary>
		public Image( bool isTrackingViewState ) : base( null, isTrackingViewState, true )
		{
		}

		/// <summary>
		/// The height of the image; empty for the image's own height.
		/// </summary>
		[NotifyParentProperty( true )]
		public Unit Height
		{
			get
			{
				object o = this.ViewState["Height"];
				return null != o ? (Unit)o : Unit.Empty;
			}
			set { this.ViewState["Height"] = value; }
		}

		/// <summary>
		/// The width of the image; empty for the image's own width.
		/// </summary>
		[NotifyParentProperty( true )]
		public Unit Width
		{
			get
			{
				object o = this.ViewState["Width"];
				return null != o ? (Unit)o : Unit.Empty;
			}
			set { this.ViewState["Width"] = value; }
		}

		/// <summary>
		/// Writes the image as an &lt;img&gt; element; writes nothing when there is no url.
		/// </summary>
		public void Render( HtmlTextWriter writer )
		{
			string url = this.Url;
			if ( String.IsNullOrEmpty( url ) )
				return;

			writer.AddAttribute( HtmlTextWriterAttribute.Src, url );
			writer.AddAttribute( HtmlTextWriterAttribute.Alt, this.AlternateText ?? String.Empty );

			Unit height = this.Height;
			if ( ! height.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Height, height.ToString( System.Globalization.CultureInfo.InvariantCulture ) );

			Unit width = this.Width;
			if ( ! width.IsEmpty )
				writer.AddStyleAttribute( HtmlTextWriterStyle.Width, width.ToString( System.Globalization.CultureInfo.InvariantCulture ) );

			writer.AddAttribute( HtmlTextWriterAttribute.Border, "0" );
			writer.RenderBeginTag( HtmlTextWriterTag.Img );
			writer.RenderEndTag();
		}
	}
	#endregion //Image
}
