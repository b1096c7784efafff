using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Text;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Represents a Cell in grid 
	/// UltraGridCell is an object which is member of a UltraGridRow UltraGridCells collection.
	/// The cell contains the data an can control assorted properties such as appearance and behavior.
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// UltraGridCell  is an object which is member of the <b>Cells</b> collection of a <b>UltraGridRow</b>.
	/// The cell contains the data an can control assorted properties such as appearance and
	/// behavior.
	/// </p>
	/// <p class="note">
	/// <b>Note:</b> Do not create a UltraGridCell directly in your code. <b>UltraGridCell</b>
	/// objects are created automatically and are exposed by the
	/// <b>Cells</b> collection of the <b>Rows</b> object.
	/// </p>
	/// <p class="body">
	/// The contents of the cell can be defined either through the <b>Value</b> property
	/// for cell of any type,
	/// or through the <b>Text</b> property for a cell whose Column has a Type of
	/// <b>String</b>, <b>Button</b>, or <b>Link</b>.
	/// </p>
	/// <p class="body">
	/// When a value is placed in the <b>Text</b> property a corresponding value will 
	/// also be placed in the <b>Value</b> property - and vice versa.
	/// </p>
	/// <p class="body">
	/// When using the <b>Text</b> property the Value will be a string containing the 
	/// text that was placed in the text.
	/// </p>
	/// <p class="body">
	/// Formatting appearance and behavior of cells is done in conjunction with the
	/// UltraGridColumn corresponding to the cell's column. Columns allow you to
	/// control the way all cells in the underlying column are displayed.
	/// You can override the appearance and behavior setting
	/// inherited from the column by setting the property of the cell.
	/// </p>
	/// </remarks>
	/// <seealso cref="UltraGridColumn" />
	/// <seealso cref="UltraGridRow" />
	/// <seealso cref="UltraGridBand" />
	public class UltraGridCell : KeyedObjectBase, System.Web.UI.IStateManager, IXPathDataNavigable, System.Xml.XPath.IXPathNavigable, IRenderable, IParticipateInAppStyling, IDisposable
	{

		private Infragistics.WebUI.UltraWebGrid.UltraCalc.CellReference calcReference;
		private Infragistics.WebUI.UltraWebGrid.StateChange _currentCellChange = null;

		#region Stuff added to inherit from KeyedObjectBase (for styles)
		private GridItemStyle style;
		private GridItemStyle styleMerged;
		//for trackViewState
		private bool _isTrackingViewState;
		private System.Web.UI.StateBag _viewState;

		private Hashtable xpathAttributes;
		private int renderIndex = -1;
		private bool merged;
		private string renderID;

		private int rowCellSpan = 1;
		private int colCellSpan = 1;
		private CellText cellText = null;
		
		internal ArrayList preregStyles = null;
		private Hashtable hashedRoles = null;
		private Hashtable hashedRolesLocal = null;

		#endregion //Stuff added to inherit from KeyedObjectBase (for styles)

		/// <summary>
		/// Creates a UltraGridCell
		/// </summary>
		public UltraGridCell() { }

		/// <summary>
		/// creates a new <b>UltraGridCell</b> object
		/// </summary>
		/// <param name="bTrackViewState">Specifies whether view data for cell should be tracked. Data is stored when <font face="Courier New"><b>bTrackViewState</b></font> is true.</param>
		public UltraGridCell(bool bTrackViewState)
		{
			if (bTrackViewState)
				TrackViewState();
		}

		/// <summary>
		/// Creates an instance of the <b>UltraGridCell</b> class.
		/// </summary>
		/// <param name="val">Initial value of the cell.</param>
		public UltraGridCell(object val)
		{
			this.Value = val;
		}

		/// <summary>
		/// Gets the resolved activated state of the cell.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ), DefaultValue(false), NotifyParentProperty(true)]
		public bool Activated
		{
			get
			{
				UltraGridColumn column = Column;
				if( column != null )
					return column.Band.Layout.ActiveCell == this;

				UltraGridRow row = Row;
				if( row == null )
					return false;
				UltraGridBand band = row.Band;
				return band != null && band.Layout != null && band.Layout.ActiveCell == this;
			}
			set
			{
				if ( value )
					this.Activate();
				else if ( this.Activated )
				{
					UltraGridColumn column = Column;
					if( column != null )
						column.Band.Layout.ActiveCell = null;
					else
					{
						UltraGridRow row = Row;
						if( row != null )
						{
							UltraGridBand band = row.Band;
							if( band != null && band.Layout != null )
								band.Layout.ActiveCell = null;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the band that the cell belongs to.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false)]
		public UltraGridBand Band
		{
			// The row may be null as well in which case we do not
			// have a band.
			//
			get
			{
				UltraGridRow row = this.Row;

				if (null == row)
					return null;

				return row.Band;
			}

		}

		/// <summary>
		/// Returns the row that the cell belongs
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false) ]
		public UltraGridRow Row
		{
			get
			{
				if (null != this.PrimaryCollection)
					return ((CellsCollection)this.PrimaryCollection).Row;

				return null;
			}
		}

		/// <summary>
		/// Internal property. Gets UltraCalc reference for this UltraGridCell.
		/// </summary>
		internal Infragistics.WebUI.UltraWebGrid.UltraCalc.CellReference CalcReference
		{
			get
			{
				// Create the Reference object lazily.
				//
				if (null == this.calcReference)
				{
					UltraGridBand band = this.Band;
					if ( band != null && band.Layout != null )
						this.calcReference = new CellReference(this);
				}

				return this.calcReference;
			}
		}

		internal bool HasCalcReference 
		{
			get{ return null != this.calcReference; }
		}

		internal bool HasFormulaCalcError
		{
			get
			{
				string dummy;
				return this.GetFormulaCalcError(out dummy);
			}
		}

		internal bool GetFormulaCalcError(out string errorInfoText)
		{
			errorInfoText = null;

			if( this.Column.HasActiveFormula )
			{
				bool hasCalcValue;

				RefUtils.GetFormulaCalcValue( this.CalcReference, out hasCalcValue, out errorInfoText, null );

				return hasCalcValue;
			}
			
			return false;
		}

		/// <summary>
		/// Returns the column that the cell belongs to
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable(false) ]
		public UltraGridColumn Column
		{
			get
			{
				CellsCollection c = this.PrimaryCollection as CellsCollection;

				if (null == c)
					return null;
				UltraGridRow row = c.Row;

				if (null == row)
					return null;

				UltraGridBand band = row.Band;

				if (null == band)
				{
					if (null == row.LastBand)
						return null;
					band = row.LastBand;
				}

				return band.Columns[ c.IndexOf(this) ];
			}
		}

		/// <summary>
		/// Gets or sets the value indicating whether the cell has been changed by client-side script.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool DataChanged
		{
			get 
			{
				object flag = ViewState["DataChanged"];
				return ( flag != null ) && ( (bool) flag );
			}
			set 
			{
				ViewState["DataChanged"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the user-defined value that is set for the cell.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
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
		/// Gets or sets the Text that appears in the cell
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>Text</b> property is used for data in a cell whose underlying column's
		/// Type is <b>String</b>, <b>Button</b>, or <b>Link</b>.
		/// </p>
		/// <p class="body">
		/// For cells whose underlying columns have a Type of CheckBox or DropDownList, the
		/// <b>Text</b> property is sometimes not equal to the value of the cell, which
		/// may be represented by a check box or by index into a list. In this instance, it
		/// would be when not appropriate to use the <b>Text</b> property - use the <b>Value</b>
		/// property instead.
		/// </p>
		/// <p class="body">
		/// For cells whose underlying column's type is Image, the <b>Text</b> property returns
		/// a string containing the URL for the image.
		/// </p>
		/// </remarks>
		/// <seealso cref="Value" />
		/// <seealso cref="UltraGridColumn.DataType" />
		[ DefaultValue(null), NotifyParentProperty(true)]
		[ LocalizedDescription("LD_UltraGridCell_P_Text")]
		[ LocalizedCategory("LC_Data")]
		public string Text
		{
			get
			{	
				UltraGridColumn column = this.Column;

				// If the column is invalid just get the string value for the Value
				//
				if ( column != null )
					return column.GetText(this.Value);

				object val = this.Value;

				// Values are converted to text with the US culture to preserve
				// culture independence while reading values from the viewstate.

				if ( val != null )
				{
					switch( val.GetType().ToString() )
					{
						case "System.DateTime":		
							return ((System.DateTime)val).ToString(UltraWebGrid.USCulture);		
						case "System.Single":
							return ((float)val).ToString(UltraWebGrid.USCulture);				
						case "System.Double":
							return ((double)val).ToString(UltraWebGrid.USCulture);						
						case "System.Decimal":
							return ((decimal)val).ToString(UltraWebGrid.USCulture);					
					}

					return val.ToString();
				}

				return null;
			}
			set
			{
				this.Value = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the data value for the cell.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// For cells whose underlying columns have a Type of CheckBox or DropDownList, the
		/// <b>Text</b> property is sometimes not equal to the value of the cell, which
		/// may be represented by a check box ot by index into a list. In this instance
		/// the <b>Value</b> property should be used instead of the <b>Text</b> property.
		/// </p>
		/// <p class="body">
		/// For cells whose underlying columns have a Type of Button, Link, or String,
		/// the <b>Value</b> property is precisely equal to the <b>Text</b> property.
		/// </p>
		/// </remarks>
		/// <seealso cref="Text" />
		/// <seealso cref="UltraGridColumn.DataType" />
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), LocalizedDescription("LD_UltraGridCell_P_Value") ]
		[ Browsable( false ) ]
		public Object Value
		{
			get
			{
				object val = ViewState["Value"];

				// If we are returning a null eventhough ViewState has a value,
				// we need to convert the type of the value to the colum's type
				//
				UltraGridColumn column = this.Column;

				if ( column != null )
				{
					string strVal = val as string;

					// parse the viewstate string into a boolean
					if ( column.DataType == "System.Boolean" && null != strVal )
					{
						try
						{
							val = Boolean.Parse( strVal );
						}
						catch (FormatException f)
						{
							throw new System.FormatException(
								string.Format("The value {0} could not be conveted to a boolean value", val ?? "null"), f);
						}

						
					}

					// Use the converter to convert the value.
					// ----------------------------------------
					Type type = Type.GetType( column.DataType );
					if ( type != null && null != val && type != val.GetType() 
                    // Added check to see if the converter can convert from. 
                    // > in some instance giving exception for Convert in conversion of WeekDay, TInt fields which are
                    // normal cell fields
                    && TypeDescriptor.GetConverter( type ).CanConvertFrom( val.GetType() ))
					{
						try
						{
							val = TypeDescriptor.GetConverter( type ).ConvertFrom( val );
							ViewState["Value"] = val;
						}
						catch ( Exception )
						{							
						}						
					}
					// ----------------------------------------

					if ( null == val && column.Type == ColumnType.CheckBox )
						val = false;
				}

				return val;
			}
			set
			{
				ViewState["Value"] = value;

				// If the underlying column has the DataType set then convert
				// the value to the appropriate type
				//
				UltraGridColumn column = this.Column;

				if ( column != null && column.DataType != null && column.DataType.Length > 0 )
				{						
					Type t = System.Type.GetType( column.DataType );

					// Use the converter to convert the value.
					// ----------------------------------------
					if ( t != null && null != value && t != value.GetType()
						&& TypeDescriptor.GetConverter( t ).CanConvertFrom( value.GetType() ) )
					{
						try
						{
							ViewState["Value"] = TypeDescriptor.GetConverter( t ).ConvertFrom( value );
						}
						catch ( Exception )
						{								
						}						
					}
					// ----------------------------------------
				}

				UltraGridRow row = this.Row;
				if( row != null && column != null )
				{
					RowsCollection rows = row.PrimaryCollection as RowsCollection;
					if( rows != null && !row.IsAddNewRow && !row.IsFilterRow )
						rows.NotifyCalcManager_ValueChanged( this );

					// Update cell items incase this column is a templated column
					if ( column is TemplatedColumn )
					{
						TemplatedColumn tColumn = (TemplatedColumn)this.Column;
						int index = row.CollectionIndex;

						if ( index >= 0 && tColumn.CellTemplate != null && tColumn.CellItems != null )
							if ( index < tColumn.CellItems.Count && tColumn.CellItems[index] != null )
							{
								CellItem item = (CellItem)tColumn.CellItems[index];

								item.DataBind();
							}
					}

					// If the value of this column is a data key, we need to update the value of the data key for its row
					if( column.IsDataKeyColumn )
						row.GenerateDataKey();
				}
			}
		}

		/// <summary>
		/// Internal property. Gets or sets a reference to the UltraWebGridCell that called the UltraWebGrid_CellClicked event.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),  Browsable( false )  ]
		protected internal StateChange CurrentCellChange
		{
			get
			{
				return this._currentCellChange;
			}
			set
			{
				this._currentCellChange = value;
			}
		}

		#region Stuff added to inherit from KeyedObjectBase (for styles)
		/// <summary>
		/// Style property of a cell. The style set thru this property overrides the style set at the column level.
		/// </summary>
		[ Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( UITypeEditor ) )
		, LocalizedDescription("LD_UltraGridCell_P_Style")
		, LocalizedCategory("LC_Appearance")
		, PersistenceMode( System.Web.UI.PersistenceMode.InnerProperty)
		]
		public GridItemStyle Style
		{ 
			get 
			{
				if ( this.style == null )
					this.style = new GridItemStyle( this.IsTrackingViewState );
				return this.style; 
			}
		}
		#endregion

		#region Stuff added for styles

		/// <summary>
		/// Gets the style that combines the styles set at cell, column, row and band levels. Read-only property.
		/// If a particular style is not set for the cell then this property returns the merge of styles set
		/// in order of column, row and band. In that sense, the style property should be favored compared to
		/// the <b>Style</b> property as the <b>Style</b> property only returns the style set at the cell level.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		internal GridItemStyle StyleMerged
		{
			get
			{
				if ( this.styleMerged == null )
				{
					// cell, col, band and row ignore cache
					//
					UltraGridColumn col = this.Column;
					UltraGridRow		row = this.Row;
					UltraGridBand		band = this.Band;

					this.styleMerged = new GridItemStyle();

					// Cell, col and row stop when the first style is found
					if (this.HasStyle)
					{
						this.styleMerged.CopyFrom(this.Style);
					}
					else if (col != null && col.HasCellStyle)
					{
						this.styleMerged.CopyFrom( col.CellStyle );
					}
					else if (row != null && row.HasStyle)
					{
						this.styleMerged.CopyFrom( row.Style );
					}

					if ( band != null && band.Layout.MergeStyles )
					{
						if ( col != null && col.HasCellStyle )
							this.styleMerged.MergeWith( col.CellStyle );

						if ( row != null && row.HasStyle )
							this.styleMerged.MergeWith( row.Style );
						if(row != null)
						{
							if(band.RowAlternateStylingResolved && row.IsAlternate())
								this.styleMerged.MergeWith(band.RowAlternateStyleMerged);
							else
								this.styleMerged.MergeWith(band.RowStyleMerged);
						}
					}
				}

				return this.styleMerged;
			}
			set
			{
				this.styleMerged = value;
			}
		}

		/// <summary>
		/// Returns true if a style has been set for the cell.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		public bool HasStyle
		{
			get
			{
				return this.style != null;
			}
		}

		#endregion //Stuff added for styles

		/// <summary>
		/// Gets or sets a value that determines whether
		/// the cell is selected.
		/// </summary>
		[ DefaultValue(false), NotifyParentProperty(true)]
		[ Browsable( false ) ]
		[ LocalizedDescription("LD_UltraGridCell_P_Selected")]
		public bool Selected
		{
			get
			{
				UltraGridBand band = this.Band;

				return (band != null && band.Layout != null ) 
							? band.Layout.SelectedCells.Contains(this)
							: false;
			}
			set
			{
				UltraGridBand band = this.Band;

				if ( band != null && band.Layout != null )
				{
					if (value)
					{
						SelectType selectType;

						selectType = band.SelectTypeCell;

						if ( ( selectType == SelectType.Default ) )
							selectType = this.Band.Layout.SelectTypeCellDefault;


						if ( ( selectType == SelectType.Default ) || ( selectType == SelectType.None ) )
							return;

						if (selectType == SelectType.Single)
							band.Layout.SelectedCells.Clear();
						band.Layout.SelectedCells.Add(this);
					}
					else
					{
						band.Layout.SelectedCells.Remove(this);
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the integer value that indicates number of columns this cell is spanning.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>cell</b> spans to right from the starting cell.
		/// The ColSpan property is ignored when the column that cell is in is merged (<b>MergeCells</b> is set to <b>True</b>).
		/// If the value is 1 then the cell takes only one column.
        /// </p>
		/// <p class="body">
		/// ColSpan could not include columns outside the band that cell is in. If the ColSpan causes the cell to span merged column then ColSpan is ignored. To specify several merged cells put them to cells of the merged column of a lower level row.
		/// </p>
		/// <p class="body">
		/// Setting ColSpan to value that is less than or equal to 0 is an error and the ColSpan is ignored. 
		/// </p>
		/// </remarks>
		/// <seealso cref="RowSpan"/>
		[ LocalizedDescription("LD_UltraGridCell_P_ColSpan")]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(1), NotifyParentProperty(true)]
		public int ColSpan
		{
			get
			{
				object val = ViewState["ColSpan"];
				if (val != null)
					return (int) val;
				else
					return 1;
			}
			set
			{
				if (value > 0)
				{
					UltraGridColumn column = this.Column;

					// Only set the Colspan if the column is not mergable
					// and the cell is not column is extending is not past
					// the end of the visible columns
					//
					if ( column != null )
					{
						if ( !column.MergeCells &&  value <= ( column.Band.Columns.Count - column.Index ) )
							ViewState["ColSpan"] = value;
					}						
					else
						ViewState["ColSpan"] = value;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the integer value that indicates number of rows this cell is spanning.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>cell</b> spans to down from the starting cell.
		/// The RowSpan property is ignored when the column that cell is in is merged (<b>MergeCells</b> is set to <b>True</b>).
		/// If the value is 1 then the cell takes only one row.
		/// </p>
		/// <p class="body">
		/// RowSpan could also be ignored when the cell can not span that number of rows, eg. if the number is greater than rows left in the table, the cell is in <b>fixed header column</b> or in header row.
		/// </p>
		/// <p class="body">
		/// Setting RowSpan to value that is less than or equal to 0 is an error and the RowSpan is ignored. 
		/// </p>
		/// </remarks>
		/// <seealso cref="ColSpan"/>
		[ LocalizedDescription("LD_UltraGridCell_P_RowSpan")]
		[ NotifyParentProperty(true)]
		[ LocalizedCategory("LC_Behavior") ]
		[ DefaultValue(1) ]
		public int RowSpan
		{
			get
			{
				object val = ViewState["RowSpan"];
				if (val != null)
					return (int) val;
				else
					return 1;
			}
			set
			{
				if (value > 0)
				{
					UltraGridColumn column = this.Column;
					UltraGridRow	row		= this.Row;
					if ( row != null && column != null )
					{
						if ( !column.MergeCells &&  
							 value <= ( row.ParentCollection.Count - row.Index ) &&
							 ( !column.Band.Layout.UseFixedHeaders || !column.Header.Fixed ) )
							ViewState["RowSpan"] = value;
					}					
					else
						ViewState["RowSpan"] = value;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the editing ability of cells in this column
		/// </summary>
		[ LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_UltraGridCell_P_AllowEditing")]
		[ NotifyParentProperty(true)]
		[ DefaultValue(Infragistics.WebUI.UltraWebGrid.AllowEditing.NotSet)]
		public AllowEditing AllowEditing
		{ 
			get 
			{
				object val = ViewState["AllowEditing"];
				if (val != null)
					return (Infragistics.WebUI.UltraWebGrid.AllowEditing) val;
				else
					return Infragistics.WebUI.UltraWebGrid.AllowEditing.NotSet;
			}

			set
			{ 
				UltraGridColumn column = this.Column;
				if( column != null )
				{
					UltraGridBand band = column.Band;
					if( band != null && band.Layout != null
						&& ( band.Layout.ReadOnly == ReadOnly.NotSet 
							||	value != Infragistics.WebUI.UltraWebGrid.AllowEditing.Yes ) )
						ViewState["AllowEditing"] = value;
				}
				else
					ViewState["AllowEditing"] = value;
			}
		}

		// Added this for TemplatedColumn.

		// ------------------------------------------------------------------------------------
		internal int CellItemIndex
		{
			get
			{
				Object val = ViewState["CellItemIndex"];
				if (val != null)
					return (int) val;
				else
					return -1;
			}
			set
			{
				ViewState["CellItemIndex"] = value;
			}
		}
		// ------------------------------------------------------------------------------------

		/// <summary>
		/// Gets or sets client-side title of the cell
		/// </summary>
		[ DefaultValue(null), NotifyParentProperty(true)]
		[ LocalizedDescription("LD_UltraGridCell_P_Title")]
		[ LocalizedCategory("LC_Behavior")]
		public string Title
		{
			get
			{
				object val = ViewState["Title"];
				if (val != null)
					return (string) val;
				else
					return null;
			}
			set
			{
				ViewState["Title"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the name of the column this cell belongs to.
		/// </summary>
		[ DefaultValue(null), NotifyParentProperty(true)]
		[ LocalizedCategory("LC_Data")]
		public override string Key
		{
			get
			{
				object val = ViewState["Key"];

				if ( null == val )
				{
					UltraGridColumn column = this.Column;
					return null != column ? column.Key : null;
				}

				return (null != val) ? (string)val : null;
			}
			set
			{
				ViewState["Key"] = value;
			}
		}
		
		/// <summary>
		/// Url to be opened in browser when the cell is clicked. This property overrides the appearance settings available in UltraGridColumn.
		/// </summary>
		[ LocalizedDescription("LD_UltraGridCell_P_TargetURL")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue(null), NotifyParentProperty(true)]
		public string TargetURL
		{
			get
			{
				object val = ViewState["TargetURL"];
				if (val != null)
					return (string) val;
				else
					return null;
			}
			set
			{
				ViewState["TargetURL"] = null == value ? null : value.Replace( " ", "%20" );
			}
		}

		/// <summary>
		/// Returns a string that represents this UltraGridCell object.
		/// </summary>
		/// <returns>Text value </returns>
		public override string ToString() 
		{
			string text = this.Text;

			if ( null == text || text.Length == 0 || text == "CellText" )
				return SR.GetString( "LV_UltraGridCell_ToStringText" );

			return text;
		}

		/// <summary>
		/// Use this method to explicitly activate the cell. 
		/// </summary>
		/// <remarks>The Cell will be automatically activated if it receives input focus in the browser through the keyboard. 
		/// Alternatively, use this method to set input focus to the cell.
		/// The method sets the Activate property of the appropriate row. 
		/// To remove a cell Active appearance, use the LayOut.Cell.Active.BorderColor property.
		/// </remarks>
		/// <seealso cref="UltraGridColumn.Activated"/>
		public void Activate()
		{
			this.Column.Band.Layout.ActiveCell = this;		
		}

		/// <summary>
		/// Returns string holding text for cell according to column's format and type settings.
		/// </summary>
		/// <returns>Formatted cell text.</returns>
		public string GetText()
		{
			UltraGridColumn col = this.Column;

			if (col == null)
				return "";

			return col.GetFormattedText(this.Value);
		}

		/// <summary>
		/// Copies properties from the passed in cell to the current cell.
		/// </summary>
		/// <param name="cell"></param>
		/// <returns></returns>
		public UltraGridCell CopyFrom(UltraGridCell cell)
		{
			if (cell == this)
				return this;

			// copy any properties we have.
			this.AllowEditing	= cell.AllowEditing;
			this.DataChanged	= cell.DataChanged;
			this.Key			= cell.Key;
			this.Tag			= cell.Tag;
			this.Value			= cell.Value;
			this.ColSpan		= cell.ColSpan;
			this.RowSpan		= cell.RowSpan;
			this.Title			= cell.Title;
			this.TargetURL		= cell.TargetURL;

			// Copies of cells can (should) have a different key so we should not
			// use the value from the viewstate.
			//
			if (cell.Column != null && cell.Key != cell.Column.Key)
				this.Key = cell.Key;

			if (this.HasStyle)
				this.Style.Reset();

			if (cell.HasStyle)
			{
				// if we copy from a cell that doesn't 
				// have a style but we do then we don't
				// reset so we will have our existing
				// style properties
				this.Style.CopyFrom(cell.Style);
			}

			return this;
		}
		/// <summary>
		/// Resets the appearance properties to their default values
		/// </summary>
		public void Reset()
		{
			// regenerate the viewstate and style
			this._viewState = null;
			this.style = null;
		}

		/// <summary>
		/// Indicates if a cell the user can edit the cell by typeing directly into it.
		/// </summary>
		/// <returns></returns>
		public bool IsEditable()
		{
			if ( this.AllowEditing != Infragistics.WebUI.UltraWebGrid.AllowEditing.NotSet )
				return this.AllowEditing == Infragistics.WebUI.UltraWebGrid.AllowEditing.Yes;

			return this.Column.IsEditable();
		}

		internal String GetId() 
		{
			UltraGridRow myRow = Row;
			StringBuilder builder = new StringBuilder();
			string rowLevel = myRow.GetRowLevel();

			builder.Append( myRow.Band.Layout.Name );				
			builder.Append( "_" );
			builder.Append( "rc" );
			builder.Append( rowLevel );
			builder.Append( "_" );
			builder.Append( this.Column.Index.ToString() );

			return builder.ToString();
		}	
		
		#region Stuff added for Persistence

		#region Common Code

		/// <summary>
		/// The StateBag object for the cell
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), Browsable( false ) ]
		protected System.Web.UI.StateBag ViewState
		{
			get
			{
				if ( this._viewState == null )
				{
					this._viewState = new System.Web.UI.StateBag(false);

					if ( this._isTrackingViewState )
						((System.Web.UI.IStateManager)this._viewState).TrackViewState();
				}
				return this._viewState;
			}
		}

		/// <summary>
		/// Sets the viewstate to dirty so that it will all get serialized
		/// the next time Save is called
		/// </summary>
		internal void SetDirty()
		{
			if ( this._viewState != null )
			{
				System.Collections.ICollection keys =this._viewState.Keys;
				foreach( string key in keys )
				{
					this._viewState.SetItemDirty( key, true );
				}
			}
		}
		
		#endregion Common Code
		
		#region Code for IStateManager
		
		// for creating in the parent
		/// <summary>
		/// Used by the parent collection to set IsTracking for the style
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

		// for building the string
		/// <summary>
		/// Gets a value indicating if the object is tracking viewstate changes
		/// </summary>
		bool System.Web.UI.IStateManager.IsTrackingViewState
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}


		//for loading
		/// <summary>
		/// Loads any state that was saved for a cell
		/// </summary>
		/// <param name="savedState"></param>
		protected virtual void LoadViewState(object savedState)
		{
			// in case the cell has no changes saved for it
			// (e.g. no selected) then just exit
			//
			if ( null == savedState )
				return;

			object[] subStates = (object[])savedState;

			if ( subStates.Length != 2 )
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));			

			if (subStates[0] != null)
				((System.Web.UI.IStateManager)this.ViewState).LoadViewState(subStates[0]);

			if (subStates[1] != null)
				((System.Web.UI.IStateManager)this.Style).LoadViewState(subStates[1]);
		}
		
		/// <summary>
		/// Loads any state that was saved for a cell
		/// </summary>
		/// <param name="savedState"></param>
		void IStateManager.LoadViewState(object savedState)
		{
			LoadViewState(savedState);
		}
		
		//for saving
		/// <summary>
		/// Saves any state information for the object
		/// </summary>
		/// <returns></returns>
		protected virtual object SaveViewState()
		{
			object stateView = null;
			object stateStyle = null;

			// order is important so don't change it
			//
			if ( null != this._viewState )
				stateView = ((System.Web.UI.IStateManager)this._viewState).SaveViewState();

			if ( this.HasStyle )
				stateStyle = ((System.Web.UI.IStateManager)this.Style).SaveViewState();

			if ( stateView != null || stateStyle != null )
			{	
				object[] combinedState = new object[2];

				combinedState[0] = stateView;
				combinedState[1] = stateStyle;

				return combinedState;
			}


			return null;
		}

		/// <summary>
		/// Saves any state information for the object
		/// </summary>
		/// <returns></returns>
		object IStateManager.SaveViewState()
		{
			return this.SaveViewState();
		}

		//for tracking
		/// <summary>
		/// Tells the cell to record any state changes through its lifetime
		/// </summary>
		protected virtual void TrackViewState()
		{
			this._isTrackingViewState = true;
			if ( null != this._viewState )
				((System.Web.UI.IStateManager)this._viewState).TrackViewState();

			if ( this.HasStyle ) 
				((System.Web.UI.IStateManager)this.Style).TrackViewState();
		}

		/// <summary>
		/// Tells the cell to record any state changes through its lifetime
		/// </summary>
		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		#endregion Code for IStateManager


		#endregion Stuff added for Persistence

		#region Stuff added for SaveLoadFeature

		#region Common Code

		/// <summary>
		/// Get or set the cell render index. this index is used when rendering the cell on the client-side. same as its index but used only by DisplayLayout.ViewType = Graph
		/// </summary>
		internal int RenderIndex
		{
			get
			{
				if ( this.renderIndex == -1 )
					this.renderIndex = this.PrimaryCollection.IndexOf( this );

				return this.renderIndex;
			}
			set
			{
				this.renderIndex = value;
			}
		}
		#endregion Common Code

		#region Code for IXPathNavigable

		System.Xml.XPath.XPathNavigator System.Xml.XPath.IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		#endregion

		#region Code for IXPathDataNavigable

		internal virtual void GenerateAttributes() 
		{
			UltraGridCell cellObj = this;
			UltraGridColumn colObj = this.Column;
			UltraGridRow rowObj	= this.Row;
			UltraGridBand band = colObj.Band;
			UltraGridLayout layout = band.Layout;
			RenderDHTMLGrid renderer = (RenderDHTMLGrid)layout.Grid.getRenderer(false);

			object cellValue = cellObj.Value;
			string encodedText = null;

			xpathAttributes = new Hashtable();

			if ( cellObj.Selected )
			{
				if ( renderer.selectedCellsInfo == null )
					renderer.selectedCellsInfo = new StringBuilder();
				
				if ( renderer.selectedCellsInfo.Length > 0 )
					renderer.selectedCellsInfo.Append(",");

				renderer.selectedCellsInfo.Append("\"");				
				renderer.selectedCellsInfo.Append(cellObj.RenderID);
				renderer.selectedCellsInfo.Append("\"");
			}

			bool hasFormulaError = cellObj.HasCalcReference && cellObj.CalcReference.HasError;            
			if ( hasFormulaError && colObj.HasFormulaErrorStyle )
				xpathAttributes["class"] = ((IXPathDataNavigable)colObj).GetAttribute("calcErrorClass");
			else if (cellObj.HasStyle)
			{
				if (cellObj.Style.CssClass.Length > 0)
					xpathAttributes["class"] = cellObj.Style.CssClass;
				string s = renderer.writeStyles(cellObj.Style, string.Empty);
				if (s.Length > 0)
					xpathAttributes["style"] = s;

			}			
			
			if ( cellObj.AllowEditing != Infragistics.WebUI.UltraWebGrid.AllowEditing.NotSet ) 
				xpathAttributes["allowedit"] = cellObj.AllowEditing.ToString().ToLower(CultureInfo.CurrentCulture);


			if ( cellValue !=null ) 
			{
				// We need to send the text value to the client-side in 2
				// cases, if there is a non-empty column Format or if the current culture
				// is not en-US and value is a numeric. Sending it for numerics is to support
				// different number formats in the regular culture and the regular groupings,
				// decimal points and currency symbols.
				TemplatedColumn templatedColumn = cellObj.Column as TemplatedColumn;
				if ( (colObj.Format != null && colObj.Format.Length != 0
					|| ( colObj.EditorControlID != null && colObj.editorControl != null && colObj.editorControl.CanRenderType ( Type.GetType ( colObj.DataType ) ) ) 
					)
					&& colObj.Type != ColumnType.DropDownList
					|| CultureInfo.CurrentCulture.Name != "en-US" && ( cellValue is DateTime || cellValue is Single || cellValue is Double || cellValue is Decimal ) ) 
				{
					if (colObj.Format != null)
					{
						// first of all need to check editor control because editor control also has a format property
						// and the column and editor control formats will be the same that will produce incorrect client-side behavior
						if ( colObj.editorControl == null || !colObj.editorControl.CanRenderType ( Type.GetType ( colObj.DataType ) ) )						
						{
							if ( colObj.Format.Equals("MM/dd/yyyy") 
								|| colObj.Format.Equals("MM/dd/yy")
								|| colObj.Format.Equals("hh:mm") 
								|| colObj.Format.Equals("HH:mm") 
								|| colObj.Format.Equals("hh:mm tt") ) 
							{
								xpathAttributes["uV"] = colObj.GetFormattedText( cellValue);
								if( (templatedColumn != null) && (templatedColumn.CellTemplate != null))
									xpathAttributes["iCT"] = colObj.GetFormattedText( cellValue );						
								
								goto Finish;
							}
						}
					}

					encodedText	= HttpUtility.HtmlEncode( colObj.GetCulturedText( cellValue, UltraWebGrid.USCulture ) );
					// The time is not shown for date columns with no data
					if ( !( cellObj.Column.internalDataType == typeof( DateTime ) && cellValue is DateTime && (DateTime)cellValue == DateTime.MinValue ) )
						xpathAttributes["uV"] = encodedText;

					if( (templatedColumn != null) && (templatedColumn.CellTemplate != null))
						xpathAttributes["iCT"] = encodedText;
				}
				else if( (templatedColumn != null) && (templatedColumn.CellTemplate != null))
				{
					encodedText = HttpUtility.HtmlEncode( colObj.GetCulturedText( cellValue, UltraWebGrid.USCulture ) );


					xpathAttributes["iCT"] = encodedText;
				}
				// Only send the iDV string down for checkbox columns or button
				// cell columns to save bandwidth overhead
				//
				else if ( colObj.Type == ColumnType.DropDownList && cellValue.ToString() != cellObj.Text ) 
				{
					encodedText = HttpUtility.HtmlEncode ( colObj.GetCulturedText( cellValue, UltraWebGrid.USCulture ) );
					xpathAttributes["iDV"] = encodedText; 
				}
				else if ( colObj.Type == ColumnType.CheckBox
					|| (colObj.Type == ColumnType.Button && colObj.CellButtonDisplay == CellButtonDisplay.Always ) )
				{
					if ( Value != null )
						xpathAttributes["iDV"] = Value.ToString();
				}
				else 
				{
					if ( Value != null )
					{
						// Don't htmlencode the contents as we will need to
						// url decode it on the client side
						// --------------------------------------------------------------------------------------------------
						if ( cellObj.Column.HTMLEncodeContent || cellObj.Text.EndsWith(" ") || cellObj.Text.StartsWith(" ") )
							xpathAttributes["iDV"] = RenderDHTMLGrid.UrlEncode( Value.ToString() ).Replace( "+", " " );
						// --------------------------------------------------------------------------------------------------
					}
				}
			}

			Finish:

			if ( cellObj.Title != null && cellObj.Title.Length > 0 ) 
			{ 
				if ( layout.Grid.Browser == BrowserLevel.Xml )
					xpathAttributes["title"] = cellObj.Title;
				else
					xpathAttributes["title"] = HttpUtility.HtmlEncode(cellObj.Title); 
			}

			if ( cellObj.TargetURL != null && cellObj.TargetURL.Length > 0 ) 
			{
				xpathAttributes["targetURL"] = colObj.ConvertToBrowserFriendly(cellObj.TargetURL, true);

				if ( xpathAttributes["uV"] == null )
				{
					if (encodedText == null)
						encodedText = HttpUtility.HtmlEncode( colObj.GetCulturedText( cellValue, UltraWebGrid.USCulture ) );

					xpathAttributes["uV"] = encodedText; 
				}
			}
			else if ( cellObj.Column.Type == ColumnType.HyperLink && cellValue != null )
			{
				if (encodedText == null)
					encodedText = HttpUtility.HtmlEncode( colObj.GetCulturedText( cellValue, UltraWebGrid.USCulture ) );

				// this handles vbscript urls
				if (encodedText.StartsWith("@"))
					xpathAttributes["targetURL"] = encodedText;
			}

			if ( layout.Grid.ClientResponse != null && rowObj == layout.Grid.ClientResponse.Row)
				xpathAttributes["key"] = HttpUtility.HtmlEncode( cellObj.Key );

			// Wordwrapping for cell templates
			if ( cellObj.StyleMerged.Wrap || (colObj is TemplatedColumn && ((TemplatedColumn)colObj).CellTemplate != null) )
				xpathAttributes["br"] = "1";

			if ( !this.Merged ) 
			{	
				if ( colObj.MergeCells && rowObj._isAddNewRow == false && rowObj._isFilterRow == false) 
				{
		
					UltraGridRow nextRowObj = ((IXPathDataNavigable)rowObj).GetNextSibling() as UltraGridRow;	

					while ( nextRowObj != null ) 
					{
						if ( ( layout.ViewType != ViewType.Flat && nextRowObj.HasChildRows && band.ExpandableResolved != Expandable.No )
							|| this.Row.IsFilteredOut() 
							|| ( band.Index == 0 && layout.Pager.AllowPaging
							&& !layout.Pager.AllowCustomPaging && nextRowObj.RenderIndex % layout.Pager.PageSize == 0 )) 
							break;

						UltraGridCell nextCell = nextRowObj.Cells[this.RenderIndex];

						if ( ( nextCell.Value != null || cellValue != null ) && ( cellValue == null ||
							!cellValue.Equals( nextCell.Value ) ) ) 
							break;

						nextCell.Merged = true;
						this.RowCellSpan++;

						nextRowObj.HasMergedCells = true;

						nextRowObj = ((IXPathDataNavigable)nextRowObj).GetNextSibling() as UltraGridRow;
					}

					if ( this.RowCellSpan > 1 )
					{
						rowObj.HasMergedCells = true;
						xpathAttributes["rowSpan"] = this.RowCellSpan.ToString();
						renderer.allowClientSort = false;
					}
				}
				else if ( ( this.ColSpan > 1 || this.RowSpan > 1 ) && !colObj.Hidden && ( !colObj.IsGroupByColumn || band.GroupByColumnsHiddenResolved == GroupByColumnsHidden.No ) ) 
				{	// col span
					if ( this.ColSpan > 1 )
					{
						int colSpan = this.ColSpan;
						UltraGridCell spannedCell = ((IXPathDataNavigable)this).GetNextSibling() as UltraGridCell;
						while ( spannedCell != null && colSpan > 1 ) 
						{
							if ( spannedCell.Column.MergeCells )
								break;

							spannedCell.Merged = true;

							spannedCell = ((IXPathDataNavigable)spannedCell).GetNextSibling() as UltraGridCell;
							this.ColCellSpan++;

							colSpan--;
						}

						if ( this.ColCellSpan > 1 )
						{
							rowObj.HasMergedCells = true;
							xpathAttributes["colSpan"] = this.ColCellSpan.ToString();
							renderer.allowClientSort = false;
						}
					}

					// row span
					if ( this.RowSpan > 1 )
					{
						int rowSpan = this.RowSpan;
						UltraGridRow rowObject = ((IXPathDataNavigable)rowObj).GetNextSibling() as UltraGridRow;
						while ( rowObject != null && rowSpan > 1 ) 
						{
							if ( ( layout.ViewType != ViewType.Flat && rowObject.HasChildRows && band.ExpandableResolved != Expandable.No ) 
								|| ( band.Index == 0 && layout.Pager.AllowPaging
								&& rowObject.RenderIndex % layout.Pager.PageSize == 0 ) )
								break;
							
							for ( int index = this.RenderIndex; index < this.RenderIndex + this.ColCellSpan; index++ )
							{
								UltraGridCell mergedCell = rowObject.Cells[ index ];
								mergedCell.Merged = true;
							}

							rowObject.HasMergedCells = true;
							rowObject = ((IXPathDataNavigable)rowObject).GetNextSibling() as UltraGridRow;
							RowCellSpan++;

							rowSpan--;
						}

						if ( this.RowCellSpan > 1 )
						{
							rowObj.HasMergedCells = true;
							xpathAttributes["rowSpan"] = this.RowCellSpan.ToString();
							renderer.allowClientSort = false;
						}				
					}
				}
			}
			else
				xpathAttributes["merged"] = "1";

			if ( this.TitleMode != CellTitleMode.NotSet )
				xpathAttributes["iTM"] = ((int)TitleMode).ToString();
			
			if ( layout.IsNetscape() ) 
				xpathAttributes["doe"] = "1";

			// Store the css class names that are being used on the client so we can replace
			// them with compressed versions (if the feature has been enabled).
			// 
			if ( this.HasStyle && null != this.Style.CssClass && !this.Style.CssClass.Equals( string.Empty ) && this.Band.AllowSortingResolved == AllowSorting.OnClient 
				// Only do the following if the grid will actually support css class name
				// compression.
				// 
				&& this.Band.Layout.LoadOnDemand != LoadOnDemand.Xml && !this.Band.Layout.OptimizeCSSClassNamesOutputResolved )
			{
				xpathAttributes[ "cellClass" ] = this.Style.CssClass;
			}
		}


		#endregion Code for IXPathDataNavigable


		#region Code for IXPathDataNavigable

		string IXPathDataNavigable.LocalName
		{
			get { return "C"; }
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return null;

			return xpathAttributes[ name ] as string;
		}
		
		int IXPathDataNavigable.GetAttributeIndex( string name )
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return -1;

			int i = 0;
			foreach( string key in xpathAttributes.Keys ) 
			{
				if ( key == name )
					return i;

				i++;
			}

			return -1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return null;

			int i = 0;
			foreach( string key in xpathAttributes.Keys ) 
			{
				if ( i == index )
					return xpathAttributes[ key ] as string;

				i++;
			}

			return null;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return null;

			int i = 0;
			foreach( string key in xpathAttributes.Keys ) 
			{
				if ( i == index )
					return key;

				i++;
			}

			return null;
		}
		
		bool IXPathDataNavigable.HasAttributes
		{
			get
			{
				if (xpathAttributes == null)
				{
					this.GenerateAttributes();
				}
				return this.xpathAttributes.Count > 0;
			}
		}

		#endregion

		/// <summary>
		/// Indicates if a cell is merged
		/// </summary>
		internal bool Merged
		{
			get
			{
				return this.merged;
			}
			set
			{
				this.merged = value;
			}
		}

		/// <summary>
		/// Gets or sets the no. of rows by which a cell has been
		/// to be merged to. Default is 1.
		/// </summary>
		internal int RowCellSpan
		{
			get
			{
				return this.rowCellSpan;
			}
			set
			{
				this.rowCellSpan = value;
			}
		}


		/// <summary>
		/// Gets or sets the no. of columns by which a cell is to be 
		/// merged to. Default is 1.
		/// </summary>
		internal int ColCellSpan
		{
			get
			{
				return this.colCellSpan;
			}
			set
			{
				this.colCellSpan = value;
			}
		}
		
		#region IXPathDataNavigable

		/// <summary>
		/// Gets the id of the corresponding rendered inplace element
		/// </summary>
		protected string RenderID
		{
			get
			{
				if ( this.renderID == null ) 
				{
					// Generate the Id on the UltraGridCell rather than the row
					// since it is also used in the serializing scenarios and there
					// may be overlaps in names if the Filterrow and the Normal row
					// Have the same levels and column indexes
					string rowLevel = string.Empty;
					UltraGridRow rowObj = this.Row;
					UltraGridColumn colObj = this.Column;
					UltraGridLayout layout = colObj.Band.Layout;
					if ( rowObj.IsAddNewRow )
					{
						if ( rowObj.ParentRow != null )
							rowLevel = rowObj.ParentRow.GetRowLevel(true);

						this.renderID = String.Format( "{0}_anc{1}_{2}", layout.Name, rowLevel, colObj.Index );
					}
					else if ( rowObj.IsFilterRow )
					{
						if ( rowObj.ParentRow != null )
							rowLevel = rowObj.ParentRow.GetRowLevel(true);

						this.renderID = String.Format( "{0}_flc{1}_{2}", layout.Name, rowLevel, colObj.Index );
					}
					else
					{
						rowLevel = rowObj.GetRowLevel();

						this.renderID = String.Format( "{0}_rc{1}_{2}", layout.Name, rowLevel, colObj.Index );
					}
				}

				return this.renderID;
			}
		}

		string IXPathDataNavigable.Value { get { return null; } }

		System.Xml.XPath.XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get
			{
				// Always return true and let the cell text or outlookbar ignore it if they need to 
				return true;
			}
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			// If the band doesn't have any columns then return null
			//
			if ( this.PrimaryCollection.Count == 0 )
				return null;

			// Use get_Item instead of indexer for speed.
			//
			UltraGridCell sibling = (UltraGridCell)this.PrimaryCollection.GetItem( 0 );
			sibling.RenderIndex = 0;

			if (sibling.Column.ServerOnly)
				sibling = ((IXPathDataNavigable)sibling).GetNextSibling() as UltraGridCell;

			return sibling;
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			if ( this.RenderIndex == this.PrimaryCollection.Count - 1 )
				return null;

			// Use get_Item instead of indexer for speed.
			//
			UltraGridCell	sibling = (UltraGridCell)this.PrimaryCollection.GetItem( this.RenderIndex + 1 );
			sibling.RenderIndex = this.RenderIndex + 1;

			if (sibling.Column.ServerOnly)
				sibling = ((IXPathDataNavigable)sibling).GetNextSibling() as UltraGridCell;

			return sibling;
		}
		
		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			if ( this.RenderIndex == 0 )
				return null;

			// Use get_Item instead of indexer for speed.
			//
			UltraGridCell	sibling = (UltraGridCell)this.PrimaryCollection.GetItem( this.RenderIndex -1 );
			sibling.RenderIndex = this.RenderIndex -1;
			if (sibling.Column.ServerOnly)
				sibling = ((IXPathDataNavigable)sibling).GetPreviousSibling() as UltraGridCell;

			return sibling;			
		}


		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return (CellsCollection)this.PrimaryCollection;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			if (this.cellText == null)
				this.cellText = new CellText(this);

			return this.cellText;
		}

		#endregion

		#region Code for IRenderable

		/// <summary>
		/// Render cells in line.
		/// </summary>
		/// <param name="stream"></param>
		protected internal virtual bool RenderCommonHtml(System.Web.UI.HtmlTextWriter stream)
		{
			UltraGridCell cellObj = this;
			UltraGridRow row = this.Row;
			UltraGridColumn colObj = this.Column;
			UltraGridBand band = colObj.Band;
			UltraGridLayout layout = band.Layout;
			RenderDHTMLGrid renderer = (RenderDHTMLGrid)layout.Grid.getRenderer(false);

			IXPathDataNavigable thisI = this;

			bool hasAttributes = thisI.HasAttributes;

			if ( row.HasMergedCells || row.IsAddNewRow || row.IsFilterRow )
				stream.WriteAttribute( "id", this.RenderID );

			if (hasAttributes)
			{
				
				RenderAttribute("rowSpan", stream);
				RenderAttribute("colSpan", stream);
				RenderAttribute("uV", stream);
				RenderAttribute("iCT", stream);
				RenderAttribute("iDV", stream);
				RenderAttribute("title", stream);
				RenderAttribute("targetURL", stream);
				RenderAttribute("iTM", stream);
				RenderAttribute("cellClass", stream);
			}

			string cssClass, cssinline;
			bool hasClass = false;

			IXPathDataNavigable bandNav = (IXPathDataNavigable)band;				
			cssClass = null;
			string prefix = " class=\"";

			if ( !layout.OptimizeCSSClassNamesOutputResolved ||
				 row.IsAddNewRow || row.IsFilterRow )
			{

				if (!row.IsAddNewRow && !row.IsFilterRow && row.IsAlternateRender()) 
				{
					cssClass = bandNav.GetAttribute("altClass");
					if ( !UltraWebGrid.IsNullOrEmpty( cssClass ) )
					{
						hasClass = true;
						stream.Write(prefix);
						stream.Write(cssClass);
					}
				} 
				else 
				{
					cssClass = bandNav.GetAttribute("itemClass");
					if ( !UltraWebGrid.IsNullOrEmpty( cssClass ) )
					{
						if ( !hasClass )
						{
							hasClass = true;
							stream.Write( prefix );
						}
						else
							stream.Write(" ");

						stream.Write(cssClass);
					}
				}
			}

			IXPathDataNavigable colNav = (IXPathDataNavigable)colObj;

			cssClass = colNav.GetAttribute("class");
			if ( !UltraWebGrid.IsNullOrEmpty( cssClass ) )
			{
				if ( !hasClass )
				{
					hasClass = true;
					stream.Write( prefix );
				}
				else
					stream.Write( " " );

				stream.Write( cssClass );
			}

			IXPathDataNavigable rowNav = (IXPathDataNavigable)row;

			cssClass = rowNav.GetAttribute("class");
			if ( !UltraWebGrid.IsNullOrEmpty( cssClass ) )
			{
				if ( !hasClass )
				{
					hasClass = true;
					stream.Write( prefix );
				}
				else
					stream.Write( " " );

				stream.Write( cssClass );
			}

			cssClass = thisI.GetAttribute("class");
			if ( !UltraWebGrid.IsNullOrEmpty( cssClass ) )
			{
				if ( !hasClass )
				{
					hasClass = true;
					stream.Write( prefix );
				}
				else
					stream.Write( " " );

				stream.Write( cssClass );
			}

			if ( hasClass )
				stream.Write( '\"' );
		 	
			cssinline = null;
			bool hasStyle = false;
			prefix = " style=\"";

			cssinline = colNav.GetAttribute("style");
			if ( !UltraWebGrid.IsNullOrEmpty( cssinline ) )
			{
				hasStyle = true;
				stream.Write( prefix );
				stream.Write( cssinline );
			}

			cssinline = rowNav.GetAttribute("style");
			if ( !UltraWebGrid.IsNullOrEmpty( cssinline ) )
			{
				if ( !hasStyle )
				{
					hasStyle = true;
					stream.Write( prefix );
				}
				stream.Write( cssinline );
			}

			cssinline = thisI.GetAttribute("style");
			if ( !UltraWebGrid.IsNullOrEmpty( cssinline ) )
			{
				if ( !hasStyle )
				{
					hasStyle = true;
					stream.Write( prefix );
				}
				stream.Write( cssinline );
			}

			if ( colObj.Hidden )
			{
				if ( !hasStyle )
				{
					hasStyle = true;
					stream.Write( prefix );
				}
				stream.Write( "display:none;" );
			}

			if ( hasStyle )
				stream.Write( '\"' );

			if( colObj.Type == ColumnType.Button  &&
				( colObj.CellButtonDisplay == CellButtonDisplay.Always && layout.ReadOnly == ReadOnly.NotSet ) )
				stream.WriteAttribute("onmousedown", "return igtbl_cancelEvent(event);");
			
			if ( cellObj.AllowEditing != Infragistics.WebUI.UltraWebGrid.AllowEditing.NotSet ) 
				stream.WriteAttribute("allowedit", cellObj.AllowEditing.ToString().ToLower(CultureInfo.CurrentCulture));	

			if ( band.IsGrouped() || (layout.Pager.AllowPaging && layout.Pager.CurrentPageIndex > 0 ) )
				stream.WriteAttribute("level", renderer.concat(row.GetPageRowLevel(layout).Substring(1), "_",
					colObj.Index.ToString()));

			return true;
		}
		
		void IRenderable.Render(System.Web.UI.HtmlTextWriter stream)
		{
			UltraGridColumn colObj = this.Column;
			UltraGridBand band = colObj.Band;
			UltraGridLayout layout = band.Layout;

			if (this.Merged == true )
				return;

			// If the column is server side only don't render it client-side either
			if ( colObj.ServerOnly )
				return;

			// In Outlook view for the group by column we need to suppress the cells if the
			// column header isn't displaying the group by text 
			if ( colObj.IsGroupByColumn && layout.ViewType == ViewType.OutlookGroupBy &&
				 band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No )
			{
				// if this is not the last group by column then
				// we need to skip the cell output 
				if ( band.SortedColumns.IndexOf( colObj ) != band.SortedColumns.Count - 1 ||
					 band.GrouppedColumnsCount() != band.Columns.Count )
					return;
			}

			stream.WriteBeginTag("td");
			this.RenderCommonHtml(stream);
			stream.Write('>'); 

			// look for the presence of a "br" attribute (default comes from the band)
			// indicating whether we should supress word wrapping

			IXPathDataNavigable thisNav = (IXPathDataNavigable)this;

			if ( thisNav.GetAttribute("br") == null)
				stream.WriteFullBeginTag("nobr");

			((IRenderable)this).RenderInner( stream );

			if ( thisNav.GetAttribute("br") == null)
				stream.WriteEndTag("nobr");

			stream.WriteEndTag("td");			
		}

		/// <summary>
		/// Stream in the element attribute to the stream
		/// </summary>
		/// <param name="name">element name</param>
		/// <param name="stream">Stream</param>
		protected void RenderAttribute(string name, System.Web.UI.HtmlTextWriter stream)
		{
			if ( ((IXPathDataNavigable)this).GetAttribute( name ) != null ) 
				stream.WriteAttribute( name, ((IXPathDataNavigable)this).GetAttribute( name ) ); 
		}

		void IRenderable.RenderInner(System.Web.UI.HtmlTextWriter stream)
		{
			IXPathDataNavigable cell = this;
			
			if (cell.HasChildren)
			{
				IXPathDataNavigable child = cell.GetFirstChild();
				while (child != null)
				{
					if ( child is IRenderable )
					{
						((IRenderable)child).Render( stream );
					}
					child = child.GetNextSibling();
				}
			}
		}

		#endregion

		/// <summary>
		/// Specifies whether cell title is set for this cell and hence overrides TipStyle
		/// </summary>
		[ NotifyParentProperty(true)]
		[ LocalizedCategory("LC_Appearance")]
		[ LocalizedDescription("LD_UltraGridCell_P_TitleMode")]
		[ DefaultValue(CellTitleMode.NotSet) ]		
		public virtual CellTitleMode TitleMode 
		{
			get 
			{
				object val = ViewState["TitleMode"];
				if (val != null)
					return (Infragistics.WebUI.UltraWebGrid.CellTitleMode)val;
				else
					return Infragistics.WebUI.UltraWebGrid.CellTitleMode.NotSet;
			}
			set 
			{
				ViewState["TitleMode"] = value;
			}
		}

		// Resolves the title mode against the band and layout defaults.
		//
		internal CellTitleMode CellTitleModeResolved
		{
			get
			{
				UltraGridBand band = this.Band;

				if ( TitleMode != CellTitleMode.NotSet )
					return TitleMode;
				else if ( band != null && band.CellTitleModeDefault != CellTitleMode.NotSet )
					return band.CellTitleModeDefault;
				else if ( band != null && band.Layout != null && band.Layout.CellTitleModeDefault != CellTitleMode.NotSet )
					return band.Layout.CellTitleModeDefault;

				return CellTitleMode.NotSet;
			}
		}

		#endregion Stuff added for SaveLoadFeature
		#region IParticipateInAppStyling

		void IParticipateInAppStyling.PreRegisterStyle( GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority, string key )
		{
			if ( null != oldStyle )
			{
				ArrayList arr = this.preregStyles;
				if ( null != this.Row )
					arr = this.Row.preregStyles;
				if ( null != this.Band && null != this.Band.Layout )
					arr = this.Band.Layout.preregStyles;

				if ( null != arr )
				{
					foreach ( object objStyle in arr )
					{
						GridItemStyle os = objStyle as GridItemStyle;
						if ( os == oldStyle )
						{
							arr.Remove( os );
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

			if ( null == this.Band || null == this.Band.Layout )
			{	
				if ( null != this.Row )
				{	
					if ( null == this.Row.preregStyles )
						this.Row.preregStyles = new ArrayList( );

					this.Row.preregStyles.Add( style );
				}
				else
				{
					if ( null == this.preregStyles )
						this.preregStyles = new ArrayList( );

					this.preregStyles.Add( style );
				}
			}
			else
			{
				UltraGridLayout layout = this.Band.Layout;

				if ( null == layout.preregRowStyles )
					layout.preregRowStyles = new ArrayList( );

				int i = 0;
				while ( i < layout.preregRowStyles.Count && ((GridItemStyle)layout.preregRowStyles[i]).Priority <= priority )
					i++;

				layout.preregRowStyles.Insert( i, style );
			}
		}

		void IParticipateInAppStyling.PreRegisterStyle( GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority )
		{
			AppStylingParticipant.PreRegisterStyle( style, oldStyle, role, priority, null );
		}

		void IParticipateInAppStyling.PreRegisterStyle( GridItemStyle style, GridItemStyle oldStyle )
		{
			if ( null == style )
				return;

			AppStylingParticipant.PreRegisterStyle( style, oldStyle, style.Role, UltraGridLayout.PRI_Default );
		}

		void IParticipateInAppStyling.InitializeStyles( )
		{
		}

		string IParticipateInAppStyling.GetObjectRoleClassName( GridStyleRole role )
		{
			return AppStylingParticipant.GetObjectRoleClassName( role, true );
		}

		string IParticipateInAppStyling.GetObjectRoleClassName( GridStyleRole role, bool withParents )
		{
			// Call this method only once and reuse it.
			IParticipateInAppStyling appStylingParticipant = this.AppStylingParticipant;

			// if file structure in debugger and no css class shows up in view source,
			// then it means that gridbase.cs init did not execute and initialize the appStyling service.
			//
			if ( !appStylingParticipant.WebAgent.IsDesignMode ) 
			{
				if ( withParents )
				{
					if ( null == this.hashedRoles )
						this.hashedRoles = new Hashtable( );

					if ( null != this.hashedRoles[ role ] )
						return (string)this.hashedRoles[ role ];
				}
				else
				{
					if ( null == this.hashedRolesLocal )
						this.hashedRolesLocal = new Hashtable( );

					if ( null != this.hashedRolesLocal[ role ] )
						return (string)this.hashedRolesLocal[ role ];
				}
			}

			UltraGridCell	thisCell = this;
			UltraGridRow	thisRow = thisCell.Row;

			StringBuilder sb = new StringBuilder();

			if ( withParents )
				sb.Append( thisRow.AppStylingParticipant.GetObjectRoleClassName( role ) );				

			switch ( role )
			{
				case GridStyleRole.Item:					
					if ( thisCell.HasStyle ) 
					{
						if ( sb.Length > 0 )
							sb.Append( " " );

						sb.Append( appStylingParticipant.WebAgent.GetClassName( thisCell.Style ) );
					}
					break;	
			}

			// if file structure in debugger and no css class shows up in view source,
			// then it means that gridbase.cs init did not execute and initialize the appStyling service.
			//						
			if ( !appStylingParticipant.WebAgent.IsDesignMode ) 
			{
				if ( withParents )
				{
					this.hashedRoles[ role ] = sb.ToString();
					return (string)this.hashedRoles[ role ];
				}
				else
				{
					this.hashedRolesLocal[ role ] = sb.ToString(); 
					return (string)this.hashedRolesLocal[ role ];
				}
			}
			else return sb.ToString(); 
		}

		GridWebAgent IParticipateInAppStyling.WebAgent
		{
			get
			{
				return this.Row.Band.Grid.WebAgent;
			}
		}

		internal IParticipateInAppStyling AppStylingParticipant
		{
			get
			{
				return this;
			}
		}

		#endregion
		#region IDisposable

		/// <summary>
		/// Dispose implementation.
		/// </summary>
		public void Dispose( )
		{
			this.style = null;
			this.styleMerged = null;
			
			// Remove the reference to the primary collection.
			//
			this.PrimaryCollection = null;
		}

		#endregion // IDisposable
	} // UltraGridCell
}
