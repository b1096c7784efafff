namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;

	#endregion //Using directives

	#region UltraGridRowsEnumerator Class
	/// <summary>
	/// Walks all rows of a band, depth first through the grid's row hierarchy
	/// (group-by rows are passed through); in ChangedRows mode only rows with changed data.
	/// </summary>
	public class UltraGridRowsEnumerator : IEnumerator
	{
		private UltraGridBand band;
		private RowsEnumMode mode = RowsEnumMode.AllRows;
		private Stack stack;
		private UltraGridRow current;

		#region Constructors
		/// <summary>
		/// Constructor for the UltraGridRowsEnumerator class
		/// </summary>
		public UltraGridRowsEnumerator()
		{}

		/// <summary>
		/// Creates an enumerator over all rows of the band.
		/// </summary>
		public UltraGridRowsEnumerator(UltraGridBand band) : this(band, RowsEnumMode.AllRows)
		{}

		/// <summary>
		/// Creates an enumerator over the rows of the band in the given mode.
		/// </summary>
		public UltraGridRowsEnumerator(UltraGridBand band, RowsEnumMode mode)
		{
			this.band = band;
			this.mode = mode;
		}
		#endregion

		#region IEnumerator implementation
		/// <summary>
		/// The current row, or null before the start or after the end.
		/// </summary>
		public UltraGridRow Current
		{
			get { return this.current; }
		}

		object IEnumerator.Current
		{
			get { return this.current; }
		}

		/// <summary>
		/// Moves to the next row of the band.
		/// </summary>
		public bool MoveNext()
		{
			if (this.stack == null)
			{
				this.stack = new Stack();
				if (this.band != null && this.band.Layout != null && this.band.Layout.Rows != null)
					this.stack.Push(new object[] { this.band.Layout.Rows, 0 });
			}

			while (this.stack.Count > 0)
			{
				object[] frame = (object[])this.stack.Peek();
				RowsCollection rows = (RowsCollection)frame[0];
				int index = (int)frame[1];
				if (index >= rows.Count)
				{
					this.stack.Pop();
					continue;
				}
				frame[1] = index + 1;
				UltraGridRow row = rows[index];

				bool inBand = !(row is GroupByRow) && row.Band == this.band;
				if (!inBand && row.HasChildRows)
					this.stack.Push(new object[] { row.Rows, 0 });

				if (inBand && (this.mode != RowsEnumMode.ChangedRows || row.DataChanged != DataChanged.Unchanged))
				{
					this.current = row;
					return true;
				}
			}

			this.current = null;
			return false;
		}

		/// <summary>
		/// Moves before the first row.
		/// </summary>
		public void Reset()
		{
			this.stack = null;
			this.current = null;
		}
		#endregion
	}
	#endregion //UltraGridRowsEnumerator Class
}
