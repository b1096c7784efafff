namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.Runtime.CompilerServices;
	using System.Diagnostics.CodeAnalysis;
	using System.Text;
	using System.Web;
	using System.Web.UI;
	using System.Web.Configuration;
	using System.Web.Caching;
	using System.Web.UI.WebControls;
	using System.Web.UI.Design;
	using Infragistics.WebUI.Shared;
	using Infragistics.WebUI.Util.Serialization;
	using Infragistics.WebUI.CalcEngine;
	using System.Xml.XPath;
	using System.Web.UI.WebControls;
	using System.Security.Policy;
	using System.ComponentModel;
	using System.Web.Script.Serialization;
	using System.Web.UI.WebControls.WebParts;
	using System.Security.Cryptography;
	using System.Globalization;

	public partial class UltraWebGrid : BaseDataList , System.Web.UI.INamingContainer, IPostBackDataHandler, IPostBackEventHandler, IUltraLicensedComponent, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml, ICanEditNavBar, ISupportPresetSerialization, IUltraCalcParticipant, ICallbackEventHandler, IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution, IXPathDataNavigable, IXPathNavigable, ISmartCallbackRender, IProvideStyleSheet, IProvideAppStyling, IProvideDefaultStyles
	{
        #region Public Properties

		[
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraWebGrid_P_ForeColor"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        NotifyParentProperty(true)
		]
		public override Color ForeColor
		{
			get 
			{ 
				return ((System.Web.UI.WebControls.Style)this.DisplayLayout.FrameStyle).ForeColor; 
			}
			set 
			{ 
			
				((System.Web.UI.WebControls.Style)this.DisplayLayout.FrameStyle).ForeColor = value; 

				if (this.IsDesign)
				{
					this.RaiseComponentChanged();
				}
			}
		}

		[LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraWebGrid_P_CellPadding")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [NotifyParentProperty(true)]
        [DefaultValue(0)]
		public int CellPadding
		{
			get { return DisplayLayout.CellPaddingDefault; }

			set 
			{ 
				DisplayLayout.CellPaddingDefault = value;
				RaiseComponentChanged();
			}
		}
        
		[
        LocalizedCategory("LC_Appearance"),
        LocalizedDescription("LD_UltraWebGrid_P_CellSpacing"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        NotifyParentProperty(true),
        DefaultValue(0)
		]
		public int CellSpacing 
		{
			get { return DisplayLayout.CellSpacingDefault; }
			set 
			{
				DisplayLayout.CellSpacingDefault = value;
				RaiseComponentChanged();

			}
		}

		[
		Browsable( false ),
		LocalizedDescription("LD_UltraWebGrid_P_HorizontalAlign"),
		DefaultValue(HorizontalAlign.NotSet), 
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        NotifyParentProperty(true)
		]
	   public HorizontalAlign HorizontalAlign
	   {
		   get { return this.DisplayLayout.FrameStyle.HorizontalAlign; }
		   set 
		   {
			   DisplayLayout.FrameStyle.HorizontalAlign = value; 
			   RaiseComponentChanged();
		   }
	   }

		[
		Browsable( false ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		DefaultValue(UltraGridLines.Both),
        LocalizedDescription( "LD_UltraWebGrid_P_UltraGridLines" ),
        NotifyParentProperty(true)
		]
		public UltraGridLines GridLines
		{
			get { return this.DisplayLayout.GridLinesDefault; }
			set { DisplayLayout.GridLinesDefault = value; }
		}

		[
		LocalizedCategory("LC_Data"),
        LocalizedDescription("LD_UltraWebGrid_P_Rows")
		]
		public RowsCollection Rows 
		{
			get 
			{
				// Until the layout exists, rows go into a temporary collection instead of the
				// layout's.
				if (this.lo == null)
				{
					if (this.tempRows == null) 
					{ 
						this.tempRows = new RowsCollection();
					}

					return this.tempRows;
				}
				else
				{
					return DisplayLayout.Rows; 
				}
			}
		}

	    [EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRows() 
		{
			return (this.lo != null && DisplayLayout.Rows.Count > 0 );
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRows() 
		{
			if ( !ShouldSerializeRows() )
				return;

			Rows.Clear(true);

			if ( IsDesign )
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "Rows");
		}

		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebGrid_P_Columns"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Editor("Infragistics.WebUI.UltraWebGrid.ColumnsEditor, Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)) 
		]
		public ColumnsCollection Columns
		{
			get { return DisplayLayout.Bands[0].Columns; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumns()
		{
			return this.lo != null && DisplayLayout.Bands[0] != null
				&& DisplayLayout.Bands[0].Columns != null 
				&& DisplayLayout.Bands[0].Columns.Count > 0;
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumns()
		{
			if ( !ShouldSerializeColumns() )
				return;

			Columns.Clear();

			if ( IsDesign )
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "Columns");
		}

		[
		LocalizedCategory("LC_Data"),
		LocalizedDescription("LD_UltraWebGrid_P_Bands"),
		Editor("Infragistics.WebUI.UltraWebGrid.BandsEditor, Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))
		]
		public BandsCollection Bands
		{
			get 
			{ 
				// Until the layout exists, bands go into a temporary collection instead of the
				// layout's.
				if (this.lo == null)
				{
					if (this.tempBands == null)
					{
						this.tempBands = new BandsCollection();
					}

					return this.tempBands;
				}
				else
				{
					return DisplayLayout.Bands; 
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBands()
		{
			// A single band is treated as the default and is not serialized.
			return (this.lo != null 
				   && DisplayLayout.Bands.Count > 1 );
		}
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBands() 
		{
			if ( !ShouldSerializeBands() )
				return;
			// Bands are removed from the end down to index 1, so the indices still to be visited
			// stay valid and band 0 is always kept.
			for (int i = Bands.Count -1; i > 0; i--)
			{
				Bands.RemoveAt(i);
			}
			if ( IsDesign )
				Infragistics.WebUI.Shared.Style.UpdateDesigner(this, "Bands");
		}

	    // For Inheritance to work for the height and width properties, we need to override them
	    // and then reimplement the get/set methods to point to our own
	    // member variables.
		[
		LocalizedCategory("LC_Layout"),
        LocalizedDescription("LD_UltraWebGrid_P_Height"),
        NotifyParentProperty(true)
		]
		public override Unit Height
		{
			get { return ((System.Web.UI.WebControls.Style)this.DisplayLayout.FrameStyle).Height; }
			
			set 
			{	
				// Check for the initialization of the grid.
				// Consider the following scenario
				//    grid1.layout.frameStyle.width = Unit.Pixel(2);
				//    grid1.width = Unit.Pixel(3);
				// If we don't do this then the width set above happens after
				// the overridden property is implemented and assigned a delayed
				// value. Only if we do not initialize the style asycronously
				// do we want to apply the logic...
				//
				if ( this.lo != null )
					((System.Web.UI.WebControls.Style)this.DisplayLayout.FrameStyle).Height = value;

				if ( this.IsDesign )
					this.RaiseComponentChanged();
			}
		}

		[
		LocalizedCategory("LC_Layout"),
		LocalizedDescription("LD_UltraWebGrid_P_Width"),
		NotifyParentProperty(true)
		]
		public override Unit Width
		{
			get { return ((System.Web.UI.WebControls.Style)this.DisplayLayout.FrameStyle).Width; }
			
			set 
			{ 
				// Check for the initialization of the grid.
				// Consider the following scenario
				//    grid1.layout.frameStyle.width = Unit.Pixel(2);
				//    grid1.width = Unit.Pixel(3);
				// If we don't do this then the width set above happens after
				// the overridden property is implemented and assigned a delayed
				// value. Only if we do not initialize the style asycronously
				// do we want to apply the logic...
				//
				if (this.lo != null)
					((System.Web.UI.WebControls.Style)this.DisplayLayout.FrameStyle).Width = value;

				if (this.IsDesign)
				{
					this.RaiseComponentChanged();
				}
			}
		}
		
		public override string DataKeyField
		{
			get { return base.DataKeyField; }
		
			set 
			{
				// The value is copied to band 0 only when it changes and a layout with at least
				// one band exists.
				if ( base.DataKeyField != value )
				{
					base.DataKeyField = value;
				
					if ( this.lo != null && this.Bands != null && Bands.Count > 0 )
						Bands[0].DataKeyField = value;
				}
			}
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool DropDownCombo
		{
			get { return dropDownCombo; }
			set { dropDownCombo = value; }
		}

		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool DropDownComboInitDataSource
		{
			get { return dropDownComboInitDS; }
			set { dropDownComboInitDS = value; }
		}
		
		[
		DefaultValue(false),
		NotifyParentProperty(true),
		Browsable(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public StringBuilder RenderedPostJavaScript
		{
			get { return renderedPostJavaScript; }
			set { renderedPostJavaScript = value; }
		}

		// used in the CreateDataSource to set the inital value and
		// handle the case of paging and sorting when Binding is
		// handled in the InitializeLayout. If PageBy was used in that instance, or if returning
		// a DataTable, UWG wouldn't know the AutoRowCount to return the same value during the 
		// custom evt handling. So, a user can just set this in the InitializeLayout, 
		// instead of doing a seperate DataBind() or CreateDataSource in the Page_Load.
		internal int AutoRowCount
		{
			get { return this._autoRowCount; }
			set { this._autoRowCount = value; }
		}
		
		internal string SortOrderReturned
		{
			get { return this._sortOrder; }
		}
		
		// set from the stream, but return the one set in the columns
		internal string SortOrder
		{
			set 
			{ 
				this._sortOrder = value;
				
				if ( value != null && value.Length > 0 )
				{
					// The value holds one ';'-separated sort order per band, by band index. It is
					// applied only when there are no more parts than bands, and empty parts leave
					// that band unchanged; for example, "a;;b" sets bands 0 and 2.
					string[] orderList = value.Split(';');

					if ( orderList.Length <= this.Bands.Count )
					{
						for (int i = 0; i < orderList.Length; i++)
						{
							if ( orderList[i].Length > 0 )
								this.Bands[i].sortOrder = orderList[i];
						}
					}
				}          
				
			}
			get 
			{ 
				if ( this._sortOrder != null && this._sortOrder.Length > 0 )
				{
					return this._sortOrder;
				}

				// With no stored order, one is built from band 0's sorted columns, for example
				// "Name, Age DESC".
				StringBuilder sb = new StringBuilder();
				SortedColsCollection sortedCols = Bands[0].SortedColumns;

				for (int i = 0; i < sortedCols.Count; i++ )
				{
					if ( sb.Length > 0 )
						sb.Append(", ");
                
					sb.Append(sortedCols[i].Key);
                
					if ( sortedCols[i].SortIndicator == SortIndicator.Descending )
						sb.Append(" DESC");
				}

				return sb.ToString();
			}
		}

		// Demand Xml Loading 
		[DefaultValue(false),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Browsable(false)
		]
		public bool IsXmlHttpRequest
		{
			get { return this.isXmlHttpRequest; }
			set { this.isXmlHttpRequest = value; }
		}

		[
		LocalizedCategory("LC_JavaScript"),
		LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName"),
		DefaultValue((string)null),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		NotifyParentProperty(true)
		]
		public string JavaScriptFileName
		{
			get { return DisplayLayout.JavaScriptFileName; }
			set { 
					DisplayLayout.JavaScriptFileName = value;
				if ( this.IsDesign )
					this.RaiseComponentChanged();
			}
		}

		[
		LocalizedCategory("LC_JavaScript"),
		LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon"),
		DefaultValue((string)null),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		NotifyParentProperty(true)
		]
		public string JavaScriptFileNameCommon
		{
			get { return DisplayLayout.JavaScriptFileNameCommon; }
			set { 
					DisplayLayout.JavaScriptFileNameCommon = value;
				if ( this.IsDesign )
					this.RaiseComponentChanged();
			}
		}

		[
		LocalizedCategory("LC_Images"),
		LocalizedDescription("LD_UltraGridLayout_P_ImageUrls"),
		Browsable(false),
		Obsolete("The Images property on DisplayLayout has replaced ImageUrls. Images offers your Web application greater flexibility in defining image-related properties and should be used instead of ImageUrls.", false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		NotifyParentProperty(true),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ImageUrls ImageUrls 
		{
			set 
			{ 	
				DisplayLayout.ImageUrls = value;
			}

			get
			{
				// The grid back-reference is attached the first time it is read.
				if ( DisplayLayout.ImageUrls.grid == null )
					DisplayLayout.ImageUrls.grid = this;

				return DisplayLayout.ImageUrls;
			}

        }
		#endregion Public Properties 

		#region Private Properties

		private bool RowsDeleted 
		{
			// Whenever the data source initialization is handled, this reports false regardless of
			// view state. A missing view state entry also reads as false.
			get 
			{
				// if viewstate is off and ds is databound, the setting of rowsdeleted would never occur thus being reset
				if ( InitializeDataSourceHandled() )
					return false;
				
				

				object o = ViewState["RowsDeleted"];

				if (o == null)
					return false;
				else
					return (bool) o;
			}
			set 
			{
				ViewState["RowsDeleted"] = value;
			}
		}
		#endregion Private Properties 
		
		#region Methods 

		/// <summary>
        /// Use this method to set the Internet Explorer version for your application.
		/// </summary>
        /// <param name="major">The version of Internet Explorer that is supported by your application.</param>
        public void SetIEVersion(int major)
        {
            this.Client.SetIEMajorVersion(major);
        }

        [Browsable(false), DefaultValue(-1), EditorBrowsable(EditorBrowsableState.Never)]
        public int IEVersion
        {
            get { return this._ieVersion; }
            set
            {
                // The value is stored and also passed to the client-side version setting.
                this._ieVersion = value;
                SetIEVersion(value);
            }
        }

        private void PreRenderGrid()
        {
			// if this page is being rendered by a spider and paging is being used, don't use datasource enumeration
			// since a spider cannot use it anyway (this prevents breaking when page too big)
			if (this.lo.Pager.AllowPaging && this.IsWebCrawler())
			{
				this.lo.Pager.StyleMode = PagerStyleMode.Numeric;
			}
            // force the creation of the renderer in case it wasn't created in the Rendertime
            if (renderer == null)
            {
                renderer = getRenderer(false);
            }

			// we need to allow the enumeration of valuelist and any other places
			// where we did a datalookup and thus got added to the controls collection.
			for (int i = 0; i < DisplayLayout.Bands.Count; i++)
			{
				for (int j = 0; j < DisplayLayout.Bands[i].Columns.Count; j++)
				{
				
					// A custom editor control is hidden. If its first child is an UltraWebGrid, it
					// becomes the column's value-list WebCombo, unless a WebCombo is already set.
					if ( DisplayLayout.Bands[i].Columns[j].Type == ColumnType.Custom && DisplayLayout.Bands[i].Columns[j].EditorControlID != null && DisplayLayout.Bands[i].Columns[j].EditorControlID.Length > 0 )
					{
						Control c = RenderDHTMLGrid.FindControlNearGrid(DisplayLayout.Grid, DisplayLayout.Bands[i].Columns[j].EditorControlID );

						if ( c != null )
						{
							if ( c.Controls != null 
								&& c.Controls.Count > 0 
                                && c.Controls[0] is Infragistics.WebUI.UltraWebGrid.UltraWebGrid 
                                && DisplayLayout.Bands[i].Columns[j].ValueList.WebCombo == null )
							{
								DisplayLayout.Bands[i].Columns[j].ValueList.WebCombo = (WebControl) c;
							}

							((WebControl)c).Style.Add("display", "none");
						}
					}
				}
			}
            

			// For an XmlHttpRequest, regrouping, calculation, script registration and styling are
			// all skipped. Only the render-time flag and postback registration are done.
			if ( IsXmlHttpRequest )
			{
				this.isRendertime = true;
				if (Page != null)
					this.Page.RegisterRequiresPostBack(this);
				return;
			}
			// Rows are regrouped when a regroup is pending, or when an unbound grid with paging
			// reports one page but holds more rows than fit on a page.
			if ( NeedPerformGroupRows  || (this.DataSource == null && DisplayLayout.Pager.AllowPaging && DisplayLayout.Pager.PageCount == 1 && DisplayLayout.Rows.Count > DisplayLayout.Pager.PageSize) )
			{
				PerformGroupRows();
			} 
            
            
            this.ReadyFooterFormulas();
            
			if (CalcManager != null)
                this.CalcManager.EnsureCalculated(this.DisplayLayout.CalcReference, true);
            
			int numberOfValidators = this.DisplayLayout.Grid.Page.Validators.Count;

			#region Register Script Blocks w/ the Page
            if (this.Page == null)
                return;
            this.Page.RegisterRequiresRaiseEvent(this);
			
        
			this.Page.RegisterRequiresPostBack(this);

            // The returned reference is not used; the call is made so the page emits its postback
            // script.
            this.Page.ClientScript.GetPostBackEventReference(this, null);

			// Register the common javascript block.  
			
			renderer.RenderGeneralJavaScript(this.Page);
            
			
			lo.Name = this.GetGridName();

			#endregion //Register Script Blocks w/ the Page
            
            this.WebAgent.InitializeStyles();
            this.WebAgent.HandleAppStylingPreRender();
            
			// The render-time flag is set last, after all pre-render work.
			this.isRendertime = true;
		}
		
        // this method is called from all over the place instead of
        // relying on the reference count for the total number of pages.
        internal int CalculatePageCount()
        {
            UltraGridLayout lo = this.DisplayLayout;

            Pager pager = lo.Pager;
            
			// With custom paging the caller owns PageCount, so it is returned unchanged and never
			// recalculated.
			if ( pager.AllowCustomPaging )
				return pager.PageCount;

			int pageCount = 1;

			if (pager.AllowPaging)
			{

				// Calculate default page count
				int rowCount = this.AutoRowCount;

				// A non-zero AutoRowCount takes precedence. Otherwise the server row total is used
				// for Xml load-on-demand (when it is not negative) or for custom binding, and the
				// count of loaded rows is used in all other cases.
				if (rowCount == 0)
				{
					rowCount = (pager.AllowPaging && 
						((lo.LoadOnDemand == LoadOnDemand.Xml && this.serverRowsLength >= 0) || this.CustomBind)) ? 
						this.serverRowsLength  : lo.Rows.Count;
				}

				int pageSize = pager.PageSize;

				// A page size of 0 means one page holds every row. The derived size is written
				// back to the pager, so later calls see it as an explicit value. If rowCount is
				// also 0 the size stays 0 and pageCount stays 1.
				if ( pageSize == 0 )
				{
					pageSize = rowCount;
					pager.PageSize = pageSize;
				}
	
				if ( pageSize != 0 )
				{
					// Integer division, plus one for a partial page or for no rows at all. For
					// example, 25 rows with a page size of 10 gives 2 + 1 = 3 pages, and 0 rows
					// gives 0 + 1 = 1, so PageCount is never 0 here.
					pageCount = rowCount / pageSize;                    
					if (rowCount % pageSize > 0 || rowCount == 0)
						pageCount += 1;
				}

				pager.PageCount = pageCount;
			}

			return pageCount;
		}

		public void PerformGroupRows()
		{
			this.EnsureChildControls();
            // The active cell and row are captured before the rows collection is replaced and are
            // reassigned afterwards. An active group row is dropped, because all group rows are
            // rebuilt.
            UltraGridCell ac = this.DisplayLayout.ActiveCell;
            UltraGridRow ar = this.DisplayLayout.ActiveRow as GroupByRow != null ? null : this.DisplayLayout.ActiveRow;

            // Calc notifications stay suspended while rows are swapped. Group-level footer
            // formulas are verified only after resuming, once the new group rows exist.
            if ( DisplayLayout.HasCalcReference )
                DisplayLayout.SuspendCalcManagerNotifications();

			DisplayLayout.Rows = SortGroupRows(DisplayLayout.Rows);

            DisplayLayout.ActiveRow = ar;
            DisplayLayout.ActiveCell = ac;

            // Grouping changes the number of top-level rows, so the page count is recalculated.
            this.CalculatePageCount();
			
			this.NeedPerformGroupRows = false;

            if ( DisplayLayout.HasCalcReference )
            {
                DisplayLayout.ResumeCalcManagerNotifications();

                foreach ( UltraGridBand band in DisplayLayout.Bands )
                    band.CalcReference.VerifyGroupLevelFooterFormulas();
            }
		}

        
        protected RowsCollection SortGroupRows(RowsCollection rows)
        {
            
            // revert the existing group bys back to the original
            // data rows i.e. unwrap all group by rows 
            rows = UnGroupRows(rows);
            
            UltraGridBand band = rows.Band;

            // With OutlookGroupBy view, we need to maintain datasource index so that 
            // save/restore changes work (i.e. Datasource wrappers work) correctly.
            // It's OK to do this here because if we are in OutlookGroupBy view then
            // there are no group by rows. We want to do this before the sorting because
            // we want to maintain the original order that defines the values of 
            // data source indexes.
            // 
            bool maintainDataSourceIndices = false;
            // Data source indices are rewritten only in OutlookGroupBy view and only when the
            // first sorted column is a group-by column. That is also the only case in which group
            // rows are built below.
            if ( ViewType.OutlookGroupBy == this.DisplayLayout.ViewType && band.SortedColumns.Count > 0 && band.SortedColumns[ 0 ].IsGroupByColumn )
                maintainDataSourceIndices = true;

            rows.Sort();
            
            int i, size = rows.Count;
            
            for (i = 0; i < size; i++)
            {
                UltraGridRow row = rows[i];

                if ( maintainDataSourceIndices )
                    row.DataSourceIndex = i;

                // if it has child rows let's sort those rows as well
                if (row.HasChildRows)
                {
                    row.setRows(this.SortGroupRows(row.Rows));
                } 
            }
                                
            // create the wrapper rows for the group by rows if
            // needed. Note that only 1 group by row can be applied
            // per band
            if ( maintainDataSourceIndices )
                rows = GroupRows(rows, band.SortedColumns[ 0 ]);
            else
                OnInitializeFooter(rows);

            return rows;
        }

        protected RowsCollection GroupRows(RowsCollection rows, UltraGridColumn column )

        {
            // Only do this if the given column is a valid group by column
            if ( !column.IsGroupByColumn )
                return rows;
            
            // The new collection follows the layout's view-state tracking, and it carries over the
            // changes already recorded on the flat collection so they survive the swap.
            RowsCollection newRows = new RowsCollection(this.DisplayLayout.IsTrackingViewState);
            
            if (rows.IsTrackingViewState)
                newRows.CopyChanges(rows.changes);
            
            UltraGridBand band = rows.Band;

            newRows.Band = band;
            
            // We can share the same rows collection
            newRows.SetOwner( rows.Owner );
                        
            // Tell the layout to register this group by column

            // The return value of this call is a boolean indicating
            // whether or not this was the initial registration.
            // Right now we are opting to ignore this and come up with
            // a way to use it later. One approach would be to set a dirty
            // bit on the layout so grouping would occur again and the column indexes
            // would be correct.
            //
            this.DisplayLayout.RegisterGroupByColumn ( column );

            column.BumpGroupByHierarchyVersion();

            for (int i = 0; i < rows.Count; i++)
            {
                GroupByRow newRow	= new GroupByRow(this.DisplayLayout.IsTrackingViewState);

                newRow.Rows.Band	= rows.Band;
                newRow.Column		= column;
                newRow.Value		= rows[i].GetCellValue(column);
                
                // Set the rows collection owner to the parent rows collection
                // so that the otherr collection doesn't disover the
                // collection of child rows it is a part of.
                //
                newRow.setParentCollection(newRows);

                int stopIndex		= i;
                
                if ( rows.IsTrackingViewState && i < rows.Count )
					newRows.RecordChange(CreateCollectionChangeTriplet(3, 0, 0) );               
				
				// Rows must already be sorted by this column, because only adjacent rows with
				// equal values join the same group; equal values that are not adjacent would
				// produce separate group rows. The scan starts at stopIndex == i and compares row
				// i with itself, so every group row gets at least one child and the outer loop
				// always advances.
				while (stopIndex < rows.Count)
				{
					object valueOne = rows[stopIndex].GetCellValue(column);
					object valueTwo = rows[i].GetCellValue(column);

					// Use the same logic as sorting for cell strings and display text
					bool bEquals = false;

					// Text columns group on case-insensitive display text in the current culture,
					// so "abc" and "ABC" share one group row. Other columns group on Equals of the
					// raw values, and two null values count as equal.
					if ( RowsCollection.ComparesText( column ) )
					{
						string stringOne = rows[stopIndex].GetCellText(column);
						string stringTwo = rows[i].GetCellText(column);
						bEquals = string.Compare(stringOne, stringTwo, true, System.Globalization.CultureInfo.CurrentCulture) == 0;
					}
					else if ( (valueOne == null && valueTwo == null) || (valueOne != null && valueTwo != null && valueOne.Equals(valueTwo)) )
					{
						bEquals = true;
					}

					if ( bEquals )
					{
						if ( rows.IsTrackingViewState )
							newRows.RecordChange( CreateCollectionChangeTriplet(1, 0, 0) );
						
						// Each data row is moved under its group row and its parent collection is
						// repointed, so it belongs to newRow.Rows and no longer to the flat
						// collection.
						newRow.Rows.InternalAdd(rows[stopIndex]);
						rows[stopIndex++].setParentCollection( newRow.Rows );
					}
					else
						break;
				}

				// We minus 1 because the outer for loop is going to
				// increment the index variable.
				//
				
				
				i = stopIndex - 1;
				
				newRows.Add(newRow, false, false);

				int nColumnIndex = rows.Band.SortedColumns.IndexOf(column);

				// The initialize events for a group row are raised here only when this column is
				// the last sorted column or the next sorted column is not a group-by column.
				// Otherwise they wait until the loop below has grouped that row's children.
				if ( nColumnIndex >= rows.Band.SortedColumns.Count - 1 || !rows.Band.SortedColumns[nColumnIndex+1].IsGroupByColumn  )
				{
					OnInitializeGroupByRow(newRow);
					OnInitializeFooter(newRow.Rows);
				}
			}
            
			//Recursively Call GroupRows, if we had multiple columns to group by
			if ( rows.Band.SortedColumns.IndexOf(column) < rows.Band.SortedColumns.Count - 1)
			{
				foreach (GroupByRow row in newRows)
				{
					// Each group row's children are regrouped by the next sorted column, so three
					// group-by columns produce three nested levels of GroupByRow.
					row.setRows(GroupRows(row.Rows, rows.Band.SortedColumns[rows.Band.SortedColumns.IndexOf(column) + 1]));
					OnInitializeGroupByRow(row);
				}
			}
			
            return newRows;
        }

        protected RowsCollection UnGroupRows(RowsCollection rows)
        {
            // The collection is treated as ungrouped when it is empty or its first row is not a
            // group row. Otherwise every row is cast to GroupByRow below, so grouped and plain
            // rows must never be mixed at one level.
            if (rows.Count == 0 || !(rows[0] is GroupByRow))
                return rows;

            RowsCollection newRows = new RowsCollection(this.DisplayLayout.IsTrackingViewState);
            
            // Preserve the changes that may have accumulated in the other collection
            newRows.CopyChanges(rows.changes);
            
            UltraGridBand band = rows.Band;

            newRows.Band = band;
            
            // We can share the same rows collection
            newRows.SetOwner( rows.Owner );
            
            GroupByRow grpByRow;
            
            UltraGridColumn column  = ((GroupByRow)rows[0]).Column;
            
            // Tell the layout to Unregister this group by column
            this.DisplayLayout.UnRegisterGroupByColumn ( column );

			// The version is bumped both when a column's grouping is built and when it is torn
			// down.
			column.BumpGroupByHierarchyVersion();

            if ( rows.IsTrackingViewState )
                newRows.RecordChange(CreateCollectionChangeTriplet(4, 0, 0) );

            foreach ( IKeyedObject item in rows )
            {
                grpByRow = (GroupByRow)item;

                foreach (UltraGridRow r in grpByRow.Rows)
                {
                    newRows.InternalAdd(r);

					// We need to reset datasourceindex of the unwrapped rows to 
					// initial value.
					r.DataSourceIndex = -1;
                    
                    // Set the rows collection owner to the parent rows collection
                    // so that the otherr collection doesn't disover the
                    // collection of child rows it is a part of.
                    //
                    r.setParentCollection(newRows);
                }
            }

            // Each call removes one level of grouping. The recursion ends once the first row is a
            // data row, so nested groups flatten completely.
            return UnGroupRows(newRows);
        }

        #endregion //Public  Methods

        internal bool RenderStarted
        {
            get { return this.renderStarted; }
            set { this.renderStarted = value; }
        }

        #region Overridden Properties/Methods

        protected override void Render(HtmlTextWriter output)
        {
            string gridName = this.GetGridName();
            // The name is refreshed on the first request, and on a postback whose name has
            // changed, unless the request is an XmlHttpRequest.
            if ((this.Page != null && !this.Page.IsPostBack) || (gridName != this.DisplayLayout.Name && !this.IsXmlHttpRequest))
            {
                // As the grid may have been databound in the Page_Load, without a PreRender, 
                // we need to make sure the name of the grid is correct here, as the HTML may
                // be rerendered later, if it's the first Postback
                this.DisplayLayout.Name = gridName;
            }
            if (this.IsDesign)
            {
                // Don't call EnsureChildControls, it calls RecreateChildControls even if we already created the 
                // child controls, which can lead to a potential infinite loop.... wierd, but true. Instead, call CreateChildControls, it 
                // will check the flag.
                this.CreateChildControls();
            }
            else
                base.EnsureChildControls();

            // Atlas doesn't remove the position style on the control for DOM compliant browsers
            // so the attributes at Style.UpdateDesigner are never applied. They only get applied after a postback at the rendertime
            // and they get recreated into the DisplayLayout.Left etc so they get them from there.
            // The proper workaround is here- get the values from the custom attributes
            this.DisplayLayout.Left = this.Attributes.CssStyle["LEFT"];
            this.DisplayLayout.Top = this.Attributes.CssStyle["TOP"];
            this.DisplayLayout.Position = this.Attributes.CssStyle["POSITION"];
            
            // The flag is raised before rendering begins.
            this.RenderStarted = true;
            getRenderer(true).Render(output);
        }

        protected void RenderDesignTime(HtmlTextWriter output)
        {
            output.Write("<table>\r\n" +
                "<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr>" +
                "<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr>" +
                "<tr><td>Cell11</td><td>Cell11</td><td>Cell11</td></tr>" +
                "</table>");
        }

        private void DirtyGridDesigner()
        {
            gridDesigner.IsDirty = true;
        }

        // we have to explicitly make these public because 
        // they are being implemented from an interface
        /// <exclude />
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IPlugInConsumer.AddFactory(IPlugInFactory factoryImpl)
        {
            ((IPlugInConsumer)mRendererConsumer).AddFactory(factoryImpl);

            // The designer is marked dirty only when one exists; DirtyGridDesigner itself does not
            // check for null.
            if (gridDesigner != null)
            {
                DirtyGridDesigner();
            }
        }
        /// <exclude />
        [EditorBrowsable(EditorBrowsableState.Never)]
        void IPlugInConsumer.RemoveFactory(IPlugInFactory factoryImpl)
        {
            ((IPlugInConsumer)mRendererConsumer).RemoveFactory(factoryImpl);
        }

        protected override void TrackViewState()
        {
            // Layout tracking starts together with the control's own tracking, so changes to both
            // are saved.
            base.TrackViewState();
            ((IStateManager)DisplayLayout).TrackViewState();
        }
        protected override Object SaveViewState()
        {
            object baseState = base.SaveViewState();
            // Save all of the child controls view state
            object childState = ((IStateManager)DisplayLayout).SaveViewState();
            // The pair is stored as [0] base state and [1] layout state, and LoadViewState relies
            // on that order. Null is returned only when both parts are null.
            if (baseState != null || childState != null)
            {
                object[] allStates = new object[2];
                allStates[0] = baseState;
                allStates[1] = childState;
                return allStates;
            }
            return null;
        }

        protected override void LoadViewState(Object savedState)
        {
            object baseState = null;
            object[] allStates = null;
            if (savedState != null)
            {
                allStates = (object[])savedState;
                // Any saved state that is not exactly a two-element array is rejected.
                if (allStates.Length != 2)
                {
                    throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
                }
                baseState = allStates[0];
            }
            base.LoadViewState(baseState);
            // Load all of the child controls view state
            if (allStates != null && allStates[1] != null)
            {
                ((IStateManager)lo).LoadViewState(allStates[1]);
            }

            // Used the saved view state to initialize the Layout object.

            this.DisplayLayout.Grid = this;
            // The restored layout objects get their back-references to the grid and layout
            // reattached. Missing selection collections are created so that later code can assume
            // they exist.
            this.DisplayLayout.Bands.Lo = this.DisplayLayout;

            if (this.DisplayLayout.HasAddNewBox)
                this.DisplayLayout.AddNewBox.lo = this.DisplayLayout;

            if (this.DisplayLayout.GroupByBox != null)
                this.DisplayLayout.GroupByBox.lo = this.DisplayLayout;

            if (this.DisplayLayout.Pager != null)
                this.DisplayLayout.Pager.Lo = this.DisplayLayout;

            if (this.DisplayLayout.selectedRows == null)
                this.DisplayLayout.selectedRows = new SelectedRowsCollection(this.DisplayLayout);
            else
                this.DisplayLayout.selectedRows.lo = this.DisplayLayout;

            if (this.DisplayLayout.selectedCells == null)
                this.DisplayLayout.selectedCells = new SelectedCellsCollection(this.DisplayLayout);
            else
                this.DisplayLayout.selectedCells.lo = this.DisplayLayout;

            if (this.DisplayLayout.selectedColumns == null)
                this.DisplayLayout.selectedColumns = new SelectedColsCollection(this.DisplayLayout);
            else
                this.DisplayLayout.selectedColumns.lo = this.DisplayLayout;

            // force all the row index, last band etch to be setup
            SetupRows (0, this.DisplayLayout.Rows, null);


            // set the lo property of all the bands &
            // set primary collection for all of the columns	
            for (int i = 0; i < this.DisplayLayout.Grid.Bands.Count; i++)
            {
                UltraGridBand band = this.DisplayLayout.Grid.Bands[i];

                band.setPrimaryCollection(this.DisplayLayout.Grid.Bands);
                band.Layout = this.lo;
                band.Columns.setBand(band);
                band.SortedColumns.setBand(band);

                for (int j = 0; j < band.Columns.Count; j++)
                {
                    UltraGridColumn column = band.Columns[j];
                    column.setPrimaryCollection(band.Columns);
                    if (column.HasValueList)
                    {
                        foreach (ValueListItem item in column.ValueList.ValueListItems)
                        {
                            item.PrimaryCollection = column.ValueList.ValueListItems;
                        }

                        column.ValueList.ValueListItems.ValueList = column.ValueList;
                    }
                }

                // Sorted columns are restored from strings only after the columns have their band
                // and primary collection set.
                band.SortedColumns.RestoreFromStrings();
            }

            // Selections and the active row and cell are restored only when rows exist.
            if (this.Rows.Count > 0)
            {
                this.DisplayLayout.SelectedRows.RestoreFromStrings();
                this.DisplayLayout.SelectedCells.RestoreFromStrings();
                this.DisplayLayout.SelectedColumns.RestoreFromStrings();

                this.DisplayLayout.RestoreActiveRow();
                this.DisplayLayout.RestoreActiveCell();
            }

            // Get it so this object created before we get into the rendering code
            // where we shouldn't modify layout properties
            //
            object x = this.DisplayLayout.GroupByColumnRegistry;

            // we need to ensure that this property gets set after the ds has been loaded
            // so we are sure to have the right datadsourceid only in the grid
            this.BoundDataSourceID = this.DataSourceID;
        }//end of LoadViewState

        #endregion // Overridden Properties/Methods
	}
}
