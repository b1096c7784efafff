/*
 * Builds the JavaScript that initializes the grid in the browser. RenderPostJavaScript picks a
 * read-only init call or the full igtbl_initGrid call, whose arguments come from several
 * array-rendering methods, including RenderGridAddnlPropertiesArray. The result is written inline
 * in script tags, registered as a script block, or, for a drop-down combo, only stored on the
 * grid. RenderGridAddnlPropertiesArray turns sort, selection, active cell and row, scroll, XSLT
 * location, callback and filtered-row state into one JavaScript array literal. It wraps
 * FilteredRowsInfo in brackets in place, so each call changes that builder.
 */
using System;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using System.Xml;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Globalization;
using System.Drawing.Design;


namespace Infragistics.WebUI.UltraWebGrid
{
    internal partial class RenderDHTMLGrid : GridRendererBase
    {
        /// <summary>
        /// Crawler requests and design time get no script at all.
        /// </summary>
        internal override void RenderPostJavaScript(string extraParam)
		{
            if (lo.Grid.IsWebCrawler()) 
			{
                return;
            }
			
            if (lo.Grid.IsDesign)
			{
                return;
            }
			
            StringBuilder sb = new StringBuilder();
            string startScriptKey = string.Format(CultureInfo.InvariantCulture, "_{0}_start", lo.Grid.UniqueID);
            // Any ReadOnly mode except NotSet and PrintingFriendly takes the lighter igtblro path
            // and returns before the full init is built.
            if(lo.ReadOnly != ReadOnly.NotSet && lo.ReadOnly != ReadOnly.PrintingFriendly)
			{
				iwl(sb, gridReadOnlyInitCode);
				iwl(sb, "var o"+this.lo.Name + " = igtblro_initGrid(\"" + this.lo.Name + "\");");
				// The block is registered under the key "_{UniqueID}_start", and the returned text
				// is written only when it is longer than one character.
				string postScript = Infragistics.WebUI.Shared.Util.ClientScript.RegisterScriptBlock(lo.Grid, typeof(UltraWebGrid),
					startScriptKey, sb, true, 0);
				if (postScript.Length>1)
				{
					o.Write(postScript);
				}
				return;
			}
			// A grid whose first band has no columns has nothing to initialize.
			if (lo.Grid.Bands.Count == 0 || lo.Grid.Bands[0].Columns == null || lo.Grid.Bands[0].Columns.Count == 0) return;
            // Only PrintingFriendly can reach this check, and it also ends here without a script.
            if (lo.ReadOnly != ReadOnly.NotSet)
                return;
            if (lo.Grid.IsXmlHttpRequest)
                return;
            indent();
            // The argument order must match igtbl_initGrid. The booleans are lowercased to give
            // the JavaScript literals true and false, and an empty extraParam is sent as an empty
            // string literal.
            iwl(sb, "var o" + lo.Name + " = igtbl_initGrid(\"" + lo.Name + "\"" + "," +
                RenderGridPropertiesArray() + "," + RenderBandsArray() + "," + RenderColumnsArrays()
                + "," + RenderClientSideEventsArray() + "," + RenderGridAddnlPropertiesArray() + "," +
                Infragistics.WebUI.Shared.Util.ClientScript.ScriptManager.IsInsideUpdatePanelAndAsyncPostBack(lo.Grid).ToString().ToLower() + "," +
                Infragistics.WebUI.Shared.Util.ClientScript.IsInsideOfCallBack(lo.Grid).ToString().ToLower() + "," + (extraParam.Length > 0 ? extraParam : "\"" + "\"") + ");");
            // A page change is recorded only past the first page and only when view state is off
            // on the grid or the page. For example, page 3 with view state off emits
            // _recordChange("PageChanged", ..., 3).
            if (lo.Pager.AllowPaging && lo.Pager.CurrentPageIndex > 1)
            {
                if ( !lo.Grid.EnableViewState || !lo.Grid.Page.EnableViewState )
                    iwl(sb, "var igtbl_pageChangeSC=o" + lo.Name + "._recordChange(\"PageChanged\",o" + 
                        lo.Name + "," + lo.Pager .CurrentPageIndex.ToString() + ");");
            }
            this.outdent();
            // Inline mode stores the same builder on the grid and writes its text inside script
            // tags wrapped in HTML comment markers.
            if( this.lo.Grid.RenderInitScriptInline )
            {
                this.lo.Grid.RenderedPostJavaScript = sb;
                this.o.Write(@"<script type=""text/javascript"">" +
                   "\r\n<!--" + "\r\n" );
                o.Write(sb.ToString() );

                o.Write("\r\n// --> \r\n" + @"</script>");
            }
            else
            {
				if(!lo.Grid.DropDownCombo)
				{
					// A separate copy is stored before sb is passed to RegisterScriptBlock.
					lo.Grid.RenderedPostJavaScript = new StringBuilder(sb.ToString());
					string postScript = Infragistics.WebUI.Shared.Util.ClientScript.RegisterScriptBlock(lo.Grid, typeof(UltraWebGrid),
						startScriptKey, sb, true, 0);
					if (postScript.Length>1)
					{
						o.Write(postScript);
					}
				}
				else
				{
					// For a drop-down combo the script is only stored, not written here.
					lo.Grid.RenderedPostJavaScript = sb;
				}
            }
        }

