namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Globalization;
	using System.Text;

	#endregion //Using directives

	// Class names, style strings, the CSS class block and footer summaries.
	internal abstract partial class GridRendererBase
	{
		#region Class-name helpers

		/// <summary>Class of the data rows of the layout (row style default).</summary>
		internal string GetItemClassName()
		{
			return this.lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Item, true);
		}

		/// <summary>Class of the data rows set on the band itself; empty when the band has none.</summary>
		internal string GetBandItemClassName(UltraGridBand band)
		{
			return band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Item, false);
		}

		/// <summary>Class of the alternate rows of the layout.</summary>
		internal string GetAltClassName()
		{
			return this.lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Alt, true);
		}

		/// <summary>Class of the alternate rows set on the band itself.</summary>
		internal string GetBandAltClassName(UltraGridBand band)
		{
			return band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Alt, false);
		}

		/// <summary>Class of the row selectors of the layout.</summary>
		internal string GetRowLabelClassName()
		{
			return this.lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Label, true);
		}

		/// <summary>Class of the row selectors set on the band itself.</summary>
		internal string GetBandRowLabelClassName(UltraGridBand band)
		{
			return band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Label, false);
		}

		/// <summary>Class of the expansion area of the layout.</summary>
		internal string GetRowExpAreaClassName()
		{
			return this.lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.ExpArea, true);
		}

		/// <summary>Class of the expansion area set on the band itself.</summary>
		internal string GetBandRowExpAreaClassName(UltraGridBand band)
		{
			return band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.ExpArea, false);
		}

		/// <summary>Class of the group-by rows of the layout.</summary>
		internal string GetGroupClassName()
		{
			return this.lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.GrpItem, true);
		}

		/// <summary>Class of the group-by rows set on the band itself.</summary>
		internal string GetBandGroupClassName(UltraGridBand band)
		{
			return band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.GrpItem, false);
		}

		// Appends class="cls" when the class is not empty.
		private static void AppendClass(StringBuilder res, string cls)
		{
			if (cls != null && cls.Length > 0)
				res.Append(" class=\"").Append(cls).Append("\"");
		}

		// Joins two class lists with a space.
		private static string JoinClasses(string a, string b)
		{
			if (b == null || b.Length == 0)
				return a == null ? string.Empty : a;
			return a == null || a.Length == 0 ? b : a + " " + b;
		}

		#endregion //Class-name helpers

		#region Style strings

		/// <summary>The attributes of the column's header cell: its classes, and display:none for hidden columns.</summary>
		internal string ResolveStyleString(UltraGridColumn column)
		{
			return this.ResolveStyleString(column, 0);
		}

		/// <summary>
		/// The header classes of the column: as attribute text (<paramref name="kind"/> 0, for the HTML) or as a
		/// bare class list (1, for the client's column array).
		/// </summary>
		internal string ResolveStyleString(UltraGridColumn column, int kind)
		{
			string cls = column.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.HeaderCol);
			if (kind != 0)
				return cls;
			return (cls.Length > 0 ? " class='" + cls + "'" : string.Empty) + (column.Hidden ? " style='display:none;'" : string.Empty);
		}

		/// <summary>The class attribute of the column's footer cell.</summary>
		internal string ResolveColumnFooterStyleString(UltraGridColumn column)
		{
			return this.ResolveColumnFooterStyleString(column, 0);
		}

		/// <summary>The footer classes of the column: as attribute text (<paramref name="kind"/> 0) or as a bare class list (1).</summary>
		internal string ResolveColumnFooterStyleString(UltraGridColumn column, int kind)
		{
			string cls = column.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.FooterCol);
			if (kind != 0)
				return cls;
			return cls.Length > 0 ? " class='" + cls + "'" : string.Empty;
		}

		/// <summary>The class attribute of a row's selector cell, ending with a space for the attributes that follow.</summary>
		internal string ResolveRowLabelStyleString(UltraGridRow row)
		{
			string cls = this.GetBandRowLabelClassName(row.Band);
			if (cls.Length == 0)
				cls = this.GetRowLabelClassName();
			return cls.Length > 0 ? " class=\"" + cls + "\" " : " ";
		}

		/// <summary>Appends the classes of a row: alternate, selected and the row's own style.</summary>
		internal void ResolveRowCSSName(StringBuilder sb, UltraGridRow row)
		{
			string cls = string.Empty;
			if (row.Band.RowAlternateStylingResolved && row.IsAlternate())
			{
				cls = this.GetBandAltClassName(row.Band);
				if (cls.Length == 0)
					cls = this.GetAltClassName();
			}
			if (row.Selected)
				cls = JoinClasses(cls, row.Band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.Sel));
			if (row.HasStyle)
				cls = JoinClasses(cls, this.lo.Grid.WebAgent.GetClassName(row.Style));
			sb.Append(cls);
		}

		#endregion //Style strings

		#region RenderCSSClasses

		/// <summary>
		/// Writes the agent's style sheet in a &lt;style&gt; block when it cannot go to the page header
		/// (design time, callbacks, no server-side head).
		/// </summary>
		internal void RenderCSSClasses()
		{
			UltraWebGrid grid = this.lo.Grid;
			bool inHeader = !this.DesignTime && !grid.IsXmlHttpRequest && grid.Page != null && grid.Page.Header != null
				&& !Infragistics.WebUI.Shared.Util.ClientScript.ScriptManager.IsInsideUpdatePanelAndAsyncPostBack(grid);
			if (inHeader)
				return;

			string css = grid.WebAgent.GetStyleSheet();
			if (css.Length == 0)
				return;
			this.wl("<style type=\"text/css\">");
			this.w(css);
			this.wl("</style>");
		}

		#endregion //RenderCSSClasses

		#region ColumnFooterSummary

		/// <summary>
		/// The summary of the column's values over <paramref name="rows"/> (group-by rows count with their rows):
		/// sum, average, minimum, maximum, count, or the footer text for <see cref="SummaryInfo.Text"/>.
		/// </summary>
		internal static string ColumnFooterSummary(RowsCollection rows, UltraGridColumn column, SummaryInfo info)
		{
			if (rows == null || column == null)
				return string.Empty;
			if (info == SummaryInfo.Text)
				return column.HasFooter && column.Footer.Caption != null ? column.Footer.Caption : string.Empty;

			ArrayList values = new ArrayList();
			CollectValues(rows, column, values);
			if (info == SummaryInfo.Count)
				return values.Count.ToString(CultureInfo.CurrentCulture);
			if (values.Count == 0)
				return string.Empty;

			if (info == SummaryInfo.Min || info == SummaryInfo.Max)
			{
				IComparable best = null;
				foreach (object v in values)
				{
					IComparable c = v as IComparable;
					if (c == null)
						continue;
					if (best == null || (info == SummaryInfo.Min ? c.CompareTo(best) < 0 : c.CompareTo(best) > 0))
						best = c;
				}
				return best == null ? string.Empty : column.GetFormattedText(best);
			}

			decimal sum = 0;
			int count = 0;
			foreach (object v in values)
			{
				try
				{
					sum += Convert.ToDecimal(v, CultureInfo.CurrentCulture);
					count++;
				}
				catch (FormatException)
				{
				}
				catch (InvalidCastException)
				{
				}
			}
			if (count == 0)
				return string.Empty;
			return column.GetFormattedText(info == SummaryInfo.Avg ? sum / count : sum);
		}

		// Gathers the non-null values of the column from the rows, descending into group-by rows.
		private static void CollectValues(RowsCollection rows, UltraGridColumn column, ArrayList values)
		{
			foreach (UltraGridRow row in rows)
			{
				if (row is GroupByRow)
				{
					CollectValues(row.Rows, column, values);
					continue;
				}
				if (row.IsFilteredOut() || column.Index >= row.Cells.Count)
					continue;
				object v = row.Cells[column.Index].Value;
				if (v != null && !(v is DBNull))
					values.Add(v);
			}
		}

		#endregion //ColumnFooterSummary
	}
}
