namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#endregion //Using directives

	#region GridItemStyle Class
	/// <summary>
	/// The style of a grid item (frame, row, cell, header, footer, pager, boxes). Adds padding, margin,
	/// per-side borders, a background image and free CSS rules to the shared style, merges with a parent
	/// style without overwriting what is set, and supports backup and rollback.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class GridItemStyle : Infragistics.WebUI.Shared.Style, IStateManager, ISupportRollback
	{
		#region Private Members

		private const string KeyCustomRules = "CustomRules";
		private const string KeyBackgroundImage = "BackgroundImage";

		private Infragistics.WebUI.Shared.Rectangle padding;
		private Infragistics.WebUI.Shared.Rectangle margin;
		private Infragistics.WebUI.Shared.BorderDetails borderDetails;
		private UltraWebGrid grid;
		private GridStyleRole role;
		private string key;
		private int priority;
		private GridItemStyle backup;

		#endregion //Private Members

		#region Constructors
		/// <summary>
		/// Creates a style that does not track view state.
		/// </summary>
		public GridItemStyle() : base()
		{
		}

		/// <summary>
		/// Creates a style; when <paramref name="trackViewState"/> is true, changes are tracked at once.
		/// </summary>
		public GridItemStyle(bool trackViewState) : this(trackViewState, null)
		{
		}

		/// <summary>
		/// Creates a style that belongs to the given grid.
		/// </summary>
		public GridItemStyle(UltraWebGrid grid) : this(false, grid)
		{
		}

		/// <summary>
		/// Creates a style that belongs to the given grid; when <paramref name="trackViewState"/> is true, changes are tracked at once.
		/// </summary>
		public GridItemStyle(bool trackViewState, UltraWebGrid grid) : base()
		{
			this.grid = grid;
			if (trackViewState)
				((IStateManager)this).TrackViewState();
		}
		#endregion //Constructors

		#region Properties

		/// <summary>
		/// The grid the style belongs to.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraWebGrid Grid
		{
			get { return this.grid; }
			set { this.grid = value; }
		}

		/// <summary>
		/// The padding of the item (CSS padding-left/top/right/bottom).
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Rectangle Padding
		{
			get
			{
				if (this.padding == null)
					this.padding = this.Track(new Infragistics.WebUI.Shared.Rectangle());
				return this.padding;
			}
		}

		/// <summary>
		/// True when any side of the padding is set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasPadding
		{
			get { return this.padding != null && !this.padding.IsEmpty(); }
		}

		/// <summary>
		/// The margin of the item (CSS margin-left/top/right/bottom).
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.Rectangle Margin
		{
			get
			{
				if (this.margin == null)
					this.margin = this.Track(new Infragistics.WebUI.Shared.Rectangle());
				return this.margin;
			}
		}

		/// <summary>
		/// True when any side of the margin is set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMargin
		{
			get { return this.margin != null && !this.margin.IsEmpty(); }
		}

		/// <summary>
		/// Color, style and width of each border side; a side that is set wins over BorderColor/BorderStyle/BorderWidth.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.WebUI.Shared.BorderDetails BorderDetails
		{
			get
			{
				if (this.borderDetails == null)
					this.borderDetails = this.Track(new Infragistics.WebUI.Shared.BorderDetails());
				return this.borderDetails;
			}
		}

		/// <summary>
		/// True when any border side detail is set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasBorderDetails
		{
			get { return this.borderDetails != null && !this.borderDetails.IsEmpty(); }
		}

		/// <summary>
		/// Free CSS rules ("name:value;...") appended to the style; never null.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public string CustomRules
		{
			get
			{
				string s = (string)this.ViewState[KeyCustomRules];
				return s == null ? string.Empty : s;
			}
			set { this.ViewState[KeyCustomRules] = value; }
		}

		/// <summary>
		/// The URL of the background image ("none" switches an inherited image off); never null.
		/// </summary>
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[UrlProperty]
		public string BackgroundImage
		{
			get
			{
				string s = (string)this.ViewState[KeyBackgroundImage];
				return s == null ? string.Empty : s;
			}
			set { this.ViewState[KeyBackgroundImage] = value; }
		}

		/// <summary>
		/// The app-styling role of the style (set when it is pre-registered).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridStyleRole Role
		{
			get { return this.role; }
			set { this.role = value; }
		}

		/// <summary>
		/// The key the style's CSS class name is built from.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Key
		{
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>
		/// The registration priority of the style; lower values are registered first.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Priority
		{
			get { return this.priority; }
			set { this.priority = value; }
		}

		#endregion //Properties

		#region IsEmpty

		/// <summary>
		/// True when no property of the style is set.
		/// </summary>
		public new bool IsEmpty()
		{
			return this.IsEmpty(true);
		}

		/// <summary>
		/// True when no property of the style is set; font settings count only when <paramref name="checkFont"/> is true.
		/// </summary>
		public bool IsEmpty(bool checkFont)
		{
			foreach (string k in this.ViewState.Keys)
			{
				if (k.StartsWith("_!") || (!checkFont && k.StartsWith("Font_")))
					continue;
				object v = this.ViewState[k];
				if (v != null && !(v is string && ((string)v).Length == 0))
					return false;
			}
			return !this.HasPadding && !this.HasMargin && !this.HasBorderDetails;
		}

		/// <summary>
		/// True when no font property is set.
		/// </summary>
		public bool IsFontEmpty()
		{
			FontInfo f = this.Font;
			return f.Names.Length == 0 && f.Size.IsEmpty && !f.Bold && !f.Italic
				&& !f.Underline && !f.Overline && !f.Strikeout;
		}

		#endregion //IsEmpty

		#region CopyFrom, MergeWith, Reset

		/// <summary>
		/// Copies every property that is set on <paramref name="s"/> into this style.
		/// </summary>
		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			if (s == null || s == this)
				return;
			base.CopyFrom(s);
			GridItemStyle g = s as GridItemStyle;
			if (g == null)
				return;
			if (g.HasPadding)
				CopyRect(g.padding, this.Padding, false, null, "padding");
			if (g.HasMargin)
				CopyRect(g.margin, this.Margin, false, null, "margin");
			if (g.HasBorderDetails)
				CopyBorder(g.borderDetails, this.BorderDetails, false, null);
			if (g.CustomRules.Length > 0)
				this.CustomRules = g.CustomRules;
			if (g.BackgroundImage.Length > 0)
				this.BackgroundImage = g.BackgroundImage;
			if (this.grid == null)
				this.grid = g.grid;
		}

		/// <summary>
		/// Takes over every property of <paramref name="s"/> that is not set on this style, but for width and
		/// height: a size is handed down only when named (the callers cascade it with MergeWith(s, "height")).
		/// </summary>
		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			this.MergeWith(s, null);
		}

		/// <summary>
		/// Takes over the properties of <paramref name="s"/> named in <paramref name="cssProperties"/> that are not
		/// set on this style (CSS names separated by ';', e.g. "background;padding"; a name also covers its
		/// sub-properties, so "border" covers "border-left-width"); with no names, as <see cref="MergeWith(System.Web.UI.WebControls.Style)"/>.
		/// </summary>
		public void MergeWith(System.Web.UI.WebControls.Style s, string cssProperties)
		{
			if (s == null || s == this)
				return;
			string[] ex = SplitNames(cssProperties);

			if (this.BackColor.IsEmpty && !s.BackColor.IsEmpty && !IsExcluded(ex, "background-color"))
				this.BackColor = s.BackColor;
			if (this.ForeColor.IsEmpty && !s.ForeColor.IsEmpty && !IsExcluded(ex, "color"))
				this.ForeColor = s.ForeColor;
			if (this.BorderColor.IsEmpty && !s.BorderColor.IsEmpty && !IsExcluded(ex, "border-color"))
				this.BorderColor = s.BorderColor;
			if (this.BorderStyle == BorderStyle.NotSet && s.BorderStyle != BorderStyle.NotSet && !IsExcluded(ex, "border-style"))
				this.BorderStyle = s.BorderStyle;
			if (this.BorderWidth.IsEmpty && !s.BorderWidth.IsEmpty && !IsExcluded(ex, "border-width"))
				this.BorderWidth = s.BorderWidth;
			if (this.Width.IsEmpty && !s.Width.IsEmpty && !IsExcluded(ex, "width"))
				this.Width = s.Width;
			if (this.Height.IsEmpty && !s.Height.IsEmpty && !IsExcluded(ex, "height"))
				this.Height = s.Height;
			if (this.CssClass.Length == 0 && s.CssClass.Length > 0 && !IsExcluded(ex, "class"))
				this.CssClass = s.CssClass;
			if (!IsExcluded(ex, "font"))
				this.Font.MergeWith(s.Font);

			TableItemStyle t = s as TableItemStyle;
			if (t != null)
			{
				if (this.HorizontalAlign == HorizontalAlign.NotSet && t.HorizontalAlign != HorizontalAlign.NotSet && !IsExcluded(ex, "text-align"))
					this.HorizontalAlign = t.HorizontalAlign;
				if (this.VerticalAlign == VerticalAlign.NotSet && t.VerticalAlign != VerticalAlign.NotSet && !IsExcluded(ex, "vertical-align"))
					this.VerticalAlign = t.VerticalAlign;
				if (this.ViewState["Wrap"] == null && !t.Wrap && !IsExcluded(ex, "white-space"))
					this.Wrap = false;
			}

			GridItemStyle g = s as GridItemStyle;
			if (g == null)
				return;
			if (g.HasPadding)
				CopyRect(g.padding, this.Padding, true, ex, "padding");
			if (g.HasMargin)
				CopyRect(g.margin, this.Margin, true, ex, "margin");
			if (g.HasBorderDetails)
				CopyBorder(g.borderDetails, this.BorderDetails, true, ex);
			if (this.BackgroundImage.Length == 0 && g.BackgroundImage.Length > 0 && !IsExcluded(ex, "background-image"))
				this.BackgroundImage = g.BackgroundImage;
			if (g.CustomRules.Length > 0)
				this.CustomRules = MergeRules(this.CustomRules, g.CustomRules, ex);
			if (this.grid == null)
				this.grid = g.grid;
		}

		/// <summary>
		/// Clears every property of the style.
		/// </summary>
		public override void Reset()
		{
			base.Reset();
			this.ViewState.Remove(KeyCustomRules);
			this.ViewState.Remove(KeyBackgroundImage);
			this.padding = null;
			this.margin = null;
			this.borderDetails = null;
		}

		#endregion //CopyFrom, MergeWith, Reset

		#region CSS output

		/// <summary>
		/// Adds the CSS of the style (base properties, alignment, padding, margin, border sides,
		/// background image and custom rules) to <paramref name="attributes"/>.
		/// </summary>
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);

			if (this.HasPadding)
				this.padding.AddStyleAttributes(attributes, "padding");
			if (this.HasMargin)
				this.margin.AddStyleAttributes(attributes, "margin");
			if (this.HasBorderDetails)
				this.borderDetails.AddStyleAttributes(attributes);

			string image = this.BackgroundImage;
			if (image.Length > 0)
			{
				if (image == "none")
					attributes["background-image"] = "none";
				else
				{
					if (urlResolver != null)
						image = urlResolver.ResolveClientUrl(image);
					attributes["background-image"] = "url(" + image + ")";
				}
			}

			foreach (string rule in this.CustomRules.Split(';'))
			{
				int colon = rule.IndexOf(':');
				if (colon > 0)
					attributes[rule.Substring(0, colon).Trim()] = rule.Substring(colon + 1).Trim();
			}
		}

		#endregion //CSS output

		#region Size helpers

		/// <summary>
		/// Returns <paramref name="width"/> plus the left and right padding and border widths of the style
		/// (pixel values only; other units are returned unchanged).
		/// </summary>
		public static Unit CalcWidthPlus(System.Web.UI.WebControls.Style style, Unit width)
		{
			return Adjust(width, GetExtent(style, true, false), 1);
		}

		/// <summary>
		/// Returns <paramref name="width"/> minus the left and right padding and border widths of the style;
		/// with collapsed borders each border counts half, as neighbours share it.
		/// </summary>
		public static Unit CalcWidthMinus(System.Web.UI.WebControls.Style style, Unit width, bool borderCollapse)
		{
			return Adjust(width, GetExtent(style, true, borderCollapse), -1);
		}

		/// <summary>
		/// Returns <paramref name="height"/> plus the top and bottom padding and border widths of the style.
		/// </summary>
		public static Unit CalcHeightPlus(System.Web.UI.WebControls.Style style, Unit height)
		{
			return Adjust(height, GetExtent(style, false, false), 1);
		}

		/// <summary>
		/// Returns <paramref name="height"/> minus the top and bottom padding and border widths of the style.
		/// </summary>
		public static Unit CalcHeightMinus(System.Web.UI.WebControls.Style style, Unit height)
		{
			return Adjust(height, GetExtent(style, false, false), -1);
		}

		private static Unit Adjust(Unit size, double extent, int sign)
		{
			if (size.IsEmpty || size.Type != UnitType.Pixel || extent == 0)
				return size;
			return Unit.Pixel((int)(size.Value + sign * extent));
		}

		// Sum of padding and border widths on both sides of one axis, in pixels.
		private static double GetExtent(System.Web.UI.WebControls.Style style, bool horizontal, bool borderCollapse)
		{
			if (style == null)
				return 0;
			GridItemStyle g = style as GridItemStyle;
			double extent = 0;
			if (g != null && g.HasPadding)
				extent += Pixels(horizontal ? g.padding.Left : g.padding.Top)
					+ Pixels(horizontal ? g.padding.Right : g.padding.Bottom);

			if (style.BorderStyle == BorderStyle.None)
				return extent;
			double common = Pixels(style.BorderWidth);
			double first = common, second = common;
			if (g != null && g.HasBorderDetails)
			{
				Infragistics.WebUI.Shared.BorderDetails b = g.borderDetails;
				Unit u1 = horizontal ? b.WidthLeft : b.WidthTop;
				Unit u2 = horizontal ? b.WidthRight : b.WidthBottom;
				if (!u1.IsEmpty)
					first = Pixels(u1);
				if (!u2.IsEmpty)
					second = Pixels(u2);
			}
			double borders = first + second;
			return extent + (borderCollapse ? borders / 2 : borders);
		}

		private static double Pixels(Unit u)
		{
			return (!u.IsEmpty && u.Type == UnitType.Pixel) ? u.Value : 0;
		}

		#endregion //Size helpers

		#region ISupportRollback

		/// <summary>
		/// True when the style was changed since the backup was made (or, without a backup, since view state tracking began).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HasChanges
		{
			get
			{
				if (this.backup != null)
					return this.GetSignature() != this.backup.GetSignature();
				foreach (string k in this.ViewState.Keys)
				{
					if (this.ViewState.IsItemDirty(k))
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Remembers the current values so that <see cref="Rollback"/> can restore them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			this.backup = new GridItemStyle(this.grid);
			this.backup.CopyFrom(this);
		}

		/// <summary>
		/// Keeps the changes made since the backup and drops the backup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			this.backup = null;
		}

		/// <summary>
		/// Restores the values remembered by <see cref="CreateBackup"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			if (this.backup == null)
				return;
			GridItemStyle saved = this.backup;
			this.backup = null;
			this.Reset();
			this.CopyFrom(saved);
		}

		private string GetSignature()
		{
			return this.CssClass + "|" + this.GetStyleAttributes(null).Value;
		}

		#endregion //ISupportRollback

		#region View state

		// Starts tracking a part (padding, margin, border sides) when the style already tracks.
		private T Track<T>(T part) where T : IStateManager
		{
			if (this.IsTrackingViewState)
				part.TrackViewState();
			return part;
		}

		/// <summary>
		/// Starts tracking changes of the style and of its padding, margin and border sides.
		/// </summary>
		protected override void TrackViewState()
		{
			base.TrackViewState();
			if (this.padding != null)
				((IStateManager)this.padding).TrackViewState();
			if (this.margin != null)
				((IStateManager)this.margin).TrackViewState();
			if (this.borderDetails != null)
				((IStateManager)this.borderDetails).TrackViewState();
		}

		// IStateManager is implemented again because the base LoadViewState is not virtual.
		bool IStateManager.IsTrackingViewState
		{
			get { return this.IsTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		/// <summary>
		/// Loads the base state and the padding, margin and border sides.
		/// </summary>
		void IStateManager.LoadViewState(object state)
		{
			object[] parts = state as object[];
			if (parts == null || parts.Length != 4)
			{
				base.LoadViewState(state);
				return;
			}
			base.LoadViewState(parts[0]);
			if (parts[1] != null)
				((IStateManager)this.Padding).LoadViewState(parts[1]);
			if (parts[2] != null)
				((IStateManager)this.Margin).LoadViewState(parts[2]);
			if (parts[3] != null)
				((IStateManager)this.BorderDetails).LoadViewState(parts[3]);
		}

		/// <summary>
		/// Saves the base state and the padding, margin and border sides.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			object baseState = base.SaveViewState();
			object p = this.padding == null ? null : ((IStateManager)this.padding).SaveViewState();
			object m = this.margin == null ? null : ((IStateManager)this.margin).SaveViewState();
			object b = this.borderDetails == null ? null : ((IStateManager)this.borderDetails).SaveViewState();
			if (p == null && m == null && b == null)
				return baseState;
			return new object[] { baseState, p, m, b };
		}

		#endregion //View state

		#region Private helpers

		private static string[] SplitNames(string names)
		{
			if (names == null || names.Length == 0)
				return null;
			string[] parts = names.Split(';');
			for (int i = 0; i < parts.Length; i++)
				parts[i] = parts[i].Trim().ToLower(CultureInfo.InvariantCulture);
			return parts;
		}

		// True when a merge limited to "names" leaves the CSS property out: one that neither it nor a parent of it
		// (e.g. "border" for "border-left-width") is named; without names only the sizes are left out.
		private static bool IsExcluded(string[] names, string cssName)
		{
			if (names == null)
				return cssName == "width" || cssName == "height";
			foreach (string e in names)
			{
				if (e.Length > 0 && (cssName == e || cssName.StartsWith(e + "-")))
					return false;
			}
			return true;
		}

		private static void CopyRect(Infragistics.WebUI.Shared.Rectangle from, Infragistics.WebUI.Shared.Rectangle to, bool onlyUnset, string[] ex, string name)
		{
			if (!from.Left.IsEmpty && !(onlyUnset && !to.Left.IsEmpty) && !IsExcluded(ex, name + "-left"))
				to.Left = from.Left;
			if (!from.Top.IsEmpty && !(onlyUnset && !to.Top.IsEmpty) && !IsExcluded(ex, name + "-top"))
				to.Top = from.Top;
			if (!from.Right.IsEmpty && !(onlyUnset && !to.Right.IsEmpty) && !IsExcluded(ex, name + "-right"))
				to.Right = from.Right;
			if (!from.Bottom.IsEmpty && !(onlyUnset && !to.Bottom.IsEmpty) && !IsExcluded(ex, name + "-bottom"))
				to.Bottom = from.Bottom;
		}

		private static void CopyBorder(Infragistics.WebUI.Shared.BorderDetails from, Infragistics.WebUI.Shared.BorderDetails to, bool onlyUnset, string[] ex)
		{
			if (!from.ColorLeft.IsEmpty && !(onlyUnset && !to.ColorLeft.IsEmpty) && !IsExcluded(ex, "border-left-color"))
				to.ColorLeft = from.ColorLeft;
			if (!from.ColorTop.IsEmpty && !(onlyUnset && !to.ColorTop.IsEmpty) && !IsExcluded(ex, "border-top-color"))
				to.ColorTop = from.ColorTop;
			if (!from.ColorRight.IsEmpty && !(onlyUnset && !to.ColorRight.IsEmpty) && !IsExcluded(ex, "border-right-color"))
				to.ColorRight = from.ColorRight;
			if (!from.ColorBottom.IsEmpty && !(onlyUnset && !to.ColorBottom.IsEmpty) && !IsExcluded(ex, "border-bottom-color"))
				to.ColorBottom = from.ColorBottom;

			if (from.StyleLeft != BorderStyle.NotSet && !(onlyUnset && to.StyleLeft != BorderStyle.NotSet) && !IsExcluded(ex, "border-left-style"))
				to.StyleLeft = from.StyleLeft;
			if (from.StyleTop != BorderStyle.NotSet && !(onlyUnset && to.StyleTop != BorderStyle.NotSet) && !IsExcluded(ex, "border-top-style"))
				to.StyleTop = from.StyleTop;
			if (from.StyleRight != BorderStyle.NotSet && !(onlyUnset && to.StyleRight != BorderStyle.NotSet) && !IsExcluded(ex, "border-right-style"))
				to.StyleRight = from.StyleRight;
			if (from.StyleBottom != BorderStyle.NotSet && !(onlyUnset && to.StyleBottom != BorderStyle.NotSet) && !IsExcluded(ex, "border-bottom-style"))
				to.StyleBottom = from.StyleBottom;

			if (!from.WidthLeft.IsEmpty && !(onlyUnset && !to.WidthLeft.IsEmpty) && !IsExcluded(ex, "border-left-width"))
				to.WidthLeft = from.WidthLeft;
			if (!from.WidthTop.IsEmpty && !(onlyUnset && !to.WidthTop.IsEmpty) && !IsExcluded(ex, "border-top-width"))
				to.WidthTop = from.WidthTop;
			if (!from.WidthRight.IsEmpty && !(onlyUnset && !to.WidthRight.IsEmpty) && !IsExcluded(ex, "border-right-width"))
				to.WidthRight = from.WidthRight;
			if (!from.WidthBottom.IsEmpty && !(onlyUnset && !to.WidthBottom.IsEmpty) && !IsExcluded(ex, "border-bottom-width"))
				to.WidthBottom = from.WidthBottom;
		}

		// Adds the rules of "parent" whose names are neither in "own" nor excluded.
		private static string MergeRules(string own, string parent, string[] ex)
		{
			string result = own;
			if (result.Length > 0 && !result.EndsWith(";"))
				result += ";";
			foreach (string rule in parent.Split(';'))
			{
				int colon = rule.IndexOf(':');
				if (colon <= 0)
					continue;
				string name = rule.Substring(0, colon).Trim().ToLower(CultureInfo.InvariantCulture);
				if (IsExcluded(ex, name) || HasRule(own, name))
					continue;
				result += rule.Trim() + ";";
			}
			return result;
		}

		private static bool HasRule(string rules, string name)
		{
			foreach (string rule in rules.Split(';'))
			{
				int colon = rule.IndexOf(':');
				if (colon > 0 && string.Compare(rule.Substring(0, colon).Trim(), name, StringComparison.OrdinalIgnoreCase) == 0)
					return true;
			}
			return false;
		}

		#endregion //Private helpers
	}
	#endregion //GridItemStyle Class
}
