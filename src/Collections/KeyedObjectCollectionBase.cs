namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Xml.XPath;

	#endregion //Using directives

	#region KeyedObjectCollectionBase Class
	/// <summary>
	/// Base class of the grid's collections whose items can be found by position and by key.
	/// </summary>
	public abstract class KeyedObjectCollectionBase : IList, IXPathDataNavigable, IXPathNavigable
	{
		private ArrayList innerList = new ArrayList();

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		protected KeyedObjectCollectionBase()
		{}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// The number of items in the collection.
		/// </summary>
		[Browsable(false)]
		public int Count
		{
			get { return this.innerList.Count; }
		}

		/// <summary>
		/// Indicates whether the collection can be modified.
		/// </summary>
		[Browsable(false)]
		public virtual bool IsReadOnly
		{
			get { return false; }
		}

		/// <summary>
		/// The list holding the items.
		/// </summary>
		protected internal ArrayList List
		{
			get { return this.innerList; }
		}

		/// <summary>
		/// The list holding the items.
		/// </summary>
		protected internal ArrayList InnerList
		{
			get { return this.innerList; }
		}

		#endregion Properties

		#region Methods

		#region GetItem
		/// <summary>
		/// Returns the item at the given position, or null when the index is out of range.
		/// </summary>
		public object GetItem(int index)
		{
			if (index < 0 || index >= this.innerList.Count)
				return null;
			return this.innerList[index];
		}
		#endregion GetItem

		#region IndexOf / Exists
		/// <summary>
		/// Returns the position of the item, or -1 when it is not in the collection.
		/// </summary>
		public int IndexOf(object item)
		{
			if (item is string)
				return this.IndexOf((string)item);
			return this.innerList.IndexOf(item);
		}

		/// <summary>
		/// Returns the position of the item having the given key, or -1.
		/// </summary>
		public int IndexOf(string key)
		{
			if (key == null)
				return -1;
			for (int i = 0; i < this.innerList.Count; i++)
			{
				KeyedObjectBase item = this.innerList[i] as KeyedObjectBase;
				if (item != null && key.Equals(item.Key))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Returns true if an item with the given key is in the collection.
		/// </summary>
		public bool Exists(string key)
		{
			return this.IndexOf(key) != -1;
		}
		#endregion IndexOf / Exists

		#region Internal list operations
		/// <summary>
		/// Adds the item at the end and links it to this collection.
		/// </summary>
		protected internal int InternalAdd(KeyedObjectBase item)
		{
			int index = this.innerList.Add(item);
			((IKeyedObject)item).OnAddedToCollection(this);
			return index;
		}

		/// <summary>
		/// Inserts the item at the given position and links it to this collection.
		/// </summary>
		protected internal void InternalInsert(int index, KeyedObjectBase item)
		{
			this.innerList.Insert(index, item);
			((IKeyedObject)item).OnAddedToCollection(this);
		}

		/// <summary>
		/// Removes the item from the collection.
		/// </summary>
		protected internal void InternalRemove(KeyedObjectBase item)
		{
			int index = this.innerList.IndexOf(item);
			if (index != -1)
				this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes the item at the given position.
		/// </summary>
		protected internal void InternalRemoveAt(int index)
		{
			IKeyedObject item = this.innerList[index] as IKeyedObject;
			this.innerList.RemoveAt(index);
			if (item != null)
				item.OnRemovedFromCollection(this);
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		protected internal void InternalClear()
		{
			object[] items = this.innerList.ToArray();
			this.innerList.Clear();
			foreach (object o in items)
			{
				IKeyedObject item = o as IKeyedObject;
				if (item != null)
					item.OnRemovedFromCollection(this);
			}
		}
		#endregion Internal list operations

		#region GetEnumerator
		/// <summary>
		/// Returns an enumerator over the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.innerList.GetEnumerator();
		}
		#endregion GetEnumerator

		#region ICollection implementation
		void ICollection.CopyTo(Array array, int index)
		{
			this.innerList.CopyTo(array, index);
		}

		object ICollection.SyncRoot
		{
			get { return this.innerList.SyncRoot; }
		}

		bool ICollection.IsSynchronized
		{
			get { return false; }
		}
		#endregion ICollection implementation

		#region IList implementation
		// The page parser adds the items declared in markup through IList; the hooks let a collection link its items.

		int IList.Add(object value)
		{
			return this.ListAdd(value);
		}

		void IList.Insert(int index, object value)
		{
			this.ListInsert(index, value);
		}

		void IList.Remove(object value)
		{
			int index = this.innerList.IndexOf(value);
			if (index != -1)
				this.ListRemoveAt(index);
		}

		void IList.RemoveAt(int index)
		{
			this.ListRemoveAt(index);
		}

		void IList.Clear()
		{
			while (this.Count > 0)
				this.ListRemoveAt(this.Count - 1);
		}

		bool IList.Contains(object value)
		{
			return this.innerList.Contains(value);
		}

		int IList.IndexOf(object value)
		{
			return this.innerList.IndexOf(value);
		}

		object IList.this[int index]
		{
			get { return this.innerList[index]; }
			set
			{
				this.ListRemoveAt(index);
				this.ListInsert(index, value);
			}
		}

		bool IList.IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// Adds an item given through IList.
		/// </summary>
		protected virtual int ListAdd(object value)
		{
			return this.InternalAdd((KeyedObjectBase)value);
		}

		/// <summary>
		/// Inserts an item given through IList.
		/// </summary>
		protected virtual void ListInsert(int index, object value)
		{
			this.InternalInsert(index, (KeyedObjectBase)value);
		}

		/// <summary>
		/// Removes the item at the position given through IList.
		/// </summary>
		protected virtual void ListRemoveAt(int index)
		{
			this.InternalRemoveAt(index);
		}
		#endregion IList implementation

		#endregion Methods

		#region XPath navigation hooks

		/// <summary>
		/// Name of the collection's node in the grid's XML.
		/// </summary>
		protected virtual string GetLocalName()
		{
			return "Items";
		}

		/// <summary>
		/// Node holding this collection.
		/// </summary>
		protected virtual IXPathDataNavigable GetParentNode()
		{
			return null;
		}

		/// <summary>
		/// First node beside this collection under its parent.
		/// </summary>
		protected virtual IXPathDataNavigable GetFirstSiblingNode()
		{
			return this;
		}

		/// <summary>
		/// Node after this collection under its parent.
		/// </summary>
		protected virtual IXPathDataNavigable GetNextSiblingNode()
		{
			return null;
		}

		/// <summary>
		/// Node before this collection under its parent.
		/// </summary>
		protected virtual IXPathDataNavigable GetPreviousSiblingNode()
		{
			return null;
		}

		#endregion XPath navigation hooks

		#region IXPathDataNavigable Members

		XPathNavigator IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			return null;
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			return -1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			return null;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get { return false; }
		}

		string IXPathDataNavigable.LocalName
		{
			get { return this.GetLocalName(); }
		}

		string IXPathDataNavigable.Value
		{
			get { return null; }
		}

		XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get { return this.innerList.Count > 0; }
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			return this.GetFirstSiblingNode();
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			return this.GetNextSiblingNode();
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			return this.GetPreviousSiblingNode();
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.GetParentNode();
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			if (this.innerList.Count == 0)
				return null;
			// the item decides which node comes first (cells skip server-only columns)
			IXPathDataNavigable first = this.innerList[0] as IXPathDataNavigable;
			return first == null ? null : first.GetFirstSibling();
		}

		#endregion IXPathDataNavigable Members
	}
	#endregion KeyedObjectCollectionBase Class
}
