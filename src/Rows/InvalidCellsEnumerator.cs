namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;

	#endregion //Using directives

	#region InvalidCellsEnumerator Class
	/// <summary>
	/// Walks the changed cells of a grid that failed validation (ChangedCellPair objects).
	/// </summary>
	public class InvalidCellsEnumerator : IEnumerator
	{
		private ArrayList pairs;
		private int location = -1;

		#region Constructors
		/// <summary>
		/// Constructor for the InvalidCellsEnumerator class
		/// </summary>
		public InvalidCellsEnumerator()
		{
			this.pairs = new ArrayList();
		}

		/// <summary>
		/// Creates an enumerator over the invalid cells of the grid.
		/// </summary>
		public InvalidCellsEnumerator(UltraWebGrid grid)
		{
			this.pairs = grid.invalidChangedCellPairs;
		}
		#endregion

		#region IEnumerator implementation
		/// <summary>
		/// Moves to the next invalid cell.
		/// </summary>
		public bool MoveNext()
		{
			if (this.location < this.pairs.Count)
				this.location++;
			return this.location < this.pairs.Count;
		}

		/// <summary>
		/// The current ChangedCellPair, or null past the end.
		/// </summary>
		public object Current
		{
			get
			{
				if (this.location < 0 || this.location >= this.pairs.Count)
					return null;
				return this.pairs[this.location];
			}
		}

		/// <summary>
		/// Moves before the first invalid cell.
		/// </summary>
		public void Reset()
		{
			this.location = -1;
		}
		#endregion
	}
	#endregion //InvalidCellsEnumerator Class
}
