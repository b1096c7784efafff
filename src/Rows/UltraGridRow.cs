namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Globalization;
	using System.Text;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Xml.XPath;
	using Infragistics.WebUI.Shared;

	#endregion //Using directives

	#region UltraGridRow Class
	/// <summary>
	/// A row of the grid: its cells (one per column of its band), its child rows (the rows of the
	/// next band) and its links to the band, the parent collection and the parent row.
	/// </summary>
	public class UltraGridRow : KeyedObjectBase, IStateManager, IXPathDataNavigable, IXPathNavigable, IDisposable
	{
		private CellsCollection cells;
		private RowsCollection childRows;
		private UltraGridBand lastBand;
		private GridItemStyle style;
		private StateBag viewState;
		private bool isTrackingViewState;
		private bool inInitializeRowEvent;
		private bool hasMergedCells;
		private int renderIndex = -1;
		internal bool _isAddNewRow;
		internal bool _isFilterRow;
		internal ArrayList preregStyles = null;
		internal object dataItem;

		#region Constructors
		/// <summary>
		/// Constructor for the UltraGridRow class
		/// </summary>
		public UltraGridRow()
		{}

		/// <summary>
		/// Creates a row, tracking view state if asked.
		/// </summary>
		public UltraGridRow(bool bTrackViewState)
		{
			if (bTrackViewState)
				((IStateManager)this).TrackViewState();
		}
		#endregion

		#region ViewState
		/// <summary>
		/// The state bag of the row.
		/// </summary>
		protected StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if (this.isTrackingViewState)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>
		/// True once view state tracking has started.
		/// </summary>
		public bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}
		#endregion

		#region Links: collections, band, layout
		/// <summary>
		/// The cells of the row.
		/// </summary>
		public CellsCollection Cells
		{
			get
			{
				if (this.cells == null)
				{
					this.cells = new CellsCollection(this);
					if (this.isTrackingViewState)
						((IStateManager)this.cells).TrackViewState();
				}
				return this.cells;
			}
		}

		/// <summary>
		/// The child rows (created on first use).
		/// </summary>
		public virtual RowsCollection Rows
		{
			get
			{
				if (this.childRows == null)
				{
					this.childRows = new RowsCollection(this.isTrackingViewState);
					this.childRows.SetOwner(this);
				}
				return this.childRows;
			}
		}

		/// <summary>
		/// The child rows if they were created, else null.
		/// </summary>
		internal RowsCollection rows
		{
			get { return this.childRows; }
		}

		/// <summary>
		/// Replaces the child rows.
		/// </summary>
		public void setRows(RowsCollection rows)
		{
			this.childRows = rows;
			if (rows != null)
				rows.SetOwner(this);
		}

		/// <summary>
		/// True if the row has child rows.
		/// </summary>
		public bool HasChildRows
		{
			get { return this.childRows != null && this.childRows.Count > 0; }
		}

		/// <summary>
		/// The collection holding this row.
		/// </summary>
		public RowsCollection ParentCollection
		{
			get { return this.PrimaryCollection as RowsCollection; }
		}

		/// <summary>
		/// Makes the collection the parent collection of this row.
		/// </summary>
		public void setParentCollection(RowsCollection rows)
		{
			this.PrimaryCollection = rows;
			if (rows != null && rows.Band != null)
				this.lastBand = rows.Band;
		}

		/// <summary>
		/// The row owning the parent collection (null for root rows).
		/// </summary>
		public UltraGridRow ParentRow
		{
			get
			{
				RowsCollection rows = this.ParentCollection;
				return rows == null ? null : rows.Owner;
			}
		}

		/// <summary>
		/// The band of the row.
		/// </summary>
		public UltraGridBand Band
		{
			get
			{
				RowsCollection rows = this.ParentCollection;
				UltraGridBand band = rows == null ? null : rows.Band;
				if (band != null)
					this.lastBand = band;
				return band;
			}
		}

		/// <summary>
		/// The band the row last belonged to (used while the row is out of any collection).
		/// </summary>
		public UltraGridBand LastBand
		{
			get { return this.lastBand; }
		}

		/// <summary>
		/// The layout of the row's band.
		/// </summary>
		internal UltraGridLayout Layout
		{
			get
			{
				UltraGridBand band = this.Band != null ? this.Band : this.lastBand;
				return band == null ? null : band.Layout;
			}
		}

		/// <summary>
		/// The position of the row in its parent collection.
		/// </summary>
		public int Index
		{
			get
			{
				RowsCollection rows = this.ParentCollection;
				return rows == null ? -1 : rows.IndexOf(this);
			}
		}

		/// <summary>
		/// The position of the row among the data rows of its band in the whole grid, parents before their
		/// children: the index of its item in a templated column's CellItems.
		/// </summary>
		public int CollectionIndex
		{
			get
			{
				UltraGridRowsEnumerator rows = new UltraGridRowsEnumerator(this.Band);
				for (int count = 0; rows.MoveNext(); count++)
				{
					if (rows.Current == this)
						return count;
				}
				return this.Index;
			}
		}

		/// <summary>
		/// The next row in the parent collection, or null.
		/// </summary>
		public UltraGridRow NextRow
		{
			get
			{
				RowsCollection rows = this.ParentCollection;
				return rows == null ? null : rows[this.Index + 1];
			}
		}
		#endregion

		#region Data
		/// <summary>
		/// The data key of the row (an object[] for multi-field keys).
		/// </summary>
		public object DataKey
		{
			get { return this.ViewState["DataKey"]; }
			set { this.ViewState["DataKey"] = value; }
		}

		/// <summary>
		/// Rebuilds the data key from the cells of the band's data key columns.
		/// </summary>
		public void GenerateDataKey()
		{
			UltraGridBand band = this.Band != null ? this.Band : this.lastBand;
			if (band == null)
				return;
			string[] fields = band.DataKeyFieldResolved;
			if (fields == null || fields.Length == 0)
				return;

			object[] keys = new object[fields.Length];
			for (int i = 0; i < fields.Length; i++)
			{
				UltraGridColumn column = band.Columns.FromKey(fields[i]);
				if (column == null)
				{
					for (int j = 0; j < band.Columns.Count && column == null; j++)
					{
						if (string.Compare(band.Columns[j].BaseColumnName, fields[i], true, CultureInfo.InvariantCulture) == 0)
							column = band.Columns[j];
					}
				}
				if (column != null && column.Index < this.Cells.Count)
					keys[i] = this.Cells[column.Index].Value;
			}
			this.DataKey = keys.Length == 1 ? keys[0] : keys;
		}

		/// <summary>
		/// True if the data key of the row equals the key fields of the data item.
		/// </summary>
		public bool IsDataKeyEqual(object dataItem, string[] dataKeyFields)
		{
			if (dataItem == null || dataKeyFields == null || dataKeyFields.Length == 0)
				return false;
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(dataItem);
			object[] keys = this.DataKey as object[];
			if (keys == null)
				keys = new object[] { this.DataKey };
			if (keys.Length != dataKeyFields.Length)
				return false;
			for (int i = 0; i < keys.Length; i++)
			{
				PropertyDescriptor pd = props.Find(dataKeyFields[i], true);
				if (pd == null)
					return false;
				object v = pd.GetValue(dataItem);
				if (v is DBNull)
					v = null;
				if (!object.Equals(v, keys[i]) &&
					!(v != null && keys[i] != null && v.ToString() == keys[i].ToString()))
					return false;
			}
			return true;
		}

		/// <summary>
		/// The value of the row's cell in the column.
		/// </summary>
		public object GetCellValue(UltraGridColumn column)
		{
			if (column == null || column.Index < 0 || column.Index >= this.Cells.Count)
				return null;
			return this.Cells[column.Index].Value;
		}

		/// <summary>
		/// The text of the row's cell in the column.
		/// </summary>
		public string GetCellText(UltraGridColumn column)
		{
			if (column == null || column.Index < 0 || column.Index >= this.Cells.Count)
				return null;
			return this.Cells[column.Index].Text;
		}

		/// <summary>
		/// The change state of the row's data.
		/// </summary>
		public DataChanged DataChanged
		{
			get
			{
				object val = this.ViewState["DataChanged"];
				return val == null ? DataChanged.Unchanged : (DataChanged)val;
			}
			set { this.ViewState["DataChanged"] = value; }
		}

		/// <summary>
		/// A user value kept with the row.
		/// </summary>
		public string Tag
		{
			get { return (string)this.ViewState["Tag"]; }
			set { this.ViewState["Tag"] = value; }
		}

		/// <summary>
		/// The index of the row's item in the data source (-1 if not kept).
		/// </summary>
		public int DataSourceIndex
		{
			get
			{
				object val = this.ViewState["DataSourceIndex"];
				return val == null ? -1 : (int)val;
			}
			set { this.ViewState["DataSourceIndex"] = value; }
		}

		/// <summary>
		/// Marks the whole row state and its cells dirty so they are saved in view state.
		/// </summary>
		public void SetDirty()
		{
			if (this.viewState != null)
				this.viewState.SetDirty(true);
			if (this.cells != null)
				foreach (UltraGridCell cell in this.cells)
					cell.SetDirty();
		}

		/// <summary>
		/// True while the grid fires InitializeRow for this row.
		/// </summary>
		public bool InInitializeRowEvent
		{
			get { return this.inInitializeRowEvent; }
			set { this.inInitializeRowEvent = value; }
		}
		#endregion

		#region Kind of row
		/// <summary>
		/// True for the add-new row.
		/// </summary>
		public bool IsAddNewRow
		{
			get { return this._isAddNewRow; }
			set { this._isAddNewRow = value; }
		}

		/// <summary>
		/// True for the filter row.
		/// </summary>
		public bool IsFilterRow
		{
			get { return this._isFilterRow; }
			set { this._isFilterRow = value; }
		}
		#endregion

		#region State: hidden, expanded, selected, active
		/// <summary>
		/// Hides the row.
		/// </summary>
		public bool Hidden
		{
			get
			{
				object val = this.ViewState["Hidden"];
				return val != null && (bool)val;
			}
			set { this.ViewState["Hidden"] = value; }
		}

		/// <summary>
		/// True if the row's child rows are shown.
		/// </summary>
		public bool Expanded
		{
			get
			{
				object val = this.ViewState["Expanded"];
				return val != null && (bool)val;
			}
			set { this.ViewState["Expanded"] = value; }
		}

		/// <summary>
		/// Shows the expand indicator even if child rows are not loaded yet.
		/// </summary>
		public bool ShowExpand
		{
			get
			{
				object val = this.ViewState["ShowExpand"];
				return val != null && (bool)val;
			}
			set { this.ViewState["ShowExpand"] = value; }
		}

		/// <summary>
		/// True if the client asked in this postback to expand the row.
		/// </summary>
		public bool IsExpanding()
		{
			UltraGridLayout layout = this.Layout;
			if (layout == null || layout.StateChanges == null)
				return false;
			for (int i = 0; i < layout.StateChanges.Count; i++)
			{
				StateChange change = layout.StateChanges[i];
				// The tag is set where DBBinding resolved the change (automatic load on demand);
				// otherwise the posted level is compared.
				if (change.Type == "ExpandedRows" && (change.InternalTag == this ||
					change.InternalTag == null && change.Level == this.GetRowLevel(true).Substring(1)))
					return true;
			}
			return false;
		}

		/// <summary>
		/// Selects the row (adds it to the layout's SelectedRows) as the band's row select type allows.
		/// </summary>
		public bool Selected
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return layout != null && layout.SelectedRows.Contains(this);
			}
			set
			{
				UltraGridLayout layout = this.Layout;
				if (layout == null)
					return;
				if (value)
				{
					UltraGridBand band = this.Band != null ? this.Band : this.lastBand;
					SelectType selectType = band == null ? SelectType.Default : band.SelectTypeRow;
					if (selectType == SelectType.Default)
						selectType = layout.SelectTypeRowDefault;
					if (selectType == SelectType.Default || selectType == SelectType.None)
						return;
					if (selectType == SelectType.Single)
						layout.SelectedRows.Clear();
					layout.SelectedRows.Add(this);
				}
				else
					layout.SelectedRows.Remove(this);
			}
		}

		/// <summary>
		/// Makes this row the active row.
		/// </summary>
		public void Activate()
		{
			UltraGridLayout layout = this.Layout;
			if (layout != null)
				layout.ActiveRow = this;
		}
		#endregion

		#region Filtering
		/// <summary>
		/// The column filters that apply to this row: the band's (all rows in band) or
		/// the parent collection's (sibling rows only).
		/// </summary>
		public ColumnFiltersCollection CurrentFilterScope
		{
			get
			{
				UltraGridBand band = this.Band;
				if (band == null)
					return null;
				if (band.RowFilterModeResolved == RowFilterMode.AllRowsInBand)
					return band.ColumnFilters;
				RowsCollection rows = this._isFilterRow && this.ParentRow != null ? this.ParentRow.Rows : this.ParentCollection;
				return rows == null ? null : rows.ColumnFilters;
			}
		}

		/// <summary>
		/// True if the column filters hide the row.
		/// </summary>
		public bool IsFilteredOut()
		{
			return this.IsFilteredOut(this.ParentCollection);
		}

		/// <summary>
		/// True if the column filters hide the row, taking sibling filters from the given rows.
		/// </summary>
		public bool IsFilteredOut(RowsCollection rows)
		{
			UltraGridBand band = this.Band != null ? this.Band : (rows != null ? rows.Band : null);
			if (band == null || this is GroupByRow || this._isAddNewRow || this._isFilterRow ||
				band.AllowRowFilteringResolved == RowFiltering.No)
				return false;

			if (band.RowFilterModeResolved == RowFilterMode.AllRowsInBand)
				return band.HasColumnFilters && !band.ColumnFilters.MeetsCriteria(this);

			return rows != null && rows.HasColumnFilters && !rows.ColumnFilters.MeetsCriteria(this);
		}
		#endregion

		#region Search
		/// <summary>
		/// Searches this row's cells for the grid's search string from the start of the row.
		/// </summary>
		public UltraGridCell Find()
		{
			return this.FindFrom(-1);
		}

		/// <summary>
		/// Searches this row's cells for the grid's search string after the last found cell.
		/// </summary>
		public UltraGridCell FindNext()
		{
			UltraGridLayout layout = this.Layout;
			if (layout == null)
				return null;
			UltraGridCell last = layout.Grid.lastSearchedCell;
			int start = last != null && last.Row == this ? this.Cells.IndexOf(last) : -1;
			return this.FindFrom(start);
		}

		private UltraGridCell FindFrom(int start)
		{
			UltraGridLayout layout = this.Layout;
			if (layout == null || layout.Grid.lookingString == null)
				return null;
			UltraWebGrid grid = layout.Grid;
			string looking = grid.lookingString.ToLower(CultureInfo.CurrentCulture);
			int count = this.Cells.Count;
			int step = grid.backwardSearch ? -1 : 1;
			if (grid.backwardSearch && start < 0)
				start = count;
			for (int i = start + step; i >= 0 && i < count; i += step)
			{
				UltraGridCell cell = this.Cells[i];
				UltraGridColumn column = cell.Column;
				if (column != null && (column.Hidden || column.ServerOnly))
					continue;
				// Same rule as UltraGridColumn.Find: the value's text equals or starts with the string.
				object value = cell.Value;
				if (value == null)
					continue;
				string text = value.ToString().ToLower(CultureInfo.CurrentCulture);
				if (grid.findExact ? text == looking : text.StartsWith(looking))
				{
					grid.lastSearchedCell = cell;
					return cell;
				}
			}
			return null;
		}
		#endregion

		#region Levels and ids
		/// <summary>
		/// The path of the row: "_" followed by the indexes from the root row down, joined by "_".
		/// </summary>
		public string GetRowLevel()
		{
			return this.GetRowLevel(true);
		}

		/// <summary>
		/// The path of the row ("_0_2"). With includeGroupRows false, group-by rows are left out.
		/// </summary>
		public string GetRowLevel(bool includeGroupRows)
		{
			StringBuilder sb = new StringBuilder();
			for (UltraGridRow row = this; row != null; row = row.ParentRow)
			{
				if (!includeGroupRows && row is GroupByRow && row != this)
					continue;
				sb.Insert(0, row.Index.ToString(CultureInfo.InvariantCulture));
				sb.Insert(0, '_');
			}
			return sb.ToString();
		}

		/// <summary>
		/// The row path with the root index counted over all pages.
		/// </summary>
		public string GetPageRowLevel(UltraGridLayout layout)
		{
			string level = this.GetRowLevel(true);
			if (layout == null || !layout.Pager.AllowPaging || layout.EnableInternalRowsManagement ||
				layout.Pager.AllowCustomPaging || layout.Pager.CurrentPageIndex <= 1)
				return level;
			string[] parts = level.Substring(1).Split('_');
			parts[0] = (int.Parse(parts[0], CultureInfo.InvariantCulture) +
				(layout.Pager.CurrentPageIndex - 1) * layout.Pager.PageSize).ToString(CultureInfo.InvariantCulture);
			return "_" + string.Join("_", parts);
		}

		/// <summary>
		/// The client id of the row.
		/// </summary>
		public string GetRowId()
		{
			UltraGridLayout layout = this.Layout;
			string prefix = layout == null ? string.Empty : layout.Name;
			return prefix + (this is GroupByRow ? "_gr" : "_r") + this.GetRowLevel(true);
		}

		/// <summary>
		/// The row number shown in the row selector (-1 for none); counts continuously
		/// through the band or restarts per data island.
		/// </summary>
		public long GetRowNumber()
		{
			UltraGridBand band = this.Band;
			if (band == null)
				return -1;
			switch (band.AllowRowNumberingResolved)
			{
				case RowNumbering.Continuous:
					return ++band.CurrentRowNumber;
				case RowNumbering.ByDataIsland:
					return ++this.ParentCollection.CurrentRowNumber;
			}
			return -1;
		}
		#endregion

		#region Rendering helpers
		/// <summary>
		/// The position at which the row was rendered.
		/// </summary>
		public int RenderIndex
		{
			get { return this.renderIndex; }
			set { this.renderIndex = value; }
		}

		/// <summary>
		/// True if a cell of this row is merged with one of another row.
		/// </summary>
		public bool HasMergedCells
		{
			get { return this.hasMergedCells; }
			set { this.hasMergedCells = value; }
		}

		/// <summary>
		/// True for every second row of the parent collection.
		/// </summary>
		public bool IsAlternate()
		{
			return this.Index % 2 == 1;
		}

		/// <summary>
		/// True for every second rendered row.
		/// </summary>
		public bool IsAlternateRender()
		{
			return (this.renderIndex >= 0 ? this.renderIndex : this.Index) % 2 == 1;
		}

		/// <summary>
		/// The style of the row.
		/// </summary>
		public GridItemStyle Style
		{
			get
			{
				if (this.style == null)
				{
					UltraGridLayout layout = this.Layout;
					this.style = new GridItemStyle(this.isTrackingViewState, layout == null ? null : layout.Grid);
				}
				return this.style;
			}
		}

		/// <summary>
		/// True if the row style was created.
		/// </summary>
		public bool HasStyle
		{
			get { return this.style != null; }
		}

		/// <summary>
		/// The height of the row.
		/// </summary>
		public Unit Height
		{
			get
			{
				object val = this.ViewState["Height"];
				return val == null ? Unit.Empty : (Unit)val;
			}
			set { this.ViewState["Height"] = value; }
		}

		/// <summary>
		/// The row height, else the band's row height.
		/// </summary>
		public Unit HeightResolved
		{
			get
			{
				if (!this.Height.IsEmpty)
					return this.Height;
				UltraGridBand band = this.Band;
				return band == null ? Unit.Empty : band.RowHeightResolved;
			}
		}

		/// <summary>
		/// The resolved height as written for the document type: in standards mode the
		/// vertical borders and padding of the row style are taken off.
		/// </summary>
		public Unit GetHeightResolvedDTD(bool standardsMode)
		{
			Unit height = this.HeightResolved;
			if (!standardsMode || height.IsEmpty || !this.HasStyle)
				return height;
			return GridItemStyle.CalcHeightMinus(this.style, height);
		}

		/// <summary>
		/// How the user may size the row.
		/// </summary>
		public AllowSizing Sizing
		{
			get
			{
				object val = this.ViewState["Sizing"];
				return val == null ? AllowSizing.NotSet : (AllowSizing)val;
			}
			set { this.ViewState["Sizing"] = value; }
		}

		/// <summary>
		/// The app-styling participant of the row (its band).
		/// </summary>
		internal virtual IParticipateInAppStyling AppStylingParticipant
		{
			get
			{
				UltraGridBand band = this.Band;
				return band == null ? null : band.AppStylingParticipant;
			}
		}
		#endregion

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
			if (this.cells != null)
				((IStateManager)this.cells).TrackViewState();
			if (this.childRows != null)
				((IStateManager)this.childRows).TrackViewState();
			if (this.style != null)
				((IStateManager)this.style).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[4];
			state[0] = this.viewState == null ? null : ((IStateManager)this.viewState).SaveViewState();
			state[1] = this.cells == null ? null : ((IStateManager)this.cells).SaveViewState();
			state[2] = this.childRows == null ? null : ((IStateManager)this.childRows).SaveViewState();
			state[3] = this.style == null ? null : ((IStateManager)this.style).SaveViewState();
			return state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null)
				return;
			if (state[0] != null)
				((IStateManager)this.ViewState).LoadViewState(state[0]);
			if (state[1] != null)
				((IStateManager)this.Cells).LoadViewState(state[1]);
			if (state[2] != null)
				((IStateManager)this.Rows).LoadViewState(state[2]);
			if (state[3] != null)
				((IStateManager)this.Style).LoadViewState(state[3]);
		}

		#endregion IStateManager implementation

		#region IXPathDataNavigable Members

		XPathNavigator IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			return name == "level" ? this.GetRowLevel(true).Substring(1) : null;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			return index == 0 ? this.GetRowLevel(true).Substring(1) : null;
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			return name == "level" ? 0 : -1;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			return index == 0 ? "level" : null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get { return true; }
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			return this.Cells;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			RowsCollection rows = this.ParentCollection;
			return rows == null ? this : rows[0];
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			return this.NextRow;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.ParentCollection;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			RowsCollection rows = this.ParentCollection;
			return rows == null ? null : rows[this.Index - 1];
		}

		bool IXPathDataNavigable.HasChildren
		{
			get { return this.Cells.Count > 0; }
		}

		string IXPathDataNavigable.LocalName
		{
			get { return "Row"; }
		}

		string IXPathDataNavigable.Value
		{
			get { return null; }
		}

		XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

		#endregion

		#region IDisposable implementation
		/// <summary>
		/// Disposes the child rows and drops references.
		/// </summary>
		public void Dispose()
		{
			if (this.childRows != null)
				this.childRows.Dispose();
			this.childRows = null;
			this.cells = null;
			this.lastBand = null;
			this.PrimaryCollection = null;
		}
		#endregion
	}
	#endregion //UltraGridRow Class
}
