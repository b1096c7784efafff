namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Web.UI;

	#endregion //Using directives

	#region ColumnFiltersCollection Class
	/// <summary>
	/// The column filters of a band (all rows in band) or of a rows collection (sibling rows only).
	/// </summary>
	[Serializable]
	public class ColumnFiltersCollection : CollectionBase, IStateManager
	{
		private object owner;
		private bool isTrackingViewState = false;

		#region Constructors
		/// <summary>
		/// Constructor for the ColumnFiltersCollection class
		/// </summary>
		public ColumnFiltersCollection()
		{}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the filter at the given position.
		/// </summary>
		public ColumnFilter this[int index]
		{
			get { return this.GetItem(index); }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// The band or rows collection that owns the filters.
		/// </summary>
		public object Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// The band whose columns are filtered.
		/// </summary>
		internal UltraGridBand Band
		{
			get
			{
				if (this.owner is UltraGridBand)
					return (UltraGridBand)this.owner;
				if (this.owner is RowsCollection)
					return ((RowsCollection)this.owner).Band;
				return null;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Sets the band or rows collection that owns the filters.
		/// </summary>
		public void SetOwner(object owner)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Returns the filter at the given position, or null.
		/// </summary>
		public ColumnFilter GetItem(int index)
		{
			if (index < 0 || index >= this.InnerList.Count)
				return null;
			return (ColumnFilter)this.InnerList[index];
		}

		/// <summary>
		/// Returns the filter of the given column, or null.
		/// </summary>
		public ColumnFilter GetFilterByColumn(UltraGridColumn column)
		{
			foreach (ColumnFilter filter in this.InnerList)
			{
				if (filter.Column == column)
					return filter;
			}
			return null;
		}

		/// <summary>
		/// Adds a new filter for the column and returns it.
		/// </summary>
		public ColumnFilter Add(UltraGridColumn column)
		{
			return this.Add(new ColumnFilter(column));
		}

		/// <summary>
		/// Adds the filter and returns it.
		/// </summary>
		public ColumnFilter Add(ColumnFilter filter)
		{
			if (filter == null)
				return null;
			filter.owner = this;
			if (!this.InnerList.Contains(filter))
				this.InnerList.Add(filter);
			return filter;
		}

		/// <summary>
		/// Returns true if the row passes every filter of the collection.
		/// </summary>
		internal bool MeetsCriteria(UltraGridRow row)
		{
			foreach (ColumnFilter filter in this.InnerList)
			{
				if (!filter.MeetsCriteria(row))
					return false;
			}
			return true;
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
			if (this.InnerList.Count == 0)
				return null;

			ArrayList states = new ArrayList(this.InnerList.Count);
			foreach (ColumnFilter filter in this.InnerList)
			{
				UltraGridColumn column = filter.Column;
				int count = filter.HasFilterConditions ? filter.FilterConditions.Count : 0;
				int[] ops = new int[count];
				object[] values = new object[count];
				for (int i = 0; i < count; i++)
				{
					ops[i] = (int)filter.FilterConditions[i].ComparisonOperator;
					values[i] = filter.FilterConditions[i].CompareValue;
				}
				states.Add(new object[] { column == null ? filter.columnIndex : column.Index, ops, values });
			}
			return states;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			ArrayList states = savedState as ArrayList;
			if (states == null)
				return;

			this.InnerList.Clear();
			foreach (object[] state in states)
			{
				ColumnFilter filter = new ColumnFilter();
				filter.columnIndex = (int)state[0];
				int[] ops = (int[])state[1];
				object[] values = (object[])state[2];
				for (int i = 0; i < ops.Length; i++)
				{
					FilterCondition fc = new FilterCondition();
					fc.ComparisonOperator = (FilterComparisionOperator)ops[i];
					fc.CompareValue = values[i];
					filter.FilterConditions.Add(fc);
				}
				this.Add(filter);
			}
		}

		#endregion IStateManager implementation
	}
	#endregion //ColumnFiltersCollection Class
}
