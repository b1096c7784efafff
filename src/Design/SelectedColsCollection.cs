namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.Web.UI;

	#region SelectedColsCollection Class
	/// <summary>
	/// SelectedColsCollection - is a collection of UltraGridColumn items that are selected.
	/// </summary>
	[Serializable]
	public class SelectedColsCollection : CollectionBase, IEnumerable, IStateManager, IDisposable
	{
		#region Enumerator	
		
		/// <summary>
		/// Walks by position against the live Count, so adding or removing selected columns during
		/// a foreach does not throw; items can be skipped or seen twice instead.
		/// </summary>
		private class SelectedColumnEnumerator : IEnumerator 
		{		
			private SelectedColsCollection theColumns;
			private int location;

			public SelectedColumnEnumerator(SelectedColsCollection theColumns)
			{
				this.theColumns = theColumns;
				location = -1;
			}
			#region IEnumerator implementation

			public bool MoveNext() 
			{
				location++;
				if (location >= this.theColumns.Count) 
				{
					return false;
				} 

				return true;
			}
		
			public Object Current 
			{
				get
				{
					// Past the end this yields null instead of throwing. Before the first
					// MoveNext, location is -1 and the indexer's range check also gives null.
					if (location >= this.theColumns.Count) 
					{
						return null;
					}

					return theColumns[location];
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
		/// Constructor for the SelectedColsCollection class
		/// </summary>
		public SelectedColsCollection(){}

		/// <summary>
		/// Overloaded Constructor for the SelectedColsCollection class
		/// </summary>
		/// <param name="lo">UltraGridLayout which owns the collection</param>
		internal SelectedColsCollection(UltraGridLayout lo)
		{
			this.lo = lo;
		}
		#endregion
		
		#region IEnumerable implementation

		/// <summary>
		/// Required to implement the GetEnumerator Method of the IEnumerable 
		/// interface. Used when the "foreach" statement is used to iterate 
		/// through collection. Creates a new SelectedColumnsEnumerator for 
		/// the collection
		/// </summary>
		/// <returns>An IEnumerator used to walk through the collection</returns>
		public IEnumerator GetEnumerator() 
		{
			return new SelectedColumnEnumerator(this);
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
		/// Property - List - Indexer.
		/// </summary>
		public UltraGridColumn this[int index] 
		{
			get 
			{
                // Out-of-range indices give null rather than an exception, so callers test for
                // null.
                if (index < Count && index >= 0)
                {
                    return (UltraGridColumn)this.List[index];
                }

                return null;
			}
		}

		/// <summary>
		/// Adds the given column to the collection if the column is not already present in the collection.
		/// </summary>
		/// <param name="column">UltraGridColumn to be added</param>
		/// <returns>The zero-based index position, if row is not already present in the collection; -1 otherwise.</returns>
		public int Add(UltraGridColumn column) 
		{
			// if the column is not already selected then add it
			if (this.index(column) == -1)
			{
				// Duplicates are refused with -1. A null column reaches CollectionBase validation,
				// which throws ArgumentNullException.
				return this.List.Add(column);
			}
			else
			{
				return -1;
			}
		}
		
		/// <summary>
		/// Inserts a new UltraGridColumn into the collection at the position specified.
		/// </summary>
		/// <param name="index">The zero-based index at which to insert the object</param>
		/// <param name="column">UltraGridColumn to insert in the collection.</param>
		public void Insert(int index, UltraGridColumn column) 
		{
			//if the column is not already selected then insert it
			if (!this.Contains(column))
			{
				// An already-selected column stays where it is. The index must lie in 0..Count or
				// the list throws.
				this.List.Insert(index, column);
			}
		}

		/// <summary>
		/// Remove the object with the spceified column from the collection.
		/// </summary>
		/// <param name="column">UltraGridColumn to be removed</param>
		public void Remove(UltraGridColumn column) 
		{
			// The column must be present, because CollectionBase's Remove throws ArgumentException
			// for an item not in the list.
			this.List.Remove(column);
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
		/// This method returns the index of the UltraGridColumn in the collection
		/// </summary>
		/// <param name="column">Column whose index is required</param>
		/// <returns>Index of the UltraGridColumn</returns>
		internal int index(UltraGridColumn column)
		{
			return List.IndexOf(column);
		}
	
		/// <summary>
		/// This method copies the UltraGridColumns present in the collection to an
		/// UltraGridColumns Array.
		/// </summary>
		/// <param name="columns">UltraGridColumns array where the copied collection should be placed.</param>
		/// <param name="index">Index of the first element in the collection at which the copying should begin.</param>
		public void CopyTo(UltraGridColumn[] columns, int index)
		{
			this.List.CopyTo(columns, index);
		}
	
		/// <summary>
		/// Return the index within the collection of the column specified
		/// </summary>
		/// <param name="column">Column whose index is to be found</param>
		/// <returns>Index of the column</returns>
		public int IndexOf(UltraGridColumn column)
		{
			return index(column);
		}

		/// <summary>
		/// Returns the flag indicating if UltraGridColumn is present in the collection
		/// </summary>
		/// <param name="column">Column whose index is required</param>
		/// <returns>Boolean flag indicating if the column is present in the collection or not.</returns>
		public bool Contains(UltraGridColumn column)
		{
			return (this.index(column) != -1);
		}

		/// <summary>
		/// Entries are "band_column" index pairs written by SaveViewState; for example "1_4"
		/// resolves to lo.Bands[1].Columns[4]. Resolution waits until the layout's bands and
		/// columns exist. Both parts must parse as integers. Add drops duplicates. The list is
		/// dropped afterwards, so a second call does nothing.
		/// </summary>
		internal void RestoreFromStrings() 
		{
			if (this.serStrings == null)
				return;

			for (int j=0; j<this.serStrings.Count; j++) 
			{
				string[] parts = ((string)this.serStrings[j]).Split('_');
				UltraGridColumn column = lo.Bands[int.Parse(parts[0])].Columns[int.Parse(parts[1])];
				this.Add(column);
			}
			this.serStrings.Clear();
			this.serStrings = null;
		}

		#endregion

		#region IStateManager implementation

		bool isTrackingViewState = false;
		private bool _saveAll = true;
		
		/// <summary>
		/// implementation of the IStateManager.IsTrackingViewState property.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return this.isTrackingViewState;
			}
		}

		/// <summary>
		/// implementation of the IStateManager.LoadViewState Method.
		/// </summary>
		/// <param name="savedState"></param>
		void IStateManager.LoadViewState(object savedState) 
		{
			if (null != savedState) 
			{
				
				ArrayList states = (ArrayList) savedState;
				// An empty saved list leaves the current selection in place. Columns are not
				// resolved here; RestoreFromStrings does that later from serStrings.
				if (states.Count > 0) 
				{
					this.Clear();
				}

				serStrings = states;
			}
		}

		/// <summary>
		/// implementation of the IStateManager.TrackViewState Method.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			this.isTrackingViewState = true;
			// Each column must implement IStateManager, or the cast throws.
			foreach (UltraGridColumn column in this.InnerList) 
			{
				((IStateManager) column).TrackViewState();
			}
		}

		/// <summary>
		/// implementation of the IStateManager.SaveViewState Method.
		/// </summary>
		/// <returns></returns>
		object IStateManager.SaveViewState() 
		{
			if (this._saveAll) 
			{
				// With nothing selected this saves null, so LoadViewState receives nothing on the
				// next request and leaves the selection alone.
				if (InnerList.Count == 0)
					return null;
				ArrayList states = new ArrayList(Count);
				for (int j = 0; j < Count; j++) 
				{
					// Stores the band index and the column index joined by '_'; column 4 of band 1
					// becomes "1_4", which RestoreFromStrings splits back apart.
					states.Add(this[j].Band.Index.ToString()+"_"+this[j].Index);
				}
				if (states.Count > 0)
					return states;
			}
			return null;
		}
		
		#endregion IStateManager implementation

		#region IDisposable implementation
		/// <summary>
		/// Cleans up references. Called from UltraGridColumn's Dispose.
		/// </summary>
		public void Dispose()
		{
			// dispose of all children
			for (int i = 0; i < this.List.Count; i++)
			{
				// Every selected column is disposed, not only removed from the list; null slots
				// are skipped.
				if (this.List[i] != null)
				{
					((UltraGridColumn)this.List[i]).Dispose();
				}
			}

			this.lo = null;
		}
		#endregion IDisposable implementation
	}
	#endregion SelectedColsCollection Class
}
