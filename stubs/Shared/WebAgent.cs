// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using Infragistics.WebUI.Shared.Util;

namespace Infragistics.WebUI.Shared
{
	#region StyleRoleInfo

	/// <summary>
	/// One style role of a control: its name, its CSS selector format and the style registered for it.
	/// </summary>
	public class StyleRoleInfo
	{
		private readonly string name;
		private string selector = string.Empty;
		internal string ClassName;

		/// <summary>
		/// Creates the role.
		/// </summary>
		public StyleRoleInfo(string name)
		{
			this.name = name;
		}

		/// <summary>
		/// The role name, used in the app-styling class names.
		/// </summary>
		public string Name
		{
			get { return this.name; }
		}

		/// <summary>
		/// The selector format of the role's rule ("{0}" stands for the class name); empty means ".class".
		/// </summary>
		public string Selector
		{
			get { return this.selector; }
			set { this.selector = value ?? string.Empty; }
		}
	}

	#endregion //StyleRoleInfo

	#region StyleInfo

	/// <summary>
	/// The styling structure of a control: the CSS class prefix and the style roles, indexed by role number.
	/// </summary>
	public class StyleInfo
	{
		// The roles of UltraWebGrid, in the order of its GridStyleRole values.
		private static readonly string[] gridRoles = new string[] {
			"Control", "Item", "Alt", "Sel", "Header", "Footer", "Label", "ExpArea", "GrpItem", "Edit",
			"Button", "PagerArea", "DropDown", "FxdCell", "FxdHeader", "FxdFooter", "GroupByBox", "PageLink",
			"PageCurrent", "ActiveBorderTopBottom", "ActiveBorderLeft", "ActiveBorderRight", "DropDownSel",
			"GroupBandLabel", "FilterDropDown", "FilterOperandDropDown", "FilterOperandButton", "AddNewBtn",
			"ItemCell", "HeaderCol", "FooterCol", "SelHeader", "AddNewBox", "SelGrp", "FormulaError", "FormulaFooterError", "Col" };

		private readonly string prefix;
		private readonly StyleRoleInfo[] roleInfo;

		/// <summary>
		/// Creates the structure with a class prefix and the role names.
		/// </summary>
		public StyleInfo(string prefix, string[] roleNames)
		{
			this.prefix = prefix;
			this.roleInfo = new StyleRoleInfo[roleNames.Length];
			for (int i = 0; i < roleNames.Length; i++)
				this.roleInfo[i] = new StyleRoleInfo(roleNames[i]);
		}

		/// <summary>
		/// Returns the structure of the named control.
		/// </summary>
		public static StyleInfo Create(StyleInfoNames name)
		{
			switch (name)
			{
				default:
					return new StyleInfo("igtbl", gridRoles);
			}
		}

		/// <summary>
		/// The CSS class prefix of the control.
		/// </summary>
		public string Prefix
		{
			get { return this.prefix; }
		}

		/// <summary>
		/// The roles, indexed by role number.
		/// </summary>
		public StyleRoleInfo[] RoleInfo
		{
			get { return this.roleInfo; }
		}

		/// <summary>
		/// Returns the number of the role named <paramref name="roleName"/>, or -1.
		/// </summary>
		public int IndexOf(string roleName)
		{
			for (int i = 0; i < this.roleInfo.Length; i++)
			{
				if (this.roleInfo[i].Name == roleName)
					return i;
			}
			return -1;
		}
	}

	#endregion //StyleInfo

	#region WebAgent

	/// <summary>
	/// Gives the styles of a control CSS class names and writes their rules into a style sheet of the page;
	/// with app styling on, adds the role classes of the style set.
	/// </summary>
	public class WebAgent
	{
		#region Registration

		// A style registered with the agent: its class name, selector format and priority.
		private sealed class Registration
		{
			internal System.Web.UI.WebControls.Style Style;
			internal string ClassName;
			internal string AppStyleClassName;
			internal string Selector;
			internal int Priority;
			internal int Order;
		}

		#endregion //Registration

		#region Fields

		private Control control;
		private readonly StyleInfoNames styleInfoName;
		private StyleInfo styleInfo;
		private string styleSetName = string.Empty;
		// The directory holding the style sets (one sub-directory per set).
		private const string StyleSetPath = "~/ig_res";
		private bool enableAppStyling;
		private bool useRender;
		private readonly ArrayList registrations = new ArrayList();
		private readonly Hashtable registrationsByStyle = new Hashtable();
		private readonly StringBuilder extraCss = new StringBuilder();

		#endregion //Fields

		#region Constructors

		/// <summary>
		/// Creates the agent of <paramref name="control"/>.
		/// </summary>
		public WebAgent(Control control) : this(control, StyleInfoNames.UltraWebGrid)
		{
		}

