namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;

	#endregion //Using directives

	#region SortRowsCollection Class
	/// <summary>
	/// Sorts the rows of a RowsCollection. Derive from it and set it as a band's or the layout's
	/// SortImplementation to sort rows with another algorithm.
	/// </summary>
	public class SortRowsCollection
	{
		/// <summary>
		/// Constructor for the SortRowsCollection class
		/// </summary>
		public SortRowsCollection()
		{}

		/// <summary>
		/// Sorts the list of rows in place with the given comparer and algorithm:
		/// QuickSort is fast but not stable, InsertionSort and Default keep equal rows in order.
		/// </summary>
		/// <param name="rows">The rows (UltraGridRow objects) to sort.</param>
		/// <param name="comparer">Compares two rows.</param>
		/// <param name="algorithm">The resolved sorting algorithm.</param>
		public virtual void Sort(ArrayList rows, IComparer comparer, SortingAlgorithm algorithm)
		{
			switch (algorithm)
			{
				case SortingAlgorithm.QuickSort:
					rows.Sort(comparer);
					break;
				case SortingAlgorithm.InsertionSort:
					for (int i = 1; i < rows.Count; i++)
					{
						object row = rows[i];
						int j = i - 1;
						while (j >= 0 && comparer.Compare(rows[j], row) > 0)
						{
							rows[j + 1] = rows[j];
							j--;
						}
						rows[j + 1] = row;
					}
					break;
				default:
					MergeSort(rows, new object[rows.Count], 0, rows.Count, comparer);
					break;
			}
		}

		// Stable merge sort of rows[lo, hi).
		private static void MergeSort(ArrayList rows, object[] tmp, int lo, int hi, IComparer comparer)
		{
			if (hi - lo < 2)
				return;
			int mid = (lo + hi) / 2;
			MergeSort(rows, tmp, lo, mid, comparer);
			MergeSort(rows, tmp, mid, hi, comparer);
			int a = lo, b = mid, k = lo;
			while (a < mid && b < hi)
				tmp[k++] = comparer.Compare(rows[b], rows[a]) < 0 ? rows[b++] : rows[a++];
			while (a < mid)
				tmp[k++] = rows[a++];
			while (b < hi)
				tmp[k++] = rows[b++];
			for (k = lo; k < hi; k++)
				rows[k] = tmp[k];
		}
	}
	#endregion //SortRowsCollection Class
}
