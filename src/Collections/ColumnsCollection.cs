namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#endregion //Using directives

	#region ColumnsCollection Class
	/// <summary>
	/// ColumnsCollection - the UltraGridColumn objects of a band.
	/// </summary>
	[Serializable]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class ColumnsCollection : KeyedObjectCollectionBase, IStateManager, ISupportRollback, IDisposable
	{
		private UltraGridBand band = null;
		private bool isInitialized = false;
		private bool isTrackingViewState = false;
		private ArrayList backup = null;

		/// <summary>
		/// Structural changes (add, remove, move) recorded while tracking view state.
		/// </summary>
		internal ArrayList changes = new ArrayList();

		#region Constructors
		/// <summary>
		/// Constructor for the ColumnsCollection class
		/// </summary>
		public ColumnsCollection()
		{}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// The band owning the columns.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{
			get { return this.band; }
		}

		internal void setBand(UltraGridBand band)
		{
			this.band = band;
		}

		/// <summary>
		/// Returns the column at the given position, or null.
		/// </summary>
		public UltraGridColumn this[int index]
		{
			get { return (UltraGridColumn)this.GetItem(index); }
		}

		/// <summary>
		/// True once the grid has initialized the columns (OnInit).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInitialized
		{
			get { return this.isInitialized; }
		}

		/// <summary>
		/// True while changes to the columns are tracked in view state.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// Number of columns sent to the client (all but the server-only ones).
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ClientCount
		{
			get
			{
				int count = 0;
				foreach (UltraGridColumn column in this.InnerList)
				{
					if (!column.ServerOnly)
						count++;
				}
				return count;
			}
		}

		#endregion Properties

		#region Add / Insert

		/// <summary>
		/// Adds the given column at the end of the collection.
		/// </summary>
		/// <returns>The index of the column.</returns>
		public virtual int Add(UltraGridColumn webGridColumn)
		{
			this.Insert(this.Count, webGridColumn, true);
			return this.Count - 1;
		}

		/// <summary>
		/// Creates a column with the given key and adds it to the collection.
		/// </summary>
		/// <returns>The index of the new column.</returns>
		public virtual int Add(string key)
		{
			UltraGridColumn column = new UltraGridColumn(this.isTrackingViewState);
			column.Key = key;
			return this.Add(column);
		}

		/// <summary>
		/// Creates a column with the given key and header caption and adds it to the collection.
		/// </summary>
		/// <returns>The index of the new column.</returns>
		public virtual int Add(string key, string headerText)
		{
			UltraGridColumn column = new UltraGridColumn(this.isTrackingViewState);
			column.Key = key;
			column.HeaderText = headerText;
			return this.Add(column);
		}

		/// <summary>
		/// Inserts the column at the given position.
		/// </summary>
		public virtual void Insert(int index, UltraGridColumn webGridColumn)
		{
			this.Insert(index, webGridColumn, true);
		}

		/// <summary>
		/// Inserts the column at the given position; updateState false leaves the view state change list alone (column moves).
		/// </summary>
		public void Insert(int index, UltraGridColumn column, bool updateState)
		{
			if (updateState && this.isTrackingViewState)
			{
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)index, ObjectType(column)));
				if (!((IStateManager)column).IsTrackingViewState)
					((IStateManager)column).TrackViewState();
				column.SetDirty();
			}

			this.InternalInsert(index, column);
			column.setPrimaryCollection(this);
		}

		// object type of a column in the change triplets: 1 for a templated column
		private static ushort ObjectType(UltraGridColumn column)
		{
			return (ushort)(column is TemplatedColumn ? 1 : 0);
		}

		#endregion Add / Insert

		#region Remove / Clear

		/// <summary>
		/// Removes the column from the collection.
		/// </summary>
		public virtual void Remove(UltraGridColumn webGridColumn)
		{
			int index = this.index(webGridColumn);
			if (index != -1)
				this.RemoveAt(index, true);
		}

		/// <summary>
		/// Removes the column at the given position.
		/// </summary>
		public virtual void RemoveAt(int index)
		{
			this.RemoveAt(index, true);
		}

		/// <summary>
		/// Removes the column at the given position; updateState false leaves the view state change list alone (column moves).
		/// </summary>
		public void RemoveAt(int index, bool updateState)
		{
			if (index < 0 || index >= this.Count)
				return;

			if (updateState && this.isTrackingViewState)
				this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)index, 0));

			this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes all columns.
		/// </summary>
		public virtual void Clear()
		{
			if (this.isTrackingViewState)
			{
				for (int i = this.Count - 1; i >= 0; i--)
					this.changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)i, 0));
			}
			this.InternalClear();
		}

		#endregion Remove / Clear

		#region Lookup

		/// <summary>
		/// Returns the position of the column, or -1.
		/// </summary>
		public int IndexOf(UltraGridColumn column)
		{
			return this.InnerList.IndexOf(column);
		}

		/// <summary>
		/// Returns the position of the column, or -1.
		/// </summary>
		internal int index(UltraGridColumn column)
		{
			return this.InnerList.IndexOf(column);
		}

		/// <summary>
		/// Returns true if the column is in the collection.
		/// </summary>
		public bool Contains(UltraGridColumn column)
		{
			return this.index(column) != -1;
		}

		/// <summary>
		/// Returns the column with the given key, or null.
		/// </summary>
		public UltraGridColumn FromKey(string key)
		{
			return (UltraGridColumn)this.GetItem(this.IndexOf(key));
		}

		#endregion Lookup

		#region Init and rendering helpers

		/// <summary>
		/// Called by the grid on its Init: initializes every column (deferred formulas etc.).
		/// </summary>
		internal void OnInit()
		{
			this.isInitialized = true;
			foreach (UltraGridColumn column in this.InnerList)
				column.OnInit();
		}

		/// <summary>
		/// Highest pixel height set on a client column's header, or Unit.Empty.
		/// </summary>
		internal Unit MaxHeaderHeightPixels()
		{
			return this.MaxHeightPixels(false);
		}

		/// <summary>
		/// Highest pixel height set on a client column's footer, or Unit.Empty.
		/// </summary>
		internal Unit MaxFooterHeightPixels()
		{
			return this.MaxHeightPixels(true);
		}

		private Unit MaxHeightPixels(bool footer)
		{
			Unit max = Unit.Empty;
			foreach (UltraGridColumn column in this.InnerList)
			{
				if (column.ServerOnly || column.Hidden)
					continue;
				Unit height = footer ? column.FooterStyleMerged.Height : column.HeaderStyleMerged.Height;
				if (height.Type == UnitType.Pixel && (max.IsEmpty || height.Value > max.Value))
					max = height;
			}
			return max;
		}

		#endregion Init and rendering helpers

		#region XPath navigation
		/// <summary>
		/// Node name of the columns in the grid's XML.
		/// </summary>
		protected override string GetLocalName()
		{
			return "Columns";
		}

		/// <summary>
		/// The band holds the columns.
		/// </summary>
		protected override IXPathDataNavigable GetParentNode()
		{
			return this.band;
		}
		#endregion XPath navigation

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			if (!this.isTrackingViewState)
				this.changes.Clear();
			this.isTrackingViewState = true;
			foreach (UltraGridColumn column in this.InnerList)
				((IStateManager)column).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[2];
			if (this.changes.Count > 0)
			{
				state[0] = this.changes;
				// after a move, the position of each column changed: save every column fully
				foreach (ulong change in this.changes)
				{
					if (UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet(change) == 2)
					{
						foreach (UltraGridColumn column in this.InnerList)
							column.SetDirty();
						break;
					}
				}
			}

			bool hasItems = false;
			ArrayList itemStates = new ArrayList(this.Count);
			foreach (UltraGridColumn column in this.InnerList)
			{
				object itemState = ((IStateManager)column).SaveViewState();
				if (itemState != null)
					hasItems = true;
				itemStates.Add(itemState);
			}
			if (hasItems)
				state[1] = itemStates;

			if (state[0] != null || state[1] != null)
				return state;
			return null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] state = savedState as object[];
			if (state == null || state.Length != 2)
				return;

			if (state[0] != null)
			{
				ArrayList savedChanges = (ArrayList)state[0];
				foreach (ulong change in savedChanges)
				{
					ushort operation = UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet(change);
					int index = (int)UltraWebGrid.GetIndexFromCollectionChangeTriplet(change);
					switch (operation)
					{
						case 0:
							// a templated column comes back templated (without templates: TemplatedColumnRestored)
							UltraGridColumn column = UltraWebGrid.GetObjectTypeFromCollectionChangeTriplet(change) == 1
								? new TemplatedColumn(this.isTrackingViewState) : new UltraGridColumn(this.isTrackingViewState);
							if (index >= this.Count)
								this.Add(column);
							else
								this.Insert(index, column);
							break;
						case 1:
							this.RemoveAt(index);
							break;
					}
				}
			}

			if (state[1] != null)
			{
				ArrayList itemStates = (ArrayList)state[1];
				// columns created at run time (e.g. while binding) are not in the markup: recreate them
				while (this.Count < itemStates.Count)
					this.Add(new UltraGridColumn(this.isTrackingViewState));

				for (int i = 0; i < itemStates.Count; i++)
				{
					if (itemStates[i] != null)
						((IStateManager)this[i]).LoadViewState(itemStates[i]);
				}
			}
		}

		#endregion IStateManager implementation

		#region ISupportRollback implementation

		/// <summary>
		/// True if columns were added, removed or moved, or a column changed, since tracking began.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool HasChanges
		{
			get
			{
				if (this.changes.Count > 0)
					return true;
				foreach (UltraGridColumn column in this.InnerList)
				{
					if (column.HasChanges)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Remembers the columns (and their state) so that Rollback can restore them.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void CreateBackup()
		{
			this.backup = new ArrayList(this.InnerList);
			foreach (UltraGridColumn column in this.InnerList)
				column.CreateBackup();
		}

		/// <summary>
		/// Keeps the changes made since CreateBackup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Commit()
		{
			if (this.backup == null)
				return;
			foreach (UltraGridColumn column in this.backup)
			{
				if (this.InnerList.Contains(column))
					column.Commit();
			}
			this.backup = null;
		}

		/// <summary>
		/// Restores the columns saved by CreateBackup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Rollback()
		{
			if (this.backup == null)
				return;
			this.InternalClear();
			foreach (UltraGridColumn column in this.backup)
			{
				this.InternalAdd(column);
				column.setPrimaryCollection(this);
				column.Rollback();
			}
			this.backup = null;
		}

		#endregion ISupportRollback implementation

		#region IDisposable implementation
		/// <summary>
		/// Disposes the columns and drops the band back-link.
		/// </summary>
		public void Dispose()
		{
			foreach (UltraGridColumn column in this.InnerList)
				column.Dispose();
			this.InnerList.Clear();
			this.band = null;
		}
		#endregion IDisposable implementation

		#region IList hooks
		/// <summary>
		/// Adds a column given through IList (e.g. declared in markup).
		/// </summary>
		protected override int ListAdd(object value)
		{
			return this.Add((UltraGridColumn)value);
		}

		/// <summary>
		/// Inserts a column given through IList.
		/// </summary>
		protected override void ListInsert(int index, object value)
		{
			this.Insert(index, (UltraGridColumn)value);
		}

		/// <summary>
		/// Removes the column at the position given through IList.
		/// </summary>
		protected override void ListRemoveAt(int index)
		{
			this.RemoveAt(index);
		}
		#endregion IList hooks
	}
	#endregion ColumnsCollection Class
}
