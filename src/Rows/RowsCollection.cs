namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Globalization;
	using System.Web.UI;
	using System.Xml.XPath;
	using Infragistics.WebUI.Shared;

	#endregion //Using directives

	#region RowsCollection Class
	/// <summary>
	/// The rows of a band under one parent (the root rows, the child rows of a row, or the rows of a group).
	/// </summary>
	public class RowsCollection : KeyedObjectCollectionBase, IStateManager, IDisposable
	{
		private UltraGridBand band;
		private UltraGridRow owner;
		private ColumnFiltersCollection columnFilters;
		private Hashtable footerTexts;
		private bool isTrackingViewState = false;
		private int cellItemCounter = 0;
		internal ArrayList changes = new ArrayList();

		#region Constructors
		/// <summary>
		/// Constructor for the RowsCollection class
		/// </summary>
		public RowsCollection()
		{}

		/// <summary>
		/// Creates a rows collection, tracking view state if asked.
		/// </summary>
		public RowsCollection(bool bTrackViewState)
		{
			if (bTrackViewState)
				((IStateManager)this).TrackViewState();
		}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the row at the given position, or null.
		/// </summary>
		public UltraGridRow this[int index]
		{
			get { return (UltraGridRow)this.GetItem(index); }
			set
			{
				if (index >= 0 && index < this.Count)
				{
					this.InternalRemoveAt(index);
					this.InternalInsert(index, value);
				}
			}
		}

		/// <summary>
		/// The band of the rows; for child rows without one set, the band below the owner row's band.
		/// </summary>
		public UltraGridBand Band
		{
			get
			{
				if (this.band == null && this.owner != null)
				{
					UltraGridBand ownerBand = this.owner.Band;
					if (ownerBand != null && ownerBand.Layout != null && ownerBand.Index + 1 < ownerBand.Layout.Bands.Count)
						this.band = ownerBand.Layout.Bands[ownerBand.Index + 1];
				}
				return this.band;
			}
			set { this.band = value; }
		}

		/// <summary>
		/// The row owning these rows (null for the root rows).
		/// </summary>
		public UltraGridRow Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// The running row number used by ByDataIsland row numbering while rendering.
		/// </summary>
		public long CurrentRowNumber = 0;

		/// <summary>
		/// The filters applied to these sibling rows (RowFilterMode SiblingRowsOnly).
		/// </summary>
		public ColumnFiltersCollection ColumnFilters
		{
			get
			{
				if (this.columnFilters == null)
				{
					this.columnFilters = new ColumnFiltersCollection();
					if (this.isTrackingViewState)
						((IStateManager)this.columnFilters).TrackViewState();
				}
				if (this.columnFilters.Owner == null)
					this.columnFilters.SetOwner(this);
				return this.columnFilters;
			}
		}

		/// <summary>
		/// True if filters were set on these rows.
		/// </summary>
		public bool HasColumnFilters
		{
			get { return this.columnFilters != null && this.columnFilters.Count > 0; }
		}

		/// <summary>
		/// True once view state tracking has started.
		/// </summary>
		public bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// The number of rows already present (kept from view state) that binding refills in place.
		/// </summary>
		public int CountPlanes
		{
			get { return this.Count; }
		}
		#endregion

		#region Owner / filters
		/// <summary>
		/// Sets the row owning these rows.
		/// </summary>
		public void SetOwner(UltraGridRow owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Sets the row owning these rows.
		/// </summary>
		public void setOwner(UltraGridRow owner)
		{
			this.SetOwner(owner);
		}

		/// <summary>
		/// Replaces the filters of these rows.
		/// </summary>
		public void setColumnFilters(ColumnFiltersCollection filters)
		{
			this.columnFilters = filters;
			if (filters != null)
				filters.SetOwner(this);
		}
		#endregion

		#region Add / Insert / Remove
		/// <summary>
		/// Appends a row (a new row: marked Added, change recorded, its key and the values set before kept in view state).
		/// </summary>
		public void Add(UltraGridRow row)
		{
			this.Add(row, true, true);
			row.DataChanged = DataChanged.Added;
			row.GenerateDataKey();
			row.SetDirty();
		}

		/// <summary>
		/// Appends a row.
		/// </summary>
		/// <param name="row">The row.</param>
		/// <param name="setParentCollection">Make this collection the row's parent collection.</param>
		/// <param name="recordChange">Record the addition in the change log.</param>
		public void Add(UltraGridRow row, bool setParentCollection, bool recordChange)
		{
			if (recordChange && this.isTrackingViewState)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)this.Count, 0));
			this.InternalAdd(row);
			if (setParentCollection)
				row.setParentCollection(this);
		}

		/// <summary>
		/// Appends a row created from a data item.
		/// </summary>
		public void Add(UltraGridRow row, bool setParentCollection, bool recordChange, object dataItem)
		{
			row.dataItem = dataItem;
			this.Add(row, setParentCollection, recordChange);
		}

		/// <summary>
		/// Appends a row without recording a change.
		/// </summary>
		public void InternalAdd(UltraGridRow row)
		{
			base.InternalAdd(row);
			if (this.isTrackingViewState)
				((IStateManager)row).TrackViewState();
		}

		/// <summary>
		/// Inserts a row without recording a change.
		/// </summary>
		public void InternalInsert(int index, UltraGridRow row)
		{
			base.InternalInsert(index, row);
			if (this.isTrackingViewState)
				((IStateManager)row).TrackViewState();
			row.setParentCollection(this);
		}

		/// <summary>
		/// Removes a row without recording a change.
		/// </summary>
		public void InternalRemove(UltraGridRow row)
		{
			base.InternalRemove(row);
		}

		/// <summary>
		/// Inserts a row (change recorded).
		/// </summary>
		public void Insert(int index, UltraGridRow row)
		{
			this.Insert(index, row, true);
		}

		/// <summary>
		/// Inserts a row, recording the change if asked.
		/// </summary>
		public void Insert(int index, UltraGridRow row, bool recordChange)
		{
			if (recordChange && this.isTrackingViewState)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)index, 0));
			this.InternalInsert(index, row);
		}

		/// <summary>
		/// Removes a row (change recorded).
		/// </summary>
		public void Remove(UltraGridRow row)
		{
			this.Remove(row, true);
		}

		/// <summary>
		/// Removes a row, recording the change if asked.
		/// </summary>
		public void Remove(UltraGridRow row, bool recordChange)
		{
			int index = this.IndexOf(row);
			if (index == -1)
				return;
			if (recordChange && this.isTrackingViewState)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)index, 0));
			this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes the row at the given position.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index >= 0 && index < this.Count)
				this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes all rows.
		/// </summary>
		public void Clear()
		{
			this.Clear(false, true);
		}

		/// <summary>
		/// Removes all rows, disposing them if asked.
		/// </summary>
		public void Clear(bool disposeRows)
		{
			this.Clear(disposeRows, true);
		}

		/// <summary>
		/// Removes all rows, disposing them and recording the change if asked.
		/// </summary>
		public void Clear(bool disposeRows, bool recordChange)
		{
			if (recordChange && this.isTrackingViewState && this.Count > 0)
				this.RecordChange(UltraWebGrid.CreateCollectionChangeTriplet(2, 0, 0));
			object[] rows = this.InnerList.ToArray();
			this.InternalClear();
			if (disposeRows)
			{
				foreach (UltraGridRow row in rows)
					row.Dispose();
			}
		}
		#endregion

		#region Change log
		/// <summary>
		/// Appends a change triplet (see UltraWebGrid.CreateCollectionChangeTriplet) to the change log.
		/// </summary>
		public void RecordChange(ulong change)
		{
			this.changes.Add(change);
		}

		/// <summary>
		/// Takes over the change log of another collection.
		/// </summary>
		public void CopyChanges(ArrayList changes)
		{
			if (changes != null && changes != this.changes)
				this.changes.AddRange(changes);
		}
		#endregion

		#region Lookup
		/// <summary>
		/// Returns the row at the given position (null if out of range and allowNull).
		/// </summary>
		public UltraGridRow GetRow(int index, bool allowNull)
		{
			if ((index < 0 || index >= this.Count) && !allowNull)
				throw new ArgumentOutOfRangeException("index");
			return this[index];
		}

		/// <summary>
		/// Returns the existing row at the given position, refilled by data binding.
		/// </summary>
		public UltraGridRow GetRowPlane(int index)
		{
			return this[index];
		}

		/// <summary>
		/// Returns the row whose data key equals the given key values.
		/// </summary>
		public UltraGridRow FromDataKey(string[] dataKeys)
		{
			if (dataKeys == null)
				return null;
			foreach (UltraGridRow row in this.InnerList)
			{
				object key = row.DataKey;
				object[] keys = key as object[];
				if (keys == null)
					keys = new object[] { key };
				// A single-field key is matched against the first value only (ResolveRowLevel passes
				// the keys of the whole row path then).
				if (key is object[] ? keys.Length != dataKeys.Length : dataKeys.Length == 0)
					continue;
				bool equal = true;
				for (int i = 0; equal && i < keys.Length; i++)
					equal = string.Equals(keys[i] == null ? string.Empty : Convert.ToString(keys[i], CultureInfo.InvariantCulture), dataKeys[i]);
				if (equal)
					return row;
			}
			return null;
		}

		/// <summary>
		/// Returns the row at a path of indexes separated by '_' (e.g. "0_2_1").
		/// </summary>
		public UltraGridRow GetRowFromPath(string path)
		{
			if (path == null || path.Length == 0)
				return null;
			RowsCollection rows = this;
			UltraGridRow row = null;
			foreach (string part in path.Split('_'))
			{
				int index;
				if (rows == null || !int.TryParse(part, out index))
					return null;
				row = rows.GetRow(index, true);
				if (row == null)
					return null;
				rows = row.HasChildRows ? row.Rows : null;
			}
			return row;
		}
		#endregion

		#region Sort
		/// <summary>
		/// Sorts the rows by the band's sorted columns with the first sorted column's sorting algorithm and implementation.
		/// </summary>
		public void Sort()
		{
			UltraGridBand band = this.Band;
			if (band == null || band.SortedColumns.Count == 0 || this.Count < 2)
				return;

			UltraGridColumn first = band.SortedColumns[0];
			SortRowsCollection impl = first.SortImplementationResolved;
			if (impl == null)
				impl = new SortRowsCollection();
			impl.Sort(this.InnerList, new RowComparer(band), first.SortingAlgorithmResolved);
		}

		/// <summary>
		/// True when the column's rows are sorted and grouped by their text, ignoring case: a case-insensitive
		/// column of strings, or a drop-down list showing its value list's text.
		/// </summary>
		internal static bool ComparesText(UltraGridColumn column)
		{
			return column.SortCaseSensitiveResolved == DefaultableBoolean.False &&
				(column.internalDataType == typeof(string) ||
				(column.ValueList != null &&
				  (column.ValueList.ValueListItems.Count > 0 || column.ValueList.WebCombo != null) &&
				  column.Type == ColumnType.DropDownList &&
				  (column.ValueList.DisplayStyle == ValueListDisplayStyle.DataValue || column.ValueList.DisplayStyle == ValueListDisplayStyle.DisplayText)));
		}

		/// <summary>
		/// Compares rows by the band's sorted columns.
		/// </summary>
		private class RowComparer : IComparer
		{
			private UltraGridColumn[] columns;

			internal RowComparer(UltraGridBand band)
			{
				this.columns = new UltraGridColumn[band.SortedColumns.Count];
				for (int i = 0; i < this.columns.Length; i++)
					this.columns[i] = band.SortedColumns[i];
			}

			public int Compare(object x, object y)
			{
				UltraGridRow r1 = (UltraGridRow)x, r2 = (UltraGridRow)y;
				foreach (UltraGridColumn column in this.columns)
				{
					int result = CompareCells(r1, r2, column);
					if (result != 0)
						return column.SortIndicator == SortIndicator.Descending ? -result : result;
				}
				return 0;
			}

			private static int CompareCells(UltraGridRow r1, UltraGridRow r2, UltraGridColumn column)
			{
				object v1 = r1.GetCellValue(column), v2 = r2.GetCellValue(column);
				if (v1 is DBNull) v1 = null;
				if (v2 is DBNull) v2 = null;
				if (v1 == null || v2 == null)
					return (v1 == null ? 0 : 1) - (v2 == null ? 0 : 1);

				if (v1 is string || ComparesText(column) || v1.GetType() != v2.GetType() || !(v1 is IComparable))
				{
					bool ignoreCase = column.SortCaseSensitiveResolved == DefaultableBoolean.False;
					return string.Compare(r1.GetCellText(column), r2.GetCellText(column), ignoreCase, CultureInfo.CurrentCulture);
				}
				return ((IComparable)v1).CompareTo(v2);
			}
		}
		#endregion

		#region Footer text
		/// <summary>
		/// Sets the footer text of a column for these rows (e.g. in InitializeFooter).
		/// </summary>
		public void SetFooterText(int columnIndex, string text)
		{
			if (this.footerTexts == null)
				this.footerTexts = new Hashtable();
			this.footerTexts[columnIndex] = text;
		}

		/// <summary>
		/// True if these rows, or the column, have footer text for the column.
		/// </summary>
		public bool HasFooterText(int columnIndex)
		{
			string text = this.GetFooterText(columnIndex);
			return text != null && text.Length > 0;
		}

		/// <summary>
		/// The footer text of a column for these rows; if none was set, the result of the footer's formula,
		/// the footer's summary of these rows, or the column's FooterText.
		/// </summary>
		public string GetFooterText(int columnIndex)
		{
			if (this.footerTexts != null && this.footerTexts.ContainsKey(columnIndex))
				return (string)this.footerTexts[columnIndex];
			UltraGridBand band = this.Band;
			if (band == null || columnIndex < 0 || columnIndex >= band.Columns.Count)
				return null;
			UltraGridColumn column = band.Columns[columnIndex];
			if (column.Footer.HasActiveFormula && column.Footer.CalcReference.HasCalcValue)
				return column.GetFormattedText(column.Footer.CalcReference.CalcValue);
			if (column.FooterTotal != SummaryInfo.Text)
				return GridRendererBase.ColumnFooterSummary(this, column, column.FooterTotal);
			return column.FooterText;
		}
		#endregion

		#region Misc
		/// <summary>
		/// Returns an ID for a templated cell item, unique within the grid.
		/// </summary>
		public string GenerateCellItemID(CellItem cellItem)
		{
			string level = this.owner == null ? string.Empty : this.owner.GetRowLevel(true);
			return "ci" + level + "_" + (this.cellItemCounter++).ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Tells the calc manager that a cell's value changed.
		/// </summary>
		public void NotifyCalcManager_ValueChanged(UltraGridCell cell)
		{
			UltraGridBand band = this.Band;
			UltraGridLayout layout = band == null ? null : band.Layout;
			if (layout != null && layout.CalcManager != null && !layout.CalcManagerNotificationsSuspended
				&& cell.CalcReference != null && !cell.CalcReference.IsSettingCalcValue)
				layout.CalcManager.NotifyValueChanged(cell.CalcReference);
		}

		/// <summary>
		/// Passes every row (depth first) to the exporter; false if it aborted.
		/// </summary>
		public bool InternalTraverseRowsHelper(IUltraGridExporter exporter)
		{
			foreach (UltraGridRow row in this.InnerList)
			{
				if (!exporter.ProcessRow(row))
					return false;
				if (row.HasChildRows && !row.Rows.InternalTraverseRowsHelper(exporter))
					return false;
			}
			return true;
		}

		/// <summary>
		/// Disposes the rows and drops references.
		/// </summary>
		public void Dispose()
		{
			foreach (UltraGridRow row in this.InnerList.ToArray())
				row.Dispose();
			this.InternalClear();
			this.owner = null;
			this.band = null;
		}
		#endregion

		#region XPath navigation
		/// <exclude />
		protected override string GetLocalName()
		{
			return "Rows";
		}

		/// <exclude />
		protected override IXPathDataNavigable GetParentNode()
		{
			if (this.owner != null)
				return this.owner;
			return this.Band == null || this.Band.Layout == null ? null : this.Band.Layout.Grid;
		}

		/// <summary>
		/// Child rows come after the owner row's cells; the top level rows after the layout.
		/// </summary>
		protected override IXPathDataNavigable GetFirstSiblingNode()
		{
			if (this.owner != null)
				return this.owner.Cells;
			return this.Band == null || this.Band.Layout == null ? (IXPathDataNavigable)this : this.Band.Layout;
		}

		/// <summary>
		/// Child rows come after the owner row's cells; the top level rows after the bands (or the layout).
		/// </summary>
		protected override IXPathDataNavigable GetPreviousSiblingNode()
		{
			if (this.owner != null)
				return this.owner.Cells;
			UltraGridLayout layout = this.Band == null ? null : this.Band.Layout;
			if (layout == null)
				return null;
			return layout.Bands.Count > 0 ? (IXPathDataNavigable)layout.Bands : layout;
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
			foreach (IStateManager row in this.InnerList)
				row.TrackViewState();
			if (this.columnFilters != null)
				((IStateManager)this.columnFilters).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] rowStates = new object[this.Count];
			bool[] groupRows = new bool[this.Count];
			for (int i = 0; i < rowStates.Length; i++)
			{
				rowStates[i] = ((IStateManager)this.InnerList[i]).SaveViewState();
				groupRows[i] = this.InnerList[i] is GroupByRow;
			}
			object filters = this.columnFilters == null ? null : ((IStateManager)this.columnFilters).SaveViewState();
			if (rowStates.Length == 0 && filters == null && this.footerTexts == null)
				return null;
			return new object[] { rowStates, filters, groupRows, this.footerTexts };
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null)
				return;
			object[] rowStates = (object[])state[0];
			bool[] groupRows = (bool[])state[2];
			while (this.Count < rowStates.Length)
			{
				UltraGridRow row = groupRows[this.Count] ? new GroupByRow(this.isTrackingViewState) : new UltraGridRow(this.isTrackingViewState);
				this.InternalAdd(row);
				row.setParentCollection(this);
			}
			for (int i = 0; i < rowStates.Length; i++)
				((IStateManager)this.InnerList[i]).LoadViewState(rowStates[i]);
			if (state[1] != null)
				((IStateManager)this.ColumnFilters).LoadViewState(state[1]);
			if (state[3] != null)
				this.footerTexts = (Hashtable)state[3];
		}

		#endregion IStateManager implementation
	}
	#endregion //RowsCollection Class
}
