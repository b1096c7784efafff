namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Web.UI;

	#endregion //Using directives

	#region SelectedCellsCollection Class
	/// <summary>
	/// SelectedCellsCollection - the selected cells of a layout.
	/// </summary>
	[Serializable]
	public class SelectedCellsCollection : CollectionBase, IStateManager, IDisposable
	{
		internal UltraGridLayout lo;
		private ArrayList serStrings = null;
		private bool isTrackingViewState = false;

		#region Constructors
		/// <summary>
		/// Constructor for the SelectedCellsCollection class
		/// </summary>
		public SelectedCellsCollection()
		{}

		/// <summary>
		/// Creates the selected cells collection of a layout.
		/// </summary>
		public SelectedCellsCollection(UltraGridLayout lo)
		{
			this.lo = lo;
		}
		#endregion

		#region Methods and Properties
		/// <summary>
		/// Returns the selected cell at the given position, or null.
		/// </summary>
		public UltraGridCell this[int index]
		{
			get
			{
				if (index < Count && index >= 0)
					return (UltraGridCell)List[index];
				return null;
			}
		}

		/// <summary>
		/// Adds the cell if it is not selected yet.
		/// </summary>
		public int Add(UltraGridCell cell)
		{
			if (cell != null && !this.Contains(cell))
				return this.List.Add(cell);
			return -1;
		}

		/// <summary>
		/// Removes the cell from the selection.
		/// </summary>
		public void Remove(UltraGridCell cell)
		{
			if (this.Contains(cell))
				this.List.Remove(cell);
		}

		/// <summary>
		/// True if the cell is selected.
		/// </summary>
		public bool Contains(UltraGridCell cell)
		{
			return this.List.IndexOf(cell) != -1;
		}

		/// <summary>
		/// Removes all cells from the selection.
		/// </summary>
		public new void Clear()
		{
			this.List.Clear();
		}

		/// <summary>
		/// Re-selects the cells saved in view state once the rows exist again.
		/// </summary>
		internal void RestoreFromStrings()
		{
			if (this.serStrings == null || this.lo == null)
				return;

			foreach (string s in this.serStrings)
			{
				string[] parts = s.Split(':');
				UltraGridRow row = this.lo.Rows.GetRowFromPath(parts[0]);
				if (row != null)
				{
					UltraGridCell cell = row.Cells[int.Parse(parts[1])];
					if (cell != null)
						this.Add(cell);
				}
			}
			this.serStrings.Clear();
			this.serStrings = null;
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
		}

		object IStateManager.SaveViewState()
		{
			if (this.Count == 0)
				return null;
			ArrayList states = new ArrayList(this.Count);
			foreach (UltraGridCell cell in this.InnerList)
			{
				if (cell.Row != null && cell.Column != null)
					states.Add(cell.Row.GetRowLevel(true).Substring(1) + ":" + cell.Column.Index.ToString());
			}
			return states.Count > 0 ? states : null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			ArrayList states = savedState as ArrayList;
			if (states == null)
				return;
			this.Clear();
			this.serStrings = states;
		}

		#endregion IStateManager implementation

		#region IDisposable implementation
		/// <summary>
		/// Cleans up references.
		/// </summary>
		public void Dispose()
		{
			this.List.Clear();
			this.lo = null;
		}
		#endregion IDisposable implementation
	}
	#endregion //SelectedCellsCollection Class
}
