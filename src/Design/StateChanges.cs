namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Collections;
	using System.ComponentModel;

	#region StateChange Class
	/// <summary>
	/// A class that describes to the client-side engine in the client manager
	/// that a state change to the grid is about to occur on the client since
	/// the posted back data does not relect the change.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class StateChange
	{
		private string type;
		private string level;
		private string dataKey;
		private string value;
		private object oldValue;
		/// <summary>
		/// Starts false for a new change.
		/// </summary>
		private bool applied;
		private object tag;
		private object internalTag;
		/// <summary>
		/// Defaults to true. Every other field starts as null or false until set.
		/// </summary>
		private bool fireEvent = true;

		#region Constructor

		/// <summary>
		/// Constructor for a new StateChanges instance
		/// </summary>
		public StateChange()
		{
		}
		#endregion

		#region Properties

		/// <summary>
		/// The type of change of one of the ChangeType.* values
		/// </summary>
		public string Type
		{ 
			get 
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// The level path root.row1.row2 of the row changed; null if no row.
		/// </summary>
		public string Level
		{ 
			get 
			{
				return this.level;
			}
			set
			{
				this.level = value;
			}
		}

		/// <summary>
		/// The dataKey or index of the band/column where change occured, null if N/A
		/// </summary>
		public string DataKey
		{ 
			get 
			{
				return this.dataKey;
			}
			set
			{
				this.dataKey = value;
			}
		}

		/// <summary>
		/// The new value, Null if N/A
		/// </summary>
		public string Value
		{ 
			get 
			{
				return this.value;
			}
			set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Holds the old value of the grid (not serialized)
		/// </summary>
		public object OldValue
		{ 
			get 
			{
				return this.oldValue;
			}
			set
			{
				this.oldValue = value;
			}
		}

		/// <summary>
		/// A know to indicate to the server that this property has been applied so that when the results come back we know if there is a problem
		/// </summary>
		public bool Applied
		{ 
			get 
			{
				return this.applied;
			}
			set
			{
				this.applied = value;
			}
		}

		/// <summary>
		/// Knows to indicat to the server that this was not driven by an event and the Page_Load event for instance
		/// needs to be fired, where as if it was in another state like ActiveRow changed, than the Page_Load would
		/// never execute.
		/// </summary>
		public bool FireEvent
		{ 
			get 
			{
				return this.fireEvent;
			}
			set
			{
				this.fireEvent = value;
			}
		}

		/// <summary>
		/// Use this user-defined property is during delete rows. It will be used to notify the client of rows being deleted
		/// in an array (based on a seperator) of keys that need to be deleted.
		/// </summary>
		public object Tag
		{ 
			get 
			{
				return this.tag;
			}
			set
			{
				this.tag = value;
			}
		}

		internal object InternalTag
		{
			get
			{
				return this.internalTag;
			}
			set
			{
				this.internalTag = value;
			}
		}

		#endregion
	}
	#endregion

	#region StateChanges Class
	/// <summary>
	/// StateChanges - A collection of zero or more StateChanges objects.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[Browsable(false)]
	public class StateChanges : CollectionBase
	{

		#region Constructor

		/// <summary>
		/// constructor for the StateChanges class
		/// </summary>
		public StateChanges()
		{

		}
		#endregion

		#region Methods

		/// <summary>
		/// An indexer to the collection - readonly
		/// </summary>
		public StateChange this[int index] 
		{
			get 
			{
				// Out-of-range indices give null rather than an exception.
				if (index < this.Count && index >= 0)
				{
					return (StateChange)this.List[index];
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the index of an existing StateChange item.
		/// </summary>
		public virtual int IndexOf(object obj)
		{
			// Compares with Equals against the stored items. Returns -1 when the object is absent.
			return this.List.IndexOf(obj);
		}	
		
		/// <summary>
		/// Checks to see if an internal state change is already within the collection.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public bool HasChange(string name)
		{
			for (int i = 0; i < this.Count; i++)
			{
				// A case-sensitive match on Type; the first hit ends the scan. An empty collection
				// returns false. A null name matches a change whose Type is null.
				if (this[i].Type == name) return true;
			}

			return false;
		}
		#endregion
	}
	#endregion
}
