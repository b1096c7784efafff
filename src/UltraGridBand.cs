using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using Infragistics.WebUI.Shared;
using System.Xml;
using System.Xml.XPath;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Unit = System.Web.UI.WebControls.Unit;

namespace Infragistics.WebUI.UltraWebGrid 
{
	/// <summary>
	/// Defines a grid band.
	/// </summary>
	public class UltraGridBand : KeyedObjectBase, IStateManager, ISupportRollback, IXPathDataNavigable, System.Xml.XPath.IXPathNavigable, IParticipateInAppStyling, IDisposable
	{
		#region Member Variables

		private const int indentationDefault = 22;
		private const string groupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";
		private const int viewStateSize = 20;

		internal string sqlWhere;
		internal string columnsOrder;
		internal bool renderHiddenHeader;

		private GridItemStyle rowStyle;
		private GridItemStyle rowStyleMerged;
		private GridItemStyle rowExpAreaStyle;
		private GridItemStyle rowExpAreaStyleMerged;
		private GridItemStyle rowExpAreaStyleModified;
		internal GridItemStyle selectedRowStyle;
		private GridItemStyle selectedRowStyleMerged;
		internal GridItemStyle editCellStyle;
		private GridItemStyle editCellStyleMerged;
		internal GridItemStyle groupByRowStyle;
		private GridItemStyle groupByRowStyleMerged;
		internal GridItemStyle selectedGroupByRowStyle;
		private GridItemStyle selectedGroupByRowStyleMerged;
		internal GridItemStyle rowSelectorStyle;
		private GridItemStyle rowSelectorStyleMerged;
		private string[] dataKeyFields;
		private GridItemStyle rowAlternateStyle;
		private GridItemStyle rowAlternateStyleMerged;
		private ColumnsCollection columns;
		private FilterOptions filterOptions;
		internal GridItemStyle headerStyle;
		private GridItemStyle headerStyleMerged;
		internal GridItemStyle selectedHeaderStyle;
		private GridItemStyle selectedHeaderStyleMerged;
		private SortedColsCollection sortedColumns;
		private UltraGridLayout lo;
		private long currentRowNumber;
		internal AllowSizing allowColSizing;
		internal AllowSizing rowSizing;
		internal GridItemStyle footerStyle;
		private GridItemStyle footerStyleMerged;
		private BandReference calcReference;
		private int columnsVersion;
		private int groupByHierarchyVersion;
		private string nameOfCalcRef;
		private string cachedNormalizedCalcReferenceName;
		internal string lastKey;
		private GridItemStyle formulaErrorStyle;
		private GridItemStyle formulaErrorStyleMerged;
		private SummariesCollection summaries;
		private GetSummariesDelegate getSummaries;
		private PropertyDescriptor nextLevelPropDescriptor;
		private bool _isInitialized;
		private PropertyDescriptorCollection _propDescriptors;
		private ITemplate rowEditTemplate;
		private RowEditItem rowEditItem;
		private ExpandEffects rowExpandEffects;
		internal GridItemStyle rowTemplateStyle;
		private GridItemStyle rowTemplateStyleMerged;
		internal GridItemStyle fixedCellStyle;
		private GridItemStyle fixedCellStyleMerged;
		internal GridItemStyle fixedHeaderStyle;
		private GridItemStyle fixedHeaderStyleMerged;
		internal GridItemStyle fixedFooterStyle;
		private GridItemStyle fixedFooterStyleMerged;
		private HeadersCollection headerLayout;
		private HeadersCollection footerLayout;
		private AddNewRow addNewRow;
		private ColumnFiltersCollection columnFilters;
		private string resolvedBandItemClassName;
		private string resolvedBandAltClassName;
		private string resolvedBandRowLabelClassName;
		private string resolvedBandRowExpAreaClassName;
		private string resolvedBandGroupClassName;
		private bool bindFlag;
		private StateBag backupCopy;
		private bool isTrackingViewState;
		private StateBag _viewState;
		private Hashtable xpathAttributes;
		internal ArrayList preregStyles;
		private Hashtable hashedRoles;
		private Hashtable hashedRolesLocal;
		private SortRowsCollection sortImplementation;

		internal string _sortOrder = "";
		private int rowToExpand = -1;
		private bool optSelectRow = true;
		private string selectWhere = string.Empty;
		private string selectSort = string.Empty;

		#endregion //Member Variables

		#region Contructors

		/// <summary>
		/// Creates a new band.
		/// </summary>
		public UltraGridBand()
		{
			columns = new ColumnsCollection();
			columns.setBand( this );
			getSummaries = new GetSummariesDelegate( this.CreateSummariesCollection );
		}

		/// <summary>
		/// Creates a new band, optionally tracking its view state.
		/// </summary>
		/// <param name="bTrackViewState">Whether view state tracking should start immediately.</param>
		public UltraGridBand( bool bTrackViewState )
			:
			this()
		{
			if ( bTrackViewState )
				((IStateManager)this).TrackViewState();
		}

		#endregion //Constructors 

		#region Internal Properties

		internal string sortOrder
		{
			get { return this._sortOrder; }
			set { this._sortOrder = value; }
		}

		internal int RowToExpand
		{
			get { return this.rowToExpand; }
			set { this.rowToExpand = value; }
		}

		// Allows a band to override the optimized row selection
		// setting of the layout.
		internal bool OptSelectRow
		{
			get
			{
				// A null Layout indicates a new band that
				// is not yet associated with any layout
				// so just return the explicit setting.
				if ( this.Layout == null )
					return this.optSelectRow;

				return this.optSelectRow && this.Layout.OptimizeCSSClassNamesOutputResolved;
			}

			set
			{
				// Ignore if the grid is running (i.e. not in the designer)
				if ( this.Grid != null &&
					this.Grid.IsRendertime )
					return;

				if ( this.Layout != null )
					this.Layout.OptSelectRow = value;
				this.optSelectRow = value;
			}
		}

		#endregion Internal Properties

		#region Appearance


		#region Key

		/// <summary>
		/// Returns or sets the unique identifier of a band. For complete information, see Band.Key.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Key")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		public override string Key
		{
			get
			{
				object val = this.ViewState["Key"];
				if ( val != null )
					return (string)val;

				return "";
			}

			set
			{
				this.ViewState["Key"] = value;
			}
		}

		#endregion //Key		