		/// <summary>
		/// Creates the agent of <paramref name="control"/> with the styling structure <paramref name="styleInfoName"/>.
		/// </summary>
		public WebAgent(Control control, StyleInfoNames styleInfoName)
		{
			this.control = control;
			this.styleInfoName = styleInfoName;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// The control the agent serves.
		/// </summary>
		public Control Control
		{
			get { return this.control; }
			set { this.control = value; }
		}

		/// <summary>
		/// True when the control is hosted by a designer.
		/// </summary>
		public bool IsDesignMode
		{
			get { return this.control != null && this.control.Site != null && this.control.Site.DesignMode; }
		}

		/// <summary>
		/// The styling structure (class prefix and roles) of the control.
		/// </summary>
		public StyleInfo StyleInfo
		{
			get
			{
				if (this.styleInfo == null)
					this.styleInfo = StyleInfo.Create(this.styleInfoName);
				return this.styleInfo;
			}
		}

		/// <summary>
		/// True when the classes of the style set are added to the role classes.
		/// </summary>
		public bool EnableAppStylingResolved
		{
			get { return this.enableAppStyling; }
			set { this.enableAppStyling = value; }
		}

		/// <summary>
		/// The name of the style set; empty for the default set.
		/// </summary>
		[DefaultValue("")]
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set { this.styleSetName = value ?? string.Empty; }
		}

		/// <summary>
		/// The resolved name of the style set: <see cref="StyleSetName"/>, or "Default".
		/// </summary>
		public virtual string StyleSetNameResolved
		{
			get { return this.styleSetName.Length > 0 ? this.styleSetName : "Default"; }
		}

		#endregion //Properties

		#region Page life cycle

		/// <summary>
		/// Binds the agent to <paramref name="control"/> at the start of a request and drops earlier registrations.
		/// </summary>
		public void HandleAppStylingOnInit(Control control)
		{
			this.control = control;
			this.HandleAppStylingInitializeStyles();
		}

		/// <summary>
		/// Drops every registered style and CSS block before the styles are registered anew.
		/// </summary>
		public void HandleAppStylingInitializeStyles()
		{
			this.registrations.Clear();
			this.registrationsByStyle.Clear();
			this.extraCss.Length = 0;
			foreach (StyleRoleInfo role in this.StyleInfo.RoleInfo)
				role.ClassName = null;
		}

		/// <summary>
		/// The control renders its output itself (e.g. in callbacks); the style sheet is not added to the page.
		/// </summary>
		public void SetUseRender()
		{
			this.useRender = true;
		}

		/// <summary>
		/// Adds the style sheet of the registered styles to the page's header when it has one;
		/// otherwise the control writes the sheet itself.
		/// </summary>
		public void HandleAppStylingPreRender()
		{
			if (this.useRender || this.IsDesignMode || this.control == null || this.control.Page == null)
				return;

			string css = this.GetStyleSheet();
			if (css.Length == 0)
				return;

			string block = "<style type=\"text/css\">\r\n" + css + "</style>\r\n";
			Page page = this.control.Page;
			if (page.Header != null && !ClientScript.ScriptManager.IsInsideUpdatePanelAndAsyncPostBack(this.control))
				page.Header.Controls.Add(new LiteralControl(block));
		}

		/// <summary>
		/// Adds a CSS block (complete rules) to the style sheet.
		/// </summary>
		public void AddExtraCssBlock(string css)
		{
			this.extraCss.Append(css);
		}

		/// <summary>
		/// Returns the style sheet: the rules of the registered styles in order of priority, then the extra blocks.
		/// </summary>
		public string GetStyleSheet()
		{
			ArrayList sorted = new ArrayList(this.registrations);
			sorted.Sort(new RegistrationComparer());

			StringBuilder sb = new StringBuilder();
			foreach (Registration r in sorted)
			{
				string rules = r.Style.GetStyleAttributes(this.control).Value;
				if (string.IsNullOrEmpty(rules))
					continue;
				string selector = r.Selector.Length > 0 ? string.Format(r.Selector, r.ClassName) : "." + r.ClassName;
				sb.Append(selector).Append("{").Append(rules).Append("}\r\n");
			}
			if (this.extraCss.Length > 0)
				sb.Append(this.extraCss.ToString()).Append("\r\n");
			return sb.ToString();
		}

