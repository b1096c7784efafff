using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region KeyedObjectBase class

	/// <summary>
	/// Represents the base class for all key-able objects part of a collection.
	/// </summary>
	public abstract class KeyedObjectBase : IKeyedObject
	{
		private string key = null;
		private KeyedObjectCollectionBase primaryCollection = null;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected KeyedObjectBase()
		{}

		/// <summary>
		/// Constructor.
		/// </summary>
		protected KeyedObjectBase(string key) 
		{
			this.key = key;
		}

		#endregion Constructor

		#region Properties

		#region Key

		/// <summary>
		/// The key of this item in the collection.
		/// </summary>
		/// <remarks>Key is just a simple string value use for locating items in a collection.
		/// The key must be unique for every item in a collection.  The key value is applied
        /// and can be retrieved in code. 
		/// </remarks>
		public virtual string Key 
		{ 
			get { return this.key; }
			set
			{
				// Assigns only when the value changes, comparing with case-sensitive ordinal
				// Equals. Setting null over null is a no-op.
				if ( ( this.Key == null && value != null ) || ( this.Key != null && !this.Key.Equals( value ) ) )
				{
					this.key = value; 
				}
			}
		}
	
		/// <exclude />
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
		public virtual bool ShouldSerializeKey() 
		{
			string key = this.Key;
			// A null or zero-length key is not persisted.
			return key != null && key.Length > 0;
		}


		/// <exclude />
		public virtual void ResetKey() 
		{ 
			// Goes through the virtual setter, so overrides of Key see the reset.
			this.Key = null; 
		}

		#endregion Key

		#region PrimaryCollection
		/// <exclude />
		protected internal KeyedObjectCollectionBase PrimaryCollection 
		{
			get { return this.primaryCollection; }
			set { this.primaryCollection = value; }
		}
		#endregion PrimaryCollection
		#endregion Properties

		#region Methods

		#region OnRemovedFromCollection
		/// <exclude />
		protected virtual void OnRemovedFromCollection( KeyedObjectCollectionBase primaryCollection )
		{
			// reset pointer to primary collection
			if ( this.primaryCollection == primaryCollection )
				this.primaryCollection = null;
		}
		#endregion OnRemovedFromCollection

		#region OnAddedToCollection
		/// <exclude />
		protected virtual void OnAddedToCollection( KeyedObjectCollectionBase primaryCollection )
		{
			// set pointer to primary collection
			if ( null == this.primaryCollection )
				this.primaryCollection = primaryCollection;
		}
		#endregion OnAddedToCollection

		#endregion Methods

		#region IKeyedObject Members

		// Explicit calls to these protected virtual methods in lieu of making the IKeyedObject
		// interface methods public.
		void IKeyedObject.OnAddedToCollection( KeyedObjectCollectionBase primaryCollection )
		{
			this.OnAddedToCollection( primaryCollection );
		}

		void IKeyedObject.OnRemovedFromCollection( KeyedObjectCollectionBase primaryCollection )
		{
			this.OnRemovedFromCollection( primaryCollection );
		}
		#endregion IKeyedObject Members
	}
	#endregion KeyedObjectBase class
}