		#region RowStyle
		/// <summary>
		/// Returns a CssStyle object that controls the style for a row.
		/// </summary>
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DefaultValue(null)]
		[NotifyParentProperty( true )]
		public GridItemStyle RowStyle
		{
			get
			{
				if ( this.rowStyle == null )
				{
					this.rowStyle = new GridItemStyle( this.IsTrackingViewState );

					string key = null;
					if ( this.Index > -1 )
						key = "ri" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.rowStyle, null, GridStyleRole.Item, UltraGridLayout.PRI_Item, key );
				}

				return this.rowStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowStyleMerged
		{
			get
			{
				if ( this.rowStyleMerged == null )
				{
					this.rowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasRowStyle )
						this.rowStyleMerged.CopyFrom( this.RowStyle );

					if ( Layout.MergeStyles )
					{
						this.rowStyleMerged.MergeWith( this.Layout.RowStyleMerged );
						this.rowStyleMerged.MergeWith( this.Layout.RowStyleMerged, "height" );
					}

					//If a style class is specified then don't use the optimized
					//table rendering because we won't be able to specify a class
					//name on any content divs that we output.
					if ( this.rowStyleMerged.CssClass.Length > 0 )
						this.OptSelectRow = false;
					else if ( !this.HasRowStyle && OptSelectRow )
						OptSelectRow = this.Layout.OptSelectRow;
				}

				return this.rowStyleMerged;
			}

			set
			{
				this.rowStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}
		
		#endregion RowStyle

		#region RowExpAreaStyle
		/// <summary>
		/// Returns an CssStyle object that controls the style for a row expandable area in a grid band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowExpAreaStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DefaultValue(null)]
		public GridItemStyle RowExpAreaStyle
		{
			get
			{
				if ( this.rowExpAreaStyle == null )
					this.rowExpAreaStyle = new GridItemStyle( this.IsTrackingViewState );

				return this.rowExpAreaStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowExpAreaStyleMerged
		{
			get
			{
				if ( this.rowExpAreaStyleMerged == null )
				{
					this.rowExpAreaStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasRowExpAreaStyle )
						this.rowExpAreaStyleMerged.CopyFrom( this.RowExpAreaStyle );

					if ( this.Layout.MergeStyles )
					{
						this.rowExpAreaStyleMerged.MergeWith( this.HeaderStyleMerged, "background;padding");

						this.rowExpAreaStyleMerged.MergeWith( this.Layout.RowExpAreaStyleDefault );
					}

					//Since the header, and now this area
					//are treated as one continuous cell
					//we must add the border width to the
					//left and right padding
					if ( this.HeaderStyleMerged.HasBorderDetails &&
						!this.HeaderStyleMerged.BorderDetails.WidthLeft.IsEmpty )
					{
						if ( this.rowExpAreaStyleMerged.Padding.Left.IsEmpty )
							this.rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderDetails.WidthLeft;
						else
							this.rowExpAreaStyleMerged.Padding.Left = (int)( this.rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderDetails.WidthLeft.Value );
					}
					else
					{
						if ( !this.HeaderStyleMerged.BorderWidth.IsEmpty )
						{
							if ( this.rowExpAreaStyleMerged.Padding.Left.IsEmpty )
								this.rowExpAreaStyleMerged.Padding.Left = this.HeaderStyleMerged.BorderWidth;
							else
								this.rowExpAreaStyleMerged.Padding.Left = (int)( this.rowExpAreaStyleMerged.Padding.Left.Value + this.HeaderStyleMerged.BorderWidth.Value );
						}
					}
					if ( this.HeaderStyleMerged.HasBorderDetails &&
						!this.HeaderStyleMerged.BorderDetails.WidthRight.IsEmpty )
					{
						if ( this.rowExpAreaStyleMerged.Padding.Right.IsEmpty )
							this.rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderDetails.WidthRight;
						else
							this.rowExpAreaStyleMerged.Padding.Right = (int)( this.rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderDetails.WidthRight.Value );
					}
					else
					{
						if ( !this.HeaderStyleMerged.BorderWidth.IsEmpty )
						{
							if ( this.rowExpAreaStyleMerged.Padding.Right.IsEmpty )
								this.rowExpAreaStyleMerged.Padding.Right = this.HeaderStyleMerged.BorderWidth;
							else
								this.rowExpAreaStyleMerged.Padding.Right = (int)( this.rowExpAreaStyleMerged.Padding.Right.Value + this.HeaderStyleMerged.BorderWidth.Value );
						}
					}

					// Hide the area when there is no indentation.
					if ( this.Grid.Client.IsFirefox || this.Grid.Client.IsIEStandards )
					{
						if ( this.IndentationResolved == 0 )
							this.rowExpAreaStyleMerged.CustomRules = "display:none;";
					}
				}

				return this.rowExpAreaStyleMerged;
			}

			set
			{
				this.rowExpAreaStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		internal GridItemStyle RowExpAreaStyleModified
		{
			get
			{
				if ( this.rowExpAreaStyleModified == null )
				{
					this.rowExpAreaStyleModified = new GridItemStyle();
					this.rowExpAreaStyleModified.CopyFrom( this.RowExpAreaStyleMerged );
					this.rowExpAreaStyleModified.BorderWidth = 0;
					this.rowExpAreaStyleModified.HorizontalAlign = HorizontalAlign.Center;
					this.rowExpAreaStyleModified.VerticalAlign = VerticalAlign.Middle;
					this.rowExpAreaStyleModified.Padding.Left = 0;
					this.rowExpAreaStyleModified.Padding.Top = 0;
					this.rowExpAreaStyleModified.Padding.Right = 0;
					this.rowExpAreaStyleModified.Padding.Bottom = 0;
					this.rowExpAreaStyleModified.Width = Unit.Pixel( this.IndentationResolved );
				}

				return this.rowExpAreaStyleModified;
			}
		}

		#endregion RowExpAreaStyle

		#region SelectedRowStyle
		/// <summary>
		/// Returns a CssStyle object that controls the style for a selected row in a grid band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedRowStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		public GridItemStyle SelectedRowStyle
		{
			get
			{
				if ( this.selectedRowStyle == null )
				{
					this.selectedRowStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rs" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.selectedRowStyle, null, GridStyleRole.Sel, UltraGridLayout.PRI_Selection, key );
				}

				return this.selectedRowStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedRowStyleMerged
		{
			get
			{
				if ( this.selectedRowStyleMerged == null )
				{
					this.selectedRowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasSelectedRowStyle )
						this.selectedRowStyleMerged.CopyFrom( this.SelectedRowStyle );

					if ( this.lo.MergeStyles )
						this.selectedRowStyleMerged.MergeWith( this.lo.SelectedRowStyleMerged );

					//If a style class is specified then don't use the optimized
					//table rendering because we won't be able to specify a class
					//name on any content divs that we output.
					if ( this.selectedRowStyleMerged.CssClass.Length > 0 )
						this.OptSelectRow = false;
					else if ( !this.HasSelectedRowStyle && OptSelectRow )
						OptSelectRow = this.Layout.OptSelectRow;
				}

				return this.selectedRowStyleMerged;
			}

			set
			{
				this.selectedRowStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //SelectedRowStyle

		#region EditCellStyle
		/// <summary>
		/// Returns a CssStyle object that controls the style for an edit cell in a grid band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_EditCellStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		public GridItemStyle EditCellStyle
		{
			get
			{
				if ( this.editCellStyle == null )
				{
					this.editCellStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "re" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.editCellStyle, null, GridStyleRole.Edit, UltraGridLayout.PRI_Default, key );					
				}

				return this.editCellStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle EditCellStyleMerged
		{
			get
			{
				if ( this.editCellStyleMerged == null )
				{
					this.editCellStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasEditCellStyle )
						this.editCellStyleMerged.CopyFrom( this.EditCellStyle );

					if ( this.Layout.MergeStyles )
						this.editCellStyleMerged.MergeWith( this.Layout.EditCellStyleDefault );
				}

				return this.editCellStyleMerged;
			}

			set
			{
				this.editCellStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //EditCellStyle

		#region GridID
		/// <summary>
		/// Returns the ID of the UltraWebGrid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string GridID
		{
			get
			{
				string retVal = string.Empty;
				try
				{
					retVal = this.lo.Grid.ID;
				}
				catch (System.NullReferenceException)
				{
				}

				return retVal;
			}
		}
		#endregion //GridID

		#region GroupByRowStyle

		/// <summary>
		/// Returns an CssStyle object that controls the style for group-by rows in a grid band.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_GroupByRowStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		public GridItemStyle GroupByRowStyle
		{
			get
			{
				if ( this.groupByRowStyle == null )
				{
					this.groupByRowStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rg" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.groupByRowStyle, null, GridStyleRole.GrpItem, UltraGridLayout.PRI_GrpItem, key );					
				}

				return this.groupByRowStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle GroupByRowStyleMerged
		{
			get
			{
				if ( this.groupByRowStyleMerged == null )
				{
					this.groupByRowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasGroupByRowStyle )
						this.groupByRowStyleMerged.CopyFrom( this.GroupByRowStyle );

					if ( this.Layout.MergeStyles )
						this.groupByRowStyleMerged.MergeWith( this.Layout.GroupByRowStyleMerged );
				}

				return this.groupByRowStyleMerged;
			}

			set
			{
				this.groupByRowStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //GroupByRowStyle

		#region SelectedGroupByRowStyle

		/// <summary>
		/// Returns an CssStyle object that controls the style for selected Group-By rows in a grid band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedGroupByRowStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		public GridItemStyle SelectedGroupByRowStyle
		{
			get
			{
				if ( this.selectedGroupByRowStyle == null )
				{
					this.selectedGroupByRowStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rgs" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.selectedGroupByRowStyle, null, GridStyleRole.SelGrp, UltraGridLayout.PRI_SelectionOverride, key );					
				}

				return this.selectedGroupByRowStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get
			{
				if ( this.selectedGroupByRowStyleMerged == null )
				{
					this.selectedGroupByRowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasSelectedGroupByRowStyle )
						this.selectedGroupByRowStyleMerged.CopyFrom( this.SelectedGroupByRowStyle );

					if ( this.lo.MergeStyles )
					{
						this.selectedGroupByRowStyleMerged.MergeWith( this.SelectedRowStyleMerged );
						this.selectedGroupByRowStyleMerged.MergeWith( this.GroupByRowStyleMerged );
					}
				}

				return this.selectedGroupByRowStyleMerged;
			}

			set
			{
				this.selectedGroupByRowStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //SelectedGroupByRowStyle

		#region RowSelectors

		/// <summary>
		/// Indicates whether row Selectors are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowSelectors")]
		[DefaultValue(RowSelectors.NotSet)]
		[NotifyParentProperty(true)]
		public RowSelectors RowSelectors
		{
			get
			{
				object val = this.ViewState["RowSelectors"];
				if ( val != null )
					return (RowSelectors)val;

				return RowSelectors.NotSet;
			}

			set
			{
				this.ViewState["RowSelectors"] = value;
			}
		}

		/// <summary>
		/// Indicates whether row Selectors are displayed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public RowSelectors RowSelectorsResolved
		{
			get
			{
				return this.RowSelectors == RowSelectors.NotSet ?
					this.lo.RowSelectorsDefault : 
					this.RowSelectors;
			}
		}

		#endregion RowSelectors

		#region RowSelectorStyle
		/// <summary>
		/// Returns an CssStyle object that controls the style for the Row Selector in a grid band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowSelectorStyle")]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		public GridItemStyle RowSelectorStyle
		{
			get
			{
				if ( this.rowSelectorStyle == null )
				{
					this.rowSelectorStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rl" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.rowSelectorStyle, null, GridStyleRole.Label, UltraGridLayout.PRI_Label, key );					
				}

				return this.rowSelectorStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get
			{
				if ( this.rowSelectorStyleMerged == null )
				{
					this.rowSelectorStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasRowSelectorStyle )
						this.rowSelectorStyleMerged.CopyFrom( this.RowSelectorStyle );

					if ( this.Layout.MergeStyles )
					{
						if (this.Layout.HasRowSelectorStyleDefault)
							this.rowSelectorStyleMerged.MergeWith( this.Layout.RowSelectorStyleDefault );

						// Merge in defaults
						this.rowSelectorStyleMerged.MergeWith( this.Layout.RowSelectorStyleMerged, "width" );

						this.rowSelectorStyleMerged.MergeWith( this.HeaderStyleMerged, "background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;background-image;text-align;vertical-align;white-space;text-overflow;padding;" );
					}
				}

				return this.rowSelectorStyleMerged;
			}

			set
			{
				this.rowSelectorStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}
  
		internal string GetRowSelectorWidthString()
		{
			if ( this.RowSelectorStyleMerged.Width.IsEmpty )
			{
				if ( this.lo.Grid.Client.IsIE6 )
				{
					Unit u = GridItemStyle.CalcWidthMinus(
						this.HeaderStyleMerged, 
						UltraGridBand.indentationDefault, 
						this.BorderCollapseResolved == BorderCollapse.Collapse );

					if ( u.Value <= 0 )
						return "1px";

					return u.ToString();
				}
				else 
					return "22px";
			}
			else 
				return this.RowSelectorStyleMerged.Width.ToString();
		}
		#endregion //RowSelectorStyle

		#region DataKeyField

		/// <summary>
		/// Gets or sets the field used as the key for the data.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_DataKeyField")]
		[ DefaultValue( "" ) ] 
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.UltraWebGrid.DataKeyFieldEditor, Fensarix.WebUI.UltraWebGrid.v" + AssemblyVersion.MajorMinor + ".Design, Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]
		public string DataKeyField
		{
			get
			{
				object val = this.ViewState["DataKeyField"];
				if ( val != null )
					return (string)val;

				return string.Empty;
			}

			set
			{
				if ( this.DataKeyField != value )
				{
					this.ViewState["DataKeyField"] = value;

					// The root band's key is also the grid's key
					if ( this.Index == 0 &&
						this.Layout != null && 
						this.Layout.Grid != null )
						this.Layout.Grid.DataKeyField = value;
				}

				// Reset the cached key fields
				this.dataKeyFields = null;
			}
		}

		/// <summary>
		/// Gets the field(s) used as the key for the data. This includes a resolved value if the band has no key but the grid has one.
		/// </summary>
		internal string[] DataKeyFieldResolved
		{
			get
			{
				if ( this.dataKeyFields == null )
				{
					if ( this.DataKeyField != null && this.DataKeyField.Length > 0 )
						this.dataKeyFields = this.DataKeyField.Split( ',' );
					else if ( this.Index == 0 && this.Grid != null && this.Grid.DataKeyField != null && this.Grid.DataKeyField.Length > 0 )
						this.dataKeyFields = this.Grid.DataKeyField.Split( ',' );

					//strip out blanks
					if ( this.dataKeyFields != null )
					{
						for ( int i = 0; i < this.dataKeyFields.Length; i ++ )
							this.dataKeyFields[i] = this.dataKeyFields[i].Trim();
					}
				}

				return this.dataKeyFields;
			}
		}

		#endregion //DataKeyField

		#region RowAlternateStyle

		/// <summary>
		/// Returns an CssStyle object that controls the style for an alternate row in a grid band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowAlternateStyle")]
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle RowAlternateStyle
		{
			get
			{
				if ( this.rowAlternateStyle == null )
				{
					this.rowAlternateStyle = new GridItemStyle( this.IsTrackingViewState );

					string key = null;
					if ( this.Index > -1 )
						key = "ra" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.rowAlternateStyle, null, GridStyleRole.Alt, UltraGridLayout.PRI_AltItem, key );					
				}

				return this.rowAlternateStyle;
			}
		}

		/// <summary>
		/// Indicates whether or not row alternate styling is applied
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowAlternateStyling")]
		[ DefaultValue( DefaultableBoolean.Default ) ]
		[NotifyParentProperty(true)]
		public DefaultableBoolean RowAlternateStyling
		{
			get
			{
				if ( this.ViewState["RowAlternateStyling"] != null )
					return (DefaultableBoolean)this.ViewState["RowAlternateStyling"];

				return DefaultableBoolean.Default;
			}

			set
			{
				//Don't set the value in the viewstate if it
				//is default
				if ( value == DefaultableBoolean.Default )
					this.ViewState.Remove("RowAlternateStyling");
				else
					this.ViewState["RowAlternateStyling"] = value;
			}
		}

		/// <summary>
		/// Indicates whether or not row alternate styling is applied
		/// </summary>
		internal bool RowAlternateStylingResolved
		{
			get
			{
				return ( this.RowAlternateStyling != DefaultableBoolean.Default || this.lo == null ) ?
					this.RowAlternateStyling != DefaultableBoolean.False :
					this.lo.RowAlternateStylingDefault != DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle RowAlternateStyleMerged
		{
			get
			{
				if ( this.rowAlternateStyleMerged == null )
				{
					this.rowAlternateStyleMerged = new GridItemStyle( this.Grid );

					//Important to merge in the row style so that we don't miss
					//it if no row alternate style is specified.
					if ( this.HasRowStyle )
						this.rowAlternateStyleMerged.CopyFrom( this.RowStyle );

					if ( this.HasRowAlternateStyle )
						this.rowAlternateStyleMerged.CopyFrom( this.RowAlternateStyle );

					if ( this.Layout.MergeStyles )
					{
						this.rowAlternateStyleMerged.MergeWith( this.Layout.RowAlternateStyleMerged );
						this.rowAlternateStyleMerged.MergeWith( this.Layout.RowAlternateStyleMerged, "height" );
					}

					//If a style class is specified then don't use the optimized
					//table rendering because we won't be able to specify a class
					//name on any content divs that we output.
					if ( this.rowAlternateStyleMerged.CssClass.Length > 0 )
						this.OptSelectRow = false;
					else if ( !this.HasRowAlternateStyle && OptSelectRow )
						OptSelectRow = this.Layout.OptSelectRow;
				}

				return this.rowAlternateStyleMerged;
			}

			set
			{
				this.rowAlternateStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion RowAlternateStyle
		#endregion //Appearance

		#region Behavior

		#region Columns
		/// <summary>
		/// A ColumnsCollection object that contains a collection of UltraGridColumns object.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Columns")]
		[Editor("Infragistics.WebUI.UltraWebGrid.ColumnsEditor, Fensarix.WebUI.UltraWebGrid.v" + AssemblyVersion.MajorMinor + ".Design, Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]
		public ColumnsCollection Columns
		{
			get
			{
				if ( this.columns == null )
				{
					this.columns = new ColumnsCollection( );
					this.columns.setBand( this );
				}

				return this.columns;
			}
		}

		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeColumns( )
		{
			return ( this.columns != null &&
				this.columns.Count > 0 );
		}

		/// <summary>
		/// Removes all the columns of the band.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		public void ResetColumns( )
		{
			if ( this.ShouldSerializeColumns() == false )
				return;

			this.columns.Clear( );

			if ( this.lo != null )
			{
				UltraWebGrid grid = this.lo.Grid;

				if ( grid != null && grid.IsDesign )
				{
					Infragistics.WebUI.Shared.Style.UpdateDesigner( grid, "Columns" );
					Infragistics.WebUI.Shared.Style.UpdateDesigner( grid, "Bands" );
				}
			}
		}

		internal void setColumns( ColumnsCollection columns )
		{
			if ( null != this.columns )
				this.columns.Clear( );

			this.columns = columns;

			for ( int i = 0; i < columns.Count; i ++ )
			{
				int idx = this.HeaderLayout.Add( columns[i].Header );
				
				columns[i].Header.RowLayoutColumnInfo.OriginX = idx;

				idx = this.FooterLayout.Add( columns[i].Footer );
				columns[i].Footer.RowLayoutColumnInfo.OriginX = idx;
			}
		}
		#endregion //Columns		

		#region DefaultColWidth


		/// <summary>
		/// Gets or sets a default width to use for the columns.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_DefaultColWidth")]
		[ DefaultValue( typeof( Unit ), "" ) ]
		[NotifyParentProperty(true)]
		public Unit DefaultColWidth
		{
			get
			{
				object val = this.ViewState["DefaultColWidth"];
				if ( val != null )
					return (Unit)val;

				return Unit.Empty;
			}

			set
			{
				this.ViewState["DefaultColWidth"] = value;
			}
		}
		#endregion DefaultColWidth

		#region DefaultRowHeight
		/// <summary>
		/// Use this property to set the height for the rows in a grid band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_DefaultRowHeight")]
		[ DefaultValue( typeof( Unit ), "" ) ]
		[NotifyParentProperty(true)]
		public Unit DefaultRowHeight
		{
			get
			{
				object val = this.ViewState["DefaultRowHeight"];
				if ( val != null )
					return (Unit)val;

				return Unit.Empty;
			}

			set
			{
				this.ViewState["DefaultRowHeight"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the band's row height
		/// </summary>
		internal Unit RowHeightResolved
		{
			get
			{
				return ( this.DefaultRowHeight.IsEmpty ) ?
					this.lo.RowHeightDefault :
					this.DefaultRowHeight;
			}
		}
		#endregion //DefaultRowHeight

		#region IndentationType
		/// <summary>
		/// Indentation types can be Flat, Cascading and CascadingWithinRow. 
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_IndentationType")]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(IndentationType.NotSet)]
		public IndentationType IndentationType
		{
			get
			{
				object val = this.ViewState["IndentationType"];
				if ( val != null )
					return (IndentationType)val;

				return IndentationType.NotSet;
			}

			set
			{
				this.ViewState["IndentationType"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IndentationType IndentationTypeResolved
		{
			get
			{
				return ( this.IndentationType != IndentationType.NotSet ) ?
					this.IndentationType :
					this.lo.IndentationTypeDefault;
			}
		}
		#endregion //IndentationType

		#region FilterOptions

		/// <summary>
		/// Returns the object that holds the filtering settings of the band.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridBand_P_FilterOptions")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public FilterOptions FilterOptions
		{
			get
			{
				if ( this.filterOptions == null )
				{
					this.filterOptions = new FilterOptions();
					this.filterOptions.Band = this;
					if ( this.IsTrackingViewState )
						((IStateManager)this.filterOptions).TrackViewState();
				}

				return this.filterOptions;
			}
		}

		internal RowFiltering AllowRowFilteringResolved
		{
			get
			{
				FilterOptions fo = this.FilterOptions;

				if ( fo.AllowRowFiltering != RowFiltering.NotSet )
					return fo.AllowRowFiltering;

				if ( this.lo != null )
					return this.lo.AllowRowFilteringResolved;

				return RowFiltering.NotSet;
			}
		}

		internal bool FilterServerSide
		{
			get
			{
				if ( this.Grid._filterColumnForDataAck == null && !this.IsGrouped() )
				{
					if ( this.AllowRowFilteringResolved == RowFiltering.OnServer )
						return true;

					if ( this.Grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml &&
						this.AllowRowFilteringResolved == RowFiltering.OnClient )
						return true;
				}

				return false;
			}
		}

		internal RowFilterMode RowFilterModeResolved
		{
			get
			{
				FilterOptions fo = this.FilterOptions;

				if ( fo.RowFilterMode != RowFilterMode.NotSet )
					return fo.RowFilterMode;

				if ( this.lo != null )
					return this.lo.RowFilterModeResolved;

				return RowFilterMode.NotSet;
			}
		}

		internal ShowFilterString ShowAllConditionResolved
		{
			get
			{
				FilterOptions fo = this.FilterOptions;

				if ( fo.ShowAllCondition != ShowFilterString.NotSet )
					return fo.ShowAllCondition;

				return this.lo.ShowAllConditionResolved;
			}
		}

		internal ShowFilterString ShowEmptyConditionResolved
		{
			get
			{
				FilterOptions fo = this.FilterOptions;

				if ( fo.ShowEmptyCondition != ShowFilterString.NotSet )
					return fo.ShowEmptyCondition;

				return this.lo.ShowEmptyConditionResolved;
			}
		}

		internal ShowFilterString ShowNonEmptyConditionResolved
		{
			get
			{
				FilterOptions fo = this.FilterOptions;

				if ( fo.ShowNonEmptyCondition != ShowFilterString.NotSet )
					return fo.ShowNonEmptyCondition;

				return this.lo.ShowNonEmptyConditionResolved;
			}
		}

		internal DefaultableBoolean ApplyOnAddResolved
		{
			get
			{
				FilterOptions fo = this.FilterOptions;

				if ( fo.ApplyOnAdd != DefaultableBoolean.Default )
					return fo.ApplyOnAdd;

				return this.lo.ApplyOnAddResolved;
			}
		}

		internal DefaultableBoolean GatherFilterDataResolved
		{
			get
			{
				DefaultableBoolean retVal = this.FilterOptions.GatherFilterData;

				if ( retVal == DefaultableBoolean.Default )
					retVal = this.lo.GatherFilterDataResolved;

				return retVal;
			}
		}

		internal DefaultableBoolean FilterIconResolved
		{
			get
			{
				DefaultableBoolean retVal = this.FilterOptions.FilterIcon;

				if ( retVal == DefaultableBoolean.Default )
					retVal = this.lo.FilterIconResolved;

				return retVal;
			}
		}

		#endregion //FilterOptions

		#region Expandable
		/// <summary>
		/// Specifies how the expand button is displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Expandable")]
		[ DefaultValue( Expandable.NotSet ) ]
		[NotifyParentProperty(true)]
		public Expandable Expandable
		{
			get
			{
				object val = this.ViewState["Expandable"];
				if ( val != null )
					return (Expandable)val;

				return Expandable.NotSet;
			}

			set
			{
				this.ViewState["Expandable"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the Expandable
		/// </summary>
		internal Expandable ExpandableResolved
		{
			get
			{
				return ( this.Expandable != Expandable.NotSet ) ?
					this.Expandable : 
					this.lo.ExpandableDefault;
			}
		}
		#endregion //Expandable

		#region Index
		/// <summary>
		/// Returns the index of the band in the bands collection.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraGridBand_P_Index")]
		[DefaultValue( 0 )]
		public int Index
		{
			get
			{
				if ( this.PrimaryCollection == null )
					return -1;

				BandsCollection collection = (BandsCollection)this.PrimaryCollection;

				return collection.IndexOf( this );
			}
		}

		internal void setPrimaryCollection( BandsCollection bands )
		{
			this.PrimaryCollection = bands;
		}
		#endregion //Index

		#region Tag
		/// <summary>
		/// Custom data that you can associate with the band.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag
		{
			get
			{
				object val = this.ViewState["Tag"];
				if ( val != null )
					return val;

				return null;
			}

			set
			{
				this.ViewState["Tag"] = value;
			}
		}

		#endregion //Tag

		#region AllowAdd

		/// <summary>
		/// Gets or sets a default value for the button used for adding new rows.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AddButtonCaption")]
		[ DefaultValue( "" ) ]
		[NotifyParentProperty(true)]
		public string AddButtonCaption
		{
			get
			{
				object val = this.ViewState["AddButtonCaption"];
				if ( val != null )
					return (string)val;

				return string.Empty;
			}

			set
			{
				this.ViewState["AddButtonCaption"] = value;
			}
		}

		/// <summary>
		/// Gets or sets a default ToolTip text for the button used for adding the new row.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AddButtonToolTipText")]
		[ DefaultValue( "" ) ]
		[NotifyParentProperty(true)]
		public string AddButtonToolTipText
		{
			get
			{
				object val = this.ViewState["AddButtonToolTipText"];
				if ( val != null )
					return (string)val;

				return string.Empty;
			}

			set
			{
				this.ViewState["AddButtonToolTipText"] = value;
			}
		}

		/// <summary>
		/// Specifies if new rows can be added for a band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AllowAdd")]
		[DefaultValue(AllowAddNew.NotSet)]
		[NotifyParentProperty(true)]
		public AllowAddNew AllowAdd
		{
			get
			{
				object val = this.ViewState["AllowAdd"];
				if ( val != null )
					return (AllowAddNew)val;

				return AllowAddNew.NotSet;
			}

			set
			{
				this.ViewState["AllowAdd"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value out of the local and layout's collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowAddNew AllowAddResolved
		{
			get
			{
				if ( this.AllowAdd != AllowAddNew.NotSet )
					return this.AllowAdd;

				return this.lo.AllowAddNewDefault;
			}
		}

		#endregion //AllowAdd

		#region AllowDelete
		/// <summary>
		/// Specifies if rows can be deleted from a grid band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AllowDelete")]
		[ DefaultValue( AllowDelete.NotSet ) ]
		[NotifyParentProperty(true)]
		public AllowDelete AllowDelete
		{
			get
			{
				object val = this.ViewState["AllowDelete"];
				if ( val != null )
					return (AllowDelete)val;

				return AllowDelete.NotSet;
			}

			set
			{
				this.ViewState["AllowDelete"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the band's AllowDelete
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowDelete AllowDeleteResolved
		{
			get
			{
				return ( this.AllowDelete != AllowDelete.NotSet ) ?
					this.AllowDelete : this.lo.AllowDeleteDefault;
			}
		}
		#endregion //AllowDelete

		#region HeaderClickAction
		/// <summary>
		/// Determines when the column header clicking performs sorting or shows/hides AddNew button.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_HeaderClickAction")]
		[ DefaultValue(typeof(HeaderClickAction), "NotSet") ]
		[NotifyParentProperty(true)]
		public HeaderClickAction HeaderClickAction
		{
			get
			{
				object val = this.ViewState["HeaderClickAction"];
				if ( val != null )
					return (HeaderClickAction)val;

				return HeaderClickAction.NotSet;
			}

			set
			{
				this.ViewState["HeaderClickAction"] = value;
			}
		}
		#endregion //HeaderClickAction

		#region HeaderStyle
		///<summary>
		///Returns the style object for header styles in a grid band.
		///</summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_HeaderStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]
		public GridItemStyle HeaderStyle
		{
			get
			{
				if ( this.headerStyle == null )
				{
					this.headerStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rh" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.headerStyle, null, GridStyleRole.Header, UltraGridLayout.PRI_Header, key );										
				}
	
				return this.headerStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle HeaderStyleMerged
		{
			get
			{
				if ( this.headerStyleMerged == null )
				{
					this.headerStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasHeaderStyle )
						this.headerStyleMerged.CopyFrom( this.HeaderStyle );

					if ( this.Layout.MergeStyles )
					{
						this.headerStyleMerged.MergeWith( this.Layout.HeaderStyleMerged );
						this.headerStyleMerged.MergeWith( this.Layout.HeaderStyleMerged, "height" );
					}
				}

				return this.headerStyleMerged;
			}

			set
			{
				this.headerStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion HeaderStyle

		#region SelectedHeaderStyle

		/// <summary>
		/// Returns an CssStyle object that controls the style for selected header cells in a grid band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_SelectedHeaderStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		public GridItemStyle SelectedHeaderStyle
		{
			get
			{
				if ( this.selectedHeaderStyle == null )
				{
					this.selectedHeaderStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.selectedHeaderStyle, null, GridStyleRole.SelHeader, UltraGridLayout.PRI_SelectionOverride, "rhs" + this.Index.ToString() );										
				}

				return this.selectedHeaderStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get
			{
				if ( this.selectedHeaderStyleMerged == null )
				{
					this.selectedHeaderStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasSelectedHeaderStyle )
						this.selectedHeaderStyleMerged.CopyFrom( this.SelectedHeaderStyle );

					if ( this.lo.MergeStyles )
					{
						this.selectedHeaderStyleMerged.MergeWith( this.SelectedRowStyleMerged );
						this.selectedHeaderStyleMerged.MergeWith( this.HeaderStyleMerged );
					}
				}

				return this.selectedHeaderStyleMerged;
			}

			set
			{
				this.selectedHeaderStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //SelectedHeaderStyle

		#region Hidden
		/// <summary>
		/// returns or sets a whether a band is hidden or visible in the UltraWebGrid. Also, use Hidden to show or hide hierarchical information.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Hidden")]
		[ DefaultValue( false ) ]
		[NotifyParentProperty(true)]
		public bool Hidden
		{
			get
			{
				object val = this.ViewState["Hidden"];
				return ( val == null ) ? 
					false : (bool)val;
			}

			set
			{
				this.ViewState["Hidden"] = value;
			}
		}
		#endregion Hidden

		#region Indentation
		/// <summary>
		/// gets or sets the number of pixels to indent a row if it has children.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_Indentation")]
		[DefaultValue( indentationDefault )]
		[NotifyParentProperty(true)]
		public int Indentation
		{
			get
			{
				object val = this.ViewState["Indentation"];
				if ( val != null )
					return (int)val;

				return indentationDefault;
			}

			set
			{
				this.ViewState["Indentation"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int IndentationResolved
		{
			get
			{
				int retVal = this.Layout.IndentationDefault;

				if ( this.Indentation != indentationDefault )
					retVal = this.Indentation;

				return retVal;
			}
		}

		/// <summary>
		/// Method added to support IE6 where we should not allow for 2 rendered goups
		/// without a space between them
		/// </summary>
		/// <param name="forceCalc"></param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="note">Note: this member is for internal infrastructure use and is not intended to be used directly from your code.</para>
		/// </remarks>
		internal string GetIndentationString( bool forceCalc )
		{
			if (this.lo.Grid.StandardsMode && this.lo.Browser == BrowserTarget.IE6 )
			{
				if ( this.Index == 0 ||
					this.Index != 0 && ( this.IndentationType != IndentationType.Flat ) &&
					( this.lo.IndentationTypeDefault !=  IndentationType.Flat ||
					this.IndentationType != IndentationType.NotSet ))
				{
					Unit u = GridItemStyle.CalcWidthMinus( 
						this.HeaderStyleMerged, 
						this.IndentationResolved, 
						this.BorderCollapseResolved == BorderCollapse.Collapse );

					if ( u.Value <= 0 )
						return "1px";

					return u.ToString();
				}
			}

			return this.IndentationResolved.ToString() + "px";
		}
		#endregion Indentation

		#region SortedColumns
		/// <summary>
		/// Indicates whether there are any sorted columns in the band.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSortedColumns
		{
			get
			{
				return ( this.sortedColumns != null && 
						this.sortedColumns.Count != 0 );
			}
		}

		/// <summary>
		/// A Columns collection that includes all the columns in the band that are sorted.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public SortedColsCollection SortedColumns
		{
			get
			{
				if ( this.sortedColumns == null )
				{
					this.sortedColumns = new SortedColsCollection( );
					this.sortedColumns.setBand( this );
				}

				return this.sortedColumns;
			}
		}

		#endregion //SortedColumns

		#region ColFootersVisible


		/// <summary>
		/// Specifies whether column fotters are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_ColFootersVisible")]
		[ DefaultValue( typeof( ShowMarginInfo ), "NotSet" ) ]
		[NotifyParentProperty(true)]
		public ShowMarginInfo ColFootersVisible
		{
			get
			{
				object val = this.ViewState["ColFootersVisible"];
				if ( val != null )
					return (ShowMarginInfo)val;

				return ShowMarginInfo.NotSet;
			}

			set
			{
				this.ViewState["ColFootersVisible"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value out of the local and layout's properties.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ShowMarginInfo ColFootersVisibleResolved
		{
			get
			{
				return ( this.ColFootersVisible != ShowMarginInfo.NotSet ) ?
					this.ColFootersVisible	: this.lo.ColFootersVisibleDefault;
			}
		}

		#endregion ColFootersVisible

		#region ColHeadersVisible

		/// <summary>
		/// Specifies whether column headers are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_ColHeadersVisible")]
		[ DefaultValue( typeof( ShowMarginInfo ), "NotSet" ) ]
		[NotifyParentProperty(true)]
		public ShowMarginInfo ColHeadersVisible
		{
			get
			{
				object val = this.ViewState["ColHeadersVisible"];
				if ( val != null )
					return (ShowMarginInfo)val;

				return ShowMarginInfo.NotSet;
			}

			set
			{
				this.ViewState["ColHeadersVisible"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value out of the local and layout's properties.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ShowMarginInfo ColHeadersVisibleResolved
		{
			get
			{
				return ( this.ColHeadersVisible != ShowMarginInfo.NotSet ) ?
					this.ColHeadersVisible : this.lo.ColHeadersVisibleDefault;
			}
		}

		#endregion ColHeadersVisible

		#region CurrentRowImage

		/// <summary>
		/// Specifies an image to be drawn the current row selector.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CurrentRowImage")]
		[ DefaultValue( "" ) ]
		[ UrlProperty() ]
		[NotifyParentProperty(true)]
		public string CurrentRowImage
		{
			get
			{
				object val = this.ViewState["CurrentRowImage"];
				if ( val != null )
					return (string)val;

				return "";
			}

			set
			{
				string valueToSet = value;

				// Backslashes do not display in browsers and produce a relative path.
				valueToSet = valueToSet.Replace('\\', '/');

				ViewState["CurrentRowImage"] = valueToSet;
			}
		}

		/// <summary>
		/// Resolved version of the CurrentRowImage
		/// </summary>
		internal string CurrentRowImageResolved
		{
			get
			{
				return ( this.CurrentRowImage == "" ) ?
					this.lo.ImageUrls.CurrentRowImageResolved :
					this.LocalImgPath(this.CurrentRowImage, "ig_tblTri.gif");
			}
		}

		#endregion CurrentRowImage

		#region CurrentEditRowImage

		/// <summary>
		/// Specifies an image to be drawn in the row selector for the row in edit mode.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CurrentEditRowImage")]
		[ DefaultValue( "" ) ] 
		[ UrlProperty() ]
		[NotifyParentProperty(true)]
		public string CurrentEditRowImage
		{
			get
			{
				object val = this.ViewState["CurrentEditRowImage"];
				if ( val != null )
					return (string)val;

				return "";
			}

			set
			{
				string valueToSet = value;

				// Backslashes do not display in browsers and produce a relative path.
				valueToSet = valueToSet.Replace('\\', '/');

				ViewState["CurrentEditRowImage"] = valueToSet;
			}
		}

		/// <summary>
		/// Fully resolved version of the CurrentEditRowImage
		/// </summary>
		internal string CurrentEditRowImageResolved
		{
			get
			{
				return ( this.CurrentEditRowImage == "" ) ?
					this.lo.ImageUrls.CurrentEditRowImageResolved :
					this.LocalImgPath(this.CurrentEditRowImage, "ig_tblTriEdit.gif");
			}
		}
		#endregion CurrentEditRowImage

		#region CollapseImage
		/// <summary>
		/// Specifies an image to be drawn in the collapse button.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CollapseImage")]
		[ DefaultValue( "" ) ] 
		[ UrlProperty() ]
		[NotifyParentProperty(true)]
		public string CollapseImage
		{
			get
			{
				object val = this.ViewState["CollapseImage"];
				if ( val != null )
					return (string)val;

				return "";
			}

			set
			{
				string valueToSet = value;

				// Backslashes do not display in browsers and produce a relative path.
				valueToSet = valueToSet.Replace('\\', '/');

				ViewState["CollapseImage"] = valueToSet;
			}
		}

		// This function constructs the path for the image file to be displayed on the grid, based on the input passed.
		private string LocalImgPath(string img, string defImg)
		{
			if ( img != null &&
				( img.StartsWith("/") || img.StartsWith(@"./") || img.StartsWith(@"../") || img.StartsWith(@"~") ) )
			{
				return Infragistics.WebUI.Shared.Util.ClientScript.ResolveUrl(img, this.lo.Grid);
			}
			else if ( string.IsNullOrEmpty( this.lo.ImageUrls.ImageDirectory ) && 
					string.IsNullOrEmpty( img ) &&
					!Infragistics.WebUI.Shared.Util.ClientScript.IsScriptDirectoryDefinedInConfig(this.lo.Grid) )
			{
				return Infragistics.WebUI.Shared.Util.ClientScript.GetWebResourceUrl( this.lo.Grid.Page, typeof(UltraWebGrid), @"Infragistics.WebUI.UltraWebGrid.img." + defImg);
			}

			if ( img == null || img == "" )
				img = defImg;

			if ( lo.ImageUrls.ImageDirectory == null )
				lo.ImageUrls.ImageDirectory = "";

			return Infragistics.WebUI.Shared.Util.ClientScript.ResolveImageDirectory(lo.ImageUrls.ImageDirectory, this.lo.Grid) + img;
		}
		
		/// <summary>
		/// Resolved version of the CollapseImage
		/// </summary>
		internal string CollapseImageResolved
		{
			get
			{

				return ( this.CollapseImage == "" ) ?
					this.lo.ImageUrls.CollapseImageResolved : 
					this.LocalImgPath(this.CollapseImage, "ig_tblMinus.gif");
			}
		}
		#endregion CollapseImage

		#region ExpandImage
		/// <summary>
		/// Specifies an image to be drawn in the expand button.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_ExpandImage")]
		[ DefaultValue( "" ) ] 
		[ UrlProperty() ]
		[NotifyParentProperty(true)]
		public string ExpandImage
		{
			get
			{
				object val = this.ViewState["ExpandImage"];
				if ( val != null )
					return (string)val;

				return "";
			}

			set
			{
				string valueToSet = value;

				// Backslashes do not display in browsers and produce a relative path.
				valueToSet = valueToSet.Replace('\\', '/');

				ViewState["ExpandImage"] = valueToSet;
			}
		}

		/// <summary>
		/// Resolved version of the ExpandImage
		/// </summary>
		internal string ExpandImageResolved
		{
			get
			{
				return ( this.ExpandImage == "" ) ?
					this.lo.ImageUrls.ExpandImageResolved : 
					this.LocalImgPath(this.ExpandImage, "ig_tblPlus.gif");
			}
		}
		#endregion ExpandImage

		#region Grid

		/// <summary>
		/// Returns the grid to which the band belongs.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraWebGrid Grid
		{
			get
			{
				return ( this.lo != null ) ? this.lo.Grid : null;
			}
		}

		#endregion Grid

		#region Layout

		/// <summary>
		/// Returns the layout object to which the specified band belongs.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ DefaultValue(null) ]
		internal UltraGridLayout Layout
		{
			get { return this.lo; }

			set
			{ 
				this.lo = value;
				if ( this.lo != null &&
					! this.optSelectRow )
					this.lo.OptSelectRow = this.optSelectRow; 
			}
		}
		#endregion Layout

		#region SelectTypeCell

		/// <summary>
		/// Specifies selection capabilities of cells.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_SelectTypeCell")]
		[NotifyParentProperty(true)]
		[ DefaultValue( typeof( SelectType ), "NotSet" ) ]
		public SelectType SelectTypeCell
		{
			get
			{
				object val = this.ViewState["SelectTypeCell"];
				if ( val != null )
					return (SelectType)val;

				return SelectType.NotSet;
			}

			set
			{
				this.ViewState["SelectTypeCell"] = value;
			}
		}

		#endregion //SelectTypeCell

		#region SelectTypeRow

		/// <summary>
		/// Specifies selection capabilities of rows.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_SelectTypeRow")]
		[NotifyParentProperty(true)]
		[ DefaultValue( typeof( SelectType ), "NotSet" ) ]
		public SelectType SelectTypeRow
		{
			get
			{
				object val = this.ViewState["SelectTypeRow"];
				if ( val != null )
					return (SelectType)val;

				return SelectType.NotSet;
			}

			set
			{
				this.ViewState["SelectTypeRow"] = value;
			}
		}

		#endregion //SelectTypeRow

		#region SelectTypeCol

		/// <summary>
		/// Specifies selection capabilities of columns.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_SelectTypeCol")]
		[NotifyParentProperty(true)]
		[ DefaultValue( typeof( SelectType ), "NotSet" ) ]
		public SelectType SelectTypeCol
		{
			get
			{
				object val = this.ViewState["SelectTypeCol"];
				if ( val != null )
					return (SelectType)val;

				return SelectType.NotSet;
			}

			set
			{
				this.ViewState["SelectTypeCol"] = value;
			}
		}

		#endregion //SelectTypeCol

		#region CellClickAction

		/// <summary>
		/// Determines when the grid puts a cell into Edit Mode.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CellClickAction")]
		[NotifyParentProperty(true)]
		[ DefaultValue( typeof( CellClickAction ), "NotSet" ) ]
		public CellClickAction CellClickAction
		{
			get
			{
				object val = this.ViewState["CellClickAction"];
				if ( val != null )
					return (CellClickAction)val;

				return CellClickAction.NotSet;
			}

			set
			{
				this.ViewState["CellClickAction"] = value;
			}
		}
		#endregion CellClickAction

		#region CellPadding
		/// <summary>
		/// Sets the cellpadding value for the entire band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CellPadding")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		public int CellPadding
		{
			get
			{
				object val = this.ViewState["CellPadding"];
				if ( val != null )
					return (int)val;

				return 0;
			}

			set
			{
				this.ViewState["CellPadding"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the band's CellPadding
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CellPaddingResolved
		{
			get
			{
				return ( this.CellPadding != 0 ) ?
					this.CellPadding : this.lo.CellPaddingDefault;
			}
		}
		#endregion //CellPadding

		#region CellSpacing
		/// <summary>
		/// Sets the cellspacing value for the entire band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CellSpacing")]
		[NotifyParentProperty(true)]
		[DefaultValue(0)]
		public int CellSpacing
		{
			get
			{
				object val = this.ViewState["CellSpacing"];
				if ( val != null )
					return (int)val;

				return 0;
			}

			set
			{
				this.ViewState["CellSpacing"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the band's CellSpacing
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CellSpacingResolved
		{
			get
			{
				return ( this.CellSpacing != 0 ) ?
					this.CellSpacing : this.lo.CellSpacingDefault;
			}
		}
		#endregion //CellSpacing

		#region AllowRowNumbering

		/// <summary>
		/// Specifies automatic numbering for rows in a grid band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AllowRowNumbering")]
		[NotifyParentProperty(true)]
		[DefaultValue(RowNumbering.NotSet)]
		public RowNumbering AllowRowNumbering
		{
			get
			{
				object val = this.ViewState["AllowRowNumbering"];
				if ( val != null )
					return (RowNumbering)val;

				return RowNumbering.NotSet;
			}

			set
			{
				this.ViewState["AllowRowNumbering"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the band's AllowRowNumbering
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowNumbering AllowRowNumberingResolved
		{
			get
			{
				if ( this.AllowRowNumbering != RowNumbering.NotSet )
					return this.AllowRowNumbering;

				return (this.lo.AllowRowNumberingDefault != RowNumbering.NotSet) ?
					this.lo.AllowRowNumberingDefault : RowNumbering.None;
			}
		}
		#endregion //AllowRowNumbering

		#region CurrentRowNumber

		/// <summary>
		/// Called during rendering.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal long CurrentRowNumber
		{
			get
			{
				return this.currentRowNumber;
			}
			set
			{
				this.currentRowNumber = value;
			}
		}
		#endregion //CurrentRowNumber

		#region AllowUpdate

		/// <summary>
		/// Specifies if the current template and rows be updated.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AllowUpdate")]
		[NotifyParentProperty(true)]
		[ DefaultValue( typeof( AllowUpdate ), "NotSet" ) ]
		public AllowUpdate AllowUpdate
		{
			get
			{
				object val = this.ViewState["AllowUpdate"];
				if ( val != null )
					return (AllowUpdate)val;

				return AllowUpdate.NotSet;
			}

			set
			{
				// Do not allow setting to Yes or RowTemplateOnly
				// if the layout is read only
				if ( this.lo != null &&
					this.lo.ReadOnly != ReadOnly.NotSet )
				{
					switch ( value )
					{
						case AllowUpdate.Yes:
						case AllowUpdate.RowTemplateOnly:
							return;
					}
				}

				this.ViewState["AllowUpdate"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved version of the AllowUpdate property.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowUpdate AllowUpdateResolved
		{
			get
			{
				return ( this.AllowUpdate != AllowUpdate.NotSet ) ?
					this.AllowUpdate : this.lo.AllowUpdateDefault;
			}
		}

		#endregion //AllowUpdate

		#region AllowSorting

		/// <summary>
		/// Specifies if columns can be sorted.
		/// </summary>
		[NotifyParentProperty(true)]
		[ DefaultValue( AllowSorting.NotSet ) ]
		[LocalizedDescription("LD_UltraGridBand_P_AllowSorting")]
		public AllowSorting AllowSorting
		{
			get
			{
				object val = this.ViewState["AllowSorting"];
				if ( val != null )
					return (AllowSorting)val;

				return AllowSorting.NotSet;
			}

			set
			{
				this.ViewState["AllowSorting"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value out of the local and layout's collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSorting AllowSortingResolved
		{
			get
			{
				if ( this.AllowSorting != AllowSorting.NotSet )
					return this.AllowSorting;

				return this.lo.AllowSortingDefault;
			}
		}

		// Added to resolve the AllowSorting behavior.
		internal bool SortServerSide
		{
			get
			{
				if (this.AllowSortingResolved == AllowSorting.Yes)
					return true;
				else if (this.AllowSortingResolved == AllowSorting.OnClient &&
						Grid.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml )
					return true;
				return false;
			}
		}

		#endregion //AllowSorting		

		#region AllowColSizing

		/// <summary>
		/// Specifies whether the user can resize columns and, if so, in which direction.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AllowColSizing")]
		[NotifyParentProperty(true)]
		[ DefaultValue( AllowSizing.NotSet ) ]
		public AllowSizing AllowColSizing
		{
			get
			{
				object val = this.ViewState["AllowColSizing"];
				if ( val != null )
					return (AllowSizing)val;

				return AllowSizing.NotSet;
			}

			set
			{
				this.ViewState["AllowColSizing"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value out of the local and layout's collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSizing AllowColSizingResolved
		{
			get
			{
				return ( this.AllowColSizing != AllowSizing.NotSet ) ?
					this.AllowColSizing : 
					this.lo.AllowColSizingDefault;
			}
		}

		#endregion //AllowColSizing

		#region RowSizing

		/// <summary>
		/// Specifies whether the user can resize rows and, if so, in which direction.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_RowSizing")]
		[NotifyParentProperty(true)]
		[ DefaultValue( AllowSizing.NotSet ) ]
		public AllowSizing RowSizing
		{
			get
			{
				object val = this.ViewState["RowSizing"];
				if ( val != null )
					return (AllowSizing)val;

				return AllowSizing.NotSet;
			}

			set
			{
				this.ViewState["RowSizing"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved version of this object that may have come from the layout if not set at this level
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public AllowSizing RowSizingResolved
		{
			get
			{
				return ( this.RowSizing != AllowSizing.NotSet ) ?
					this.RowSizing : this.Layout.RowSizingDefault;
			}
		}

		#endregion RowSizing

		#endregion Behavior

		#region Footer

		#region FooterStyle
		/// <summary>
		/// Returns a style object that manages the footer row styles in a grid band.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_FooterStyle")]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		public GridItemStyle FooterStyle
		{
			get
			{
				if ( this.footerStyle == null )
				{
					this.footerStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rf" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.footerStyle, null, GridStyleRole.Footer, UltraGridLayout.PRI_Footer, key );										
				}

				return this.footerStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				if ( this.footerStyleMerged == null )
				{
					this.footerStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasFooterStyle )
						this.footerStyleMerged.CopyFrom( this.FooterStyle );

					if ( this.Layout.MergeStyles )
					{
						//It's important to apply the header style here
						//so that the footerStyle doesn't just inherit default values
						//from other style collections before getting a chance to get 
						//the values from the grid default header style collections.
						if ( this.HasHeaderStyle )
						{
							this.footerStyleMerged.MergeWith( this.HeaderStyle );
							this.footerStyleMerged.MergeWith( this.HeaderStyle, "height" );
						}

						// Merge in defaults
						this.footerStyleMerged.MergeWith( this.Layout.FooterStyleMerged );
						this.footerStyleMerged.MergeWith( this.Layout.FooterStyleMerged, "height" );

						// Apply header style default if none of the default header styles apply.
						this.footerStyleMerged.MergeWith( this.Layout.HeaderStyleDefault, "height" );
					}
				}

				return this.footerStyleMerged;
			}
            
			set
			{
				this.footerStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Indicates whether this object has a FooterStyle set explicilty.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFooterStyle
		{
			get
			{
				return null != this.footerStyle;
			}
		}

		#endregion FooterStyle

		#endregion Footer

		/// <summary>
		/// Returns whether this band is a descendant of the input band.
		/// </summary>
		internal bool IsDescendantOfBand( UltraGridBand band )
		{
			return this.Index > band.Index;
		}

		internal bool IsTrivialDescendantOf( UltraGridBand band )
		{
			return this.Index >= band.Index;
		}

		internal bool IsGrouped()
		{
			return	this.Layout.ViewType == ViewType.OutlookGroupBy && 
				this.SortedColumns.Count > 0 &&
				this.SortedColumns[0].IsGroupByColumn;
		}

		#region GridLines
		/// <summary>
		/// Specifies whether grid lines are displayed and which ones (see GridLines).
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_GridLines")]
		[NotifyParentProperty(true)]
		[ DefaultValue( UltraGridLines.NotSet ) ]
		public UltraGridLines GridLines
		{
			get
			{
				object val = this.ViewState["GridLines"];
				if ( val != null )
					return (UltraGridLines)val;

				return UltraGridLines.NotSet;
			}

			set
			{
				this.ViewState["GridLines"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value from the local and/or layout's objects.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridLines GridLinesResolved
		{
			get
			{
				return ( this.GridLines != UltraGridLines.NotSet ) ?
					this.GridLines : this.lo.GridLinesDefault;
			}
		}

		#endregion GridLines

		#region GroupByRowDescriptionMask

		/// <summary>
		/// Specifies the format of the label shown in group-by rows.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_GroupByRowDescriptionMask")]
		[ DefaultValue( "[caption] : [value] ([count])" ) ]
		[NotifyParentProperty(true)]
		public string GroupByRowDescriptionMask
		{
			get
			{
				object val = this.ViewState["GroupByRowDescriptionMask"];
				if ( val != null )
					return (string)val;

				return groupByRowDescriptionMaskDefault;
			}

			set
			{
				this.ViewState["GroupByRowDescriptionMask"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value from the local and/or layout's objects.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public string GroupByRowDescriptionMaskResolved
		{
			get
			{
				return ( groupByRowDescriptionMaskDefault.Equals( this.GroupByRowDescriptionMask ) ) ?
					this.lo.GroupByRowDescriptionMaskDefault : this.GroupByRowDescriptionMask;
			}
		}

		#endregion GroupByRowDescriptionMask

		#region NullText

		/// <summary>
		/// Specifies the text to display in grid cells when the cell's underlying column value is null.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_NullText")]
		[ DefaultValue( "" ) ]
		[NotifyParentProperty(true)]
		public string NullText
		{
			get
			{
				object val = this.ViewState["NullText"];
				if ( val != null )
					return (string)val;

				return "";
			}

			set
			{
				this.ViewState["NullText"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the band's nulltext
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string NullTextResolved
		{
			get
			{
				string retVal = this.Layout.NullTextDefault;

				if ( this.NullText != null &&
					this.NullText.Length > 0 )
					retVal = this.NullText;

				return retVal;
			}
		}

		#endregion //NullText

		#region ParentBand

		/// <summary>
		/// Returns the parent band of the specified band.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand ParentBand
		{
			get
			{
				if ( this.Index == 0 )
					return null;

				return this.Layout.Bands[this.Index - 1];
			}
		}

		#endregion //ParentBand

		/// <summary>
		/// Obsolete
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_BaseTableName")]
		[NotifyParentProperty(true)]
		[ DefaultValue( "" ) ]
		public string BaseTableName
		{
			get
			{
				object val = this.ViewState["BaseTableName"];
				if ( val != null )
					return (string)val;

				return string.Empty;
			}

			set
			{
				this.ViewState["BaseTableName"] = value;
			}
		}

		#region Has Methods

		#region HasRowStyle
		/// <summary>
		/// Indicates whether the row style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowStyle
		{
			get
			{
				return null != this.rowStyle;
			}			
		}

		#endregion HasRowStyle

		#region HasRowExpAreaStyle
		/// <summary>
		/// Indicates whether the row expandable area style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpAreaStyle
		{
			get
			{
				return null != this.rowExpAreaStyle;
			}
		}

		#endregion HasRowExpAreaStyle

		#region HasSelectedRowStyle
		/// <summary>
		/// Indicates whether the selected row style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedRowStyle
		{
			get
			{
				return null != this.selectedRowStyle;
			}

		}

		#endregion HasSelectedRowStyle

		#region HasEditCellStyle
		/// <summary>
		/// Indicates whether the edit cell style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasEditCellStyle
		{
			get
			{
				return null != this.editCellStyle;
			}
		}

		#endregion HasEditCellStyle

		#region HasGroupByRowStyle
		/// <summary>
		/// Indicates whether the GroupByRowStyle was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupByRowStyle
		{
			get
			{
				return null != this.groupByRowStyle;
			}
		}

		#endregion HasGroupByRowStyle

		#region HasSelectedGroupByRowStyle
		/// <summary>
		/// Indicates whether the selected Group-By row style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedGroupByRowStyle
		{
			get
			{
				return null != this.selectedGroupByRowStyle;
			}

		}

		#endregion HasSelectedGroupByRowStyle

		#region HasRowSelectorStyle
		/// <summary>
		/// Indicates whether the RowSelectorStyle was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowSelectorStyle
		{
			get
			{
				return null != this.rowSelectorStyle;
			}
		}

		#endregion HasRowSelectorStyle
		#region HasRowAlternateStyle
		/// <summary>
		/// Indicates whether the row alternate style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowAlternateStyle
		{
			get
			{
				return null != this.rowAlternateStyle;
			}
		}

		#endregion //HasRowAlternateStyle

		#region HasHeaderStyle
		/// <summary>
		/// Indicates whether the header style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderStyle
		{
			get
			{
				return null != this.headerStyle;
			}
		}

		#endregion HasHeaderStyle

		#region HasSelectedHeaderStyle
		/// <summary>
		/// Indicates whether the selected header style was ever initialized.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedHeaderStyle
		{
			get
			{
				return null != this.selectedHeaderStyle;
			}
		}

		#endregion HasSelectedHeaderStyle

		#endregion Has Methods

		#region ChildBandColumn

		/// <summary>
		/// specifies the column name used to relate a child band to the specified band
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_ChildBandColumn")]
		[LocalizedCategory("LC_Data")]
		[NotifyParentProperty(true)]
		[ DefaultValue( "" ) ]
		public string ChildBandColumn
		{
			get
			{
				object val = this.ViewState["ChildBandColumn"];
				if ( val != null )
					return (string)val;

				return string.Empty;
			}

			set
			{
				this.ViewState["ChildBandColumn"] = value;
			}
		}
		#endregion //ChildBandColumn

		#region ColumnsVersion

		internal int ColumnsVersion
		{
			get
			{
				return this.columnsVersion;
			}
		}

		internal void BumpColumnsVersion()
		{
			this.columnsVersion += 1;
		}

		#endregion //ColumnsVersion

		#region GroupByHierarchyVersion

		internal int GroupByHierarchyVersion
		{
			get
			{
				return this.groupByHierarchyVersion;
			}
		}

		internal void BumpGroupByHierarchyVersion()
		{
			this.groupByHierarchyVersion += 1;
		}

		#endregion //GroupByHierarchyVersion

		#region CalcReferenceName

		private void EnsureCalcReferenceNameInitialized()
		{
			// The Key may change, so the cached normalized name is refreshed when it does.
			if (this.cachedNormalizedCalcReferenceName == null || this.lastKey != this.Key)
			{
				this.nameOfCalcRef = this.Key;

				if (null == this.nameOfCalcRef || 0 == this.nameOfCalcRef.Length)
				{
					int index = this.Index;
					// Make sure the name we auto-create doesn't start with a digit or end with a space, 
					// because the Ref constructor will trim the name and remove the leading underscore.
					this.nameOfCalcRef = String.Format("_Band_{0}", index);

					if (this.PrimaryCollection != null)
					{
						int nameCollision = this.PrimaryCollection.IndexOf(this.nameOfCalcRef);
						if (-1 != nameCollision)
							throw new DuplicateNameException(SR.GetString("LE_BandKeyContainsReservedTag", nameCollision, index));
					}
				}

				this.nameOfCalcRef = Infragistics.WebUI.CalcEngine.RefParser.EscapeString(this.nameOfCalcRef, false);

				this.cachedNormalizedCalcReferenceName = this.nameOfCalcRef.ToLower(RefUtils.UltraCalcCulture);

				this.lastKey = this.Key;
			}
		}

		#endregion //CalcReferenceName

		#region CalcReference

		internal BandReference CalcReference
		{
			get
			{
				if (null == this.calcReference && null != this.Layout)
				{
					this.calcReference = new BandReference(this);
				}

				return this.calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get
			{
				return false == (null == this.calcReference);
			}
		}

		internal void ResetCalcReference()
		{
			if (null != this.columns)
			{
				for (int i = 0, count = this.columns.Count; i < count; ++i)
				{
					UltraGridColumn column = this.columns[i];
					if (null != column)
					{
						if (column.HasCalcReference)
						{
							column.ResetCalcReference();
						}

						if (column.HasFooter)
						{
							ColumnFooter footer = column.Footer;

							if (footer.HasCalcReference)
								footer.ResetCalcReference();
						}
					}
				}
			}

			this.lastKey = null;

			this.calcReference = null;
			this.cachedNormalizedCalcReferenceName = null;
		}

		#endregion //CalcReference

		#region FormulaErrorStyle

		/// <summary>
		/// Returns a style object that manages the error cell styles in a grid band when the Corresponding <b>Column.FormulaError</b> is set and <b>Layout.Grid.BindErrors</b> is set to Content.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyle")]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		[ DefaultValue(null)]
		public GridItemStyle FormulaErrorStyle
		{
			get
			{
				if ( this.formulaErrorStyle == null )
				{
					this.formulaErrorStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rfe" + this.Index.ToString();

					this.AppStylingParticipant.PreRegisterStyle( this.formulaErrorStyle, null, GridStyleRole.FormulaError, UltraGridLayout.PRI_FormulaError, key );
				}

				return this.formulaErrorStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FormulaErrorStyleMerged
		{
			get
			{
				if ( this.formulaErrorStyleMerged == null )
				{
					this.formulaErrorStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasFormulaErrorStyle )
						this.formulaErrorStyleMerged.CopyFrom( this.FormulaErrorStyle );

					if ( this.Layout.MergeStyles )
					{
						// Merge in defaults
						this.formulaErrorStyleMerged.MergeWith( this.Layout.FormulaErrorStyleDefault);
						this.formulaErrorStyleMerged.MergeWith( this.Layout.FormulaErrorStyleDefault, "height" );
					}
				}

				return formulaErrorStyleMerged;
			}

			set
			{
				this.formulaErrorStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Indicates whether this object has a FormulaErrorStyle set explicilty.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFormulaErrorStyle
		{
			get
			{
				return null != this.formulaErrorStyle;
			}
		}

		/// <summary>
		/// Returns the merged CssStyle object to be used for band when checking FormulaError is set.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridItemStyle FormulaErrorStyleResolved
		{
			get
			{
				if ( this.HasFormulaErrorStyle )
					return this.FormulaErrorStyle;
				else
					return this.Layout.FormulaErrorStyleDefault;
			}
		}

		#endregion //FormulaErrorStyle		

		#region NormalizedCalcReferenceName

		internal string CalcReferenceName
		{
			get
			{
				this.EnsureCalcReferenceNameInitialized();
				return this.nameOfCalcRef;
			}
		}

		internal FormulaRowIndexSource FormulaRowIndexSourceResolved
		{
			get
			{
				return FormulaRowIndexSource.RowIndex;
			}
		}

		internal string NormalizedCalcReferenceName
		{
			get
			{
				this.EnsureCalcReferenceNameInitialized();
				return this.cachedNormalizedCalcReferenceName;
			}
		}

		#endregion //NormalizedCalcReferenceName	
	
		#region Summaries
		/// <summary>
		/// Returns a collection of column summaries.
		/// </summary>
		private SummariesCollection GetSummariesCollection()
		{
			return this.summaries;
		}

		private SummariesCollection CreateSummariesCollection()
		{
			this.summaries = new SummariesCollection();
			this.getSummaries = new GetSummariesDelegate( this.GetSummariesCollection );
			return this.summaries;
		}

		internal SummariesCollection Summaries
		{
			get 
			{				
				return this.getSummaries();
			}
		}
		#endregion //Summaries

		#region NextLevelPropDescriptor
		internal PropertyDescriptor NextLevelPropDescriptor
		{
			get { return this.nextLevelPropDescriptor; }
			set { this.nextLevelPropDescriptor = value; }
		}
		#endregion //NextLevelPropDescriptor		

		#region IsInitialized
		internal bool IsInitialized
		{
			get { return this._isInitialized; }
			set { this._isInitialized = value; }
		}
		#endregion //IsInitialized

		#region PropertyDescriptors
		internal PropertyDescriptorCollection PropertyDescriptors
		{
			get { return this._propDescriptors; }
			set{ this._propDescriptors = value; }
		}
		#endregion //PropertyDescriptors

        #region HasStationaryHeader
		/// <summary>
		/// Returns true if stationary margins are specified for the band. This would be
		/// true if the root band (index 0) and the stationaryMargins is set for the header
		/// (layout.StationaryMargins == Header or HeaderAndFooter) and the ColHeadersVisible should
		/// be set to yes. We don't need to check if the column headers are visible because the call
		/// to GridLayout.GetColHeadersHTML will return an empty string.
		/// </summary>
		internal bool HasStationaryHeader
		{
			get
			{
				// the stationary header must be in the root band
				if (this.Index == 0)
				{
					// stationary headers are only supported for these browsers
					if (this.Layout.Browser == BrowserTarget.IE9 || this.Layout.Browser == BrowserTarget.IE8 || this.Layout.Browser == BrowserTarget.IE6 || this.Layout.Browser == BrowserTarget.IE5 || this.Layout.IsNetscapeUpLevelBrowser())
					{
						if ( !this.IsGrouped() ||
							this.Layout.StationaryMarginsOutlookGroupBy )
						{
							if (this.ColHeadersVisibleResolved != ShowMarginInfo.No)
							{
								return this.Layout.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.Header ||
									this.Layout.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.HeaderAndFooter;
							}
						}
					}
				}

				return false;
			}
		}
		#endregion
		
		#region HasStationaryFooter
		/// <summary>
		/// Returns true if stationary margins are specified for the band. This would be
		/// true if the root band (index 0) and the stationaryMargins is set for the footer
		/// (layout.StationaryMargins == Footer or HeaderAndFooter) and the ColFootersVisible should
		/// be set to yes. We don't need to check if the column headers are visible because the call
		/// to GridLayout.GetColFootersHTML will return an empty string.
		/// </summary>
		internal bool HasStationaryFooter
		{
			get
			{
				// the stationary footer must be in the root band
				if (this.Index == 0)
				{
					// stationary footers are only supported for these browsers
					if (this.Layout.Browser == BrowserTarget.IE9 || this.Layout.Browser == BrowserTarget.IE8 || this.Layout.Browser == BrowserTarget.IE6 || this.Layout.Browser == BrowserTarget.IE5 || this.Layout.IsNetscapeUpLevelBrowser())
					{
						if ( !this.IsGrouped() ||
							this.Layout.StationaryMarginsOutlookGroupBy )
						{
							if (this.ColFootersVisibleResolved == ShowMarginInfo.Yes)
							{
								return this.Layout.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.Footer ||
									this.Layout.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.HeaderAndFooter;
							}
						}
					}
				}

				return false;
			}
		}
		#endregion

        #region EditTemplate

		/// <summary>
		/// Gets/Sets the user defined edit template, overriding the default bound template
		/// </summary>
		[ Browsable(false), TemplateContainer(typeof(RowEditItem)), PersistenceMode(PersistenceMode.InnerProperty)]
		public ITemplate RowEditTemplate 
		{
			get { return this.rowEditTemplate; }
			set
			{ 
				if ( this.RowEditItem == null )
					this.RowEditItem = new RowEditItem(this);
				this.rowEditTemplate = value;
			}
		}

		/// <summary>
		/// Gets/Sets the user defined edit template, overriding the default bound template
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RowEditItem RowEditItem 
		{
			get { return this.rowEditItem; }
			set { this.rowEditItem = value; }
		}

		#endregion //EditTemplate

		#region RowExpandEffects

		/// <summary>
		/// The RowExpandEffects property allows the specification of an animation effect to apply when a row is expanded,
		///	or collapsed.
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("LD_UltraGridBand_P_RowExpandEffects")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public ExpandEffects RowExpandEffects
		{
			get
			{
				if ( this.rowExpandEffects == null )
					this.rowExpandEffects = new ExpandEffects();
				return this.rowExpandEffects;
			}
			set { this.rowExpandEffects = value; }
		}

		/// <summary>
		/// Indicates whether the row expand effects were ever initialized.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpandEffects
		{
			get
			{
				return this.rowExpandEffects != null;
			}
		}

		#endregion RowExpandEffects

		#region RowTemplateStyle
		/// <summary>
		/// Returns an Style object that controls the style for a row template in a grid band.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_RowTemplateStyle")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		public GridItemStyle RowTemplateStyle
		{
			get
			{
				if ( this.rowTemplateStyle == null )
					this.rowTemplateStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

				return this.rowTemplateStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal GridItemStyle RowTemplateStyleMerged
		{
			get
			{
				if ( this.rowTemplateStyleMerged == null )
				{
					this.rowTemplateStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasRowTemplateStyle )
						this.rowTemplateStyleMerged.CopyFrom( this.RowTemplateStyle );

					if ( this.Layout.MergeStyles )
						this.rowTemplateStyleMerged.MergeWith( this.RowStyleMerged );
				}

				return this.rowTemplateStyleMerged;
			}

			set
			{
				this.rowTemplateStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Indicates whether the row template style was ever initialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowTemplateStyle
		{
			get
			{
				return null != this.rowTemplateStyle;
			}			
		}
		#endregion RowTemplateStyle

		#region BorderCollapse
		/// <summary>
		/// Specifies how the cell borders are displayed. 
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_BorderCollapse")]
		[DefaultValue(BorderCollapse.NotSet)]
		[NotifyParentProperty(true)]
		public BorderCollapse BorderCollapse
		{
			get
			{
				object val = this.ViewState["BorderCollapse"];
				if ( val != null )
					return (BorderCollapse)val;
				else
					return BorderCollapse.NotSet;

			}

			set
			{
				if (this.Layout != null && this.Layout.UseFixedHeaders)
				{
					this.ViewState.Remove("BorderCollapseDefault");
				}
				else
					this.ViewState["BorderCollapse"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the BorderCollapse
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public BorderCollapse BorderCollapseResolved
		{
			get 
			{ 
				if ( this.BorderCollapse != BorderCollapse.NotSet )
					return this.BorderCollapse;

				return this.lo.BorderCollapseDefault;
			}
		}

		#endregion //BorderCollapse

        #region AllowColumnMoving
		/// <summary>
		/// Specifies whether or not the user can move columns by dragging their headers with the mouse. 
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AllowColumnMoving")]
		[NotifyParentProperty(true)]
		[DefaultValue( AllowColumnMoving.NotSet )]
		public AllowColumnMoving AllowColumnMoving
		{
			get
			{
				object val = this.ViewState["AllowColumnMoving"];
				if ( val != null )
					return (AllowColumnMoving)val;

				return AllowColumnMoving.NotSet;
			}

			set
			{
				// Ignore OnClient when the grid is present and its
				// browser level is not Xml.
				if ( value == AllowColumnMoving.OnClient &&
					this.Grid != null && 
					this.Grid.Browser != BrowserLevel.Xml )
					return;

				this.ViewState["AllowColumnMoving"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value. This would come from the columns collection value is not set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AllowColumnMoving AllowColumnMovingResolved
		{
			get 
			{
				if ( this.AllowColumnMoving != AllowColumnMoving.NotSet )
					return this.AllowColumnMoving;

				return this.lo.AllowColumnMovingDefault;
			}
		}
        #endregion //AllowColumnMoving

        #region FixedHeaderIndicator
		/// <summary>
		/// Indicates whether or not pins will be rendered with FixedHeaders.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_FixedHeaderIndicator")]
		[DefaultValue(typeof(FixedHeaderIndicator), "NotSet")]
		[NotifyParentProperty(true)]
		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get
			{
				object val = this.ViewState["FixedHeaderIndicator"];
				if ( val != null )
					return (FixedHeaderIndicator)val;

				return FixedHeaderIndicator.NotSet;
			}

			set
			{
				this.ViewState["FixedHeaderIndicator"] = value;
			}
		}

		/// <summary>
		/// Resolved version of the FixedHeaderIndicator
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public FixedHeaderIndicator FixedHeaderIndicatorResolved
		{
			get 
			{ 
				FixedHeaderIndicator retVal = this.Layout.FixedHeaderIndicatorDefault;

				if ( this.FixedHeaderIndicator != FixedHeaderIndicator.NotSet )
					retVal = this.FixedHeaderIndicator;

				return retVal;
			}
		}

		#endregion //FixedHeaderIndicator

        #region FixedCellStyle
		/// <summary>
		/// Returns a CssStyle object that controls the style in any fixed cell regardless of whether it is a header, column or cell.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_FixedCellStyle")]      
		public GridItemStyle FixedCellStyle
		{
			get
			{
				if ( this.fixedCellStyle == null )
				{
					this.fixedCellStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rfc" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.fixedCellStyle, null, GridStyleRole.FxdCell, UltraGridLayout.PRI_FixedCell, key );										
				}
				return this.fixedCellStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal GridItemStyle FixedCellStyleMerged
		{
			get
			{
				if ( this.fixedCellStyleMerged == null )
				{
					this.fixedCellStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasFixedCellStyle )
						this.fixedCellStyleMerged.CopyFrom( this.FixedCellStyle );

					if ( this.Layout.MergeStyles )
						this.fixedCellStyleMerged.MergeWith( this.Layout.FixedCellStyleMerged );					
				}
				return this.fixedCellStyleMerged;
			}

			set
			{
				this.fixedCellStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion FixedCellStyle

        #region FixedHeaderStyle
		/// <summary>
		/// Returns a CssStyle object that controls the style for fixed headers
		/// when the UseFixedHeaders property is set to true.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_FixedHeaderStyle")]      
		public GridItemStyle FixedHeaderStyle
		{
			get
			{
				if ( this.fixedHeaderStyle == null )
				{
					this.fixedHeaderStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rfh" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.fixedHeaderStyle, null, GridStyleRole.FxdHeader, UltraGridLayout.PRI_FixedHeader, key );					
				}

				return this.fixedHeaderStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal GridItemStyle FixedHeaderStyleMerged
		{
			get
			{
				if ( this.fixedHeaderStyleMerged == null )
				{
					this.fixedHeaderStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasFixedHeaderStyle )
						this.fixedHeaderStyleMerged.CopyFrom( this.FixedHeaderStyle );

					if ( this.Layout.MergeStyles )
						this.fixedHeaderStyleMerged.MergeWith( this.Layout.FixedHeaderStyleMerged );					
				}
				return this.fixedHeaderStyleMerged;
			}

			set
			{
				this.fixedHeaderStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //FixedHeaderStyle

        #region FixedFooterStyle
		/// <summary>
		/// Returns a CssStyle object that controls the style for fixed footers
		/// when the UseFixedHeaders property is set to true.
		/// </summary>
		[Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v" + AssemblyVersion.MajorMinor + ", Version=" + AssemblyVersion.FullVersion + ", Culture=neutral, " + AssemblyRef.PublicKey , typeof(System.Drawing.Design.UITypeEditor))]	
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]		
		[LocalizedCategory("LC_Styles")]
		[LocalizedDescription("LD_UltraGridBand_P_FixedFooterStyle")]      
		public GridItemStyle FixedFooterStyle
		{
			get
			{
				if ( this.fixedFooterStyle == null )
				{
					this.fixedFooterStyle = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					string key = null;
					if ( this.Index > -1 )
						key = "rff" + this.Index.ToString();

					// App Styling
					this.AppStylingParticipant.PreRegisterStyle( this.fixedFooterStyle, null, GridStyleRole.FxdFooter, UltraGridLayout.PRI_FixedFooter, key );					
				}

				return this.fixedFooterStyle;
			}
		}

		/// <summary>
		/// The merged version of the style which is affected by other collections.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		internal GridItemStyle FixedFooterStyleMerged
		{
			get
			{
				if ( this.fixedFooterStyleMerged == null )
				{
					this.fixedFooterStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasFixedFooterStyle )
						this.fixedFooterStyleMerged.CopyFrom( this.FixedFooterStyle );

					if ( this.Layout.MergeStyles )
					{
						this.fixedFooterStyleMerged.MergeWith( this.FixedHeaderStyleMerged );
						this.fixedFooterStyleMerged.MergeWith( this.FixedHeaderStyleMerged, "height" );
						this.fixedFooterStyleMerged.MergeWith( this.Layout.FixedFooterStyleMerged );
						this.fixedFooterStyleMerged.MergeWith( this.Layout.FixedFooterStyleMerged, "height" );
					}	
				}
				return this.fixedFooterStyleMerged;
			}
            
			set
			{
				this.fixedFooterStyleMerged = value;
				if ( null != value )
					value.Grid = this.Grid;
			}
		}

		#endregion //FixedFooterStyle

        #region HasFixedCellStyle
		/// <summary>
		/// Indicates whether the FixedCellStyle was ever initialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFixedCellStyle
		{
			get
			{
				return null != this.fixedCellStyle;
			}
		}
		#endregion HasFixedCellStyle

        #region HasFixedHeaderStyle
		/// <summary>
		/// Indicates whether the FixedHeaderStyle was ever initialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFixedHeaderStyle
		{
			get
			{
				return null != this.fixedHeaderStyle;
			}
		}
		#endregion HasFixedHeaderStyle

        #region HasFixedFooterStyle
		/// <summary>
		/// Indicates whether the HasFixedFooterStyle was ever initialized.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFixedFooterStyle
		{
			get
			{
				return null != this.fixedFooterStyle;
			}
		}
		#endregion HasFixedFooterStyle

        #region HeaderLayout
		/// <summary>
		/// Represents the header-row layout of the band
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraGridBand_P_HeaderLayout")]
		public HeadersCollection HeaderLayout
		{
			get
			{
				if ( this.headerLayout == null )
				{
					this.headerLayout = new HeadersCollection();
					this.headerLayout.Band = this;
				}

				return this.headerLayout;
			}

			set
			{
				this.headerLayout = value;
			}
		}

		/// <summary>
		/// Indicates if the HeaderLayout has a layout of its own
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[		Browsable ( false )]
		public bool HasHeaderLayout
		{
			get { return ( ( this.headerLayout != null ) && ( !this.HeaderLayout.IsDefault() ) ); }
		}
		#endregion //HeaderLayout

        #region FooterLayout

		/// <summary>
		/// Represents the footer-row layout of the band
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraGridBand_P_FooterLayout")]
		public HeadersCollection FooterLayout
		{
			get
			{
				if ( this.footerLayout == null )
				{
					this.footerLayout = new HeadersCollection();
					this.footerLayout.Band = this;
				}

				return this.footerLayout;
			}

			set
			{
				this.footerLayout = value;
			}
		}

		/// <summary>
		/// Indicates if the FooterLayout has a layout of its own
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[		Browsable ( false )]
		public bool HasFooterLayout
		{
			get { return ( ( this.footerLayout != null ) && ( !this.FooterLayout.IsDefault() ) ); }
		}

		#endregion //FooterLayout
	
		#region GroupByColumnsHidden
		/// <summary>
		/// Specifies whether the GroupByColumns are hidden from rendering. 
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_GroupByColumnsHidden")]
		[NotifyParentProperty(true)]
		[ DefaultValue( typeof( GroupByColumnsHidden ), "NotSet" ) ]
		public GroupByColumnsHidden GroupByColumnsHidden
		{
			get
			{
				object val = this.ViewState["GroupByColumnsHidden"];
				if ( val != null )
					return (GroupByColumnsHidden)val;

				return GroupByColumnsHidden.NotSet;
			}

			set
			{
				this.ViewState["GroupByColumnsHidden"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved value. This would come from the layout value if not set locally.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public GroupByColumnsHidden GroupByColumnsHiddenResolved
		{
			get 
			{
				if ( this.HasHeaderLayout || this.HasFooterLayout )
					return GroupByColumnsHidden.No;

				if ( this.GroupByColumnsHidden != GroupByColumnsHidden.NotSet )
					return this.GroupByColumnsHidden;

				return this.lo.GroupByColumnsHiddenDefault;
			}
		}

		#endregion //GroupByColumnsHidden

		#region AddNewRow
		/// <summary>
		/// Appearance object used for 'add new row'.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_AddNewRow")]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Behavior")]
		public AddNewRow AddNewRow
		{
			get
			{
				if ( addNewRow == null )
				{
					this.addNewRow = new AddNewRow( );
					addNewRow.Band = this;
					if ( this.IsTrackingViewState )
						((IStateManager)addNewRow).TrackViewState();
				}
				return addNewRow;
			}
		}

		/// <summary>
		/// Indicates whether this object has an AddNewRow set explicilty.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAddNewRow 
		{
			get
			{
				return null != this.addNewRow;
			}
		}
		#endregion //AddNewRow

		#region FirstNonFixedIndex
		/// <summary>
		/// Returns the index of the first column which is not fixed, or -1 when fixed headers are not used.
		/// </summary>
		internal int FirstNonFixedIndex
		{
			get
			{
				if (this.Layout.UseFixedHeaders == true)
				{
					int retVal = 0;

					while (retVal < this.Columns.Count && this.Columns[retVal].Header.Fixed)
						retVal++;

					return retVal;
				}

				return -1;
			}
		}
		#endregion //FirstNonFixedIndex

		#region ColumnFilters

		/// <summary>
		/// The Filters Collection object holds ColumnFilter objects added by programmer.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if ( columnFilters == null )
				{
					this.columnFilters = new ColumnFiltersCollection();
					if (((IStateManager)this).IsTrackingViewState)
						((IStateManager)columnFilters).TrackViewState();
				}
				if ( columnFilters.Owner == null )
					columnFilters.SetOwner( this );

				return this.columnFilters;
			}
		}

		/// <summary>
		/// Indicates whether this object has a ColumnFilters collection set explicilty.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasColumnFilters 
		{
			get
			{
				return null != this.columnFilters && this.ColumnFilters.Count > 0;
			}
		}

		#endregion //ColumnFilters

		#region ResolvedBandItemClassName

		internal string ResolvedBandItemClassName
		{
			get
			{
				return this.resolvedBandItemClassName;
			} 

			set
			{
				this.resolvedBandItemClassName = value;
			}
		}

		#endregion //ResolvedBandItemClassName

		#region ResolvedBandAltClassName

		internal string ResolvedBandAltClassName
		{
			get
			{
				return this.resolvedBandAltClassName;
			} 

			set
			{
				this.resolvedBandAltClassName = value;
			}
		}

		#endregion //ResolvedBandAltClassName

		#region ResolvedBandRowLabelClassName

		/// <summary>
		/// Returns the resolved band row label class name
		/// </summary>
		internal string ResolvedBandRowLabelClassName
		{
			get
			{
				return this.resolvedBandRowLabelClassName;
			} 

			set
			{
				this.resolvedBandRowLabelClassName = value;
			}
		}

		#endregion //ResolvedBandRowLabelClassName

		#region ResolvedBandRowExpAreaClassName

		/// <summary>
		/// Returns the resolved band row exp area class name
		/// </summary>
		internal string ResolvedBandRowExpAreaClassName
		{
			get
			{
				return this.resolvedBandRowExpAreaClassName;
			} 

			set
			{
				this.resolvedBandRowExpAreaClassName = value;
			}
		}

		#endregion //ResolvedBandRowExpAreaClassName

		#region ResolvedBandGroupClassName

		/// <summary>
		/// Returns the resolved band group class name
		/// </summary>
		internal string ResolvedBandGroupClassName
		{
			get
			{
				return this.resolvedBandGroupClassName;
			} 

			set
			{
				this.resolvedBandGroupClassName = value;
			}
		}
		#endregion //ResolvedBandGroupClassName


		#region ToString

		/// <summary>
		/// Returns the UltraGridBand name as string representation.
		/// </summary>
		public override string ToString()
		{
			if ( this.Key == null ||
				this.Key.Length == 0 )
			{
				return SR.GetString("Band") + " (" + this.Index.ToString() + ")";
			}
			return this.Key;
		}

		#endregion //ToString

		#region Public methods

		#region AddNew

		internal UltraGridRow addedNewRow;

		internal UltraGridRow AddNewInternal()
		{
			UltraGridRow row			= this.lo.ActiveRow;
			RowsCollection rows			= null;

			if ( this.lo.ActiveCell != null )
			{
				row = this.lo.ActiveCell.Row;
			}

			if ( row != null)
			{
				rows = row.ParentCollection;

				if ( row.Band != this )
				{
					if ( row.Band.Index == this.Index - 1 )
					{
						rows = row.Rows;
					}
					else if ( row.Band.Index > this.Index )
					{
						while (rows != null && rows.Band.Index != this.Index)
							rows = rows.Owner.ParentCollection;
					}
					else
						return null;
				}
			
				if ( rows == null || rows.Band.IsGrouped() )
				{
					return null;
				}

			}
			else 
			{
				// A child band has no active row or cell to add to
				if ( this.Index > 0 )
					return null;     

				// Add to the root rows
				rows = this.lo.Rows;   
			}

			this.addedNewRow = new UltraGridRow(rows.IsTrackingViewState);
			rows.Add(this.addedNewRow);
			this.addedNewRow.setParentCollection( rows );

			// Apply the column default values
			for ( int i = 0; i < this.Columns.Count; i ++ )
			{
				UltraGridCell cell = this.addedNewRow.Cells[i];
				if ( this.Columns[i].DefaultValue != null )
					cell.Value = this.Columns[i].DefaultValue;
			}

			this.addedNewRow.Activate();

			if(this.Index == 0 )
				this.Layout.Grid.CalculatePageCount();

			// Call grid's event handler which does not have an by reference
			// row argument available to it
			this.Layout.Grid.OnInitializeRow(this.addedNewRow);

			return this.addedNewRow;
		}

		/// <summary>
		/// Returns a new UltraGridRow object.
		/// </summary>
		/// <returns></returns>
		public UltraGridRow AddNew()
		{
			if ( this.AllowAddResolved != AllowAddNew.Yes )
				return null;

			return this.AddNewInternal();
		}
		#endregion //AddNew

		#region Reset
		/// <summary>
		/// Use this method to forcibly reset all properties and collections on a band back to their default values.....by removing everything that was stored in the viewstate.
		/// </summary>
		public void Reset() 
		{
			_viewState = null;

			if ( this.HasEditCellStyle )
				this.EditCellStyle.Reset();
			
			if ( this.HasFooterStyle )
				this.FooterStyle.Reset();

			if ( this.HasGroupByRowStyle )
				this.GroupByRowStyle.Reset();
			
			if ( this.HasRowTemplateStyle )
				this.RowTemplateStyle.Reset();
			
			if ( this.HasHeaderStyle )
				this.HeaderStyle.Reset();
			
			if ( this.HasRowAlternateStyle )
				this.RowAlternateStyle.Reset();
			
			if ( this.HasRowSelectorStyle )
				this.RowSelectorStyle.Reset();
			
			if ( this.HasRowStyle )
				this.RowStyle.Reset();
			
			if ( this.HasRowExpAreaStyle )
				this.RowExpAreaStyle.Reset();
			
			if ( this.HasSelectedGroupByRowStyle )
				this.SelectedGroupByRowStyle.Reset();
			
			if ( this.HasSelectedHeaderStyle )
				this.SelectedHeaderStyle.Reset();
			
			if ( this.HasSelectedRowStyle )
				this.SelectedRowStyle.Reset();

			if ( this.HasRowExpandEffects )
				this.RowExpandEffects.Reset();


			if ( this.HasFixedCellStyle )
				this.FixedCellStyle.Reset();
			
			if ( this.HasFixedHeaderStyle )
				this.FixedHeaderStyle.Reset();
			
			if ( this.HasFixedFooterStyle )
				this.FixedFooterStyle.Reset();
			
			if ( this.HasAddNewRow )
				this.AddNewRow.Reset();
		}
		#endregion //Reset

		#region GrouppedColumnsCount
		///<summary>
		/// Returns the number of grouped columns.
		///</summary>
		internal int GrouppedColumnsCount() 
		{
			int span = 0;
			foreach (UltraGridColumn col in this.Columns)
			{
				if ( col.IsGroupByColumn )
					span ++;
			}
			return span;
		}
		#endregion GrouppedColumnsCount

        #region GroupByFormat
		///<summary>
		///Returns the string to display in a GroupByRow based on the values of the Column's groupByValue and GroupByCount.
		///</summary>
		/// <param name="caption">The header caption</param>
		/// <param name="value">The value of the group by value for this group</param>
		/// <param name="count">The number of children within this group</param>
		/// <param name="rows">The rows within the group</param>
		internal string GroupByFormat(string caption, string value, int count, RowsCollection rows) 
		{
			string retVal = "";
			retVal = this.GroupByRowDescriptionMaskResolved;

			if (retVal.IndexOf("[caption]") >= 0)
				retVal = retVal.Replace("[caption]", caption);

			if (retVal.IndexOf("[value]") >= 0)
				retVal = retVal.Replace("[value]", value);

			if (retVal.IndexOf("[count]") >= 0)
				retVal = retVal.Replace("[count]", count.ToString());

			if (rows.Owner is GroupByRow)
			{
				//summary calculations can only be done when we are in group by mode

				if (retVal.IndexOf("[sum]") >= 0)
					retVal = retVal.Replace("[sum]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Sum));

				int	first = retVal.IndexOf("[sum:");
				while (first >= 0)
				{
					first += 5;		// move past the "[sum:" string
					int last = retVal.IndexOf("]", first);
					if (first == -1 || last == -1)
						break;

					int postLen = retVal.Length - last;

					UltraGridColumn column = rows.Band.Columns.FromKey(retVal.Substring(first, last - first));
					if (column != null)
						retVal = retVal.Replace(retVal.Substring(first - 5, last - first + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, column, SummaryInfo.Sum));

					// move to the next occurance.
					first = retVal.IndexOf("[sum:", retVal.Length - postLen + 1);
				}

				if (retVal.IndexOf("[avg]") >= 0)
					retVal = retVal.Replace("[avg]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Avg));

				first = retVal.IndexOf("[avg:");
				while (first >= 0)
				{
					first += 5;		// move past the "[avg:" string
					int last = retVal.IndexOf("]", first);
					if (first == -1 || last == -1)
						break;

					int postLen = retVal.Length - last;

					UltraGridColumn column = rows.Band.Columns.FromKey(retVal.Substring(first, last - first));
					if (column != null)
						retVal = retVal.Replace(retVal.Substring(first - 5, last - first + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, column, SummaryInfo.Avg));

					// move to the next occurance.
					first = retVal.IndexOf("[avg:", retVal.Length - postLen + 1);
				}

				if (retVal.IndexOf("[min]") >= 0)
					retVal = retVal.Replace("[min]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Min));

				first = retVal.IndexOf("[min:");
				while (first >= 0)
				{
					first += 5;		// move past the "[min:" string
					int last = retVal.IndexOf("]", first);
					if (first == -1 || last == -1)
						break;

					int postLen = retVal.Length - last;

					UltraGridColumn column = rows.Band.Columns.FromKey(retVal.Substring(first, last - first));
					if (column != null)
						retVal = retVal.Replace(retVal.Substring(first - 5, last - first + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, column, SummaryInfo.Min));

					// move to the next occurance.
					first = retVal.IndexOf("[min:", retVal.Length - postLen + 1);
				}

				if (retVal.IndexOf("[max]") >= 0)
					retVal = retVal.Replace("[max]", RenderDHTMLGrid.ColumnFooterSummary(rows, ((GroupByRow)rows.Owner).Column, SummaryInfo.Max));

				first = retVal.IndexOf("[max:");
				while (first >= 0)
				{
					first += 5;		// move past the "[max:" string
					int last = retVal.IndexOf("]", first);
					if (first == -1 || last == -1)
						break;

					int postLen = retVal.Length - last;

					UltraGridColumn column = rows.Band.Columns.FromKey(retVal.Substring(first, last - first));
					if (column != null)
						retVal = retVal.Replace(retVal.Substring(first - 5, last - first + 6), RenderDHTMLGrid.ColumnFooterSummary(rows, column, SummaryInfo.Max));

					// move to the next occurance.
					first = retVal.IndexOf("[max:", retVal.Length - postLen + 1);
				}
			}

			// resolve the "[count,...]" form which picks a text by the count
			int c = retVal.IndexOf( "[count");
			int start = c;
			if ( c >= 0 )
			{
				string s = "";
				int j;
				int end = retVal.IndexOf( "]", start );
				c = retVal.IndexOf( ",", c );
				for ( int i = 0; i <= count && c > 0; c = j, i ++ )
				{
					j = retVal.IndexOf( ",", c + 1 );
					if ( j == -1 || j > end )
						j = c < end ? end : -1;

					if ( j != -1 )
						s = retVal.Substring( c + 1,  j - c - 1);
					else
						s = "";
				}

				c = retVal.IndexOf( "]", start );

				string astart = retVal.Substring( 0, start );
				string aend = retVal.Substring( c + 1, retVal.Length - c - 1);

				retVal = astart + ( s.Length == 0 ? count.ToString() : s ) + aend;
			}

			return retVal;
		}
		#endregion GroupByFormat

        #region CopyFrom
		/// <summary>
		/// Copies the settings from another band.
		/// </summary>
		/// <param name="source">The source band.</param>
		/// <returns>Note: the return type of this method is used internally.</returns>
		public UltraGridBand CopyFrom( UltraGridBand source ) 
		{
			if ( source == this )
				return this;

			this.Key =  source.Key;

			this.FilterOptions.CopyFrom( source.FilterOptions );

			if ( this.HasEditCellStyle )
				this.EditCellStyle.Reset();

			if ( source.HasEditCellStyle )
				this.EditCellStyle.CopyFrom( source.EditCellStyle );

			if ( this.HasRowStyle )
				this.RowStyle.Reset();

			if ( source.HasRowStyle )
				this.RowStyle.CopyFrom( source.RowStyle );

			if ( this.HasRowExpAreaStyle )
				this.RowExpAreaStyle.Reset();

			if ( source.HasRowExpAreaStyle )
				this.RowExpAreaStyle.CopyFrom( source.RowExpAreaStyle );
			
			if ( this.HasRowTemplateStyle )
				this.RowTemplateStyle.Reset();

			if ( source.HasRowTemplateStyle )
				this.RowTemplateStyle.CopyFrom( source.RowTemplateStyle );
			
			if ( this.HasSelectedRowStyle )
				this.SelectedRowStyle.Reset();

			if ( source.HasSelectedRowStyle )
				this.SelectedRowStyle.CopyFrom( source.SelectedRowStyle );
			
			if ( this.HasRowAlternateStyle )
				this.RowAlternateStyle.Reset();

			if ( source.HasRowAlternateStyle )
				this.RowAlternateStyle.CopyFrom( source.RowAlternateStyle );
			
			if ( this.HasGroupByRowStyle )
				this.GroupByRowStyle.Reset();

			if ( source.HasGroupByRowStyle )
				this.GroupByRowStyle.CopyFrom( source.GroupByRowStyle );
			
			if ( this.HasSelectedGroupByRowStyle )
				this.SelectedGroupByRowStyle.Reset();

			if ( source.HasSelectedGroupByRowStyle )
				this.SelectedGroupByRowStyle.CopyFrom( source.SelectedGroupByRowStyle );

			if ( this.HasHeaderStyle )
				this.HeaderStyle.Reset();
			
			if ( source.HasHeaderStyle )
				this.HeaderStyle.CopyFrom( source.HeaderStyle );
			
			if ( this.HasSelectedHeaderStyle )
				this.SelectedHeaderStyle.Reset();

			if ( source.HasSelectedHeaderStyle )
				this.SelectedHeaderStyle.CopyFrom( source.SelectedHeaderStyle );

			this.Layout = source.Layout;

			this.Columns.Clear();

			for ( int i = 0; i < source.Columns.Count; i ++ ) 
			{
				UltraGridColumn col;
				if (source.Columns[i] is TemplatedColumn)
					col = new TemplatedColumn( this.IsTrackingViewState );
				else
					col = new UltraGridColumn( this.IsTrackingViewState );

				this.Columns.Add( col );
				
				col.CopyFrom( source.Columns[i] );
			}
			
			this.ChildBandColumn = source.ChildBandColumn;
			this.BaseTableName = source.BaseTableName;
			this.DataKeyField = source.DataKeyField;
			this.DefaultColWidth = source.DefaultColWidth;
			this.DefaultRowHeight = source.DefaultRowHeight;
			this.Expandable = source.Expandable;
			this.GroupByRowDescriptionMask = source.GroupByRowDescriptionMask;
			this.GridLines = source.GridLines;
			this.Tag = source.Tag;
			this.AddButtonCaption = source.AddButtonCaption;
			this.AddButtonToolTipText = source.AddButtonToolTipText;
			this.AllowAdd = source.AllowAdd;
			this.AllowDelete = source.AllowDelete;
			this.HeaderClickAction = source.HeaderClickAction;
			this.Hidden = source.Hidden;
			this.Indentation = source.Indentation;
			this.NullText = source.NullText;

			this.SortedColumns.Clear();
			for ( int j = 0; j < source.SortedColumns.Count; j ++ ) 
			{
				this.SortedColumns.Add( this.Columns[source.Columns.IndexOf( source.SortedColumns[j] )] );
				this.Columns[source.Columns.IndexOf( source.SortedColumns[j] )].setPrimaryCollection( this.Columns );
			}
			
			this.ColFootersVisible = source.ColFootersVisible;
			this.ColHeadersVisible = source.ColHeadersVisible;
			this.CurrentRowImage = source.CurrentRowImage;
			this.CollapseImage = source.CollapseImage;
			this.ExpandImage = source.ExpandImage;
			this.SelectTypeCell = source.SelectTypeCell;
			this.SelectTypeRow = source.SelectTypeRow;
			this.SelectTypeCol = source.SelectTypeCol;
			this.CellClickAction = source.CellClickAction;
			this.AllowUpdate = source.AllowUpdate;
			this.AllowSorting = source.AllowSorting;
			this.AllowColSizing = source.AllowColSizing;
			this.RowSizing = source.RowSizing;
			this.CellPadding = source.CellPadding;
			this.CellSpacing = source.CellSpacing;
			
			if ( this.HasFooterStyle )
				this.FooterStyle.Reset();

			if ( source.HasFooterStyle )
				this.FooterStyle.CopyFrom( source.FooterStyle );


			if ( this.HasRowSelectorStyle )
				this.RowSelectorStyle.Reset();

			if ( source.HasRowSelectorStyle )
				this.RowSelectorStyle.CopyFrom( source.RowSelectorStyle );

			this.RowSelectors = source.RowSelectors;

			if ( this.HasRowExpandEffects )
				this.RowExpandEffects.Reset();

			if ( source.HasRowExpandEffects )
				this.RowExpandEffects.CopyFrom( source.RowExpandEffects );

			this.BorderCollapse = source.BorderCollapse;
			this.AllowColumnMoving = source.AllowColumnMoving;

			if (source.RowEditTemplate != null)
			{
				this.RowEditTemplate = source.RowEditTemplate;
				this.RowEditItem = new RowEditItem(this);
				this.RowEditTemplate.InstantiateIn(this.RowEditItem);
				this.Grid.Controls.Add(this.RowEditItem);
				this.RowEditItem.DataBind();
			}

			if ( this.HasFixedCellStyle )
				this.FixedCellStyle.Reset();

			if ( source.HasFixedCellStyle )
				this.FixedCellStyle.CopyFrom( source.FixedCellStyle );
			
			if ( this.HasFixedHeaderStyle )
				this.FixedHeaderStyle.Reset();

			if ( source.HasFixedHeaderStyle )
				this.FixedHeaderStyle.CopyFrom( source.FixedHeaderStyle );
			
			if ( this.HasFixedFooterStyle )
				this.FixedFooterStyle.Reset();

			if ( source.HasFixedFooterStyle )
				this.FixedFooterStyle.CopyFrom( source.FixedFooterStyle );

			this.FixedHeaderIndicator = source.FixedHeaderIndicator;

			if ( this.HasHeaderLayout )
				this.HeaderLayout.Reset();

			if ( source.HasHeaderLayout )
				this.HeaderLayout.CopyFrom( source.HeaderLayout );
			
			if ( this.HasFooterLayout )
				this.FooterLayout.Reset();

			if ( source.HasFooterLayout )
				this.FooterLayout.CopyFrom( source.FooterLayout );
			
			this.GroupByColumnsHidden = source.GroupByColumnsHidden;
			
			if ( this.HasAddNewRow )
				this.AddNewRow.Reset();

			if ( source.HasAddNewRow )
				this.AddNewRow.CopyFrom( source.AddNewRow );
			
			this.IndentationType = source.IndentationType;

			this.HeaderTitleModeDefault = source.HeaderTitleModeDefault;

			this.CellTitleModeDefault = source.CellTitleModeDefault;

			this.RowAlternateStyling = source.RowAlternateStyling;

			return this;
		}

		#endregion //CopyFrom

		/// <summary>
		/// Returns an enumerator over the changed rows of the band.
		/// </summary>
		public UltraGridRowsEnumerator GetBatchUpdates() 
		{
			return new UltraGridRowsEnumerator(this, RowsEnumMode.ChangedRows);
		}

		/// <summary>
		/// Returns an enumerator over the rows of the band.
		/// </summary>
		public UltraGridRowsEnumerator GetRowsEnumerator() 
		{
			return new UltraGridRowsEnumerator(this);
		}

		/// <summary>
		/// Expands all the rows.
		/// </summary>
		public void ExpandAll( ) 
		{
			this.Layout.Grid.ExpandRows( this, this.Layout.Grid.Rows, true);
		}

		/// <summary>
		/// Expands or collapses all the rows.
		/// </summary>
		/// <param name="expand">Specifies wheather all rows are to be expanded or collpased.</param>
		public void ExpandAll( bool expand ) 
		{
			this.Layout.Grid.ExpandRows( this, this.Layout.Grid.Rows, expand);
		}

		/// <summary>
		/// This method searches all the cells in the columns for this band. If a match is found the cell is returned. If no matches are found, a null value will be returned
		/// </summary>
		/// <param name="lookingString">The string to search for.</param>
		/// <param name="backward">Specifies the search direction.</param>
		/// <param name="findExact">Specifies a criteria for search.</param>
		public UltraGridCell Find(string lookingString, bool backward, bool findExact) 
		{
			UltraWebGrid grid = this.Layout.Grid;

			//lookingString can be null
			if ( lookingString != null)
				grid.lookingString = lookingString.ToLower( CultureInfo.CurrentCulture );

			if ( grid.lookingString == null )
				return null;

			grid.lastSearchedCell = null;
			grid.backwardSearch = backward;
			grid.findExact = findExact;

			UltraGridRow row = null;
			if (!grid.backwardSearch) 
			{	
				UltraGridRowsEnumerator enumerator = this.GetRowsEnumerator();
				enumerator.MoveNext();

				row = enumerator.Current;

				while (row != null && (row.Hidden || row.Find() == null)) 
				{
					enumerator.MoveNext();
					row = enumerator.Current;
				}
			}
			else 
			{
				UltraGridRowsEnumerator enumerator = this.GetRowsEnumerator();
				FindRowsBck(enumerator);
			}
			return grid.lastSearchedCell;
		}
		/// <summary>
		/// This method searches all the cells in the columns for this band. If a match is found the cell is returned. If no matches are found, a null value will be returned
		/// </summary>
		/// <param name="lookingString">The string to search for.</param>
		/// <param name="backward">Specifies the search direction.</param>
		public UltraGridCell Find(string lookingString, bool backward) 
		{
			return Find(lookingString, backward, this.Layout.Grid.findExact);
		}
		/// <summary>
		/// This method searches all the cells in the columns for this band. If a match is found the cell is returned. If no matches are found, a null value will be returned
		/// </summary>
		/// <param name="lookingString">The string to search for.</param>
		public UltraGridCell Find(string lookingString) 
		{
			return Find(lookingString, this.Layout.Grid.backwardSearch);
		}
		/// <summary>
		/// This method searches all the cells in the columns for this band. If a match is found the cell is returned. If no matches are found, a null value will be returned
		/// </summary>
		public UltraGridCell Find()
		{
			return Find(this.Layout.Grid.lookingString, this.Layout.Grid.backwardSearch);
		}
		/// <summary>
		/// This method finds the next cell. If no matches are found, a null value will be returned
		/// </summary>
		public UltraGridCell FindNext() 
		{
			UltraWebGrid grid = this.Layout.Grid;

			if (grid.lastSearchedCell == null || grid.lastSearchedCell.Row.Band != this)
				return Find(grid.lookingString, grid.backwardSearch, grid.findExact);

			if ( grid.lookingString == null)
				return null;

			UltraGridRow row = null;
			if (!grid.backwardSearch) 
			{	
				UltraGridRowsEnumerator enumerator = this.GetRowsEnumerator();

				enumerator.MoveNext();
				row = enumerator.Current;

				while (row != grid.lastSearchedCell.Row) 
				{					
					enumerator.MoveNext();
					row = enumerator.Current;
				}

				while (row != null && (row.Hidden || row.FindNext() == null)) 
				{
					enumerator.MoveNext();
					row = enumerator.Current;
				}
			}
			else 
			{
				UltraGridRowsEnumerator enumerator = this.GetRowsEnumerator();
				FindRowsBck(enumerator);
			}

			return grid.lastSearchedCell;
		}
		/// <summary>
		/// This method finds the next cell. If no matches are found, a null value will be returned
		/// </summary>
		/// <param name="lookingString">The string to search for.</param>
		public UltraGridCell FindNext(string lookingString) 
		{
			this.Layout.Grid.lookingString = lookingString;

			return FindNext();
		}
		/// <summary>
		/// This method finds the next cell. If no matches are found, a null value will be returned
		/// </summary>
		/// <param name="lookingString">The string to search for.</param>
		/// <param name="backward">Specifies the search direction.</param>
		public UltraGridCell FindNext(string lookingString, bool backward)
		{
			this.Layout.Grid.lookingString = lookingString;
			this.Layout.Grid.backwardSearch = backward;

			return FindNext();
		}
		/// <summary>
		/// This method finds the next cell. If no matches are found, a null value will be returned
		/// </summary>
		/// <param name="lookingString">The string to search for.</param>
		/// <param name="backward">Specifies the search direction.</param>
		/// <param name="findExact">Specifies a criteria for search.</param>
		public UltraGridCell FindNext(string lookingString, bool backward, bool findExact)
		{
			this.Layout.Grid.lookingString = lookingString;
			this.Layout.Grid.backwardSearch = backward;
			this.Layout.Grid.findExact = findExact;

			return FindNext();
		}

		private bool FindRowsBck(UltraGridRowsEnumerator rowsEnum) 
		{
			UltraGridRow row = null;
			
			bool searchFoundRows = false;
			if (this.Layout.Grid.lastSearchedCell == null || this.Layout.Grid.lastSearchedCell.Band != this)
			{
				rowsEnum.MoveNext();
				if (rowsEnum.Current == null)
				{
					this.Layout.Grid.lastSearchedCell = null;
					return false;
				}
				row = rowsEnum.Current;

				searchFoundRows = FindRowsBck(rowsEnum);
			}
			else if (rowsEnum.Current != this.Layout.Grid.lastSearchedCell.Row) 
			{	
				rowsEnum.MoveNext();
				row = rowsEnum.Current;

				if (rowsEnum.Current != this.Layout.Grid.lastSearchedCell.Row)
					searchFoundRows = FindRowsBck(rowsEnum);
			}

			if (searchFoundRows)
				return true;

			return row != null && row.FindNext() != null;
		}

		/// <summary>
		/// Sync columns layouts from source to dest.
		/// </summary>
		/// <param name="source">The source.</param>
		/// <param name="dest">The destination.</param>
		/// <returns>Note: the return type of this method is used internally.</returns>
		public bool SyncLayouts(HeadersCollection source, HeadersCollection dest)
		{
			if ( source.Band != this || dest.Band != this )
				return false;

			HeaderBase[] backup = new HeaderBase[dest.Count];
			dest.CopyTo(backup, 0);
			dest.Clear();

			for ( int i = 0; i < source.Count; i ++ ) 
			{
				int j = 0;
				for (; j < backup.Length; j ++ )
					if ( source[i].Column != null && source[i].Column == backup[j].Column )
						break;
				
				HeaderBase header = null;
				if ( j < backup.Length )
				{
					header = backup[j];
				}
				else 
				{
					if ( source[i].Column != null )
						continue;

					header = new HeaderBase();
					header.Caption = source[i].Caption;
					header.Title = source[i].Title;
				}
					
				dest.Add( header );

				header.RowLayoutColumnInfo.CopyFrom( source[i].RowLayoutColumnInfo );
			}

			return true;

		}

		internal void ResetBindFlag()
		{
			this.bindFlag = false;
		}

		internal bool IsBound()
		{
			return this.bindFlag;
		}

		internal void MarkBound()
		{
			this.bindFlag = true;
		}


		///<summary>
		///Returns the number of rows allowed to show in the column filters drop down panel. If this property is not set, then it will inherit from the UltraGridLayout object. The default number is 8
		///</summary>		
		internal int FilterDropDownRowCountResolved()
		{
			if (this.FilterOptions.DropDownRowCount == 0)
			{
				return this.Layout.FilterDropDownRowCountResolved();
			}
			return this.FilterOptions.DropDownRowCount;
		}

		internal string RenderFilters()
		{
			if (
				this.AllowRowFilteringResolved == RowFiltering.No ||
				this.RowFilterModeResolved == RowFilterMode.SiblingRowsOnly ||
				this.HasColumnFilters == false
				)
				return "";
			
			ColumnFiltersCollection cols = this.ColumnFilters;
			int ccount = cols.Count;
			System.Text.StringBuilder sb = null;
			for( int i = 0; i < ccount; i++ )
			{
				ColumnFilter filter = (ColumnFilter)cols.GetItem(i);
				if ( filter.HasFilterConditions && 
					filter.FilterConditions.Count > 0 &&
					false == filter.FilterConditions.ContainsAllCondition )
				{
					sb = new System.Text.StringBuilder( "\"" + filter.Column.Id + "\"," );
					FilterConditionsCollection filters = filter.FilterConditions;

					int fcount = filters.Count;
					for ( int j = 0; j < fcount; j++ )
					{
						FilterCondition fc = (FilterCondition)filters.GetItem(j);
						if ( j > 0 )
							sb.Append( "," );
						sb.Append( "[" );
						sb.Append( ((int)fc.ComparisonOperator).ToString() + "," );
						sb.Append( fc.CompareValue == null ? "" : "\"" + filter.Column.EscapeJSON( fc.CompareValue.ToString() ) + "\"");
						sb.Append( "]" );
					}
				}
			}
			if ( sb != null )
				return sb.ToString();
			return "";
		}

		internal string FilterEqualsStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.EqualsString) && !FilterOptions.IsEqualsStringDefault)
				return FilterOptions.EqualsString;
			return Grid.FilterEqualsStringResolved();
		}

		internal string FilterNotEqualsStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.NotEqualsString) && !FilterOptions.IsNotEqualsStringDefault)
				return FilterOptions.NotEqualsString;
			return Grid.FilterNotEqualsStringResolved();
		}

		internal string FilterLikeStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.LikeString) && !FilterOptions.IsLikeStringDefault)
				return FilterOptions.LikeString;
			return Grid.FilterLikeStringResolved();
		}

		internal string FilterNotLikeStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.NotLikeString) && !FilterOptions.IsNotLikeStringDefault)
				return FilterOptions.NotLikeString;
			return Grid.FilterNotLikeStringResolved();
		}

		internal string FilterGreaterThanStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.GreaterThanString) && !FilterOptions.IsGreaterThanStringDefault)
				return FilterOptions.GreaterThanString;
			return Grid.FilterGreaterThanStringResolved();
		}

		internal string FilterGreaterThanOrEqualsStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.GreaterThanOrEqualsString) && !FilterOptions.IsGreaterThanOrEqualsStringDefault)
				return FilterOptions.GreaterThanOrEqualsString;
			return Grid.FilterGreaterThanOrEqualsStringResolved();
		}		

		internal string FilterLessThanStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.LessThanString) && !FilterOptions.IsLessThanStringDefault)
				return FilterOptions.LessThanString;
			return Grid.FilterLessThanStringResolved();
		}

		internal string FilterLessThanOrEqualsStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.LessThanOrEqualsString) && !FilterOptions.IsLessThanOrEqualsStringDefault)
				return FilterOptions.LessThanOrEqualsString;
			return Grid.FilterLessThanOrEqualsStringResolved();
		}

		internal string FilterContainsStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.ContainsString) && !FilterOptions.IsContainsStringDefault)
				return FilterOptions.ContainsString;
			return Grid.FilterContainsStringResolved();
		}

		internal string FilterDoesNotContainStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.DoesNotContainString) && !FilterOptions.IsDoesNotContainStringDefault)
				return FilterOptions.DoesNotContainString;
			return Grid.FilterDoesNotContainStringResolved();
		}

		internal string FilterStartsWithStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.StartsWithString) && !FilterOptions.IsStartsWithStringDefault)
				return FilterOptions.StartsWithString;
			return Grid.FilterStartsWithStringResolved();
		}

		internal string FilterDoesNotStartWithStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.DoesNotStartWithString) && !FilterOptions.IsDoesNotStartWithStringDefault)
				return FilterOptions.DoesNotStartWithString;
			return Grid.FilterDoesNotStartWithStringResolved();
		}
		
		internal string FilterEndsWithStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.EndsWithString) && !FilterOptions.IsEndsWithStringDefault)
				return FilterOptions.EndsWithString;
			return Grid.FilterEndsWithStringResolved();
		}

		internal string FilterDoesNotEndWithStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.DoesNotEndWithString) && !FilterOptions.IsDoesNotEndWithStringDefault)
				return FilterOptions.DoesNotEndWithString;
			return Grid.FilterDoesNotEndWithStringResolved();
		}

		internal string FilterAllStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.AllString) && !FilterOptions.IsAllStringDefault)
				return FilterOptions.AllString;
			return Grid.FilterAllStringResolved();
		}

		internal string FilterEmptyStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.EmptyString) && !FilterOptions.IsEmptyStringDefault)
				return FilterOptions.EmptyString;
			return Grid.FilterEmptyStringResolved();
		}

		internal string FilterNonEmptyStringResolved()
		{
			if (!UltraWebGrid.IsNullOrEmpty(FilterOptions.NonEmptyString) && !FilterOptions.IsNonEmptyStringDefault)
				return FilterOptions.NonEmptyString;
			return Grid.FilterNonEmptyStringResolved();
		}

        #endregion Public methods  

		#region ISupportRollback Members

		/// <summary>
		/// ISupportRollback.HasChanges.
		/// </summary>
		/// <remarks>
		/// <para class="note">Note: this member is for internal infrastructure use and is not intended to be used directly from your code.</para>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HasChanges
		{
			get
			{
				foreach (string key in this.ViewState.Keys)
				{
					if (this.ViewState.IsItemDirty(key))
					{
						return true;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// ISupportRollback.CreateBackup().
		/// </summary>
		/// <remarks>
		/// <para class="note">Note: this member is for internal infrastructure use and is not intended to be used directly from your code.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			this.backupCopy = new StateBag();

			foreach (string key in this.ViewState.Keys)
			{
				this.backupCopy[key] = this.ViewState[key];
			}
			StateBag temp = this.ViewState;
			this._viewState = this.backupCopy;
			this.backupCopy = temp;

			if (this.HasRowStyle)
				((ISupportRollback)this.RowStyle).CreateBackup();

			if (this.HasRowExpAreaStyle)
				((ISupportRollback)this.RowExpAreaStyle).CreateBackup();

			if (this.HasSelectedRowStyle)
				((ISupportRollback)this.SelectedRowStyle).CreateBackup();

			if (this.HasEditCellStyle)
				((ISupportRollback)this.EditCellStyle).CreateBackup();

			if (this.HasGroupByRowStyle)
				((ISupportRollback)this.GroupByRowStyle).CreateBackup();

			if (this.HasSelectedGroupByRowStyle)
				((ISupportRollback)this.SelectedGroupByRowStyle).CreateBackup();

			if (this.HasRowSelectorStyle)
				((ISupportRollback)this.RowSelectorStyle).CreateBackup();

			if (this.HasRowAlternateStyle)
				((ISupportRollback)this.RowAlternateStyle).CreateBackup();

			if (this.HasHeaderStyle)
				((ISupportRollback)this.HeaderStyle).CreateBackup();

			if (this.HasSelectedHeaderStyle)
				((ISupportRollback)this.SelectedHeaderStyle).CreateBackup();

			if (this.HasRowTemplateStyle)
				((ISupportRollback)this.RowTemplateStyle).CreateBackup();

			if (this.HasFooterStyle)
				((ISupportRollback)this.FooterStyle).CreateBackup();

			if (this.Columns != null)
				((ISupportRollback)this.Columns).CreateBackup();

			if (this.HasRowExpandEffects)
				((ISupportRollback)this.RowExpandEffects).CreateBackup();

			if (this.HasAddNewRow)
				((ISupportRollback)this.addNewRow).CreateBackup();

			((IStateManager)this.ViewState).TrackViewState();
		}

		/// <summary>
		/// ISupportRollback.Commit().
		/// </summary>
		/// <remarks>
		/// <para class="note">Note: this member is for internal infrastructure use and is not intended to be used directly from your code.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			StateBag recentState = this.ViewState;
			this._viewState = this.backupCopy;
			if (this.HasRowStyle)
				((ISupportRollback)this.RowStyle).Commit();

			if (this.HasRowExpAreaStyle)
				((ISupportRollback)this.RowExpAreaStyle).Commit();

			if (this.HasSelectedRowStyle)
				((ISupportRollback)this.SelectedRowStyle).Commit();

			if (this.HasEditCellStyle)
				((ISupportRollback)this.EditCellStyle).Commit();

			if (this.HasGroupByRowStyle)
				((ISupportRollback)this.GroupByRowStyle).Commit();

			if (this.HasSelectedGroupByRowStyle)
				((ISupportRollback)this.SelectedGroupByRowStyle).Commit();

			if (this.HasRowSelectorStyle)
				((ISupportRollback)this.RowSelectorStyle).Commit();

			if (this.HasRowAlternateStyle)
				((ISupportRollback)this.RowAlternateStyle).Commit();

			if (this.HasHeaderStyle)
				((ISupportRollback)this.HeaderStyle).Commit();

			if (this.HasSelectedHeaderStyle)
				((ISupportRollback)this.SelectedHeaderStyle).Commit();

			if (this.HasRowTemplateStyle)
				((ISupportRollback)this.RowTemplateStyle).Commit();

			if (this.HasFooterStyle)
				((ISupportRollback)this.FooterStyle).Commit();

			if (this.Columns != null)
				((ISupportRollback)this.Columns).Commit();

			if (this.HasRowExpandEffects)
				((ISupportRollback)this.RowExpandEffects).Commit();

			if (this.HasAddNewRow)
				((ISupportRollback)this.addNewRow).Commit();

			// When deserializing the changes in the view state
			// should not be dirty flagged. LoadViewState takes care
			// setting the dirty flags correctly.
			((IStateManager)this.ViewState).LoadViewState(((IStateManager)recentState).SaveViewState());
		}

		/// <summary>
		/// ISupportRollback.Rollback().
		/// </summary>
		/// <remarks>
		/// <para class="note">Note: this member is for internal infrastructure use and is not intended to be used directly from your code.</para>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			this._viewState = this.backupCopy;
			this.backupCopy = null;
			if (this.HasRowStyle)
				((ISupportRollback)this.RowStyle).Rollback();

			if (this.HasRowExpAreaStyle)
				((ISupportRollback)this.RowExpAreaStyle).Rollback();

			if (this.HasSelectedRowStyle)
				((ISupportRollback)this.SelectedRowStyle).Rollback();

			if (this.HasEditCellStyle)
				((ISupportRollback)this.EditCellStyle).Rollback();

			if (this.HasGroupByRowStyle)
				((ISupportRollback)this.GroupByRowStyle).Rollback();

			if (this.HasSelectedGroupByRowStyle)
				((ISupportRollback)this.SelectedGroupByRowStyle).Rollback();

			if (this.HasRowSelectorStyle)
				((ISupportRollback)this.RowSelectorStyle).Rollback();

			if (this.HasRowAlternateStyle)
				((ISupportRollback)this.RowAlternateStyle).Rollback();

			if (this.HasHeaderStyle)
				((ISupportRollback)this.HeaderStyle).Rollback();

			if (this.HasSelectedHeaderStyle)
				((ISupportRollback)this.SelectedHeaderStyle).Rollback();

			if (this.HasRowTemplateStyle)
				((ISupportRollback)this.RowTemplateStyle).Rollback();

			if (this.HasFooterStyle)
				((ISupportRollback)this.FooterStyle).Rollback();

			if (this.Columns != null)
				((ISupportRollback)this.Columns).Rollback();

			if (this.HasRowExpandEffects)
				((ISupportRollback)this.RowExpandEffects).Rollback();

			if (this.HasAddNewRow)
				((ISupportRollback)this.addNewRow).Rollback();
		}

		/// <summary>
		/// UltraWebGridBand IsTrackingViewState property.
		/// </summary>
		protected bool IsTrackingViewState
		{
			set
			{
				this.isTrackingViewState = value;
			}

			get
			{
				return this.isTrackingViewState;
			}
		}

		/// <summary>
		/// UltraWebGridBand ViewState property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					this._viewState = new StateBag(false);

					if (this.IsTrackingViewState)
					{
						((IStateManager)this._viewState).TrackViewState();
					}
				}
				return this._viewState;
			}
		}

		internal void SetDirty()
		{
			if (this._viewState != null)
			{
				foreach (string key in this._viewState.Keys)
				{
					this._viewState.SetItemDirty(key, true);
				}
			}
		}
		#endregion	//ISupportRollback Members

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] myState = null;

			if (savedState == null)
			{
				return;
			}
			else
				myState = (object[])savedState;

			if (myState.Length != UltraGridBand.viewStateSize)
			{
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));
			}

			if (myState[0] != null)
				((IStateManager)this.ViewState).LoadViewState(myState[0]);

			if (myState[1] != null)
				((IStateManager)this.RowStyle).LoadViewState(myState[1]);

			if (myState[2] != null)
				((IStateManager)this.RowExpAreaStyle).LoadViewState(myState[2]);

			if (myState[3] != null)
				((IStateManager)this.SelectedRowStyle).LoadViewState(myState[3]);

			if (myState[4] != null)
				((IStateManager)this.EditCellStyle).LoadViewState(myState[4]);

			if (myState[5] != null)
				((IStateManager)this.GroupByRowStyle).LoadViewState(myState[5]);

			if (myState[6] != null)
				((IStateManager)this.SelectedGroupByRowStyle).LoadViewState(myState[6]);

			if (myState[7] != null)
				((IStateManager)this.RowSelectorStyle).LoadViewState(myState[7]);

			if (myState[8] != null)
				((IStateManager)this.RowAlternateStyle).LoadViewState(myState[8]);

			if (myState[9] != null)
				((IStateManager)this.HeaderStyle).LoadViewState(myState[9]);

			if (myState[10] != null)
				((IStateManager)this.SelectedHeaderStyle).LoadViewState(myState[10]);

			if (myState[11] != null)
				((IStateManager)this.RowTemplateStyle).LoadViewState(myState[11]);

			if (myState[12] != null)
				((IStateManager)this.FooterStyle).LoadViewState(myState[12]);

			if (myState[13] != null)
				((IStateManager)this.Columns).LoadViewState(myState[13]);

			if (myState[14] != null)
				((IStateManager)this.SortedColumns).LoadViewState(myState[14]);

			if (myState[15] != null)
				((IStateManager)this.RowExpandEffects).LoadViewState(myState[15]);

			if (myState[16] != null)
				((IStateManager)this.FormulaErrorStyle).LoadViewState(myState[16]);

			if (myState[17] != null)
				((IStateManager)this.AddNewRow).LoadViewState(myState[17]);

			if (myState[18] != null)
				((IStateManager)this.FilterOptions).LoadViewState(myState[18]);

			if (myState[19] != null)
				((IStateManager)this.ColumnFilters).LoadViewState(myState[19]);
		}

		object IStateManager.SaveViewState()
		{
			object[] viewStates = new object[UltraGridBand.viewStateSize];

			if (this._viewState != null)
			{
				viewStates[0] = ((IStateManager)this._viewState).SaveViewState();
			}

			if (this.HasRowStyle)
				viewStates[1] = ((IStateManager)this.RowStyle).SaveViewState();

			if (this.HasRowExpAreaStyle)
				viewStates[2] = ((IStateManager)this.RowExpAreaStyle).SaveViewState();

			if (this.HasSelectedRowStyle)
				viewStates[3] = ((IStateManager)this.SelectedRowStyle).SaveViewState();

			if (this.HasEditCellStyle)
				viewStates[4] = ((IStateManager)this.EditCellStyle).SaveViewState();

			if (this.HasGroupByRowStyle)
				viewStates[5] = ((IStateManager)this.GroupByRowStyle).SaveViewState();

			if (this.HasSelectedGroupByRowStyle)
				viewStates[6] = ((IStateManager)this.SelectedGroupByRowStyle).SaveViewState();

			if (this.HasRowSelectorStyle)
				viewStates[7] = ((IStateManager)this.RowSelectorStyle).SaveViewState();

			if (this.HasRowAlternateStyle)
				viewStates[8] = ((IStateManager)this.RowAlternateStyle).SaveViewState();

			if (this.HasHeaderStyle)
				viewStates[9] = ((IStateManager)this.HeaderStyle).SaveViewState();

			if (this.HasSelectedHeaderStyle)
				viewStates[10] = ((IStateManager)this.SelectedHeaderStyle).SaveViewState();

			if (this.HasRowTemplateStyle)
				viewStates[11] = ((IStateManager)this.RowTemplateStyle).SaveViewState();

			if (this.HasFooterStyle)
				viewStates[12] = ((IStateManager)this.FooterStyle).SaveViewState();

			if (this.Columns.Count > 0)
				viewStates[13] = ((IStateManager)this.Columns).SaveViewState();

			if (this.HasSortedColumns)
				viewStates[14] = ((IStateManager)this.SortedColumns).SaveViewState();

			if (this.HasRowExpandEffects)
				viewStates[15] = ((IStateManager)this.RowExpandEffects).SaveViewState();

			if (this.HasFormulaErrorStyle)
				viewStates[16] = ((IStateManager)this.FormulaErrorStyle).SaveViewState();

			viewStates[17] = ((IStateManager)this.AddNewRow).SaveViewState();

			viewStates[18] = ((IStateManager)this.FilterOptions).SaveViewState();
			viewStates[19] = ((IStateManager)this.ColumnFilters).SaveViewState();

			// if all elements in the array are null then 
			// just return null instead creating an array filled with nulls

			for (int i = 0; i < viewStates.Length; i++)
			{
				if (viewStates[i] != null)
					return viewStates;
			}

			return null;
		}

		void IStateManager.TrackViewState()
		{
			this.IsTrackingViewState = true;

			if (this._viewState != null)
			{
				((IStateManager)this._viewState).TrackViewState();
			}

			if (this.HasRowStyle)
				((IStateManager)this.RowStyle).TrackViewState();

			if (this.HasRowExpAreaStyle)
				((IStateManager)this.RowExpAreaStyle).TrackViewState();

			if (this.HasSelectedRowStyle)
				((IStateManager)this.SelectedRowStyle).TrackViewState();

			if (this.HasEditCellStyle)
				((IStateManager)this.EditCellStyle).TrackViewState();

			if (this.HasGroupByRowStyle)
				((IStateManager)this.GroupByRowStyle).TrackViewState();

			if (this.HasSelectedGroupByRowStyle)
				((IStateManager)this.SelectedGroupByRowStyle).TrackViewState();

			if (this.HasRowSelectorStyle)
				((IStateManager)this.RowSelectorStyle).TrackViewState();

			if (this.HasRowAlternateStyle)
				((IStateManager)this.RowAlternateStyle).TrackViewState();

			if (this.HasHeaderStyle)
				((IStateManager)this.HeaderStyle).TrackViewState();

			if (this.HasSelectedHeaderStyle)
				((IStateManager)this.SelectedHeaderStyle).TrackViewState();

			if (this.HasRowTemplateStyle)
				((IStateManager)this.RowTemplateStyle).TrackViewState();

			if (this.HasFooterStyle)
				((IStateManager)this.FooterStyle).TrackViewState();

			if (this.Columns != null)
				((IStateManager)this.Columns).TrackViewState();

			if (this.HasSortedColumns)
				((IStateManager)this.SortedColumns).TrackViewState();

			if (this.HasRowExpandEffects)
				((IStateManager)this.RowExpandEffects).TrackViewState();

			if (this.HasFormulaErrorStyle)
				((IStateManager)this.FormulaErrorStyle).TrackViewState();

			if (this.HasAddNewRow)
				((IStateManager)this.AddNewRow).TrackViewState();

			((IStateManager)this.FilterOptions).TrackViewState();
			((IStateManager)this.ColumnFilters).TrackViewState();
		}

		#endregion	//IStateManager Members

		#region NotSupported

		#region SelectWhere

		/// <summary>
		/// This property is not yet supported. The property is for when an UltraDataSource is attached to the UltraWebGrid control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DefaultValue( "" ) ]
		public string SelectWhere
		{
			get
			{
				return this.selectWhere;
			}

			set
			{
				this.selectWhere = value;
			}
		}

		#endregion //SelectWhere

		#region SelectSort

		/// <summary>
		/// This property is not yet supported. The property is for when an UltraDataSource is attached to the UltraWebGrid control.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DefaultValue( "" ) ]
		public string SelectSort
		{
			get
			{
				return this.selectSort;
			}

			set
			{
				this.selectSort = value;
			}
		}

		#endregion //SelectSort
		#endregion	//NotSupported

		#region IXPathDataNavigable Members

		System.Xml.XPath.XPathNavigator System.Xml.XPath.IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator( this );
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;
			
			return (string)this.xpathAttributes[name];
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return -1;
						
			int i = 0;
			foreach (string k in this.xpathAttributes.Keys)
			{
				if (k == name)
					return i;

				++i;
			}

			return -1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;
			
			int i = 0;
			foreach (string k in this.xpathAttributes.Keys)
			{
				if (i == index)
					return (string)this.xpathAttributes[k];

				++i;
			}

            return null;
		}
		
		string IXPathDataNavigable.GetAttributeName(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;
			
			int i = 0;
			foreach (string k in this.xpathAttributes.Keys)
			{
				if (i == index)
					return k;

				++i;
			}

			return null;
		}

        bool IXPathDataNavigable.HasAttributes
		{
			get
			{
				if (null == this.xpathAttributes)
					this.GenerateAttributes();

				return (this.xpathAttributes.Count > 0);
			}
		}

		private void GenerateAttributes()
		{
			UltraGridBand thisBand = this;
			UltraGridLayout layout = this.Layout;

			RenderDHTMLGrid renderer = (RenderDHTMLGrid)layout.Grid.getRenderer(false);

			this.xpathAttributes = new Hashtable();

			int nFac = 0;
			if ( this.PrimaryCollection.Count == 1 || layout.ViewType == ViewType.Flat )
			{
				if ( this.RowSelectorsResolved == Infragistics.WebUI.UltraWebGrid.RowSelectors.No )
					nFac = 0;
				else
					nFac = 1;
			}
			else
			{
				if ( this.RowSelectorsResolved == Infragistics.WebUI.UltraWebGrid.RowSelectors.No )
					nFac = 1;
				else
					nFac = 2;
			}

			this.xpathAttributes["fac"]         = nFac.ToString();

			int rs = (int)this.RowSelectorsResolved;
			this.xpathAttributes["rs"]          = rs.ToString();
			this.xpathAttributes["footerClass"] = layout.Grid.WebAgent.GetObjectRoleClassName(thisBand, GridStyleRole.Footer);
			this.xpathAttributes["headerClass"] = layout.Grid.WebAgent.GetObjectRoleClassName(thisBand, GridStyleRole.Header);

			string className;
			if ( nFac > 1 || ( rs == (int)Infragistics.WebUI.UltraWebGrid.RowSelectors.No && nFac == 1 ) )
			{
				className = renderer.GetBandRowExpAreaClassName( thisBand );
				if ( className.Length == 0 )
					className = renderer.GetRowExpAreaClassName();
            
				this.xpathAttributes["expAreaClass"] = className;

				if (!layout.Grid.Client.IsIE && thisBand.IndentationResolved == 0)
					this.xpathAttributes["ind"] = "0";
			}
    
			this.xpathAttributes["expandImage"]   = this.ExpandImageResolved;
			this.xpathAttributes["collapseImage"] = this.CollapseImageResolved;

			if ( this.lo.Section508Compliant )
			{
				this.xpathAttributes["xAlt"] = this.lo.Images.ExpandImage.AlternateText;
				this.xpathAttributes["cAlt"] = this.lo.Images.CollapseImage.AlternateText;
			}

			string s;
			if ( nFac > 0 && rs != (int)Infragistics.WebUI.UltraWebGrid.RowSelectors.No )
			{
				s = renderer.GetBandRowLabelClassName( thisBand);
				if ( s.Length == 0 )
					s = renderer.GetRowLabelClassName();

				this.xpathAttributes["rowLabelClass"] = s;
        
				if ( !UltraWebGrid.IsNullOrEmpty( layout.Images.RowLabelBlankImage.Url ) )
					this.xpathAttributes["rowLabelBlankImage"] = layout.Images.RowLabelBlankImageResolved;
				else
					this.xpathAttributes["rowLabelBlankImage"] = layout.Images.BlankImageResolved;
			}

			this.xpathAttributes["blankImage"] = layout.Images.BlankImageResolved;

			s = renderer.GetBandItemClassName(thisBand);
			if ( s.Length == 0 )
				s = renderer.GetItemClassName();

			string itemClass = s;
			this.xpathAttributes["itemClass"] = itemClass;

			s = renderer.GetBandAltClassName(thisBand);
			if ( s.Length == 0 )
				s = renderer.GetAltClassName();

			if ( s.Length == 0 )
				s = itemClass;

			this.xpathAttributes["altClass"] = s;

			if ( this.OptSelectRow )
				this.xpathAttributes["optSelectRow"] = this.OptSelectRow.ToString();

			this.xpathAttributes["rowHeight"] = this.RowHeightResolved.ToString();

			if ( this.IsGrouped() )
			{
				s = renderer.GetBandGroupClassName( this );
				if ( s.Length == 0 )
					s = renderer.GetGroupClassName();

				this.xpathAttributes["grpClass"] = s;
			}

			//print the number of non fixed headers
			if (layout.UseFixedHeaders)
			{
				int nonFixedCount = 0;
				for (int colIndex = 0; colIndex < this.Columns.Count; colIndex++)
				{
					if (!Columns[colIndex].Header.Fixed)
						nonFixedCount++;
				}

				this.xpathAttributes["nfspan"] = nonFixedCount.ToString();
			}
		}

        string IXPathDataNavigable.LocalName
		{
			get
			{
				return "Band";
			}
		}

        string IXPathDataNavigable.Value
		{
			get
			{
				return null;
			}
		}

        XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

        bool IXPathDataNavigable.HasChildren
		{
			get
			{
				return this.Columns != null &&
					this.Columns.Count > 0;
			}
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			return (UltraGridBand)this.PrimaryCollection.GetItem(0);
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			if ( this.Index < this.PrimaryCollection.Count - 1 && this.Layout.ViewType != ViewType.Flat )
			{
				UltraGridBand nextBand = (UltraGridBand)this.PrimaryCollection.GetItem(this.Index + 1);
				if ( nextBand == null || nextBand.Columns == null || nextBand.Columns.Count == 0 )
					return null;
				return nextBand;
			}
			else
				return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			if ( this.Index > 0 )
			{
				return (UltraGridBand)this.PrimaryCollection.GetItem(this.Index - 1);
			}
			else
				return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return (IXPathDataNavigable)this.PrimaryCollection;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			if ( this.Columns != null && this.Columns.Count > 0 )
				return this.Columns;
			else
				return null;
		}

		#endregion

		#region CellTitleModeDefault

		/// <summary>
		/// Returns the default mode for controlling the rendering of tooltips for all cells in a band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_CellTitleModeDefault")]
		[NotifyParentProperty(true)]
		[ DefaultValue( CellTitleMode.NotSet ) ]
		[LocalizedCategory("LC_Appearance")]
		public virtual CellTitleMode CellTitleModeDefault
		{
			get
			{
				object val = this.ViewState["CellTitleModeDefault"];
				if ( val != null )
					return (CellTitleMode)val;

				return CellTitleMode.NotSet;
			}

			set
			{
				this.ViewState["CellTitleModeDefault"] = value;
			}
		}

		internal virtual CellTitleMode CellTitleModeResolved
		{
			get
			{
				CellTitleMode retValue = this.CellTitleModeDefault;

				if ( retValue == CellTitleMode.NotSet &&
					this.lo != null )
					retValue = this.lo.CellTitleModeResolved;

				return retValue;
			}
		}

		#endregion CellTitleModeDefault

		#region HeaderTitleModeDefault

		/// <summary>
		/// Gets or sets the default mode for controlling the rendering of tooltips for all of the header cells in a band.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_HeaderTitleModeDefault")]
		[NotifyParentProperty(true)]
		[ DefaultValue( CellTitleMode.NotSet ) ]
		[LocalizedCategory("LC_Appearance")]
		public virtual CellTitleMode HeaderTitleModeDefault
		{
			get
			{
				object val = this.ViewState["HeaderTitleModeDefault"];
				if ( val != null )
					return (CellTitleMode)val;

				return CellTitleMode.NotSet;
			}

			set
			{
				this.ViewState["HeaderTitleModeDefault"] = value;
			}
		}
		#endregion HeaderTitleModeDefault

		#region IParticipateInAppStyling Members
		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority, string key)			
		{
			// remove the previously participating style
			if ( null != oldStyle ) 
			{
				ArrayList preRegStyles = this.preregStyles;
				if ( null != preRegStyles )
				{
					foreach( object o in preRegStyles )
					{
						GridItemStyle preRegStyle = o as GridItemStyle;
						if ( preRegStyle == oldStyle )
						{
							preRegStyles.Remove( preRegStyle );
							break;
						}
					}
				}
			}

			if ( null == style )
				return;

			style.Role = role;
			style.Priority = priority;
			style.Key = key;

			if ( preregStyles == null )
				preregStyles = new ArrayList();

			int insertAt = 0;
			for ( ; insertAt < preregStyles.Count; insertAt++ )
			{
				if ( ((GridItemStyle)preregStyles[insertAt]).Priority > priority )
					break;
			}

			preregStyles.Insert(insertAt, style);
		}

		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority)			
		{
			// pass through to the other overload
			AppStylingParticipant.PreRegisterStyle( style, oldStyle, role, priority, null );
		}

		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle)			
		{
			if ( null == style )
				return;
						
			AppStylingParticipant.PreRegisterStyle( style, oldStyle, style.Role, UltraGridLayout.PRI_Default );
		}

		void IParticipateInAppStyling.InitializeStyles()
		{
			// The style keys are assigned here rather than when the
			// style instances are created so that they are not
			// persisted by the designer.
			if ( this.HasRowStyle && UltraWebGrid.IsNullOrEmpty( this.RowStyle.Key ) )
				this.RowStyle.Key = "ri" + this.Index.ToString();			
			if ( this.HasHeaderStyle && UltraWebGrid.IsNullOrEmpty( this.HeaderStyle.Key ) )
				this.HeaderStyle.Key = "rh" + this.Index.ToString();
			if ( this.HasRowAlternateStyle && UltraWebGrid.IsNullOrEmpty( this.RowAlternateStyle.Key ) )
				this.RowAlternateStyle.Key = "ra" + this.Index.ToString();
			if ( this.HasEditCellStyle && UltraWebGrid.IsNullOrEmpty( this.EditCellStyle.Key ) )
				this.EditCellStyle.Key = "re" + this.Index.ToString();
			if ( this.HasFixedCellStyle && UltraWebGrid.IsNullOrEmpty( this.FixedCellStyle.Key ) )
				this.FixedCellStyle.Key = "rfc" + this.Index.ToString();
			if ( this.HasFixedFooterStyle && UltraWebGrid.IsNullOrEmpty( this.FixedFooterStyle.Key ) )
				this.FixedFooterStyle.Key = "rff" + this.Index.ToString();
			if ( this.HasFixedHeaderStyle && UltraWebGrid.IsNullOrEmpty( this.FixedHeaderStyle.Key ) )
				this.FixedHeaderStyle.Key = "rfh" + this.Index.ToString();
			if ( this.HasFormulaErrorStyle && UltraWebGrid.IsNullOrEmpty( this.FormulaErrorStyle.Key ) )
				this.FormulaErrorStyle.Key = "rfe" + this.Index.ToString();
			if ( this.HasFooterStyle && UltraWebGrid.IsNullOrEmpty( this.FooterStyle.Key ) )
				this.FooterStyle.Key = "rf" + this.Index.ToString();
			if ( this.HasGroupByRowStyle && UltraWebGrid.IsNullOrEmpty( this.GroupByRowStyle.Key ) )
				this.GroupByRowStyle.Key = "rg" + this.Index.ToString();
			if ( this.HasRowSelectorStyle && UltraWebGrid.IsNullOrEmpty( this.RowSelectorStyle.Key ) )
				this.RowSelectorStyle.Key = "rl" + this.Index.ToString();
			if ( this.HasSelectedGroupByRowStyle && UltraWebGrid.IsNullOrEmpty( this.SelectedGroupByRowStyle.Key ) )
				this.SelectedGroupByRowStyle.Key = "rgs" + this.Index.ToString();
			if ( this.HasSelectedRowStyle && UltraWebGrid.IsNullOrEmpty( this.SelectedRowStyle.Key ) )
				this.SelectedRowStyle.Key = "rs" + this.Index.ToString();

			if ( this.HasHeaderLayout )
			{
				for ( int i = 0; i < this.HeaderLayout.Count; i++ )
				{
					HeaderBase headerBase = this.HeaderLayout[i];
					if ( headerBase.Column == null && headerBase.HasStyle )
						headerBase.Style.Key = "rchd" 
										 + this.Index.ToString()
										 + i.ToString();
				}
			}

			if ( this.HasFooterLayout )
			{
				for ( int i = 0; i < this.FooterLayout.Count; i++ )
				{
					HeaderBase headerBase = this.FooterLayout[i];
					if ( headerBase.Column == null && headerBase.HasStyle )
						headerBase.Style.Key = "rcfd" 
										 + this.Index.ToString()
										 + i.ToString();
				}
			}

			// remove the row borders according to the grid lines setting
			if( !lo.Grid.IsDesign && !lo.Grid.WebAgent.EnableAppStylingResolved ) 
			{
				if ( this.GridLines == UltraGridLines.None && this.RowStyle.CustomRules.IndexOf("border-width") == -1 )
					this.RowStyle.CustomRules += "border-width:0px;";
				else if ( this.GridLines == UltraGridLines.Horizontal && this.RowStyle.CustomRules.IndexOf("border-left-width") == -1)
					this.RowStyle.CustomRules += "border-left-width:0px;border-right-width:0px;";
				else if ( this.GridLines == UltraGridLines.Vertical && this.RowStyle.CustomRules.IndexOf("border-top-width") == -1)
					this.RowStyle.CustomRules += "border-top-width:0px;border-bottom-width:0px;";
			}

			//We only need to create the modified style if any part of the row's header
			//style or row exp area style is specified
			if ( this.HasRowExpAreaStyle || this.HasHeaderStyle || this.HasRowStyle )
			{
				if ( null == this.rowExpAreaStyleModified )
					AppStylingParticipant.PreRegisterStyle( this.RowExpAreaStyleModified, null, GridStyleRole.ExpArea, UltraGridLayout.PRI_ExpArea, "rea" + this.Index.ToString() );					
			}

			if ( null != preregStyles && preregStyles.Count > 0 )
			{
				for ( int i = 0; i < preregStyles.Count; i++ )
				{
					this.Layout.Grid.WebAgent.RegisterStyle( preregStyles[ i ] as GridItemStyle );
				}

				// The preregistered styles are kept in design mode and
				// while a document is being exported.
				if(!AppStylingParticipant.WebAgent.IsDesignMode)
				{
					if (UltraGridLayout.IsDocumentExporting == false)
					{
						preregStyles.Clear();
						preregStyles = null;
					}
				}
			}

			// Initialize the styles of the columns
			for ( int i = 0; i < this.Columns.Count; i ++ )
			{
				this.Columns[i].AppStylingParticipant.InitializeStyles();
			}
		}

		string IParticipateInAppStyling.GetObjectRoleClassName(GridStyleRole role)
		{
			return this.AppStylingParticipant.GetObjectRoleClassName( role, true );
		}
		
		string IParticipateInAppStyling.GetObjectRoleClassName(GridStyleRole role, bool withParents)
		{	
			IParticipateInAppStyling bandAS = this;

			if ( !bandAS.WebAgent.IsDesignMode )
			{
				// figure out if we've already calculated this name
				if ( withParents )
				{
					if ( this.hashedRoles == null )
						this.hashedRoles = new Hashtable();

					if ( null != this.hashedRoles[ role ] )
						return (string)this.hashedRoles[ role ];
				}
				else
				{
					if ( this.hashedRolesLocal == null )
						this.hashedRolesLocal = new Hashtable();

					if ( null != this.hashedRolesLocal[ role ] )
						return (string)this.hashedRolesLocal[ role ];
				}
			}

			UltraGridBand thisBand = this;
			UltraGridLayout layout = thisBand.Layout;
			StringBuilder sb = new StringBuilder();

			// this only applies to the parent classes
			if ( withParents && GridStyleRole.Alt != role )
				sb.Append( layout.AppStylingParticipant.GetObjectRoleClassName( role ) );
			
			bool useIDInClass = true;
            
			switch ( role )
			{
				case GridStyleRole.Item:
						if ( HasRowStyle )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );
							sb.Append( bandAS.WebAgent.GetClassName(thisBand.RowStyle, useIDInClass ) );
						}

					break;

				case GridStyleRole.Alt:
					if (thisBand.RowAlternateStylingResolved )
					{
						if ( withParents )
							sb.Append( layout.AppStylingParticipant.GetObjectRoleClassName( role ) );
							
						if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
						{
							string itemRoleClassName = bandAS.GetObjectRoleClassName( GridStyleRole.Item, false );

							if ( !UltraWebGrid.IsNullOrEmpty( itemRoleClassName ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( itemRoleClassName );
							}
						}

						if ( HasRowAlternateStyle )
						{
							string alternateStyle = bandAS.WebAgent.GetClassName(thisBand.RowAlternateStyle, useIDInClass );
							
							if( !UltraWebGrid.IsNullOrEmpty( alternateStyle ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( alternateStyle );
							}
						}
					}
					else
					{
						// Just get the item style, don't bother looking
						// at the alternate
						sb.Append( bandAS.GetObjectRoleClassName( GridStyleRole.Item, withParents ) );
					}
					break;

				case GridStyleRole.Sel:
						if ( HasSelectedRowStyle )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( bandAS.WebAgent.GetClassName(thisBand.SelectedRowStyle, useIDInClass ) );
						}
					break;

				case GridStyleRole.Header:
				case GridStyleRole.HeaderCol:
					if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					{
						string itemRoleClassName = bandAS.GetObjectRoleClassName( GridStyleRole.Item, false );

						if ( !UltraWebGrid.IsNullOrEmpty( itemRoleClassName ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( itemRoleClassName );
						}
					}

					if ( HasHeaderStyle )
					{
						string thisStyleStr = bandAS.WebAgent.GetClassName(thisBand.HeaderStyle, useIDInClass );
							
						if( !UltraWebGrid.IsNullOrEmpty( thisStyleStr ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( thisStyleStr );
						}
					}
					break;

				case GridStyleRole.SelHeader:
						sb.Append( bandAS.GetObjectRoleClassName( GridStyleRole.Sel, false ) );

						if ( HasSelectedHeaderStyle )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( bandAS.WebAgent.GetClassName( SelectedHeaderStyle, useIDInClass ) );
						}
					break;

				case GridStyleRole.Footer:
				case GridStyleRole.FooterCol:
					if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					{
						string headerRoleClassName = bandAS.GetObjectRoleClassName( GridStyleRole.Header, false );

						if ( !UltraWebGrid.IsNullOrEmpty( headerRoleClassName ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( headerRoleClassName );
						}
					}

					if ( HasFooterStyle )
					{
						string thisStyleStr = bandAS.WebAgent.GetClassName(thisBand.FooterStyle, useIDInClass );
							
						if( !UltraWebGrid.IsNullOrEmpty( thisStyleStr ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( thisStyleStr );
						}
					}

					break;

				case GridStyleRole.Label:
					if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					{
						string headerClass = bandAS.GetObjectRoleClassName( GridStyleRole.Header, false );

						if ( !UltraWebGrid.IsNullOrEmpty( headerClass ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( headerClass );
						}
					}

					if ( HasRowSelectorStyle )
					{
						string id = bandAS.WebAgent.GetClassName(thisBand.RowSelectorStyle, useIDInClass );

						if ( !UltraWebGrid.IsNullOrEmpty( id ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( id );
						}
					}
					break;

				case GridStyleRole.ExpArea:
					if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					{
						string headerClass = bandAS.GetObjectRoleClassName( GridStyleRole.Header, false );

						if ( !UltraWebGrid.IsNullOrEmpty( headerClass ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( headerClass );
						}
					}

					if ( HasRowExpAreaStyle || HasHeaderStyle || HasRowStyle )
					{
						string id = bandAS.WebAgent.GetClassName(thisBand.RowExpAreaStyleModified, useIDInClass );

						if ( !UltraWebGrid.IsNullOrEmpty( id ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( id );
						}
					}

					break;

				case GridStyleRole.GrpItem:
					if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					{
						string headerClass = bandAS.GetObjectRoleClassName( GridStyleRole.Header, false );

						if ( !UltraWebGrid.IsNullOrEmpty( headerClass ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( headerClass );
						}
					}

					if ( HasGroupByRowStyle )
					{
						string grpItemStr = bandAS.WebAgent.GetClassName(thisBand.GroupByRowStyle, useIDInClass );

						if ( !UltraWebGrid.IsNullOrEmpty( grpItemStr ) )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );

							sb.Append( grpItemStr );
						}
					}
					break;

				case GridStyleRole.SelGrp:
						sb.Append( bandAS.GetObjectRoleClassName( GridStyleRole.Sel, false ) );

						if ( HasSelectedGroupByRowStyle )
						{
							if ( sb.Length > 0 )
								sb.Append( " " );
							
							// No id in the class because we only want
							// the additions from this style.
							sb.Append( bandAS.WebAgent.GetClassName( SelectedGroupByRowStyle, false) );
						}
					break;

				case GridStyleRole.Edit:
						if ( HasEditCellStyle )
						{
							string editClass = bandAS.WebAgent.GetClassName(thisBand.EditCellStyle, useIDInClass );

							if ( !UltraWebGrid.IsNullOrEmpty( editClass ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( editClass );
							}
						}
					break;

				case GridStyleRole.FormulaError:
					{
						if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
						{
							string altClass = bandAS.GetObjectRoleClassName( GridStyleRole.Alt, false );

							if ( !UltraWebGrid.IsNullOrEmpty( altClass ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( altClass );
							}
						}
							
						if ( HasFormulaErrorStyle )
						{
							string thisStyleStr = bandAS.WebAgent.GetClassName(thisBand.FormulaErrorStyle, useIDInClass );
							
							if( !UltraWebGrid.IsNullOrEmpty( thisStyleStr ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( thisStyleStr );
							}
						}
					}

					break;

				case GridStyleRole.FormulaFooterError:
					{
						if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
						{
							string footerClass = bandAS.GetObjectRoleClassName( GridStyleRole.Footer, false );

							if ( !UltraWebGrid.IsNullOrEmpty( footerClass ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( footerClass );
							}
						}

						if ( HasFormulaErrorStyle )
						{
							string thisStyleStr = bandAS.WebAgent.GetClassName(thisBand.FormulaErrorStyle, useIDInClass );

							if( !UltraWebGrid.IsNullOrEmpty( thisStyleStr ) )
							{
								if ( sb.Length > 0 )
									sb.Append( " " );

								sb.Append( thisStyleStr );
							}
						}
					}
					break;

				case GridStyleRole.FxdCell:
						{
							if ( this.HasFixedCellStyle) 
							{
								string className = bandAS.WebAgent.GetClassName( thisBand.FixedCellStyle, useIDInClass );

								if ( className.Length > 0 ) 
								{
									if ( sb.Length > 0 )
										sb.Append( " " );
									sb.Append( className );
								}
							}
						}
						break;

				case GridStyleRole.FxdHeader :
						{
							if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
							{
								string parentClassName = bandAS.GetObjectRoleClassName( GridStyleRole.Header, false );
								if ( parentClassName.Length > 0 ) 
								{
									if ( sb.Length > 0 )
										sb.Append( " " );
									sb.Append( parentClassName );
								}
							}

							if ( this.HasFixedHeaderStyle) 
							{
								string className = bandAS.WebAgent.GetClassName( this.FixedHeaderStyle, useIDInClass );

								if ( className.Length > 0 ) 
								{
									if ( sb.Length > 0 )
										sb.Append( " " );
									sb.Append( className );
								}
							}
						}
						break;

				case GridStyleRole.FxdFooter :
						{
							if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
							{
								string parentClassName = bandAS.GetObjectRoleClassName( GridStyleRole.Footer, false );
								if ( parentClassName.Length > 0 ) 
								{
									if ( sb.Length > 0 )
										sb.Append( " " );
									sb.Append( parentClassName );
								}
							}

							if ( this.HasFixedHeaderStyle) 
							{
								string className = bandAS.WebAgent.GetClassName( this.FixedHeaderStyle, useIDInClass );

								if ( className.Length > 0 ) 
								{
									if ( sb.Length > 0 )
										sb.Append( " " );
									sb.Append( className );
								}
							}

							if ( this.HasFixedFooterStyle) 
							{
								string className = bandAS.WebAgent.GetClassName( this.FixedFooterStyle, useIDInClass );

								if ( className.Length > 0 ) 
								{
									if ( sb.Length > 0 )
										sb.Append( " " );
									sb.Append( className );
								}
							}
						}
						break;
			}

			string tmp =  sb.ToString();

			// save off the hashed role for future use
			if ( !bandAS.WebAgent.IsDesignMode )
			{
				if ( withParents )
				{
					hashedRoles[ role ] = tmp;
					return (string)hashedRoles[ role ];
				}
				else
				{
					hashedRolesLocal[ role ] = tmp;
					return (string)hashedRolesLocal[ role ];
				}
			}
			else
				return tmp;
		}
		
		GridWebAgent IParticipateInAppStyling.WebAgent		
		{get{return this.Grid.WebAgent;}}

		internal IParticipateInAppStyling AppStylingParticipant
		{
			get{ return this; }
		}
		#endregion

        #region SortingAlgorithm
		/// <summary>
		/// Returns or sets the way in which rows are sorted. If set to QuickSort, the sort algorithm uses only two stacks, so its space complexity is zero, and its time complexity is the same as in any other sort algorithm in general. QuickSort is not a stable sort like HeapSort, and therefore does not protect its cells from being reordered relative to each other. Yet, it is faster than HeapSort. HeapSort uses only one stack, so it is safer than QuickSort in terms of being stable. Both sort algorithms return the rows in proper ascending or descending order, but they vary by speed, the capacity of protecting cells from changing their order as they are sorted (being stable), and space complexity. 
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_SortingAlgorithm")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[ DefaultValue( typeof( SortingAlgorithm ), "NotSet" ) ]
		public SortingAlgorithm SortingAlgorithm
		{
			get
			{
				object obj = this.ViewState["SortingAlgorithm"];
				return (obj == null) ? SortingAlgorithm.NotSet : (SortingAlgorithm)obj;
			}
			set
			{
				this.ViewState["SortingAlgorithm"] = value;
			}
		}

		internal SortingAlgorithm SortingAlgorithmResolved
		{
			get
			{
				if ( this.SortingAlgorithm == SortingAlgorithm.NotSet )
					return this.Layout.SortingAlgorithmResolved;

				return this.SortingAlgorithm;
			}
		}

		#endregion //SortingAlgorithm

        #region SortImplementation
		/// <summary>
		/// Returns or sets the object used for band sorting. Can be the default (HeapSort), or user defined, allowing the user to sort columns with any algorithm.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SortRowsCollection SortImplementation
		{
			get
			{
				return this.sortImplementation;
			}
			set
			{
				this.sortImplementation = value;
			}
		}

		internal SortRowsCollection SortImplementationResolved
		{
			get
			{
				if ( this.SortImplementation == null )
					return this.Layout.SortImplementation;

				return this.SortImplementation;
			}
		}

		#endregion //SortImplementation

        #region SortCaseSensitive

		/// <summary>
		/// Specifies if the sorting done against this column will respect case during the comparison.
		/// </summary>
		[LocalizedDescription("LD_UltraGridBand_P_SortCaseSensitive")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[ DefaultValue( DefaultableBoolean.Default ) ]
		public DefaultableBoolean SortCaseSensitive
		{
			get
			{
				object obj = this.ViewState["SortCaseSensitive"];
				return (obj == null ) ? DefaultableBoolean.Default : (DefaultableBoolean)obj;
			}
			set
			{
				this.ViewState["SortCaseSensitive"] = value;
			}
		}

		/// <summary>
		/// Gets the resolved version of the element's SortCaseSensitive
		/// </summary> 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal DefaultableBoolean SortCaseSensitiveResolved
		{
			get 
			{
				DefaultableBoolean retVal = this.SortCaseSensitive;

				if ( retVal == DefaultableBoolean.Default )
					retVal = this.Layout.SortCaseSensitiveResolved;

				return retVal;
			}
		}
        #endregion //SortCaseSensitive
        
        #region FilterUITypeResolved

		/// <summary>
		/// Gets the resolved <b>FilterUIType</b> property
		/// </summary> 
		internal FilterUIType FilterUITypeResolved
		{
			get 
			{
				FilterOptions fo = this.FilterOptions;
				
				// If the band's filteroptions has it set, use that
				if ( fo.FilterUIType != FilterUIType.Default )
					return fo.FilterUIType;

				// Else try the layout
				if ( this.lo != null )
					return this.lo.FilterUITypeResolved;

				return FilterUIType.Default;
			}
		}

		#endregion  //FilterUITypeResolved		

        #region FilterRowViewResolved

		/// <summary>
		/// Gets the resolved <b>FilterRowView</b> property
		/// </summary> 
		internal RowLocation FilterRowViewResolved
		{
			get 
			{
				FilterOptions fo = this.FilterOptions;
				
				// If the band's filteroptions has it set, use that
				if ( fo.FilterRowView != RowLocation.NotSet )
					return fo.FilterRowView;

				// Else try the layout
				if ( this.lo != null )
					return this.lo.FilterRowViewResolved;

				return RowLocation.NotSet;
			}
		}

		#endregion  //FilterRowViewResolved	

        #region FilterEvaluationTriggerResolved

		/// <summary>
		/// Gets the resolved <b>FilterEvaluationTrigger</b> property
		/// </summary> 
		internal FilterEvaluationTrigger FilterEvaluationTriggerResolved
		{
			get 
			{
				FilterOptions fo = this.FilterOptions;
				
				// If the band's filteroptions has it set, use that
				if ( fo.FilterEvaluationTrigger != FilterEvaluationTrigger.NotSet )
					return fo.FilterEvaluationTrigger;

				// Else try the layout
				if ( this.lo != null )
					return this.lo.FilterEvaluationTriggerResolved;

				return FilterEvaluationTrigger.NotSet;
			}
		}

		#endregion  //FilterEvaluationTriggerResolved	

        #region FilterComparisonTypeResolved

		/// <summary>
		/// Gets the resolved <b>FilterComparisonType</b> property
		/// </summary> 
		internal FilterComparisonType FilterComparisonTypeResolved
		{
			get 
			{
				FilterOptions fo = this.FilterOptions;
				
				// If the band's filteroptions has it set, use that
				if ( fo.FilterComparisonType != FilterComparisonType.Default )
					return fo.FilterComparisonType;

				// Else try the layout
				if ( this.lo != null )
					return this.lo.FilterComparisonTypeResolved;

				return FilterComparisonType.Default;
			}
		}

		#endregion  //FilterComparisonTypeResolved	

		// If any column in this band has a percentage width, return true.
		protected internal bool HasPercentageColumn()
		{
			foreach (UltraGridColumn column in this.Columns)
			{
				if (column.Width.Type == UnitType.Percentage)
					return true;
			}

			return false;
		}


		#region IDisposable Members

		/// <summary>
		/// Releases the styles and collections of the band.
		/// </summary>
		public void Dispose()
		{
			if ( null != this.addNewRow )
				this.addNewRow.Dispose();
			this.addNewRow = null;

			#region Nulling styles

			this.rowStyle					= null;
			this.rowStyleMerged				= null;
			this.rowExpAreaStyle			= null;
			this.rowExpAreaStyleMerged		= null;
			this.rowExpAreaStyleModified	= null;
			this.selectedRowStyle			= null;
			this.selectedRowStyleMerged		= null;
			this.editCellStyle				= null;
			this.editCellStyleMerged		= null;
			this.groupByRowStyle			= null;
			this.groupByRowStyleMerged		= null;
			this.selectedGroupByRowStyle	= null;
			this.selectedGroupByRowStyleMerged	= null;
			this.rowSelectorStyle				= null;
			this.rowSelectorStyleMerged		= null;
			this.rowAlternateStyle				= null;
			this.rowAlternateStyleMerged		= null;
			this.headerStyle					= null;
			this.headerStyleMerged				= null;
			this.selectedHeaderStyle			= null;
			this.selectedHeaderStyleMerged		= null;
			this.footerStyle					= null;
			this.footerStyleMerged				= null;
			this.formulaErrorStyle				= null;
			this.formulaErrorStyleMerged		= null;
			this.rowTemplateStyle				= null;
			this.rowTemplateStyleMerged			= null;
			this.fixedCellStyle					= null;
			this.fixedCellStyleMerged			= null;
			this.fixedHeaderStyle				= null;
			this.fixedHeaderStyleMerged			= null;
			this.fixedFooterStyle				= null;
			this.fixedFooterStyleMerged			= null;

			#endregion // Nulling styles

			#region Nulling collections

			if ( null != this.columns )
				this.columns.Dispose();
			this.columns = null;

			if ( null != this.headerLayout )
				this.headerLayout.Dispose();
			this.headerLayout = null;

			if ( null != this.footerLayout )
				this.footerLayout.Dispose();
			this.footerLayout = null;

			if ( null != this.filterOptions )
				this.filterOptions.Dispose();
			this.filterOptions = null;

			if ( null != this.sortedColumns )
				this.sortedColumns.Dispose();
			this.sortedColumns = null;

			this.columnFilters		= null;
			this.getSummaries		= null;
			this.summaries			= null;

			#endregion // Nulling collections

			this.PrimaryCollection	= null;
		}

		#endregion IDisposable Members

		#region Delegates

		private delegate SummariesCollection GetSummariesDelegate();

		#endregion // Delegates

		#region SummariesCollection Class

		internal class SummariesCollection : KeyedObjectCollectionBase
		{
			#region IsReadOnly

			/// <summary>
			/// Returns false
			/// </summary>
			public override bool IsReadOnly
			{
				get
				{
					return false;
				}
			}

			#endregion //IsReadOnly

			/// <summary>
			/// Adds a column footer to the collection.
			/// </summary>
			public int Add(ColumnFooter footer)
			{
				return this.InternalAdd(footer);
			}

			/// <summary>
			/// Removes a column footer from the collection.
			/// </summary>
			public void Remove(ColumnFooter footer) 
			{
				this.InternalRemove(footer);
			}
		}
		#endregion SummariesCollection Class	
	}
}
