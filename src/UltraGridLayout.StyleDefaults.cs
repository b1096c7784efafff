using System;
using System.Text;
using System.ComponentModel;


using Infragistics.WebUI.Shared;

using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Xml.XPath;


namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The Layout is a general term that describes all appearance and behavior 
	/// characteristics of the data displayed in the UltraWebGrid (e.g., Column widths, text 
	/// alignment, Cell font, etc.). It is made up of several components: Core, Frame,  
	/// ColumnSet(s).
	/// </summary>
	public partial class UltraGridLayout
	{
		#region HeaderStyleController

		/// <summary>
		/// This is the style used for the headers.  It is a merging of the HeaderStyleDefault
		/// and the row styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle HeaderStyleMerged
		{
			get 
			{ 
				if ( this.headerStyleMerged == null )
				{
					this.headerStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasHeaderStyleDefault )
						this.headerStyleMerged.CopyFrom( this.HeaderStyleDefault );

					if ( this.MergeStyles )
						this.headerStyleMerged.MergeWith( this.RowStyleMerged );
				}

				return this.headerStyleMerged; 
			}
			set 
			{ 
				this.headerStyleMerged = value;
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}

		#endregion
		
		#region StyleDefaults

		#region RowSelectorStyleController

		/// <summary>
		/// Determine the number of rows we should display based on the Default.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridLayout_P_RowRange" )]
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Behavior")]
		[DefaultValue(50)]
		public int RowsRange
		{
			get 
			{
				object objRowsRange = this.ViewState["RowsRange"];

				if (objRowsRange != null)
					return (int)objRowsRange;
				
				return 50; 
			}
			set
			{
				this.ViewState["RowsRange"] = value;
			}
		}
		internal int getRowsRange()
		{
			if ( rowsRetrieved >= 0 )
				return rowsRetrieved;

			if ( Bands != null && Bands.Count > 0 && Bands[0].SortedColumns.Count > 0 && Bands[0].SortedColumns[0].IsGroupByColumn )
			{
				return -1;
			}

			return RowsRange;
		}

		/// <summary>
		/// These are the styles to use for the RowSelector.
		/// </summary>
		[LocalizedCategory( "LC_Styles" )]
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_RowSelectorStyleDefault" )]
		[DefaultValue(null)]
		[Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle RowSelectorStyleDefault
		{
			get 
			{ 
				if ( this.rowSelectorStyleDefault == null )
				{
					this.rowSelectorStyleDefault = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					this.AppStylingParticipant.PreRegisterStyle( this.rowSelectorStyleDefault, null, GridStyleRole.Label, PRI_Label );
				}

				return this.rowSelectorStyleDefault;
			}
		}
		
		/// <summary>
		/// This is the style used for the RowSelector.  It it a merging of the Header
		/// and RowSelectorStyleDefault.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle RowSelectorStyleMerged
		{
			get 
			{ 
				if ( this.rowSelectorStyleMerged == null )
				{
					this.rowSelectorStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasRowSelectorStyleDefault )
						this.rowSelectorStyleMerged.CopyFrom( this.RowSelectorStyleDefault );

					if ( this.MergeStyles )
					{
						this.rowSelectorStyleMerged.MergeWith( this.HeaderStyleMerged,
							"background;border-color;border-left-color;border-top-color;border-right-color;border-bottom-color;border-style;border-width;border-left-width;border-top-width;border-right-width;border-bottom-width;color;cursor;" +
							"background-image;text-align;vertical-align;white-space;text-overflow;" );

						if ( this.CellPaddingDefault != 0 && this.rowSelectorStyleMerged.Padding.IsEmpty() )
						{
							Unit v = new Unit( "0px" );
							this.rowSelectorStyleMerged.Padding.Left = v;
							this.rowSelectorStyleMerged.Padding.Top = v;
							this.rowSelectorStyleMerged.Padding.Right = v;
							this.rowSelectorStyleMerged.Padding.Bottom = v;
						}
						
					}
				}

				return this.rowSelectorStyleMerged; 
			}
			set 
			{ 
				this.rowSelectorStyleMerged = value;
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}

		/// <summary>
		/// Indicates whether the RowSelectorStyleDefault has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowSelectorStyleDefault
		{
			get { return this.rowSelectorStyleDefault != null; }
		}
		
		#endregion
		#region EditCellStyleController

		/// <summary>
		/// Indicates whether the EditCellStyleDefault has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasEditCellStyleDefault
		{
			get { return this.editCellStyleDefault != null; }
		}

		#endregion
		#region FrameStyleController

		/// <summary>
		/// Indicates whether the FrameStyle has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasFrameStyle
		{
			get { return this.frameStyle != null; }
		}

		#endregion
		#region FooterStyleController

		/// <summary>
		/// Indicates whether the FooterStyleDefault has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable( false )]
		public bool HasFooterStyleDefault
		{
			get { return this.footerStyleDefault != null; }
		}

		#endregion
		#region HeaderStyleDefaultController

		/// <summary>
		/// Indicates whether the HeaderStyleDefault has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasHeaderStyleDefault
		{
			get 
			{
				return this.headerStyleDefault != null;
			}
		}
		
		#endregion
		#region RowStyleController

		/// <summary>
		/// These are the styles to use for the row.
		/// </summary>
		[ LocalizedCategory( "LC_Styles" )]
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_RowStyleDefault" )]
		[DefaultValue(null)]
		[Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle RowStyleDefault
		{
			get 
			{ 
				if ( this.rowStyleDefault == null )
				{
					this.rowStyleDefault = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					this.AppStylingParticipant.PreRegisterStyle( this.rowStyleDefault, null, GridStyleRole.Item, PRI_Item );
				}
				
				return this.rowStyleDefault;
			}
		}
		
		/// <summary>
		/// This is the style used for the row.  It it a merging of the Frame and row styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle RowStyleMerged
		{
			get 
			{ 
				if ( this.rowStyleMerged == null )
				{
					this.rowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasRowStyleDefault )
						this.rowStyleMerged.CopyFrom( this.RowStyleDefault );

					if ( this.MergeStyles )
					{
						this.rowStyleMerged.MergeWith( this.FrameStyle, 
							"background;font;color;cursor;text-align;vertical-align;white-space;text-overflow" );
					}

					// If CssClass is set then we need to use
					// interactive visuals to emulate row selections.
					if ( this.rowStyleMerged.CssClass.Length > 0 )
						this.OptSelectRow = false;

				}

				return this.rowStyleMerged; 
			}
			set 
			{ 
				this.rowStyleMerged = value;
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// Indicates whether the RowStyleDefault has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowStyleDefault
		{
			get { return this.rowStyleDefault != null; }
		}

		#endregion
		#region RowExpAreaStyleController

		/// <summary>
		/// Indicates whether the RowExpAreaStyleDefault has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasRowExpAreaStyleDefault
		{
			get { return this.rowExpAreaStyleDefault != null; }
		}

		#endregion
		#region GroupByRowStyleController

		/// <summary>
		/// These are the styles for GroupBy rows in a GroupBy view.
		/// </summary>
		[NotifyParentProperty(true)]
		[ LocalizedCategory( "LC_Styles" )]
		[LocalizedDescription( "LD_UltraGridLayout_P_GroupByRowStyleDefault" )]
		[Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle GroupByRowStyleDefault
		{
			get 
			{ 
				if ( this.groupByRowStyleDefault == null )
				{
					this.groupByRowStyleDefault = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					this.AppStylingParticipant.PreRegisterStyle( this.groupByRowStyleDefault, null, GridStyleRole.GrpItem, PRI_GrpItem );
				}
				
				return this.groupByRowStyleDefault;
			}
		}

		/// <summary>
		/// This is the merged style used by GroupBy rows in the UltraGrid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle GroupByRowStyleMerged
		{
			get 
			{
				if ( this.groupByRowStyleMerged == null )
				{
					this.groupByRowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasGroupByRowStyleDefault )
						this.groupByRowStyleMerged.CopyFrom( this.GroupByRowStyleDefault );

					if ( this.MergeStyles )
					{
						this.groupByRowStyleMerged.MergeWith( this.HeaderStyleMerged );

						if ( this.groupByRowStyleMerged.HorizontalAlign == HorizontalAlign.NotSet &&
							this.groupByRowStyleMerged.HorizontalAlign != HorizontalAlign.NotSet )
						{
							this.groupByRowStyleMerged.HorizontalAlign = HorizontalAlign.Left;
						}
					}
				}

				return this.groupByRowStyleMerged; 
			}
			set 
			{
				this.groupByRowStyleMerged = value;
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// Indicates whether the GroupByRowStyleDefault has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasGroupByRowStyleDefault
		{
			get { return this.groupByRowStyleDefault != null; }
		}

		#endregion
		#region SelectedGroupByRowStyleController

		/// <summary>
		/// These are the styles for Selected GroupByRows in a GroupBy view.
		/// </summary>
		[NotifyParentProperty(true)]
		[ LocalizedCategory( "LC_Styles" )]
		[DefaultValue(null)]
		[LocalizedDescription( "LD_UltraGridLayout_P_SelectedGroupByRowStyleDefault" )]
		[Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle SelectedGroupByRowStyleDefault
		{
			get 
			{ 
				if ( this.selectedGroupByRowStyleDefault == null )
				{
					this.selectedGroupByRowStyleDefault = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					this.AppStylingParticipant.PreRegisterStyle( this.selectedGroupByRowStyleDefault, null, GridStyleRole.SelGrp, PRI_SelectionOverride );
				}

				return this.selectedGroupByRowStyleDefault; 
			}
		}

		/// <summary>
		/// This is the merged style used by Selected GroupByRows in the UltraGrid.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle SelectedGroupByRowStyleMerged
		{
			get 
			{ 
				if ( this.selectedGroupByRowStyleMerged == null )
				{
					this.selectedGroupByRowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasSelectedGroupByRowStyleDefault )
						this.selectedGroupByRowStyleMerged.CopyFrom( this.SelectedGroupByRowStyleDefault );

					if ( this.MergeStyles )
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
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// Indicates whether the SelectedGroupByRowStyleDefault has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedGroupByRowStyleDefault
		{
			get { return this.selectedGroupByRowStyleDefault != null; }
		}

		#endregion
		#region SelectedRowStyleController

		/// <summary>
		/// These are the styles used for selected rows.
		/// </summary>
		[LocalizedCategory( "LC_Styles" )]
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_SelectedRowStyleDefault" )]
		[DefaultValue(null)]
		[Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle SelectedRowStyleDefault
		{
			get 
			{ 
				if ( this.selectedRowStyleDefault == null )
				{
					this.selectedRowStyleDefault = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					this.AppStylingParticipant.PreRegisterStyle( this.selectedRowStyleDefault, null, GridStyleRole.Sel, PRI_Selection );
				}
				
				return this.selectedRowStyleDefault;
			}
		}
		
		/// <summary>
		/// This is the style used for selected rows.  It's a merging of the selected row and row styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle SelectedRowStyleMerged
		{
			get 
			{ 
				if ( this.selectedRowStyleMerged == null )
				{
					this.selectedRowStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasSelectedRowStyleDefault )
						this.selectedRowStyleMerged.CopyFrom( this.SelectedRowStyleDefault );

					if ( this.MergeStyles )
						this.selectedRowStyleMerged.MergeWith( this.RowStyleMerged );

					// If CssClass is set then we need to use
					// interactive visuals to emulate row selections.
					if ( this.selectedRowStyleMerged.CssClass.Length > 0 )
						this.OptSelectRow = false;
				}

				return this.selectedRowStyleMerged; 
			}
			set 
			{ 
				this.selectedRowStyleMerged = value;
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// Indicates whether the SelectedRowStyleDefault has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedRowStyleDefault
		{
			get { return this.selectedRowStyleDefault != null; }
		}

		#endregion
		#region SelectedHeaderStyleController

		/// <summary>
		/// These are the styles used for BandHeader on selected columns
		/// </summary>
		[LocalizedCategory( "LC_Styles" )]
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		[LocalizedDescription( "LD_UltraGridLayout_P_SelectedHeaderStyleDefault" )]
		[Editor( "Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle SelectedHeaderStyleDefault
		{
			get 
			{ 
				if ( this.selectedHeaderStyleDefault == null )
				{
					this.selectedHeaderStyleDefault = new GridItemStyle( this.IsTrackingViewState, this.Grid );

					this.AppStylingParticipant.PreRegisterStyle( this.selectedHeaderStyleDefault, null, GridStyleRole.SelHeader, PRI_SelectionOverride );
				}
				
				return this.selectedHeaderStyleDefault;
			}
		}
		
		/// <summary>
		/// This is the style used for selected headers.  It is a merging of the selected row and header styles.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle SelectedHeaderStyleMerged
		{
			get 
			{ 
				if ( this.selectedHeaderStyleMerged == null )
				{
					this.selectedHeaderStyleMerged = new GridItemStyle( this.Grid );

					if ( this.HasSelectedHeaderStyleDefault )
						this.selectedHeaderStyleMerged.CopyFrom( this.SelectedHeaderStyleDefault );

					if ( this.MergeStyles )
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
				
				if (null != value)
					value.Grid = this.Grid;
			}
		}
		
		/// <summary>
		/// Indicates whether the SelectedHeaderStyleDefault has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasSelectedHeaderStyleDefault
		{
			get { return this.selectedHeaderStyleDefault != null; }
		}

		#endregion
		#endregion
		#region ActiveAndSelection
		/// <summary>
		/// Gets/sets the active row.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridRow ActiveRow
		{
			get
			{
				if (null != activeCell)
					return activeCell.Row;

				return activeRow;
			}
			set
			{
				activeRow = value;
				if (null != activeRow)
					activeCell = null;
			}
		}
		/// <summary>
		/// Gets/sets the active cell.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridCell ActiveCell
		{
			get
			{
				return activeCell; 
			}
			set
			{
				activeCell = value;
				if (null != activeCell)
					activeRow = null;
			}
		}
		#endregion
		#region AddNewDelete/SortColumns
		/// <summary>
		/// This determines whether a new row can be added to a particular Band or Column.
		/// If this property is set in both the Column and the Band, the Column value supersedes.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_AllowAddNewDefault" )]
		[LocalizedCategory( "LC_Behavior")]
		[DefaultValue(AllowAddNew.No)]
		public AllowAddNew AllowAddNewDefault
		{
			get 
			{ 
				object allowAddNewObj = this.ViewState["AllowAddNewDefault"];

				if (allowAddNewObj != null)			
					return (AllowAddNew)allowAddNewObj; 
			
				return AllowAddNew.No; 
			}
			set 
			{
				this.ViewState["AllowAddNewDefault"] = value; 
			}
		}
		
		/// <summary>
		/// This determines whether a rows or  be added to a datasource. 
		//  If this property is set in both the Column and the Band, the Column value supersedes.
		/// </summary>
		[DefaultValue(AllowDelete.No)]
		[LocalizedDescription( "LD_UltraGridLayout_P_AllowDeleteDefault" )]
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Behavior")]
		public AllowDelete AllowDeleteDefault
		{
			get 
			{ 
				object allowDeleteObj = this.ViewState["AllowDeleteDefault"];

				if (allowDeleteObj != null)			
					return ( AllowDelete ) allowDeleteObj; 
			
				return AllowDelete.No; 
			}
			set 
			{
				this.ViewState["AllowDeleteDefault"] = value; 
			}
		}
		
		/// <summary>
		/// Get and set whether the band will allow row number
		/// </summary>
		[DefaultValue(RowNumbering.None)]
		[LocalizedDescription( "LD_UltraGridLayout_P_AllowRowNumbering" )]
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Behavior")]
		public RowNumbering AllowRowNumberingDefault
		{ 
			get
			{
				object allowRowNumberingObj = this.ViewState["AllowRowNumbering"];
				
				if (allowRowNumberingObj != null)
					return (RowNumbering)allowRowNumberingObj;
				
				return RowNumbering.None;
			}
			set
			{
				this.ViewState["AllowRowNumbering"] = value;
				
				this.ResetCurrentRowNumber();
			}
		}

		/// <summary>
		/// Get and set whether the displayed row numbers are updated on the fly with location weighted
		/// appropriately as rows are added with an insert location other than "End".
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue(false)]
		[LocalizedCategory( "LC_Behavior")]
		[LocalizedDescription( "LD_UltraGridLayout_P_EnableClientSideRenumbering" )]
		public bool EnableClientSideRenumbering
		{ 
			get
			{
				object b = this.ViewState["EnableClientSideRenumbering"];
				
				if (null != b)
					return (bool)b;
				
				return false;
			}
			set
			{
				this.ViewState["EnableClientSideRenumbering"] = value;
			}
		}
		
		private void ResetCurrentRowNumber()
		{
			this.currentRowNumber = 0;
			foreach ( UltraGridBand  band in this.bands )
			{
				band.CurrentRowNumber = 0;
			}
			ClearRowNumberOffRows(this.rows);
		}
		
		private void ClearRowNumberOffRows( RowsCollection rc )
		{
			if ( null == rc )
				return;
			rc.CurrentRowNumber = 0;
			foreach ( UltraGridRow row in rc )
			{
				ClearRowNumberOffRows( row.rows );
			}
		}
		
		/// <summary>
		/// Gets/sets the current row number.  This
		/// Is used when rows are created from the transaction logs.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal long CurrentRowNumber
		{
			get { return currentRowNumber; }
			set { currentRowNumber = value; }
		}

		/// <summary>
		/// This determines whether cells can be updated.  If this property is set
		/// in both the Column and the Band, the Column value supersedes.
		/// </summary>
		[DefaultValue(AllowUpdate.No)]
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Behavior")]
		[LocalizedDescription( "LD_UltraGridLayout_P_AllowUpdateDefault" )]
		public AllowUpdate AllowUpdateDefault
		{
			get 
			{ 
				object allowUpdateObj = this.ViewState["AllowUpdateDefault"];

				if (allowUpdateObj != null)			
					return ( AllowUpdate ) allowUpdateObj; 
			
				return AllowUpdate.No; 
			}
			set 
			{
				// don't allow set if grid is readonly
				if ( this.ReadOnly == Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet || 
					( value != AllowUpdate.Yes && value != AllowUpdate.RowTemplateOnly ) )
				{
					this.ViewState["AllowUpdateDefault"] = value;
				}
			}
		}
		#endregion
		#region SizingController

		/// <summary>
		/// This is a property that indicates whether columns can be sized and has values of
		/// fixed, static, resized, or auto. If static or sizable the columns may be sizable.
		/// </summary>
		[LocalizedCategory( "LC_Behavior")]
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_AllowColSizingDefault" )]
		[DefaultValue(AllowSizing.Fixed)]
		public AllowSizing AllowColSizingDefault
		{
			get 
			{ 
				object allowColSizingObj = this.ViewState["AllowColSizingDefault"];

				if (allowColSizingObj != null)			
					return ( AllowSizing ) allowColSizingObj; 
			
				return AllowSizing.Fixed; 
			}
			set 
			{
				this.ViewState["AllowColSizingDefault"] = value; 
			}
		}

		/// <summary>
		/// This is a property that indicates whether rows can be sized and has values of
		/// Fixed, Static, Resized, and Auto. If static or sizable the rows may be sizable.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_RowSizingDefault" )]
		[LocalizedCategory( "LC_Behavior")]
		[DefaultValue(AllowSizing.Fixed)]
		public AllowSizing RowSizingDefault
		{
			get 
			{ 
				object rowSizingObj =  this.ViewState["RowSizingDefault"];

				if ( rowSizingObj != null)
					return ( AllowSizing ) rowSizingObj; 
			
				return AllowSizing.Fixed; 
			}
			set 
			{
				this.ViewState["RowSizingDefault"] = value; 
			}
		}

		/// <summary>
		/// The width of the column. This will take a int or a string value. If a int value is
		/// set '10' the value is in pixels. If a string value is set the following are valid
		/// entries '10px', '10em' or '10%'. If 100% it will span the UltraGrid width.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription( "LD_UltraGridLayout_P_ColWidthDefault" )]
		[DefaultValue(typeof(Unit), "100px")]
		[LocalizedCategory( "LC_Appearance")]
		public Unit ColWidthDefault
		{
			get 
			{ 
				object colWidthObj = this.ViewState["ColWidthDefault"];
				
				if ( colWidthObj != null )
				{
					return (Unit) colWidthObj;
					
				}
				return new Unit("100px");
			}
			set 
			{ 
				this.ViewState["ColWidthDefault"] = value;
			}
		}

		#endregion
		#region NullAndRowHeight/Indentation
		/// <summary>
		/// The text to display when a cells value is null.
		/// </summary>
		[LocalizedDescription( "LD_UltraGridLayout_P_NullTextDefault" )]
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Appearance")]
		[DefaultValue("")]
		public string NullTextDefault
		{
			get 
			{ 
				object nullTextObj = this.ViewState["NullTextDefault"];

				if ( nullTextObj != null )			
					return (string) nullTextObj;
		
				return "";
			}
			set 
			{ 
				this.ViewState["NullTextDefault"] = value; 
			}
		}
		
		/// <summary>
		/// Indicates whether the RowAlternateStyleDefault has been set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasRowAlternateStyleDefault
		{
			get { return this.rowAlternateStyleDefault != null; }
		}
		
		/// <summary>
		/// The height of the rows.  This is a string.  If a string value is set, the 
		/// following are valid entries: '10px', '10pt', '10em' or '10%'. If 100%, it 
		/// will span the UltraGrid height.
		/// </summary>
		[DefaultValue(typeof(Unit), "")]
		[LocalizedCategory( "LC_Appearance")]
		[LocalizedDescription( "LD_UltraGridLayout_P_RowHeightDefault" )]
		[NotifyParentProperty(true)]
		public Unit RowHeightDefault
		{
			get 
			{ 
				object rowHeightObj = this.ViewState["RowHeightDefault"];
                
				if( rowHeightObj != null)
					return (Unit) rowHeightObj; 
			
				return Unit.Empty; 
			}
			set 
			{ 
				this.ViewState["RowHeightDefault"] = value; 
			}
		}
		
		/// <summary>
		/// This property determines the type of indentation between parent band rows and child rows.  
		/// The choices are IndentationType.Indented (default) 
		/// and IndentationType.NonIndented (no indent).
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Behavior")]
		[DefaultValue(IndentationType.Indented)]
		[LocalizedDescription( "LD_UltraGridLayout_P_IndentationType" )]
		public IndentationType IndentationTypeDefault
		{
			get 
			{ 
				object indentationTypeObj = this.ViewState["IndentationTypeDefault"];

				if (indentationTypeObj != null)			
					return (IndentationType) indentationTypeObj; 
			
				return IndentationType.Indented; 
			}
			set 
			{ 
				this.ViewState["IndentationTypeDefault"] = value; 
			}
		}
		#endregion
		#region TableLayoutController

		/// <summary>
		/// This controls how the UltraGrid's layout is done.  The UltraGrid will default
		/// to this layout if the tables width is not specified.
		/// The default value of TableLayout is TableLayout.Auto, which means that the 
		/// user agent can determine the layout of the table and its cells.
		/// </summary>
		[DefaultValue(Infragistics.WebUI.UltraWebGrid.TableLayout.Auto)]
		[NotifyParentProperty(true)]
		[LocalizedCategory( "LC_Appearance")]
		[LocalizedDescription( "LD_UltraGridLayout_P_TableLayout" )]
		public TableLayout TableLayout
		{
			get 
			{ 
				object tableLayoutObj = this.ViewState["TableLayout"];

				if (tableLayoutObj != null)			
					return ( Infragistics.WebUI.UltraWebGrid.TableLayout ) tableLayoutObj; 
			
				return Infragistics.WebUI.UltraWebGrid.TableLayout.Auto; 
			}
			set 
			{
				if ( this.StationaryMargins == Infragistics.WebUI.UltraWebGrid.StationaryMargins.No && !UseFixedHeaders || 
					value == Infragistics.WebUI.UltraWebGrid.TableLayout.Fixed )
				{
					this.ViewState["TableLayout"] = value;
					return;
				}
	
				if ( this.StationaryMargins != Infragistics.WebUI.UltraWebGrid.StationaryMargins.No || UseFixedHeaders )
				{
					if ( this.Grid.IsDesign )
						System.Windows.Forms.MessageBox.Show( SR.GetString( "TableLayoutFixedHeadersNoAuto" ), SR.GetString( "MBUltraWebGrid" ), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error );
				}
			}
		}
		#endregion
		#region TagController

		/// <summary>
		/// A helper property that allows you to bind a user defined object to a UltraGridLayout.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false) ]
		public object Tag
		{
			get 
			{ 
				object tagObj = this.ViewState["Tag"];

				if (tagObj != null)			
					return tagObj; 
			
				return null; 
			}
			set 
			{ 
				this.ViewState["Tag"] = value;
			}
		}
		#endregion
		#region ViewTypeController
		/// <summary>
		/// Get or set the type of view
		/// </summary>
		[LocalizedCategory( "LC_Behavior")]
		[NotifyParentProperty(true)]
		[DefaultValue(Infragistics.WebUI.UltraWebGrid.ViewType.Flat)]
		[LocalizedDescription( "LD_UltraGridLayout_P_ViewType" )]
		public ViewType ViewType
		{
			get 
			{ 
				object viewTypeObj = this.ViewState["ViewType"];

				if (viewTypeObj != null)			
					return ( ViewType ) viewTypeObj; 
			
				return Infragistics.WebUI.UltraWebGrid.ViewType.Flat; 
			}
			set 
			{ 
				if ( this.ReadOnly == Infragistics.WebUI.UltraWebGrid.ReadOnly.NotSet || 
					value != Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy )
				{
					// if current value of ViewType is OutlookGroupBy and we are setting to something else
					// we need to set the group by sort columns of every band to not group by
					if ( this.ViewType == Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy && value != Infragistics.WebUI.UltraWebGrid.ViewType.OutlookGroupBy )
					{
						int i = 0;
						while (i < this.Bands.Count)
						{
							while (this.Bands[i].SortedColumns.Count > 0 && 
								this.Bands[i].SortedColumns[0].IsGroupByColumn )
							{
								this.Bands[i].SortedColumns[0].IsGroupByColumn = false;
							}
							i++;
						}
					}

					this.ViewState["ViewType"] = value;
				}
			}
		}
		#endregion
	}
}
