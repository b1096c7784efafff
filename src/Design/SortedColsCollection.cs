namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Collections.Generic;
	using System.Web.UI;
	using System.Security.Permissions;

	#endregion //Using directives

	#region SortedColsCollection Class
	/// <summary>
	/// SortedColsCollection - A collection of zero or more UltraGridColumn objects.
	/// </summary>
	[Serializable]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class SortedColsCollection : ColumnsCollection, IStateManager
	{
		private ArrayList serStrings = null;

		#region Constructors & Destructor
		/// <summary>
		/// Constructor for the SortedColsCollection class
		/// </summary>
		public SortedColsCollection() 
		{}
		#endregion

		#region IList and ICollection implementation

		#region Add
		 /// <summary>
		/// Adds the given column to the collection at the end.
		/// </summary>
		/// <param name="webGridColumn">UltraGridColumn to be added.</param>
		/// <returns>The zero-based index position, if keyedObject is not already present in the collection; -1 otherwise.</returns>
		public override int Add(UltraGridColumn webGridColumn) 
		{		
			// check for duplicates
			if (this.IndexOf(webGridColumn) != -1 )
				return -1;

			{
				// if not multiselection and haven't reached last group-by column then clear all columns
				if (!webGridColumn.IsGroupByColumn && Band != null && this.Count > 0) 
				{
					// In single-sort mode, set on the band or inherited from the layout default, a
					// plain sort column replaces the existing plain sort columns. Group-by columns
					// are kept.
					if (this.Band.HeaderClickAction == HeaderClickAction.SortSingle 
						|| (this.Band.HeaderClickAction==HeaderClickAction.Default 
						&& this.Band.Layout.HeaderClickActionDefault == HeaderClickAction.SortSingle))
					{
						// Group-by columns lead the list, so trimming from the end stops at the
						// last group-by column. For example, [G1, G2, A, B] plus C gives [G1, G2,
						// C]. RemoveAt also resets each removed column's SortIndicator.
						while (this.Count > 0 && !this[this.Count-1].IsGroupByColumn) 
							this.RemoveAt(this.Count-1);
					}
				}
			}

			int i = InternalAdd(webGridColumn);

			if (Band != null) 
				webGridColumn.setPrimaryCollection(Band.Columns);

			return i;
		}
		#endregion

		#region Add - IWebGridColumn and bool
		/// <summary>
		/// Adds the given column to the collection at the end.
		/// If performSort is true, the rows will get sorted.
		/// </summary>
		/// <param name="webGridColumn">UltraGridColumn to be added.</param>
		/// <param name="performSort">boolean. If you'll be adding more new columns, you might want to pass in false so you don't sort it and then sort it, and then sort it again.  </param>
		/// <returns>The zero-based index position, if keyedObject is not already present in the collection; -1 otherwise.</returns>
		public int Add(UltraGridColumn webGridColumn, bool performSort) 
		{			
			// The re-sort flag is raised only when the column was actually added, not for a
			// duplicate.
			int ret = Add(webGridColumn);
			if(ret!=-1)
				NeedPeformGroupRows(performSort);
			return ret;
		}
		#endregion

		#region Add - string
		/// <summary>
		/// Adds the UltraGridColumn with the <paramref name="key"/> to the collection.
		/// </summary>
		/// <param name="key">Used to obtain the UltraGridColumn from the UltraWebGrid.</param>
		/// <returns>The zero-based index position, if key is not already present in the collection; -1 otherwise.</returns>
		public override int Add(string key) 
		{
			// Without a band there are no columns to look the key up in, so -1.
			if (Band==null) return -1;
			return Add(Band.Columns.FromKey(key));
		}
		#endregion
		#region Add - string, string
		/// <summary>
		/// Add functionality to the SortedColsCollection, this method is Ignored in the SortedColsCollection
		/// </summary>
		/// <param name="key"></param>
		/// <param name="headerText"></param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int Add(string key, string headerText)
		{
			// headerText plays no part; only the key is used.
			return Add(key);
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts an new UltraGridColumn into the column collection
		/// </summary>
		/// <param name="index">The position in the collection to insert the object</param>
		/// <param name="webGridColumn">UltraGridColumn to insert in the collection.</param>
		public override void Insert(int index, UltraGridColumn webGridColumn) 
		{
			// If the column already sits at index nothing changes. If it sits elsewhere it is
			// removed first, which resets its SortIndicator, and is then reinserted. The final
			// position keeps group-by columns ahead of the rest: with [G1, G2, A], a group-by
			// column asked for index 3 lands at 2, and a plain column asked for index 0 also lands
			// at 2.
			int tmp = this.index(webGridColumn);

			// juick return
			if (tmp==index) return;

            if (tmp != -1)
                this.Remove(webGridColumn);

			// check for null before setting the primary collection
			if (Band!=null) 
			{
				{
					// This is the same single-sort trimming as Add, applied only when a band is
					// set. Group-by columns are computed after the trimming.
					if (!webGridColumn.IsGroupByColumn && Count > 0) 
					{
						if (Band.HeaderClickAction == HeaderClickAction.SortSingle 
							|| (Band.HeaderClickAction==HeaderClickAction.Default 
							&& Band.Layout.HeaderClickActionDefault == HeaderClickAction.SortSingle)) 
						{
							while (this.Count > 0 && !this[this.Count-1].IsGroupByColumn) this.RemoveAt(this.Count-1);
						}
					}
				}
				webGridColumn.setPrimaryCollection(this.Band.Columns);
			}

				/*Find last groupby column*/
				int lastGroup = -1;
				while (this.Count > 0 && lastGroup < this.Count - 1 && this[lastGroup + 1].IsGroupByColumn) lastGroup++;
				/*if a groupby column and we're trying to insert it after other columns (after the groupby columns)*/
				if ( 
					(webGridColumn.IsGroupByColumn && index > lastGroup + 1) || 
					(!webGridColumn.IsGroupByColumn && index < lastGroup + 1)
				)
					this.InternalInsert(lastGroup + 1, webGridColumn);
				else
					this.InternalInsert(index, webGridColumn);
		}
		#endregion

		#region Insert - int, IWebColumn, bool
		/// <summary>
		/// Inserts a new UltraGridColumn into the collection at the position specified.
		/// If performSort is true, the rows will get sorted.
		/// </summary>
		/// <param name="index">Zero-based index at which the object should be inserted.</param>
		/// <param name="webGridColumn">UltraGridColumn to insert in the collection.</param>
		/// <param name="performSort">boolean. If you'll be adding more new columns, you might want to pass in false so you don't sort it and then sort it, and then sort it again.  </param>
		public void Insert(int index, UltraGridColumn webGridColumn, bool performSort) 
		{ 
			// Only a column not yet in the list is inserted and flagged for sorting. This overload
			// never moves a column that is already present.
			if (this.index(webGridColumn) == -1)
			{
				Insert(index, webGridColumn);
				NeedPeformGroupRows(performSort);
			}
		}
		#endregion

		#region Remove
		/// <summary>
		/// removes the given column from the column collection if the column is present in the collection.
		/// </summary>
		/// <param name="webGridColumn">UltraGridColumn to be removed</param>
		public override void Remove(UltraGridColumn webGridColumn) 
		{		
			if (!this.Contains(webGridColumn)) return;

			// A Disabled indicator is kept; any other indicator is reset because the column no
			// longer sorts.
			if (webGridColumn.SortIndicator != SortIndicator.Disabled) webGridColumn.SortIndicator = SortIndicator.None;

			//remove column from the sorted columns colecion only, it does not hide the column.
			InternalRemove( webGridColumn );
		}
		#endregion

		#region Remove - IWebGridColumn and bool
		/// <summary>
		/// removes the given column from the column collection if the column is present in the
		/// collection. If performSort is true, the rows will get sorted.
		/// </summary>
		/// <param name="webGridColumn">UltraGridColumn to be removed</param>
		/// <param name="performSort">boolean. If you'll be modifying layout, you might want to pass in false so you don't sort it and then sort it, and then sort it again.  </param>

		public void Remove(UltraGridColumn webGridColumn, bool performSort) 
		{
			if (!Contains(webGridColumn)) return;
			Remove(webGridColumn);
			NeedPeformGroupRows(performSort);
		}
		#endregion

		#region RemoveAt
		/// <summary>
		/// removes the object at the specified index from the collection.
		/// </summary>
		/// <param name="index">The zero-based index of the object to be removed</param>
		public override void RemoveAt(int index)
		{	
			if (index < this.List.Count && index >= 0)
			{
				if (this[index].SortIndicator != SortIndicator.Disabled) this[index].SortIndicator = SortIndicator.None;

				InternalRemoveAt(index);
			}
		}
		#endregion

		#region RemoveAt - int and bool
		/// <summary>
		/// removes the object at the specified index from the collection.
		/// If performSort is true, the rows will get sorted.
		/// </summary>
		/// <param name="index">The zero-based index of the object to be removed</param>
		/// <param name="performSort">boolean. If you'll be modifying layout, you might want to pass in false so you don't sort it and then sort it, and then sort it again.  </param>
		protected void RemoveAt(int index, bool performSort) 
		{
			if (index < this.List.Count && index >= 0)
			{
				RemoveAt(index);
				NeedPeformGroupRows(performSort);
			}
		}
		#endregion

		#region Clear
		/// <summary>
		/// Remove all columns from the collection.
		/// </summary>
		public override void Clear()
		{
			// Defaults: no re-sort is requested and sort indicators are cleared.
			this.Clear(false, false);
		}

		/// <summary>
		/// Remove all columns from the collection.
		/// </summary>
		/// <param name="performSort">boolean. If you'll be modifying layout, you might want to pass in false so you don't sort it and then sort it, and then sort it again.  </param>
		public void Clear(bool performSort) 
		{
			this.Clear(performSort, false);
		}

		/// <summary>
		/// Remove all columns from the collection.
		/// </summary>
		/// <param name="performSort">boolean. If you'll be modifying layout, you might want to pass in false so you don't sort it and then sort it, and then sort it again.  </param>
		/// <param name="keepSortIndicators">if true, will keep the sort indicators set on the Column Headers, otherwise the sort indicators will be cleared.</param>
		public void Clear(bool performSort, bool keepSortIndicators)
		{
			if (!keepSortIndicators)
			{
				for (int i = 0; i < this.Count; i++) 
				{
					if (this[i].SortIndicator != SortIndicator.Disabled) this[i].SortIndicator = SortIndicator.None;
				}
			}

			// The band's sortOrder string is emptied along with the list.
			if (this.Band != null)
				this.Band.sortOrder="";

			while (this.Count > 0) 
			{
				UltraGridColumn col = this[0];
				if (!col.IsGroupByColumn)
					break;
				// needs to set the isgroupBy flag to false, because otherwise you won't be able
				// to add it to the sorted columns collection if it was a groupby 
				// and you removed it.
				//
				col.IsGroupByColumn = false;
            }
			InternalClear();
			
			// Requested only after the list is empty.
			this.NeedPeformGroupRows(performSort);
		}

		private void NeedPeformGroupRows(bool performSort)
		{
			// Only raises a flag on the grid; the regrouping happens later and needs both Band and
			// Layout.
			if (this.Band != null && this.Band.Layout != null && performSort)
				this.Band.Layout.Grid.NeedPerformGroupRows= true;
		}
		#endregion

		#region Misc
		internal void RestoreFromStrings() 
		{
			if (this.serStrings == null)
				return;

			for (int j=0; j<this.serStrings.Count; j++) 
			{
				// Entries are positions in Band.Columns written by SaveViewState, so "3" means
				// Band.Columns[3]. Band must be set and each entry must parse as an integer.
				// Re-adding goes through Add, so duplicates are dropped and single-sort trimming
				// applies in saved order.
				UltraGridColumn column = this.Band.Columns[int.Parse((string)this.serStrings[j])];
				if (column != null)
					this.Add(column);
			}

            this.serStrings.Clear();
			this.serStrings = null;
		}
		#endregion

		#endregion IList and ICollection implementation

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
			if (null != savedState) {
				
				ArrayList states = (ArrayList) savedState;

				if (states.Count > 0) 
				{
					// Clear() here requests no re-sort and resets the indicators of the columns
					// being replaced. Restoration waits for RestoreFromStrings.
					this.Clear();
				}

				//stored the indices in the viewstate then restored columns
				//since we need to have the columns collection when restoring
				// the sorted columns..
				this.serStrings = states;
			}
		}

		/// <summary>
		/// implementation of the IStateManager.TrackViewState Method.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			this.isTrackingViewState = true;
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
				// An empty list saves null, so the next LoadViewState gets nothing and leaves the
				// sort alone.
				if (InnerList.Count == 0)
					return null;
				ArrayList states = new ArrayList(Count);
				{
					for (int j = 0; j < Count; j++) 
					{
						{
							// Stores the column's position within Band.Columns, not within this
							// list, so Band must be set whenever the list is non-empty.
							states.Add(Band.Columns.IndexOf(this[j]).ToString());
						}
					}
				}
				if (states.Count > 0)
					return states;
			}
			return null;
		}

		#endregion IStateManager implementation
	}
	#endregion SortedColsCollection Class
}
