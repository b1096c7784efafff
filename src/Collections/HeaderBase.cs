namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Xml.XPath;

	#endregion //Using directives

	#region HeaderBase Class
	/// <summary>
	/// Base of the column headers and footers, and the item type of a band's header and footer layouts.
	/// Holds caption, title, image, styles and the item's place in the layout (RowLayoutColumnInfo).
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class HeaderBase : GridItemDefinition, IStateManager, IXPathDataNavigable, IXPathNavigable, IDisposable
	{
		#region Member Variables

		private StateBag viewState = null;
		private bool isTrackingViewState = false;
		private UltraGridColumn column = null;
		private UltraGridBand band = null;
		private HeadersCollection owner = null;
		private RowLayoutColumnInfo rowLayoutColumnInfo = null;
		private Infragistics.WebUI.WebControls.Image image = null;
		private GridItemStyle styleMerged = null;
		private GridItemStyle selectedStyle = null;
		private GridItemStyle selectedStyleMerged = null;

		/// <summary>
		/// The style of the item; created on first use of Style.
		/// </summary>
		protected GridItemStyle style = null;

		/// <summary>
		/// Attributes of the item's node in the grid's XML; built on first use.
		/// </summary>
		protected Hashtable xpathAttributes = null;

		#endregion Member Variables

		#region Constructors
		/// <summary>
		/// Initializes a new header.
		/// </summary>
		public HeaderBase()
		{}

		/// <summary>
		/// Initializes a new header, optionally tracking its view state right away.
		/// </summary>
		public HeaderBase(bool bTrack)
		{
			if (bTrack)
				((IStateManager)this).TrackViewState();
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// State of the item kept across postbacks.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if (this.isTrackingViewState)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>
		/// True while changes are tracked in view state.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// The column of the header, or null for a band-level layout item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		/// <summary>
		/// The band of the header: the column's band, or the band of the layout holding it.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{
			get
			{
				if (this.column != null && this.column.Band != null)
					return this.column.Band;
				return this.band;
			}
		}

		/// <summary>
		/// Text shown in the header.
		/// </summary>
		[Localizable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string Caption
		{
			get { return (string)this.ViewState["Caption"]; }
			set { this.ViewState["Caption"] = value; }
		}

		/// <summary>
		/// Tool tip of the header.
		/// </summary>
		[Localizable(true)]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string Title
		{
			get { return (string)this.ViewState["Title"]; }
			set { this.ViewState["Title"] = value; }
		}

		/// <summary>
		/// Image shown in the header before the caption.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual Infragistics.WebUI.WebControls.Image Image
		{
			get
			{
				if (this.image == null)
				{
					this.image = new Infragistics.WebUI.WebControls.Image(this.isTrackingViewState);
				}
				return this.image;
			}
		}

		/// <summary>
		/// Place and span of the item in the band's header/footer layout.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public RowLayoutColumnInfo RowLayoutColumnInfo
		{
			get
			{
				if (this.rowLayoutColumnInfo == null)
					this.rowLayoutColumnInfo = new RowLayoutColumnInfo();
				return this.rowLayoutColumnInfo;
			}
		}

		internal int origX
		{
			get { return this.rowLayoutColumnInfo == null ? -1 : this.rowLayoutColumnInfo.OriginX; }
		}

		internal int spanX
		{
			get { return this.rowLayoutColumnInfo == null ? 1 : this.rowLayoutColumnInfo.SpanX; }
		}

		internal int spanY
		{
			get { return this.rowLayoutColumnInfo == null ? 1 : this.rowLayoutColumnInfo.SpanY; }
		}

		#endregion Properties

		#region Styles

		/// <summary>
		/// Style of this header; unset values come from the band's header style.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public virtual GridItemStyle Style
		{
			get
			{
				if (this.style == null)
				{
					this.style = new GridItemStyle(this.isTrackingViewState);
					if (this.column != null)
						this.column.AppStylingParticipant.PreRegisterStyle(this.style, null, GridStyleRole.HeaderCol, UltraGridLayout.PRI_Header);
					else if (this.Band != null)
						this.Band.AppStylingParticipant.PreRegisterStyle(this.style, null, GridStyleRole.HeaderCol, UltraGridLayout.PRI_Header);
				}
				return this.style;
			}
		}

		/// <summary>
		/// True once the Style has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStyle
		{
			get { return this.style != null; }
		}

		/// <summary>
		/// The style merged with the band's header style.
		/// </summary>
		internal virtual GridItemStyle StyleMerged
		{
			get
			{
				if (this.styleMerged == null)
				{
					this.styleMerged = new GridItemStyle();
					if (this.HasStyle)
						this.styleMerged.CopyFrom(this.Style);

					UltraGridBand band = this.Band;
					if (band != null && band.Layout != null && band.Layout.MergeStyles)
					{
						this.styleMerged.MergeWith(band.HeaderStyleMerged);
						this.styleMerged.MergeWith(band.HeaderStyleMerged, "height");
					}
				}
				return this.styleMerged;
			}
			set { this.styleMerged = value; }
		}

		/// <summary>
		/// Style of the header while its column is selected.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle SelectedStyle
		{
			get
			{
				if (this.selectedStyle == null)
				{
					this.selectedStyle = new GridItemStyle(this.isTrackingViewState);
					if (this.column != null)
						this.column.AppStylingParticipant.PreRegisterStyle(this.selectedStyle, null, GridStyleRole.SelHeader, UltraGridLayout.PRI_SelectionOverride);
					else if (this.Band != null)
						this.Band.AppStylingParticipant.PreRegisterStyle(this.selectedStyle, null, GridStyleRole.SelHeader, UltraGridLayout.PRI_SelectionOverride);
				}
				return this.selectedStyle;
			}
		}

		/// <summary>
		/// True once the SelectedStyle has been created.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedStyle
		{
			get { return this.selectedStyle != null; }
		}

		/// <summary>
		/// The selected style merged with the band's selected header style.
		/// </summary>
		internal GridItemStyle SelectedStyleMerged
		{
			get
			{
				if (this.selectedStyleMerged == null)
				{
					this.selectedStyleMerged = new GridItemStyle();
					if (this.HasSelectedStyle)
						this.selectedStyleMerged.CopyFrom(this.SelectedStyle);

					UltraGridBand band = this.Band;
					if (band != null && band.Layout != null && band.Layout.MergeStyles)
						this.selectedStyleMerged.MergeWith(band.SelectedHeaderStyleMerged);
				}
				return this.selectedStyleMerged;
			}
			set { this.selectedStyleMerged = value; }
		}

		#endregion Styles

		#region Methods

		/// <summary>
		/// Links the header to its column.
		/// </summary>
		protected internal virtual void SetColumn(UltraGridColumn column)
		{
			this.column = column;
			// a header created after its column began tracking (UltraGridColumn.Header/Footer) tracks too
			if (column != null && !this.isTrackingViewState && ((IStateManager)column).IsTrackingViewState)
				((IStateManager)this).TrackViewState();
			this.styleMerged = null;
			this.selectedStyleMerged = null;
		}

		/// <summary>
		/// Links a band-level layout item to the layout holding it.
		/// </summary>
		internal void SetOwner(HeadersCollection owner)
		{
			this.owner = owner;
			this.band = owner == null ? null : owner.Band;
		}

		/// <summary>
		/// Copies caption, title, image, styles, the other view state values and the layout place of another header.
		/// </summary>
		public override void CopyFrom(GridItemDefinition source)
		{
			HeaderBase header = source as HeaderBase;
			if (header == null || header == this)
				return;

			if (header.viewState != null)
			{
				foreach (string key in header.viewState.Keys)
					this.ViewState[key] = header.viewState[key];
			}

			if (header.HasStyle)
				this.Style.CopyFrom(header.Style);
			if (header.HasSelectedStyle)
				this.SelectedStyle.CopyFrom(header.SelectedStyle);

			if (header.image != null)
			{
				this.Image.Url = header.image.Url;
				this.Image.AlternateText = header.image.AlternateText;
			}

			if (header.rowLayoutColumnInfo != null)
				this.RowLayoutColumnInfo.CopyFrom(header.rowLayoutColumnInfo);

			this.Key = header.Key;
		}

		/// <summary>
		/// Clears all settings of the header.
		/// </summary>
		public void Reset()
		{
			this.viewState = null;
			this.style = null;
			this.styleMerged = null;
			this.selectedStyle = null;
			this.selectedStyleMerged = null;
			this.image = null;
			this.xpathAttributes = null;
			if (this.rowLayoutColumnInfo != null)
				this.rowLayoutColumnInfo.Reset();
		}

		/// <summary>
		/// Marks every view state value dirty so that all of them are saved.
		/// </summary>
		internal void SetDirty()
		{
			if (this.viewState != null)
			{
				foreach (string key in this.viewState.Keys)
					this.viewState.SetItemDirty(key, true);
			}
		}

		#endregion Methods

		#region Rendering

		/// <summary>
		/// Renders the header cell through the renderer's output.
		/// </summary>
		internal virtual void Render(GridRendererBase renderer)
		{
			StringBuilder sb = ((RenderDHTMLGrid)renderer).sbRender;
			sb.Remove(0, sb.Length);

			StringBuilder indent = new StringBuilder();
			UltraGridBand band = this.Band;
			if (band != null && !band.Layout.IsNetscape() && !band.Layout.CompactRendering)
			{
				for (int i = 0; i < renderer.level; i++)
					indent.Append(renderer.inchar);
			}

			this.Render(sb, renderer, indent.ToString());
			renderer.w(sb.ToString());
		}

		/// <summary>
		/// Renders a band-level layout item as a header cell: caption, title, key, class, offset and spans.
		/// </summary>
		internal virtual void Render(StringBuilder res, GridRendererBase renderer, string indent)
		{
			RenderDHTMLGrid r = renderer as RenderDHTMLGrid;
			UltraGridBand band = this.Band;
			if (r == null || band == null)
				return;

			UltraGridLayout layout = band.Layout;
			bool crLf = indent != null && indent.Length > 0;
			bool inFooter = this.owner != null && this.owner == band.FooterLayout;
			HeadersCollection items = inFooter ? band.FooterLayout : band.HeaderLayout;

			if (crLf)
				res.Append(indent);

			res.Append("<th id='" + layout.Name + (inFooter ? "_fb_" : "_hb_") + band.Index + "_" + items.IndexOf(this) + "'");

			if (this.Title != null && this.Title.Length > 0)
				res.Append(" title=\"" + HttpUtility.HtmlEncode(this.Title).Replace(" ", "&nbsp;") + "\"");
			if (this.Key != null && this.Key.Length > 0)
				res.Append(" key='" + this.Key + "'");
			if (!inFooter && layout.Section508Compliant)
				res.Append(" scope='col'");

			string className = band.AppStylingParticipant.GetObjectRoleClassName(inFooter ? GridStyleRole.FooterCol : GridStyleRole.HeaderCol);
			if (this.HasStyle)
			{
				if (className.Length > 0)
					className += " ";
				className += band.AppStylingParticipant.WebAgent.GetClassName(this.Style);
			}
			if (className.Length > 0)
				res.Append(" class=\"" + className + "\"");

			if (this.origX != -1)
			{
				int offset = this.origX;
				if (layout.UseFixedHeaders && offset >= band.FirstNonFixedIndex)
					offset -= band.FirstNonFixedIndex;
				res.Append(" coloffs='" + offset.ToString() + "'");
			}
			if (this.spanX > 1)
				res.Append(" colspan='" + this.spanX.ToString() + "'");
			if (this.spanY > 1)
				res.Append(" rowspan='" + this.spanY.ToString() + "'");
			res.Append(">");

			if (this.Caption == null || this.Caption.Length == 0)
				res.Append("&nbsp;");
			else if (!this.StyleMerged.Wrap)
				res.Append("<nobr>" + this.Caption + "</nobr>");
			else
				res.Append(this.Caption);

			res.Append("</th>");
			if (crLf)
				res.Append(r.newLine);
		}

		#endregion Rendering

		#region XPath navigation hooks

		/// <summary>
		/// Adds the item's attributes to xpathAttributes.
		/// </summary>
		protected virtual void GenerateHeaderAttributes()
		{
			if (this.Title != null && this.Title.Length > 0)
				this.xpathAttributes["title"] = HttpUtility.HtmlEncode(this.Title);
		}

		/// <summary>
		/// Name of the item's node.
		/// </summary>
		protected virtual string GetLocalName()
		{
			return "Header";
		}

		/// <summary>
		/// First node beside this one under the column.
		/// </summary>
		protected virtual IXPathDataNavigable GetFirstHeaderSibling()
		{
			return this;
		}

		/// <summary>
		/// Node after this one under the column.
		/// </summary>
		protected virtual IXPathDataNavigable GetNextHeaderSibling()
		{
			return null;
		}

		/// <summary>
		/// Node before this one under the column.
		/// </summary>
		protected virtual IXPathDataNavigable GetPreviousHeaderSibling()
		{
			return null;
		}

		private void GenerateAttributes()
		{
			this.xpathAttributes = new Hashtable();
			if (this.Caption != null && this.Caption.Length > 0)
				this.xpathAttributes["caption"] = HttpUtility.HtmlEncode(this.Caption);
			if (this.Key != null && this.Key.Length > 0)
				this.xpathAttributes["key"] = this.Key;
			this.GenerateHeaderAttributes();
		}

		#endregion XPath navigation hooks

		#region IXPathDataNavigable Members

		XPathNavigator IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;
			return (string)this.xpathAttributes[name];
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return -1;
			int i = 0;
			foreach (string key in this.xpathAttributes.Keys)
			{
				if (key == name)
					return i;
				i++;
			}
			return -1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			string name = ((IXPathDataNavigable)this).GetAttributeName(index);
			return name == null ? null : (string)this.xpathAttributes[name];
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;
			int i = 0;
			foreach (string key in this.xpathAttributes.Keys)
			{
				if (i == index)
					return key;
				i++;
			}
			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get
			{
				if (this.xpathAttributes == null)
					this.GenerateAttributes();
				return this.xpathAttributes.Count > 0;
			}
		}

		string IXPathDataNavigable.LocalName
		{
			get { return this.GetLocalName(); }
		}

		string IXPathDataNavigable.Value
		{
			get { return null; }
		}

		XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get { return false; }
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			return this.GetFirstHeaderSibling();
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			return this.GetNextHeaderSibling();
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			return this.GetPreviousHeaderSibling();
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.column;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			return null;
		}

		#endregion IXPathDataNavigable Members

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
			if (this.style != null)
				((IStateManager)this.style).TrackViewState();
			if (this.selectedStyle != null)
				((IStateManager)this.selectedStyle).TrackViewState();
			if (this.image != null)
				((IStateManager)this.image).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[5];
			state[0] = this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
			state[1] = this.style == null ? null : ((IStateManager)this.style).SaveViewState();
			state[2] = this.selectedStyle == null ? null : ((IStateManager)this.selectedStyle).SaveViewState();
			state[3] = this.rowLayoutColumnInfo == null ? null : this.rowLayoutColumnInfo.SaveState();
			state[4] = this.image == null ? null : ((IStateManager)this.image).SaveViewState();

			foreach (object o in state)
			{
				if (o != null)
					return state;
			}
			return null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null || state.Length != 5)
				return;
			if (state[0] != null)
				((IStateManager)this.ViewState).LoadViewState(state[0]);
			if (state[1] != null)
				((IStateManager)this.Style).LoadViewState(state[1]);
			if (state[2] != null)
				((IStateManager)this.SelectedStyle).LoadViewState(state[2]);
			if (state[3] != null)
				this.RowLayoutColumnInfo.LoadState(state[3]);
			if (state[4] != null)
				((IStateManager)this.Image).LoadViewState(state[4]);
			this.xpathAttributes = null;
		}

		#endregion IStateManager Members

		#region IDisposable Members
		/// <summary>
		/// Drops the references held by the header.
		/// </summary>
		public virtual void Dispose()
		{
			this.column = null;
			this.band = null;
			this.owner = null;
			this.style = null;
			this.styleMerged = null;
			this.selectedStyle = null;
			this.selectedStyleMerged = null;
			this.image = null;
			this.xpathAttributes = null;
		}
		#endregion IDisposable Members
	}
	#endregion HeaderBase Class
}
