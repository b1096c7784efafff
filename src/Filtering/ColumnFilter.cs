namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;

	#endregion //Using directives

	#region ColumnFilter Class
	/// <summary>
	/// A filter on one column: the column and its filter conditions.
	/// </summary>
	[Serializable]
	public class ColumnFilter
	{
		private UltraGridColumn column;
		private FilterConditionsCollection filterConditions;
		internal int columnIndex = -1;
		internal ColumnFiltersCollection owner;

		#region Constructors
		/// <summary>
		/// Constructor for the ColumnFilter class
		/// </summary>
		public ColumnFilter()
		{}

		/// <summary>
		/// Creates a filter for the given column.
		/// </summary>
		public ColumnFilter(UltraGridColumn column)
		{
			this.column = column;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The column whose cells are filtered.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				// A filter restored from view state knows only the column's index.
				if (this.column == null && this.columnIndex >= 0 && this.owner != null)
				{
					UltraGridBand band = this.owner.Band;
					if (band != null && this.columnIndex < band.Columns.Count)
						this.column = band.Columns[this.columnIndex];
				}
				return this.column;
			}
			set { this.column = value; }
		}

		/// <summary>
		/// The conditions of this filter.
		/// </summary>
		public FilterConditionsCollection FilterConditions
		{
			get
			{
				if (this.filterConditions == null)
					this.filterConditions = new FilterConditionsCollection();
				return this.filterConditions;
			}
		}

		/// <summary>
		/// True if the conditions collection has been created.
		/// </summary>
		public bool HasFilterConditions
		{
			get { return this.filterConditions != null; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns true if the row's cell in this filter's column meets the conditions.
		/// </summary>
		internal bool MeetsCriteria(UltraGridRow row)
		{
			UltraGridColumn col = this.Column;
			if (col == null || !this.HasFilterConditions || this.filterConditions.Count == 0 ||
				this.filterConditions.ContainsAllCondition)
				return true;

			int index = col.Index;
			if (index < 0 || index >= row.Cells.Count)
				return true;

			return this.filterConditions.MeetsCriteria(row.Cells[index]);
		}
		#endregion
	}
	#endregion //ColumnFilter Class
}
