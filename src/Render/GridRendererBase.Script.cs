namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Text;
	using System.Web.UI;
	using Infragistics.WebUI.Shared.Util;

	#endregion //Using directives

	// Script file registration and the property arrays handed to the client's igtbl_initGrid.
	internal abstract partial class GridRendererBase
	{
		#region Constants

		/// <summary>
		/// File name of the maker's common client script, used when JavaScriptFileNameCommon is not set.
		/// </summary>
		internal const string CommonScriptFileName = "ig_shared.js";

		#endregion //Constants

		#region Script files

		/// <summary>
		/// Registers the script files every scripted grid needs (the common file and the grid's main file) with the page.
		/// </summary>
		internal void RenderGeneralJavaScript(Page page)
		{
			if (page == null || !this.ClientScriptEnabled || this.DesignTime || this.lo.Grid.IsWebCrawler() || !this.NeedsScript)
				return;
			string common = this.lo.JavaScriptFileNameCommon;
			string commonUrl = common != null && common.Length > 0
				? ClientScript.ResolveJavaScriptFileName(common, this.lo.Grid)
				: this.ResolveScriptUrl(CommonScriptFileName);
			page.ClientScript.RegisterClientScriptInclude(typeof(UltraWebGrid), "igtbl_common", commonUrl);
			page.ClientScript.RegisterClientScriptInclude(typeof(UltraWebGrid), "igtbl_main", this.ResolveScriptUrl(UltraGridLayout.JS_FileNameDef + UltraGridLayout.JS_extDef));
		}

		/// <summary>
		/// Writes the script includes for the features this grid uses (browser, sorting, group-by, add-new,
		/// filtering, row templates, XML load on demand), each once per page.
		/// </summary>
		internal void RenderSpecificJavaScript()
		{
			UltraWebGrid grid = this.lo.Grid;
			if (!this.ClientScriptEnabled || this.DesignTime || grid.IsWebCrawler() || grid.Page == null || !this.NeedsScript)
				return;

			this.WriteScriptInclude(grid.Client.IsIE ? UltraGridLayout.JS_ie : UltraGridLayout.JS_dom);
			if (grid.Client.IsIE6)
				this.WriteScriptInclude(UltraGridLayout.JS_ie6);
			if (this.lo.ReadOnly != ReadOnly.NotSet)
				return;

			this.WriteScriptInclude(UltraGridLayout.JS_kb);
			bool sort = false, filter = false, template = false, multiline = false;
			foreach (UltraGridBand band in this.lo.Bands)
			{
				sort |= band.AllowSortingResolved != AllowSorting.No;
				filter |= band.AllowRowFilteringResolved != RowFiltering.No;
				template |= band.RowEditItem != null;
				foreach (UltraGridColumn column in band.Columns)
					multiline |= column.CellMultiline == CellMultiline.Yes;
			}
			if (sort)
				this.WriteScriptInclude(UltraGridLayout.JS_srt);
			if (multiline)
				this.WriteScriptInclude(UltraGridLayout.JS_ml);
			if (this.lo.ViewType == ViewType.OutlookGroupBy)
				this.WriteScriptInclude(UltraGridLayout.JS_gb);
			if (this.addNewIncl)
				this.WriteScriptInclude(UltraGridLayout.JS_an);
			if (filter)
				this.WriteScriptInclude(UltraGridLayout.JS_ft);
			if (template)
				this.WriteScriptInclude(UltraGridLayout.JS_ro);
			if (this.lo.LoadOnDemand == LoadOnDemand.Xml)
			{
				this.WriteScriptInclude(UltraGridLayout.JS_xml);
				if (grid.Browser == BrowserLevel.Xml)
					this.WriteScriptInclude(UltraGridLayout.JS_cb);
			}
		}

		/// <summary>
		/// True when the grid has client script at all (the read-only levels zero and printing-friendly have none).
		/// </summary>
		private bool NeedsScript
		{
			get { return this.lo.ReadOnly != ReadOnly.LevelZero && this.lo.ReadOnly != ReadOnly.PrintingFriendly; }
		}

		// Writes <script src> for ig_WebGrid{suffix}.js unless this page already has it.
		private void WriteScriptInclude(string suffix)
		{
			System.Collections.IDictionary items = this.lo.Grid.Page.Items;
			string key = "igtbl_js" + suffix;
			if (items.Contains(key))
				return;
			items[key] = true;
			this.wl("<script type=\"text/javascript\" src=\"" + this.ResolveScriptUrl(UltraGridLayout.JS_FileNameDef + suffix + UltraGridLayout.JS_extDef) + "\"></script>");
		}

		/// <summary>
		/// The URL of a script file: next to JavaScriptFileName when that is set, in the configured script
		/// directory, or else the grid's embedded resource.
		/// </summary>
		private string ResolveScriptUrl(string fileName)
		{
			UltraWebGrid grid = this.lo.Grid;
			string main = this.lo.JavaScriptFileName;
			if (main != null && main.Length > 0)
			{
				string path = ClientScript.ResolveJavaScriptFileName(main, grid);
				if (fileName == UltraGridLayout.JS_FileNameDef + UltraGridLayout.JS_extDef)
					return path;
				int idx = path.LastIndexOf('/');
				return idx > -1 ? path.Substring(0, idx + 1) + fileName : fileName;
			}
			if (ClientScript.IsScriptDirectoryDefinedInConfig(grid))
				return ClientScript.ResolveJavaScriptFileName(fileName, grid);
			return ClientScript.GetWebResourceUrl(grid.Page, typeof(UltraWebGrid), UltraGridLayout.JS_Path + fileName);
		}

		#endregion //Script files

		#region Client start-up script

		/// <summary>
		/// Writes the script that starts the grid on the client; the plain renderers write none.
		/// </summary>
		internal virtual void RenderPostJavaScript(string extraParam)
		{
			if (!this.ClientScriptEnabled)
				return;
			StringBuilder sb = new StringBuilder();
			this.iwl(sb, "var o" + this.lo.Name + " = igtbl_initGrid(\"" + this.lo.Name + "\"," + this.RenderGridPropertiesArray() + ","
				+ this.RenderBandsArray() + "," + this.RenderColumnsArrays() + "," + this.RenderClientSideEventsArray() + ","
				+ this.RenderGridAddnlPropertiesArray() + ",false,false," + (extraParam.Length > 0 ? extraParam : "\"\"") + ");");
			string block = ClientScript.RegisterScriptBlock(this.lo.Grid, typeof(UltraWebGrid), "_" + this.lo.Grid.UniqueID + "_start", sb, true, 0);
			if (block.Length > 1)
				this.o.Write(block);
		}

		/// <summary>
		/// The grid's properties for the client, in the order igtbl_initGrid reads them: unique id, client id,
		/// view type, load on demand, XML load-on-demand type, read-only level, row defaults (add, delete, update,
		/// sort, column sizing, column moving, cell click, row/cell/column selection), expandable, header click,
		/// table layout, fixed headers, stationary margins, paging (allow, page size, current page, page count),
		/// rows range, internal rows management, client renumbering, 508 compliance, expand/collapse/blank/current-row images.
		/// </summary>
		internal string RenderGridPropertiesArray()
		{
			UltraGridLayout l = this.lo;
			StringBuilder sb = new StringBuilder("[");
			sb.Append(JsString(l.Grid.UniqueID)).Append(',').Append(JsString(l.Grid.ClientID)).Append(',');
			sb.Append((int)l.ViewType).Append(',').Append((int)l.LoadOnDemand).Append(',').Append((int)l.XmlLoadOnDemandType).Append(',');
			sb.Append((int)l.ReadOnly).Append(',');
			sb.Append((int)l.AllowAddNewDefault).Append(',').Append((int)l.AllowDeleteDefault).Append(',').Append((int)l.AllowUpdateDefault).Append(',');
			sb.Append((int)l.AllowSortingDefault).Append(',').Append((int)l.AllowColSizingDefault).Append(',').Append((int)l.AllowColumnMovingDefault).Append(',');
			sb.Append((int)l.CellClickActionDefault).Append(',');
			sb.Append((int)l.SelectTypeRowDefault).Append(',').Append((int)l.SelectTypeCellDefault).Append(',').Append((int)l.SelectTypeColDefault).Append(',');
			sb.Append((int)l.ExpandableDefault).Append(',').Append((int)l.HeaderClickActionDefault).Append(',').Append((int)l.TableLayout).Append(',');
			sb.Append(JsBool(l.UseFixedHeaders)).Append(',').Append((int)l.StationaryMargins).Append(',');
			sb.Append(JsBool(l.Pager.AllowPaging)).Append(',').Append(l.Pager.PageSize).Append(',').Append(l.Pager.CurrentPageIndex).Append(',');
			sb.Append(l.Pager.PageCount).Append(',').Append(l.RowsRange).Append(',');
			sb.Append(JsBool(l.EnableInternalRowsManagement)).Append(',').Append(JsBool(l.EnableClientSideRenumbering)).Append(',');
			sb.Append(JsBool(l.Section508Compliant)).Append(',');
			sb.Append(JsString(l.ImageUrls.ExpandImageResolved)).Append(',').Append(JsString(l.ImageUrls.CollapseImageResolved)).Append(',');
			sb.Append(JsString(l.ImageUrls.BlankImageResolved)).Append(',').Append(JsString(l.ImageUrls.CurrentRowImageResolved));
			return sb.Append(']').ToString();
		}

		/// <summary>
		/// The bands' properties for the client, one array per band in this order: key, index, data key field,
		/// allow add/delete/update/sorting/column sizing/column moving/row filtering, row selectors, indentation,
		/// expandable, headers visible, footers visible, row height, null text, expand and collapse image,
		/// item/alternate/row label/expansion area/group-by classes.
		/// </summary>
		internal string RenderBandsArray()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < this.lo.Bands.Count; i++)
			{
				UltraGridBand b = this.lo.Bands[i];
				if (i > 0)
					sb.Append(',');
				sb.Append('[').Append(JsString(b.Key)).Append(',').Append(b.Index).Append(',').Append(JsString(b.DataKeyField)).Append(',');
				sb.Append((int)b.AllowAddResolved).Append(',').Append((int)b.AllowDeleteResolved).Append(',').Append((int)b.AllowUpdateResolved).Append(',');
				sb.Append((int)b.AllowSortingResolved).Append(',').Append((int)b.AllowColSizingResolved).Append(',').Append((int)b.AllowColumnMovingResolved).Append(',');
				sb.Append((int)b.AllowRowFilteringResolved).Append(',').Append((int)b.RowSelectorsResolved).Append(',').Append(b.IndentationResolved).Append(',');
				sb.Append((int)b.Expandable).Append(',').Append((int)b.ColHeadersVisibleResolved).Append(',').Append((int)b.ColFootersVisibleResolved).Append(',');
				sb.Append(JsString(b.RowHeightResolved.ToString())).Append(',').Append(JsString(b.NullTextResolved)).Append(',');
				sb.Append(JsString(b.ExpandImageResolved)).Append(',').Append(JsString(b.CollapseImageResolved)).Append(',');
				sb.Append(JsString(this.BandOrLayout(this.GetBandItemClassName(b), this.GetItemClassName()))).Append(',');
				sb.Append(JsString(this.BandOrLayout(this.GetBandAltClassName(b), this.GetAltClassName()))).Append(',');
				sb.Append(JsString(this.BandOrLayout(this.GetBandRowLabelClassName(b), this.GetRowLabelClassName()))).Append(',');
				sb.Append(JsString(this.BandOrLayout(this.GetBandRowExpAreaClassName(b), this.GetRowExpAreaClassName()))).Append(',');
				sb.Append(JsString(this.BandOrLayout(this.GetBandGroupClassName(b), this.GetGroupClassName()))).Append(']');
			}
			return sb.Append(']').ToString();
		}

		/// <summary>
		/// The columns' properties for the client: one column array per band (see <see cref="RenderColumnArray"/>).
		/// </summary>
		internal string RenderColumnsArrays()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < this.lo.Bands.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append(this.RenderColumnArray(i));
			}
			return sb.Append(']').ToString();
		}

		/// <summary>
		/// The client array of the columns of band <paramref name="bandNo"/>: key and header text of each column
		/// (the DHTML renderer writes the full column description).
		/// </summary>
		internal virtual string RenderColumnArray(int bandNo)
		{
			StringBuilder sb = new StringBuilder("[");
			ColumnsCollection columns = this.lo.Bands[bandNo].Columns;
			for (int i = 0; i < columns.Count; i++)
			{
				if (i > 0)
					sb.Append(',');
				sb.Append('[').Append(JsString(columns[i].Key)).Append(',').Append(JsString(columns[i].HeaderText)).Append(']');
			}
			return sb.Append(']').ToString();
		}

		/// <summary>
		/// The client event handlers: name of the handler of each client-side event that has one.
		/// </summary>
		internal virtual string RenderClientSideEventsArray()
		{
			ClientSideEvents events = this.lo.ClientSideEvents;
			return "[" + JsString(events.InitializeLayoutHandler) + "," + JsString(events.InitializeRowHandler) + "]";
		}

		/// <summary>
		/// The additional grid state for the client: rows on the server, rows range, active row and active cell.
		/// </summary>
		internal virtual string RenderGridAddnlPropertiesArray()
		{
			return "[" + this.lo.Grid.serverRowsLength + "," + this.lo.RowsRange + ","
				+ JsString(this.lo.ActiveRow == null ? string.Empty : this.lo.ActiveRow.GetRowId()) + ","
				+ JsString(this.lo.ActiveCell == null ? string.Empty : this.lo.ActiveCell.GetId()) + "]";
		}

		// The band's own value, else the layout's.
		private string BandOrLayout(string band, string layout)
		{
			return band != null && band.Length > 0 ? band : layout;
		}

		/// <summary>A JavaScript string literal (double quotes, URL-encoded content with spaces kept).</summary>
		internal static string JsString(string s)
		{
			return "\"" + UltraWebGrid.ConvertToUrlEncode(s ?? string.Empty) + "\"";
		}

		/// <summary>A JavaScript boolean literal.</summary>
		internal static string JsBool(bool b)
		{
			return b ? "true" : "false";
		}

		#endregion //Client start-up script
	}
}
