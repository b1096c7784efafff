namespace Infragistics.WebUI.UltraWebGrid 
{
	using System;
	using System.Web.UI;
	using System.ComponentModel;
	using System.Drawing.Design;

	/// <summary>
	/// Instance of this class represents the collection of different image urls used in UltraWebGrid.
	/// Represents the following properties of the UltraWebGrid:
	///		ImageDirectory.
	///		ExpandImage.
	///		CollapseImage.
	///		NewRowImage.
	///		CurrentRowImage.
	///		CurrentEditRowImage.
	///		GroupByImage.
	///		UnGroupByImage.
	///		GroupDownArrow.
	///		GroupUpArrow.
	///		SortAscending.
	///		SortDescending.
	///		BlankImage.
	///		RowLabelBlankImage.
	///		GridCornerImage.
	///		FixedHeaderOffImage.
	///		FixedHeaderOnImage.
	/// </summary>
	public class ImageUrls: IStateManager
	{
		#region Default values
		/// <summary>
		/// Null rather than empty, so DefaultValue(null) matches only an unset directory.
		/// </summary>
		internal const string imageDirectoryDefault    = null;

		/// <summary>
		/// Built-in file names, passed as the fallback when a matching URL property is left unset.
		/// RowLabelBlankImage and GridCornerImage reuse IMG_blankImage.
		/// </summary>
		internal const string IMG_blankImage       ="ig_tblBlank.gif";
		internal const string IMG_fixedHeaderOffImage	="ig_tblFixedOff.gif";
		internal const string IMG_fixedHeaderOnImage    ="ig_tblFixedOn.gif";
		internal const string IMG_groupByImage			="ig_tblGroupBy.gif";
		internal const string IMG_collapseImage    ="ig_tblMinus.gif";
		internal const string IMG_newRowImage			="ig_tblNewrow.gif";
		internal const string IMG_groupDownArrow		="ig_tblPimgDn.gif";
		internal const string IMG_groupUpArrow			="ig_tblPimgUp.gif";
		internal const string IMG_expandImage		="ig_tblPlus.gif";
		internal const string IMG_sortAscending			="ig_tblSortAsc.gif";
		internal const string IMG_sortDescending		="ig_tblSortDesc.gif";
		internal const string IMG_currentRowImage    ="ig_tblTri.gif";
		internal const string IMG_currentEditRowImage    ="ig_tblTriEdit.gif";
		internal const string IMG_unGroupByImage		="ig_tblUnGroupBy.gif";
		internal const string IMG_filterImage = "ig_tblFilter.gif";
		internal const string IMG_filterAppliedImage = "ig_tblFilterApplied.gif";
		internal const string IMG_filterEqualsImage = "ig_tblFilterEquals.gif";

		/// <summary>
		/// Empty-string defaults back the DefaultValue attributes, so the designer persists a
		/// property only when it holds a non-empty URL.
		/// </summary>
		internal const string blankImageDefault				= "";
		internal const string fixedHeaderOffImageDefault	= "";
		internal const string fixedHeaderOnImageDefault		= "";
		internal const string groupByImageDefault			= "";
		internal const string collapseImageDefault			= "";
		internal const string newRowImageDefault			= "";
		internal const string groupDownArrowDefault			= "";
		internal const string groupUpArrowDefault			= "";
		internal const string expandImageDefault			= "";
		internal const string sortAscendingDefault			= "";
		internal const string sortDescendingDefault			= "";
		internal const string currentRowImageDefault		= "";
		internal const string currentEditRowImageDefault	= "";
		internal const string unGroupByImageDefault			= "";
		/// <summary>
		/// Ends with a dot, so a file name above can be appended directly; IMG_Path +
		/// IMG_blankImage gives "Infragistics.WebUI.UltraWebGrid.img.ig_tblBlank.gif".
		/// </summary>
		internal const string IMG_Path             = "Infragistics.WebUI.UltraWebGrid.img.";
        /// <summary>
        /// The filter defaults follow the same empty-string rule as the other image defaults.
        /// </summary>
        internal const string filterAppliedImageDefault = "";
        internal const string filterImageDefault = "";
        internal const string filterEqualsImageDefault = "";

		#endregion Default values

		/// <summary>
		/// Holds all state for this class; every public property reads and writes through it, so
		/// replacing it discards the current settings.
		/// </summary>
		internal ImageUrlsEx innerImpl;		
		/// <summary>
		/// Stored on innerImpl, not here, so innerImpl can reach the grid without going back
		/// through this wrapper.
		/// </summary>
		internal UltraWebGrid grid
		{
			set { innerImpl.grid = value; }
			get { return innerImpl.grid; }
		}
			
		/// <summary>
		/// Instantiates a new instance of the ImageUrls class.
		/// </summary>
		public  ImageUrls()
		{
			// Each instance owns a separate ImageUrlsEx; instances never share settings.
			this.innerImpl = new ImageUrlsEx();
		}
	
		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		public override string ToString()
		{
			// Always empty, whatever the settings hold.
			return string.Empty;
		}

		/// <summary>
		/// Gets or sets the parent folder to use when specifying the path
		/// of images used in the grid layout and user interface.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_ImageDirectory")]
		[DefaultValue(imageDirectoryDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string ImageDirectory 
		{
			// Stored as a plain string on innerImpl, unlike the images, which go through an
			// object's Url.
			get { return innerImpl.ImageDirectory; }
			set { innerImpl.ImageDirectory = value; }
		}

		/// <summary>
		/// Gets or sets the url of an image to use when "collapsing" a row.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_CollapseImage")]
		[DefaultValue(collapseImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string CollapseImage 
		{
			// The Url of an image object in innerImpl; an empty value leaves CollapseImageResolved
			// to fall back to IMG_collapseImage.
			get { return innerImpl.CollapseImage.Url; }
			set { innerImpl.CollapseImage.Url = value; }
		}

		/// <summary>
		/// Gets or sets the url of an image to use when a column is applied with a filter
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FilterAppliedImage")]
		[DefaultValue(filterAppliedImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string FilterAppliedImage
		{
			get { return this.innerImpl.FilterAppliedImage.Url; }
			set { this.innerImpl.FilterAppliedImage.Url = value; }
		}

		internal string FilterAppliedImageResolved
		{
			// Each *Resolved property pairs the user setting with the file name from IMG_*, passed
			// as the fallback argument to LocalImgPath.
			get { return this.LocalImgPath( this.FilterAppliedImage, ImageUrls.IMG_filterAppliedImage ); }
		}

		/// <summary>
		/// Gets or sets the url of an image to use as the filter button
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FilterImage")]
		[DefaultValue(filterImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string FilterImage
		{
			get { return this.innerImpl.FilterImage.Url; }
			set { this.innerImpl.FilterImage.Url = value; }
		}

		internal string FilterImageResolved
		{
			get { return this.LocalImgPath( this.FilterImage, ImageUrls.IMG_filterImage ); }
		}

		/// <summary>
		/// Every *Resolved property funnels through this one call, so resolution rules live
		/// entirely in innerImpl.
		/// </summary>
		internal string LocalImgPath( string img, string defImg )
		{
            return this.innerImpl.LocalImgPath( img, defImg );            
		}

		internal string CollapseImageResolved	{ get { return LocalImgPath(CollapseImage, IMG_collapseImage); } }

		/// <summary>
		/// Gets or sets the url of an image to use when "expanding" a collapsed row or
		/// the presence of child rows.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_ExpandImage")]
		[DefaultValue(expandImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string ExpandImage 
		{
			get { return innerImpl.ExpandImage.Url; }
			set { innerImpl.ExpandImage.Url = value; }
		}

		/// <summary>
		/// Falls back to IMG_expandImage when ExpandImage is empty or unset.
		/// </summary>
		internal string ExpandImageResolved		{ get { return LocalImgPath(ExpandImage, IMG_expandImage); } }

		/// <summary>
		/// Gets or sets the url of an image to use in the row selection area 
		/// to indicate the currently active row.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_CurrentRowImage")]
		[DefaultValue(currentRowImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string CurrentRowImage 
		{
			get { return innerImpl.CurrentRowImage.Url; }
			set { innerImpl.CurrentRowImage.Url = value; }
		}

		internal string CurrentRowImageResolved	{ get { return LocalImgPath(CurrentRowImage, IMG_currentRowImage); } }

		/// <summary>
		/// Gets or sets the url of an image to use in the row selection area to indicate
		/// that an edited row is also the activated row.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_CurrentEditRowImage")]
		[DefaultValue(currentEditRowImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string CurrentEditRowImage 
		{
			get { return innerImpl.CurrentEditRowImage.Url; }
			set { innerImpl.CurrentEditRowImage.Url = value; }
		}

		internal string CurrentEditRowImageResolved	{ get { return LocalImgPath(CurrentEditRowImage, IMG_currentEditRowImage); } }

		/// <summary>
		/// Gets or sets the url of an image to use in the row selection area to indicate
		/// an active and unsaved AddNew row.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_NewRowImage")]
		[DefaultValue(newRowImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string NewRowImage 
		{
			get { return innerImpl.NewRowImage.Url; }
			set { innerImpl.NewRowImage.Url = value; }
		}

		internal string NewRowImageResolved		{ get { return LocalImgPath(NewRowImage, IMG_newRowImage); } }

		/// <summary>
		/// Gets or sets the url of an image designating a column as a grouping column.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GroupByImage")]
		[DefaultValue(groupByImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string GroupByImage 
		{
			get { return innerImpl.GroupByImage.Url; }
			set { innerImpl.GroupByImage.Url = value; }
		}

		internal string GroupByImageResolved		{ get { return LocalImgPath(GroupByImage, IMG_groupByImage); } }

		/// <summary>
		/// Gets or sets the url of an image denoting a column as not a grouping column.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_UnGroupByImage")]
		[DefaultValue(unGroupByImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string UnGroupByImage 
		{
			get { return innerImpl.UnGroupByImage.Url; }
			set { innerImpl.UnGroupByImage.Url = value; }
		}

		internal string UnGroupByImageResolved		{ get { return LocalImgPath(UnGroupByImage, IMG_unGroupByImage); } }

		/// <summary>
		/// Gets or sets the url of an image to use for indicating the grouping order of a column
		/// in descending order.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GroupDownArrow")]
		[DefaultValue(groupDownArrowDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string GroupDownArrow 
		{
			// The public name GroupDownArrow maps to GroupDownArrowImage on innerImpl; the names
			// differ on purpose-free grounds only, so keep both sides in step when renaming.
			get { return innerImpl.GroupDownArrowImage.Url; }
			set { innerImpl.GroupDownArrowImage.Url = value; }
		}

		internal string GroupDownArrowResolved	{ get { return LocalImgPath(GroupDownArrow, IMG_groupDownArrow); } }

		/// <summary>
		/// Gets or sets the url of an image to use for indicating the grouping order of a column
		/// in ascending order.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GroupUpArrow")]
		[DefaultValue(groupUpArrowDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string GroupUpArrow 
		{
			get { return innerImpl.GroupUpArrowImage.Url; }
			set { innerImpl.GroupUpArrowImage.Url = value; }
		}

		internal string GroupUpArrowResolved	{ get { return LocalImgPath(GroupUpArrow, IMG_groupUpArrow); } }

		/// <summary>
		/// Gets or sets the url of an image to use for indicating a filter applied to a cell.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FilterEqualsImage")]
		[DefaultValue(filterEqualsImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string FilterEquals
		{
			// The public name is FilterEquals, while innerImpl names it FilterEqualsImage and the
			// resolved property is FilterEqualsResolved.
			get { return this.innerImpl.FilterEqualsImage.Url; }
			set { this.innerImpl.FilterEqualsImage.Url = value; }
		}

		internal string FilterEqualsResolved
		{
			get { return this.LocalImgPath( this.FilterEquals, ImageUrls.IMG_filterEqualsImage ); }
		}

		/// <summary>
		/// Gets or sets the url of an image to use for indicating the sorting order of a column
		/// in ascending order.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_SortAscending")]
		[DefaultValue(sortAscendingDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string SortAscending 
		{
			get { return innerImpl.SortAscendingImage.Url; }
			set { innerImpl.SortAscendingImage.Url = value; }
		}

		internal string SortAscendingResolved	{ get { return LocalImgPath(SortAscending, IMG_sortAscending); } }

		/// <summary>
		/// Gets or sets the url of an image to use for indicating the sorting order of a column
		/// in descending order.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_SortDescending")]
		[DefaultValue(sortDescendingDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string SortDescending 
		{
			get { return innerImpl.SortDescendingImage.Url; }
			set { innerImpl.SortDescendingImage.Url = value; }
		}

		internal string SortDescendingResolved	{ get { return LocalImgPath(SortDescending, IMG_sortDescending); } }

		/// <summary>
		/// Gets or sets the url of an image to use as column width "filler" for
		/// expando cells that correspond to columns whose width does not exceed
		/// any row data width.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_BlankImage")]
		[DefaultValue(blankImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string BlankImage 
		{
			get { return innerImpl.BlankImage.Url; }
			set { innerImpl.BlankImage.Url = value; }
		}

		internal string BlankImageResolved		{ get { return LocalImgPath(BlankImage, IMG_blankImage); } }

		/// <summary>
		/// Gets or sets the url of the image to use to the column header preceding
		/// the row selectors for each row.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_RowLabelBlankImage")]
		[DefaultValue(blankImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string RowLabelBlankImage 
		{
			get { return innerImpl.RowLabelBlankImage.Url; }
			set { innerImpl.RowLabelBlankImage.Url = value; }
		}

		/// <summary>
		/// Shares the blank image file as its fallback, like GridCornerImage, so all three
		/// blank-style images resolve to the same file when unset.
		/// </summary>
		internal string RowLabelBlankImageResolved	{ get { return LocalImgPath(RowLabelBlankImage, IMG_blankImage); } }

		/// <summary>
		/// Gets or sets the url of an image to use as the grid corner image.
		/// This image denotes the grid corner cell that intersects with the grid's
		/// headers.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_GridCornerImage")]
		[DefaultValue(blankImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string GridCornerImage 
		{
			get { return innerImpl.GridCornerImage.Url; }
			set { innerImpl.GridCornerImage.Url = value; }
		}

		/// <summary>
		/// Uses IMG_blankImage as the fallback; there is no separate corner image file.
		/// </summary>
		internal string GridCornerImageResolved		{ get { return LocalImgPath(GridCornerImage, IMG_blankImage); } }

		/// <summary>
		/// Gets or sets the url of the image to use to denote that the
		/// grid header is not currently in a fixed position.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOffImage")]
		[DefaultValue(fixedHeaderOffImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string FixedHeaderOffImage 
		{
			get { return innerImpl.FixedHeaderOffImage.Url; }
			set { innerImpl.FixedHeaderOffImage.Url = value; }
		}

		internal string FixedHeaderOffImageResolved		{ get { return LocalImgPath(FixedHeaderOffImage, IMG_fixedHeaderOffImage); } }

		/// <summary>
		/// Gets or sets the url of the image to use to denote that the
		/// grid header is currently positioned as a "fixed" element and will
		/// remain visible (and scroll freely) independently of the data rows.
		/// </summary>
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOnImage")]
		[DefaultValue(fixedHeaderOnImageDefault)]
		[UrlProperty()]
		[NotifyParentProperty(true),
		Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(UITypeEditor))]
		public string FixedHeaderOnImage 
		{
			get { return innerImpl.FixedHeaderOnImage.Url; }
			set { innerImpl.FixedHeaderOnImage.Url = value; }
		}

		internal string FixedHeaderOnImageResolved		{ get { return LocalImgPath(FixedHeaderOnImage, IMG_fixedHeaderOnImage); } }

		/// <summary>
		/// Calls through grid without a check, so the grid must be assigned before this runs.
		/// </summary>
		private void RaiseComponentChanged()
		{
			grid.RaiseComponentChanged();	
		}

		/// <summary>
		/// Resets all properties of the object to their default values.
		/// </summary>
		public void Reset()
		{
			// Clears only this object's own bag; the next ViewState read builds a fresh one, and
			// it starts tracking if TrackViewState was already called. All image settings are
			// reset by innerImpl.
			_viewState = null;
			innerImpl.Reset();
		}

		/// <summary>
		/// Returns an instance of ImageUrls object containing the same property settings as this one.
		/// </summary>
		public ImageUrls Clone() 
		{
			// The clone gets its own ImageUrlsEx. Its grid is whatever a new ImageUrlsEx holds
			// until the caller assigns one.
			ImageUrls retObject = new ImageUrls();
			retObject.CopyFrom(this);
			return retObject;
		}

		/// <summary>
		/// Applies property settings of passed object on this one.
		/// </summary>
		/// <param name="passin">Object containing desired property settings. Can not be null.</param>
		/// <returns>This instance.</returns>
		public ImageUrls CopyFrom(ImageUrls passin)
		{
			// Copying onto itself is a no-op. A null passin throws at the first read below, so
			// callers must pass an instance.
			if (passin == this) 
			{
				return this;
			}
			// Goes through the public setters, so values land in innerImpl's image objects. The
			// grid reference and view-state tracking are not copied, only the URL strings and
			// ImageDirectory.
			CollapseImage = passin.CollapseImage;
			ExpandImage = passin.ExpandImage;
			ImageDirectory = passin.ImageDirectory;
			NewRowImage = passin.NewRowImage;
			CurrentRowImage = passin.CurrentRowImage;
			GroupByImage = passin.GroupByImage;
			UnGroupByImage = passin.UnGroupByImage;
			GroupDownArrow = passin.GroupDownArrow;
			GroupUpArrow = passin.GroupUpArrow;
			SortAscending = passin.SortAscending;
			SortDescending = passin.SortDescending;
			BlankImage = passin.BlankImage;
			RowLabelBlankImage = passin.RowLabelBlankImage;
			GridCornerImage = passin.GridCornerImage;
			CurrentEditRowImage = passin.CurrentEditRowImage;
			FixedHeaderOffImage = passin.FixedHeaderOffImage;
			FixedHeaderOnImage = passin.FixedHeaderOnImage;
			// The three filter images are copied last; a new image property needs a line here as
			// well, or Clone silently drops it.
			FilterImage = passin.FilterImage;
			FilterAppliedImage = passin.FilterAppliedImage;
			FilterEquals = passin.FilterEquals;
			return this;
		}


		#region State Management


		/// <summary>
		/// Returns the control's ViewState object.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			// The bag is created lazily, with ignoreCase false, so its keys are case-sensitive.
			get
			{
				if(_viewState == null)
				{
					_viewState = new StateBag(false);

					// A bag created after tracking began must start tracking itself, or changes
					// made to it would not be marked dirty.
					if(_isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the server control is tracking its view state changes.
		/// </summary>
		bool IStateManager.IsTrackingViewState 
		{ 
			// Reported from innerImpl, not from _isTrackingViewState, so the two can differ when
			// innerImpl is tracked directly.
			get{ return ((IStateManager)this.innerImpl).IsTrackingViewState;}
		}

		/// <summary>
		/// Restores view-state information from a previous page request that was saved by the System.Web.UI.IStateManager.SaveViewState method.
		/// </summary> 
		/// <param name="savedState">An System.Object that represents the control state to restore.</param>
		void IStateManager.LoadViewState(object savedState)
		{
			((IStateManager)this.innerImpl).LoadViewState( savedState );
       }

		/// <summary>
		/// Saves any server control view-state changes that have occurred since the time the page was posted back to the server.
		/// </summary>
        /// <returns>Returns the server control's current view state. If there is no view state associated with the control, it returns null.</returns>
		object IStateManager.SaveViewState()
		{
			// Saved state comes only from innerImpl; the local ViewState bag is not part of what
			// this returns.
			return ((IStateManager)this.innerImpl).SaveViewState( );
		}
        
		/// <summary>
		/// Instructs the server control to track changes made to its view state.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			((IStateManager)this.innerImpl).TrackViewState( );
			// Set after innerImpl starts tracking, so a bag that ViewState creates later also
			// starts tracking and its changes are recorded.
			this._isTrackingViewState = true;
		}

		bool _isTrackingViewState = false;
		StateBag _viewState = null;
		#endregion
	}
}
