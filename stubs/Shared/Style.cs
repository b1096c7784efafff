// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	#region Style

	/// <summary>
	/// Base of the maker's item styles: a table item style (colours, borders, font, size, alignment, wrapping).
	/// </summary>
	public class Style : TableItemStyle
	{
		/// <summary>
		/// Creates a style with its own view state.
		/// </summary>
		public Style()
		{
		}

		/// <summary>
		/// Creates a style that keeps its properties in <paramref name="bag"/>.
		/// </summary>
		public Style(StateBag bag) : base(bag)
		{
		}

		/// <summary>
		/// Adds the CSS of the style, with the alignment and wrapping that a table item style
		/// otherwise renders as HTML attributes (text-align, vertical-align, white-space).
		/// </summary>
		protected override void FillStyleAttributes(CssStyleCollection attributes, IUrlResolutionService urlResolver)
		{
			base.FillStyleAttributes(attributes, urlResolver);
			if (this.HorizontalAlign != HorizontalAlign.NotSet)
				attributes["text-align"] = this.HorizontalAlign.ToString().ToLower(CultureInfo.InvariantCulture);
			if (this.VerticalAlign != VerticalAlign.NotSet)
				attributes["vertical-align"] = this.VerticalAlign.ToString().ToLower(CultureInfo.InvariantCulture);
			if (!this.Wrap)
				attributes["white-space"] = "nowrap";
		}

		/// <summary>
		/// Tells the designer of <paramref name="component"/> that its member <paramref name="memberName"/>
		/// changed, so that the design surface and the markup are refreshed. Does nothing outside a designer.
		/// </summary>
		public static void UpdateDesigner(IComponent component, string memberName)
		{
			if (component == null || component.Site == null)
				return;

			IComponentChangeService service = (IComponentChangeService)component.Site.GetService(typeof(IComponentChangeService));
			if (service == null)
				return;

			MemberDescriptor member = memberName != null ? TypeDescriptor.GetProperties(component)[memberName] : null;
			service.OnComponentChanging(component, member);
			service.OnComponentChanged(component, member, null, null);
		}
	}

	#endregion //Style

	#region BorderDetails

	/// <summary>
	/// Colour, style and width of each side of a border, kept in a view state bag.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class BorderDetails : WebComponentBase
	{
		#region Properties

		/// <summary>Colour of the left border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorLeft { get { return this.GetColor("ColorLeft"); } set { this.ViewState["ColorLeft"] = value; } }

		/// <summary>Colour of the top border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorTop { get { return this.GetColor("ColorTop"); } set { this.ViewState["ColorTop"] = value; } }

		/// <summary>Colour of the right border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorRight { get { return this.GetColor("ColorRight"); } set { this.ViewState["ColorRight"] = value; } }

		/// <summary>Colour of the bottom border.</summary>
		[NotifyParentProperty(true)]
		public Color ColorBottom { get { return this.GetColor("ColorBottom"); } set { this.ViewState["ColorBottom"] = value; } }

		/// <summary>Style of the left border.</summary>
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleLeft { get { return this.GetStyle("StyleLeft"); } set { this.ViewState["StyleLeft"] = value; } }

		/// <summary>Style of the top border.</summary>
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleTop { get { return this.GetStyle("StyleTop"); } set { this.ViewState["StyleTop"] = value; } }

		/// <summary>Style of the right border.</summary>
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleRight { get { return this.GetStyle("StyleRight"); } set { this.ViewState["StyleRight"] = value; } }

		/// <summary>Style of the bottom border.</summary>
		[NotifyParentProperty(true), DefaultValue(BorderStyle.NotSet)]
		public BorderStyle StyleBottom { get { return this.GetStyle("StyleBottom"); } set { this.ViewState["StyleBottom"] = value; } }

		/// <summary>Width of the left border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthLeft { get { return this.GetUnit("WidthLeft"); } set { this.ViewState["WidthLeft"] = value; } }

		/// <summary>Width of the top border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthTop { get { return this.GetUnit("WidthTop"); } set { this.ViewState["WidthTop"] = value; } }

		/// <summary>Width of the right border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthRight { get { return this.GetUnit("WidthRight"); } set { this.ViewState["WidthRight"] = value; } }

		/// <summary>Width of the bottom border.</summary>
		[NotifyParentProperty(true)]
		public Unit WidthBottom { get { return this.GetUnit("WidthBottom"); } set { this.ViewState["WidthBottom"] = value; } }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// True when no side has a colour, style or width.
		/// </summary>
		public bool IsEmpty()
		{
			return this.ColorLeft.IsEmpty && this.ColorTop.IsEmpty && this.ColorRight.IsEmpty && this.ColorBottom.IsEmpty
				&& this.StyleLeft == BorderStyle.NotSet && this.StyleTop == BorderStyle.NotSet
				&& this.StyleRight == BorderStyle.NotSet && this.StyleBottom == BorderStyle.NotSet
				&& this.WidthLeft.IsEmpty && this.WidthTop.IsEmpty && this.WidthRight.IsEmpty && this.WidthBottom.IsEmpty;
		}

		/// <summary>
		/// Adds the CSS of every side that is set (border-left-color, border-top-style, ...) to <paramref name="attributes"/>.
		/// </summary>
		public void AddStyleAttributes(CssStyleCollection attributes)
		{
			this.AddSide(attributes, "left", this.ColorLeft, this.StyleLeft, this.WidthLeft);
			this.AddSide(attributes, "top", this.ColorTop, this.StyleTop, this.WidthTop);
			this.AddSide(attributes, "right", this.ColorRight, this.StyleRight, this.WidthRight);
			this.AddSide(attributes, "bottom", this.ColorBottom, this.StyleBottom, this.WidthBottom);
		}

		private void AddSide(CssStyleCollection attributes, string side, Color color, BorderStyle style, Unit width)
		{
			if (!color.IsEmpty)
				attributes["border-" + side + "-color"] = ColorTranslator.ToHtml(color);
			if (style != BorderStyle.NotSet)
				attributes["border-" + side + "-style"] = style.ToString().ToLower(CultureInfo.InvariantCulture);
			if (!width.IsEmpty)
				attributes["border-" + side + "-width"] = width.ToString(CultureInfo.InvariantCulture);
		}

		private Color GetColor(string key)
		{
			object o = this.ViewState[key];
			return o != null ? (Color)o : Color.Empty;
		}

		private BorderStyle GetStyle(string key)
		{
			object o = this.ViewState[key];
			return o != null ? (BorderStyle)o : BorderStyle.NotSet;
		}

		private Unit GetUnit(string key)
		{
			object o = this.ViewState[key];
			return o != null ? (Unit)o : Unit.Empty;
		}

		#endregion //Methods
	}

	#endregion //BorderDetails

	#region Rectangle

	/// <summary>
	/// Four lengths (left, top, right, bottom), e.g. the padding or margin of a style, kept in a view state bag.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Rectangle : WebComponentBase
	{
		#region Properties

		/// <summary>The left length.</summary>
		[NotifyParentProperty(true)]
		public Unit Left { get { return this.GetUnit("Left"); } set { this.ViewState["Left"] = value; } }

		/// <summary>The top length.</summary>
		[NotifyParentProperty(true)]
		public Unit Top { get { return this.GetUnit("Top"); } set { this.ViewState["Top"] = value; } }

		/// <summary>The right length.</summary>
		[NotifyParentProperty(true)]
		public Unit Right { get { return this.GetUnit("Right"); } set { this.ViewState["Right"] = value; } }

		/// <summary>The bottom length.</summary>
		[NotifyParentProperty(true)]
		public Unit Bottom { get { return this.GetUnit("Bottom"); } set { this.ViewState["Bottom"] = value; } }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// True when no side is set.
		/// </summary>
		public bool IsEmpty()
		{
			return this.Left.IsEmpty && this.Top.IsEmpty && this.Right.IsEmpty && this.Bottom.IsEmpty;
		}

		/// <summary>
		/// Adds the sides that are set as CSS <paramref name="property"/>-left/-top/-right/-bottom
		/// (e.g. "padding") to <paramref name="attributes"/>.
		/// </summary>
		public void AddStyleAttributes(CssStyleCollection attributes, string property)
		{
			AddSide(attributes, property + "-left", this.Left);
			AddSide(attributes, property + "-top", this.Top);
			AddSide(attributes, property + "-right", this.Right);
			AddSide(attributes, property + "-bottom", this.Bottom);
		}

		private static void AddSide(CssStyleCollection attributes, string name, Unit u)
		{
			if (!u.IsEmpty)
				attributes[name] = u.ToString(CultureInfo.InvariantCulture);
		}

		private Unit GetUnit(string key)
		{
			object o = this.ViewState[key];
			return o != null ? (Unit)o : Unit.Empty;
		}

		#endregion //Methods
	}

	#endregion //Rectangle
}
