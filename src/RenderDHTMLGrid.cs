using System;
using System.Web.UI;
using System.Collections;
using Infragistics.WebUI.UltraWebGrid;
using System.Text;
using System.Web;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// RendererDHTMLGrid uses data from UltraGridLayout to render client side DHTML pages.
	/// </summary>
	internal partial class RenderDHTMLGrid : GridRendererBase
	{
		private const string gridReadOnlyInitCode =
@"function igtblro_initGrid(gridId){
var mainGrid=document.getElementById(gridId+""_main"");
var de=document.getElementById(gridId+""_div"");
if(!mainGrid.style.height && de.clientHeight!=de.scrollHeight)
{
var scDiv=document.createElement(""DIV"");
scDiv.innerHTML=""&nbsp;"";
scDiv.style.height=de.scrollHeight-de.clientHeight;
de.appendChild(scDiv);
de.style.overflowY=""hidden"";
}
}";

		internal bool useFixedHeaders;
		internal bool useXmlLoadOnDemandType;
		internal bool noTemplateRendering;
		internal System.Text.StringBuilder expandedRowsInfo;
		internal System.Text.StringBuilder FilteredRowsInfo
		{
			get
			{
				return _filteredRowsInfo;
			}
			set
			{
				_filteredRowsInfo = value;
			}
		}

		private System.Text.StringBuilder _filteredRowsInfo;
		internal System.Text.StringBuilder selectedRowsInfo;
		internal System.Text.StringBuilder selectedCellsInfo;
		protected ArrayList mergedColumns = new ArrayList();
		protected string wbgPrefix = "wbg:";
		protected string litPrefix = String.Empty;
		protected internal bool allowClientSort = true;
		protected ArrayList mergedCells = new ArrayList(); 
		internal System.Text.StringBuilder sbRender = new System.Text.StringBuilder();
		
		private string resolvedItemClassName;
		private string resolvedAltClassName;
		private string resolvedRowLabelClassName;
		private string resolvedRowExpAreaClassName;
		private string resolvedGroupClassName;
		private StringBuilder cellButtonRenderer = new StringBuilder(128);
		private StringBuilder sb = new StringBuilder();

		internal RowsCollection groupByRows;
		/// <summary>
		/// Constructor
		/// </summary>
		/// 
		/// <param name="lo">The data model to use for rendering</param>
		public RenderDHTMLGrid (UltraGridLayout lo) : base(lo) { }


		/// <summary>
		/// Renders the grid to the output writer.
		/// </summary>
		/// <param name="output"></param>
		public override void VisitObjects(HtmlTextWriter output) 
		{
			if (this.lo.Grid.IsDesign)
				this.lo.Grid.isRendertime = true;

			if ( lo == null ) 
				return;

			o = output;

			// If no bands, just emit the no data message and quit
			if ( ShouldEmitNoDataMessage(lo.Grid.Bands) )
			{
				EmitNoDataMessage( lo.NoDataMessage );
				return;
			}

			PreBuildAll();

			// The problem with netscape is that elements with a specified
			// height and width display their data immediately below the actual height, then
			// the elements are scrolled to meet the specified height.  Setting the overflow to
			// hidden forces it to display everything.  Explorer scrolls the text to the bottom so
			// it always looks right.
			if (lo.IsNetscape() && !this.lo.Grid.Client.IsFirefox && !this.lo.Grid.Client.IsSafari && 
				lo.Grid.Client.NetscapeVersion <= 70)
			{
				lo.RowStyleDefault.CustomRules = this.concat(lo.RowStyleDefault.CustomRules,
					"overflow:hidden;");
				if (lo.MergeStyles == false)
				{
					lo.FooterStyleDefault.CustomRules = this.concat(lo.FooterStyleDefault.CustomRules,
						"overflow:hidden;");
					lo.GroupByRowStyleDefault.CustomRules = this.concat(lo.GroupByRowStyleDefault.CustomRules,
						"overflow:hidden;");
					lo.HeaderStyleDefault.CustomRules = this.concat(lo.HeaderStyleDefault.CustomRules,
						"overflow:hidden;");
					lo.RowAlternateStyleDefault.CustomRules = this.concat(lo.RowAlternateStyleDefault.CustomRules,
						"overflow:hidden;");
					lo.SelectedGroupByRowStyleDefault.CustomRules = this.concat(lo.SelectedGroupByRowStyleDefault.CustomRules,
						"overflow:hidden;");
					lo.SelectedHeaderStyleDefault.CustomRules = this.concat(lo.SelectedHeaderStyleDefault.CustomRules,
						"overflow:hidden;");
					lo.SelectedRowStyleDefault.CustomRules = this.concat(lo.SelectedRowStyleDefault.CustomRules,
						"overflow:hidden;");
				}

			}

			RenderCSSClasses();

			RenderSpecificJavaScript();

			RenderTableFrame();

			RenderPostJavaScript( string.Empty );

			if (this.lo.Grid.IsDesign)
				this.lo.Grid.isRendertime = false;
		}

		private void WriteFilterCollection()
		{
			this.siw("var "+lo.Grid.UniqueID+"_FilterListObject={");
			this.siw(" \"ColumnId\" : \"{0}\",", this.lo.Grid.filterConditionsColumn);
			this.siw(" \"ParentRowId\" : \"{0}\",",this.lo.Grid.filterConditionsParentRowId);
			int cnt = this.lo.Grid.filterConditionsValueListViaXmlRequest.Count;
			this.siw(" \"FilterList\" : [");
			for(int i=0;i<cnt;i++)
			{
			this.w("[\"{0}\",\"{1}\"]",
				UrlEncode(this.lo.Grid.filterConditionsValueListViaXmlRequest[i].DataValue.ToString(), true),
				UrlEncode(this.lo.Grid.filterConditionsValueListViaXmlRequest[i].DisplayText, true));
				if((i+1)!=cnt)
					this.w(",");
			}
			this.w("]");
			this.siw("}");			
		}
		/// <summary>
		/// Modified from the origina to NOT clear Presets Selected Cells
		/// </summary>
		protected override void PreBuildAll()
		{
			currentBand = lo.Bands[0];
			useXmlLoadOnDemandType = ( lo.XmlLoadOnDemandType != XmlLoadOnDemandType.None
										&& lo.XmlLoadOnDemandType != XmlLoadOnDemandType.Accumulative );
			useFixedHeaders = lo.UseFixedHeaders;
			if(lo.Grid != null && lo.Grid.IsDesign)
			{
				useFixedHeaders = false;
				useXmlLoadOnDemandType = false;
			}

			addNewIncl = (lo.AllowAddNewDefault == AllowAddNew.Yes);
			for(int i = 0; i < lo.Bands.Count; i++)
			{
				if(!addNewIncl)
					addNewIncl = (lo.Bands[i].AllowAdd == AllowAddNew.Yes);
			}
		}


		/// <summary>
		/// Used to render either the whole table or just the table headers (used for 
		/// scrolling and refreshing the headers with the data)
		/// </summary>
		internal override void RenderTableFrame() 
		{
			if(lo.Grid.Bands.Count == 0 || lo.Grid.Bands[0].Columns == null ||
				lo.Grid.Bands[0].Columns.Count == 0)
				return;

			indent();
			System.Text.StringBuilder sb1 = new StringBuilder();
			if(!lo.Grid.IsDesign) //Nested Custom Control Support
			{
				if(lo.scrollLeft > 0 || lo.scrollTop > 0)
				{
					sb1.Append("%3CWEBGRID%3E%3CScrollLeft%20value%3D%22" + lo.scrollLeft.ToString() 
						+"%22%3E%3C/ScrollLeft%3E%3CScrollTop%20value%3D%22" 
						+ lo.scrollTop.ToString() + "%22%3E%3C/ScrollTop%3E%3C/WEBGRID%3E");
				}
				siwl("<input type='hidden' id='" + lo.Grid.ClientID +"' name='" 
					+ lo.Name + "' value=\"" + sb1.ToString() + "\" />");
			}
			 
			siw("<table border='0' cellpadding='0' cellspacing='0' id='" 
				+ ( lo.Grid.IsDesign ? lo.Grid.ClientID : lo.Name )
				+ ( lo.Grid.IsDesign ? "'" : "_main'" ) 
				+ ( lo.Section508Compliant ? " summary=''" : "") );

			RenderTableFrameStyle();
			if(lo.ReadOnly == ReadOnly.NotSet)
			{
				w(" onresize=\"" 
					+ ( ( Shared.Util.ClientScript.ScriptManager.IsInsideUpdatePanelAndAsyncPostBack(lo.Grid) 
					|| Shared.Util.ClientScript.IsInsideOfCallBack(lo.Grid) ) 
					? "if(typeof(igtbl_onResize)!='undefined') " : string.Empty ) 
					+ "igtbl_onResize('" + lo.Name + "');\"" );
				w(" onmousemove=\"igtbl_tableMouseMove(event,'" + lo.Name 
					+ "');\" onmouseup=\"igtbl_tableMouseUp(event,'" + lo.Name + "');\"");
			}
			if(lo.ReadOnly == ReadOnly.LevelOne || lo.ReadOnly == ReadOnly.LevelTwo)
			{
				w(" onmousemove=\"igtblro_tableMouseMove(event,'" + lo.Name 
					+ "');\" onmouseup=\"igtblro_tableMouseUp(event,'" + lo.Name + "');\"");
			}
			swl(">");
			indent();
			bool useTbody = lo.Grid.Client.IsFirefox && this.lo.FrameStyle.Height.IsEmpty == false;
			if(useTbody)
			{
				if(this.lo.FrameStyle.Height.Type == UnitType.Percentage)
					siwl("<tbody id=\"" + lo.Name + "_mtb\" style=\"height:100%;\">");
				else
					siwl("<tbody id=\"" + lo.Name + "_mtb\" style=\"height:" + this.lo.FrameStyle.Height.ToString() + "\">");
			}
			// WebGrid with External RendererConsumer renders the 
			// top part of the grid into the Consumer control's Instance Builder
			// area instead of outside of it.
			lo.Grid.mRendererConsumer.Location = RenderLocation.Top;
			lo.Grid.mRendererConsumer.RenderExternal(o);

			bool showPager = lo.Pager != null && lo.Pager.HasEnoughRowsToShowPager();
			if(lo.Pager != null && lo.Pager.AllowPaging && (lo.Pager.PagerAppearance == PagerAppearance.Top || 
				lo.Pager.PagerAppearance == PagerAppearance.Both) && showPager)
			{
				lo.Pager.RenderPager(this, lo, true);
			}
			// Render Header
			RenderHeadingArea();
			siw("<tr id=\"" + lo.Name + "_mr\" style=\"");
			if(!lo.IsNetscape() || this.lo.FrameStyle.Height.Type == UnitType.Percentage)
			{
				if(lo.FrameStyle.Height != Unit.Empty || ( lo.Grid.IsDesign && 
					!lo.Pager.AllowPaging ) )
					w("height:100%;");
			}
			else if(lo.FrameStyle.Height != Unit.Empty)
				writeStyle(lo.FrameStyle, "height");
			w("\"><td id=\"" + lo.Name + "_mc\" align='left' style=\"");
			if(!lo.IsNetscape() || this.lo.FrameStyle.Height.Type == UnitType.Percentage)
			{
				if(lo.FrameStyle.Height != Unit.Empty)
					w("height:100%;");
			}
			else if(lo.FrameStyle.Height != Unit.Empty)
				writeStyle(lo.FrameStyle, "height");
			if(!lo.IsNetscape() || this.lo.FrameStyle.Height.Type == UnitType.Percentage)
			{
				if(lo.FrameStyle.Width != Unit.Empty)
					w("width:100%;");
			}
			else if(lo.FrameStyle.Width != Unit.Empty)
				writeStyle(lo.FrameStyle, "width");
			w("vertical-align:top;");

			w("\">");

			RenderTableDiv();
			w("");
			swl("");
			RenderStatusLineArea();

			if(lo.Pager != null && lo.Pager.AllowPaging && (lo.Pager.PagerAppearance == PagerAppearance.Bottom || 
				lo.Pager.PagerAppearance == PagerAppearance.Both) && showPager)
			{
				lo.Pager.RenderPager(this, lo, false);
			}

			lo.Grid.mRendererConsumer.Location = RenderLocation.Bottom;
			lo.Grid.mRendererConsumer.RenderExternal(o);

			outdent();
			if(useTbody)
				siwl("</tbody>");
			siwl("</table>");
			RenderRowEditTemplates();
			// check to see if it has any columns that have been moved.
			bool allowsColumnMoving = false;
			for(int i = 0; i < ((lo.ViewType == ViewType.Flat) ? 1 : lo.Bands.Count) && !allowsColumnMoving; i++)
			{
				if(lo.Bands[i].AllowColumnMovingResolved == AllowColumnMoving.OnServer || 
					lo.Bands[i].AllowColumnMovingResolved == AllowColumnMoving.OnClient)
					allowsColumnMoving = true;
			}
			if(lo.ViewType == ViewType.OutlookGroupBy || allowsColumnMoving)
			{
				if(!lo.Grid.IsDesign) 
				{
					siwl("<div>");
					siwl("\t<img src='" + lo.ImageUrls.GroupUpArrowResolved 
						+ "' border='0px' width='10px' height='12px' id=\"" + lo.Name + "_pimgUp\""
						+ (lo.Section508Compliant ? String.Format(" alt='{0}' igAltDn='{1}'", 
						lo.Images.GroupUpArrowImage.AlternateText, 
						lo.Images.GroupDownArrowImage.AlternateText) : "")
						+ " style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" />");
					siwl("\t<img src='" + lo.ImageUrls.GroupDownArrowResolved 
						+ "' border='0px' width='10px' height='12px' id=\"" + lo.Name + "_pimgDn\""
						+ (lo.Section508Compliant ? String.Format(" alt='{0}' igAltUp='{1}'", 
						lo.Images.GroupDownArrowImage.AlternateText, 
						lo.Images.GroupUpArrowImage.AlternateText) : "")
						+ " style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" />");
					siwl("</div>");
				}
			}
			outdent();
		}



		/// <summary>
		/// see if all columns have fixed headers
		/// </summary>
		/// <returns></returns>
		private bool AllColumnsFixed()
		{
			foreach(UltraGridBand band in lo.Bands)
			{
				foreach(UltraGridColumn col in band.Columns)
				{
					if(!col.Header.Fixed && !col.ServerOnly)
						return false;
				}
			}

			return true;
		}
		/// <summary>
		/// render the DIV that holds all content
		/// </summary>
		internal override void RenderTableDiv() 
		{
			if(lo.ReadOnly != ReadOnly.PrintingFriendly)
			{
				w("<div");
				if(useFixedHeaders || useXmlLoadOnDemandType)
				{
					w(" style=\"overflow:hidden;width:100%;height:100%\" "
						+ "onscroll='igtbl_onScrollFixed(event,\"" + lo.Name + "\");'>"
						+ "<div");

					// note the closing div is in the renderer since it goes around
					// the colgroup, too.

					w(" id=\"" + lo.Name + "_divscr\"");
				}
				else
					w(" id=\"" + lo.Name + "_div\"");

				w(" style=\"");
				// if we are using fixed headers we want to display vertical scroll only
				ScrollBarView sbView = lo.ScrollBarView;
				if(useFixedHeaders || useXmlLoadOnDemandType || lo.Grid.StandardsMode)
				{
					w("position:relative;");

					// if all are fixed then we want to enum to just vertical
					if(AllColumnsFixed() && lo.ScrollBar != ScrollBar.Always)
						sbView = ScrollBarView.Vertical;
				}

				if(!lo.IsNetscape() || lo.Grid.Client.IsFirefox15)
				{
					switch(sbView)
					{
						case ScrollBarView.Horizontal:
							w("overflow:hidden;");
							w("overflow-x:");
							break;
						case ScrollBarView.Vertical:
							w("overflow:hidden;");
							w("overflow-y:");
							break;
						default:
							w("overflow:");
							break;
					}
					switch(lo.ScrollBar)
					{
						case ScrollBar.Always:
							w("scroll;");
							break;
						case ScrollBar.Never:
							w("hidden;");
							break;
						default:
							w("auto;");
							break;
					}
				}
				else if(lo.FrameStyle.Width != Unit.Empty || lo.FrameStyle.Height != Unit.Empty)
				{
					w("overflow:");
					switch(lo.ScrollBar)
					{
						case ScrollBar.Always:
							switch(sbView)
							{
								case ScrollBarView.Horizontal:
									w("-moz-scrollbars-horizontal;");
									break;
								case ScrollBarView.Vertical:
									w("-moz-scrollbars-vertical;");
									break;
								default:
									w("scroll;");
									break;
							}
							break;
						case ScrollBar.Never:
							w("hidden;");
							break;
						default:
							w("auto;");
							break;
					}

				}

				if(lo.FrameStyle.Width != Unit.Empty || !lo.IsNetscape())
					w("width:100%;");
				if(lo.FrameStyle.Height != Unit.Empty)
					if(!lo.IsNetscape() || !lo.Grid.DropDownCombo)
						w("height:100%;");

				w("\"");
				if(lo.ReadOnly == ReadOnly.NotSet)
				{
					w(" onscroll='igtbl_onScroll(event,\"" + lo.Name + "\");'");
				}
				else if(lo.ReadOnly == ReadOnly.LevelTwo && lo.StationaryMargins != StationaryMargins.No)
				{
					w(" onscroll='igtblro_onScrollResize(\"" + lo.Name + "\");'" 
						+ " onresize=\"igtblro_onScrollResize('" + lo.Name + "');\"");
				}
				if(useFixedHeaders || useXmlLoadOnDemandType)
				{
					// the DIV after the header div serves to ensure that when clicking in that 
					// part of the grid off to the right of the scrollbar in the header area
					// that the focus will shift off to another control
					swl("><div onscroll='igtbl_onScrollFixed(event,\"" + lo.Name 
						+ "\");' onresize='igtbl_onResizeFixed(event,\"" + lo.Name + "\");'></div></div>");
					siw("<div ");
					w("id=\"" + lo.Name + "_div\"");
					w(" style=\"");
					w("position:relative;left:0px;top:0px;overflow:hidden;\"");
					w(" onscroll=\"this.scrollLeft=0;this.scrollTop=0;return igtbl_cancelEvent(event);\"");

				}
				w(" tabIndexPage='" + lo.Grid.TabIndex + "' hideFocus='true'");
				swl(">");
			}

			RenderTable(lo.Grid.Rows);

			// reset the row numbers stored on the layout and the bands.
			//
			
			if(lo.Grid.IsDesign == true)
			{
				lo.CurrentRowNumber = 0;

				if ( lo.ViewType == ViewType.Hierarchical || lo.ViewType == ViewType.OutlookGroupBy )
				{
					foreach( UltraGridBand band in lo.Grid.Bands )
					{
						band.CurrentRowNumber = 0;

						if ( band.AllowRowNumberingResolved == RowNumbering.ByDataIsland )
							this.ClearRowNumbersFromDataIslands( lo.Rows );
					}
				}
			}
			// Some of the rendering is outside of this block
			// since it should not be with the read only layout.
			//
			if(lo.ReadOnly == ReadOnly.NotSet)
			{
				// Need to check to see which ones to really render.
				bool atLeastOneColumnHasDropDown = false;
				bool atLeastOneColumnHasEditor = false;
				bool atLeastOneColumnHasTextareaEditor = false;
				bool atLeastOneColumnHasButton = false;

				for(int i=0; i<((lo.ViewType == ViewType.Flat) ? 1 : lo.Bands.Count) && 
					( !atLeastOneColumnHasDropDown || !atLeastOneColumnHasEditor || !atLeastOneColumnHasButton ); i++)
				{
					for(int j=0; j<lo.Bands[i].Columns.Count && 
						( !atLeastOneColumnHasDropDown || !atLeastOneColumnHasEditor || 
						( !atLeastOneColumnHasTextareaEditor || !atLeastOneColumnHasButton ) ); j++)
					{
						if(lo.Bands[i].Columns[j].ValueList.ValueListItems.Count > 0 
							&& lo.Bands[i].Columns[j].Type == ColumnType.DropDownList)
							atLeastOneColumnHasDropDown = true;
						if(lo.Bands[i].Columns[j].IsEditable())
						{
							if(lo.Bands[i].Columns[j].CellMultiline==CellMultiline.Yes)
								atLeastOneColumnHasTextareaEditor = true;
							else
								atLeastOneColumnHasEditor = true;
						}
						if(lo.Bands[i].Columns[j].Type == ColumnType.Button && lo.Bands[i].Columns[j].CellButtonDisplay == CellButtonDisplay.OnCellActivate)
							atLeastOneColumnHasButton = true;
					}
				}
				if(atLeastOneColumnHasButton && !lo.Grid.IsDesign)
				{
					siwl("<input type='button' id=\"" + lo.Name 
						+ "_bt\" style=\"overflow:hidden;position:absolute;left:0px;top:0px;display:none;\" "
						+ "onclick=\"igtbl_colButtonClick(event,'" + lo.Name + "');\" />");
				}
			}

			// write out closing div for read only if needed
			if(lo.ReadOnly != ReadOnly.PrintingFriendly)
			{
				siw("</div>");
			}

			if(useFixedHeaders || useXmlLoadOnDemandType)
				siw("</div>");
		}
	}
}
