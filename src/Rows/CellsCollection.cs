namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Web.UI;
	using System.Xml.XPath;

	#endregion //Using directives

	#region CellsCollection Class
	/// <summary>
	/// The cells of a row, one per column of the row's band, in column order.
	/// </summary>
	public class CellsCollection : KeyedObjectCollectionBase, IStateManager
	{
		internal UltraGridRow row;
		internal ArrayList changes = new ArrayList();
		private bool isTrackingViewState = false;

		#region Constructors
		/// <summary>
		/// Constructor for the CellsCollection class
		/// </summary>
		public CellsCollection()
		{}

		/// <summary>
		/// Creates the cells collection of a row.
		/// </summary>
		public CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The row the cells belong to.
		/// </summary>
		public UltraGridRow Row
		{
			get { return this.row; }
			set { this.row = value; }
		}

		/// <summary>
		/// Returns the cell at the given column position; cells missing up to the
		/// band's column count are created on demand.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get
			{
				if (index < 0)
					return null;
				if (index >= this.Count)
				{
					UltraGridBand band = this.row == null ? null : this.row.Band;
					if (band == null || index >= band.Columns.Count)
						return null;
					while (this.Count <= index)
						this.Add();
				}
				return (UltraGridCell)this.GetItem(index);
			}
			set
			{
				if (index >= 0 && index < this.Count)
				{
					this.InternalRemoveAt(index);
					this.Insert(index, value);
				}
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Appends a cell.
		/// </summary>
		public int Add(UltraGridCell cell)
		{
			int i = this.InternalAdd(cell);
			if (this.isTrackingViewState)
				((IStateManager)cell).TrackViewState();
			return i;
		}

		/// <summary>
		/// Appends a new empty cell and returns it.
		/// </summary>
		public UltraGridCell Add()
		{
			UltraGridCell cell = new UltraGridCell(this.isTrackingViewState);
			this.InternalAdd(cell);
			return cell;
		}

		/// <summary>
		/// Inserts a cell at the given position.
		/// </summary>
		public void Insert(int index, UltraGridCell cell)
		{
			this.InternalInsert(index, cell);
			if (this.isTrackingViewState)
				((IStateManager)cell).TrackViewState();
		}

		/// <summary>
		/// Removes the cell at the given position.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index >= 0 && index < this.Count)
				this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes all cells.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
		}

		/// <summary>
		/// Returns the position of the cell.
		/// </summary>
		public int IndexOf(UltraGridCell cell)
		{
			return this.InnerList.IndexOf(cell);
		}

		/// <summary>
		/// Returns the cell of the column with the given key.
		/// </summary>
		public UltraGridCell FromKey(string key)
		{
			UltraGridBand band = this.row == null ? null : this.row.Band;
			if (band == null)
				return null;
			UltraGridColumn column = band.Columns.FromKey(key);
			if (column == null)
				return null;
			return this[column.Index];
		}
		#endregion

		#region XPath navigation
		/// <exclude />
		protected override string GetLocalName()
		{
			return "Cells";
		}

		/// <exclude />
		protected override IXPathDataNavigable GetParentNode()
		{
			return this.row;
		}

		/// <summary>
		/// The row's child rows follow its cells.
		/// </summary>
		protected override IXPathDataNavigable GetNextSiblingNode()
		{
			return this.row != null && this.row.HasChildRows ? this.row.rows : null;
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
			foreach (IStateManager cell in this.InnerList)
				cell.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			if (this.Count == 0)
				return null;
			object[] states = new object[this.Count];
			bool any = false;
			for (int i = 0; i < states.Length; i++)
			{
				states[i] = ((IStateManager)this.InnerList[i]).SaveViewState();
				any |= states[i] != null;
			}
			return any ? states : null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = savedState as object[];
			if (states == null)
				return;
			while (this.Count < states.Length)
				this.Add();
			for (int i = 0; i < states.Length; i++)
			{
				if (states[i] != null)
					((IStateManager)this.InnerList[i]).LoadViewState(states[i]);
			}
		}

		#endregion IStateManager implementation
	}
	#endregion //CellsCollection Class
}
