// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Base of the grid's sub-objects (pager, boxes, client-side events, ...): keeps their properties in a
	/// view state bag, takes part in the owner's view state and can back up, commit and roll back its changes.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class WebComponentBase : IStateManager
	{
		#region Fields

		private StateBag viewState;
		private StateBag backup;
		private bool isTrackingViewState;

		#endregion //Fields

		#region Properties

		/// <summary>
		/// The bag that holds the object's properties; created on first use, tracking when the object tracks.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (this.viewState == null)
				{
					this.viewState = new StateBag(false);
					if (this.isTrackingViewState)
						((IStateManager)this.viewState).TrackViewState();
				}
				return this.viewState;
			}
		}

		/// <summary>
		/// True once <see cref="TrackViewState"/> was called.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
		}

		/// <summary>
		/// True when a property changed since the view state began to be tracked.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasChanges
		{
			get
			{
				if (this.viewState == null)
					return false;
				foreach (string key in this.viewState.Keys)
				{
					if (this.viewState.IsItemDirty(key))
						return true;
				}
				return false;
			}
		}

		#endregion //Properties

		#region Reset

		/// <summary>
		/// Clears every property, so that all settings revert to their defaults.
		/// </summary>
		public virtual void Reset()
		{
			this.viewState = null;
		}

		#endregion //Reset

		#region Backup, Commit, Rollback

		/// <summary>
		/// Keeps the current settings aside; later changes go to a working copy until
		/// <see cref="Commit"/> or <see cref="Rollback"/>.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void CreateBackup()
		{
			StateBag current = this.ViewState;
			StateBag copy = new StateBag(false);
			foreach (string key in current.Keys)
				copy[key] = current[key];
			if (this.isTrackingViewState)
				((IStateManager)copy).TrackViewState();

			this.backup = current;
			this.viewState = copy;
		}

		/// <summary>
		/// Applies the working copy to the backed-up settings (values, additions and removals) and drops the backup.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Commit()
		{
			if (this.backup == null)
				return;

			StateBag original = this.backup;
			StateBag working = this.ViewState;
			string[] keys = new string[original.Count];
			original.Keys.CopyTo(keys, 0);
			foreach (string key in keys)
			{
				if (working[key] == null)
					original.Remove(key);
			}
			foreach (string key in working.Keys)
			{
				if (!object.Equals(original[key], working[key]))
					original[key] = working[key];
			}

			this.viewState = original;
			this.backup = null;
		}

		/// <summary>
		/// Drops the working copy and returns to the backed-up settings.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Rollback()
		{
			if (this.backup == null)
				return;
			this.viewState = this.backup;
			this.backup = null;
		}

		#endregion //Backup, Commit, Rollback

		#region View state

		/// <summary>
		/// Starts tracking changes of the properties.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void TrackViewState()
		{
			this.isTrackingViewState = true;
			if (this.viewState != null)
				((IStateManager)this.viewState).TrackViewState();
		}

		/// <summary>
		/// Returns the properties changed since tracking began, or null.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual object SaveViewState()
		{
			return this.viewState != null ? ((IStateManager)this.viewState).SaveViewState() : null;
		}

		/// <summary>
		/// Restores properties saved by <see cref="SaveViewState"/>.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void LoadViewState(object savedState)
		{
			if (savedState != null)
				((IStateManager)this.ViewState).LoadViewState(savedState);
		}

		bool IStateManager.IsTrackingViewState
		{
			get { return this.IsTrackingViewState; }
		}

		void IStateManager.TrackViewState()
		{
			this.TrackViewState();
		}

		object IStateManager.SaveViewState()
		{
			return this.SaveViewState();
		}

		void IStateManager.LoadViewState(object state)
		{
			this.LoadViewState(state);
		}

		#endregion //View state
	}
}
