namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.Web.UI;

	#region SelectedRowsCollection Class
	/// <summary>
	/// SelectedRowsCollection - is a collection of UltraGridRow container.s
	/// </summary>
	[Serializable]
	public class SelectedRowsCollection : CollectionBase, IEnumerable, IStateManager, IDisposable
	{
		#region Enumerator
		
		/// <summary>
		/// Reads the live Count on every step, so changes to the selection during a foreach do not
		/// throw; items can be skipped or repeated.
		/// </summary>
		private class SelectedRowEnumerator : IEnumerator 
		{		
			private SelectedRowsCollection theRows;
			private int location;

			public SelectedRowEnumerator(SelectedRowsCollection theRows)
			{
				this.theRows = theRows;
				location = -1;
			}
			#region IEnumerator implementation

			public bool MoveNext() 
			{
				location++;
				if (location >= this.theRows.Count) 
				{
					return false;
				} 

				return true;
			}
		

			public Object Current 
			{
				get
				{
					if (location >= this.theRows.Count) 
					{
						return null;
					}

					return theRows[location];
				}
			}

			public void Reset() 
			{
				this.location = -1;
			}
			#endregion
		}
        #endregion Enumerator
		
		internal UltraGridLayout lo;
		private ArrayList serStrings = null;

		#region Constructors & Destructor
		/// <summary>
		/// Constructor for the SelectedRowsCollection class
		/// </summary>
		public SelectedRowsCollection(){}

		/// <summary>
		/// Overloaded Constructor for the SelectedRowsCollection class
		/// </summary>
		/// <param name="lo">UltraGridLayout which owns the collection</param>
		public SelectedRowsCollection(UltraGridLayout lo)
		{
			this.lo = lo;
		}

		#endregion

		#region IEnumerable implementation

		/// <summary>
		/// Required to implement the GetEnumerator Method of the IEnumerable 
		/// interface. Used when the "foreach" statement is used to iterate 
		/// through collection. Creates a new SelectedRowsEnumerator for 
		/// the collection
		/// </summary>
		/// <returns>An IEnumerator used to walk through the collection</returns>
		public IEnumerator GetEnumerator() 
		{
			return new SelectedRowEnumerator(this);
		}
		#endregion

		#region Methods and Properties

		/// <summary>
		/// Property - IsReadOnly.
		/// </summary>
		public bool IsReadOnly 
		{
			get 
			{
				return false;
			}
		}

		/// <summary>
		/// Property - List - Indexer
		/// </summary>
		public UltraGridRow this[int index] 
		{
			get 
			{
                if (index < Count && index >= 0)
                {
                    return (UltraGridRow)List[index];
                }

                return null;
			}
		}

		/// <summary>
		/// Returns the index in the collection of the row passed in as a parameter.
		/// </summary>
		/// <param name="row">Row whose index is needed.</param>
		/// <returns>The index of the row passed-in.</returns>
		public int IndexOf(UltraGridRow row)
		{
			return List.IndexOf(row);
		}
	
		/// <summary>
		/// Adds the given row to the collection if the row is not already present in the collection.
		/// </summary>
		/// <param name="row">UltraGridRow to be added.</param>
		/// <returns>The zero-based index position, if row is not already present in the collection; -1 otherwise.</returns>
		public int Add(UltraGridRow row) 
		{
			// if we got an invalid row, or if its already in the collection,
			// then just exit out...
			if (row != null && this.index(row) == -1)
				return this.List.Add(row);
			// Reached for a null row or a duplicate. The null test keeps null out of
			// CollectionBase, whose validation would throw.
			return -1;
		}
		
		/// <summary>
		/// Inserts a new UltraGridRow into the collection at the position specified.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert the object</param>
		/// <param name="row">UltraGridRow to insert in the collection.</param>
		public void Insert(int index, UltraGridRow row) 
		{
			// Unlike Add, this has no duplicate or null check.
			this.List.Insert(index, row);
		}

		/// <summary>
		/// Remove the object with the spceified key from the collection.
		/// </summary>
		/// <param name="row">UltraGridRow to be removed</param>
		public void Remove(UltraGridRow row) 
		{
			// The presence test matters because CollectionBase's Remove throws ArgumentException
			// for an item not in the list.
			if (this.index(row) != -1)
			{
				this.List.Remove(row);
			}
		}
		
		/// <summary>
		/// removes the object at the specified index from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the object to be removed</param>
		protected void RemoveAt(int index) 
		{
            if (index < this.List.Count && index >= 0)
            {
                this.List.RemoveAt(index);
            }
		}
		
		/// <summary>
		/// Removes all objects from the collection.
		/// </summary>
		public void Clear() 
		{
			this.List.Clear();
		}

		/// <summary>
		/// This method returns the index of the UltraGridRow in the collection
		/// </summary>
		/// <param name="row">Row whose index is required</param>
		/// <returns>Index of the UltraGridRow</returns>
		internal int index(UltraGridRow row)
		{
			return this.List.IndexOf(row);
		}
	
		/// <summary>
		/// Returns the flag indicating if UltraGridRow is present in the collection
		/// </summary>
		/// <param name="row">Row whose index is required</param>
		/// <returns>Boolean flag indicating if the row is present in the collection or not.</returns>
		public bool Contains(UltraGridRow row)
		{
			return (this.index(row) != -1);
		}
		
		/// <summary>
		/// This method copies the UltraGridRows present in the collection to an
		/// UltraGridRows Array.
		/// </summary>
		/// <param name="rows">UltraGridRows array where the copied collection should be placed.</param>
		/// <param name="index">Index of the first element in the collection at which the copying should begin.</param>
		public void CopyTo(UltraGridRow[] rows, int index)
		{
			this.List.CopyTo(rows, index);
		}

		/// <summary>
		/// Entries are '_'-separated index paths. The first part indexes lo.Rows, and each later
		/// part indexes the child rows of the row reached so far; "2_0_5" resolves to
		/// lo.Rows[2].Rows[0].Rows[5]. Every part must parse as an integer. The list is dropped at
		/// the end, so a repeat call does nothing.
		/// </summary>
		internal void RestoreFromStrings() 
		{
			if (this.serStrings == null)
				return;

			for (int j=0; j<this.serStrings.Count; j++) 
			{
				string l = (string)this.serStrings[j];
				string[] parts = l.Split('_');
				UltraGridRow row = lo.Rows[int.Parse(parts[0])];
				for (int y = 1; row != null && y < parts.Length; y++) 
				{
					// If a row on the path has no child rows the walk stops, and that ancestor is
					// selected in place of the deeper row.
					if (row.HasChildRows) 
						row = row.Rows[int.Parse(parts[y])];
					else 
						break;
				}
				// A path whose lookup yields null is skipped rather than added.
				if (row != null)
					this.Add(row);
			}
			this.serStrings.Clear();
			this.serStrings = null;
		}
		
		#endregion

		#region IStateManager implementation

		bool isTrackingViewState = false;
		private bool _saveAll = true;

		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return this.isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object savedState) 
		{
			if (null != savedState) 
			{
				ArrayList states = (ArrayList) savedState;

				// An empty saved list keeps the current selection. Rows are looked up later in
				// RestoreFromStrings, not here.
				if (states.Count > 0) 
				{
					this.Clear();
				}
				this.serStrings = states;
			}
		}

		void IStateManager.TrackViewState() 
		{
			this.isTrackingViewState = true;
			foreach (UltraGridRow row in this.InnerList) 
			{
				((IStateManager) row).TrackViewState();
			}
		}

		object IStateManager.SaveViewState() 
		{
			if (this._saveAll) 
			{
				if (InnerList.Count == 0)
					return null;
				int rowCount = this.Count;
				ArrayList states = new ArrayList(rowCount);
				for (int j = 0; j < rowCount; j++) 
				{	
					// Substring(1) drops the leading character of GetRowLevel(true). The rest must
					// be the '_'-separated index path that RestoreFromStrings parses.
					states.Add(this[j].GetRowLevel(true).Substring(1));
				}
				if (states.Count > 0)
					return states;
			}
			return null;
		}
		
		#endregion IStateManager implementation

		#region IDisposable implementation
		/// <summary>
		/// Cleans up references. Called from UltraGridRow's Dispose.
		/// </summary>
		public void Dispose()
		{
			// dispose of all children
			for (int i = 0; i < this.List.Count; i++)
			{
				// Each selected row is disposed, not only removed; null slots are skipped.
				if (this.List[i] != null)
				{
					((UltraGridRow)this.List[i]).Dispose();
				}
			}

			this.lo = null;
		}
		#endregion IDisposable implementation
	}
	#endregion SelectedRowsCollection Class
}
