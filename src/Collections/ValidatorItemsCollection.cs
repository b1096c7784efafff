namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;

	#endregion //Using directives

	#region ValidatorItemsCollection Class
	/// <summary>
	/// ValidatorItemsCollection - the validators of a column; each ListItem's Value is the ID of a validator control on the page.
	/// </summary>
	[Serializable]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class ValidatorItemsCollection : CollectionBase, IStateManager
	{
		private bool isTrackingViewState = false;
		private bool isDirty = false;

		/// <summary>
		/// The column owning the validators.
		/// </summary>
		internal UltraGridColumn column = null;

		#region Constructors
		/// <summary>
		/// Constructor for the ValidatorItemsCollection class
		/// </summary>
		public ValidatorItemsCollection()
		{}

		/// <summary>
		/// Constructor for the ValidatorItemsCollection class, optionally tracking view state right away.
		/// </summary>
		public ValidatorItemsCollection(bool bTrack)
		{
			if (bTrack)
				((IStateManager)this).TrackViewState();
		}
		#endregion Constructors

		#region Methods and Properties

		/// <summary>
		/// Returns the validator item at the given position, or null.
		/// </summary>
		public ListItem this[int index]
		{
			get
			{
				if (index < 0 || index >= this.Count)
					return null;
				return (ListItem)this.List[index];
			}
		}

		/// <summary>
		/// Adds a validator item.
		/// </summary>
		/// <returns>The index of the item.</returns>
		public int Add(ListItem item)
		{
			return this.List.Add(item);
		}

		/// <summary>
		/// Marks the collection dirty so its items are saved in view state.
		/// </summary>
		internal void SetDirty()
		{
			this.isDirty = true;
		}

		/// <summary>
		/// Any change made while tracking marks the collection dirty.
		/// </summary>
		protected override void OnClearComplete()
		{
			if (this.isTrackingViewState)
				this.isDirty = true;
		}

		/// <summary>
		/// Any change made while tracking marks the collection dirty.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			if (this.isTrackingViewState)
				this.isDirty = true;
		}

		/// <summary>
		/// Any change made while tracking marks the collection dirty.
		/// </summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			if (this.isTrackingViewState)
				this.isDirty = true;
		}

		#endregion Methods and Properties

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.isTrackingViewState = true;
		}

		object IStateManager.SaveViewState()
		{
			if (!this.isDirty)
				return null;

			string[] state = new string[this.Count * 2];
			for (int i = 0; i < this.Count; i++)
			{
				state[2 * i] = this[i].Text;
				state[2 * i + 1] = this[i].Value;
			}
			return state;
		}

		void IStateManager.LoadViewState(object savedState)
		{
			string[] state = savedState as string[];
			if (state == null)
				return;

			this.InnerList.Clear();
			for (int i = 0; i + 1 < state.Length; i += 2)
				this.InnerList.Add(new ListItem(state[i], state[i + 1]));
			this.isDirty = true;
		}

		#endregion IStateManager implementation
	}
	#endregion ValidatorItemsCollection Class
}