		internal override string RenderGridAddnlPropertiesArray()
		{
			// Collects ids of the form Name_c_band_column, each ending in a semicolon. For
			// example, band 0 column 2 gives "G1_c_0_2;". A sorted column that is missing from its
			// band's Columns is skipped.
			StringBuilder sortedColumns = new StringBuilder();
			for (int i = 0; i < lo.Bands.Count; i++)
			{
				for (int j = 0; j < lo.Bands[i].SortedColumns.Count; j++)
				{
					int ndx = lo.Bands[i].Columns.IndexOf(lo.Bands[i].SortedColumns[j]);
					if (ndx!=-1)
						sortedColumns.Append(lo.Name + "_c_" + i.ToString() + "_" + ndx.ToString() + ";");
				}
			}
			StringBuilder selectedCols = null;
			// Selected columns become quoted ids, and server-only columns are left out.
			if (lo.SelectedColumns.Count > 0)
			{
				selectedCols = new StringBuilder();
				for (int i = 0; i < lo.SelectedColumns.Count; i++ )
				{
					UltraGridColumn col = lo.SelectedColumns[i];
					if (!col.ServerOnly)
					{
						selectedCols.Append("\"" + lo.Name + "_c_" + col.Band.Index.ToString() + "_" + col.Index.ToString()  + "\"");
						if (i < lo.SelectedColumns.Count - 1)
							selectedCols.Append(",");
					}
				}
			}

			string xslt;

			xslt = "ig_WebGrid.xslt";
            string addOnCtrlCallback = string.Empty;
            // The XSLT location comes from the directory of the resolved JavaScriptFileName, up to
            // and including its last '/'. If that name is empty, the configured script directory
            // is used, and failing that, the embedded web resource URL.
            string javaScriptFileNamepath = this.lo.JavaScriptFileName;
            if (!String.IsNullOrEmpty(javaScriptFileNamepath))
            {
                javaScriptFileNamepath = Infragistics.WebUI.Shared.Util.ClientScript.ResolveJavaScriptFileName(javaScriptFileNamepath, this.lo.Grid);
                int idx = javaScriptFileNamepath.LastIndexOf("/");
                if (idx > -1)
                    xslt = javaScriptFileNamepath.Substring(0, idx + 1) + xslt;
            }
            else if (Infragistics.WebUI.Shared.Util.ClientScript.IsScriptDirectoryDefinedInConfig(this.lo.Grid))
            {
                xslt = Infragistics.WebUI.Shared.Util.ClientScript.ResolveJavaScriptFileName(xslt, this.lo.Grid);
            }
            else
            {
                xslt = Infragistics.WebUI.Shared.Util.ClientScript.GetWebResourceUrl(this.lo.Grid.Page, typeof(UltraWebGrid), "Infragistics.WebUI.UltraWebGrid.xsl." + xslt);
            }
		
			// A callback reference is produced only for XML browser level with XML load on demand.
			// In every other case it stays empty.
			if  (lo.Grid.Browser == BrowserLevel.Xml && lo.LoadOnDemand == LoadOnDemand.Xml)
            {
                addOnCtrlCallback = lo.Grid.Page.ClientScript.GetCallbackEventReference(this.lo.Grid, "arg",
                    "igtbl_onReadyStateChange", "'" + lo.Name + "'");
            }

            if (this.FilteredRowsInfo != null)
            {
                this.FilteredRowsInfo.Insert(0,"[");
                this.FilteredRowsInfo.Append("]");
            }

			// The third element is rowToStart plus the rows range; for example, 20 and 50 give 70.
			// A null FilteredRowsInfo leaves its slot empty between commas.
			return 	"[" + lo.Grid.serverRowsLength.ToString() + "," + lo.getRowsRange().ToString() + "," + (lo.Grid.rowToStart + lo.getRowsRange()).ToString()  + "," +    
				"[" + (this.expandedRowsInfo == null ? "" : this.expandedRowsInfo.ToString()) + "]"  + ","+
				"[" + (this.selectedRowsInfo == null ? "" : this.selectedRowsInfo.ToString()) + "]" + "," +
                "[" + (this.selectedCellsInfo == null ? "" : this.selectedCellsInfo.ToString()) + "]" + "," +
				"\"" + (lo.ActiveCell == null? "" : (lo.ActiveCell.GetId())) + "\"" +	","+
				"\"" + (lo.ActiveRow == null? "" : lo.ActiveRow.GetRowId()) + "\"" + ","+
				"\"" + sortedColumns.ToString() +"\""+ "," +
				lo.ScrollLeft.ToString() + "," +
				lo.ScrollTop.ToString() + "," + "\"" + xslt +"\""+ "," + "\"" + addOnCtrlCallback +"\""+ 
				"," +
				"[" + (selectedCols == null ? "" : selectedCols.ToString())  + "]" + "," +
                 (this.FilteredRowsInfo == null ? "" : this.FilteredRowsInfo.ToString()) + "," +
                lo.rowsRetrieved.ToString() +
				"]";
		}
	}


}
