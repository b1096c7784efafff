using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Runtime.Serialization.Formatters;
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using System.Data;
using System.Web;
using System.Text;
using System.Drawing.Imaging;
using System.Security.Principal;
using System.Security.Permissions;
using System.Web.Security;
using System.Reflection;
using System.Xml.XPath;
using System.Collections.Generic;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.CalcEngine;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The UltraGridColumn object represents a column in the UltraWebGrid.
	/// A collection of UltraGridColumns are stored in a UltraGridBand's Columns property.
	/// </summary>
	/// <seealso cref="UltraGridBand.Columns"/>
	/// <seealso cref="ColumnsCollection"/>
	public class UltraGridColumn : KeyedObjectBase, IFormulaProvider, IStateManager, IXPathDataNavigable, IParticipateInAppStyling, IDisposable
	{

		#region Column Private Fields

		private const DefaultableBoolean defaultGatherFilterData = DefaultableBoolean.Default;

		internal GridItemStyle cellButtonStyle = null;
		internal ValueListItemsCollection filterCollectionValueList = null;
		private ValueList valueList = null;
		private GridItemStyle cellStyle = null;
		private GridItemStyle cellStyleMerged = null;
		private GridItemStyle selectedCellStyle = null;
		private GridItemStyle selectedCellStyleMerged = null;
		private ValidatorItemsCollection validators = null;
		internal IProvidesEmbeddableEditor editorControl = null;

		ColumnHeader header = null;
		ColumnFooter footer = null;

		private bool isInsideGetText = false;

		internal PropertyDescriptor propertyDescriptor = null;

		/// <summary>
		/// Private StateBag copy, used to restore the object state in case of Rollback.
		/// </summary>
		private StateBag backupCopy;

		private bool _isTrackingViewState = false;
		private StateBag _viewState;

		#endregion Column Private Fields

		private object formulaErrorValue;

		private UltraCalc.ColumnReference calcReference;

		private int groupByHierarchyVersion;
		internal bool isInitialized;
		private string deferredFormula;

		private UltraCalc.FormulaHolder formulaHolder;

		private GridItemStyle formulaErrorStyle = null;
		private GridItemStyle formulaErrorStyleMerged = null;

		private string renderGroupID;

		private const string BR = "<BR/>";

		private Hashtable xpathAttributes = null;

		internal ArrayList preregStyles = null;

		private Hashtable hashedRoles = null;
		private Hashtable hashedRolesLocal = null;

		private SortRowsCollection sortImplementation = null;

		#region Column Constructors

		/// <summary>
		/// Initializes a new instance of the UltraGridColumn class.
		/// </summary>
		public UltraGridColumn()
		{
		}

		/// <summary>
		/// Initializes a new instance of the UltraGridColumn class.
		/// </summary>
		/// <param name="bTrackViewState"></param>
		public UltraGridColumn( bool bTrackViewState )
		{
			if ( bTrackViewState == true )
				TrackViewState();
			this.isInitialized = true;
		}

		/// <summary>
		/// Initializes a new instance of the UltraGridColumn class.
		/// </summary>
		/// <param name="key"></param>
		/// <param name="columnHeaderText"></param>
		/// <param name="colType"></param>
		/// <param name="defaultValue"></param>
		public UltraGridColumn( string key,	string columnHeaderText, ColumnType colType, object defaultValue )
		{
			this.Key = key;
			this.HeaderText = columnHeaderText;
			this.Type = colType;
			this.DefaultValue = defaultValue;
			this.isInitialized = true;
		}

		#endregion Column Constructors

		#region Column Public Properties

		/// <summary>
		/// Returns/sets the key that identifies the column.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraGridColumn_P_Key")]
		public override string Key
		{
			get
			{
				object o = ViewState["Key"];
				if( o != null )
					return (string)o;
				return "";
			}
			set
			{
				ViewState["Key"] = value;
			}
		}

		/// <summary>
		/// Returns reference to the parent layout.
		/// </summary>
		private UltraGridLayout Layout
		{
			get
			{
				UltraGridBand b = this.Band;
				if( b == null )
					return null;

				return b.Layout;
			}
		}
		
		/// <summary>
		/// Returns/sets a boolean value indicating whether the column is bound to a data source column.
		/// </summary>
		/// <seealso cref="BaseColumnName"/>
		[LocalizedDescription("LD_UltraGridColumn_P_IsBound")]
		[LocalizedCategory("LC_Data")]
		[DefaultValue(false)]
		public bool IsBound {
			get {
				object o = ViewState["IsBound"];
				return( o != null && (bool)o );
			}
			set {
				ViewState["IsBound"] = value;
			}
		}

		internal System.Type internalDataType
		{
			get
			{
				object o = ViewState["DataType"];
				if( o != null )
					return System.Type.GetType( (string) o );
				else
					return System.Type.GetType("System.String");
			}
			set
			{
				string storedTypeName = "System.String";
				if (ViewState["DataType"] != null)
				{
					storedTypeName = (string)ViewState["DataType"];
					if (storedTypeName != null && value.ToString() == "System.Object")
						return;
				}
				if (value.ToString() != storedTypeName)
				{
					// if its a nullable type then use the real underlying type
					if( value.IsGenericType && value.GetGenericTypeDefinition() == typeof(Nullable<>) )
					{
						Type[] targuments = value.GetGenericArguments();
						if( targuments.Length == 1 )
							value = targuments[0];
					}

					ViewState["DataType"] = value.ToString();
				}
			}
		}

		/// <summary>
		/// Returns/sets the underlying type for the column.
		/// </summary>
        [LocalizedDescription("LD_UltraGridColumn_M_DataType")]
		[NotifyParentProperty (true)]
		[LocalizedCategory("LC_Data")]
		[Editor("Infragistics.WebUI.UltraWebGrid.DataTypeEditor, " + AssemblyRef.UltraWebGridDesign, typeof(UITypeEditor))]
		[DefaultValue( "System.String" )]
		public string DataType
		{
			get
			{
				object o = ViewState["DataType"];
				if( o != null )
					return o.ToString();
				else
					return "System.String";
			}
			set
			{
				ViewState["DataType"] = value;
			}
		}

		/// <summary>
		/// Returns/sets any extra information that's associated with the column.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object Tag
		{
			get
			{
				return ViewState["Tag"];
			}
			set
			{
				ViewState["Tag"] = value;
			}
		}

		/// <summary>
		/// Returns the parent band.
		/// </summary>
		/// <value>Returns null if the column is not in the Columns collection</value>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraGridBand Band
		{
			get
			{
				if( this.PrimaryCollection != null )
					return ((ColumnsCollection) this.PrimaryCollection).Band;

				return null;
			}
		}

		internal bool IsDataKeyColumn
		{
			get
			{
				if ( this.Band == null || this.BaseColumnName == null || this.BaseColumnName.Length == 0 )
					return false;
				
				string [] dataKeyFields = this.Band.DataKeyFieldResolved;
				if ( dataKeyFields == null || dataKeyFields.Length == 0 )
					return false;
			
				foreach ( string dataKeyField in dataKeyFields )
					if ( String.Compare(this.BaseColumnName, 
										dataKeyField, 
										true, 
										System.Globalization.CultureInfo.InvariantCulture) == 0 )
					return true;

				return false;
			}
		}


		/// <summary>
		/// Returns/sets whether to use the grid wide default or to have the text
		/// multiple lines in this column.
		/// </summary>
		/// <remarks>
		/// A value of DefaultableBoolean.Default (the default value) indicates that the settings for the band will be used
		/// A value of DefaultableBoolean.True enables linebreaks in the band
		/// A value of DefaultableBoolean.False disables linebreaks in the band.  If the text is longer than the width of the column the excess text will be clipped.
		/// </remarks>
		[System.ComponentModel.DefaultValue( typeof(CellMultiline), "NotSet" )]
		[System.ComponentModel.NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_CellMultiline")]
		public CellMultiline CellMultiline
		{
			get
			{
				object o = ViewState["CellMultiline"];
				if( o != null )
					return (CellMultiline)o;
				else
					return CellMultiline.NotSet;
			}
			set
			{
				ViewState["CellMultiline"] = value;
			}
		}


		/// <summary>
		/// Returns/sets whether the column can be grouped by. Set to Yes or NO
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_AllowGroupBy")]
		[NotifyParentProperty(true)]
		[DefaultValue( typeof(AllowGroupBy), "Yes" )]
		[LocalizedCategory("LC_Behavior")]
		public AllowGroupBy AllowGroupBy {
			get {
				object o = ViewState["AllowGroupBy"];
				if( o != null )
					return (AllowGroupBy)o;
				else
					return AllowGroupBy.Yes;
			}
			set {
				ViewState["AllowGroupBy"] = value;
			}
		}


		/// <summary>
		/// Gets/Sets the default value given to data entry fields related to this column when add-new is being performed.
		/// The DefaultValue should correspond in type to that specified in the columns DataType property.  The editor applies the default value using a .Parse(value) command.
		/// </summary>
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( null )]
		[LocalizedDescription("LD_UltraGridColumn_P_DefaultValue")]
		public object DefaultValue {
			get {
				return ViewState["DefaultValue"];
			}
			set {
				ViewState["DefaultValue"] = value;
			}
		}


		/// <summary>
		/// Gets/sets whether the end user can resize this column. This overrides the UltraGridBand.AllowColSizing property.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue( typeof(AllowSizing), "NotSet" )]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowResize")]
		[LocalizedCategory("LC_Behavior")]
		public AllowSizing AllowResize {
			get { 
				object o = ViewState["AllowResize"];
				if( o != null )
					return (AllowSizing)o;
				else
					return AllowSizing.NotSet;
			}
			set {
				ViewState["AllowResize"] = value;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public AllowSizing AllowResizeResolved
		{
			get
			{
				if( this.AllowResize != AllowSizing.NotSet )
					return this.AllowResize;

				if( this.Band.AllowColSizing != AllowSizing.NotSet )
					return this.Band.AllowColSizing;

				return this.Band.Layout.AllowColSizingDefault;
			}
		}


		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( typeof(HeaderClickAction), "NotSet" )]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderClickAction")]
		public HeaderClickAction HeaderClickAction
		{
			get
			{
				return this.Header.ClickAction;
			}

			set
			{
				this.Header.ClickAction = value;
			}
		}


		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public HeaderClickAction HeaderClickActionResolved
		{
			get
			{
				return this.Header.ClickActionResolved;
			}
		}


		/// <summary>
		/// Gets/Sets the casing applied to the cell contents.
		/// </summary>
		[DefaultValue( typeof(Case), "Unchanged" )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_Case")]
		public Case Case {
			get {
				object o = ViewState["Case"];
				if( o != null )
					return (Case)o;
				else
					return Case.Unchanged;
			}
			set {
				ViewState["Case"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the data type representation of the contents of the column. The ColumnType property adjusts the editor used as well as what the column is compared to in its relationship to the datasource. 
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_Type")]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( typeof(ColumnType), "NotSet" )]
		public ColumnType Type {
			get {
				object o = ViewState["ColumnType"];
				if( o != null )
					return (ColumnType)o;
				else
					return ColumnType.NotSet;
			}
			set {
				if (HasValueList && ValueList.WebCombo != null && value != ColumnType.Custom) { ViewState["ColumnType"] = ColumnType.Custom; return; } 
				ViewState["ColumnType"] = value;
			}
		}

		
		/// <summary>
		/// Gets/Sets the name of the column in the database.
		/// This value is used to map the columns in this object collection to data source columns.
		/// If a value is not provided, the UltraWebGrid will iterate through the DataSource for the first matching data column for the header name.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_BaseColumnName")]
		[DefaultValue("")]
		[LocalizedCategory("LC_Data")]
		public string BaseColumnName {
			get {
				object o = ViewState["BaseColumnName"];
				if( o != null )
					return (string)o;
				else
					return string.Empty;
			}
			set {
				ViewState["BaseColumnName"] = value;
			}
		}

		
		/// <summary>
		/// Gets/Sets the maximum length of text that can be entered into the cell.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_FieldLen")]
		[NotifyParentProperty(true)]
		[DefaultValue( 0 )]
		[LocalizedCategory("LC_Data")]
		public int FieldLen {
			get {
				object o = ViewState["FieldLen"];
				if( o != null )
					return( (int)o );
				else
					return( 0 );
			}
			set {
				ViewState["FieldLen"] = value;
			}
		}

		/// <summary>
		/// Gets the style information for the footer element of the column.
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[NotifyParentProperty(true)]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[DefaultValue( null )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public GridItemStyle FooterStyle
		{
			get
			{
				return this.Footer.Style;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal GridItemStyle FooterStyleMerged
		{
			get
			{
				return this.Footer.StyleMerged;
			}
			set
			{
				this.Footer.StyleMerged = value;
			}
		}

		/// <summary>
		/// Indicates whether the user has ever set the FooterStyle property on this object
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasFooterStyle
		{
			get
			{
				return this.Footer.HasStyle;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GridItemStyle FooterStyleResolved
		{
			get
			{
				if ( this.HasFooterStyle )
					return this.FooterStyle;

				if ( this.Band.HasFooterStyle )
					return this.Band.FooterStyle;

				return this.Band.Layout.FooterStyleDefault;
			}
		}

		/// <summary>
		/// Gets/Sets the value associated with the footer element for the column.
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[Localizable(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_FooterText")]
		[NotifyParentProperty(true)]
		[Browsable( false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( null )]
		public string FooterText
		{
			get
			{
				return this.Footer.Caption;
			}

			set
			{
				this.Footer.Caption = value;
			}
		}

		
		/// <summary>
		/// Gets/Sets the total displayed in the footer element for this column. Available totals are Summary.Sum, Summary.Count, Summary.Max, Summary.Min, Summary.Average and Summary.Custom.
		/// </summary>
		[LocalizedCategory("LC_Headers and Footers")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_FooterTotal")]
		[Browsable( false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DefaultValue( SummaryInfo.Text )]
		public SummaryInfo FooterTotal
		{
			get
			{
				return Footer.Total;
			}
			set
			{
				Footer.Total = value;
			}
		}

		
		/// <summary>
		/// Gets/Sets a enumeration value that represents when the UltraWebGrids made available.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(CellButtonDisplay.OnMouseEnter)]
		[LocalizedDescription("LD_UltraGridColumn_P_CellButtonDisplay")]
		public CellButtonDisplay CellButtonDisplay {
			get {
				object o = ViewState["CellButtonDisplay"];
				if( o != null )
					return (CellButtonDisplay)o;
				else
					return CellButtonDisplay.OnMouseEnter;
			}
			set {
				ViewState["CellButtonDisplay"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the style information for a cell button.  A cell button is for cells that have a ValueList of the type of DropDown  or a SpecialDropDown  if the editor is Listbox. 
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[DefaultValue( "" )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[LocalizedDescription("LD_UltraGridColumn_P_CellButtonStyle")]
		public GridItemStyle CellButtonStyle
		{
			get
			{
				if( this.cellButtonStyle == null )
				{
                    this.cellButtonStyle = new GridItemStyle(this.IsTrackingViewState);

                    this.AppStylingParticipant.PreRegisterStyle(this.cellButtonStyle, null, GridStyleRole.Button, UltraGridLayout.PRI_Default, "rcb");
                }

				return this.cellButtonStyle;
			}
		}

		/// <summary>
		/// Gets/Sets header style information for the column.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[Browsable( false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Headers and Footers")]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[DefaultValue( null )]
		public GridItemStyle HeaderStyle
		{
			get
			{
				return this.Header.Style;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal GridItemStyle HeaderStyleMerged
		{
			get
			{
				return this.Header.StyleMerged;
			}
			set
			{
				this.Header.StyleMerged = value;
			}
		}

		[PersistenceMode( PersistenceMode.InnerProperty )]
		[Browsable( false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[DefaultValue( null )]
		public GridItemStyle SelectedHeaderStyle
		{
			get
			{
				return this.Header.SelectedStyle;
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get
			{
				return this.Header.SelectedStyleMerged;
			}
			set
			{
				this.Header.SelectedStyleMerged = value;
			}
		}

		/// <summary>
		/// Gets/Sets the value associated with the header element for the column.
		/// </summary>
		[Localizable(true)]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_Headers and Footers")]
		[LocalizedDescription("LD_UltraGridColumn_P_HeaderText")]
		[DefaultValue( null )]
		public string HeaderText
		{
			get
			{
				return Header.Caption;
			}

			set
			{
				Header.Caption = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeHeaderText()
		{
			return false;
		}


		/// <summary>
		/// Gets/Sets a boolean value that determines if the column is User-hidden in the display.
		/// Note that it is not possible to hide a column used for grouping
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_Hidden")]
		[DefaultValue( false )]
		public bool Hidden
		{
			get
			{
				if( this.Band != null && this.IsDesignMode == true && this.Band.Grid.IsRendertime == true )
					return false;
				
				object o = ViewState["Hidden"];
				return( o != null && (bool)o );
			}
			set
			{
				if( (value == false && this.ViewState["Hidden"] == null) ||
					(this.ViewState["Hidden"] != null && value == true ) == true )
					return;
				
				if ( value == false ) 
					this.ViewState["Hidden"] = null;
				else
					this.ViewState["Hidden"] = value;

				// if the column was being used for grouping turn off the flag
				if ( value == true && this.IsGroupByColumn )
					this.IsGroupByColumn = false;

				if ( this.Band != null )
				{
					if (this.Band.HasHeaderLayout || this.Band.HasFooterLayout)
					{
						if (value)
						{
							this.Band.HeaderLayout.Remove ( this.Header );
							this.Band.FooterLayout.Remove ( this.Footer );
						}
						else
						{
							int loc = 0;
							for (loc = 0; loc < this.Band.HeaderLayout.Count; loc ++ ) 
							{
								if ( this.Band.HeaderLayout[loc].Column != null && 
									this.Band.HeaderLayout[loc].Column.Index > this.Index ) 
								{
									break;
								}
							}
							this.Band.HeaderLayout.Insert( loc, this.Header );

							for (loc = 0; loc < this.Band.FooterLayout.Count; loc ++ ) 
							{
								if ( this.Band.FooterLayout[loc].Column != null && 
									this.Band.FooterLayout[loc].Column.Index > this.Index ) 
								{
									break;
								}
							}
							this.Band.FooterLayout.Insert( loc, this.Footer );
						}
					}
				}
			}
		}

		/// <summary>
		/// Gets/Sets a boolean value that determines if the column is User-hidden in the display, and only used for server-side operations.
		/// Note that it is not possible to hide a column used for grouping
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( false )]
		[LocalizedDescription("LD_UltraGridColumn_P_ServerOnly")]
		[NotifyParentProperty(true)]
		public bool ServerOnly
		{
			get
			{
				if( this.Band != null && this.IsDesignMode == true && this.Band.Grid.IsRendertime == true )
				{
					object tmp = ViewState["Hidden"];
					return( tmp != null && (bool)tmp );
				}
				
				object o = ViewState["ServerOnly"];
				return( o != null && (bool)o );
			}
			set
			{
				if( (value == false && this.ViewState["ServerOnly"] == null) ||
					(this.ViewState["ServerOnly"] != null && value == true ) == true )
					return;
				
				if ( value == false ) 
					this.ViewState["ServerOnly"] = null;
				else
					this.ViewState["ServerOnly"] = value;


				if ( this.Band != null )
				{
					if (this.Band.HasHeaderLayout || this.Band.HasFooterLayout)
					{
						if (value)
						{
							this.Band.HeaderLayout.Remove ( this.Header );
							this.Band.FooterLayout.Remove ( this.Footer );
						}
						else
						{
							int loc = 0;
							for (loc = 0; loc < this.Band.HeaderLayout.Count; loc ++ ) 
							{
								if ( this.Band.HeaderLayout[loc].Column != null && 
									this.Band.HeaderLayout[loc].Column.Index > this.Index ) 
								{
									break;
								}
							}
							this.Band.HeaderLayout.Insert( loc, this.Header );

							for (loc = 0; loc < this.Band.FooterLayout.Count; loc ++ ) 
							{
								if ( this.Band.FooterLayout[loc].Column != null && 
									this.Band.FooterLayout[loc].Column.Index > this.Index ) 
								{
									break;
								}
							}
							this.Band.FooterLayout.Insert( loc, this.Footer );
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the zero-based index of the column as it is ordered within the ColumnsCollection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int Index
		{
			get
			{
				if( this.PrimaryCollection == null )
					return -1;

				ColumnsCollection cols = (ColumnsCollection)this.PrimaryCollection;
				return cols.IndexOf( this );
			}
		}


		/// <summary>
		/// Gets/Sets a boolean value that represents whether rows can be filtered by this particular column.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowRowFiltering")]
		[DefaultValue( true )]
		public bool AllowRowFiltering {
			get {
				object rowFiltering = ViewState["AllowRowFiltering"];
				return (rowFiltering == null) || (bool)rowFiltering;
			}
			set {
				ViewState["AllowRowFiltering"] = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal RowFiltering AllowRowFilteringResolved
		{
			get
			{
				if(this.AllowRowFiltering == false)
					return RowFiltering.No;
				else
				{
					UltraGridBand b = this.Band;

					if( b != null )
						return b.AllowRowFilteringResolved;
					else
						return RowFiltering.NotSet;
				}
			}
		}

		/// <summary>
		/// This is the list of items that the user sees in the excel-like value select window.
		/// An empty window (no items at all in the list), indicates that gathering of data is not required - it just opens
		/// the windows with the search criteria options and the user types a string for the search string.
		/// </summary>
		/// <remarks>
		/// <p class="body">This list is treated differently from the valuelist, because some
		/// rows might have blank cells, there can be 2 or 3 different blank strings. It is always up to the developer to 
		/// specify what is shown in the excel-like filter window by default.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraGridColumn_P_FilterCollection")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		public ValueListItemsCollection FilterCollectionValues
		{
			get
			{
				if (filterCollectionValueList == null)
					filterCollectionValueList = new ValueListItemsCollection();
				return filterCollectionValueList;
			}

			set
			{
				filterCollectionValueList = value;
			}
		}

		/// <summary>
		/// True if the column has a FilterCollectionValues collection.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasFilterCollectionValues
		{
			get
			{
				return this.filterCollectionValueList != null;
			}
		}


		/// <summary>
		/// Gets/Sets a value that represents whether row gathering takes place in this particular column.
		/// </summary>
		[DefaultValue( DefaultableBoolean.Default )]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_GatherFilterData")]
		public DefaultableBoolean GatherFilterData
		{
			get
			{
				object gatherFilterData = ViewState["GatherFilterData"];
				if (gatherFilterData != null)
					return (DefaultableBoolean)gatherFilterData;
				return DefaultableBoolean.Default;
			}
			set 
			{
				if (value == DefaultableBoolean.Default)
					ViewState["GatherFilterData"] = null;
				else
					ViewState["GatherFilterData"] = value ;
			}
		}

		internal DefaultableBoolean GatherFilterDataResolved
		{
			get
			{
				DefaultableBoolean b = GatherFilterData;
				if (b == DefaultableBoolean.Default)
				{
					b = Band.GatherFilterDataResolved;
				}
				return b;
			}
		}

		/// <summary>
		/// Gets/Sets a boolean value that indicates whether the arrow icons will be shown in the column headers.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_FilterIcon")]
		[DefaultValue( DefaultableBoolean.Default )]
		public DefaultableBoolean FilterIcon
		{
			get
			{
				object o = ViewState["FilterIcon"];
				if( o != null )
					return (DefaultableBoolean)o;
				else
					return DefaultableBoolean.Default;
			}
			set
			{
				ViewState["FilterIcon"] = value;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal DefaultableBoolean FilterIconResolved
		{
			get
			{
				DefaultableBoolean b = FilterIcon;
				if (b == DefaultableBoolean.Default)
				{
					b = Band.FilterIconResolved;
				}
				return b;
			}
		}

		internal void setPrimaryCollection( ColumnsCollection cols )
		{
			this.PrimaryCollection = cols;

			// if the collection has been initialized call OnInit() directly
			//
			if ( cols.IsInitialized )
				this.OnInit();

		}

		internal bool IsGroupByColumnInternal
		{
			set
			{
				ViewState["IsGroupByColumn"] = value ;
			}
		}

		/// <summary>
		/// Gets/sets a boolean value that indicates whether the column should be used for grouping rows.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraGridColumn_P_IsGroupByColumn")]
		[DefaultValue( false )]
		public bool IsGroupByColumn 
		{
			get 
			{
				object o = ViewState["IsGroupByColumn"];
				return o != null && (bool)o;
			}
			set 
			{
				object oldVal = ViewState["IsGroupByColumn"];
				if (oldVal != null && (bool)oldVal == value)
					return;

				// if the column doesnt have a band or the band doesnt have a layout just return
				UltraGridBand band = this.Band;
				if ( band == null || band.Layout == null ) 
					return;
				
				// we make no adjustments unless the layout is in OutlookGroupBy mode.
				if( band.Layout.ViewType != ViewType.OutlookGroupBy )
					return ;

				SortedColsCollection sortedCols = band.SortedColumns;
				
				if (value) 
				{
					// user does not have permission to groupby
					if (this.AllowGroupBy != AllowGroupBy.Yes)
						return ;
					
					// Remove the column first.
					if ( sortedCols.Contains( this ) )
						sortedCols.Remove( this );
	
					// insert it after the existing group-by columns in the sorted cols collection
					int insertIdx = 0;
					int sortedColCount = sortedCols.Count;
					for(;insertIdx < sortedColCount && sortedCols[insertIdx].IsGroupByColumn;insertIdx++);
					
					sortedCols.Insert( insertIdx ,this);

					this.setPrimaryCollection( band.Columns );

					if( this.SortIndicator == SortIndicator.None || this.SortIndicator == SortIndicator.Disabled )
						this.SortIndicator = SortIndicator.Ascending;
					
					this.HeaderClickAction = HeaderClickAction.SortMulti;
					
				} 
				else 
				{					
					if (sortedCols.Contains(this)) 
					{
						band.Layout.UnRegisterGroupByColumn(this);

						sortedCols.Remove( this );
						this.SortIndicator = SortIndicator.None;
						this.HeaderClickAction = HeaderClickAction.NotSet;
					}
				}
				ViewState["IsGroupByColumn"] = value;
				band.Layout.Grid.NeedPerformGroupRows = true;
			}
		}
		
		
		/// <summary>
		/// Gets/Sets the format string applied to the cell values of the column.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[Editor("Infragistics.WebUI.UltraWebGrid.MaskEditor, " + AssemblyRef.UltraWebGridDesign, typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_Format")]
		[DefaultValue( (string)null )]
		public string Format
		{
			get
			{
				object o = ViewState["Format"];
				if( o != null )
					return (string)o;
				else
					return null;
			}
			set
			{
				ViewState["Format"] = value;
			}
		}

		/// <summary>
		/// Indicates whether the column is the in the selected state
		/// </summary>
		[Browsable(false)]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_Selected")]
		[DefaultValue( false )]
		public bool Selected 
		{
			get 
			{
				return this.Band != null && this.Band.Layout != null && this.Band.Layout.SelectedColumns.Contains(this);
			}
			set 
			{
				if( this.Band != null && this.Band.Layout != null )
				{
					if( value )
					{
						SelectType select = this.Band.SelectTypeCol;
						if( select == SelectType.Default )
							select = this.Band.Layout.SelectTypeColDefault;
			
						if( select == SelectType.Default || select == SelectType.None )
							return;
			
						if( select == SelectType.Single )
							this.Band.Layout.SelectedColumns.Clear();
	
						this.Band.Layout.SelectedColumns.Add(this);
					}
					else
					{
						if( this.Band.Layout.SelectedColumns.Contains(this) )
							this.Band.Layout.SelectedColumns.Remove(this);
					}
				}
			}
		}


		/// <summary>
		/// Gets/Sets the sorting indicator icon displayed within the column element.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( typeof(SortIndicator), "None" )]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_SortIndicator")]
		public SortIndicator SortIndicator {
			get {
				object o = ViewState["SortIndicator"];
				if( o != null )
					return (SortIndicator)o;
				else
					return SortIndicator.None;
			}
			set {
				ViewState["SortIndicator"] = value;
			}
		}

		/// <summary>
		/// The sort indicator HTML representation
		/// </summary>
		internal string SortIndicatorHTMLCode
		{
			get
			{
				UltraGridLayout layout = this.Band.Layout;

				bool useAltText = layout.Section508Compliant;
				
				switch( this.SortIndicator )
				{
					case SortIndicator.Ascending:
					{
						string url = layout.ImageUrls.SortAscendingResolved;
						string sAlt = useAltText?String.Format("alt='{0}' igAltD='{1}' ",layout.Images.SortAscendingImage.AlternateText,layout.Images.SortDescendingImage.AlternateText):"";
						return String.Format( "<img src='{0}' border='0px' {1}width='12px' height='12px' imgType='sort'>", url, sAlt );
					}
				
					case SortIndicator.Descending:
					{
						string url = layout.ImageUrls.SortDescendingResolved;
						string sAlt = useAltText?String.Format("alt='{0}' igAltS='{1}' ",layout.Images.SortDescendingImage.AlternateText,layout.Images.SortAscendingImage.AlternateText):"";
						return String.Format( "<img src='{0}' border='0px' {1}width='12px' height='12px' imgType='sort'>", url, sAlt );
					}
				
					default:
						return "";
				}
			}
		}

		// this function needs to be in sync with the same function in Javascript, 
		// IGTBL_UltraGrid_Internal.js, function: igtbl_imgHTML & igtbl_imgAltHTML, variable: iExtImgs
		internal string FilterImageHTMLCode(RowsCollection rows)
		{
			if ( this.AllowRowFilteringResolved == RowFiltering.OnClient ||
				 this.AllowRowFilteringResolved == RowFiltering.OnServer)
			{
				if(Band.FilterUITypeResolved == FilterUIType.HeaderIcons)
				{
					// Don't show hidden filter icons in design mode.
					if( this.IsDesignMode && this.FilterIconResolved == DefaultableBoolean.False )
						return "";

					bool hasAppliedFilter = false;

					UltraGridBand b = this.Band;

					// first get the filter collection
					ColumnFiltersCollection cf = null;

					if(b.RowFilterModeResolved == RowFilterMode.AllRowsInBand)
					{
						// Since we are using the Row Filter mode of all rows in band
						// use the root cols collection
						cf = b.ColumnFilters;
					}
					else if (rows != null)
					{
						// use the passed in rows collection
						cf = rows.ColumnFilters;
					}
					else if (this.Band.Index == 0 || this.Band.HasStationaryHeader)
					{
						cf = this.Band.Grid.Rows.ColumnFilters;
					}
					
					// Draw the filter differently if we have a filter
					if ( cf != null )
					{
						for(int i=0;i<cf.Count;i++)
						{
							ColumnFilter cfItem = cf[i];

							if(cfItem.Column == this && cfItem.HasFilterConditions && cfItem.FilterConditions.Count > 0)
							{
								hasAppliedFilter = true;
							}
						}
					}
					
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					return GridRendererBase.concat( sb, new string[] {
						"&nbsp;<img src='",
						(hasAppliedFilter?b.Layout.ImageUrls.FilterAppliedImageResolved:b.Layout.ImageUrls.FilterImageResolved),
						"' style=\"vertical-align:middle;border:0px;",
						(this.FilterIconResolved == DefaultableBoolean.False? "display:none": ""),
						"\" ",
						(this.Band.Layout.Section508Compliant?String.Format("alt=\"{0}\" igAltF0=\"{1}\" igAltF1=\"{2}\" ", 
						(hasAppliedFilter?b.Layout.Images.FilterAppliedImage.AlternateText:b.Layout.Images.FilterImage.AlternateText),b.Layout.Images.FilterImage.AlternateText,b.Layout.Images.FilterAppliedImage.AlternateText):""),
						"imgType=\"filter\" onmousedown='javascript:ig_cancelEvent(event);' onmouseup='javascript:igtbl_showFilterOptions(event);' >" } );
				} 
			}

			return("");
		}

		/// <summary>
		/// Gets the ValueList object for this column.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[NotifyParentProperty(true)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("LD_UltraGridColumn_P_ValueList")]
		public ValueList ValueList
		{
			get
			{
				if( this.valueList == null )
				{
					this.valueList = new ValueList( this.IsTrackingViewState );

					this.valueList.Column = this;
				}

				return this.valueList;
			}

			set
			{
				this.valueList = value;

				if ( this.IsTrackingViewState && ! ((IStateManager)this.valueList).IsTrackingViewState )
					((IStateManager)this.valueList).TrackViewState();

				this.valueList.Column = this;
			}
		}

		/// <summary>
		/// True if the column has a ValueList object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasValueList
		{

			get
			{
				return( this.valueList != null );
			}
		}


		/// <summary>
		/// Gets/Sets the text bound to a null value from the datasource. Multiple text strings may be separated by the | character.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue( "" )]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraGridColumn_P_NullText")]
		public string NullText {
			get {
				object o = ViewState["NullText"];
				if( o != null )
					return (string)o;
				else
					return "";
			}
			set {
				ViewState["NullText"] = value;
			}
		}

		/// <summary>
		/// Gets the Text to bind to a null value from the datasource.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public string NullTextResolved
		{
			get
			{
				string s = this.Band.Layout.NullTextDefault;
				if ( this.NullText != null && this.NullText.Length > 0 )
					s = this.NullText;
				else
					// Band null text overrides the Layout null text
					if ( this.Band.NullText != null && this.Band.NullText.Length > 0 )
					s = this.Band.NullText;

				return s;
			}
		}

		/// <summary>
		/// Gets/Sets column width to be applied to layout. The resolved value of having no value is to use the grid.Columns.DefaultWidth property.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue( typeof(Unit), "" )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridColumn_P_Width")]
		public Unit Width {
			get {
				object o = ViewState["Width"];
				if( o != null )
					return (Unit)o;
				else
					return Unit.Empty;
			}
			set {
				ViewState["Width"] = value;
			}
		}

		/// <summary>
		/// Returns the resolved width.
		/// </summary>
		/// <value>
		/// If not explicitly set, will return the value of the Columns.DefaultWidth property.
		/// </value>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public System.Web.UI.WebControls.Unit WidthResolved
		{
			get
			{
				Unit w = this.Band.Layout.ColWidthDefault;

				if ( this.Width != Unit.Empty )
					w = this.Width;
				else
					// Band width overrides layout width
					if ( this.Band.DefaultColWidth != Unit.Empty ) 
					w = this.Band.DefaultColWidth;


				return w;
			}
		}

		internal Unit GetWidthResolved()
		{
			Unit w = WidthResolved;

			if( this.Band.Grid.DocumentType == RenderDtdType.Xhtml10Transitional ||
				this.Band.Grid.IsDesign == true )
				w = GridItemStyle.CalcWidthPlus(this.Header.StyleMerged, w);

			return w;
		}

		internal Unit GetHeaderHeightResolved( bool dtd )
		{
			return this.GetItemHeightResolved( dtd, this.Band.HeaderStyleMerged );
		}

		internal Unit GetFooterHeightResolved( bool dtd )
		{
			return this.GetItemHeightResolved( dtd, this.Band.FooterStyleMerged );
		}

		internal Unit GetItemHeightResolved( bool dtd, GridItemStyle style )
		{
			Unit h = style.Height;

			if( h.IsEmpty )
				h = this.Band.RowHeightResolved;

			if( dtd == true )
			{
				if( this.Band.Grid.DocumentType == RenderDtdType.Xhtml10Transitional ||
					this.Band.Grid.IsDesign == true )
					h = GridItemStyle.CalcHeightPlus(style, h );
			}

			return h;
		}
		
		/// <summary>
		/// Returns/sets the style information for the cell element.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraGridColumn_P_CellStyle")]
		public GridItemStyle CellStyle
		{
			get
			{
				if( this.cellStyle == null )
				{
                    this.cellStyle = new GridItemStyle(this.IsTrackingViewState);

                    this.AppStylingParticipant.PreRegisterStyle(this.cellStyle, null, GridStyleRole.ItemCell, 175, "rc");
                }

				return this.cellStyle;
			}
		}


		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal GridItemStyle CellStyleMerged
		{
			get
			{
				if( this.cellStyleMerged == null )
				{
					this.cellStyleMerged = new GridItemStyle( );

					if( this.HasCellStyle )
						this.cellStyleMerged.CopyFrom( this.CellStyle );

					if ( this.Band.Layout.MergeStyles )
						this.cellStyleMerged.MergeWith( this.Band.RowStyleMerged );
				}

				return this.cellStyleMerged;
			}
			set
			{
				this.cellStyleMerged = value;
			}
		}

		/// <summary>
		/// Returns/sets the style information for the cell element.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[LocalizedDescription("LD_UltraGridColumn_P_SelectedCellStyle")]
		public GridItemStyle SelectedCellStyle
		{
			get
			{
				if( this.selectedCellStyle == null )
				{
                    this.selectedCellStyle = new GridItemStyle(this.IsTrackingViewState);

                    this.AppStylingParticipant.PreRegisterStyle(this.selectedCellStyle, null, GridStyleRole.Sel, UltraGridLayout.PRI_Selection, "rcs");
                }

				return this.selectedCellStyle;
			}
		}


		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle SelectedCellStyleMerged
		{
			get
			{
				if( this.selectedCellStyleMerged == null )
				{
					this.selectedCellStyleMerged = new GridItemStyle( );

					if( this.HasSelectedCellStyle )
						this.selectedCellStyleMerged.CopyFrom( this.SelectedCellStyle );

					if ( this.Band.Layout.MergeStyles )
						this.selectedCellStyleMerged.MergeWith( this.Band.SelectedRowStyleMerged );
				}

				return this.selectedCellStyleMerged;
			}
			set
			{
				this.selectedCellStyleMerged = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether this particular column is updatable. This overrides the UltraGridLayout.AllowUpdate and UltraGridLayout.Bands[0].AllowUpdate property values.
		/// </summary>
		[DefaultValue( AllowUpdate.NotSet )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowUpdate")]
		public AllowUpdate AllowUpdate
		{
			get 
			{
				object o = ViewState["AllowUpdate"];
				if( o != null )
					return (AllowUpdate)o;
				else
					return AllowUpdate.NotSet;
			}
			set 
			{
				if( this.Band != null && this.Band.Layout != null )
				{
					if( this.Band.Layout.ReadOnly != ReadOnly.NotSet && 
						value == AllowUpdate.Yes ) 
						return;
					else
						ViewState["AllowUpdate"] = value;
				}
				else
					ViewState["AllowUpdate"] = value;
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public AllowUpdate AllowUpdateResolved
		{
			get
			{
				if( this.AllowUpdate != AllowUpdate.NotSet )
					return this.AllowUpdate;
				else
					return this.Band.AllowUpdateResolved;
			}
		}

		/// <summary>
		/// True if the column has a Style object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasCellStyle
		{

			get
			{
				return( this.cellStyle != null );
			}
		}

		/// <summary>
		/// True if the column has a SelectedStyle object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasSelectedCellStyle
		{

			get
			{
				return( this.selectedCellStyle != null );
			}
		}

		/// <summary>
		/// Indicates whether the user has ever set the HeaderStyle property on this object
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasHeaderStyle
		{
			get
			{
				return this.Header.HasStyle;
			}
		}

		
		/// <summary>
		/// Gets/sets the default comparison operator applied in the row filtering dialog box.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_FilterOperatorDefaultValue")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue( FilterComparisionOperator.Equals )]
		public FilterComparisionOperator FilterOperatorDefaultValue{
			get{
				object o = ViewState["FilterOperatorDefaultValue"];
				if(o != null)
					return(FilterComparisionOperator) o;
				return FilterComparisionOperator.Equals;
			}
			set{
				if((this.DataType != "System.String") && 
					(value == FilterComparisionOperator.Like || value == FilterComparisionOperator.NotLike ))
					throw new NotSupportedException(string.Format(SR.GetString("LE_UltraGridColumn_FilterOperatorDefaultValue_NotSupported"), this.DataType)) ;
				
				ViewState["FilterOperatorDefaultValue"] = value ;
			}
		}

		#region FilterComparisonType

		/// <summary>
		/// Gets/Sets how string comparisons are made when filtering.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DefaultValue( FilterComparisonType.Default )]
		[LocalizedDescription("LD_UltraGridColumn_FilterComparisonType")]
		public FilterComparisonType FilterComparisonType {	
			get{
				object o = ViewState["FilterComparisonType"];
				if(o != null)
					return(FilterComparisonType) o;
				return FilterComparisonType.Default;
			}
			set{
				ViewState["FilterComparisonType"] = value ;
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal FilterComparisonType FilterComparisonTypeResolved
		{
			get
			{
				if (this.FilterComparisonType != FilterComparisonType.Default)
					return this.FilterComparisonType;

				return Band.FilterComparisonTypeResolved;
			}
		}

		#endregion FilterComparisonType

		/// <summary>
		/// Indicates whether the user has ever set the SelectedHeaderStyle property on this object
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasSelectedHeaderStyle
		{
			get
			{
				return this.Header.HasSelectedStyle;
			}
		}

	
		/// <summary>
		/// True if the column has a CellButtonStyle object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasCellButtonStyle
		{
			get
			{
				return(this.cellButtonStyle != null);
			}
		}

		internal string Id
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				return GridRendererBase.concat( sb, new string[] {
					this.Band.Layout.Name,
					this.IsGroupByColumn? "_cg_":"_c_",
					this.Band.Index.ToString(),
					"_",
					this.Index.ToString() } );
			}
		}



        /// <summary>
		/// Merges cells in filter row and groupby row. This property is ignore for fixed columns.
		/// </summary>
		/// <remarks>
		/// This is only for the Group-By rows and Filter rows in the band. 
		/// Set this to true if you have repeating values and don't want to see
		/// each repeating value but instead want to see them all grouped.
		/// </remarks>
		[DefaultValue( false )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_MergeCells")]
		public bool MergeCells {
			get{
				if ( this.Header != null && this.Header.IsFixedResolved == DefaultableBoolean.True )
					return false;
				else
				{
					object o = ViewState["MergeCells"];
					return (o != null) && (bool)o;
				}
			}
			set{
				ViewState["MergeCells"] = value;
			}
		}

		/// <summary>
		/// Represents the validation behavior for a column.
		/// </summary>
		[Editor("Infragistics.WebUI.UltraWebGrid.ValidatorsEditor, " + AssemblyRef.UltraWebGridDesign, typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[DefaultValue("")]
		[LocalizedDescription("LD_UltraGridColumn_P_Validators")]
		public ValidatorItemsCollection Validators 
		{
			get 
			{
				if (validators == null)
				{	validators = new ValidatorItemsCollection(this.IsTrackingViewState);
					// set the collection's column 
					validators.column = this;
				}
				return validators;
			}
		}

		/// <summary>
		/// Returns true if there are validators in the validators collection
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasValidators
		{
			get
			{
				return( this.validators != null );
			}
		}


		/// <summary>
		/// Determines if a cell in this column is required to contain a value.
		/// </summary>
		[DefaultValue( true )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_AllowNull")]
		public bool AllowNull {
			get {
				object o = ViewState["AllowNull"];
				return o == null || (bool)o;
			}
			set {
				ViewState["AllowNull"] = value;
			}
		}

		/// <summary>
		/// Indicates whether special characters in the cell will be rendered as HTML compliant. The server encodes special characters in the output.
		/// </summary>
		[DefaultValue( false )]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_HTMLEncodeContent")]
		public bool HTMLEncodeContent {
			get {
				object o = ViewState["HTMLEncodeContent"];
				return o != null && (bool)o;
			}
			set {
				ViewState["HTMLEncodeContent"] = value;
			}
		}

		/// <summary>
		/// Determines the ID of the server control assigned to this column. This value is not UniqueID, but the logical ID of the server control.  Note also that control must also be inside the grid.Columns.EditorControls template.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.UltraWebGrid.ColumnControlIDEditor, " + AssemblyRef.UltraWebGridDesign, typeof(UITypeEditor))]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraGridColumn_P_EditorControlID")]
		[DefaultValue( null )]
		public string EditorControlID
		{
			get
			{
				object o = ViewState["EditorControlID"];
				string id = o == null ? null : (string)o;

				if ( this.editorControl == null && id != null && id.Length > 0 && this.Band != null )
				{
					System.Web.UI.Control c = Infragistics.WebUI.UltraWebGrid.RenderDHTMLGrid.FindControlNearGrid(this.Band.Layout.Grid, id);
	
					IProvidesEmbeddableEditor editorControl = c as IProvidesEmbeddableEditor;
					if (editorControl != null && editorControl.CanEditType(System.Type.GetType(this.DataType)))
					{
						this.editorControl = editorControl;
					}
				}

				return id;
			}
			set
			{
				this.ViewState["EditorControlID"] = value;

				if ( value != null && value.Length > 0 && this.Band != null )
				{
					System.Web.UI.Control c = RenderDHTMLGrid.FindControlNearGrid( this.Band.Layout.Grid, value );
					if ( c == null )
					{	// Try to find it as an exact ID
						c = this.Band.Layout.Grid.Page.FindControl(value);

						if( c != null )
						{
							// See if there's one with the right hierarchical ID
							c = RenderDHTMLGrid.FindControlNearGrid( this.Band.Layout.Grid, c.ID );
	
							if ( c != null )
							{
								// Change our ID that we're storing in the viewstate						
								value = c.ID;
								this.ViewState["EditorControlID"] = value;
							}
						}
					}

					// Check to make sure the editor can actually edit the type of this column
					IProvidesEmbeddableEditor providesEmbeddableEditor = c as IProvidesEmbeddableEditor;
					if (providesEmbeddableEditor != null && providesEmbeddableEditor.CanEditType(System.Type.GetType(this.DataType)))
					{
						this.editorControl = providesEmbeddableEditor;

						// If the control has any children, make sure it doesn't need to be
						// replaced for our grid.
						if ( c.Controls != null && c.Controls.Count > 0 && c.Controls[0] is UltraWebGrid )
						{
							if( this.ValueList.WebCombo != c )
							{
								this.ValueList.WebCombo = (WebControl)c;
							}
						}

						this.EditorClientID = this.editorControl.EditorClientID;

						// Need to make sure the control is hidden in the
						// event that no render control was setup for it.
						((WebControl)c).Style.Add("display", "none");
					}
					else
					{
						this.editorControl = null;
					}
				}
				else
				{
					this.editorControl = null;

					// If the placeholder control is being removed, and we are using
					// a control as the valuelist, we must remove it.
					if( this.HasValueList && this.ValueList.WebCombo != null )
					{
						this.ValueList.WebCombo = null;
					}
				}
			}
		}

		internal string EditorClientID
		{
			get
			{
				object o = this.ViewState["EditorClientID"];
				if( o != null )
					return (string)o;
				return null;
			}
			set
			{
				this.ViewState["EditorClientID"] = value;
			}
		}

        /// <summary>
        /// Returns or sets a value that indicates whether links in the column's cell will have their color value changed when they are clicked
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Set this property to true to allow links that go to new targets to have their color in the column's cell changed to the corresponding
        /// value of the column or row's active cell style's <see cref="GridItemStyle.ChangeableLinkColor"/>, which is 
        /// <see cref="ChangeableLinkColor.Visited"/>, by default.
        /// </para>
        /// <para class="body">
        /// This property is not intended to be used while editing.  In addition, it does not apply to links in the row.  You can 
        /// force a refresh of the entire row, however, by calling the row object's <see cref="UltraGridRow.Update" /> method.  Please 
        /// refer to the help topic "Change the Link Color for Visited Links" for more information.
        /// </para>
        /// </remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_ChangeLinksColor")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue( false )]
		public bool ChangeLinksColor
		{
			get
			{
				object o = this.ViewState["ChangeLinksColor"];
				return o != null && ((bool)o) == true;
			}
			set
			{
				this.ViewState["ChangeLinksColor"] = value;
			}
		}

		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_UltraGridColumn_P_Header")]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Headers and Footers")]
		[DefaultValue( null )]
		public ColumnHeader Header
		{
			get 
			{
				if( this.header == null )
				{
					this.header = new ColumnHeader();
				}

				if( this.header.Column == null )
				{
					this.header.SetColumn( this );
				}

				return this.header;
			}
		}

		internal void SetHeader( ColumnHeader h )
		{
			if ( h != null )
			{
				// pre-register the style so the proper roles are applied to the 
				// header style
				//
				if(h.HasStyle)
					AppStylingParticipant.PreRegisterStyle(h.Style, this.header.Style, GridStyleRole.HeaderCol, UltraGridLayout.PRI_Header);

				// pre-register the style so the proper roles are applied to the 
				// selected header style
				//
				if(h.HasSelectedStyle)
					AppStylingParticipant.PreRegisterStyle(h.SelectedStyle, this.header.SelectedStyle, GridStyleRole.SelHeader, UltraGridLayout.PRI_SelectionOverride);
			}

			this.header = h;
		}

		/// <summary>
		/// Indicates whether the header has been created
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHeader
		{
			get 
			{
				return this.header != null;
			}
		}

		[LocalizedDescription("LD_UltraGridColumn_P_Footer")]
		[NotifyParentProperty(true)]
		[PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[LocalizedCategory("LC_Headers and Footers")]
		[DefaultValue( null )]
		public ColumnFooter Footer
		{
			get
			{
				if( this.footer == null )
					this.footer = new ColumnFooter();

				// We also need to make sure the footer is in the BandFooter layout
				// items.
				if( this.footer.Column == null || this.footer.PrimaryCollection == null)
					this.footer.SetColumn ( this );

				return this.footer;
			}
		}

		/// <summary>
		/// Indicates whether the footer has been created
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFooter
		{
			get
			{
				return this.footer != null;
			}
		}

		#endregion Column Public Properties

		#region Column Protected Methods

		/// <summary>
		/// Returns a string version of the contents of the column.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if( this.HeaderText == null || this.HeaderText.Length == 0 )
			{
				return SR.GetString("Column") + " (" + this.Index.ToString() + ")";
			}
			return this.HeaderText;
		}

		/// <summary>
		/// Re-initializes the object, clearing viewstate and any style objects.
		/// </summary>
		public void Reset()
		{
			this._viewState = null;

			this.cellButtonStyle = null;

			this.cellStyle = null;
			this.Header.Reset();
			this.Footer.Reset();
			this.selectedCellStyle = null;
			this.valueList = null;
		}

		/// <summary>
		/// Returns the integer value that represents the underlying datatype for the column.
		/// </summary>
		/// <returns></returns>
		internal int DataTypeInt()
		{
			if( this.DataType == null )
				return 8;
			
			switch( this.DataType.ToString() )
			{
				case "System.SByte":
					return 17;
				case "System.Int16":
					return 2;
				case "System.Int32":
					return 3;
				case "System.Int64":
					return 20;
				case "System.Byte":
					return 16;
				case "System.UInt16":
					return 18;
				case "System.UInt32":
					return 19;
				case "System.UInt64":
					return 21;
				case "System.Single":
					return 4;
				case "System.Double":
					return 5;
				case "System.Decimal":
					return 14;
				case "System.Boolean":
					return 11;
				case "System.Char":
					return 22;
				case "System.Object":
					return 12;
				case "System.DateTime":
					return 7;
				case "System.Guid":
					return 23;
				default: return 8;
			}
		}

		/// <summary>
		/// This helper method returns a boolean indicating whether task editing is enabled on this column.
		/// </summary>
		/// <returns></returns>
		public bool IsEditable()
		{
			if( this.AllowUpdate != AllowUpdate.NotSet )
				return( this.AllowUpdate == AllowUpdate.Yes );
			else 
				if( this.Band.AllowUpdate != AllowUpdate.NotSet )
				return( this.Band.AllowUpdate == AllowUpdate.Yes );
			else
				return( this.Band.Layout.AllowUpdateDefault == AllowUpdate.Yes );
		}


		/// <summary>
		/// Determines if the column is sortable.
		/// </summary>
		/// <returns></returns>
		public bool IsSortable()
		{
			if( this.Band != null && this.Band.AllowSorting != AllowSorting.Default )
				return ( this.Band.AllowSorting == AllowSorting.Yes ) &&
					( this.HeaderClickActionResolved == HeaderClickAction.SortSingle ||
					this.HeaderClickActionResolved == HeaderClickAction.SortMulti );
			else
				return ( this.Band != null && this.Band.Layout.AllowSortingDefault == AllowSorting.Yes ) &&
					( this.HeaderClickActionResolved == HeaderClickAction.SortSingle ||
					this.HeaderClickActionResolved == HeaderClickAction.SortMulti );
		}

		/// <summary>
		/// Determines if the column is selectable.
		/// </summary>
		/// <returns></returns>
		public bool IsSelectable()
		{
			if( this.Band != null )
			{
				if( this.Band.SelectTypeCol != SelectType.Default )
					return( this.Band.SelectTypeCol == SelectType.Single || this.Band.SelectTypeCol == SelectType.Extended ) && this.HeaderClickActionResolved == HeaderClickAction.Select;
				else if( this.Band.Layout.SelectTypeColDefault == SelectType.Single || this.Band.Layout.SelectTypeColDefault == SelectType.Extended )
					return this.HeaderClickActionResolved == HeaderClickAction.Select;
			}

			return false;
		}

		/// <summary>
		/// Copies the contents of an existing UltraGridColumn object to this one.
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public virtual UltraGridColumn CopyFrom( UltraGridColumn source )
		{
			if( source == this )
				return this;

			this.AllowRowFiltering = source.AllowRowFiltering;
			this.FilterCollectionValues = source.FilterCollectionValues;
			this.FilterOperatorDefaultValue = source.FilterOperatorDefaultValue;
			this.Key = source.Key;
			this.IsBound = source.IsBound;
			this.propertyDescriptor = source.propertyDescriptor;
			this.DataType = source.DataType;
			this.Tag = source.Tag;
			this.CellMultiline = source.CellMultiline;
			this.AllowGroupBy = source.AllowGroupBy;
			this.AllowResize = source.AllowResize;
			this.Case = source.Case;
			this.Type = source.Type;
			this.NullText = source.NullText;
			this.BaseColumnName = source.BaseColumnName;
			this.FieldLen = source.FieldLen;
			this.CellButtonDisplay = source.CellButtonDisplay;

			this.Header.CopyFrom( (GridItemDefinition)source.Header );
			this.Footer.CopyFrom( (GridItemDefinition)source.Footer );

			if( this.HasCellButtonStyle )
				this.CellButtonStyle.Reset();

			if( source.HasCellButtonStyle )
				this.CellButtonStyle.CopyFrom( source.CellButtonStyle );

			this.Hidden = source.Hidden;
			this.ServerOnly = source.ServerOnly;
			this.Format = source.Format;
			this.SortIndicator = source.SortIndicator;

			if( source.HasValueList )
			{
				this.ValueList.Column = this;
				this.ValueList.CopyFrom( source.ValueList );
			}

			this.Width = source.Width;

			if( this.HasCellStyle )
				this.CellStyle.Reset();
			
			if( source.HasCellStyle )
				this.CellStyle.CopyFrom( source.CellStyle );

			if( this.HasSelectedCellStyle )
				this.SelectedCellStyle.Reset();
			
			if( source.HasSelectedCellStyle )
				this.SelectedCellStyle.CopyFrom( source.SelectedCellStyle );

			this.AllowUpdate = source.AllowUpdate;
			this.MergeCells = source.MergeCells;
			this.AllowNull = source.AllowNull;
			this.HTMLEncodeContent = source.HTMLEncodeContent;
			this.EditorControlID = source.EditorControlID;
			this.ChangeLinksColor = source.ChangeLinksColor;

			if ( source.Formula != null && source.Formula.Length > 0 )
			{
				this.formulaHolder = null;
				this.Formula = source.Formula;
			}

			if( source.HasFormulaErrorStyle )
				this.FormulaErrorStyle.CopyFrom( source.FormulaErrorStyle );

			this.Validators.Clear();
			for( int i=0; i < source.Validators.Count; i++ )
				this.Validators.Add( source.Validators[i] );

			if( source.IsGroupByColumn )
				ViewState["IsGroupByColumn"] = source.IsGroupByColumn;

			
			return this;
		}

		/// <summary>
		/// Moves a column from its current location to a new position. The rows collection is moved as well.
		/// </summary>
		public void Move(int position)
		{
			if (position < 0) position = 0;
			if (position >= this.PrimaryCollection.Count) position = this.PrimaryCollection.Count - 1;

			if (this.Index == position) return;
			if (this.Index < 0) return;

			int orgPosition = this.Index;
			ColumnsCollection cc = (ColumnsCollection)this.PrimaryCollection; 
			if (((IStateManager)cc).IsTrackingViewState)
				cc.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(2, 0, 0));

			// store active cell and its row
			UltraGridRow activeRow = null;
			if (this.Band.Layout.ActiveCell != null && this.Band.Layout.ActiveCell.Column.Index == orgPosition)
				activeRow = this.Band.Layout.ActiveCell.Row;

			cc.RemoveAt( orgPosition, false);
			
			cc.Insert(position, this, false);

			// Keep the fixed flags in sync
			if (this.Band.Layout.UseFixedHeaders)
			{
				if (this.Header.Fixed && this.Index > 0 && !this.Band.Columns[this.Index - 1].Header.Fixed)
					this.Header.Fixed = false;
				else if (!this.Header.Fixed && this.Index < this.Band.Columns.Count - 1 && this.Band.Columns[this.Index + 1].Header.Fixed)
					this.Header.Fixed = true;
			}

			UltraGridRowsEnumerator rowsEnum = this.Band.GetRowsEnumerator();
			while (rowsEnum.MoveNext())
			{
				UltraGridRow r = rowsEnum.Current;
				UltraGridCell c = r.Cells[orgPosition];

				if (((IStateManager)r.Cells).IsTrackingViewState)
					r.Cells.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(2, 0, 0));

				r.Cells.RemoveAt( orgPosition );
				r.Cells.Insert( position, c );
			}

			if( activeRow != null)
			{
				this.Band.Layout.ActiveCell = activeRow.Cells[position];
			}

		}
		#endregion Column Protected Methods

		#region GetText
		internal string GetText( object value )
		{
			return GetText (value, CultureInfo.CurrentCulture);
		}

		internal string GetText( object value, CultureInfo ci )
		{
			if ( this.ValueList != null ) 
			{
				if (Type == ColumnType.DropDownList || 
					(Type == ColumnType.Custom && this.ValueList.WebCombo != null ) )
				{
					if (ValueList.DisplayStyle == ValueListDisplayStyle.Default
						|| ValueList.DisplayStyle == ValueListDisplayStyle.DisplayText)
					{
						if( this.ValueList.ValueListItems.Count > 0 )
						{
							for (int i = 0; i< this.ValueList.ValueListItems.Count;i++)
							{
								if( ( (value != null) && value.Equals(this.ValueList.ValueListItems[i].DataValue) ) ||
									( ( value == null) && ( (this.ValueList.ValueListItems[i].DataValue is System.DBNull) ||  
									this.ValueList.ValueListItems[i].DataValue == null) )
									) 
								{
									// If its not an empty string return the display name
									// otherwise fall through to bottom of method
									if ( this.ValueList.ValueListItems[i].DisplayText != null &&
										 this.ValueList.ValueListItems[i].DisplayText.Length > 0 )
										return this.ValueList.ValueListItems[i].DisplayText;

									break;
								}
							}
						}
						// The WebCombo may call back into GetText, so guard against recursion.
						else if ( this.ValueList.WebCombo != null && !this.isInsideGetText)
						{
							this.isInsideGetText = true;
							string formattedText = this.GetFormattedText(value);
							this.isInsideGetText = false;
							return formattedText;

						}
					}
				}
			}

			// Fall through if no valuelist exists or no match found.
			return GetCulturedText(value, ci);
		}

		internal string GetCulturedText ( object value, CultureInfo ci )
		{
			if( value != null )
			{
				switch (value.GetType().ToString())
				{
					case "System.DateTime":
					{
						DateTime dt = (DateTime)value;
						string s = dt.ToString(ci);
						if ( dt.Millisecond > 0 && s.Length > 3 )
						{
							string amPm = s.Substring( s.Length - 3);
							if ( amPm == " AM" ||
								amPm == " PM" )
								s = s.Substring( 0, s.Length - 3) + "." + dt.Millisecond + amPm;
						}
						return s;
					}
					case "System.Single":
						return ((float)value).ToString(ci);
					case "System.Double":
						return ((double)value).ToString(ci);
					case "System.Decimal":
						return ((decimal)value).ToString(ci);
				}

				return value.ToString();
			}			
			return null;
		}

		#endregion GetText

		#region UpdatePropertyDescriptor

		internal void UpdatePropertyDescriptor(PropertyDescriptorCollection properties)
		{
			if (properties == null)
				return;

			foreach( PropertyDescriptor pd in properties )
			{
				if( String.Compare(this.BaseColumnName, 
					pd.DisplayName, 
					true, 
					System.Globalization.CultureInfo.InvariantCulture) == 0 )
				{
					this.propertyDescriptor = pd;
					if ( ViewState["DataType"] == null )
						this.internalDataType = pd.PropertyType;
					break;
				}
			}
		}

		#endregion UpdatePropertyDescriptor
		
		#region FilterOptions

		// Build equivalent column filter drop down menu in client javascript
		internal string BaseColumnFilterOptions()
		{
			if( this.AllowRowFilteringResolved == RowFiltering.No )
				return "";

			StringBuilder sb = new StringBuilder();

			UltraGridBand band = this.Band;

			// First add normalized convenient options
			if ( band.ShowAllConditionResolved == ShowFilterString.Yes ) 
			{
				sb.AppendFormat("[\"{0}\",\"{0}\"]",band.FilterAllStringResolved());
			}
			if ( band.ShowEmptyConditionResolved == ShowFilterString.Yes ) 
			{
				if ( sb.Length > 0 )
					sb.Append(',');
				sb.AppendFormat("[\"{0}\",\"{0}\"]",band.FilterEmptyStringResolved());
			}
			if ( band.ShowNonEmptyConditionResolved == ShowFilterString.Yes ) 
			{
				if ( sb.Length > 0 )
					sb.Append(',');
				sb.AppendFormat("[\"{0}\",\"{0}\"]",band.FilterNonEmptyStringResolved());
			}

			// Next add the filter collection values
			if ( this.HasFilterCollectionValues )
			{
				ValueListItemsCollection values = this.FilterCollectionValues;
				for ( int count = values.Count, i = 0; i < count; i++ )
				{
					if ( sb.Length > 0 )
						sb.Append(',');

					sb.AppendFormat("[\"{0}\",\"{1}\"]", this.EscapeJSON(values[i].DataValue.ToString()), this.EscapeJSON(values[i].DisplayText));
				}
			}
			return sb.ToString();
		}

		internal string EscapeJSON( string input )
		{
			if( String.IsNullOrEmpty( input ) )
				return input;

			input = input.Replace( "\\", "\\\\" );
			input = input.Replace( "\"", "\\\"" );
			input = input.Replace( "'", "\\'" );
			input = input.Replace( "\n", "\\\n" );
			input = input.Replace( "\t", "\\\t" );
			input = input.Replace( "\b", "\\\b" );
			input = input.Replace( "\r", "\\\r" );
			input = input.Replace( "\v", "\\\v" );

			return input;
		}
		#endregion FilterOptions

		#region TranslateLineBreaks

		internal static string TranslateLineBreaks(string multiText)
		{
			int newLineIndex = multiText.IndexOf('\n', 0);
			int carriageReturnIndex = multiText.IndexOf('\r', 0);
			if (newLineIndex + carriageReturnIndex >= -1) // neither can have a value less than -1
			{
				StringBuilder outSB = new StringBuilder(multiText);
				if (newLineIndex != -1) 
				{		
					if (carriageReturnIndex != -1) 
					{						
						if (newLineIndex < carriageReturnIndex) 
						{
							// these takes care of the unlikely situation that a \r or \n sits in the middle of a \n\r or \r\n in the actual cell content
							outSB = outSB.Replace("\n\r", "<br/>", newLineIndex, outSB.Length - newLineIndex);
							outSB = outSB.Replace("\r\n", "<br/>", carriageReturnIndex, outSB.Length - carriageReturnIndex);
						} 
						else 
						{
							// these takes care of the unlikely situation that a \r or \n sits in the middle of a \n\r or \r\n in the actual cell content
							outSB = outSB.Replace("\r\n", "<br/>", carriageReturnIndex, outSB.Length - carriageReturnIndex);
							outSB = outSB.Replace("\n\r", "<br/>", newLineIndex, outSB.Length - newLineIndex);
						}
						outSB = outSB.Replace("\n\r", BR, newLineIndex, outSB.Length - newLineIndex);
						outSB = outSB.Replace("\r\n", BR, carriageReturnIndex, outSB.Length - carriageReturnIndex);
					}
					outSB = outSB.Replace("\n", BR, newLineIndex, outSB.Length - newLineIndex);
				}
				if (carriageReturnIndex != -1) 
				{
					outSB = outSB.Replace("\r", BR, carriageReturnIndex, outSB.Length - carriageReturnIndex);
				}
				multiText = outSB.ToString();
			}
			//replacements: this whole function takes care of cell content with multiple line breaks; replaces with "<br>"
			//1a) \n\r -> <br>
			//1b) \r\n -> <br> 
			//2) \n -> <br>
			//3) \r -> <br>
			return multiText;
		}
		#endregion TranslateLineBreaks

		#region MillisecondsSupportedByDotNetConverter
		internal string GetSortableDate( object date )
		{
			if(! (date is DateTime))
				return date.ToString();
			else
				return ((DateTime)date).ToString("u");
		}
		#endregion MillisecondsSupportedByDotNetConverter

		#region GetFormattedText
		internal string GetFormattedText( object value )
		{
			string sValue = null;

			// If the type is set to Custom and we have an editor control, call RenderValue
			// on the editor to get the correct formatted text.
			//
			if (
					this.Type == ColumnType.Custom && 
					!String.IsNullOrEmpty(this.EditorControlID) &&
					this.editorControl != null &&
					this.editorControl.CanRenderType(System.Type.GetType(this.DataType)))
					
			{
				sValue = editorControl.RenderValue(value);
			}

			// If the above didn't work, let's try the usual way.
			if (sValue == null)
			{
				sValue = this.GetText( value ); 
			}
			else
                return sValue;

			if( sValue == null )
				return null;

			// Don't use mask for Dropdowns
			if (this.Format != null && this.Format.Length > 0 && this.Type != ColumnType.DropDownList)
			{
				sValue = string.Format(CultureInfo.CurrentCulture, "{0:" + this.Format + "}", value);
			}
			else
			{
				if( this.Case != Case.Unchanged )
				{
					if( this.Case == Case.Lower )
						sValue = sValue.ToLower( CultureInfo.CurrentCulture );
					else
						sValue = sValue.ToUpper( CultureInfo.CurrentCulture );
				}

				if( this.FieldLen > 0 )
				{
					sValue = sValue.Substring( 0, Math.Min(this.FieldLen, sValue.Length) );
				}
			}
			
			return sValue;
		}

		#endregion GetFormattedText


		#region Find

		/// <summary>
		/// Finds the first cell in the column that starts with the specified string.
		/// </summary>
		/// <param name="lookingString"></param>
		/// <param name="backward"></param>
		/// <param name="findExact"></param>
		/// <returns></returns>
		public UltraGridCell Find( string lookingString, bool backward, bool findExact )
		{
			UltraWebGrid _grid = this.Band.Layout.Grid;

			if( lookingString != null ) // Properties may contain an empty string
				_grid.lookingString = lookingString.ToLower( System.Globalization.CultureInfo.CurrentCulture );

			if( _grid.lookingString == null )
				return null ;

			_grid.lastSearchedCell = null ;
			_grid.backwardSearch = backward ;
			_grid.findExact = findExact ;

			UltraGridRow r = null;
			if( !_grid.backwardSearch )
			{
				UltraGridRowsEnumerator e = this.Band.GetRowsEnumerator();
				e.MoveNext();
				r = e.Current;

				if( _grid.findExact )
					while(( r != null ) &&
						( r.Hidden == true  ||
						( ( r.GetCellValue(this) == null ) ||
						( String.Compare(r.GetCellValue(this).ToString(), _grid.lookingString, true, System.Globalization.CultureInfo.CurrentCulture) != 0 ) )))
					{
						e.MoveNext();
						r = e.Current;
					}
				else 
					while( ( r != null ) &&
						( r.Hidden == true  ||
						( ( r.GetCellValue(this) == null ) ||
						( !r.GetCellValue(this).ToString().ToLower(System.Globalization.CultureInfo.CurrentCulture).StartsWith(_grid.lookingString) ) ) ) )
					{
						e.MoveNext();
						r = e.Current;
					}

				if( r != null )
					_grid.lastSearchedCell = r.Cells[this.Index];
			}
			else
			{
				UltraGridRowsEnumerator e = this.Band.GetRowsEnumerator();
				FindRowsBck(e);
			}

			return _grid.lastSearchedCell ;
		}


		/// <summary>
		/// Finds the first cell in the column that starts with the specified string.
		/// </summary>
		/// <param name="lookingString"></param>
		/// <param name="backward"></param>
		/// <returns></returns>
		public UltraGridCell Find( string lookingString, bool backward )
		{
			return this.Find( lookingString, backward, this.Band.Layout.Grid.findExact );
		}


		/// <summary>
		/// Finds the first cell in the column that starts with the specified string.
		/// </summary>
		/// <param name="lookingString"></param>
		/// <returns></returns>
		public UltraGridCell Find(string lookingString)
		{
			return this.Find( lookingString, this.Band.Layout.Grid.backwardSearch, this.Band.Layout.Grid.findExact );
		}


		/// <summary>
		/// Finds the first cell in the column the grid for the search string.
		/// </summary>
		/// <returns></returns>
		public UltraGridCell Find()
		{
			return this.Find( this.Band.Layout.Grid.lookingString, this.Band.Layout.Grid.backwardSearch, this.Band.Layout.Grid.findExact );
		}

		#endregion Find
		#region FindNext
		/// <summary>
		/// Finds the next cell in the column for the search criteria.
		/// </summary>
		/// <returns></returns>
		public UltraGridCell FindNext()
		{
			UltraWebGrid _grid = this.Band.Layout.Grid;

			if(( _grid.lastSearchedCell == null ) || ( _grid.lastSearchedCell.Row.Band != this.Band )) 
				return this.Find(_grid.lookingString ,_grid.backwardSearch ,_grid.findExact);
			
			if( _grid.lookingString == null )
				return null ;

			UltraGridRow r = null;
			if( !_grid.backwardSearch )
			{
				UltraGridRowsEnumerator e = this.Band.GetRowsEnumerator();
				e.MoveNext();
				r = e.Current;
				while( r != _grid.lastSearchedCell.Row )
				{
					e.MoveNext();
					r = e.Current;
				}
				e.MoveNext();
				r = e.Current;

				if( _grid.findExact )
					while(( r != null ) && 
						( r.Hidden == true  ||
						( ( r.GetCellValue( this ) == null ) ||
						( String.Compare(r.GetCellValue(this).ToString(), _grid.lookingString, true, System.Globalization.CultureInfo.CurrentCulture) != 0 ) )))
					{
						e.MoveNext();
						r = e.Current;
					}
				else 
					while( ( r != null ) && 
						( r.Hidden == true  ||
						( ( r.GetCellValue( this ) == null ) ||
						( !r.GetCellValue(this).ToString().ToLower( System.Globalization.CultureInfo.CurrentCulture ).StartsWith(_grid.lookingString) ) )))
					{
						e.MoveNext();
						r = e.Current;
					}

				if( r != null )
					_grid.lastSearchedCell = r.Cells[this.Index]; 
			}
			else
			{
				UltraGridRowsEnumerator e = this.Band.GetRowsEnumerator();
				FindRowsBck(e);
			}
			return _grid.lastSearchedCell;
		}


		/// <summary>
		/// Finds the next cell in the column that starts with the specified string.
		/// </summary>
		/// <param name="lookingString"></param>
		/// <returns></returns>
		public UltraGridCell FindNext( string lookingString )
		{
			this.Band.Layout.Grid.lookingString = lookingString;
			return this.FindNext();
		}


		/// <summary>
		/// Finds the next cell in the column that starts with the specified string.
		/// </summary>
		/// <param name="lookingString"></param>
		/// <param name="backward"></param>
		/// <returns></returns>
		public UltraGridCell FindNext( string lookingString, bool backward )
		{
			this.Band.Layout.Grid.lookingString = lookingString;
			this.Band.Layout.Grid.backwardSearch = backward;
			return this.FindNext();
		}


		/// <summary>
		/// Finds the next cell in the column that starts with the specified string.
		/// </summary>
		/// <param name="lookingString"></param>
		/// <param name="backward"></param>
		/// <param name="findExact"></param>
		/// <returns></returns>
		public UltraGridCell FindNext( string lookingString, bool backward, bool findExact )
		{
			this.Band.Layout.Grid.lookingString = lookingString;
			this.Band.Layout.Grid.backwardSearch = backward;
			this.Band.Layout.Grid.findExact = findExact;
			return this.FindNext();
		}

		private bool FindRowsBck( UltraGridRowsEnumerator rowsEnum )
		{
			UltraGridRow r = null;
			bool mayFound = false;

			if( this.Band.Layout.Grid.lastSearchedCell == null ||
				this.Band.Layout.Grid.lastSearchedCell.Band != this.Band )
			{
				rowsEnum.MoveNext();
				if( rowsEnum.Current == null )
				{
					this.Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
				r = rowsEnum.Current;
				mayFound = FindRowsBck(rowsEnum);
			}
			else if( rowsEnum.Current != this.Band.Layout.Grid.lastSearchedCell.Row )
			{
				rowsEnum.MoveNext();
				r = rowsEnum.Current;
				if( rowsEnum.Current != this.Band.Layout.Grid.lastSearchedCell.Row )
					mayFound = FindRowsBck(rowsEnum);
				else
				{
					this.Band.Layout.Grid.lastSearchedCell = null;
					return false;
				}
			}
			else
			{
				this.Band.Layout.Grid.lastSearchedCell = null;
				return false;
			}

			if( !mayFound )
			{
				if( this.Band.Layout.Grid.findExact )
				{
					if( ( r != null ) &&
						( r.GetCellValue( this ) != null ) &&
						( String.Compare(r.GetCellValue(this).ToString(), this.Band.Layout.Grid.lookingString, true, System.Globalization.CultureInfo.CurrentCulture) == 0 ) )
					{
						this.Band.Layout.Grid.lastSearchedCell = r.Cells[this.Index]; 
						return true;
					}
				}
				else 
					if( ( r != null ) &&
						( r.GetCellValue( this ) != null ) &&
						( r.GetCellValue( this ).ToString().ToLower( CultureInfo.CurrentCulture ).StartsWith( this.Band.Layout.Grid.lookingString ) ) )
				{
					this.Band.Layout.Grid.lastSearchedCell = r.Cells[this.Index]; 
					return true;
				}

				this.Band.Layout.Grid.lastSearchedCell = null;
				return false;
			}
			
			return mayFound;
		}

		#endregion FindNext

		#region Text conversion 

		/// <summary>
		/// Converts the string to a browser friendly version.
		/// </summary>
		/// <param name="s">String to convert.</param>
		/// <returns>The browser-friendly version of the string s.</returns>
		internal string ConvertToBrowserFriendly( string s )
		{
			if( s == null ) return s;

			// Support the "HTMLEncodeContent" feature, no matter what dataFormatting is.
			if( this.HTMLEncodeContent == false )
				return s;
			else
				return this.HtmlEncodeSpaces( HttpUtility.HtmlEncode( s ) );
		}

		internal string ConvertToBrowserFriendly( string s, bool force )
		{
			if( !force ) return this.ConvertToBrowserFriendly( s );
			if( s == null )	return s;
			return this.HtmlEncodeSpaces( HttpUtility.HtmlEncode( s ) );
		}

		internal string ConvertToBrowserFriendly( string s, bool force, bool noSpace )
		{
			if( !force ) return this.ConvertToBrowserFriendly( s );
			if( s == null ) return s;

			if( noSpace )
				return HttpUtility.HtmlEncode( s );
			else
				return HtmlEncodeSpaces( HttpUtility.HtmlEncode( s ) );
		}

		internal string ConvertFromBrowserFriendly( string s )
		{
			if( s == null )	return s;
			if( this.HTMLEncodeContent == true ) return s;
			return HttpUtility.HtmlDecode( s );
		}

		internal string ConvertFromBrowserFriendly( string s, bool force )
		{
			if( !force ) return this.ConvertFromBrowserFriendly( s );
			if( s == null ) return s;
			return HttpUtility.HtmlDecode( s );
		}

		private string HtmlEncodeSpaces( string s )
		{
			StringBuilder sb = new StringBuilder( s.Length * 2 );
			for( int i = 0; i < s.Length; i++ )
				if( i < s.Length - 1 && s[i] == ' ' && s[i + 1] == ' ' )
					sb.Append( "&nbsp;" );
				else
					sb.Append( s[i] );
			return sb.ToString();
		}

		#endregion


		#region Convert to type

		/// <summary>
		/// Converts the string to the specified value type.
		/// </summary>
		/// <param name="v">String to convert.</param>
		/// <returns>The data-type-specific representation of the string v based on the type assigned to the column.</returns>
		public object ConvertToType( string v )
		{
			// A null value is treated as an empty string.
			if ( v == null ) 
				v = string.Empty;		
		
			object returnValue = null;
			switch( this.DataType )
			{
				case "System.SByte":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (sbyte)1 : (sbyte)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToSByte(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = sbyte.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = sbyte.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = sbyte.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = sbyte.Parse("0");
						return false;
					}
					break;
				}
				case "System.Int16":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (short)1 : (short)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToInt16(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = Int16.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = Int16.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = Int16.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = Int16.Parse("0");
						return false;
					}
					break;
				}
				case "System.Int32":
				{
					try
					{
						if (Type == ColumnType.CheckBox) {	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) {
								returnValue = ((v.ToLower().Equals("true")) ? 1 : 0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) {
							if (this.AllowNull) {
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToInt32(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = int.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = int.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = int.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = int.Parse("0");
						return false;
					}

					break;
				}
				case "System.Int64":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (long)1 : (long)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToInt64(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = Int64.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = Int64.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = Int64.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = Int64.Parse("0");
						return false;
					}
					break;
				}
				case "System.Byte":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (byte)1 : (byte)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToByte(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = Byte.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = Byte.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = Byte.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = Byte.Parse("0");
						return false;
					}
					break;
				}
				case "System.UInt16":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (ushort)1 : (ushort)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToUInt16(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = UInt16.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = UInt16.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = UInt16.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = UInt16.Parse("0");
						return false;
					}
					break;
				}
				case "System.UInt32":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (uint)1 : (uint)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToUInt32(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = UInt32.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = UInt32.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = UInt32.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = UInt32.Parse("0");
						return false;
					}
					break;
				}
				case "System.UInt64":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (ulong)1 : (ulong)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToUInt64(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = UInt64.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = UInt64.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = UInt64.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = UInt64.Parse("0");
						return false;
					}
					break;
				}
				case "System.Single":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (float)1 : (float)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToSingle(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = Single.Parse("0.0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = Single.Parse("0.0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = Single.Parse("0.0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = Single.Parse("0.0");
						return false;
					}
					break;
				}
				case "System.Double":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (double)1 : (double)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToDouble(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = Double.Parse("0.0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = Double.Parse("0.0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = Double.Parse("0.0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = Double.Parse("0.0");
						return false;
					}
					break;
				}
				case "System.Decimal":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (decimal)1 : (decimal)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToDecimal(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = Decimal.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = Decimal.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = Decimal.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = Decimal.Parse("0");
						return false;
					}
					break;
				}
				case "System.Boolean":
				{
					try
					{
						if ( v == null || v.Length == 0 || v.Equals(this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToBoolean( v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = false;
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = false;
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = false;
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = false;
						return false;
					}
					break;
				}
				case "System.Char":
				{
					try
					{
						if (Type == ColumnType.CheckBox) 
						{	
							if (v.ToLower().Equals("true") || v.ToLower().Equals("false")) 
							{
								returnValue = ((v.ToLower().Equals("true")) ? (char)1 : (char)0);
								break;
							}
						}
						if ( v == null || v.Length == 0 || v == (this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = Convert.ToChar(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						returnValue = char.Parse("0");
						return false;
					}
					catch ( OverflowException )
					{
						returnValue = char.Parse("0");
						return false;
					}
					catch ( ArgumentException )
					{
						returnValue = char.Parse("0");
						return false;
					}
					catch ( InvalidCastException )
					{
						returnValue = char.Parse("0");
						return false;
					}
					break;
				}
				case "System.DateTime":
				{
					try
					{
						if ( v == null || v.Length == 0 || v == (this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = DateTime.Parse(v, UltraWebGrid.USCulture );
					}
					catch ( FormatException )
					{
						return DateTime.MinValue;
					}
					break;
				}
				case "System.Guid":
				{
					try
					{
						if ( v == null || v.Length == 0 || v == (this.NullTextResolved) ) 
						{
							if (this.AllowNull) 
							{
								returnValue = null;
								break;
							}
						}
						returnValue = new Guid(v);
					}
					catch ( FormatException )
					{
						return false;
					}
					break;
				}
				default:
				{
					if ( v == null || v.Length == 0 || v == (this.NullTextResolved) ) 
					{
						if (this.AllowNull) 
						{
							returnValue = null;
							break;
						}
					}
					returnValue = this.ConvertFromBrowserFriendly( v );
					break;
				}

			}

			if ((Type == ColumnType.DropDownList) && ValueList!= null && ValueList.ValueListItems.Count > 0)
			{
				for(int i=0;i<ValueList.ValueListItems.Count;i++)
				{
					if (ValueList.ValueListItems[i].DataValue != null)
					{
						if( ( this.ValueList.DisplayStyle == ValueListDisplayStyle.DataValue && 
							  this.ValueList.ValueListItems[i].DataValue.ToString() == v ) ||
							( returnValue != null && 
							  this.ValueList.ValueListItems[i].DataValue.ToString() == returnValue.ToString() ) )
						{
							returnValue = ValueList.ValueListItems[i].DataValue;
	
							break;
						}
					}
				}
			}
			return returnValue;
		}

		#endregion Convert to type

		#region Code for persistence

		#region NoSourceChanges

		/// <summary>
		/// Indicates whether this object has been modified.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool HasChanges
		{
			get
			{
				foreach( string key in this.ViewState.Keys )
				{
					if( this.ViewState.IsItemDirty( key ) )
						return true;
				}

				return false;
			}
		}

		#endregion NoSourceChanges

		#region CreateBackup

		/// <summary>
		/// Creates a backup copy of the object's state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			this.backupCopy = new StateBag();

			foreach( string key in this.ViewState.Keys )
			{
				this.backupCopy[key] = this.ViewState[key];
			}

			StateBag temp = this.ViewState;
			this._viewState = this.backupCopy;
			this.backupCopy = temp;

			if( this.HasCellButtonStyle )
				((ISupportRollback)this.CellButtonStyle).CreateBackup();

			if( this.HasCellStyle )
				((ISupportRollback)this.CellStyle).CreateBackup();

			if( this.HasFooterStyle )
				((ISupportRollback)this.FooterStyle).CreateBackup();

			if( this.HasHeaderStyle )
				((ISupportRollback)this.HeaderStyle).CreateBackup();

			if( this.HasSelectedCellStyle )
				((ISupportRollback)this.SelectedCellStyle).CreateBackup();

			if( this.HasSelectedHeaderStyle )
				((ISupportRollback)this.SelectedHeaderStyle).CreateBackup();

			((IStateManager)this.ViewState).TrackViewState();
		}

		#endregion CreateBackup

		#region Commit

		/// <summary>
		/// Commits all changes to this object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			StateBag temp = this.ViewState;
			this._viewState = this.backupCopy;

			((IStateManager)this.ViewState).LoadViewState( ((IStateManager)temp).SaveViewState() );

			if( this.HasCellButtonStyle )
				((ISupportRollback)this.CellButtonStyle).Commit();

			if( this.HasCellStyle )
				((ISupportRollback)this.CellStyle).Commit();

			if( this.HasFooterStyle )
				((ISupportRollback)this.FooterStyle).Commit();

			if( this.HasHeaderStyle )
				((ISupportRollback)this.HeaderStyle).Commit();

			if( this.HasSelectedCellStyle )
				((ISupportRollback)this.SelectedCellStyle).Commit();

			if( this.HasSelectedHeaderStyle )
				((ISupportRollback)this.SelectedHeaderStyle).Commit();
		}
		#endregion Commit

		#region Rollback

		/// <summary>
		/// Rolls back changes made to the object since the last time Commit() was called.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			this._viewState = this.backupCopy;
			this.backupCopy = null;

			if( this.HasCellButtonStyle )
				((ISupportRollback)this.CellButtonStyle).Rollback();

			if( this.HasCellStyle )
				((ISupportRollback)this.CellStyle).Rollback();

			if( this.HasFooterStyle )
				((ISupportRollback)this.FooterStyle).Rollback();

			if( this.HasHeaderStyle )
				((ISupportRollback)this.HeaderStyle).Rollback();

			if( this.HasSelectedCellStyle )
				((ISupportRollback)this.SelectedCellStyle).Rollback();

			if( this.HasSelectedHeaderStyle )
				((ISupportRollback)this.SelectedHeaderStyle).Rollback();
		}

		#endregion Rollback

		#region IStateManager members

		/// <summary>
		/// Gets the state bag holding the properties of the column.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		protected StateBag ViewState
		{
			get
			{
				if( this._viewState == null )
				{
					this._viewState = new StateBag( false );

					if( this._isTrackingViewState )
						((IStateManager)this._viewState).TrackViewState();
				}

				return this._viewState;
			}
		}

		/// <summary>
		/// Gets/Sets whether the column is tracking changes to its view state.
		/// </summary>
		protected bool IsTrackingViewState
		{
			get
			{
				return this._isTrackingViewState;
			}
			set
			{
				this._isTrackingViewState = value;
			}
		}

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}

		/// <summary>
		/// Reconstitutes all of the state managed by this object and contained collections from a previous state.
		/// </summary>
		/// <param name="savedState">An object representing the previously saved state.</param>
		protected virtual void LoadViewState(Object savedState)
		{
			object[] arr = null;
			if (savedState == null) return;
			arr = (object[])savedState;

			if (arr.Length != 9)
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));

			// Load Column properties viewstate
			if (arr[0] != null) 
				((IStateManager)this.ViewState).LoadViewState(arr[0]);

			// Load CellButtonStyle properties viewstate
			if (arr[1] != null) 
				((IStateManager)this.CellButtonStyle).LoadViewState(arr[1]);

			// Load CellStyle properties viewstate
			if (arr[2] != null) 
				((IStateManager)this.CellStyle).LoadViewState(arr[2]);

			// Load SelectedCellStyle properties viewstate
			if (arr[3] != null) 
				((IStateManager)this.SelectedCellStyle).LoadViewState(arr[3]);

			// Load ValueList properties viewstate
			if (arr[4] != null) 
				((IStateManager)this.ValueList).LoadViewState(arr[4]);

			// Load Validators viewstate
			if (arr[5] != null) 
				((IStateManager)this.Validators).LoadViewState(arr[5]);

			// Load Header properties viewstate
			if (arr[6] != null) 
				((IStateManager)this.Header).LoadViewState(arr[6]);

			// Load Footer properties viewstate
			if (arr[7] != null) 
				((IStateManager)this.Footer).LoadViewState(arr[7]);

			// Load FormulaErrorStyle properties viewstate
			if( arr[8] != null )
				((IStateManager)this.FormulaErrorStyle).LoadViewState(arr[8]);

			if( this is TemplatedColumn )
				this.Band.Layout.Grid.OnTemplatedColumnRestored( (TemplatedColumn)this );
		}

		void IStateManager.LoadViewState( object savedState )
		{
			LoadViewState( savedState );			

			// Initialize formula
			//
			string formula = (string)this.ViewState["Formula"];
			if ( formula != null )
				this.FormulaHolder.Formula = formula;
		}

		/// <summary>
		/// Returns an object that represents the combined current state of the object and all of its contained objects.
		/// </summary>
		/// <returns></returns>
		protected virtual object SaveViewState()
		{
			object stateBagState = null;

			object cellButtonStyleState = null;
			object cellStyleState = null;
			object selectedCellStyleState = null;
			object valueListState = null;
			object validatorsState = null;
			object footerState = null;
			object headerState = null;
			object formulaErrorStyleState = null;

			if (this._viewState != null)
				stateBagState = ((IStateManager)this._viewState).SaveViewState();

			if (this.HasCellButtonStyle)
				cellButtonStyleState = ((IStateManager)this.CellButtonStyle).SaveViewState();

			if (this.HasCellStyle)
				cellStyleState = ((IStateManager)this.CellStyle).SaveViewState();				

			if (this.HasSelectedCellStyle)
				selectedCellStyleState = ((IStateManager)this.SelectedCellStyle).SaveViewState();

			if (this.HasValueList)
				valueListState = ((IStateManager)this.ValueList).SaveViewState();

			if (this.HasValidators)
				validatorsState = ((IStateManager)this.Validators).SaveViewState();

			if (this.HasFooter)
				footerState = ((IStateManager)this.Footer).SaveViewState();			

			if (this.HasHeader)
				headerState = ((IStateManager)this.Header).SaveViewState();

			// Persists the FormulaErrorStyle
			if( this.HasFormulaErrorStyle )
				formulaErrorStyleState = ((IStateManager)this.FormulaErrorStyle).SaveViewState();

			// Save all the info
			if(	stateBagState != null ||
				cellButtonStyleState != null ||
				cellStyleState != null ||
				selectedCellStyleState != null ||
				valueListState != null ||
				validatorsState != null ||
				footerState != null ||
				headerState != null ||
				this.formulaErrorValue != null)
			{
				object[] ret = new Object[9];
				ret[0] = stateBagState;
				ret[1] = cellButtonStyleState;
				ret[2] = cellStyleState;
				ret[3] = selectedCellStyleState;
				ret[4] = valueListState;
				ret[5] = validatorsState;
				ret[6] = headerState;
				ret[7] = footerState;
				ret[8] = formulaErrorStyleState;
				return ret;
			}

			return null;		
		}


		internal void SetDirty()
		{
			if ( this._viewState != null )
			{
				foreach (string key in this._viewState.Keys)
					this._viewState.SetItemDirty( key, true );
			}

			if ( this.HasHeader )
				this.Header.SetDirty();

			if ( this.HasFooter )
				this.Footer.SetDirty();


			if( this.HasValueList )
				this.ValueList.SetDirty();

			if( this.HasValidators )
				this.Validators.SetDirty();
		}
		
		object IStateManager.SaveViewState()
		{
			return SaveViewState();
		}

		/// <summary>
		/// Starts tracking changes to the view state of the column and its contained objects.
		/// </summary>
		protected virtual void TrackViewState()
		{
			this._isTrackingViewState = true;

			if( this._viewState != null )
				((IStateManager)this._viewState).TrackViewState();

			if( this.HasCellButtonStyle )
				((IStateManager)this.CellButtonStyle).TrackViewState();

			if( this.HasCellStyle )
				((IStateManager)this.CellStyle).TrackViewState();

			if( this.HasHeader )
				((IStateManager)this.Header).TrackViewState();

			if( this.HasFooter )
				((IStateManager)this.Footer).TrackViewState();

			if( this.HasFormulaErrorStyle )
				((IStateManager)this.FormulaErrorStyle).TrackViewState();

			if( this.HasSelectedCellStyle )
				((IStateManager)this.SelectedCellStyle).TrackViewState();

			if( this.HasValueList )
				((IStateManager)this.ValueList).TrackViewState();

			if( this.HasValidators )
				((IStateManager)this.Validators).TrackViewState();
		}

		void IStateManager.TrackViewState()
		{
			TrackViewState();
		}
		#endregion IStateManager members
		#endregion Code for persistence

		#region Formula

		/// <summary>
		/// Gets/Sets the formula associated with a column.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_P_ColumnFormula")]
		[PersistenceMode(System.Web.UI.PersistenceMode.Attribute)]
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty( true )]
		[Editor("Infragistics.WebUI.UltraWebCalcManager.Design.FormulaUITypeEditor, " + AssemblyRef.UltraWebCalcManagerDesign, typeof(System.Drawing.Design.UITypeEditor))]
		public string Formula
		{
			get
			{
				this.FormulaHolder.Formula = this.ViewState["Formula"] as string;

                return this.FormulaHolder.Formula;
			}
			set
			{
				if ( value != this.FormulaHolder.Formula )
				{
					if(isInitialized)
					{
						this.FormulaHolder.Formula = value;
						this.ViewState["Formula"] = value;
						ReAddFormulaToCalcNetwork();
					}
					else
						deferredFormula = value;
				}
			}
		}

		/// <summary>
		/// Adds the UltraGridColumn into the calc-network.
		/// </summary>
		protected override void OnAddedToCollection(KeyedObjectCollectionBase primaryCollection)
		{
			UltraGridLayout layout = this.Layout;
			if ( layout != null && layout.Grid != null && false == layout.Grid.IsDesign )
			{
				this.OnInit();
			}
		}

		// The formula is only serialized if it is not an empty string.
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormula()
		{
			return this.FormulaHolder.Formula != null && 0 < this.FormulaHolder.Formula.Length ? true : false;
		}		
		
		/// <summary>
		/// Restores the default value for Formula.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormula()
		{
			this.Formula = null;
		}

		#region ColumnReference

		/// <summary>
		/// Returns the FormulaHolder associated with this instance of UltraGridColumn.
		/// </summary>
		internal UltraCalc.FormulaHolder	FormulaHolder
		{
			get
			{
				if ( this.formulaHolder == null )
					this.formulaHolder = new UltraCalc.FormulaHolder(this);

				return this.formulaHolder;
			}
		}

		internal int GroupByHierarchyVersion
		{
			get { return this.groupByHierarchyVersion; }
		}

		internal void	BumpGroupByHierarchyVersion()
		{
			if ( null != this.Band )
				this.Band.BumpGroupByHierarchyVersion();

			++this.groupByHierarchyVersion;
		}

		internal bool HasActiveFormula
		{
			get
			{
				return this.FormulaHolder.Formula != null && 
					   this.FormulaHolder.Formula.Length > 0 && 
					   null != this.Layout.CalcManager;
			}
		}
		#endregion // ColumnReference

		#endregion Formula

		#region FormulaErrorStyle

		/// <summary>
		/// Gets/Sets the style for cells where the applied formula evaluates to an error.
		/// </summary>
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[Editor ("Infragistics.WebUI.Design.StyleEditor, " + AssemblyRef.WebUIDesign, typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyle")]
		[DefaultValue( null )]
		public GridItemStyle FormulaErrorStyle
		{
			get
			{
				if( this.formulaErrorStyle == null )
				{
					this.formulaErrorStyle = new GridItemStyle( this.IsTrackingViewState );
					this.AppStylingParticipant.PreRegisterStyle(this.formulaErrorStyle, null, GridStyleRole.FormulaError, UltraGridLayout.PRI_FormulaError, "rce");
				}

				return this.formulaErrorStyle;
			}
		}
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		internal GridItemStyle FormulaErrorStyleMerged
		{
			get
			{
				if( this.formulaErrorStyleMerged == null )
				{
					this.formulaErrorStyleMerged = new GridItemStyle( );

					if( this.HasFormulaErrorStyle )
						this.formulaErrorStyleMerged.CopyFrom( this.FormulaErrorStyle );

					if ( this.Band.Layout.MergeStyles )
						this.formulaErrorStyleMerged.MergeWith( this.Band.FormulaErrorStyleMerged );
				}

				return this.formulaErrorStyleMerged;
			}
			set
			{
				this.formulaErrorStyleMerged = value;
			}
		}

		/// <summary>
		/// True if the column has a FormulaErrorStyle object.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasFormulaErrorStyle
		{

			get
			{
				return( this.formulaErrorStyle != null );
			}
		}

		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public GridItemStyle FormulaErrorStyleResolved
		{
			get
			{
				if(this.HasFormulaErrorStyle)
					return this.FormulaErrorStyle;

				if(this.Band.HasFormulaErrorStyle)
					return this.Band.FormulaErrorStyle;
				
				return this.Band.Layout.FormulaErrorStyleDefault;
			}
		}
		#endregion FormulaErrorStyle
		#region FormulaErrorValue

		/// <summary>
		/// Gets/Sets the value assigned to cells where a formula evaluates to an error.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_FormulaErrorValue")]
		[TypeConverter(typeof(PrimitiveTypeConverter))]
		[Editor("Infragistics.WebUI.Design.PrimitiveTypeUITypeEditor, " + AssemblyRef.WebUIDesign, typeof(System.Drawing.Design.UITypeEditor))]
		public object FormulaErrorValue
		{
			get { return this.formulaErrorValue; }
			set
			{
				if ( this.formulaErrorValue != value )
				{
					this.formulaErrorValue = value;
				}
			}
		}

		// The error value is only serialized if it has been set.
		//
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormulaErrorValue()
		{
			return null == this.formulaErrorValue ? false : true;
		}		
		
		/// <summary>
		/// Restores the default value for FormulaErrorValue.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormulaErrorValue()
		{
			this.FormulaErrorValue = null;
		}

		internal object FormulaErrorValueResolved
		{
			get
			{
				if ( null == this.formulaErrorValue )
				{
					return null;
				}

				return this.formulaErrorValue;
			}
		}
		#endregion FormulaErrorValue
		#region CalcReference

		internal UltraCalc.ColumnReference CalcReference
		{
			get
			{
				if ( null != this.calcReference )
					return this.calcReference;

				UltraGridLayout layout = this.Layout;

				if ( null != layout && null == this.calcReference )
					this.calcReference = new UltraCalc.ColumnReference( this );

				return this.calcReference;
			}
		}

		internal bool HasCalcReference
		{
			get { return null != this.calcReference; }
		}

		internal void ResetCalcReference()
		{
			this.calcReference = null;
			this.deferredFormula = null;
		}
		#endregion // CalcReference
		#region Methods that help out with formulas

		internal void AddReferenceToCalcNetwork()
		{
			this.ReAddReferenceToCalcNetwork(null);
		}

		private bool IsDesignMode
		{
			get 
			{ 
				UltraGridLayout layout = this.Layout;

				return null != layout && null != layout.Grid && layout.Grid.IsDesign;
			}
		}

		internal void OnInit()
		{
			this.isInitialized = true;
			if(this.deferredFormula != null)
			{
				this.Formula = this.deferredFormula;
				if(this.IsDesignMode)
					this.deferredFormula = null;
			}

			if( this.HasFooter == true )
				this.footer.OnInit();

		}


		internal void RemoveReferenceFromCalcNetwork()
		{
			UltraGridLayout layout = this.Layout;

			if( null != layout && null != layout.CalcManager && this.HasCalcReference )
			{
				layout.CalcManager.RemoveReference( this.CalcReference ); 
			}
		}

		/// <summary>
		/// Removes the reference from the oldCalcManager and adds it to the current calc manager.
		/// </summary>
		/// <param name="oldCalcManager"></param>
		internal void ReAddReferenceToCalcNetwork( Infragistics.WebUI.CalcEngine.IUltraCalcManager oldCalcManager )
		{
			UltraGridLayout layout = this.Layout;
			IUltraCalcManager calcManager = null != layout ? layout.CalcManager : null;

			if ( null != oldCalcManager )
			{
				oldCalcManager.RemoveReference( this.CalcReference );
			}

			if ( null != calcManager )
			{
				calcManager.AddReference( this.CalcReference );

				// re-add formula
				//
				if ( null != this.Formula && 0 < this.Formula.Length )
				{
					this.ReAddFormulaToCalcNetwork();
				}
			}
		}

		private void ReAddFormulaToCalcNetwork()
		{
			UltraGridLayout layout = this.Layout;

			if ( null != layout && null != layout.CalcManager && null != this.CalcReference && ! layout.CalcManagerNotificationsSuspended )
			{
				this.CalcReference.RegisterFormula( this.FormulaHolder.Formula );
			}
		}

		IUltraCalcParticipant IFormulaProvider.Participant
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return null != layout ? layout.Grid : null;
			}
		}

		IUltraCalcReference IFormulaProvider.Reference
		{
			get
			{
				return this.CalcReference;
			}
		}


		internal static Infragistics.WebUI.CalcEngine.ReferenceNode GetReferenceNode( UltraGridBand band )
		{
			if( null == band )
				throw new ArgumentNullException("band");

			ReferenceNode refNode = null;

			ArrayList childRefList = new ArrayList();

			ColumnsCollection colCollection = band.Columns;
			for ( int i = 0, count = colCollection.Count; i < count; i++)
			{
				UltraGridColumn col = colCollection[i];
				childRefList.Add( new ReferenceNode( col.CalcReference, null, true ) );
			}
			if ( childRefList.Count > 0 )
			{
				refNode = new ReferenceNode( band.CalcReference, (ReferenceNode[])childRefList.ToArray(typeof(ReferenceNode)), false );
			}

			return refNode;
		}

		internal Infragistics.WebUI.CalcEngine.ReferenceNode GetDesignerReferences()
		{
			ReferenceNode referenceNode = null;
			UltraGridLayout layout = this.Layout;
			if ( null != layout && null != layout.Bands && layout.Bands.Count > 0 )
			{
				referenceNode = GetReferenceNode( layout.Bands[0] );
			}
			
			return referenceNode;
		}

		IUltraCalcManager IFormulaProvider.CalcManager
		{	
			get 
			{
                UltraGridLayout layout = this.Layout;
                return layout != null ? layout.CalcManager : null;
			}
			
		}

		internal string RenderGroupID
		{
			get
			{
				if( this.renderGroupID == null )
					this.renderGroupID = "" + this.Band.Layout.Name + "_cg_" + Band.Index + "_" + this.Index;

				return this.renderGroupID;
			}
		}

		#endregion // Methods that help out with formulas

		#region IXPathDataNavigable Members

		System.Xml.XPath.XPathNavigator System.Xml.XPath.IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator( this );
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			if ( ! ((IXPathDataNavigable)this).HasAttributes )
				return null;

			return (string)this.xpathAttributes[name];
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			if ( ! ((IXPathDataNavigable)this).HasAttributes )
				return -1;

			int index = 0;

			foreach ( string attributeName in this.xpathAttributes.Keys )
			{
				if ( attributeName == name )
					return index;

				index++;
			}

			return -1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			if ( ! ((IXPathDataNavigable)this).HasAttributes )
				return null;

			int i = 0;

			foreach ( string attributeName in this.xpathAttributes.Keys )
			{
				if ( i == index )
					return (string)this.xpathAttributes[attributeName];

				i++;
			}

			return null;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			if ( ! ((IXPathDataNavigable)this).HasAttributes )
				return null;

			int i = 0;

			foreach ( string attributeName in this.xpathAttributes.Keys )
			{
				if ( i == index )
					return attributeName;

				i++;
			}

			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get
			{
				if ( this.xpathAttributes == null )
					this.GenerateAttributes();

				return this.xpathAttributes.Count > 0;
			}
		}

		private void GenerateAttributes()
		{
			UltraGridColumn col = this;
			UltraGridBand band = this.Band;
			UltraGridLayout layout = this.Band.Layout;

			GridRendererBase renderer = layout.Grid.getRenderer( false );

			this.xpathAttributes = new System.Collections.Hashtable();

			string idx = this.Index.ToString();
			this.xpathAttributes["index"] = idx;
			this.xpathAttributes["columnNo"] = idx;

			this.xpathAttributes["key"] = this.Key != null ? this.Key : string.Empty;

			if( col.IsGroupByColumn && band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
				this.xpathAttributes["grouped"] = "true";

			if( col.ServerOnly )
				this.xpathAttributes["serverOnly"] = "true";

			if( col.WidthResolved != Unit.Empty )
			{
				Unit width = col.WidthResolved;

				this.xpathAttributes["width"] = width.ToString();

                // IE7 in XHTML mode needs a resolved width.
                if( this.Band.Grid.Client.IsIE7Compat && this.Band.Grid.IsXHTML )
                {   
                    this.xpathAttributes["widthResolved"] = GridItemStyle.CalcWidthPlus(this.CellStyleMerged, width).ToString();
                }
			}

			if( col.Hidden )
				this.xpathAttributes["hidden"] = "true";

			this.xpathAttributes["headerClass"] = layout.Grid.WebAgent.GetObjectRoleClassName( this, GridStyleRole.HeaderCol );
			this.xpathAttributes["footerClass"] = layout.Grid.WebAgent.GetObjectRoleClassName( this, GridStyleRole.FooterCol );

			string css = col.HasCellStyle? col.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Item, false ) : string.Empty;

			if (layout.UseFixedHeaders && this.Header.IsFixed)
			{
				if (band.HasFixedCellStyle)
					css = string.Concat(band.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.FxdCell, false), (css.Length > 0 ? " " : string.Empty),  css);

				if (layout.HasFixedCellStyleDefault)
					css = string.Concat(layout.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.FxdCell, false), (css.Length > 0 ? " " : string.Empty), css);
			}			
			
			if( css.Length > 0 )
				this.xpathAttributes["class"] = css;

			if( col.HasFormulaErrorStyle )
				this.xpathAttributes["calcErrorClass"] = col.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.FormulaError );

			if( layout.UseFixedHeaders && !this.Header.Fixed )
				this.xpathAttributes["nonfixed"] = "true";
		}


		string IXPathDataNavigable.LocalName
		{
			get
			{
				return "Column";
			}
		}

		string IXPathDataNavigable.Value
		{
			get
			{
				return null;
			}
		}

		System.Xml.XPath.XPathNodeType IXPathDataNavigable.GetType()
		{
			return System.Xml.XPath.XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get
			{
				return this.Header != null || this.Footer != null;
			}
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			if ( this.PrimaryCollection.Count == 0 )
				return null;

			return (UltraGridColumn)this.PrimaryCollection.GetItem(0);
		}
		
		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			if ( this.Index == this.PrimaryCollection.Count - 1 )
				return null;

			return (UltraGridColumn)this.PrimaryCollection.GetItem( this.Index + 1 );
		}
		
		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			if ( this.Index == 0 )
				return null;

			return (UltraGridColumn)this.PrimaryCollection.GetItem( this.Index - 1 );
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return (ColumnsCollection)this.PrimaryCollection;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			if ( this.Header != null )
				return this.Header;

			if ( this.Footer != null )
				return this.Footer;

			return null;
		}
		#endregion

		#region IParticipateInAppStyling Members
		
		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority, string key)
		{
			// first take care of removing the old style from the pregreg list
			if(oldStyle != null && this.preregStyles != null)
			{
				foreach(object o in this.preregStyles)
				{
					GridItemStyle gis = o as GridItemStyle;
					if(gis == oldStyle)
					{
						this.preregStyles.Remove(gis);
						break;
					}
				}
			}

			// next take care of adding the new one to the pregreg list
			if(style == null)
				return;

			style.Role = role;
			style.Priority = priority;
			style.Key = key;

			if(this.preregStyles == null)
				this.preregStyles = new ArrayList();

			int loc = 0;
			for(; loc < this.preregStyles.Count; loc++)
			{
				if(((GridItemStyle)this.preregStyles[loc]).Priority > priority)
					break;
			}

			this.preregStyles.Insert(loc, style);
		}


		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority)
		{
			AppStylingParticipant.PreRegisterStyle(style, oldStyle, role, priority, null);
		}


		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle)
		{
			if (style == null) return;
			AppStylingParticipant.PreRegisterStyle(style, oldStyle, style.Role, UltraGridLayout.PRI_Default);
		}
		
		void IParticipateInAppStyling.InitializeStyles()
		{
			if (this.preregStyles == null || this.preregStyles.Count <= 0)
				return;

			int bandNum = this.Band == null ? 0 : this.Band.Index + 1;

			for(int i = 0; i < this.preregStyles.Count; i++)
			{
				GridItemStyle gis = this.preregStyles[i] as GridItemStyle;
				if(gis.Key != null && gis.Key.Length > 0)
					gis.Key += bandNum.ToString() + (this.Index + 1).ToString();

				this.Band.Layout.Grid.WebAgent.RegisterStyle(gis);
			}

			if ( this.AppStylingParticipant.WebAgent.IsDesignMode == false && UltraGridLayout.IsDocumentExporting == false )
			{
				this.preregStyles.Clear();
				this.preregStyles = null;
			}
		}


		string IParticipateInAppStyling.GetObjectRoleClassName(GridStyleRole role)
		{
			return  AppStylingParticipant.GetObjectRoleClassName(role, true);
		}

		string IParticipateInAppStyling.GetObjectRoleClassName(GridStyleRole role, bool withParents)
		{
			IParticipateInAppStyling participant = this;

			if( participant.WebAgent.IsDesignMode == false )
			{
				if( withParents == true )
				{
					if( this.hashedRoles == null )
						this.hashedRoles = new Hashtable();

					if( this.hashedRoles[ role ] != null )
						return (string)this.hashedRoles[ role ];
				}
				else
				{
					if( this.hashedRolesLocal == null )
						this.hashedRolesLocal = new Hashtable();

					if( this.hashedRolesLocal[ role ] != null )
						return (string)this.hashedRolesLocal[ role ];
				}
			}

			UltraGridColumn col = this;
			UltraGridBand band = this.Band;
			UltraGridLayout layout = band.Layout;
			StringBuilder sb = new StringBuilder();

			if( withParents == true )
				sb.Append( band.AppStylingParticipant.GetObjectRoleClassName( role ) );

			switch( role )
			{
				case GridStyleRole.Item:
				case GridStyleRole.Alt:
				case GridStyleRole.FxdCell:
					if( col.HasCellStyle )
					{
						if( sb.Length > 0 )
							sb.Append(" ");

						sb.Append( participant.WebAgent.GetClassName( col.CellStyle ) );
					}
					break;

				case GridStyleRole.Sel:
					if( col.HasSelectedCellStyle == true )
					{
						if( sb.Length > 0 )
							sb.Append(" ");

						sb.Append( participant.WebAgent.GetClassName( col.SelectedCellStyle ) );
					}
					break;

				case GridStyleRole.SelHeader:
					string selCss = participant.GetObjectRoleClassName( GridStyleRole.Sel, false );

					if( selCss.Length > 0 )
					{
						if( sb.Length > 0 )
							sb.Append(" ");

						sb.Append( selCss );
					}

					if( col.HasSelectedHeaderStyle == true )
					{
						if( sb.Length > 0 )
							sb.Append(" ");

						sb.Append( participant.WebAgent.GetClassName( col.SelectedHeaderStyle ) );
					}
					break;

				case GridStyleRole.Header:
				case GridStyleRole.FxdHeader:
				case GridStyleRole.HeaderCol:
					if( col.HasHeaderStyle == true )
					{
						if( sb.Length > 0 )
							sb.Append( " " );

						sb.Append( participant.WebAgent.GetClassName( col.HeaderStyle ) );
					}
					break;

				case GridStyleRole.Footer:
				case GridStyleRole.FxdFooter:
				case GridStyleRole.FooterCol:
					if( !col.Band.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved &&
						col.HasCellStyle == true )
					{
						if( sb.Length > 0 )
							sb.Append( " " );

						sb.Append( participant.WebAgent.GetClassName( col.CellStyle ) );
					}

					if( !col.Band.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved &&
						col.HasHeaderStyle == true )
					{
						if( sb.Length > 0 )
							sb.Append( " " );

						sb.Append( participant.WebAgent.GetClassName( col.HeaderStyle ) );
					}

					if( col.HasFooterStyle == true )
					{
						if( sb.Length > 0 )
							sb.Append( " " );

						sb.Append( participant.WebAgent.GetClassName( col.FooterStyle ) );
					}
					break;

				case GridStyleRole.FormulaError:
					if(layout.OptimizeCSSClassNamesOutputResolved == false)
					{
						string altCssError = participant.GetObjectRoleClassName(GridStyleRole.Alt, false);
						if(!UltraWebGrid.IsNullOrEmpty(altCssError))
						{
							if(sb.Length > 0)
								sb.Append(" ");

							sb.Append(altCssError);
						}
					}

					if(col.HasFormulaErrorStyle)
					{
						string css = participant.WebAgent.GetClassName(col.FormulaErrorStyle);

						if(!UltraWebGrid.IsNullOrEmpty(css))
						{
							if(sb.Length > 0)
								sb.Append(" ");

							sb.Append(css);
						}
					}
					break;

				case GridStyleRole.FormulaFooterError:
					if(layout.OptimizeCSSClassNamesOutputResolved == false)
					{
						string cssFooter = participant.GetObjectRoleClassName(GridStyleRole.Footer, false);
						if(!UltraWebGrid.IsNullOrEmpty(cssFooter))
						{
							if(sb.Length > 0)
								sb.Append(" ");

							sb.Append(cssFooter);
						}
					}

					if(col.HasFormulaErrorStyle)
					{
						string css = participant.WebAgent.GetClassName(col.FormulaErrorStyle);

						if(!UltraWebGrid.IsNullOrEmpty(css))
						{
							if(sb.Length > 0)
								sb.Append(" ");

							sb.Append(css);
						}
					}

					if(col.Footer.HasFormulaErrorStyle)
					{
						string css = participant.WebAgent.GetClassName(col.Footer.FormulaErrorStyle);
						if(!UltraWebGrid.IsNullOrEmpty(css))
						{
							if(sb.Length > 0)
								sb.Append(" ");

							sb.Append(css);
						}
					}
					break;

				case GridStyleRole.DropDown:
					if( col.HasValueList )
					{
						if( col.ValueList.HasStyle )
						{
							if( sb.Length > 0 )
								sb.Append(" ");

							sb.Append( participant.WebAgent.GetClassName( col.ValueList.Style ) );
						}
						else if( participant.WebAgent.EnableAppStylingResolved )
						{
							if( sb.Length > 0 )
								sb.Append(" ");

							sb.Append( participant.WebAgent.GetStyleClassString( GridStyleRole.DropDown.ToString(), GridStyleRole.DropDown.ToString() ) );
						}
					}
					break;

				case GridStyleRole.Button:
					if( col.HasCellButtonStyle )
					{
						if( sb.Length > 0 )
							sb.Append(" ");

						sb.Append( participant.WebAgent.GetClassName( col.CellButtonStyle ) );
					}
					else if( participant.WebAgent.EnableAppStylingResolved )
					{
						if( sb.Length > 0 )
							sb.Append(" ");

						sb.Append( participant.WebAgent.GetStyleClassString( GridStyleRole.Button.ToString(), GridStyleRole.Button.ToString() ) );
					}
					break;
			}

			if( participant.WebAgent.IsDesignMode == false )
			{
				if( withParents == true )
					this.hashedRoles[ role ] = sb.ToString();
				else
					this.hashedRolesLocal[ role ] = sb.ToString();

				if( withParents == true )
					return (string)this.hashedRoles[ role ];
				else
					return (string)this.hashedRolesLocal[ role ];
			}

			return sb.ToString();
		}

		GridWebAgent IParticipateInAppStyling.WebAgent
		{
			get
			{
				return this.Band.Grid.WebAgent;
			}
		}

		internal IParticipateInAppStyling AppStylingParticipant
		{
			get
			{
				return this;
			}
		}
		#endregion	// IParticipateInAppStyling Members


		#region For the columns sort method

		#region SortingAlgorithm
		/// <summary>
		/// Returns/sets the algorithm used to sort this column.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraGridBand_P_SortingAlgorithm")]
		[DefaultValue( typeof(SortingAlgorithm), "NotSet" )]
		public SortingAlgorithm SortingAlgorithm
		{
			get
			{
				object o = this.ViewState[ "SortingAlgorithm" ];

				if( o == null )
					return SortingAlgorithm.NotSet;

				return (SortingAlgorithm)o;
			}
			set
			{
				this.ViewState[ "SortingAlgorithm" ] = value;
			}
		}

		internal SortingAlgorithm SortingAlgorithmResolved
		{
			get
			{
				if( this.SortingAlgorithm == SortingAlgorithm.NotSet )
					return this.Band.SortingAlgorithmResolved;
				else
					return	this.SortingAlgorithm;
			}
		}
		#endregion SortingAlgorithm


		#region SortImplementation
		/// <summary>
		/// Gets/Sets the instance of the IComparer method used to categorize rows. If an IComparer implementation does not exist, the value will be null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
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
				if( this.SortImplementation == null )
					return this.Band.SortImplementationResolved;

				return this.SortImplementation;
			}
		}
		#endregion SortImplementation

		#region SortCaseSensitive
		/// <summary>
		/// Indicates whether sorting on this column is case sensitive.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_SortCaseSensitive")]
		[DefaultValue( DefaultableBoolean.Default )]
		[LocalizedCategory("LC_Behavior")]
		[NotifyParentProperty(true)]
		public DefaultableBoolean SortCaseSensitive
		{
			get
			{
				object o = this.ViewState[ "SortCaseSensitive" ];
				if( o != null )
					return (DefaultableBoolean)o;
				else
					return DefaultableBoolean.Default;
			}
			set
			{
				this.ViewState[ "SortCaseSensitive" ] = value;
			}
		}

		[Browsable( false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		internal DefaultableBoolean SortCaseSensitiveResolved
		{
			get
			{
				DefaultableBoolean sortCaseSensitive = this.SortCaseSensitive;
				if( sortCaseSensitive == DefaultableBoolean.Default )
				{
					sortCaseSensitive = this.Band.SortCaseSensitiveResolved;
				}
				return sortCaseSensitive;
			}
		}		
		#endregion SortCaseSensitive

		#endregion // For the columns sort method

		/// <summary>
		/// Indicates whether this column is visible to the client.
		/// </summary>
		/// <remarks>
		/// <p class="body">Columns that are Hidden, Group-By Columns, or hidden because their band has GroupByColumnsHidden=Yes will not be visible.</p>
		/// </remarks>
		[Browsable( false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool Visible
		{
			get
			{
				if( this.Hidden == true )
					return false;

				if( this.ServerOnly == true )
					return false;
				

				if( this.IsGroupByColumn && this.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
					return false;

				return true;
			}
		}

		#region IDisposable implementation

		/// <summary>
		/// Destructs this instance.
		/// </summary>
		public void Dispose()
		{
			this.cellButtonStyle = null;
			this.cellStyle = null;
			this.cellStyleMerged = null;
			this.selectedCellStyle = null;
			this.formulaErrorStyle = null;
			this.formulaErrorStyleMerged = null;
			this.preregStyles = null;

			this.header = null;
			this.footer = null;

			if( this.valueList != null )
				this.valueList.Dispose();

			this.valueList = null;

			if( this.filterCollectionValueList != null )
				this.filterCollectionValueList.Dispose();

			this.filterCollectionValueList = null;
			this.validators = null;
			this.PrimaryCollection = null;
		}
		#endregion
	}
}
