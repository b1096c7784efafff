namespace Infragistics.WebUI.UltraWebGrid
{
using System;
using System.ComponentModel;  
using System.Collections;
using System.Web;
using System.Web.UI;


 

    /// <summary>
    /// Represents a collection of ValueListItem objects
    /// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
    public class ValueListItemsCollection : KeyedObjectCollectionBase, IStateManager, System.Collections.IEnumerable, System.IDisposable
	{
        private ValueList valueList = null;

		#region Private Members

		bool _isTrackingViewState = false;
		
		ArrayList changes = new ArrayList();

		#endregion Private Members
    


        
		/// <summary>
		/// Gets an enumerator for the entire collection
		/// </summary>
		/// <returns></returns>
		public System.Collections.IEnumerator GetEnumerator()
		{
			return new ValueListItemEnumerator(this);
		}



        /// <summary>
        /// Indicates whether the collection can be modified.
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }
        
        
         /// <summary>
         /// Gets the item at the specified index (read-only).
         /// </summary>
         public ValueListItem this[int index]
         {
            get
            {
                if ( index >= this.Count || index < 0)
                    return null;
                return (ValueListItem)this.List[index];
            }
         }        


		/// <summary>
		/// Returns a reference to the Collection's parent valueList::ValueList
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueList ValueList
		{
			get
			{
				return this.valueList;
			}
			set
			{
				this.valueList = value;
			}
		}





		/// <summary>
		/// Adds the given ValueListItem to the end of the List.
		/// </summary>
        public int Add(ValueListItem valueListItem)
        {
	        if (((IStateManager)this).IsTrackingViewState)
	        {
		        if (!((IStateManager)valueListItem).IsTrackingViewState)
			        ((IStateManager)valueListItem).TrackViewState();

		        changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)this.Count, 0));
		        valueListItem.SetDirty();
	        }

            return this.InternalAdd( valueListItem );    
        }

		/// <summary>
		/// Initializes a new instance and adds it to the Collection, with the specified values
		/// </summary>
        public ValueListItem Add( object dataValue )
        {
            ValueListItem valueListItem = new ValueListItem();

	        if( ((IStateManager)this).IsTrackingViewState)
	        {
		        if (!((IStateManager)valueListItem).IsTrackingViewState)
			        ((IStateManager)valueListItem).TrackViewState();

		        changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)this.Count, 0));
		        valueListItem.SetDirty();
	        }
            
	        valueListItem.DataValue = dataValue;
            this.InternalAdd( valueListItem );
            return valueListItem;
        }

		/// <summary>
		/// Initializes a new instance and adds it to the Collection, with the specified values
		/// </summary>
        public ValueListItem Add( object dataValue, string displayText  )
        {
            ValueListItem valueListItem = new ValueListItem();

	        if( ((IStateManager)this).IsTrackingViewState)
	        {
		        if (!((IStateManager)valueListItem).IsTrackingViewState)
			        ((IStateManager)valueListItem).TrackViewState();

		        changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)this.Count, 0));
		        valueListItem.SetDirty();
	        }

	        valueListItem.DataValue = dataValue;
			valueListItem.DisplayText = displayText;

            this.InternalAdd( valueListItem );
            return valueListItem;
        }

		/// <summary>
		/// Initializes a new instance and inserts it in the Collection, with the specified values
		/// </summary>
        public void Insert( int index, object dataValue, string displayText  )
        {
            ValueListItem valueListItem = new ValueListItem();

	        if (((IStateManager)this).IsTrackingViewState)
	        {
		        if (!((IStateManager)valueListItem).IsTrackingViewState)
			        ((IStateManager)valueListItem).TrackViewState();

		        changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)index, 0));
		        valueListItem.SetDirty();
	        }

	        valueListItem.DataValue = dataValue;
			valueListItem.DisplayText = displayText;

			this.InternalInsert( index, valueListItem );
        }    


		/// <summary>
		/// Inserts the given ValueListItem into the List at the given index.
		/// </summary>		
		public void Insert( int index, ValueListItem valueListItem )
		{
			if( ((IStateManager)this).IsTrackingViewState)
			{
				if (!((IStateManager)valueListItem).IsTrackingViewState)
					((IStateManager)valueListItem).TrackViewState();

				changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(0, (uint)index, 0));
		        valueListItem.SetDirty();
			}
			
			this.InternalInsert( index, valueListItem );    
		}


        /// <summary>
		/// Removes the given ValueListItem from the Collection.
        /// </summary>
        public void Remove( ValueListItem valueListItem )
        {
			if( ((IStateManager)this).IsTrackingViewState)
				changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)this.index(valueListItem), 0));
			
			this.InternalRemove( valueListItem );    
        }


        /// <summary>
		/// Removes the ValueListItem at the given index from the Collection.
        /// </summary>
        public void RemoveAt( int index )
        {
	        if( ((IStateManager)this).IsTrackingViewState)
		        changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(1, (uint)index, 0));
									
			this.InternalRemoveAt( index );
        }

		/// <summary>
		/// Remove all items from the collection.
		/// </summary>
        public void Clear()
        {
	        foreach (Object o in this)
	        {
		        if (((IStateManager)this).IsTrackingViewState)
			        changes.Add(UltraWebGrid.CreateCollectionChangeTriplet(1, 0, 0));
	        }
            this.InternalClear();
        }



		/// <summary>
		/// Returns the index of the given valueListItem.
		/// </summary>
		internal int index( ValueListItem valueListItem )
		{
			return this.List.IndexOf( valueListItem );
		}



		#region IStateManager interface implementation


		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState( object savedState )
		{
			if( savedState == null )
				return;
				
			Object[] currentState = null;

			currentState = (Object[])savedState;
			if( currentState.Length != 2 )
				return;

			if( currentState[0] != null )
			{
				ArrayList savedChanges = (ArrayList)currentState[0];
				for( int i=0; i < savedChanges.Count; i++)
				{
					ushort operation = UltraWebGrid.GetOperationTypeFromCollectionChangeTriplet((ulong)savedChanges[i]);
					int index = (int)UltraWebGrid.GetIndexFromCollectionChangeTriplet((ulong)savedChanges[i]);
							
					switch(operation)
					{
						case 0:
							if (index == this.Count)
								this.Add( new ValueListItem() );
							else     
								this.Insert( index, new ValueListItem() );
							break;
						case 1:
							this.RemoveAt( index );
							break;
					}
				}
			}
			
			if( currentState[1] != null )
			{
				ArrayList savedItemsState = (ArrayList)currentState[1];
				for( int i=0; i < savedItemsState.Count; i++)
					if( savedItemsState[i] != null )
					{
						((IStateManager)this[i]).LoadViewState( savedItemsState[i] );
					}
			}
		}

		void IStateManager.TrackViewState()
		{
			if( !_isTrackingViewState )
				changes.Clear();

			_isTrackingViewState = true;

			foreach (ValueListItem valueListItem in this.InnerList)
				((IStateManager)valueListItem).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{					
				Object[] currentState = new Object[2];
				if (changes.Count > 0)
					currentState[0] = changes;

				bool setItems = false;
				ArrayList itemStatesAL = new ArrayList( this.Count );
				for( int i = 0; i < this.Count; i++)
				{
					ValueListItem valueListItem = (ValueListItem)this.List[i];
					Object itemState = ((IStateManager)valueListItem).SaveViewState();

					if( itemState != null )
						setItems = true;

					itemStatesAL.Add(itemState);
				}
				if( itemStatesAL.Count > 0 )
					if( setItems )
						currentState[1] = itemStatesAL;


			if ((currentState[0] != null) || (currentState[1] != null))
				return currentState;
			return null;
		}

        #endregion//IStateManager interface implementation



		
		/// <summary>
		/// IDisposable.Dispose implementation
		/// </summary>
		public void Dispose()
		{
			if (this.valueList != null)
				this.valueList.Dispose();

			this.valueList = null;
		}

        
        #region private class ValueListItemEnumerator : System.Collections.IEnumerator
        /// <summary>
        /// ValueListItemEnumerator is an enumerator over the ValueListItem elements of
        /// a ValueListItemsCollection.
        /// </summary>
        private class ValueListItemEnumerator : System.Collections.IEnumerator
        {
            /// <summary>
            /// Gets the current item.
            /// </summary>
            public object Current 
            {
                get 
                {
					if ( location >= theValueListItems.Count)
						return null;
                    return theValueListItems[location]; 
                }
            }
            /// <summary>
            /// Initializes a new instance of the enumerator.
            /// </summary>
            public ValueListItemEnumerator( ValueListItemsCollection theValueListItems)
            {
                this.theValueListItems = theValueListItems;
                this.location = -1;
            }
            /// <summary>
            /// Move to the next available item.
            /// </summary>
            /// <returns></returns>
            public bool MoveNext()
            {
                this.location++;
                if ( location >= theValueListItems.Count)
                    return false;
                return true;
            }
            /// <summary>
            /// Reset location in the enumerated items.
            /// </summary>
            public void Reset()
            {
                this.location = -1;
            }
             
            private ValueListItemsCollection theValueListItems;
            private int location;
        }
		#endregion private class ValueListItemEnumerator : System.Collections.IEnumerator
    }
}