		private sealed class RegistrationComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				Registration a = (Registration)x, b = (Registration)y;
				int c = a.Priority.CompareTo(b.Priority);
				return c != 0 ? c : a.Order.CompareTo(b.Order);
			}
		}

		#endregion //Page life cycle

		#region Style registration

		/// <summary>
		/// Registers <paramref name="style"/> as the style of role <paramref name="role"/>; its rule uses the role's selector.
		/// </summary>
		public void InitializeStyleRole(System.Web.UI.WebControls.Style style, int role)
		{
			this.InitializeStyleRole(style, role, null);
		}

		/// <summary>
		/// Registers <paramref name="style"/> as the style of role <paramref name="role"/>; the class name is built from <paramref name="key"/>.
		/// Role styles keep the order they are registered in (the grid registers them by priority).
		/// </summary>
		public void InitializeStyleRole(System.Web.UI.WebControls.Style style, int role, string key)
		{
			if (style == null)
				return;
			StyleRoleInfo info = this.StyleInfo.RoleInfo[role];
			Registration r = this.Register(style, null, this.GetAppStyleClassName(info.Name), info.Selector, 0, key);
			info.ClassName = r.ClassName;
		}

		/// <summary>
		/// Registers <paramref name="style"/> with a selector format ("{0}" stands for the class) and a priority
		/// (rules of higher priority come later in the sheet). An empty <paramref name="className"/> gets a generated one.
		/// </summary>
		public void InitializeStyle(System.Web.UI.WebControls.Style style, string className, string appStyleClassName, string selector, int priority)
		{
			this.InitializeStyle(style, className, appStyleClassName, selector, priority, null);
		}

		/// <summary>
		/// As <see cref="InitializeStyle(System.Web.UI.WebControls.Style, string, string, string, int)"/>; a generated class name is built from <paramref name="key"/>.
		/// </summary>
		public void InitializeStyle(System.Web.UI.WebControls.Style style, string className, string appStyleClassName, string selector, int priority, string key)
		{
			if (style != null)
				this.Register(style, className, appStyleClassName, selector, priority, key);
		}

		private Registration Register(System.Web.UI.WebControls.Style style, string className, string appStyleClassName, string selector, int priority, string key)
		{
			Registration r = (Registration)this.registrationsByStyle[style];
			if (r == null)
			{
				r = new Registration();
				r.Style = style;
				r.Order = this.registrations.Count;
				r.ClassName = !string.IsNullOrEmpty(className) ? className : this.MakeClassName(key, r.Order);
				this.registrations.Add(r);
				this.registrationsByStyle[style] = r;
			}
			r.AppStyleClassName = appStyleClassName ?? string.Empty;
			r.Selector = selector ?? string.Empty;
			r.Priority = priority;
			return r;
		}

		private string MakeClassName(string key, int order)
		{
			string id = this.control != null ? (this.control.ClientID ?? this.control.ID) : null;
			StringBuilder sb = new StringBuilder(this.StyleInfo.Prefix).Append('_');
			foreach (char c in (id ?? string.Empty) + "_" + (string.IsNullOrEmpty(key) ? order.ToString() : key))
				sb.Append(char.IsLetterOrDigit(c) || c == '-' ? c : '_');
			return sb.ToString();
		}

		private string GetAppStyleClassName(string roleName)
		{
			return this.StyleInfo.Prefix + "_" + this.StyleSetNameResolved + roleName;
		}

		#endregion //Style registration

		#region Class names

		/// <summary>
		/// Returns the full class string of <paramref name="style"/>: the app-styling class (when on), the generated
		/// class and the style's own CssClass. A style not yet registered is registered without selector.
		/// </summary>
		public string GetStyleClassString(System.Web.UI.WebControls.Style style)
		{
			Registration r = this.Register(style);
			return Join(this.enableAppStyling ? r.AppStyleClassName : null, r.ClassName, style.CssClass);
		}

		/// <summary>
		/// Returns the generated class of <paramref name="style"/> only.
		/// </summary>
		public string GetStyleInternalClassString(System.Web.UI.WebControls.Style style)
		{
			return this.Register(style).ClassName;
		}

		/// <summary>
		/// Returns the class string of role <paramref name="role"/>: the app-styling class (when on) and the class of the registered style.
		/// </summary>
		public string GetStyleClassString(int role)
		{
			StyleRoleInfo info = this.StyleInfo.RoleInfo[role];
			return Join(this.enableAppStyling ? this.GetAppStyleClassName(info.Name) : null, info.ClassName, null);
		}

		/// <summary>
		/// Returns the class string of the role named <paramref name="roleName"/>; with app styling on, the class of the
		/// style set is built from <paramref name="appStyleRoleName"/>.
		/// </summary>
		public string GetStyleClassString(string roleName, string appStyleRoleName)
		{
			int role = this.StyleInfo.IndexOf(roleName);
			string own = role >= 0 ? this.StyleInfo.RoleInfo[role].ClassName : null;
			return Join(this.enableAppStyling ? this.GetAppStyleClassName(appStyleRoleName) : null, own, null);
		}

		private Registration Register(System.Web.UI.WebControls.Style style)
		{
			Registration r = (Registration)this.registrationsByStyle[style];
			return r ?? this.Register(style, null, null, null, 0, null);
		}

		private static string Join(string a, string b, string c)
		{
			StringBuilder sb = new StringBuilder();
			foreach (string s in new string[] { a, b, c })
			{
				if (string.IsNullOrEmpty(s))
					continue;
				if (sb.Length > 0)
					sb.Append(' ');
				sb.Append(s);
			}
			return sb.ToString();
		}

		#endregion //Class names

		#region Images

		/// <summary>
		/// Resolves an image URL: rooted and app-relative URLs relative to the control, file names inside the
		/// images directory of the style set.
		/// </summary>
		public string ResolveImageUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return url;
			if (!(url.StartsWith("/") || url.StartsWith("~") || url.StartsWith(".") || url.IndexOf("://", StringComparison.Ordinal) > 0))
				url = StyleSetPath.TrimEnd('/') + "/" + this.StyleSetNameResolved + "/images/" + url;
			return ClientScript.ResolveUrl(url, this.control);
		}

		#endregion //Images
	}

	#endregion //WebAgent
}
