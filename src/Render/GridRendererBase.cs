namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Drawing;
	using System.Globalization;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#endregion //Using directives

	#region GridRendererBase Class
	/// <summary>
	/// Base of the grid renderers. Owns the output helpers, the rendering state and the order of rendering;
	/// the derived renderers (DHTML, down-level, design-time, XML) fill in the virtual Render* steps.
	/// </summary>
	internal abstract partial class GridRendererBase
	{
		#region Constants

		/// <summary>
		/// Line break written by the line helpers.
		/// </summary>
		internal const string CrLf = "\r\n";

		#endregion //Constants

		#region Fields

		/// <summary>
		/// The layout being rendered (also reachable as <see cref="lo"/>).
		/// </summary>
		internal UltraGridLayout _layout;

		/// <summary>
		/// The writer the grid is rendered to (also reachable as <see cref="writer"/>).
		/// </summary>
		internal HtmlTextWriter o;

		/// <summary>
		/// The band whose rows are being rendered.
		/// </summary>
		internal UltraGridBand currentBand;

		/// <summary>
		/// True when any band allows adding rows (the add-new box is rendered).
		/// </summary>
		internal bool addNewIncl;

		/// <summary>
		/// The current indentation level of the output.
		/// </summary>
		internal int level;

		/// <summary>
		/// The string one indentation level consists of.
		/// </summary>
		internal string inchar = "\t";

		/// <summary>
		/// The line break used while rendering into string builders; <see cref="writeStyles"/> sets it to its separator.
		/// </summary>
		internal string newLine = CrLf;

		/// <summary>
		/// True when the renderer produces design-time HTML.
		/// </summary>
		protected bool designTime;

		#endregion //Fields

		#region Constructors

		/// <summary>
		/// Creates a renderer for the given layout.
		/// </summary>
		protected GridRendererBase(UltraGridLayout lo)
		{
			this._layout = lo;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// The layout being rendered.
		/// </summary>
		internal UltraGridLayout lo
		{
			get { return this._layout; }
			set { this._layout = value; }
		}

		/// <summary>
		/// The writer the grid is rendered to.
		/// </summary>
		internal HtmlTextWriter writer
		{
			get { return this.o; }
			set { this.o = value; }
		}

		/// <summary>
		/// True when rendering for the designer.
		/// </summary>
		internal bool DesignTime
		{
			get { return this.designTime || (this.lo != null && this.lo.Grid != null && this.lo.Grid.IsDesign); }
		}

		/// <summary>
		/// True when the output may carry client script and script event handlers.
		/// </summary>
		protected virtual bool ClientScriptEnabled
		{
			get { return true; }
		}

		/// <summary>
		/// True when the output is written without indentation and line breaks.
		/// </summary>
		private bool Compact
		{
			get { return this.lo != null && this.lo.CompactRendering; }
		}

		#endregion //Properties

		#region Render / VisitObjects

		/// <summary>
		/// Renders the grid to <paramref name="output"/>.
		/// </summary>
		public void Render(HtmlTextWriter output)
		{
			this.o = output;
			this.level = 0;
			this.VisitObjects(output);
		}

		/// <summary>
		/// Renders the grid: no-data message, CSS classes, scripts, the table frame and the start-up script.
		/// </summary>
		public virtual void VisitObjects(HtmlTextWriter output)
		{
			if (this.lo == null)
				return;
			this.o = output;

			if (this.ShouldEmitNoDataMessage(this.lo.Grid.Bands))
			{
				this.EmitNoDataMessage(this.lo.NoDataMessage);
				return;
			}

			this.PreBuildAll();
			this.RenderCSSClasses();
			this.RenderSpecificJavaScript();
			this.RenderTableFrame();
			this.RenderPostJavaScript(string.Empty);
		}

		/// <summary>
		/// Prepares the rendering state: the current band and whether the add-new box is needed.
		/// </summary>
		protected virtual void PreBuildAll()
		{
			this.currentBand = this.lo.Bands[0];
			this.addNewIncl = this.lo.AllowAddNewDefault == AllowAddNew.Yes;
			for (int i = 0; i < this.lo.Bands.Count && !this.addNewIncl; i++)
				this.addNewIncl = this.lo.Bands[i].AllowAdd == AllowAddNew.Yes;
		}

		/// <summary>
		/// True when there is nothing to show but the no-data message: no band or no column in the first band.
		/// </summary>
		internal bool ShouldEmitNoDataMessage(BandsCollection bands)
		{
			return bands == null || bands.Count == 0 || bands[0].Columns == null || bands[0].Columns.Count == 0;
		}

		/// <summary>
		/// Writes the no-data message in a box sized like the grid frame.
		/// </summary>
		internal void EmitNoDataMessage(string message)
		{
			this.w("<div id=\"" + this.lo.Grid.ClientID + "\"");
			this.RenderTableFrameStyle();
			this.w(">");
			this.w(HttpUtility.HtmlEncode(message == null ? string.Empty : message));
			this.wl("</div>");
		}

		/// <summary>
		/// Resets the row numbers kept on the rows collections (numbering by data island).
		/// </summary>
		internal void ClearRowNumbersFromDataIslands(RowsCollection rows)
		{
			if (rows == null)
				return;
			rows.CurrentRowNumber = 0;
			foreach (UltraGridRow row in rows)
			{
				if (row.HasChildRows)
					this.ClearRowNumbersFromDataIslands(row.Rows);
			}
		}

		#endregion //Render / VisitObjects

		#region Output helpers

		/// <summary>
		/// The indentation of the current level.
		/// </summary>
		private string Indentation
		{
			get
			{
				if (this.level <= 0)
					return string.Empty;
				StringBuilder sb = new StringBuilder();
				for (int i = 0; i < this.level; i++)
					sb.Append(this.inchar);
				return sb.ToString();
			}
		}

		/// <summary>Writes the text.</summary>
		internal void w(string s)
		{
			this.o.Write(s);
		}

		/// <summary>Writes the formatted text.</summary>
		internal void w(string format, params object[] args)
		{
			this.o.Write(string.Format(CultureInfo.InvariantCulture, format, args));
		}

		/// <summary>Writes the formatted text.</summary>
		internal void wf(string format, params object[] args)
		{
			this.w(format, args);
		}

		/// <summary>Writes the text and a line break.</summary>
		internal void wl(string s)
		{
			this.o.Write(s);
			this.o.Write(CrLf);
		}

		/// <summary>Writes the indentation and the text.</summary>
		internal void iw(string s)
		{
			this.o.Write(this.Indentation);
			this.o.Write(s);
		}

		/// <summary>Appends the indentation, the text and a line break to <paramref name="sb"/>.</summary>
		internal void iwl(StringBuilder sb, string s)
		{
			sb.Append(this.Indentation);
			sb.Append(s);
			sb.Append(CrLf);
		}

		/// <summary>Starts an indented line with the text (no indentation when rendering compactly).</summary>
		internal void siw(string s)
		{
			if (!this.Compact)
				this.o.Write(this.Indentation);
			this.o.Write(s);
		}

		/// <summary>Starts an indented line with the formatted text.</summary>
		internal void siw(string format, params object[] args)
		{
			this.siw(string.Format(CultureInfo.InvariantCulture, format, args));
		}

		/// <summary>Writes an indented line.</summary>
		internal void siwl(string s)
		{
			this.siw(s);
			this.swl(string.Empty);
		}

		/// <summary>Writes the text and ends the line (no line break when rendering compactly).</summary>
		internal void swl(string s)
		{
			this.o.Write(s);
			if (!this.Compact)
				this.o.Write(CrLf);
		}

		/// <summary>Goes one indentation level deeper.</summary>
		internal void indent()
		{
			this.level++;
		}

		/// <summary>Goes one indentation level back.</summary>
		internal void outdent()
		{
			if (this.level > 0)
				this.level--;
		}

		/// <summary>Concatenates the parts (null parts count as empty).</summary>
		internal string concat(params string[] parts)
		{
			return string.Concat(parts);
		}

		/// <summary>Concatenates the parts in the reused builder <paramref name="sb"/>.</summary>
		internal static string concat(StringBuilder sb, params string[] parts)
		{
			sb.Length = 0;
			foreach (string part in parts)
				sb.Append(part);
			return sb.ToString();
		}

		#endregion //Output helpers

		#region Encoding helpers

		/// <summary>URL-encodes the text (spaces become '+'); null gives an empty string.</summary>
		internal static string UrlEncode(string s)
		{
			return s == null ? string.Empty : HttpUtility.UrlEncode(s);
		}

		/// <summary>URL-encodes the text; with <paramref name="spaceAsEscape"/> spaces become %20, which the client's unescape restores.</summary>
		internal static string UrlEncode(string s, bool spaceAsEscape)
		{
			string res = UrlEncode(s);
			return spaceAsEscape ? res.Replace("+", "%20") : res;
		}

		/// <summary>URL-decodes text sent by the client; "%2b-" marks a literal plus sign.</summary>
		internal static string UrlDecode(string s)
		{
			if (s == null)
				return null;
			return HttpUtility.UrlDecode(s.Replace("%2b-", "%2b").Replace("%2B-", "%2B"));
		}

		/// <summary>The RGB part of a colour as six hex digits.</summary>
		internal string tohex(int argb)
		{
			return (argb & 0xFFFFFF).ToString("X6", CultureInfo.InvariantCulture);
		}

		/// <summary>The RGB part of a colour as six hex digits; appended to <paramref name="sb"/> when one is given.</summary>
		internal static string tohex(int argb, StringBuilder sb)
		{
			string hex = (argb & 0xFFFFFF).ToString("X6", CultureInfo.InvariantCulture);
			if (sb != null)
				sb.Append(hex);
			return hex;
		}

		/// <summary>Replaces leading and trailing spaces by non-breaking spaces, and line breaks by &lt;br&gt; for multi-line text.</summary>
		internal string ReplaceLeadTrailSpaces(string text, bool multiline)
		{
			if (text == null || text.Length == 0)
				return text;
			string trimmed = text.Trim(' ');
			if (trimmed.Length == 0)
				return text.Replace(" ", "&nbsp;");
			int lead = text.IndexOf(trimmed, StringComparison.Ordinal);
			int trail = text.Length - lead - trimmed.Length;
			if (multiline)
				trimmed = trimmed.Replace("\r\n", "<br />").Replace("\n", "<br />");
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < lead; i++)
				sb.Append("&nbsp;");
			sb.Append(trimmed);
			for (int i = 0; i < trail; i++)
				sb.Append("&nbsp;");
			return sb.ToString();
		}

		#endregion //Encoding helpers

		#region Style helpers

		/// <summary>The CSS value of a colour.</summary>
		internal string writeColor(Color color)
		{
			if (color.IsEmpty)
				return string.Empty;
			if (color == Color.Transparent)
				return "transparent";
			return color.IsNamedColor ? ColorTranslator.ToHtml(color) : "#" + this.tohex(color.ToArgb());
		}

		/// <summary>The CSS rules of a font, each followed by <paramref name="separator"/>.</summary>
		internal string WriteFont(FontInfo font, string separator)
		{
			StringBuilder sb = new StringBuilder();
			if (font.Names.Length > 0)
				sb.Append("font-family:").Append(string.Join(",", font.Names)).Append(";").Append(separator);
			if (!font.Size.IsEmpty)
				sb.Append("font-size:").Append(font.Size.ToString(CultureInfo.InvariantCulture)).Append(";").Append(separator);
			if (font.Bold)
				sb.Append("font-weight:bold;").Append(separator);
			if (font.Italic)
				sb.Append("font-style:italic;").Append(separator);
			if (font.Underline || font.Overline || font.Strikeout)
			{
				sb.Append("text-decoration:");
				if (font.Underline)
					sb.Append(" underline");
				if (font.Overline)
					sb.Append(" overline");
				if (font.Strikeout)
					sb.Append(" line-through");
				sb.Append(";").Append(separator);
			}
			return sb.ToString();
		}

		/// <summary>
		/// The CSS rules of the style (colours, font, borders, sizes, padding, custom rules), each followed by
		/// <paramref name="separator"/>, which also becomes the current <see cref="newLine"/>.
		/// </summary>
		internal string writeStyles(System.Web.UI.WebControls.Style style, string separator)
		{
			this.newLine = separator;
			if (style == null)
				return string.Empty;
			string css = style.GetStyleAttributes(this.lo == null ? null : this.lo.Grid).Value;
			if (css == null || css.Length == 0)
				return string.Empty;
			StringBuilder sb = new StringBuilder();
			foreach (string rule in css.Split(';'))
			{
				if (rule.Trim().Length == 0)
					continue;
				sb.Append(rule.Trim()).Append(';').Append(separator);
			}
			return sb.ToString();
		}

		/// <summary>Writes the CSS rule of one property (e.g. "height") of the style when the style sets it.</summary>
		internal void writeStyle(System.Web.UI.WebControls.Style style, string property)
		{
			if (style == null)
				return;
			string value = style.GetStyleAttributes(this.lo == null ? null : this.lo.Grid)[property];
			if (value != null && value.Length > 0)
				this.w(property + ":" + value + ";");
		}

		#endregion //Style helpers
	}
	#endregion //GridRendererBase Class
}
