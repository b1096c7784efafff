using System;
using System.IO;
using System.Xml;
using System.Web;
using System.Web.UI;
using System.Xml.Xsl;
using System.Drawing;
using System.Data;
using System.Data.Common;
using System.Web.UI.Design;
using System.Xml.XPath;
using System.Collections;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;
using System.Text;

using Infragistics.WebUI.WebControls;
using Infragistics.WebUI.Util.Serialization;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// An object representing the grid's user interface
	/// </summary>
	[ LicenseProvider(typeof(Infragistics.WebUI.Shared.UltraLicenseProvider))]
	[Infragistics.WebUI.Shared.UltraLicense("UltraWebGrid")]
	[DefaultProperty("DisplayLayout")]
	[ValidationProperty("ValidationProperty")]
	[ DefaultEvent("InitializeLayout")]
	[ ToolboxData("<{0}:UltraWebGrid runat=server></{0}:UltraWebGrid>")]
	[Designer("Infragistics.WebUI.UltraWebGrid.Design.UltraGridDesigner,Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	[Infragistics.WebUI.Design.IntellisenseTargetNamespaceAttribute("http://schemas.example/ASPNET/WebControls/UltraWebGrid")]
	public partial class UltraWebGrid : BaseDataList, IPostBackDataHandler, IPostBackEventHandler,
		Infragistics.WebUI.Shared.IUltraLicensedComponent, INamingContainer,
		Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml,
		ICanEditNavBar, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization,
		Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, System.Web.UI.ICallbackEventHandler,
		IResolveStyles, Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution,
		IXPathDataNavigable, System.Xml.XPath.IXPathNavigable, Infragistics.WebUI.Shared.ISmartCallbackRender,
		Infragistics.WebUI.Shared.IProvideStyleSheet, Infragistics.WebUI.Shared.IProvideAppStyling,
		Infragistics.WebUI.Shared.IProvideDefaultStyles
	{

		#region Constants

		private const string defaultStyleSheetFileName = "ig_grid.css";
		private const string defaultStyleSheetFileNameOpt = "ig_grid_opt.css";
		private const string defaultComboStyleSheetFileName = "ig_combo.css";

		/// <summary>
		/// File name of the default preset.
		/// </summary>
		public const string defaultPreset = "InfragisticsDefault.xml";
		#endregion // Constants

		#region Variables

		private XmlDocument filterDoc = null;

		private ArrayList addedRowsLevels = new ArrayList();		// array of system indexes for all new rows at each level
        private ArrayList deletedRowsLevels = new ArrayList();		// array of system indexes for all deleted rows at each level

        private UltraGridLayout	lo;
		
		internal UltraGridLayout designLayout; // used during design mode to hold new layout

		internal RowsCollection tempRows = null;

		internal BandsCollection tempBands = null;

		internal bool bCreateChildrenAllowed = true;

		internal int expandingRow = -1;

		private string[] rowPath;

		internal bool enableClientSideSorting;

		internal bool addNewIncl;

		private int validatorNumber = -1;
		
		// Keeps track of validated, but invalid CellItems submitted with a post back.  These cells are maintained in the new bags
		// to allow the server to correct invalid post back data before re-rendering it.
		internal System.Collections.ArrayList invalidChangedCellPairs = new ArrayList();

		internal StringBuilder	cssClasses;

		private XmlHTTPResponse clientResponse = new XmlHTTPResponse();

		public System.Web.UI.Design.TemplatedControlDesigner gridDesigner;	// reference to grid's designer

		internal bool bInitialized = false;
		internal bool bLoadedPostData = false;
		internal bool isPostDataLoaded = false;
		private bool isDisposing = false;
		private bool needPerformGroupRows = false;


		private object tempValidationProperty = null;


		internal UltraGridCell lastSearchedCell = null;
		internal string lookingString = null;
		internal bool backwardSearch = false;
		internal bool findExact = false;

		
		private IComponent navBar = null;
		private StyleResolver resolver = null;

		// Renderer consumer instance to handle event subscribing and unsubscribing to/from the renderer
		// instance.
		//
		internal RendererConsumerBase mRendererConsumer = null;

		private bool dropDownCombo;
		private bool dropDownComboInitDS;

		internal string sqlWhere;
		internal string _sortOrder;
		internal int[] rowToExpand;
		internal int rowToStart;
		internal int indexToStart;
		internal bool selRowsChanged;
		internal bool selColsChanged;
		internal bool selCellsChanged;
		internal bool gridUpdated;
		internal SelectedRowsCollection oldSelRows;
		internal SelectedCellsCollection oldSelCells;
		internal SelectedColsCollection oldSelCols;
		private int _autoRowCount;
		private bool needDataBind;
		private bool isXmlHttpRequest;
		private bool renderStarted;
		private GridRendererBase renderer;
		private IDataSourceFieldSchema[] dataSourceSchema;
		private DataSourceSelectArguments dsArguments;
		private DBBinding dataBinding;
		private string[] _dataSourceViews;

		internal int serverRowsLength = -1;
		private int _ieVersion = -1;

		private FilterPopulatingEventHandler filterPopulatingHandler;
		internal ArrayList _filterValuesGatheredAtBind;
		internal UltraGridColumn _filterColumnForDataAck;
		internal ValueListItemsCollection _filterValueListGatheredAtBind;
		private FilterPopulatedEventHandler filterPopulatedHandler;
		private RowFilterApplyingEventHandler rowFilterApplyingHandler;
		private RowFilterAppliedEventHandler rowFilterAppliedHandler;
		private ActiveCellChangeEventHandler activeCellChangeHandler;
		private ActiveRowChangeEventHandler activeRowChangeHandler;
		private AddRowEventHandler addRowHandler;
		private AddRowBatchEventHandler addRowBatchHandler;
		private ClickCellButtonEventHandler clickCellButtonHandler;
		private ClickEventHandler clickHandler;
		private CollapseRowEventHandler collapseRowHandler;
		private ColumnMoveEventHandler columnMoveHandler;
		private ColumnSizeChangeEventHandler columnSizeChangeHandler;
		private ClickEventHandler dblClickHandler;
		private DeleteRowEventHandler deleteRowHandler;
		private DeleteRowBatchEventHandler deleteRowBatchHandler;
		private ExpandRowEventHandler expandRowHandler;
		private GroupColumnEventHandler groupColumnHandler;
		private InitializeBandEventHandler initializeBandHandler;
		private InitializeDataSourceEventHandler initializeDataSourceHandler;
		private XmlHTTPRequestEventHandler xmlHttpRequestHandler;
		private InitializeFooterEventHandler initializeFooterHandler;
		private InitializeLayoutEventHandler initializeLayoutHandler;
		private InitializeRowEventHandler initializeRowHandler;
		private InitializeGroupByRowEventHandler initializeGroupByRowHandler;
		private MoveRowEventHandler moveRowHandler;
		private PageIndexChangedEventHandler pageIndexChangedHandler;
		private RowSizeChangeEventHandler rowSizeChangeHandler;
		private SelectedCellsChangeEventHandler selectedCellsChangeHandler;
		private SelectedColumnsChangeEventHandler selectedColumnsChangeHandler;
		private SelectedRowsChangeEventHandler selectedRowsChangeHandler;
		private SortColumnEventHandler sortColumnHandler;
		private UnGroupColumnEventHandler unGroupColumnHandler;
		private UpdateGridEventHandler updateGridHandler;
		private UpdateCellEventHandler updateCellHandler;
		private UpdateCellBatchEventHandler updateCellBatchHandler;
		private UpdateRowEventHandler updateRowHandler;
		private UpdateRowBatchEventHandler updateRowBatchHandler;
		private DemandLoadEventHandler demandLoadHandler;
		private EventHandler selectedIndexChangedHandler;
		private TemplatedColumnRestoredEventHandler templatedColumnRestoredHandler;

		private Infragistics.WebUI.Shared.UltraLicense license;
		internal XmlDocument _valueXml;
		internal string filterConditionsColumn = "";
		internal string filterConditionsParentRowId = "";
		internal ArrayList filterConditionsViaXmlRequest;
		internal ValueListItemsCollection filterConditionsValueListViaXmlRequest;
		private XmlHTTPRequestType xmlRequestType;
		private StateChangeProcessor stateChangesProcessor;
		private bool bInsidePageChange;
		internal bool isRendertime;
		private Infragistics.WebUI.CalcEngine.IUltraCalcManager calcManager;
		private Infragistics.WebUI.CalcEngine.IUltraCalcManager lastCalcManagerGridRegisteredTo;
		private bool insideOfRaiseComponentChange;
		private bool useAccessibleHeader;
		private ItemCommandEventHandler itemCommandHandler;
		private bool customBind;
		private Infragistics.WebUI.Shared.SmartCallback smartCallback;
		private BindingOption bindingOption;
		private Hashtable xpathAttributes;
		private EventHandler dataBoundHandler;
		private GridWebAgent webAgent;
		private Infragistics.WebUI.Shared.ParsedStyleCollection parsedStyles;
		private Infragistics.WebUI.WebControls.ClientMachine _Client;
		private bool renderInitScriptsInline;
		private string caption = string.Empty;
		internal string imageDirectory = string.Empty;
		
		#endregion // Variables

		#region Constructors

        /// <summary>
        /// The default UltraWebGrid constructor.
        /// </summary>
		public UltraWebGrid()
		{
			dataBinding = new DBBinding(this);
			license = LicenseManager.Validate(typeof(UltraWebGrid), this) as Infragistics.WebUI.Shared.UltraLicense;

			mRendererConsumer = new RendererConsumerBase();
		}
		
		private StyleResolver Resolver
		{
			get
			{
				if ( null == resolver )
					resolver = new StyleResolver( this.lo );
				return resolver;
			}
		}


		/// <summary>
		/// The UltraWebGrid constructor that takes the ID for this control.
		/// </summary>
		/// <param name="id">
		/// <p class="body">The unique value you want to assign to this instance of the <span class="doc_app_code_inline">UltraWebGrid</span>.</p>
		/// </param>
		public UltraWebGrid(string id) : this()
		{
			this.ID = id;
			license = LicenseManager.Validate(typeof(UltraWebGrid), this) as Infragistics.WebUI.Shared.UltraLicense;
			mRendererConsumer = new RendererConsumerBase();
			this.Initialize();
		}


		internal string GetGridName()
		{
			string name = this.ClientID;
			name = name == null ? string.Empty : name;
			name = name.Replace( "_", "x" );
			return name;
		}

		/// <summary>
		/// Internal method used when ever any property on grid is changed to update grid server state object
		/// </summary>
		internal void Initialize()
		{
			if (bInitialized)
			{
				return;
			}

			CreateLayoutObject();

			BoundDataSourceID = DataSourceID;

			// If we are web-crawling set the Pager.CurrentPageIndex
			// based on the web_page value set on the query string
			if ( this.IsWebCrawler() )
			{
				string pageToken = this.ClientID + "_page";
				string pageValue = this.Page.Request.QueryString[pageToken];

				if ( !string.IsNullOrEmpty( pageValue ) )
				{
					lo.Pager.CurrentPageIndex = int.Parse(pageValue);
				}
			}

			bInitialized = true;
		}

		private void CreateLayoutObject()
		{
			// Only create new layout object if its null
			if (lo == null)	
			{				
				lo = new UltraGridLayout();
				lo.Grid = this;
				this.resolver = new StyleResolver( this.lo );
				
			}
			
			lo.Name = this.GetGridName(); 

			// set Bands collection if set as property before this.
			if(tempBands != null)
				lo.setBands(tempBands);

			if(tempRows != null)
				lo.Rows = tempRows;

			lo.Bands.Lo = lo;

			if (lo.HasAddNewBox)
				lo.AddNewBox.lo = lo;

			if (lo.GroupByBox != null)
				lo.GroupByBox.lo = lo;

			UltraGridBand newBand;
			if (lo.Bands.Count == 0)
			{
				newBand = new UltraGridBand();
				lo.Bands.Add(newBand);
				lo.Rows.Band = newBand;
			}
			
			foreach (UltraGridBand b in lo.Bands)
			{
				
				b.Layout = lo;
				b.Columns.setBand(b);
				// Get the rid of prev columns links which is reassigned when the original
				// columns collection is dirtied.
				//
				foreach ( UltraGridColumn col in b.Columns )
					col.setPrimaryCollection( b.Columns );
			}
			
			lo.Grid = this;
			
			int rowCount = lo.Rows.Count;
			
			lo.Rows.Band = lo.Bands[0];

			if ( !IsNullOrEmpty( this.DataKeyField ) )
				lo.Bands[0].DataKeyField = this.DataKeyField;
		}


		/// <summary>
		/// Event is invoked when DataSource property is set to null.
		/// </summary>
		protected override void OnDataPropertyChanged() 
		{
			base.OnDataPropertyChanged();

			if (this.DataSource == null)
				if (this.DataSourceID == null || this.DataSourceID.Length == 0)	// no data source or data source id property 
				{				
					if (this.DisplayLayout != null)
					{
						this.DisplayLayout.ScrollTop = 0;
						this.DisplayLayout.ScrollLeft = 0;
						rowToStart = 0;
					}
				}
		}


		/// <summary>
		/// Invoked when the server control is loaded.
		/// </summary>
		/// <param name="e">The EventArgs instance containing the data of the event</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			Control_Load();
		}

		/// <summary>
		/// Invoked when the server control is initialized
		/// </summary>
		/// <param name="e">The EventArgs instance containing the data of the event</param>
		protected override void OnInit(EventArgs e)
		{
			this.WebAgent.HandleAppStylingOnInit(this);

			base.OnInit (e);
			Control_Init();

			if ( null != this.calcManager )
				this.RegisterWithCalcManager();
		}

		private void Control_Init()
		{
			Initialize();

			for ( int i = 0, count = this.Bands.Count; i < count; i++ )
				this.Bands[i].Columns.OnInit( );
		}

		private void Control_Load()
		{
			if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml && 
				!this.InitializeDataSourceHandled() && !this.IsBoundUsingDataSourceID && !this.IsXmlHttpRequest)
				throw new Exception(SR.GetString("LD_UltraGridLayout_LoadOnDemand_Xml_Settings"));

			this.FindCalcManagerAndRegisterWithIt( );

			if (!this.Page.IsPostBack || !this.bLoadedPostData)
			{
				if (this.Rows.Count == 0)
				{

					// If the data has not been bound to a grid check to see if we
					// should bind the data on the server (i.e. non postback)
					bool dataSourceHandled = 
						this.OnInitializeDataSource() ||  
						(this.DropDownCombo && !this.IsBoundUsingDataSourceID && this.DataSource == null);

					if (!dataSourceHandled)
					{
						// When the grid is bound by DataSourceID the Load event is
						// raised before the DataSource is set, so binding here on the
						// first request would initialize the grid twice.
						if (!this.IsBoundUsingDataSourceID ||
							this.Page.IsPostBack)
							this.DataBind();
					}
				}
			}
		}

		object Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideEvents()
		{
			if (lo == null)
				return null;

			return this.DisplayLayout.ClientSideEvents;
		}

		string Infragistics.WebUI.Design.IGetClientSideEvents.GetClientSideControlName()
		{
			return this.ID;
		}

		/// <summary>
		/// When this property is aggregated in the tag of a validator control, the 
		/// grid checks this value of each invalid cell of each validator in the validators
		/// collection that references this grid, 'walking' each invalid cell per-iteration,
		/// and returns the invalid cell to the page level.  ValidationProperty property can only
		/// be aggregated from the client as it represents a detail of the HTTP post.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object ValidationProperty
		{
			get { 
				if (tempValidationProperty != null)
					return tempValidationProperty;

				if (this.Page != null && this.Page.Validators != null && this.Page.Validators.Count > 0)
				{

					// This allows the most recent call to ValidationProperty to initialize the validatorNumber
					// variable and find a validator, rather than invoking GetChangedPostBackValue
					// unnecessarily.
					this.validatorNumber++;

					// reset validatorNumber
					if (this.validatorNumber >= this.Page.Validators.Count)
					{
						this.validatorNumber = 0;
						invalidChangedCellPairs.Clear();
					}

					// Find the next applicable validator
					while (this.validatorNumber < this.Page.Validators.Count && 
						!(this.Page.Validators[this.validatorNumber] is BaseValidator &&
						((BaseValidator)this.Page.Validators[this.validatorNumber]).ControlToValidate == this.ID))
						this.validatorNumber++;
					
					if (this.validatorNumber < this.Page.Validators.Count)
					{
						ChangedCellPair invalidCellPair = null;
						// Call this method to validate each changed cell one-by-one
						for (int b = 0; b < Bands.Count; b++)
						{
							for (int c = 0; c < Bands[b].Columns.Count; c++)
							{
								UltraGridCell lastCell = null;
								ChangedCellPair changedPair = null;
								// Only validate cells for which this validator is assigned
								if (!Bands[b].Columns[c].HasValidators)
									continue;
								for (int x = 0; x < Bands[b].Columns[c].Validators.Count; x++)
								{
									if (Bands[b].Columns[c].Validators[x].Value != 
										((BaseValidator)this.Page.Validators[this.validatorNumber]).ID)
										continue;

									while ((changedPair = GetChangedPostBackValue(Bands[b].Columns[c], lastCell)) != null)
									{
										tempValidationProperty = changedPair.ChangedValue;
										((BaseValidator)this.Page.Validators[this.validatorNumber]).Validate();
										if (!this.Page.Validators[this.validatorNumber].IsValid)
										{
											invalidChangedCellPairs.Add(changedPair);
											invalidCellPair = changedPair;
										}
										else if (this.Page.Validators[this.validatorNumber] is RequiredFieldValidator)
											invalidCellPair = changedPair;

										lastCell = changedPair.Cell;
									}
								}
							}
						
							// After each validator, reset the temporary value
							tempValidationProperty = null;

							// If invalid pair was found, return it immedaitely rather than
							// looping over all unprocessed bands
							if (invalidCellPair != null)
								return invalidCellPair.ChangedValue;
						}
					}
				}

				if (	this.Page.Validators != null && 
						this.Page.Validators.Count > 0 && 
						this.validatorNumber < this.Page.Validators.Count &&
						this.Page.Validators[this.validatorNumber] != null &&
						this.Page.Validators[this.validatorNumber] is RequiredFieldValidator )
					return true;

				return null;

			}
		}
		private string boundDataSourceID = string.Empty;
		private string designDataSourceID = string.Empty;
		private bool firstTimeInit = true;

		/// <summary>
		/// Saves the grid's settings as a preset to the specified file.
		/// </summary>
		public void SavePreset(string filePath, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, filePath, name, desc, presetType);
		}

		/// <summary>
		/// Saves the grid's settings as a preset to the specified text writer.
		/// </summary>
		public void SavePreset(TextWriter textWriter, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, textWriter, name, desc, presetType);
		}

		/// <summary>
		/// Saves the grid's settings as a preset to the specified stream.
		/// </summary>
		public void SavePreset(Stream stream, string name, string desc, PresetType presetType)
		{
			Serializer.SavePreset(this, stream, name, desc, presetType);
		}

		System.Xml.XmlDocument Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization.FilterDocument
		{
			get
			{
				if (this.filterDoc != null)
					return this.filterDoc;

				XmlDocument document = null;
				Stream stream = null;
				XmlTextReader rdr = null;

				try
				{
					stream = typeof(UltraWebGrid).Assembly.GetManifestResourceStream(
						"Infragistics.WebUI.UltraWebGrid.UltraWebGridPresetMask.xml"); 
					
					if (null == stream)
						return null;

					rdr = new XmlTextReader(stream);
					if (rdr != null)
					{
						document = new XmlDocument();
						document.Load(rdr);

					}
					this.filterDoc = document;
				}
				catch(Exception)
				{
				}
				finally
				{
					if (rdr != null) rdr.Close();
					rdr = null;

					if (stream != null)	stream.Close();
					stream = null;
				}

				return this.filterDoc;
			}
		}

		/// <summary>
		/// This method will load a preset using a file path specifying the preset's location.
		/// </summary>
		/// <param name="filePath">
		/// <p class="body">A string that specifies the full path to the XML file holding the preset (e.g., "C:\MyApp\Presets\blue_3D.xml"). If the path specified is malformed an exception is thrown; if the preset is not valid, the grid will remain unchanged.</p>
		/// </param>
		/// <param name="reset">
		/// <p class="body">This Boolean specifies wheter to load the preset starting with a completely default grid. This is the recommended behavior and is required for the preset to load completely. Any properties set by typical property access ( "DisplayLayout.XXXXX" ), but not saved in the preset being loaded could persist if this parameter is not set to true.</p>
		/// </param>
		/// <seealso cref="SavePreset(string, string, string, PresetType)"/>
		public void LoadPreset(string filePath, bool reset)
		{
			Serializer.LoadPreset(this, filePath, reset);
		}

		/// <summary>
		/// This method will load a preset using a stream. The stream could come from a web stream or from a file.
		/// </summary>
		/// <param name="stream">
		/// <p class="body">A stream holding the XML of a valid preset. If the preset is not valid, the grid will remain unchanged.</p>
		/// </param>
		/// <param name="reset">
		/// <p class="body">This Boolean specifies wheter to load the preset starting with a completely default grid. This is the recommended behavior and is required for the preset to load completely. Any properties set by typical property access ( "DisplayLayout.XXXXX" ), but not saved in the preset being loaded could persist if this parameter is not set to true.</p>
		/// </param>
		/// <seealso cref="SavePreset(Stream, string, string, PresetType)"/>
		public void LoadPreset(Stream stream, bool reset)
		{
			Serializer.LoadPreset(this, stream, reset);
		}

		/// <summary>
		/// This method will load a preset using a text reader.
		/// </summary>
		/// <param name="reader">
		/// <p class="body">Text read that holds the XML of a valid preset. If the preset is not valid, the grid will remain unchanged.</p>
		/// </param>
		/// <param name="reset">
		/// <p class="body">This Boolean specifies wheter to load the preset starting with a completely default grid. This is the recommended behavior and is required for the preset to load completely. Any properties set by typical property access ( "DisplayLayout.XXXXX" ), but not saved in the preset being loaded could persist if this parameter is not set to true.</p>
		/// </param>
		/// <seealso cref="SavePreset(TextWriter, string, string, PresetType)"/>
		public void LoadPreset( System.IO.TextReader reader, bool reset )
		{
			Serializer.LoadPreset( this, reader, reset );
		}
		#endregion // Constructors

		#region Data

		#region Private Members

		internal string _value = "";
		private string _eventArguments = "";

		#endregion Private Members

		#endregion // Data

		#region Private Properties

		private StringBuilder renderedPostJavaScript;
		#endregion  // Private Properties
		
		#region Protected Properties

		/// <summary>
		/// Gets the collection of child controls. This property is must like in the BaseDataList but doesn't reset
		/// the cached collection that we store. This way we don't rebuild the collection 3 times in a post back.
		/// </summary>
		public override ControlCollection Controls {

			get {
				return base.Controls;
			}
		}
		#endregion  // Protected Properties
		
		#region Internal Properties
		internal bool NeedPerformGroupRows
		{
			get
			{
				return this.needPerformGroupRows;
			}
			set
			{
				needPerformGroupRows = value;
			}
		}

		internal static ulong CreateCollectionChangeTriplet( ushort operationType, uint index, ushort objectType )
		{
			ulong alteredObject = (ulong)objectType;
			ulong op = (ulong)operationType;
			ulong shiftedAlteredObjectPart = alteredObject << 48;
			ulong shiftedOp = op << 32;
			return shiftedAlteredObjectPart | shiftedOp | index;
		}
		
		internal static ushort GetOperationTypeFromCollectionChangeTriplet( ulong triplet )
		{
			ulong shiftedOpPart = triplet & 0x0000FFFF00000000UL;
			return (ushort)(shiftedOpPart >> 32);
		}

		internal static uint GetIndexFromCollectionChangeTriplet( ulong triplet )
		{
			ulong indexPart = triplet & 0x00000000FFFFFFFFUL;		
			return (uint)indexPart;
		}

		internal static ushort GetObjectTypeFromCollectionChangeTriplet( ulong triplet )
		{
			ulong shiftedObjTypePart = triplet & 0xFFFF000000000000UL;
			return (ushort)(shiftedObjTypePart >> 48);
		}

		#endregion
		
		#region Public Properties
        /// <summary>
        /// Provides a reference to an <see cref="XmlHTTPResponse"/> instance which provides access to the response being written back to the client for a request intercepted by the server grid.
        /// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false)]
		public XmlHTTPResponse ClientResponse
		{
			get{ return this.clientResponse;}
		}

		#region DisplayLayout

		/// <summary>
		/// Gets the layout object that holds the grid's display settings.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebGrid_P_DisplayLayout")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraGridLayout DisplayLayout
		{
			get
			{
				if (lo == null)
				{
					lo = new UltraGridLayout();
					lo.Grid = this;
					this.resolver = new StyleResolver( this.lo );
				}
				return lo;
			}
		}

		#endregion // DisplayLayout

		#region Hidden Overrides

		/// <summary>
		/// Gets or sets the css class of the grid's frame style.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string CssClass
		{
			get
			{
				return this.DisplayLayout.FrameStyle.CssClass;
			}
			set
			{
				if (lo != null)
					this.DisplayLayout.FrameStyle.CssClass = value;
			}
		}

		/// <summary>
		/// Always returns true; setting it has no effect.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Enabled
		{
			get { return true; }
			set { }
		}

		/// <summary>
		/// Always returns an empty string; setting it has no effect.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string ToolTip
		{
			get { return ""; }
			set { }
		}

		/// <summary>
		/// Always returns an empty string; setting it has no effect.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override string AccessKey
		{
			get { return ""; }
			set { }
		}

		#endregion // Hidden Overrides

		#region Browser 

		/// <summary>
		/// Gets or sets the browser level the grid renders for. Setting any value other than Xml
		/// resets DisplayLayout.ReadOnly to ReadOnly.NotSet, resets DisplayLayout.LoadOnDemand from
		/// LoadOnDemand.Xml to LoadOnDemand.NotSet, and changes AllowColumnMoving.OnClient to
		/// AllowColumnMoving.OnServer on the layout and on every band.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraWebGrid_P_Browser")]
		[DefaultValue(typeof(BrowserLevel), "Auto")]
		[NotifyParentProperty(true)]
		public BrowserLevel Browser
		{
			get 	
			{ 
				object browserLevel =  this.ViewState["Browser"];
				if (browserLevel != null)
					return (BrowserLevel)browserLevel;
				else
					return BrowserLevel.Auto;
			}
			set	
			{
				if (value != BrowserLevel.Xml)
				{
					if (this.DisplayLayout != null)
					{
						if (this.DisplayLayout.ReadOnly != ReadOnly.NotSet)
								this.DisplayLayout.ReadOnly = ReadOnly.NotSet;

						if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
							this.DisplayLayout.LoadOnDemand = LoadOnDemand.NotSet;

						if (this.DisplayLayout.AllowColumnMovingDefault == AllowColumnMoving.OnClient)
							this.DisplayLayout.AllowColumnMovingDefault = AllowColumnMoving.OnServer;

						for (int i = 0; i < this.Bands.Count ; i++)
						{
							if (Bands[i].AllowColumnMoving == AllowColumnMoving.OnClient)
								Bands[i].AllowColumnMoving = AllowColumnMoving.OnServer;
						}
					}

				}
				this.ViewState["Browser"] = value;
			}
		}



		private RenderDtdType _documentType = RenderDtdType.Unknown;

		protected internal RenderDtdType DocumentType
		{
			get
			{
				if (this._documentType == RenderDtdType.Unknown)
				{
					if (System.Web.HttpContext.Current == null)
					{
						this._documentType = RenderDtdType.Xhtml10Transitional;
					}
					else
					{
						object docType = System.Web.HttpContext.Current.Items["_webGridDocType"];
						if (docType == null)
						{
							this.IdentifyDocumentType(this.Page);
							docType = System.Web.HttpContext.Current.Items["_webGridDocType"];

						}
						if (docType != null)
							this._documentType = (RenderDtdType)docType;

					}
				}

				return this._documentType;
			}				
			set
			{
				if (System.Web.HttpContext.Current != null)
					System.Web.HttpContext.Current.Items["_webGridDocType"] = value;
			}

		}


		private bool quirksMode;


		protected internal bool StandardsMode
		{
			get
			{
				return (!quirksMode && this.DocumentType != RenderDtdType.DefaultMissing &&
					this.DocumentType != RenderDtdType.Other &&
					this.DocumentType != RenderDtdType.Unknown);
			}
		}


		internal bool IsXHTML
		{
			get
			{
				return (this.DocumentType == RenderDtdType.Xhtml10Transitional ||
					this.DocumentType == RenderDtdType.Xhtml11Strict);
			}
		}


		private List<System.Web.UI.LiteralControl> FindDocTypeLiteralControls(System.Web.UI.Control c)
		{
			List<System.Web.UI.LiteralControl> docTypeLiterals = new List<System.Web.UI.LiteralControl>();
			if (c == null)
				return null;

			LiteralControl lit = c as LiteralControl;
			if (lit != null)
			{
				docTypeLiterals.Add(lit);
				return docTypeLiterals;
			}

			for (int i = 0; i < c.Controls.Count; i++)
			{
				this.FindDocTypeLiteralControlHelper(c.Controls[i], docTypeLiterals);
			}
			return docTypeLiterals;
		}


		private void FindDocTypeLiteralControlHelper(System.Web.UI.Control c, List<System.Web.UI.LiteralControl> literalControls)
		{
			LiteralControl lit = c as LiteralControl;
			if (lit != null)
			{
				literalControls.Add(lit);
			}
			else
			{
				for (int i = 0; i < c.Controls.Count; i++)
					this.FindDocTypeLiteralControlHelper(c.Controls[i], literalControls);
			}
		}


		protected void IdentifyDocumentType(System.Web.UI.Page p)
		{
			if (this._documentType != RenderDtdType.Unknown)
				return;

			this.DocumentType = RenderDtdType.Unknown;
			List<System.Web.UI.LiteralControl> docTypeLiterals = this.FindDocTypeLiteralControls(p);
			if (docTypeLiterals == null)
				return;

			for (int i = 0; i < docTypeLiterals.Count; i++)
			{

                LiteralControl l = docTypeLiterals[i];
                if (l != null && l.Text != null)
                {
					string text = l.Text.ToUpperInvariant();
					int startIndex = text.IndexOf("<!DOCTYPE HTML");
					if (startIndex > -1)
					{
						int itemEnd = text.IndexOf(">", startIndex);
						text = text.Substring(startIndex, itemEnd - startIndex);
						int declarationMark = text.IndexOf("-//W3C//DTD ");
						if (declarationMark > -1)
						{
							this.quirksMode = text.IndexOf(".DTD") == -1;

							// Check XHTML tags
							int index = text.IndexOf("XHTML 1.0", declarationMark + 12);
							if (index > -1)
							{
								if (text.IndexOf("TRANSITIONAL", index + 9) != -1)
								{
									this.DocumentType = RenderDtdType.Xhtml10Transitional;
									return;
								}
								else if (text.IndexOf("STRICT", index + 9) != -1)
								{
									this.DocumentType = RenderDtdType.Xhtml10Transitional;
									return;
								}
								else
								{
									this.DocumentType = RenderDtdType.Other;
									return;
								}
							}
							index = text.IndexOf("XHTML 1.1//EN", startIndex);
							if (index > -1)
							{
								this.DocumentType = RenderDtdType.Xhtml11Strict;
								return;
							}
							

							// Check HTML tags
							index = text.IndexOf("HTML 4.0", declarationMark + 12);
							if (index > -1)
							{
								if (text.IndexOf("TRANSITIONAL", index + 9) != -1)
								{
									this.DocumentType = RenderDtdType.Html40Transitional;
									return;
								}
								else if (text.IndexOf("FRAMESET", index + 9) != -1)
								{
									this.DocumentType = RenderDtdType.Html40Frameset;
									return;
								}
								else if (text.IndexOf("//", index + 9) != -1)
								{
									this.DocumentType = RenderDtdType.Html40Strict;
									return;
								}
								else
								{
									this.DocumentType = RenderDtdType.Other;
									return;
								}
							}
							this.DocumentType = RenderDtdType.Other;
							return;
						}
						this.DocumentType = RenderDtdType.Other;
						return;
					}
					else
					{
						this.DocumentType = RenderDtdType.DefaultMissing;
					}
				}
			}
		}

		#endregion // Browser


		#region BackColor
		/// <summary>
		/// Gets or Sets the background color for the grid table and site ui (add-new box and pager).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraWebGrid_P_BackColor")]
		public override Color BackColor
		{
			get 	
			{ 
				return this.DisplayLayout.FrameStyle.BackColor; 
			}
			set
			{
				this.DisplayLayout.FrameStyle.BackColor = value;
				
				if ( this.IsDesign )
					this.RaiseComponentChanged();
			}
		}

		#endregion // BackColor

		#region BorderColor
		/// <summary>
		/// Sets BorderColor for the grid table and site ui (add-new box and pager).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraWebGrid_P_BorderColor")]
		public override Color BorderColor
		{
			get 	
			{ 
				return this.DisplayLayout.FrameStyle.BorderColor;  
			}
			set
			{
				this.DisplayLayout.FrameStyle.BorderColor = value;
				
				if ( this.IsDesign )
					this.RaiseComponentChanged();
			}
		}

		#endregion // BorderColor

		#region BorderStyle
		/// <summary>
		/// Sets BorderStyle for the grid table and site ui (add-new box and pager).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraWebGrid_P_BorderStyle")]
		public override BorderStyle BorderStyle
		{
			get 	
			{ 
				return this.DisplayLayout.FrameStyle.BorderStyle; 
			}
			set
			{
				this.DisplayLayout.FrameStyle.BorderStyle = value;

				this.RaiseComponentChanged();
			}
		}

		#endregion // BorderStyle		

		#region BorderWidth

		/// <summary>
		/// Sets BorderWidth for the grid table and site ui (add-new box and pager).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraWebGrid_P_BorderWidth")]
		public override Unit BorderWidth
		{
			get 	
			{ 
				return this.DisplayLayout.FrameStyle.BorderWidth;  
			}
			set
			{
				this.DisplayLayout.FrameStyle.BorderWidth = value;
				
				if ( this.IsDesign )
					this.RaiseComponentChanged();
			}
		}

		#endregion // BorderWidth

		#region Font


		/// <summary>
		/// Sets Font for the grid table and site ui (add-new box and pager).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraWebGrid_P_Font")]
		public override FontInfo Font
		{
			get 	
			{ 
				return this.DisplayLayout.FrameStyle.Font;  
			}
		}

		#endregion // Font 

		#endregion // Public Properties

		#region Private Methods

		#region Utility & Helper Methods

		internal static bool IsNullOrEmpty( string s )
		{
			return string.IsNullOrEmpty( s );
		}
		#endregion // Utility & Helper Methods

		#endregion // Private Methods
	}
}
