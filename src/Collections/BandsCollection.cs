namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;

	#endregion //Using directives

	#region BandsCollection Class
	/// <summary>
	/// BandsCollection - the UltraGridBand objects of a layout, one per hierarchy level.
	/// </summary>
	[Serializable]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class BandsCollection : KeyedObjectCollectionBase, IStateManager, IDisposable
	{
		private UltraGridLayout lo = null;
		private bool isTrackingViewState = false;

		#region Constructors
		/// <summary>
		/// Constructor for the BandsCollection class
		/// </summary>
		public BandsCollection()
		{}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// The layout owning the bands. Setting it links every band to the layout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridLayout Lo
		{
			get { return this.lo; }
			set
			{
				this.lo = value;
				foreach (UltraGridBand band in this.InnerList)
					band.Layout = value;
			}
		}

		/// <summary>
		/// Returns the band at the given position, or null.
		/// </summary>
		public UltraGridBand this[int index]
		{
			get { return (UltraGridBand)this.GetItem(index); }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds the band at the end of the collection.
		/// </summary>
		/// <returns>The index of the band.</returns>
		public int Add(UltraGridBand band)
		{
			int index = this.InternalAdd(band);
			this.Link(band);
			return index;
		}

		/// <summary>
		/// Removes the band from the collection.
		/// </summary>
		public void Remove(UltraGridBand band)
		{
			this.InternalRemove(band);
		}

		/// <summary>
		/// Removes the band at the given position.
		/// </summary>
		public void RemoveAt(int index)
		{
			if (index >= 0 && index < this.Count)
				this.InternalRemoveAt(index);
		}

		/// <summary>
		/// Removes all bands.
		/// </summary>
		public void Clear()
		{
			this.InternalClear();
		}

		/// <summary>
		/// Returns the position of the band, or -1.
		/// </summary>
		public int IndexOf(UltraGridBand band)
		{
			return this.InnerList.IndexOf(band);
		}

		private void Link(UltraGridBand band)
		{
			band.setPrimaryCollection(this);
			if (this.lo != null)
				band.Layout = this.lo;
			if (this.isTrackingViewState)
				((IStateManager)band).TrackViewState();
		}

		#endregion Methods

		#region XPath navigation
		/// <summary>
		/// Node name of the bands in the grid's XML.
		/// </summary>
		protected override string GetLocalName()
		{
			return "Bands";
		}

		/// <summary>
		/// The grid holds the layout and the bands.
		/// </summary>
		protected override IXPathDataNavigable GetParentNode()
		{
			return this.lo == null ? null : this.lo.Grid;
		}

		/// <summary>
		/// The layout comes first under the grid.
		/// </summary>
		protected override IXPathDataNavigable GetFirstSiblingNode()
		{
			return this.lo == null ? (IXPathDataNavigable)this : this.lo;
		}

		/// <summary>
		/// The layout precedes the bands.
		/// </summary>
		protected override IXPathDataNavigable GetPreviousSiblingNode()
		{
			return this.lo;
		}

		/// <summary>
		/// The top level rows follow the bands.
		/// </summary>
		protected override IXPathDataNavigable GetNextSiblingNode()
		{
			if (this.lo != null && this.lo.Rows != null && this.lo.Rows.Count > 0)
				return this.lo.Rows;
			return null;
		}
		#endregion XPath navigation

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
			foreach (UltraGridBand band in this.InnerList)
				((IStateManager)band).TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			bool hasState = false;
			object[] states = new object[this.Count];
			for (int i = 0; i < this.Count; i++)
			{
				states[i] = ((IStateManager)this[i]).SaveViewState();
				if (states[i] != null)
					hasState = true;
			}
			return hasState ? states : null;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = savedState as object[];
			if (states == null)
				return;

			// bands created at run time (e.g. while binding) are not in the markup: recreate them
			while (this.Count < states.Length)
				this.Add(new UltraGridBand(this.isTrackingViewState));

			for (int i = 0; i < states.Length; i++)
			{
				if (states[i] != null)
					((IStateManager)this[i]).LoadViewState(states[i]);
			}
		}

		#endregion IStateManager implementation

		#region IDisposable implementation
		/// <summary>
		/// Disposes the bands and drops the layout back-link.
		/// </summary>
		public void Dispose()
		{
			foreach (UltraGridBand band in this.InnerList)
				band.Dispose();
			this.InternalClear();
			this.lo = null;
		}
		#endregion IDisposable implementation

		#region IList hooks
		/// <summary>
		/// Adds a band given through IList (e.g. declared in markup).
		/// </summary>
		protected override int ListAdd(object value)
		{
			return this.Add((UltraGridBand)value);
		}

		/// <summary>
		/// Inserts a band given through IList.
		/// </summary>
		protected override void ListInsert(int index, object value)
		{
			this.InternalInsert(index, (UltraGridBand)value);
			this.Link((UltraGridBand)value);
		}
		#endregion IList hooks
	}
	#endregion BandsCollection Class
}
