/*
 * Holds the grid-wide layout settings of a web grid. Scalar defaults such as selection types,
 * sorting, expansion, indentation, padding, grid lines and script file names are kept in ViewState
 * under string keys, and a getter returns a hard-coded fallback when its key is absent. Default
 * styles are created on first read, with view-state tracking if the layout is already tracking.
 * They are also preregistered with the app styling participant under a role and a priority
 * constant. Merged styles are built once from the default plus a parent merged style and then
 * cached. The constructor points the child collections, pager, group-by box and bands back at this
 * layout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Resources;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.Text;
using System.Web;
using System.Web.Configuration;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	// CLASS: UltraGridLayout

	/// <summary>
	/// Represents the specification for the display style of an UltraWebGrid.
	/// </summary> 
	public partial class UltraGridLayout : System.Web.UI.IStateManager, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization,
		IXPathDataNavigable, System.Xml.XPath.IXPathNavigable, IParticipateInAppStyling, System.IDisposable
	{
        #region Layout" Stuff
		/// <summary>
		/// Prefixes for embedded script and stylesheet resource names, followed by the base script
		/// file name, its extension and the suffix fragments used with it.
		/// </summary>
		internal const string JS_Path = "Infragistics.WebUI.UltraWebGrid.js.";
		internal const string Xsl_Path = "Infragistics.WebUI.UltraWebGrid.xsl.";
		internal const string JS_FileNameDef = "ig_WebGrid";
		internal const string JS_extDef = ".js";
		internal const string JS_dl = "_dl";
		internal const string JS_dom = "_dom";
		internal const string JS_srt = "_srt";
		internal const string JS_nn = "_nn";
		internal const string JS_ie = "_ie";
		internal const string JS_an = "_an";
        internal const string JS_kb = "_kb";
        internal const string JS_ml = "_ml";
        internal const string JS_ie6 = "_ie6";
		internal const string JS_gb = "_gb";
		internal const string JS_ft = "_ft";
		internal const string JS_ro = "_ro";	//Row Template Mode
		internal const string JS_ro2 = "_ro2"; //RowTemplateV2 - Row Template mode 2 - dynamic rows template
		internal const string JS_xml = "_xml";
		internal const string JS_cb = "_cb";
		/// <summary>
		/// Priorities passed to PreRegisterStyle alongside a style role. Every Override constant is
		/// larger than its base, for example Item 100 and ItemOverride 125, or Header 200 and
		/// HeaderOverride 300. Several constants share a value: Label, ExpArea, GrpItem,
		/// HeaderOverride and FixedHeader are all 300, and DropDownOverride and DropDownSel are
		/// both 375.
		/// </summary>
		internal const int PRI_Control = 50;
		internal const int PRI_Item = 100;
		internal const int PRI_AltItem = 150;
		internal const int PRI_Header = 200;
		internal const int PRI_Footer = 250;
		internal const int PRI_DropDown = 350;
		internal const int PRI_DropDownOverride = 375;
		internal const int PRI_DropDownSel = 375;
		internal const int PRI_DropDownSelOverride = 400;
		internal const int PRI_Selection = 400;
		internal const int PRI_SelectionOverride = 425;
		internal const int PRI_ControlOverride = 75;
		internal const int PRI_ItemOverride = 125;
		internal const int PRI_AltItemOverride = 175;
		internal const int PRI_HeaderOverride = 300;
		internal const int PRI_FooterOverride = 325;
		internal const int PRI_Label = 300;
		internal const int PRI_ExpArea = 300;
		internal const int PRI_GrpItem = 300;
		internal const int PRI_FormulaError = 175;
		internal const int PRI_FixedCell = 175;
		internal const int PRI_FixedHeader = 300;
		internal const int PRI_FixedFooter = 325;
		internal const int PRI_FixedFooterOverride = 350;
		internal const int PRI_PagerArea = 75;
		internal const int PRI_Default = 900;
		internal const int PRI_Low = 0;
		internal const int PRI_High = 1000;

		internal bool trial = false;
		internal int scrollLeft = 0;
		internal int scrollTop = 0;
		internal int browserLevel;
		private Infragistics.WebUI.UltraWebGrid.BrowserTarget browser;
		internal bool bDesignTime = false;
		/// <summary>
		/// Style fields come in pairs. The Default field is what the page author sets and is
		/// created by its public getter. The Merged field caches a computed combination and stays
		/// null until its internal getter first builds it.
		/// </summary>
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle frameStyle;
		private Infragistics.WebUI.UltraWebGrid.ImageUrls imageUrls;
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle rowAlternateStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle rowAlternateStyleMerged;
		private Infragistics.WebUI.UltraWebGrid.ClientSideEvents clientSideEvents;
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle editCellStyleDefault;
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle footerStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle footerStyleMerged = null;
		
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle headerStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle headerStyleMerged;
		
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle rowSelectorStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle rowSelectorStyleMerged = null;
		
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle selectedHeaderStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle selectedHeaderStyleMerged = null;
		
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle rowStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle rowStyleMerged;
		
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle groupByRowStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle groupByRowStyleMerged = null;

		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle selectedGroupByRowStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle selectedGroupByRowStyleMerged = null;

		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle selectedRowStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle selectedRowStyleMerged = null;
		
		internal Infragistics.WebUI.UltraWebGrid.UltraGridRow activeRow;
		private Infragistics.WebUI.UltraWebGrid.UltraGridCell activeCell;
		private long currentRowNumber;

		internal ViewType viewType;
	
		private UltraWebGrid grid;
		private string position;
		private string left;
		private string top;
        internal const string groupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";
		/// <summary>
		/// Null defaults, also used as the DefaultValue attributes of the two script file name
		/// properties, so an unset name reads as null rather than an empty string.
		/// </summary>
		internal const string javaScriptFileNameDefault = null;
		internal const string javaScriptFileNameCommonDefault = null;
		internal const string nullTextDefault = "";
		private const int defaultCentury = 1900;
		/// <summary>
		/// Built-in text that the constructor compares against the localized resource of the same
		/// meaning.
		/// </summary>
		internal const string noDataMessage = "No Data To Display";
		private const int expectedViewStateLength = 28;

        private AddNewBox addNewBox = null;
        private ActivationObject activationObject;

		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle rowExpAreaStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle rowExpAreaStyleMerged;

		private Infragistics.WebUI.UltraWebGrid.GridItemStyle rowExpAreaStyleModified;

		/// <summary>
		/// Static, so this flag is shared by every layout instance in the application domain rather
		/// than held per grid.
		/// </summary>
		private static bool _isDocumentExporting;
		private GridItemStyle stopperStyle = null;
		private Strings strings;

		private StateChanges stateChanges;

		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle fixedCellStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle fixedCellStyleMerged = null;
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle fixedHeaderStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle fixedHeaderStyleMerged = null;
		internal Infragistics.WebUI.UltraWebGrid.GridItemStyle fixedFooterStyleDefault;
		private Infragistics.WebUI.UltraWebGrid.GridItemStyle fixedFooterStyleMerged = null;

		private AddNewRow addNewRow;
		private FilterOptions filterOptions;
		private bool isTrackingViewState;
		private StateBag _viewState;
		private Infragistics.WebUI.UltraWebGrid.UltraCalc.GridReference calcReference;
		private int calcManagerNotificationsSuspended_Counter;
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		internal bool allBandRefsInvalid;
		private GridItemStyle formulaErrorStyle;
		private SortedList groupByColumns;
		private Hashtable xpathAttributes;
		internal ArrayList preregStyles;
		internal ArrayList preregRowStyles;
		private Hashtable hashedRoles;
		private Hashtable hashedRolesLocal;
		private SortRowsCollection sortImplementation;

		/// <summary>
		/// These collections and the pager are created with the layout, so Bands, Pager and the
		/// selection collections are never null after construction unless replaced through
		/// setBands, setPager or setRows.
		/// </summary>
		internal BandsCollection bands = new BandsCollection();
		internal Pager pager = new Pager();
		internal bool allowStyleCreation = true;
		private String name = String.Empty;
		private bool optSelectRow = true;
		internal RowsCollection rows = new RowsCollection();
		internal int rowsRetrieved = -1;

		private String serActiveRowString = "";
		private String serActiveCellString = "";

		internal AllowDelete allowDeleteDefault = AllowDelete.No;

		internal SelectedRowsCollection selectedRows = new SelectedRowsCollection();
		internal SelectedCellsCollection selectedCells = new SelectedCellsCollection();
		internal SelectedColsCollection selectedColumns = new SelectedColsCollection();

        #region Constructor
        /// <summary>
        /// Initialized by its field initializer before the constructor body runs, which lets the
        /// constructor set its lo back-reference.
        /// </summary>
        private GroupByBox groupByBox = new GroupByBox();
		/// <summary>
		/// Wires each child object's layout back-reference to this instance. Objects replaced later
		/// through setBands or setPager keep whatever back-reference the caller gave them.
		/// </summary>
		public UltraGridLayout()
		{
			selectedCells.lo = this;
			selectedRows.lo = this;
			selectedColumns.lo = this;
			pager.Lo = this;
			groupByBox.lo = this;
			if (addNewBox != null)
			{
				addNewBox.lo = this;
			}
            // Assigns NoDataMessage only when the resource lookup yields a text different from the
            // built-in constant. When the two match, the property is left at its own default.
            if (SR.GetString("IV_UltraGridLayout_P_NoDataMessage") != noDataMessage)
            {
                this.NoDataMessage =  SR.GetString("IV_UltraGridLayout_P_NoDataMessage");
            }
			bands.Lo= this;
		}
        #endregion //Constructor
		/// <summary>
		/// Row selection optimization flag. It is cleared when a merged alternate row style carries
		/// a CSS class.
		/// </summary>
		internal bool OptSelectRow
		{
			get
			{
				// Reads Grid.Browser without a null check, so the getter needs the grid to be
				// attached. For the Xml browser level it reports false whatever value is stored.
				if (Grid.Browser == BrowserLevel.Xml)
				{
					return false;
				}
				return optSelectRow;
			}

			set
			{
				// Writes are dropped when there is no grid or while the grid is rendering. That
				// keeps the value fixed once output has started.
				if (Grid != null && !Grid.IsRendertime)
					optSelectRow = value;
			}
		}
		/// <summary>
		/// Plain field accessor for the browser target. It is separate from the Grid.Browser level
		/// consulted by OptSelectRow.
		/// </summary>
		internal BrowserTarget Browser
		{
			get
			{
				return browser;
			}

			set
			{
				browser = value;
			}
		}

		/// <summary>
		/// Gets the rows collection for the UltraWebGrid.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RowsCollection Rows
		{
			get
			{
				// Binds the rows collection to the first band on demand. With no bands yet, Band
				// stays null and the binding is retried on the next read.
				if (this.rows.Band == null && this.Bands.Count > 0)
				{
					this.rows.Band = this.Bands[0];
				}
				return rows;
			}

			set
			{
				// Replaces the collection without touching its Band. A null Band is filled in by
				// the getter on the next read.
				this.rows = value;
			}
		}
		internal void setRows(RowsCollection rows)
		{
			this.rows = rows;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public String Version
		{
			get
			{
				// Returns null when no version has been stored, since there is no fallback
				// constant.
				Object o = this.ViewState["Version"];
				if (o != null)
				{
					return (String)o;
				}
				return null;
			}
			set
			{
				this.ViewState["Version"] = value;
			}
		}

        /// <summary>
        /// Determines the select type for the cell by defining the ability for users to select cells. 
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeCellDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Infragistics.WebUI.UltraWebGrid.SelectType), "None")]
		public SelectType SelectTypeCellDefault
		{
			get
			{
				// A missing key means the value was never set, so None is returned. Setting None
				// explicitly still stores a key, which then travels in view state.
				Object o = this.ViewState["SelectTypeCellDefault"];
				if (o != null)
				{
					return (SelectType)o;
				}
				return Infragistics.WebUI.UltraWebGrid.SelectType.None;
			}

			set
			{
				this.ViewState["SelectTypeCellDefault"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating the select type for rows.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeRowDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Infragistics.WebUI.UltraWebGrid.SelectType), "None")]
		public SelectType SelectTypeRowDefault
		{
			get
			{
				Object o = this.ViewState["SelectTypeRowDefault"];
				if (o != null)
				{
					return (SelectType)o;
				}
				return Infragistics.WebUI.UltraWebGrid.SelectType.None;
			}

			set
			{
				this.ViewState["SelectTypeRowDefault"] = value;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridLayout_P_SelectTypeColDefault")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Infragistics.WebUI.UltraWebGrid.SelectType), "None")]
		public SelectType SelectTypeColDefault
		{
			get
			{
				Object o = this.ViewState["SelectTypeColDefault"];
				if (o != null)
				{
					return (SelectType)o;
				}
				return Infragistics.WebUI.UltraWebGrid.SelectType.None;
			}

			set
			{
				this.ViewState["SelectTypeColDefault"] = value;
			}
		}

        /// <summary>
        /// Determines the style for the grid's frame.
        /// </summary>
		[LocalizedCategory("LC_Styles")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_FrameStyle")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public GridItemStyle FrameStyle
		{
			get 
			{ 
				// Created with the layout's current tracking state, so changes made after creation
				// are recorded. It is preregistered as the Control role at PRI_Control, which is
				// 50.
				if (frameStyle == null)
				{
					frameStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
					AppStylingParticipant.PreRegisterStyle(frameStyle, null, GridStyleRole.Control, PRI_Control);
				}
				// Among the default style getters here, only this one re-attaches the grid on
				// every read. A style created or assigned before the layout had a grid picks it up
				// here.
				if (frameStyle.Grid == null)
				{
					frameStyle.Grid = Grid;
				}
				return frameStyle; 
			}
		}

        /// <summary>
        /// Resets the frame style to its default settings.
        /// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFrameStyle()
		{
			// An existing style is reset in place, so the same instance is kept. When none exists,
			// a fresh empty style is created directly instead of going through the getter.
			if (frameStyle != null)
			{
				frameStyle.Reset();
				return;
			}
            frameStyle = new GridItemStyle(this.IsTrackingViewState, Grid);
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeFrameStyle()
		{
			// Checks the field rather than the property so that asking whether to serialize never
			// creates the style. A missing or empty frame style is not written out.
			if (frameStyle == null || frameStyle.IsEmpty()  == true)
			{
				return false;
			}
			return true;
		}
        /// <summary>
        /// Gets or sets the number of pixels by which a row descendant from another row is indented.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(22)]
		[LocalizedDescription("LD_UltraGridLayout_P_IndentationDefault")]
		public int IndentationDefault
		{
			get
			{
				// Falls back to 22 pixels, matching the DefaultValue attribute.
				Object o = this.ViewState["IndentationDefault"];
				if (o != null)
				{
					return (int)o;
				}
				return 22;
			}

			set
			{
				this.ViewState["IndentationDefault"] = value;
			}
		}

        /// <summary>
        /// Gets or sets the default mask for the rows grouped by this object.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue("[caption] : [value] ([count])")]
		[LocalizedDescription("LD_UltraGridLayout_P_GroupByRowDescriptionMaskDefault")]
		public String GroupByRowDescriptionMaskDefault
		{
			get
			{
				// The ViewState key is GroupByRowDescriptionMask, without the Default suffix of
				// the property name. Saved state must use that key.
				Object o = this.ViewState["GroupByRowDescriptionMask"];
				if (o != null)
				{
					return (String)o;
				}
				return UltraGridLayout.groupByRowDescriptionMaskDefault;
			}

			set
			{
				this.ViewState["GroupByRowDescriptionMask"] = value;
			}
		}

		/// <summary>
		/// Determines whether the image URLs are defined.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasImageUrls
		{
			get
			{
				// Parsed as (imageUrls == null) == false, that is, true exactly when the backing
				// ImageUrls object exists, empty or not.
				return imageUrls == null == false;
			}
		}

		/// <summary>
		/// Represents the URLs, or locations, that define the style's image paths.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public ImageUrls ImageUrls
		{
			get
			{
				// Created on first read. TrackViewState is called when the layout is already
				// tracking, so later changes are recorded in the object's own state.
				if (imageUrls == null)
				{
					imageUrls = new ImageUrls();
					if (this.IsTrackingViewState)
					{
						((System.Web.UI.IStateManager)imageUrls).TrackViewState();
					}
					imageUrls.grid = grid;
				}
				// Covers an object created through the Images setter or assigned through this
				// setter before a grid was available.
				if (imageUrls.grid == null)
				{
					imageUrls.grid = this.grid;
				}
				return imageUrls;
			}
			set
			{
				// Stores the object as given. The grid is attached on the next read.
				imageUrls = value;
			}
		}

        /// <summary>
        /// Resets the image URLs to their default settings.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetImageUrls()
		{
			// Goes through the property, so resetting also creates the ImageUrls object when none
			// exists yet.
			this.ImageUrls.Reset();
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeImageUrls()
		{
			// True whenever the backing object exists, even if nothing in it was changed from
			// defaults.
			return (imageUrls == null == false);
		}

		/// <summary>
		/// Determines whether the images are defined.
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasImages
		{
			get
			{
				return imageUrls == null == false;
			}
		}

        /// <summary>
        /// Represents the locations of the different images used by the different elements of the grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedCategory("LC_Images")]
        [LocalizedDescription("LD_UltraGridLayout_P_ImageUrls")]
        [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public ImageUrlsEx Images
		{
			// Shares the same backing ImageUrls object as the ImageUrls property and exposes its
			// innerImpl.
			get
			{
				if (imageUrls == null)
				{
					imageUrls = new ImageUrls();
					if (this.IsTrackingViewState)
					{
						((System.Web.UI.IStateManager)imageUrls).TrackViewState();
					}
					imageUrls.grid = grid;
					// Moves a directory stored on the grid into the image settings and then clears
					// the grid's copy, so the transfer happens only once. For example, a grid
					// directory of images/ becomes ImageDirectory, and the next read finds the
					// grid's string empty and skips this branch.
					if (grid != null && grid.imageDirectory.Length > 0)
					{
						imageUrls.ImageDirectory = grid.imageDirectory;
						grid.imageDirectory = String.Empty;
					}
				}
				// The same one-time directory transfer runs when the object existed before the
				// grid was known.
				if (imageUrls.grid == null)
				{
					imageUrls.grid = this.grid;
					if (grid != null && grid.imageDirectory.Length > 0)
					{
						imageUrls.ImageDirectory = grid.imageDirectory;
						grid.imageDirectory = String.Empty;
					}
				}
				return imageUrls.innerImpl;
			}
			set
			{
				// Creates the backing object without view-state tracking and without a grid. The
				// getter attaches the grid later.
				if (imageUrls == null)
				{
					imageUrls = new ImageUrls();
					if (grid != null && grid.imageDirectory.Length > 0)
					{
						imageUrls.ImageDirectory = grid.imageDirectory;
						grid.imageDirectory = String.Empty;
					}
				}
				// Replaces only the inner settings object. The outer ImageUrls wrapper, and any
				// directory copied into it above, are kept.
				imageUrls.innerImpl = value;
			}
		}

		/// <summary>
		/// Resets the images' settings to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public void ResetImages()
		{
			// Resets the whole backing ImageUrls object, exactly as ResetImageUrls does.
			this.ImageUrls.Reset();
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeImages()
		{
			// Reading through the ImageUrls property creates the backing object if needed. After
			// this call, HasImages, HasImageUrls and ShouldSerializeImageUrls all report true.
			return this.ImageUrls.innerImpl.ShouldSerialize();
		}


        /// <summary>
        /// Gets or sets the name of the script file that defines the client-side functionality of the grid.
        /// </summary>
		[LocalizedCategory("LC_JavaScript")]
		[DefaultValue(javaScriptFileNameDefault)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileName")]
		public String JavaScriptFileName
		{
			get
			{
				// Null when unset, matching javaScriptFileNameDefault.
				Object o = this.ViewState["JavaScriptFileName"];
				if (o != null)
				{
					return (String)o;
				}
				return null;
			}

			set
			{
				this.ViewState["JavaScriptFileName"] = value;
			}
		}

        /// <summary>
        /// Gets or sets the name of the common script file used by the grid on the client.
        /// </summary>
		[LocalizedCategory("LC_JavaScript")]
		[DefaultValue(javaScriptFileNameCommonDefault)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_JavaScriptFileNameCommon")]
		public String JavaScriptFileNameCommon
		{
			get
			{
				Object o = this.ViewState["JavaScriptFileNameCommon"];
				if (o != null)
				{
					return (String)o;
				}
				return null;
			}

			set
			{
				this.ViewState["JavaScriptFileNameCommon"] = value;
			}
		}

        /// <summary>
        /// Gets or sets the default value that determines whether rows can be expanded.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Infragistics.WebUI.UltraWebGrid.Expandable), "Yes")]
		[LocalizedDescription("LD_UltraGridLayout_P_ExpandableDefault")]
		public Expandable ExpandableDefault
		{
			get
			{
				// Rows are expandable by default unless a value has been stored.
				Object o = this.ViewState["ExpandableDefault"];
				if (o != null)
				{
					return (Expandable)o;
				}
				return Infragistics.WebUI.UltraWebGrid.Expandable.Yes;
			}

			set
			{
				this.ViewState["ExpandableDefault"] = value;
			}
		}

        /// <summary>
        /// Determines whether the styles are merged with the styles they inherit from.
        /// </summary>
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[DefaultValue(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_MergeStyles")]
		public bool MergeStyles
		{
			get
			{
				// Consulted by the merged style getters only while they build their cached style.
				// Changing it afterwards has no effect on a merged style that is already cached.
				Object o = this.ViewState["MergeStyles"];
				if (o != null)
				{
					return (bool)o;
				}
				return true;
			}

			set
			{
				this.ViewState["MergeStyles"] = value;
			}
		}

        /// <summary>
        /// Gets or sets the name of the layout.
        /// </summary>
		[Browsable(false)]
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_UltraGridLayout_P_Name")]
		public String Name
		{
			// Held in a plain field rather than ViewState, so this property does not place the
			// name in the layout's view state.
			get
			{
				return name;
			}

			set
			{
				name = value;
			}
		}
        /// <summary>
        /// Specifies whether to sort data when a user clicks the header rows and whether to show sorting indicator icons by settings.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(typeof(Infragistics.WebUI.UltraWebGrid.AllowSorting), "No")]
		[LocalizedDescription("LD_UltraGridLayout_P_AllowSortingDefault")]
		public AllowSorting AllowSortingDefault
		{
			get
			{
				Object o = this.ViewState["AllowSortingDefault"];
				if (o != null)
				{
					return (AllowSorting)o;
				}
				return Infragistics.WebUI.UltraWebGrid.AllowSorting.No;
			}

			set
			{
				this.ViewState["AllowSortingDefault"] = value;
			}
		}

        /// <summary>
        /// Gets the default style of the alternate rows.
        /// </summary>
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_RowAlternateStyleDefault")]
		[DefaultValue(null)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof (System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Infragistics.WebUI.UltraWebGrid.GridItemStyle RowAlternateStyleDefault
		{
			get 
			{ 
				// Created with tracking if the layout is tracking, and preregistered as the Alt
				// role at PRI_AltItem, which is 150. Unlike FrameStyle, it does not re-attach the
				// grid on later reads.
				if (rowAlternateStyleDefault == null)
				{
					rowAlternateStyleDefault = new GridItemStyle(this.IsTrackingViewState, Grid);
					AppStylingParticipant.PreRegisterStyle(rowAlternateStyleDefault, null, GridStyleRole.Alt, PRI_AltItem);

				}
				return rowAlternateStyleDefault; 
			}
		}

        /// <summary>
        /// Gets or sets the merged style of the row alternate.
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal Infragistics.WebUI.UltraWebGrid.GridItemStyle RowAlternateStyleMerged
		{
			get 
			{ 
				// Built once. The alternate default is copied first, then the merged row style
				// fills in the rest when merging is on. The result stays cached until the setter
				// assigns null.
				if (rowAlternateStyleMerged == null)
				{
					rowAlternateStyleMerged = new GridItemStyle(Grid);
					if (HasRowAlternateStyleDefault)
					{
						rowAlternateStyleMerged.CopyFrom(RowAlternateStyleDefault);
					}
					if (MergeStyles)
					{
						rowAlternateStyleMerged.MergeWith(RowStyleMerged);
						// Height and width are merged through separate named calls, in addition to
						// the general merge above.
						rowAlternateStyleMerged.MergeWith(RowStyleMerged, "height");
						rowAlternateStyleMerged.MergeWith(RowStyleMerged, "width");
						// A CSS class on the merged alternate style turns the row selection
						// optimization off. The write is ignored if there is no grid or the grid
						// is rendering.
						if (rowAlternateStyleMerged.CssClass.Length > 0 )
							OptSelectRow = false;
					}
				}
				return rowAlternateStyleMerged; 
			}
			set 
			{
				// Assigning null clears the cache, so the next read rebuilds the style from the
				// current default and row styles.
				rowAlternateStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}

        /// <summary>
        /// Gets or sets the number of pixels between the border and the contents of the cell.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		[LocalizedDescription("LD_UltraGridLayout_P_CellPaddingDefault")]
		public int CellPaddingDefault
		{
			get
			{
				// Returns 0 when unset, which is also the DefaultValue.
				Object o = this.ViewState["CellPaddingDefault"];
				if (o != null)
				{
					return (int)o;
				}
				return 0;
			}

			set
			{
				this.ViewState["CellPaddingDefault"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the space between the cells.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		[LocalizedDescription("LD_UltraGridLayout_P_CellSpacingDefault")]
		public int CellSpacingDefault
		{
			get
			{
				Object o = this.ViewState["CellSpacingDefault"];
				if (o != null)
				{
					return (int)o;
				}
				return 0;
			}

			set
			{
				this.ViewState["CellSpacingDefault"] = value;
			}
		}

        /// <summary>
        /// Determines whether client-side events are defined.
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasClientSideEvents
		{
			get
			{
				// Checks the field so the question can be asked without creating the events
				// object.
				return this.clientSideEvents != null;
			}
		}

		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[LocalizedDescription("LD_UltraGridLayout_P_ClientSideEvents")]
		[Themeable(false)]
		[DefaultValue(null)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Infragistics.WebUI.UltraWebGrid.ClientSideEvents ClientSideEvents
		{
			get 
			{ 
				// Created on first read with tracking turned on if the layout is tracking, so
				// handler names set later are recorded.
				if (clientSideEvents == null)
				{
					clientSideEvents = new ClientSideEvents();
					if (this.IsTrackingViewState)
					{
						((System.Web.UI.IStateManager)clientSideEvents).TrackViewState();
					}
				}
				return clientSideEvents; 
			}
		}

		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BandsCollection Bands
		{
			get
			{
				return bands;
			}
		}
		/// <summary>
		/// Stores the collection as given, without setting its Lo back-reference.
		/// </summary>
		internal void setBands(BandsCollection passInBands)
		{
			bands = passInBands;
		}

        /// <summary>
        /// Gets the pager object.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridLayout_P_Pager")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Pager Pager
		{
			get
			{
				return this.pager;
			}
		}

		/// <summary>
		/// Public but hidden from the editor. It replaces the pager without setting its Lo
		/// back-reference, unlike the constructor.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void setPager(Pager passInPager)
		{
			pager = passInPager;
		}

		/// <summary>
		/// Gets the default style of the edit cell.
		/// </summary>
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_EditCellStyleDefault")]
		[DefaultValue(null)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle EditCellStyleDefault
		{
			get
			{
				// Instantiate style if not instantiated yet
				if ( this.editCellStyleDefault == null)
				{
					// The edit cell style is preregistered at PRI_Default, 900, rather than at a
					// dedicated edit priority.
					this.editCellStyleDefault = new GridItemStyle(this.IsTrackingViewState, Grid); 
					AppStylingParticipant.PreRegisterStyle(editCellStyleDefault, null, GridStyleRole.Edit, PRI_Default);

				}
				return this.editCellStyleDefault;
			}
		}

        /// <summary>
        /// Gets the default style of the footer.
        /// </summary>
		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		[LocalizedDescription("LD_UltraGridLayout_P_FooterStyleDefault")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle FooterStyleDefault
		{
			get
			{
				if (footerStyleDefault == null)
				{
					// Preregistered as the Footer role at PRI_Footer, which is 250.
					footerStyleDefault = new GridItemStyle(this.IsTrackingViewState, Grid);
					AppStylingParticipant.PreRegisterStyle(footerStyleDefault, null, GridStyleRole.Footer, PRI_Footer);
				}
				return footerStyleDefault;
			}
		}

        /// <summary>
        /// Gets the merged style of the footer.
        /// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal GridItemStyle FooterStyleMerged
		{
			get
			{
				// Built once from the footer default. Its parent is the merged header style, not a
				// row style, so a footer inherits any header setting it does not set itself. For
				// example, a header back color applies to the footer when the footer leaves back
				// color unset and MergeStyles is true.
				if (footerStyleMerged == null)
				{
					footerStyleMerged = new GridItemStyle(Grid);
					if (HasFooterStyleDefault)
					{
						footerStyleMerged.CopyFrom(FooterStyleDefault);
					}
					if (MergeStyles)
					{
						footerStyleMerged.MergeWith(HeaderStyleMerged);
					}
				}
				return footerStyleMerged;
			}
			set
			{
				// Assigning null clears the cache. A non-null style is given this layout's grid.
				footerStyleMerged = value;
				if (value != null) value.Grid = Grid;
			}
		}

		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_GridLinesDefault")]
		[DefaultValue(UltraGridLines.Both)]
		public UltraGridLines GridLinesDefault
		{
			get
			{
				// Grid lines default to Both when no value is stored.
				Object o = this.ViewState["GridLinesDefault"];
				if (o != null)
				{
					return (UltraGridLines)o;
				}
				return UltraGridLines.Both;
			}

			set
			{
				this.ViewState["GridLinesDefault"] = value;
			}
		}

		[LocalizedCategory("LC_Styles")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridLayout_P_HeaderStyleDefault")]
		[DefaultValue(null)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public Infragistics.WebUI.UltraWebGrid.GridItemStyle HeaderStyleDefault
		{
			get 
			{ 
				// Preregistered as the Header role at PRI_Header, which is 200. The merged footer
				// style draws on the header styles through HeaderStyleMerged.
				if (headerStyleDefault == null)
				{
					headerStyleDefault = new GridItemStyle(this.IsTrackingViewState, Grid);
					AppStylingParticipant.PreRegisterStyle(headerStyleDefault, null, GridStyleRole.Header, PRI_Header);
				}
				return headerStyleDefault; 
			}
		}
        #endregion //Layout Stuff
    }
}
