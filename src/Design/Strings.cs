namespace Infragistics.WebUI.UltraWebGrid 
{
	using System;
	using System.ComponentModel;
	using System.Data;
	using System.Globalization;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using System.Xml.XPath;
	using System.Resources;
	using System.Runtime.CompilerServices;
	using System.Security.Permissions;

	#region SR Class
	internal sealed class SR
	{
		private static SR loader;
		private ResourceManager resources;

		private SR()
		{
			this.resources = new ResourceManager("Infragistics.WebUI.UltraWebGrid.Strings", this.GetType().Assembly);
		}

		private static SR GetLoader()
		{
			if (loader == null)
			{
				// The second null test inside the lock means only one loader is created when
				// threads race past the first test.
				lock (typeof(SR))
				{
					if (loader == null)
						loader = new SR();
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			// A null culture makes ResourceManager use the current UI culture.
			return GetString((CultureInfo)null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString((CultureInfo)null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, (object[])null);
		}

		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sr = GetLoader();
			if (sr == null)
				return null;

			string value = sr.resources.GetString(name, culture);
			// A missing resource key gives "" rather than null.
			if (value == null)
				return "";

			// Format runs only when arguments are given, so resource text containing braces comes
			// back untouched without them. With arguments, the text must be a valid format string
			// or string.Format throws FormatException.
			if (args != null && args.Length > 0)
				value = string.Format(value, args);

			return value;
		}
	}
	#endregion // SR Class

	#region LocalizedDescriptionAttribute Attribute
	[
		AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )
	]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute 
	{
		bool bLoaded;

		public LocalizedDescriptionAttribute( string description ) : base( description ) 
		{
		}


		public override string Description 
		{
			get
			{
				// The constructor argument is a resource key. On first read it is replaced once,
				// through DescriptionValue, by the localized text. A missing key leaves an empty
				// description because SR.GetString returns "".
				if ( !this.bLoaded ) 
				{
					this.bLoaded = true;
					DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}
	#endregion // LocalizedDescriptionAttribute Attribute

	#region LocalizedCategoryAttribute Attribute
	[
		AttributeUsage( AttributeTargets.All, AllowMultiple = false, Inherited = true )
	]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute 
	{
		public LocalizedCategoryAttribute( string category ) : base( category ){}
		/// <summary>
		/// The base CategoryAttribute calls this on the first read of Category, passing the key
		/// given to the constructor.
		/// </summary>
		protected override string GetLocalizedString( string value ) 
		{
			return SR.GetString( value );
		}
	}
	#endregion // LocalizedCategoryAttribute Attribute

	/// <summary>
	/// Exposes the basic strings for the downlevel UltraWebGrid
	/// </summary>
	public class Strings : IStateManager
	{
		#region Private Constants

		/// <summary>
		/// These are built-in texts. The downlevel getters fall back to them when view state holds
		/// nothing, and the constructor compares localized resources against them.
		/// </summary>
		internal const string downLevelEditColumnHeader = "Edit Column";
		internal const string downLevelDeleteColumnHeader = "Delete Column";
		internal const string downLevelEditPrompt = "Edit";
		internal const string downLevelUpdatePrompt = "Update";
		internal const string downLevelCancelPrompt = "Cancel";
		internal const string downLevelDeletePrompt = "Delete";
		#endregion //Private Constants

		internal UltraGridLayout  lo;
		private  bool _isTrackingViewState;
		private  StateBag _viewState;

		/// <summary>
		/// Constructor for UltraWebGridStrings
		/// </summary>
		public Strings () 
		{
			#pragma warning disable 0219

			string local; //tmp var used to store the z-resourced string..

			local = Infragistics.WebUI.UltraWebGrid.SR.GetString("IV_Strings_P_DownlevelCancelPrompt");
			// Only a localized text that differs from the built-in default goes into view state.
			// The bag is not tracking yet at this point, so these entries are not marked dirty and
			// are left out of the StateBag's saved state. They are recomputed on every
			// construction.
			if (local != Infragistics.WebUI.UltraWebGrid.Strings.downLevelCancelPrompt)
				DownLevelCancelPrompt = local;
			
			local = Infragistics.WebUI.UltraWebGrid.SR.GetString("IV_Strings_P_DownlevelDeleteColumnHeader");
			if (local != Infragistics.WebUI.UltraWebGrid.Strings.downLevelDeleteColumnHeader)
				DownLevelDeleteColumnHeader = local;

			local = Infragistics.WebUI.UltraWebGrid.SR.GetString("IV_Strings_P_DownlevelDeletePrompt");
			if (local != Infragistics.WebUI.UltraWebGrid.Strings.downLevelDeletePrompt)
				DownLevelDeletePrompt = local;

			local = Infragistics.WebUI.UltraWebGrid.SR.GetString("IV_Strings_P_DownlevelEditColumnHeader");
			if (local != Infragistics.WebUI.UltraWebGrid.Strings.downLevelEditColumnHeader)
				DownLevelEditColumnHeader = local;

			local = Infragistics.WebUI.UltraWebGrid.SR.GetString("IV_Strings_P_DownlevelEditPropmpt");
			if (local != Infragistics.WebUI.UltraWebGrid.Strings.downLevelEditPrompt)
				DownLevelEditPrompt = local;

			local = Infragistics.WebUI.UltraWebGrid.SR.GetString("IV_Strings_P_DownlevelUpdatePropmpt");
			if (local != Infragistics.WebUI.UltraWebGrid.Strings.downLevelUpdatePrompt)
				DownLevelUpdatePrompt = local;

			#pragma warning restore 0219
		}

		/// <summary>
		/// Returns an empty string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return "";
		}

		#region Localized Properties

		/// <summary>
		/// Specifies the caption to display in the AddNew box on downlevel browsers
		/// </summary>
		[DefaultValue("Add...")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Strings_P_AddNewPrompt")]
		public String AddNewPrompt 
		{
			get 
			{
				// With no layout attached the getter returns null and the setter discards the
				// value. The same holds for every layout-backed property here.
				if (this.lo != null) 
				{
					return this.lo.AddNewBox.Prompt;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.AddNewBox.Prompt = value;
				}
			}
		}

		/// <summary>
		/// Specifies the caption to display in the GroupByBox downlevel browsers
		/// </summary>
		[DefaultValue("Drag a column header here to group by that column")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Strings_P_GroupByBoxPrompt")]
		public String GroupByBoxPrompt 
		{
			get 
			{
				if (this.lo != null) 
				{
					return this.lo.GroupByBox.Prompt;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.GroupByBox.Prompt = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the Default text to show for Group By row descriptions.
		/// </summary>
		/// <remarks>
		/// Tokens are: [caption] which is replace with the Label for that column, [value] which is 
		/// replaced by the value of the Group By column, [count] which shows the number of rows in that 
		/// group and [uniquecount + column caption] which represents the count of rows with the unique 
		/// values for the column following the [uniquecount] token.
		/// </remarks>
		[DefaultValue("[caption] : [value] ([count])")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Strings_P_GroupByRowDescriptionMaskDefault")]
		public String GroupByRowDescriptionMaskDefault 
		{
			get 
			{
				if (this.lo != null) 
				{
					return this.lo.GroupByRowDescriptionMaskDefault;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.GroupByRowDescriptionMaskDefault = value;
				}
			}
		}

		/// <summary>
		/// Specifies the text to display in the NoDataMessage on downlevel browsers
		/// </summary>
		[DefaultValue("No Data To Display")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraGridLayout_P_NoDataMessage")]
		public String NoDataMessage 
		{
			get 
			{
				if (this.lo != null) 
				{
					return this.lo.NoDataMessage;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.NoDataMessage = value;
				}
			}
		}
	
		/// <summary>
		/// Specifies the default text to display for cells whose value is Null
		/// </summary>
		[DefaultValue("")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Strings_P_NullTextDefault")]
		public String NullTextDefault 
		{
			get 
			{
				if (this.lo != null) 
				{
					return this.lo.NullTextDefault;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.NullTextDefault = value;
				}
			}
		}

		/// <summary>
		/// Specifies the caption to display for the NextPage hyperlink on downlevel browsers
		/// </summary>
		[DefaultValue("Next")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Strings_P_PagerNextText")]
		public String PagerNextText 
		{
			get 
			{
				if (this.lo != null) 
				{
					return this.lo.Pager.NextText;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.Pager.NextText = value;
				}
			}
		}

		/// <summary>
		/// Specifies the caption to display for the PreviousPage hyperlink on downlevel browsers
		/// </summary>
		[DefaultValue("Prev")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_Strings_P_PagerPrevText")]
		public String PagerPrevText 
		{
			get 
			{
				if (this.lo != null) 
				{
					return this.lo.Pager.PrevText;
				} 
				else 
				{
					return null;
				}
			}
			set 
			{
				if (this.lo != null) 
				{
					this.lo.Pager.PrevText = value;
				}
			}
		}

		/// <summary>
		/// Specifies the text to display in the Edit column on downlevel browser if EditColumnStyle is other than 'None'
		/// </summary>
		[DefaultValue("Edit Column")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Strings_P_DownLevelEditColumnHeader")]
		public String DownLevelEditColumnHeader
		{
			get
			{
				string local = (string) ViewState["DownLevelEditColumnHeader"];

				// A missing entry reads as the built-in text. Assigning null removes the StateBag
				// entry and brings that default back.
				if (local != null)
					return local;
				else
					return Infragistics.WebUI.UltraWebGrid.Strings.downLevelEditColumnHeader;
			}
			set
			{
				ViewState["DownLevelEditColumnHeader"] = value;
			} 
		}
		
		/// <summary>
		/// Specifies the text to display in the Delete column on downlevel browser if AllowDelete is Yes
		/// </summary>
		[DefaultValue("Delete Column")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Strings_P_DownLevelDeleteColumnHeader")]
		public String DownLevelDeleteColumnHeader
		{
			get
			{
				string local = (string) ViewState["DownLevelDeleteColumnHeader"];

				if (local != null)
					return local;
				else
					return Infragistics.WebUI.UltraWebGrid.Strings.downLevelDeleteColumnHeader;
			}
			set
			{
				ViewState["DownLevelDeleteColumnHeader"] = value;
			} 
		}
		
		/// <summary>
		/// Specifies text to display in the downlevel browser for the Edit/Update link
		/// </summary>
		[DefaultValue("Edit")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Strings_P_DownLevelEditPrompt")]
		public String DownLevelEditPrompt
		{
			get
			{
				string local = (string) ViewState["DownLevelEditPrompt"];

				if (local != null)
					return local;
				else
					return Infragistics.WebUI.UltraWebGrid.Strings.downLevelEditPrompt;
			}
			set
			{
				ViewState["DownLevelEditPrompt"] = value;
			} 
		}

		/// <summary>
		/// Specifies text to display in the downlevel browser for the Edit/Update link
		/// </summary>
		[DefaultValue("Update")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Strings_P_DownLevelUpdatePrompt")]
		public String DownLevelUpdatePrompt
		{
			get
			{
				string local = (string) ViewState["DownLevelUpdatePrompt"];

				if (local != null)
					return local;
				else
					return Infragistics.WebUI.UltraWebGrid.Strings.downLevelUpdatePrompt;
			}
			set { ViewState["DownLevelUpdatePrompt"] = value; } 
		}

		/// <summary>
		/// Specifies text to display in the downlevel browser for the Cancel link
		/// </summary>
		[DefaultValue("Cancel")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Strings_P_DownLevelCancelPrompt")]
		public String DownLevelCancelPrompt
		{
			get
			{
				string local = (string) ViewState["DownLevelCancelPrompt"];

				if (local != null)
					return local;
				else
					return Infragistics.WebUI.UltraWebGrid.Strings.downLevelCancelPrompt;
			}
			set
			{
				ViewState["DownLevelCancelPrompt"] = value;
			} 
		}
		
		/// <summary>
		/// Specifies text to display in the downlevel browser for the Delete link
		/// </summary>
		[DefaultValue("Delete")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("LD_Strings_P_DownLevelDeletePrompt")]
		public String DownLevelDeletePrompt
		{
			get
			{
				string local = (string) ViewState["DownLevelDeletePrompt"];

				if (local != null)
					return local;
				else
					return Infragistics.WebUI.UltraWebGrid.Strings.downLevelDeletePrompt;
			}
			set
			{
				ViewState["DownLevelDeletePrompt"] = value;
			} 
		}
		#endregion // Localized Properties

		#region methods

		/// <summary>
		/// Resets the strings to the defaults
		/// </summary>
		public void Reset() 
		{
			// Dropping the bag returns all downlevel texts to the built-in defaults, including
			// localized ones from the constructor. Layout-backed values are reassigned explicitly,
			// and those assignments do nothing while lo is null.
			this._viewState = null;
			
			AddNewPrompt = "Add...";
			GroupByBoxPrompt = "Drag a column header here to group by that column";
			GroupByRowDescriptionMaskDefault = "[caption] : [value] ([count])";
			NoDataMessage = "No Data To Display";
			NullTextDefault = "";
			PagerNextText = "Next";
			PagerPrevText = "Prev";
		}

		/// <summary>
		/// Duplicates the current Strings object
		/// </summary>
		/// <returns>A duplicate Strings object</returns>
		public Strings Clone() 
		{
			// The clone's lo is null, so layout-backed values are not carried to it; only the
			// downlevel texts are.
			Strings clone = new Strings();
			clone.CopyFrom(this);
			return clone;
		}

		/// <summary>
		/// Copies the given Strings object to the current one.
		/// </summary>
		/// <param name="passin">object to be copied.</param>
		/// <returns>Strings object that contains the copied values</returns>
		public Strings CopyFrom(Strings passin) 
		{
			// Self-copy returns at once. Otherwise every downlevel value, defaults included, is
			// written into this bag, because those getters never return null.
			if (passin == this)
				return this;

			this.AddNewPrompt=passin.AddNewPrompt;

			this.DownLevelCancelPrompt=passin.DownLevelCancelPrompt;
			this.DownLevelDeleteColumnHeader=passin.DownLevelDeleteColumnHeader;
			this.DownLevelDeletePrompt=passin.DownLevelDeletePrompt;
			this.DownLevelEditColumnHeader=passin.DownLevelEditColumnHeader;
			this.DownLevelEditPrompt=passin.DownLevelEditPrompt;
			this.DownLevelUpdatePrompt=passin.DownLevelUpdatePrompt;

			this.GroupByBoxPrompt=passin.GroupByBoxPrompt;
			this.GroupByRowDescriptionMaskDefault=passin.GroupByRowDescriptionMaskDefault;
			this.NoDataMessage=passin.NoDataMessage;
			this.NullTextDefault=passin.NullTextDefault;
			this.PagerNextText=passin.PagerNextText;
			this.PagerPrevText=passin.PagerPrevText;

			return this;
		}
	
		#endregion // methods

		#region ViewState Support

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState 
		{
			get 
			{
				if (this._viewState == null) 
				{
					// StateBag(false) makes keys case-sensitive. If tracking has already begun,
					// the new bag tracks at once so that later assignments are marked dirty and
					// saved.
					this._viewState = new StateBag(false);
					if (this._isTrackingViewState)
						((IStateManager) this._viewState).TrackViewState();
				}
				return this._viewState;
			}
		}
		#endregion // ViewState Support

		#region IStateManager implementation  

		/// <summary>
		///		This interface implementation is used to track state changes.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{
			get 
			{
				return this._isTrackingViewState;
			}
		}

		/// <summary>
		///		This interface implementation is used to track state changes. Saved	information from a previous request is loaded back into the viewstate.
		/// </summary>
		/// <param name="savedState">Object, that contains saved state information</param>
		void IStateManager.LoadViewState(object savedState) 
		{
			((IStateManager) this.ViewState).LoadViewState(savedState);
		}

		/// <summary>
		///		This interface implementation is used to track state changes. Returns a ViewState, that can be saved in ASP.NET's viewstate	and be subsequently restored through the LoadViewState method during a postback).
		/// </summary>
		/// <returns>Object, that represents ViewState info to be saved</returns>
		object IStateManager.SaveViewState() 
		{
			// No bag means nothing was ever assigned, so there is nothing to save.
			if (this._viewState != null) 
				return ((IStateManager) this._viewState).SaveViewState();
			else
				return null;
		}
		/// <summary>
		///		This interface implementation is used to track state changes. Tells 
		///		ASP.NET to track changes to this control's state.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			this._isTrackingViewState = true;
			// A bag created after this point picks up tracking in the ViewState getter.
			if (this._viewState != null) 
				((IStateManager) this._viewState).TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
