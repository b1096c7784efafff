/*
 * Defines the configurable settings of a grid layout object. Most simple settings are stored in
 * ViewState under their property name, and each getter returns a fixed default when that key is
 * absent. Sub-objects such as the add-new box, activation object, strings and row-expansion style
 * are created on first read; if the layout is already tracking view state, the new object starts
 * tracking too. Several setters keep related settings consistent. ReadOnly removes editing
 * features, LoadOnDemand and AllowColumnMovingDefault drop values the browser level or read-only
 * mode can't support, StationaryMargins forces a fixed table layout, and fixed headers force
 * separate borders. The merged and modified row-expansion styles are built once from the default
 * and merged header styles and then cached.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using System.Resources;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region UltraGridLayout
	public partial class UltraGridLayout: 
		IStateManager, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, IXPathDataNavigable, IXPathNavigable, IParticipateInAppStyling, IDisposable 
	{
		/// <summary>
		/// Plain accessor for the owning grid. Setters below that check the browser level consult
		/// it only when it is non-null, so while it is null those checks are skipped and the value
		/// is stored.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public UltraWebGrid Grid
		{
			get { return this.grid;	}
			set	{ this.grid = value; }
		}

        [DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ShowMarginInfo.No)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_ColFootersVisibleDefault")]
		public ShowMarginInfo ColFootersVisibleDefault
		{
			get
			{
				// A missing key means the value was never assigned, so the getter returns No, the
				// same value the DefaultValue attribute declares.
				object o = ViewState["ColFootersVisibleDefault"];
				if (o!= null)
					return (ShowMarginInfo)o;
				return ShowMarginInfo.No;
			}
			set { ViewState["ColFootersVisibleDefault"] = value; }
		}

        [DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ShowMarginInfo.Yes)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_ColHeadersVisibleDefault")]
		public ShowMarginInfo ColHeadersVisibleDefault
		{
			get
			{
				// Falls back to Yes when no value was stored, matching the DefaultValue attribute
				// so the designer does not persist the default.
				object o = ViewState["ColHeadersVisibleDefault"];
				if (o!= null)
					return (ShowMarginInfo)o;
				return ShowMarginInfo.Yes;
			}
			set { ViewState["ColHeadersVisibleDefault"] = value; }
		}

		/// <summary>
		/// Position, Left and Top are held in plain fields rather than ViewState, so they are not
		/// part of this object's tracked state.
		/// </summary>
		[Browsable(false)]
		internal string Position
		{
			get { return position;	}
			set	{ position = value; }
		}

		[Browsable(false)]
		internal string Left
		{
			get { return left;	}
			set	{ left = value; }
		}

		[Browsable(false)]
		internal string Top
		{
			get { return top;	}
			set	{ top = value; }
		}

        [LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_AddNewBox"), PersistenceMode(PersistenceMode.InnerProperty),DesignerSerializationVisibility(DesignerSerializationVisibility.Content),TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public AddNewBox AddNewBox
		{
			get
			{
				// Created on first read. Callers that only need to know whether one exists should
				// use HasAddNewBox, which does not create it.
				if(this.addNewBox == null) 
				{
					this.addNewBox = new AddNewBox();
					// If the layout is already tracking, a box created now must start tracking as
					// well, or changes made to it during this request would not be recorded in
					// view state.
					if (this.IsTrackingViewState)
					{
						((IStateManager)this.addNewBox).TrackViewState();
					}
					// Back-reference so the box can reach its layout.
					this.addNewBox.lo = this;
				} 
				return this.addNewBox;
			}
		}

		/// <summary>
		/// Replaces the box as given. Unlike the getter, it neither sets the back-reference nor
		/// starts view-state tracking.
		/// </summary>
		internal void setAddNewBox( AddNewBox anb )
		{
			addNewBox = anb;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAddNewBox
		{
			// Tests the field directly so the check does not trigger the lazy creation in
			// AddNewBox.
			get { return (this.addNewBox != null);	}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAddNewRow
		{
			get { return (this.addNewRow != null);	}
		}

        [TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_ActivationObject"), PersistenceMode(PersistenceMode.InnerProperty),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public ActivationObject ActivationObject
		{
			get
			{
				if(this.activationObject == null) 
				{
					// The layout link is set before tracking starts, and setActivationObject
					// repeats that link for objects supplied from outside.
					this.activationObject = new ActivationObject();
					this.activationObject.setLayout (this);
					if (this.IsTrackingViewState)
					{
						((IStateManager)this.activationObject).TrackViewState();
					}
				} 
				return this.activationObject;
			}
		}

		internal void setActivationObject( ActivationObject ao )
		{
			activationObject = ao;
			activationObject.setLayout (this);
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasActivationObject
		{
			get { return (this.activationObject != null);	}
		}


		[LocalizedCategory("LC_Styles"),LocalizedDescription("LD_UltraGridLayout_P_RowExpAreaStyleDefault"), Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]

		[DefaultValue(null)]
		public GridItemStyle RowExpAreaStyleDefault
		{
			get
			{
				// Created on first read with the layout's current tracking state and grid.
				// HasRowExpAreaStyleDefault can test for it without creating it.
				if(this.rowExpAreaStyleDefault == null) 
				{ 
					this.rowExpAreaStyleDefault = new GridItemStyle( IsTrackingViewState, grid );
				} 
				return this.rowExpAreaStyleDefault; 
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get
			{
				// Built once and cached. Later edits to the default or header styles do not reach
				// it until the setter is given null, which makes the next read rebuild it.
				if (this.rowExpAreaStyleMerged == null)
				{
					this.rowExpAreaStyleMerged = new GridItemStyle( this.grid );
					// Copies the default only if one exists, so building the merged style never
					// forces the default style into being.
					if (HasRowExpAreaStyleDefault)
						this.rowExpAreaStyleMerged.CopyFrom(this.RowExpAreaStyleDefault);
					// Only the attributes named in the list ("background;padding") are taken from
					// the merged header style.
					if (MergeStyles)
						this.rowExpAreaStyleMerged.MergeWith(HeaderStyleMerged, "background;padding");
					Unit w;
					// The left padding is widened by the header's left border so the expansion
					// area lines up with header content. A per-side border width is preferred, and
					// the overall BorderWidth is the fallback. For example, padding-left 3 and
					// header border-left 2 gives 5. With empty padding, it gives 2. The sum of the
					// two numeric values is truncated to an int and stored as a pixel unit.
					if (HeaderStyleMerged.HasBorderDetails && (!(w = HeaderStyleMerged.BorderDetails.WidthLeft).IsEmpty))
					{
						if (this.rowExpAreaStyleMerged.Padding.Left.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Left = HeaderStyleMerged.BorderDetails.WidthLeft;
						else
							this.rowExpAreaStyleMerged.Padding.Left = (int)(this.rowExpAreaStyleMerged.Padding.Left.Value + HeaderStyleMerged.BorderDetails.WidthLeft.Value);
					}
					else if (!(w = HeaderStyleMerged.BorderWidth).IsEmpty)
					{
						if (this.rowExpAreaStyleMerged.Padding.Left.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Left = HeaderStyleMerged.BorderWidth;
						else
							this.rowExpAreaStyleMerged.Padding.Left = (int)(this.rowExpAreaStyleMerged.Padding.Left.Value + HeaderStyleMerged.BorderWidth.Value);
					}
					// Same rule for the right side: the header's right border width, or else its
					// overall border width, is added to or becomes the right padding.
					if (HeaderStyleMerged.HasBorderDetails && (!(w = HeaderStyleMerged.BorderDetails.WidthRight).IsEmpty))
					{
						if (this.rowExpAreaStyleMerged.Padding.Right.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Right = HeaderStyleMerged.BorderDetails.WidthRight;
						else
							this.rowExpAreaStyleMerged.Padding.Right = (int)(this.rowExpAreaStyleMerged.Padding.Right.Value + HeaderStyleMerged.BorderDetails.WidthRight.Value);
					}
					else if (!(w = HeaderStyleMerged.BorderWidth).IsEmpty)
					{
						if (this.rowExpAreaStyleMerged.Padding.Right.IsEmpty)
							this.rowExpAreaStyleMerged.Padding.Right = HeaderStyleMerged.BorderWidth;
						else
							this.rowExpAreaStyleMerged.Padding.Right = (int)(this.rowExpAreaStyleMerged.Padding.Right.Value + HeaderStyleMerged.BorderWidth.Value);
					}
					// hide the row expansion indicator area in Firefox when indentation is zero
					if (Grid.Client.IsFirefox && IndentationDefault == 0)						
						this.rowExpAreaStyleMerged.CustomRules = "display:none;";
				}
				return this.rowExpAreaStyleMerged;
			}
			set
			{
				// Assigning null clears the cache. A non-null style is attached to this layout's
				// grid.
				this.rowExpAreaStyleMerged = value;
				if (value != null)
					value.Grid = this.Grid;
			}
		}

		internal GridItemStyle RowExpAreaStyleModified
		{
			get
			{
				// A cached copy of the merged style with borders and all padding zeroed, content
				// centred, and width equal to the indentation in pixels. For example, an
				// IndentationDefault of 20 gives a width of 20px.
				if (rowExpAreaStyleModified == null)
				{
					rowExpAreaStyleModified = new GridItemStyle();
					rowExpAreaStyleModified.CopyFrom(RowExpAreaStyleMerged);
					rowExpAreaStyleModified.BorderWidth = Unit.Pixel(0);
					rowExpAreaStyleModified.HorizontalAlign = HorizontalAlign.Center;
					rowExpAreaStyleModified.VerticalAlign = VerticalAlign.Middle;
					rowExpAreaStyleModified.Padding.Left = Unit.Pixel(0);
					rowExpAreaStyleModified.Padding.Top = Unit.Pixel(0);
					rowExpAreaStyleModified.Padding.Right = Unit.Pixel(0);
					rowExpAreaStyleModified.Padding.Bottom = Unit.Pixel(0);
					rowExpAreaStyleModified.Width = Unit.Pixel(IndentationDefault);
                    // Assigning CustomRules replaces any value the copy from the merged style
                    // brought with it.
                    rowExpAreaStyleModified.CustomRules = "height:auto;";
				}
				return rowExpAreaStyleModified;
			}
		}

		internal bool HasRowExpAreaStyleModified
		{
			// Checks the cache without building it.
			get { return rowExpAreaStyleModified != null; }
		}

		internal GridItemStyle StopperStyle
		{
			get
			{
				// A fixed neutral style: zero borders, padding and margins, a transparent
				// background with no image, full width, top-left alignment. It is built once and
				// takes nothing from user styles or layout settings.
				if (stopperStyle == null)
				{
					stopperStyle = new GridItemStyle();
					stopperStyle.BorderWidth = Unit.Pixel(0);
					stopperStyle.BackColor = System.Drawing.Color.Transparent;
					stopperStyle.Padding.Left = Unit.Pixel(0);
					stopperStyle.Padding.Top = Unit.Pixel(0);
					stopperStyle.Padding.Right = Unit.Pixel(0);
					stopperStyle.Padding.Bottom = Unit.Pixel(0);
					stopperStyle.Margin.Left = Unit.Pixel(0);
					stopperStyle.Margin.Top = Unit.Pixel(0);
					stopperStyle.Margin.Right = Unit.Pixel(0);
					stopperStyle.Margin.Bottom = Unit.Pixel(0);
					stopperStyle.HorizontalAlign = HorizontalAlign.Left;
					stopperStyle.Width = Unit.Percentage(100);
					stopperStyle.BackgroundImage = "none";
					stopperStyle.VerticalAlign = VerticalAlign.Top;
                    stopperStyle.CustomRules = "height:auto;";
				}
				return stopperStyle;
			}
		}

		// When true automatically create grid columns
        // based on the datasource contents.
        [LocalizedCategory("LC_Data"),LocalizedDescription("LD_UltraGridLayout_P_AutoGenerateColumns")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		public bool AutoGenerateColumns
		{
			get
			{
				object o = ViewState["AutoGenerateColumns"];
				// True when never assigned, so columns are generated unless explicitly turned off.
				return (o == null ? true : (bool)o);				
			}
			set	{ ViewState["AutoGenerateColumns"] = value; }            
		}

		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.LoadOnDemand.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_LoadOnDemand")]
		public LoadOnDemand LoadOnDemand
		{
			get
			{
				object o = ViewState["LoadOnDemand"];
				//If ViewState["LoadOnDemand"] is not set then return LoadOnDemand.NotSet
				return (o == null ? LoadOnDemand.NotSet : (LoadOnDemand)o);				
			}
			set	
			{
				// The setter silently ignores the assignment in four cases: a document export is
				// in progress, the grid is a web crawler, ReadOnly is set and the value is
				// anything but NotSet, or Xml is requested while the grid's browser level is not
				// Xml. Assigning NotSet passes the ReadOnly check, which the ReadOnly setter
				// relies on to clear this property.
				if (IsDocumentExporting)
					return;
				if (Grid != null)
					if (Grid.IsWebCrawler() )
						return;
				if (this.ReadOnly != ReadOnly.NotSet && value != LoadOnDemand.NotSet)
					return;
				if (value == LoadOnDemand.Xml && Grid != null && Grid.Browser != BrowserLevel.Xml)
					return;
				ViewState["LoadOnDemand"] = value;		
			}            
		}

		/// <summary>
		/// Static, so the flag is shared by every layout instance rather than held per grid. While
		/// it is true, LoadOnDemand assignments are dropped.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public static bool IsDocumentExporting
		{
			get 
			{
				return _isDocumentExporting;
			}
			set 
			{
				_isDocumentExporting = value;
			}
		}

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedRowsCollection SelectedRows {
			// The selection collections are returned as held, with no lazy creation here.
			get { return selectedRows; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedCellsCollection SelectedCells {
			get { return selectedCells; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SelectedColsCollection SelectedColumns {
			get { return selectedColumns; }
		}

		/// <summary>
		/// Returns the GroupByBox for this layout.
		/// </summary>
        [TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_GroupByBox"), PersistenceMode(PersistenceMode.InnerProperty), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public GroupByBox GroupByBox
		{
			// Returned as held. setGroupByBox assigns the field without linking it back to the
			// layout.
			get { return groupByBox; }
		}

		internal void setGroupByBox( GroupByBox gbb )
		{
			groupByBox = gbb;
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Data"),LocalizedDescription("LD_UltraGridLayout_P_EnableInternalRowsManagement")]
		public bool EnableInternalRowsManagement
		{
			get
			{
				object o = ViewState["EnableInternalRowsManagement"];
				// False unless explicitly set.
				return (o==null)?false:(bool)o;
			}
			set	{ ViewState["EnableInternalRowsManagement"] = value; 
				
			}
		}

		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.AllowColumnMoving.None)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_AllowColumnMoveDefault1")]
		public AllowColumnMoving AllowColumnMovingDefault
		{
			get
			{
				object o = ViewState["AllowColumnMovingDefault"];
				
				if ( o!= null )
					return (AllowColumnMoving)o;

				return AllowColumnMoving.None;
			}			
			set	
			{
				// OnClient is ignored when a grid is attached and its browser level is not Xml.
				// Other values, or any value while Grid is null, are stored.
				if (value == AllowColumnMoving.OnClient && Grid != null && Grid.Browser != BrowserLevel.Xml)
					return;
                ViewState["AllowColumnMovingDefault"] = value; 
			}
		}

		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.HeaderClickAction.Select)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_HeaderClickActionDefault")]
		public HeaderClickAction HeaderClickActionDefault
		{
			get
			{
				object o = ViewState["HeaderClickActionDefault"];
				if ( o!= null )
					return (HeaderClickAction)o;
				// Select is the default click action when nothing was stored.
				return HeaderClickAction.Select;
			}
			set	{ ViewState["HeaderClickActionDefault"] = value; }
		}

		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.RowSelectors.Yes)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_RowSelectorsDefault")]
		public RowSelectors RowSelectorsDefault
		{
			get
			{
				object o = ViewState["RowSelectorsDefault"];
				if ( o!= null )
					return (RowSelectors)o;
				// Row selectors are shown by default.
				return RowSelectors.Yes;
			}
			set	{ ViewState["RowSelectorsDefault"] = value; }
		}
		
		
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.CellClickAction.CellSelect)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_CellClickActionDefault")]
		public CellClickAction CellClickActionDefault
		{
			get
			{
				object o = ViewState["CellClickActionDefault"];
				if ( o!= null )
					return (CellClickAction)o;
				// CellSelect is returned when no value was stored.
				return CellClickAction.CellSelect;
			}
			set	{ ViewState["CellClickActionDefault"] = value; }
		}
		
		
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.StationaryMargins.No)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_StationaryView")]
		public StationaryMargins StationaryMargins
		{
			get
			{
				object o = ViewState["StationaryMargins"];
				if ( o!= null )
					return (StationaryMargins)o;
				return StationaryMargins.No;
			}
			// Any value other than No also switches TableLayout to Fixed. Setting No later does
			// not restore the earlier table layout.
			set	{ ViewState["StationaryMargins"] = value; 
				if ( value != StationaryMargins.No )
					TableLayout = TableLayout.Fixed;
			}
		}
		
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Data"),LocalizedDescription("LD_UltraGridLayout_P_ReadOnly")]
		public ReadOnly ReadOnly
		{
			get
			{
				object o = ViewState["ReadOnly"];
				if ( o!= null )
					return (ReadOnly)o;
				return ReadOnly.NotSet;
			}
			set	
			{ 
				// The value is stored first. This lets the LoadOnDemand reset below pass that
				// setter's read-only check, since NotSet is always let through.
				ViewState["ReadOnly"] = value; 
				// A non-NotSet value removes editing features: an Xml browser level becomes Auto,
				// load-on-demand is cleared, OutlookGroupBy view becomes Hierarchical, updating is
				// turned off, the add-new box is hidden and the add-new row is not shown. Reading
				// AddNewBox here creates it if needed. Setting NotSet changes nothing else and
				// does not undo an earlier reset.
				if ( value != ReadOnly.NotSet )
				{
					if( Grid != null && Grid.Browser == BrowserLevel.Xml )
						Grid.Browser = BrowserLevel.Auto;
					if(LoadOnDemand != LoadOnDemand.NotSet )	
						LoadOnDemand = LoadOnDemand.NotSet;
					if(ViewType == ViewType.OutlookGroupBy  )	
						ViewType = ViewType.Hierarchical;			
					if( AllowUpdateDefault == AllowUpdate.Yes || AllowUpdateDefault == AllowUpdate.RowTemplateOnly )
						AllowUpdateDefault = AllowUpdate.No;
					if( !AddNewBox.Hidden )
						AddNewBox.Hidden = true;
					if( AddNewRowDefault.Visible == AddNewRowVisible.Yes )
						AddNewRowDefault.Visible = AddNewRowVisible.No;
					// Band and column settings that allow updating, and band add-new rows set to
					// Yes, are reset to NotSet, while the layout-wide default has just been set to
					// No.
					for ( int i = 0; i < Bands.Count; i++ )
					{
						if( Bands[i].AllowUpdate == AllowUpdate.Yes || Bands[i].AllowUpdate == AllowUpdate.RowTemplateOnly )
							Bands[i].AllowUpdate = AllowUpdate.NotSet;
						if( Bands[i].AddNewRow.Visible == AddNewRowVisible.Yes )
							Bands[i].AddNewRow.Visible = AddNewRowVisible.NotSet;
						for ( int j = 0; j < Bands[i].Columns.Count; j++ )
						{
							if( Bands[i].Columns[j].AllowUpdate == AllowUpdate.Yes || Bands[i].Columns[j].AllowUpdate == AllowUpdate.RowTemplateOnly )
								Bands[i].Columns[j].AllowUpdate = AllowUpdate.NotSet;
						}
					}
				}
			}
		}
		
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.BorderCollapse.Collapse)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_BorderCollapseDefault")]
		public BorderCollapse BorderCollapseDefault
		{
			get
			{
				object o = ViewState["BorderCollapseDefault"];
				if ( o!= null )
					return (BorderCollapse)o;
				return BorderCollapse.Collapse;
			}
			set	
			{ 
				// With fixed headers, every assignment stores Separate. For example, assigning
				// Collapse while UseFixedHeaders is true still stores Separate.
				if (UseFixedHeaders) 
				{
					ViewState["BorderCollapseDefault"] = BorderCollapse.Separate;
					return;
				}
				ViewState["BorderCollapseDefault"] = value;
			}
		}
		
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ScrollBar.Auto)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_ScrollBar")]
		public ScrollBar ScrollBar
		{
			get
			{
				object o = ViewState["ScrollBar"];
				//If ViewState["ScrollBar"] is not set then return ScrollBar.Auto
				return (o == null ? ScrollBar.Auto : (ScrollBar)o);				
			}
			set	{ ViewState["ScrollBar"] = value; }
		}
		
		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.ScrollBarView.Both)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_ScrollBarView")]
		public ScrollBarView ScrollBarView
		{
			get
			{
				object o = ViewState["ScrollBarView"];
				if ( o!= null )
					return (ScrollBarView)o;
				// Both scroll bars are the default view.
				return ScrollBarView.Both;
			}
			set	{ 
				ViewState["ScrollBarView"] = value; 
			}
		}

		[DefaultValue(global::Infragistics.WebUI.UltraWebGrid.XmlLoadOnDemandType.Synchronous)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_XmlLoadOnDemandType")]
		public XmlLoadOnDemandType XmlLoadOnDemandType
		{
			get
			{
				object o = ViewState["XmlLoadOnDemandType"];
				//If ViewState["XmlLoadOnDemandType"] is not set then return XmlLoadOnDemandType.Synchronous
				return (o == null ? XmlLoadOnDemandType.Synchronous : (XmlLoadOnDemandType)o);				
			}
			set	{ ViewState["XmlLoadOnDemandType"] = value; }            
		}

        [DefaultValue("No Data To Display")]
        [NotifyParentProperty(true)]
        [LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_NoDataMessage")]
		public string NoDataMessage
		{
			get
			{
				object o = ViewState["NoDataMessage"];
				//If ViewState["NoDataMessage"] is not set then return the default message
				return (o == null ? noDataMessage : (string)o);				
			}
			set	{ ViewState["NoDataMessage"] = value; }            
		}
        
        [DefaultValue(defaultCentury)]
        [NotifyParentProperty(true)]
        [Category("Behavior")]
        [LocalizedDescription("LD_UltraGridLayout_P_DefaultCentury")]
        public int DefaultCentury
        {
            get
            {
                object o = ViewState["DefaultCentury"];
                return (o == null ? defaultCentury : (int)o);
            }
            set
            {
                // Only non-negative whole multiples of 100 are stored, and other values are
                // ignored without error. Integer division makes the test exact: 1900/100*100 is
                // 1900, so it is kept; 1950/100*100 is 1900, which differs from 1950, so it is
                // dropped. Zero is accepted and -100 is rejected.
                if (value < 0 || value / 100 * 100 != value)
                    return;
                ViewState["DefaultCentury"] = value;
            }
        }

		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior"),LocalizedDescription("LD_UltraGridLayout_P_CompactRendering")]
		[Browsable(false),EditorBrowsable(EditorBrowsableState.Never)]
		public bool CompactRendering
		{
			get 
			{
				// An IE9 target always reports true regardless of what is stored. Otherwise an
				// unset value also means true, so it is false only when explicitly set to false.
				if( Browser == BrowserTarget.IE9 )
					return true;
				object v = ViewState["CompactRendering"];
				return v == null || (bool)v;
			}
			set	{ ViewState["CompactRendering"] = value; }
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_Section508Compliant")]
		public bool Section508Compliant
		{
			get 
			{
				object o = ViewState["Section508Compliant"];
				// Defaults to false when never assigned.
				return (o != null) ? (bool)o : false;
			}
			set 
			{ 
				ViewState["Section508Compliant"] = value; 
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStrings
		{
			// Tests the field without triggering the lazy creation in Strings.
			get { return (this.strings != null);	}
		}

		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance"),LocalizedDescription("LD_UltraGridLayout_P_Strings"), PersistenceMode(PersistenceMode.InnerProperty),DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Strings Strings
		{
			get
			{
				// Created on first read with a back-reference to this layout, and it starts
				// tracking if the layout already is. The setter assigns the given object as is,
				// with neither step.
				if (strings==null) 
				{
					strings = new Strings();
					strings.lo = this;
					if (this.IsTrackingViewState)
					{
						((IStateManager)strings).TrackViewState();
					}
				}
				return strings; 
			}
			set 
			{ 
				strings = value; 
			}
		}

		#endregion Properties
	}
	#endregion // UltraGridLayout
}
