/*
 * Holds the grid's image settings: an image directory kept in a lazily created StateBag and a set
 * of SimpleImage objects that are created on first access and stored in a hashtable under fixed
 * string keys. Each image getter builds its SimpleImage and passes it to Initialize, which sets
 * the default alternate text from a resource key, or queues that work until a grid with a
 * DisplayLayout is assigned through the grid setter. The internal *Resolved properties pass an
 * image's Url and a built-in file name to LocalImgPath. LocalImgPath picks a resolution route and
 * memoizes the result in ResolvedImageCache. SaveViewState, LoadViewState and TrackViewState cover
 * both the StateBag and the image table, so persisted state includes only images that have been
 * created.
 */
using System;
using Infragistics.WebUI.WebControls;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Drawing.Design;
using System.Text;


using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Shared.Util;
using Infragistics.WebUI.UltraWebGrid;
using HtmlConst=Infragistics.WebUI.Shared.HtmlConst;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Implements IStateManager so the owning control can carry the directory and every created
	/// image across postbacks through ASP.NET view state.
	/// </summary>
	public class ImageUrlsEx : IStateManager
	{
		/// <summary>
		/// Default for ImageDirectory, used by its getter, its DefaultValue attribute and
		/// ShouldSerialize; a null directory means no directory has been stored.
		/// </summary>
		internal const string imageDirectoryDefault = null;
		/// <summary>
		/// Fallback directory used by LocalImgPath when ImageDirectory is null or empty and neither
		/// the absolute-URL route nor the web-resource route applies.
		/// </summary>
		internal const string imageDirectoryDefaultPath = "/ig_common/Images/";

		/// <summary>
		/// Built-in file names are passed to LocalImgPath as defImg. Depending on the route, they
		/// are appended to a directory, handed to the WebAgent, or prefixed with IMG_Path to name
		/// an embedded resource.
		/// </summary>
		internal const string IMG_blankImage = "ig_tblBlank.gif";
		internal const string IMG_fixedHeaderOffImage = "ig_tblFixedOff.gif";
		internal const string IMG_fixedHeaderOnImage = "ig_tblFixedOn.gif";
		internal const string IMG_groupByImage = "ig_tblGroupBy.gif";
		internal const string IMG_collapseImage = "ig_tblMinus.gif";
		internal const string IMG_newRowImage = "ig_tblNewrow.gif";
		internal const string IMG_groupDownArrow = "ig_tblPimgDn.gif";
		internal const string IMG_groupUpArrow = "ig_tblPimgUp.gif";
		internal const string IMG_expandImage = "ig_tblPlus.gif";
		internal const string IMG_sortAscending = "ig_tblSortAsc.gif";
		internal const string IMG_sortDescending = "ig_tblSortDesc.gif";
		internal const string IMG_currentRowImage = "ig_tblTri.gif";
		internal const string IMG_currentEditRowImage = "ig_tblTriEdit.gif";
		internal const string IMG_unGroupByImage = "ig_tblUnGroupBy.gif";
		internal const string IMG_filterImage = "ig_tblFilter.gif";
		internal const string IMG_filterAppliedImage = "ig_tblFilterApplied.gif";
		/// <summary>
		/// The filter-operator images use .png while the rest use .gif. In the web-resource route
		/// the full name is IMG_Path plus this string, so the name has to match the embedded file
		/// exactly.
		/// </summary>
		internal const string IMG_filterEqualsImage = "ig_tblFilterEqual.png";
		internal const string IMG_filterNotEqualsImage = "ig_tblFilterNotEqual.png";
		internal const string IMG_filterLikeImage = "ig_tblFilterLike.png";
		internal const string IMG_filterNotLikeImage = "ig_tblFilterNotLike.png";
		internal const string IMG_filterGreaterThanImage = "ig_tblFilterGreaterThan.png";
		internal const string IMG_filterGreaterThanEqualsImage = "ig_tblFilterGreaterThanOrEqualTo.png";
		internal const string IMG_filterLessThanImage = "ig_tblFilterLessThan.png";
		internal const string IMG_filterLessThanEqualsImage = "ig_tblFilterLessThanOrEqualTo.png";
		internal const string IMG_filterContainsImage = "ig_tblFilterContains.png";
		internal const string IMG_filterDoesNotContainImage = "ig_tblFilterDoesNotContain.png";
		internal const string IMG_filterStartsWithImage = "ig_tblFilterStartsWith.png";
		internal const string IMG_filterDoesNotStartWithImage = "ig_tblFilterDoesNotStartWith.png";
		internal const string IMG_filterEndsWithImage = "ig_tblFilterEndsWith.png";
		internal const string IMG_filterDoesNotEndWithImage = "ig_tblFilterDoesNotEndWith.png";

		/// <summary>
		/// Null defaults for each image's URL. The getters below set DefaultUrl and Url to null in
		/// the same way when they create an image.
		/// </summary>
		internal const string blankImageDefault = null;
		internal const string fixedHeaderOffImageDefault = null;
		internal const string fixedHeaderOnImageDefault = null;
		internal const string groupByImageDefault = null;
		internal const string collapseImageDefault = null;
		internal const string newRowImageDefault = null;
		internal const string groupDownArrowDefault = null;
		internal const string groupUpArrowDefault = null;
		internal const string expandImageDefault = null;
		internal const string sortAscendingDefault = null;
		internal const string sortDescendingDefault = null;
		internal const string currentRowImageDefault = null;
		internal const string currentEditRowImageDefault = null;
		internal const string unGroupByImageDefault = null;

		/// <summary>
		/// Resource-name prefix joined to a built-in file name when LocalImgPath asks
		/// ClientScript.GetWebResourceUrl for an embedded image, for example IMG_Path followed by
		/// "ig_tblPlus.gif".
		/// </summary>
		internal const string IMG_Path = "Infragistics.WebUI.UltraWebGrid.img.";
		internal const string filterAppliedImageDefault = null;
		internal const string filterImageDefault = null;

		internal const string filterEqualsImageDefault = null;
		internal const string filterNotEqualsImageDefault = null;
		internal const string filterLikeImageDefault = null;
		internal const string filterNotLikeImageDefault = null;
		internal const string filterGreaterThanImageDefault = null;
		internal const string filterGreaterThanEqualsImageDefault = null;
		internal const string filterLessThanImageDefault = null;
		internal const string filterLessThanEqualsImageDefault = null;
		internal const string filterContainsImageDefault = null;
		internal const string filterDoesNotContainImageDefault = null;
		internal const string filterStartsWithImageDefault = null;
		internal const string filterDoesNotStartWithImageDefault = null;
		internal const string filterEndsWithImageDefault = null;
		internal const string filterDoesNotEndWithImageDefault = null;

		/// <summary>
		/// Owning grid. LocalImgPath reads _grid.EnableAppStylingResolved directly, so a grid must
		/// be assigned before any *Resolved property is read.
		/// </summary>
		private UltraWebGrid _grid;
		/// <summary>
		/// Set only by IStateManager.TrackViewState. New images and a late-created StateBag read it
		/// so they start tracking when this object already is.
		/// </summary>
		private bool _isTrackingViewState;
		/// <summary>
		/// Backing StateBag for ImageDirectory. It stays null until ViewState is first read, and
		/// Reset sets it back to null.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// Assigning a grid also flushes the deferred alternate-text initializations that were
		/// queued while no usable grid existed.
		/// </summary>
		internal UltraWebGrid grid
		{
			get { return _grid; }
			set
			{
				// The field is only rewritten when the reference changes, but the queue flush
				// below runs on every assignment, including reassigning the same grid.
				if (value != _grid)
				{
					_grid = value;
				}

				// The flush waits until the grid has a DisplayLayout, which matches the test in
				// Initialize. If it ran earlier, Initialize would just queue each request again.
				if (value != null && value.DisplayLayout != null)
				{
					while (deferredInitsQ.Count > 0)
					{
						// Each request is replayed against the now-usable _grid, so Initialize
						// takes its non-queuing branch. If tracking is on, it also calls
						// TrackViewState on the image a second time.
						RequestForInit req = deferredInitsQ.Dequeue() as RequestForInit;
						// grid is assigned, so bypass deferred init...
						this.Initialize(req.Image, req.ResourceKey, _grid);
					}
				}
			}
		}

		/// <summary>
		/// Map from fixed string key (for example "Collapse" or "FilterLikeImage") to SimpleImage.
		/// SaveViewState writes these keys and LoadViewState reads them back, so renaming a key
		/// breaks restoring earlier state for that image.
		/// </summary>
		private Hashtable imageObjects = new Hashtable();
		/// <summary>
		/// FIFO of RequestForInit entries built by Initialize when no grid with a DisplayLayout is
		/// available. The grid setter drains it in insertion order.
		/// </summary>
		private Queue deferredInitsQ = new Queue();
		/// <summary>
		/// Per-instance memo of LocalImgPath results, keyed by the unresolved image name.
		/// </summary>
		private ResolvedImageCache resolvedImages = new ResolvedImageCache();

		/// <summary>
		/// Creates an instance with no grid. Images accessed before the grid is assigned get their
		/// resource-based alternate text only when the grid setter replays the queue.
		/// </summary>
		public ImageUrlsEx(){}

		/// <summary>
		/// Returns an empty string, so anything that shows this object as text displays nothing for
		/// it.
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Applies the resource-based default alternate text when the parent grid is usable, and
		/// otherwise defers it. In both cases it brings the image's tracking in line with this
		/// object's.
		/// </summary>
		private void Initialize(SimpleImage image, string stringResourceKey, UltraWebGrid parentControl)
		{
			if (parentControl != null && parentControl.DisplayLayout != null)
			{
				// An empty or null key skips the resource lookup and gives an empty default.
				// BlankImage and GridCornerImage pass "" and take this path.
				string resource = (stringResourceKey != null && stringResourceKey.Length > 0)
					? SR.GetString(stringResourceKey)
					: String.Empty;
				image.DefaultAlternateText = resource;

				if (image.AlternateText == resource)
					image.AlternateText = resource;
			}
			else
			{
				// The image itself is stored in the request, so the later replay updates the same
				// instance that the getter already put in imageObjects.
				deferredInitsQ.Enqueue(new RequestForInit(image, stringResourceKey));
			}

			// This runs whether or not the initialization was deferred, so an image created while
			// tracking is active tracks at once.
			if (this._isTrackingViewState)
				((IStateManager)image).TrackViewState();
		}

		[NotifyParentProperty(true)]
		[UrlProperty()]
		[Editor("Infragistics.WebUI.Design.FilePathUIEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[LocalizedDescription("LD_ImageUrls_P_ImageDirectory")]
		[DefaultValue(ImageUrlsEx.imageDirectoryDefault)]
		public string ImageDirectory
		{
			get {
				// Reads the stored value, or returns null when nothing has been stored or after
				// Reset has dropped the StateBag.
				object o = ViewState["ImageDirectory"];
				if(o != null)
					return (string) o;
				else
					return ImageUrlsEx.imageDirectoryDefault;
			}
			set {
				string newValue = value;

				// Assigning null is ignored and keeps the previous value. Reset is the only way
				// shown here to clear a stored directory.
				if ( newValue == null )
					return;

				// Backslashes become forward slashes so Windows-style paths turn into URL paths,
				// for example "images\grid" becomes "images/grid".
				newValue = newValue.Replace('\\', '/');

				// A trailing slash is added so LocalImgPath can append a file name directly,
				// giving "images/grid/". An empty string is stored as empty with no slash.
				if ( newValue != null && newValue.Length > 0 && !newValue.EndsWith("/") )
				{
					newValue = GridRendererBase.concat(new StringBuilder(), newValue, "/");
				}

				ViewState["ImageDirectory"] = newValue;

				// At design time the grid is told that a property changed. The grid check also
				// guards RaiseComponentChanged, which dereferences _grid.
				if (grid != null && grid.IsDesign)
				{
					RaiseComponentChanged();
				}
			}
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_CollapseImage")]
		public SimpleImage CollapseImage
		{
			get
			{
				// Lazy creation pattern shared by every image property: look up the key, and on a
				// miss build the image, apply alternate text through Initialize, then store it.
				// Later reads return the same instance.
				SimpleImage image = imageObjects["Collapse"] as SimpleImage;
				if (image == null)
				{
					// The second argument passes this object's current tracking state to the new
					// image. Initialize calls TrackViewState on it again when tracking is on.
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					// When _grid is still null, this queues the alternate-text setup instead of
					// applying it.
					Initialize(image, "LD_ImageUrls_P_Collapse_AltText", this._grid);
					// The image is stored only after Initialize, so a nested read of this property
					// during Initialize would create a second instance.
					imageObjects["Collapse"] = image;
				}
				return image;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCollapseImage()
		{
			// Reads the table directly instead of calling the getter, so checking serialization
			// never creates an image. An image that was never accessed is never serialized.
			SimpleImage image = imageObjects["Collapse"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterAppliedImage")]
		public SimpleImage FilterAppliedImage
		{
			get
			{
				// The "FilterApplied" key is separate from the "Filter" key used by FilterImage,
				// so the two icons keep independent settings and view state.
				SimpleImage image = imageObjects["FilterApplied"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterApplied_AltText", this._grid);
					imageObjects["FilterApplied"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// Reading this property calls the getter, which creates the image if needed. A null or
		/// empty Url falls back to the built-in filter-applied file name.
		/// </summary>
		internal string FilterAppliedImageResolved { get { return LocalImgPath(FilterAppliedImage.Url, IMG_filterAppliedImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterAppliedImage()
		{
			SimpleImage image = imageObjects["FilterApplied"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterLikeImage")]
		public SimpleImage FilterLikeImage
		{
			get
			{
				// This key and the other filter-operator keys include the word "Image", unlike
				// "Collapse" or "Filter". The key used here must match the one in
				// ShouldSerializeFilterLikeImage.
				SimpleImage image = imageObjects["FilterLikeImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterLike_AltText", this._grid);
					imageObjects["FilterLikeImage"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// Resolves the Like operator icon, defaulting to its .png file when no Url is set.
		/// </summary>
		internal string FilterLikeImageResolved { get { return LocalImgPath(FilterLikeImage.Url, IMG_filterLikeImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterLikeImage()
		{
			SimpleImage image = imageObjects["FilterLikeImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterNotEqualsImage")]
		public SimpleImage FilterNotEqualsImage
		{
			get
			{
				// Not-equals operator image, stored under its own key and created the same lazy
				// way as the other images.
				SimpleImage image = imageObjects["FilterNotEqualsImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterNotEquals_AltText", this._grid);
					imageObjects["FilterNotEqualsImage"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// Resolution runs through the shared cache, so after the first read this icon's path costs
		/// only a hashtable lookup.
		/// </summary>
		internal string FilterNotEqualsImageResolved { get { return LocalImgPath(FilterNotEqualsImage.Url, IMG_filterNotEqualsImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterNotEqualsImage()
		{
			SimpleImage image = imageObjects["FilterNotEqualsImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterEqualsImage")]
		public SimpleImage FilterEqualsImage
		{
			get
			{
				// Equals operator image. It is created on first read, whether from page markup,
				// CopyFrom or FilterEqualsImageResolved.
				SimpleImage image = imageObjects["FilterEqualsImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterEquals_AltText", this._grid);
					imageObjects["FilterEqualsImage"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// With no Url set, the cache key is the built-in file name, so every instance resolves
		/// that name once and reuses it.
		/// </summary>
		internal string FilterEqualsImageResolved { get { return LocalImgPath(FilterEqualsImage.Url, IMG_filterEqualsImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterEqualsImage()
		{
			SimpleImage image = imageObjects["FilterEqualsImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterNotLikeImage")]
		public SimpleImage FilterNotLikeImage
		{
			get
			{
				// Not-like operator image, following the same create-once pattern.
				SimpleImage image = imageObjects["FilterNotLikeImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterNotLike_AltText", this._grid);
					imageObjects["FilterNotLikeImage"] = image;
				}
				return image;
			}
		}

		internal string FilterNotLikeImageResolved { get { return LocalImgPath(FilterNotLikeImage.Url, IMG_filterNotLikeImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterNotLikeImage()
		{
			SimpleImage image = imageObjects["FilterNotLikeImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterGreaterThanImage")]
		public SimpleImage FilterGreaterThanImage
		{
			get
			{
				// Greater-than operator image.
				SimpleImage image = imageObjects["FilterGreaterThanImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterGreaterThan_AltText", this._grid);
					imageObjects["FilterGreaterThanImage"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// A Url starting with "/", "./", "../" or "~" is resolved as a URL instead of being joined
		/// to ImageDirectory, unless app styling is enabled.
		/// </summary>
		internal string FilterGreaterThanImageResolved { get { return LocalImgPath(FilterGreaterThanImage.Url, IMG_filterGreaterThanImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterGreaterThanImage()
		{
			SimpleImage image = imageObjects["FilterGreaterThanImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterGreaterThanEqualsImage")]
		public SimpleImage FilterGreaterThanEqualsImage
		{
			get
			{
				// Greater-than-or-equal operator image, stored under its own key.
				SimpleImage image = imageObjects["FilterGreaterThanEqualsImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterGreaterThanEquals_AltText", this._grid);
					imageObjects["FilterGreaterThanEqualsImage"] = image;
				}
				return image;
			}
		}

		internal string FilterGreaterThanEqualsImageResolved { get { return LocalImgPath(FilterGreaterThanEqualsImage.Url, IMG_filterGreaterThanEqualsImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterGreaterThanEqualsImage()
		{
			SimpleImage image = imageObjects["FilterGreaterThanEqualsImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterLessThanImage")]
		public SimpleImage FilterLessThanImage
		{
			get
			{
				// Less-than operator image.
				SimpleImage image = imageObjects["FilterLessThanImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterLessThan_AltText", this._grid);
					imageObjects["FilterLessThanImage"] = image;
				}
				return image;
			}
		}

		internal string FilterLessThanImageResolved { get { return LocalImgPath(FilterLessThanImage.Url, IMG_filterLessThanImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterLessThanImage()
		{
			SimpleImage image = imageObjects["FilterLessThanImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterLessThanEqualsImage")]
		public SimpleImage FilterLessThanEqualsImage
		{
			get
			{
				// Less-than-or-equal operator image.
				SimpleImage image = imageObjects["FilterLessThanEqualsImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterLessThanEquals_AltText", this._grid);
					imageObjects["FilterLessThanEqualsImage"] = image;
				}
				return image;
			}
		}

		internal string FilterLessThanEqualsImageResolved { get { return LocalImgPath(FilterLessThanEqualsImage.Url, IMG_filterLessThanEqualsImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterLessThanEqualsImage()
		{
			SimpleImage image = imageObjects["FilterLessThanEqualsImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterContainsImage")]
		public SimpleImage FilterContainsImage
		{
			get
			{
				// Contains operator image.
				SimpleImage image = imageObjects["FilterContainsImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterContains_AltText", this._grid);
					imageObjects["FilterContainsImage"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// A relative file name such as "contains.png" set as Url is joined to ImageDirectory or
		/// the default path instead of using the built-in name.
		/// </summary>
		internal string FilterContainsImageResolved { get { return LocalImgPath(FilterContainsImage.Url, IMG_filterContainsImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterContainsImage()
		{
			SimpleImage image = imageObjects["FilterContainsImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterDoesNotContainImage")]
		public SimpleImage FilterDoesNotContainImage
		{
			get
			{
				// Does-not-contain operator image.
				SimpleImage image = imageObjects["FilterDoesNotContainImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterDoesNotContain_AltText", this._grid);
					imageObjects["FilterDoesNotContainImage"] = image;
				}
				return image;
			}
		}

		internal string FilterDoesNotContainImageResolved { get { return LocalImgPath(FilterDoesNotContainImage.Url, IMG_filterDoesNotContainImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterDoesNotContainImage()
		{
			SimpleImage image = imageObjects["FilterDoesNotContainImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterStartsWithImage")]
		public SimpleImage FilterStartsWithImage
		{
			get
			{
				// Starts-with operator image.
				SimpleImage image = imageObjects["FilterStartsWithImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterStartsWith_AltText", this._grid);
					imageObjects["FilterStartsWithImage"] = image;
				}
				return image;
			}
		}

		internal string FilterStartsWithImageResolved { get { return LocalImgPath(FilterStartsWithImage.Url, IMG_filterStartsWithImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterStartsWithImage()
		{
			SimpleImage image = imageObjects["FilterStartsWithImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterDoesNotStartWithImage")]
		public SimpleImage FilterDoesNotStartWithImage
		{
			get
			{
				// Does-not-start-with operator image.
				SimpleImage image = imageObjects["FilterDoesNotStartWithImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterDoesNotStartWith_AltText", this._grid);
					imageObjects["FilterDoesNotStartWithImage"] = image;
				}
				return image;
			}
		}

		internal string FilterDoesNotStartWithImageResolved { get { return LocalImgPath(FilterDoesNotStartWithImage.Url, IMG_filterDoesNotStartWithImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterDoesNotStartWithImage()
		{
			SimpleImage image = imageObjects["FilterDoesNotStartWithImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterEndsWithImage")]
		public SimpleImage FilterEndsWithImage
		{
			get
			{
				// Ends-with operator image.
				SimpleImage image = imageObjects["FilterEndsWithImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterEndsWith_AltText", this._grid);
					imageObjects["FilterEndsWithImage"] = image;
				}
				return image;
			}
		}

		internal string FilterEndsWithImageResolved { get { return LocalImgPath(FilterEndsWithImage.Url, IMG_filterEndsWithImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterEndsWithImage()
		{
			SimpleImage image = imageObjects["FilterEndsWithImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterDoesNotEndWithImage")]
		public SimpleImage FilterDoesNotEndWithImage
		{
			get
			{
				// Does-not-end-with operator image.
				SimpleImage image = imageObjects["FilterDoesNotEndWithImage"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FilterDoesNotEndWith_AltText", this._grid);
					imageObjects["FilterDoesNotEndWithImage"] = image;
				}
				return image;
			}
		}

		internal string FilterDoesNotEndWithImageResolved { get { return LocalImgPath(FilterDoesNotEndWithImage.Url, IMG_filterDoesNotEndWithImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterDoesNotEndWithImage()
		{
			SimpleImage image = imageObjects["FilterDoesNotEndWithImage"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FilterImage")]
		public SimpleImage FilterImage
		{
			get
			{
				// Filter dropdown image, stored under "Filter".
				SimpleImage image = imageObjects["Filter"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_Filter_AltText", this._grid);
					imageObjects["Filter"] = image;
				}
				return image;
			}
		}

		/// <summary>
		/// Falls back to the built-in filter image file when Url is null or empty.
		/// </summary>
		internal string FilterImageResolved { get { return LocalImgPath(FilterImage.Url, IMG_filterImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFilterImage()
		{
			SimpleImage image = imageObjects["Filter"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		/// <summary>
		/// Turns an image Url, or the built-in defImg when the Url is empty, into the path sent to
		/// the client, and caches it by that unresolved name. Once a name is cached, later calls
		/// return the stored path for it without looking again at ImageDirectory, app styling or
		/// configuration.
		/// </summary>
		internal string LocalImgPath(string img, string defImg)
		{
			// Cache resolved image paths as they have to be resolved for each
			// grid header as well.
			if (resolvedImages.Contains(img, defImg))
				return resolvedImages.GetImage(img, defImg);
			// The cache key is img when it is non-empty and defImg otherwise. With img null and
			// defImg "ig_tblPlus.gif" the key is "ig_tblPlus.gif", while with img
			// "~/icons/plus.gif" the key is "~/icons/plus.gif".
			string unresolvedName = resolvedImages.GetUnresolvedName(img, defImg);

			// if the grid app styling is not enabled, send
			// down url with path relative to image path
			if ( ! this._grid.EnableAppStylingResolved )
			{
				// If the image url points to an absolute path, then resolve the url and set the
				// image file path to the resolved image urls.
				if ( null != img && ( img.StartsWith( "/" ) || img.StartsWith( "./" ) || img.StartsWith( "../" ) || img.StartsWith( "~" ) ) )
				{
					// Without app styling, a Url beginning with "/", "./", "../" or "~" is treated
					// as a full location. For example, "~/icons/plus.gif" is resolved against the
					// grid by ClientScript.ResolveUrl, and ImageDirectory is ignored.
					return resolvedImages.AddImage(unresolvedName,
						ClientScript.ResolveUrl( img, this.grid ) );
				}

				// If the ImageDirectory hasn't been set yet and an image has also not been defined and
				// scriptdirectory has not been defined in web.config, then send down the images
				// in the web resources.
				if ( string.IsNullOrEmpty( ImageDirectory ) && string.IsNullOrEmpty( img )
					&& ! ClientScript.IsScriptDirectoryDefinedInConfig( this.grid )
					&& null != this.grid && null != this.grid.Page )
				{
					// Only when no directory and no Url are set, no script directory is
					// configured, and the grid sits on a page, the built-in image is served as an
					// embedded web resource. Its name is IMG_Path followed by defImg.
					return resolvedImages.AddImage(unresolvedName,
						ClientScript.GetWebResourceUrl( this.grid.Page, typeof( UltraWebGrid ), IMG_Path + ( defImg != null ? defImg : string.Empty ) ));
				}

				// From here img is either a bare name set by the user, such as "plus.gif", or the
				// built-in file name.
				if ( null == img || "" == img )
					img = defImg;

				// The path is the resolved directory plus the file name. With ImageDirectory
				// "images/" and no Url, the result is the resolved "images/" followed by
				// "ig_tblPlus.gif". With no directory set (for example when a script directory is
				// configured), "/ig_common/Images/" is used instead.
				string resultPath = this.ImageDirectory;
				// If the image directory is not set, fall back to the default image path.
				if (resultPath == null || resultPath.Length == 0)
					resultPath = ImageUrlsEx.imageDirectoryDefaultPath;

				// Resolve the image directory using the grid as the container.
				return resolvedImages.AddImage(unresolvedName,
					ClientScript.ResolveImageDirectory( resultPath, this.grid ) + img);
			}
			else
			{
				// With app styling enabled, the directory and web-resource routes are skipped.
				// Whatever name remains, whether a user Url or the built-in file, goes to the
				// grid's WebAgent for resolution.
				if ( null == img || "" == img )
					img = defImg;

				// behind the WebAgent, just return the URL resolved.
				return resolvedImages.AddImage(unresolvedName,
					this._grid.WebAgent.ResolveImageUrl( img ) );
			}
		}

		/// <summary>
		/// Resolves the collapse image, defaulting to the built-in minus image file when no Url is
		/// set.
		/// </summary>
		internal string CollapseImageResolved { get { return LocalImgPath(CollapseImage.Url, IMG_collapseImage); } }

		[LocalizedDescription("LD_ImageUrls_P_ExpandImage")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public SimpleImage ExpandImage
		{
			get
			{
				// Expand image, stored under "Expand", the counterpart of CollapseImage.
				SimpleImage image = imageObjects["Expand"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_Expand_AltText", this._grid);
					imageObjects["Expand"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves the expand image, defaulting to the built-in plus image file.
		/// </summary>
		internal string ExpandImageResolved { get { return LocalImgPath(ExpandImage.Url, IMG_expandImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeExpandImage()
		{
			SimpleImage image = imageObjects["Expand"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_CurrentRowImage")]
		public SimpleImage CurrentRowImage
		{
			get {
				// Current-row indicator image.
				SimpleImage image = imageObjects["CurrentRow"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_CurrentRow_AltText", this._grid);
					imageObjects["CurrentRow"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Uses the built-in row-indicator file when no Url is set.
		/// </summary>
		internal string CurrentRowImageResolved { get { return LocalImgPath(CurrentRowImage.Url, IMG_currentRowImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCurrentRowImage()
		{
			SimpleImage image = imageObjects["CurrentRow"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_CurrentEditRowImage")]
		public SimpleImage CurrentEditRowImage
		{
			get
			{
				// Indicator image for the row being edited, kept separate from CurrentRowImage.
				SimpleImage image = imageObjects["CurrentEditRow"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_CurrentEditRow_AltText", this._grid);
					imageObjects["CurrentEditRow"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves to the edit-row file by default, which differs from the plain current-row file.
		/// </summary>
		internal string CurrentEditRowImageResolved { get { return LocalImgPath(CurrentEditRowImage.Url, IMG_currentEditRowImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeCurrentEditRowImage()
		{
			SimpleImage image = imageObjects["CurrentEditRow"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_NewRowImage")]
		public SimpleImage NewRowImage
		{
			get
			{
				// New-row image.
				SimpleImage image = imageObjects["NewRow"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_NewRow_AltText", this._grid);
					imageObjects["NewRow"] = image;
				}
				return image;
			}
		}
		internal string NewRowImageResolved { get { return LocalImgPath(NewRowImage.Url, IMG_newRowImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeNewRowImage()
		{
			SimpleImage image = imageObjects["NewRow"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_GroupByImage")]
		public SimpleImage GroupByImage
		{
			get
			{
				// Group-by image, stored under "GroupBy".
				SimpleImage image = imageObjects["GroupBy"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_GroupBy_AltText", this._grid);
					imageObjects["GroupBy"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves the group-by image, defaulting to the built-in group-by file.
		/// </summary>
		internal string GroupByImageResolved { get { return LocalImgPath(GroupByImage.Url, IMG_groupByImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeGroupByImage()
		{
			SimpleImage image = imageObjects["GroupBy"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_UnGroupByImage")]
		public SimpleImage UnGroupByImage
		{
			get
			{
				// Ungroup image, stored under its own key separate from GroupBy.
				SimpleImage image = imageObjects["UnGroupBy"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_UnGroupBy_AltText", this._grid);
					imageObjects["UnGroupBy"] = image;
				}
				return image;
			}
		}
		internal string UnGroupByImageResolved { get { return LocalImgPath(UnGroupByImage.Url, IMG_unGroupByImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeUnGroupByImage()
		{
			SimpleImage image = imageObjects["UnGroupBy"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_GroupDownArrow")]
		public SimpleImage GroupDownArrowImage
		{
			get
			{
				// Down-arrow image for grouping. The property name ends in "Image" but its key
				// does not.
				SimpleImage image = imageObjects["GroupDownArrow"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_GroupDownArrow_AltText", this._grid);
					imageObjects["GroupDownArrow"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves the down-arrow image to the built-in file by default.
		/// </summary>
		internal string GroupDownArrowImageResolved { get { return LocalImgPath(GroupDownArrowImage.Url, IMG_groupDownArrow); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeGroupDownArrowImage()
		{
			SimpleImage image = imageObjects["GroupDownArrow"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_GroupUpArrow")]
		public SimpleImage GroupUpArrowImage
		{
			get
			{
				// Up-arrow image for grouping, stored under "GroupUpArrow".
				SimpleImage image = imageObjects["GroupUpArrow"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_GroupUpArrow_AltText", this._grid);
					imageObjects["GroupUpArrow"] = image;
				}
				return image;
			}
		}
		internal string GroupUpArrowImageResolved { get { return LocalImgPath(GroupUpArrowImage.Url, IMG_groupUpArrow); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeGroupUpArrowImage()
		{
			SimpleImage image = imageObjects["GroupUpArrow"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_SortAscending")]
		public SimpleImage SortAscendingImage
		{
			get
			{
				// Ascending sort indicator image.
				SimpleImage image = imageObjects["SortAscending"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_SortAscending_AltText", this._grid);
					imageObjects["SortAscending"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves the ascending indicator, defaulting to the built-in ascending file.
		/// </summary>
		internal string SortAscendingImageResolved { get { return LocalImgPath(SortAscendingImage.Url, IMG_sortAscending); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSortAscendingImage()
		{
			SimpleImage image = imageObjects["SortAscending"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_SortDescending")]
		public SimpleImage SortDescendingImage
		{
			get
			{
				// Descending sort indicator image.
				SimpleImage image = imageObjects["SortDescending"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_SortDescending_AltText", this._grid);
					imageObjects["SortDescending"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves the descending indicator, defaulting to the built-in descending file.
		/// </summary>
		internal string SortDescendingImageResolved { get { return LocalImgPath(SortDescendingImage.Url, IMG_sortDescending); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeSortDescendingImage()
		{
			SimpleImage image = imageObjects["SortDescending"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_BlankImage")]
		public SimpleImage BlankImage
		{
			get
			{
				// Blank image, stored under "Blank".
				SimpleImage image = imageObjects["Blank"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					// The empty resource key means no resource lookup happens, so the default
					// alternate text is the empty string.
					Initialize(image, "", this._grid);
					imageObjects["Blank"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// The built-in blank file is also the default for RowLabelBlankImage and GridCornerImage.
		/// With all three Urls empty they share one cache entry and one resolved path.
		/// </summary>
		internal string BlankImageResolved { get { return LocalImgPath(BlankImage.Url, IMG_blankImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeBlankImage()
		{
			SimpleImage image = imageObjects["Blank"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_RowLabelBlankImage")]
		public SimpleImage RowLabelBlankImage
		{
			get
			{
				// Row-label blank image. Unlike BlankImage, it gets a resource-based alternate
				// text.
				SimpleImage image = imageObjects["RowLabelBlank"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_RowLabelBlank_AltText", this._grid);
					imageObjects["RowLabelBlank"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Defaults to the shared blank file, so it resolves to the same path as BlankImage unless
		/// its own Url is set.
		/// </summary>
		internal string RowLabelBlankImageResolved { get { return LocalImgPath(RowLabelBlankImage.Url, IMG_blankImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeRowLabelBlankImage()
		{
			SimpleImage image = imageObjects["RowLabelBlank"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_GridCornerImage")]
		public SimpleImage GridCornerImage
		{
			get 
			{
				// Grid corner image, initialized with an empty resource key like BlankImage.
				SimpleImage image = imageObjects["GridCorner"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "", this._grid);
					imageObjects["GridCorner"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Also defaults to the blank file and shares that cache entry while its Url is empty.
		/// </summary>
		internal string GridCornerImageResolved { get { return LocalImgPath(GridCornerImage.Url, IMG_blankImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeGridCornerImage()
		{
			SimpleImage image = imageObjects["GridCorner"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOffImage")]
		public SimpleImage FixedHeaderOffImage
		{
			get
			{
				// Fixed-header image for the unpinned state.
				SimpleImage image = imageObjects["FixedHeaderOff"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FixedHeaderOff_AltText", this._grid);
					imageObjects["FixedHeaderOff"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves to the built-in fixed-header "off" file by default.
		/// </summary>
		internal string FixedHeaderOffImageResolved { get { return LocalImgPath(FixedHeaderOffImage.Url, IMG_fixedHeaderOffImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFixedHeaderOffImage()
		{
			SimpleImage image = imageObjects["FixedHeaderOff"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_ImageUrls_P_FixedHeaderOnImage")]
		public SimpleImage FixedHeaderOnImage
		{
			get
			{
				// Fixed-header image for the pinned state.
				SimpleImage image = imageObjects["FixedHeaderOn"] as SimpleImage;
				if (image == null)
				{
					image = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
					image.DefaultUrl = null;
					image.Url = null;
					Initialize(image, "LD_ImageUrls_P_FixedHeaderOn_AltText", this._grid);
					imageObjects["FixedHeaderOn"] = image;
				}
				return image;
			}
		}
		/// <summary>
		/// Resolves to the built-in fixed-header "on" file by default.
		/// </summary>
		internal string FixedHeaderOnImageResolved { get { return LocalImgPath(FixedHeaderOnImage.Url, IMG_fixedHeaderOnImage); } }

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected virtual bool ShouldSerializeFixedHeaderOnImage()
		{
			SimpleImage image = imageObjects["FixedHeaderOn"] as SimpleImage;
			return image != null && image.ShouldSerialize();
		}

		/// <summary>
		/// Forwards a design-time change notification to the grid. It needs a non-null _grid, which
		/// the ImageDirectory setter checks before calling it.
		/// </summary>
		private void RaiseComponentChanged()
		{
			_grid.RaiseComponentChanged();
		}

		/// <summary>
		/// Clears the stored directory by dropping the StateBag; the next ViewState read creates an
		/// empty one, tracked if tracking is on. Images stay in the table and are reset one by one,
		/// while the deferred queue and the resolved-path cache are left as they are.
		/// </summary>
		public void Reset()
		{
			// Iterate over the keys and if the object is a simpleimage, reset it.
			_viewState = null;

			foreach(string key in imageObjects.Keys)
			{
				SimpleImage s = imageObjects[key] as SimpleImage;
				if (s != null)
				{
					s.Reset();
				}
			}

		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public virtual bool ShouldSerialize()
		{
			// Any stored directory counts, including an empty string. Setting "" stores "", which
			// differs from null and makes this return true.
			bool shouldSerialize = (ImageDirectory != imageDirectoryDefault);
			
			// Only images already created are checked, and the loop stops at the first one that
			// reports changes.
			foreach( string key in imageObjects.Keys)
			{
				SimpleImage s = imageObjects[key] as SimpleImage;
				if (s != null && s.ShouldSerialize())
				{
					shouldSerialize = true;
					break;
				}
			}

			return shouldSerialize;
		}

		/// <summary>
		/// The copy has no grid. The getters that CopyFrom calls therefore queue their
		/// alternate-text setup, which runs only once a grid is assigned to the copy.
		/// </summary>
		public ImageUrlsEx Clone()
		{
			ImageUrlsEx clonedValue = new ImageUrlsEx();
			clonedValue.CopyFrom( this );
			return clonedValue;
		}
		
		/// <summary>
		/// Copies the directory plus Url and AlternateText for each image property listed below.
		/// Calling the getters on both objects creates every listed image in both, including the
		/// source. A self-copy returns early, which avoids reading and writing the same instances.
		/// </summary>
		public ImageUrlsEx CopyFrom( ImageUrlsEx passin )
		{
			// If we are copying from ourself then just return
			//
			if ( passin == this )
				return this;

			// Each pair writes the Url and then the AlternateText, taken from the matching
			// property on the source.
			this.CollapseImage.Url				= passin.CollapseImage.Url;
			this.CollapseImage.AlternateText= passin.CollapseImage.AlternateText;
			this.ExpandImage.Url					= passin.ExpandImage.Url;
			this.ExpandImage.AlternateText	= passin.ExpandImage.AlternateText;
			// Because the setter ignores null, copying from a source with no directory leaves this
			// instance's directory unchanged. At design time, a grid on this instance is notified
			// of the change.
			this.ImageDirectory		= passin.ImageDirectory;

			this.NewRowImage.Url					= passin.NewRowImage.Url;
			this.NewRowImage.AlternateText	= passin.NewRowImage.AlternateText;

			this.CurrentRowImage.Url				= passin.CurrentRowImage.Url;
			this.CurrentRowImage.AlternateText= passin.CurrentRowImage.AlternateText;

			this.GroupByImage.Url					= passin.GroupByImage.Url;
			this.GroupByImage.AlternateText	= passin.GroupByImage.AlternateText;
			
			this.UnGroupByImage.Url					= passin.UnGroupByImage.Url;
			this.UnGroupByImage.AlternateText= passin.UnGroupByImage.AlternateText;

			this.GroupDownArrowImage.Url					= passin.GroupDownArrowImage.Url;
			this.GroupDownArrowImage.AlternateText= passin.GroupDownArrowImage.AlternateText;

			this.GroupUpArrowImage.Url				= passin.GroupUpArrowImage.Url;
			this.GroupUpArrowImage.AlternateText= passin.GroupUpArrowImage.AlternateText;

			this.SortAscendingImage.Url = passin.SortAscendingImage.Url;
			this.SortAscendingImage.AlternateText = passin.SortAscendingImage.AlternateText;

			this.SortDescendingImage.Url = passin.SortDescendingImage.Url;
			this.SortDescendingImage.AlternateText = passin.SortDescendingImage.AlternateText;

			this.BlankImage.Url						= passin.BlankImage.Url;
			this.BlankImage.AlternateText		= passin.BlankImage.AlternateText;

			this.RowLabelBlankImage.Url				= passin.RowLabelBlankImage.Url;
			this.RowLabelBlankImage.AlternateText	= passin.RowLabelBlankImage.AlternateText;

			this.GridCornerImage.Url				= passin.GridCornerImage.Url;
			this.GridCornerImage.AlternateText	= passin.GridCornerImage.AlternateText;

			this.CurrentEditRowImage.Url				= passin.CurrentEditRowImage.Url;
			this.CurrentEditRowImage.AlternateText	= passin.CurrentEditRowImage.AlternateText;

			this.FixedHeaderOffImage.Url				= passin.FixedHeaderOffImage.Url;
			this.FixedHeaderOffImage.AlternateText		= passin.FixedHeaderOffImage.AlternateText;
			this.FixedHeaderOnImage.Url				= passin.FixedHeaderOnImage.Url;
			this.FixedHeaderOnImage.AlternateText	= passin.FixedHeaderOnImage.AlternateText;

			this.FilterImage.Url = passin.FilterImage.Url;
			this.FilterImage.AlternateText = passin.FilterImage.AlternateText;
			this.FilterAppliedImage.Url = passin.FilterAppliedImage.Url;
			this.FilterAppliedImage.AlternateText = passin.FilterAppliedImage.AlternateText;

			this.FilterEqualsImage.Url = passin.FilterEqualsImage.Url;
			this.FilterEqualsImage.AlternateText = passin.FilterEqualsImage.AlternateText;
			this.FilterNotEqualsImage.Url = passin.FilterNotEqualsImage.Url;
			this.FilterNotEqualsImage.AlternateText = passin.FilterNotEqualsImage.AlternateText;
			this.FilterLikeImage.Url = passin.FilterLikeImage.Url;
			this.FilterLikeImage.AlternateText = passin.FilterLikeImage.AlternateText;
			this.FilterNotLikeImage.Url = passin.FilterNotLikeImage.Url;
			this.FilterNotLikeImage.AlternateText = passin.FilterNotLikeImage.AlternateText;
			this.FilterGreaterThanImage.Url = passin.FilterGreaterThanImage.Url;
			this.FilterGreaterThanImage.AlternateText = passin.FilterGreaterThanImage.AlternateText;
			this.FilterGreaterThanEqualsImage.Url = passin.FilterGreaterThanEqualsImage.Url;
			this.FilterGreaterThanEqualsImage.AlternateText = passin.FilterGreaterThanEqualsImage.AlternateText;
			this.FilterLessThanImage.Url = passin.FilterLessThanImage.Url;
			this.FilterLessThanImage.AlternateText = passin.FilterLessThanImage.AlternateText;
			this.FilterLessThanEqualsImage.Url = passin.FilterLessThanEqualsImage.Url;
			this.FilterLessThanEqualsImage.AlternateText = passin.FilterLessThanEqualsImage.AlternateText;
			this.FilterContainsImage.Url = passin.FilterContainsImage.Url;
			this.FilterContainsImage.AlternateText = passin.FilterContainsImage.AlternateText;
			this.FilterDoesNotContainImage.Url = passin.FilterDoesNotContainImage.Url;
			this.FilterDoesNotContainImage.AlternateText = passin.FilterDoesNotContainImage.AlternateText;
			this.FilterStartsWithImage.Url = passin.FilterStartsWithImage.Url;
			this.FilterStartsWithImage.AlternateText = passin.FilterStartsWithImage.AlternateText;
			this.FilterDoesNotStartWithImage.Url = passin.FilterDoesNotStartWithImage.Url;
			this.FilterDoesNotStartWithImage.AlternateText = passin.FilterDoesNotStartWithImage.AlternateText;
			this.FilterEndsWithImage.Url = passin.FilterEndsWithImage.Url;
			this.FilterEndsWithImage.AlternateText = passin.FilterEndsWithImage.AlternateText;
			this.FilterDoesNotEndWithImage.Url = passin.FilterDoesNotEndWithImage.Url;
			this.FilterDoesNotEndWithImage.AlternateText = passin.FilterDoesNotEndWithImage.AlternateText;
			
			return this;
		}

		#region IStateManager

		/// <summary>
		/// Lazily creates the StateBag that backs ImageDirectory, so an instance that never stores
		/// a directory carries no bag.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (this._viewState == null)
				{
					// Passing false to StateBag makes its keys case-sensitive, so "ImageDirectory"
					// must be spelled the same way in the getter and setter.
					this._viewState = new StateBag(false);

					// A bag created after tracking began starts tracking at once, so values set on
					// it are still saved.
					if(_isTrackingViewState)
						((IStateManager)this._viewState).TrackViewState();

				}

				return this._viewState;
			}
		}

		/// <summary>
		/// Expects the layout written by SaveViewState: slot 0 holds the bag state, followed by
		/// key/state pairs. With {bag, "Collapse", s1, "Expand", s2}, the loop visits i = 1 and 3.
		/// </summary>
		void IStateManager.LoadViewState(object savedState)
		{
			object[] states = savedState as object[];
			// A null or empty array leaves the current state untouched.
			if(states != null && states.Length > 0)
			{
				if(states[0] != null)
				{
					((IStateManager)ViewState).LoadViewState(states[0]);
				}

				for (int i = 1, count = states.Length; i < count; i+=2)
				{
					string key = states[i] as string;
					// Pairs with a non-string key or a null image state are skipped, so those
					// images keep whatever instance they already have.
					if (key != null && states[i + 1] != null)
					{
						// A fresh SimpleImage replaces any existing one under the same key.
						// References obtained earlier through the getters then point to an image
						// that is no longer in the table.
						SimpleImage s = new SimpleImage(null, ((IStateManager)this).IsTrackingViewState, true);
						((IStateManager)s).LoadViewState(states[i + 1]);

						if(imageObjects.ContainsKey(key))
							imageObjects[key] = s;
						else
							imageObjects.Add(key, s);
					}
				}
			}
		}

		/// <summary>
		/// Writes the bag state into slot 0 and then one key/state pair per created image. Slot 0
		/// stays null when the bag was never created.
		/// </summary>
		object IStateManager.SaveViewState()
		{
			int index = 1;
			// Two slots per image plus one for the bag; for example, three created images give 1 +
			// 3 × 2 = 7 slots.
			int size = 1 + (imageObjects.Count * 2);
			object[] savedState = new object[size];

			if(_viewState != null)
			{
				savedState[0] = ((IStateManager)_viewState).SaveViewState();
			}

			foreach(string key in imageObjects.Keys)
			{
				savedState[index] = key;
				// The table is expected to hold only SimpleImage values, because this cast is
				// unchecked.
				savedState[index + 1] = ((IStateManager)imageObjects[key]).SaveViewState();
				index += 2;
			}

			return savedState;
		}


		/// <summary>
		/// Starts tracking on the bag and on every image created so far. Images created later pick
		/// it up through their constructor argument and Initialize.
		/// </summary>
		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;

			if(_viewState != null)
				((IStateManager)_viewState).TrackViewState();

			foreach(string key in imageObjects.Keys)
			{
				((IStateManager)imageObjects[key]).TrackViewState();
			}

		}
		/// <summary>
		/// Reports the flag set by TrackViewState. Image getters and LoadViewState pass this value
		/// into new SimpleImage constructors.
		/// </summary>
		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}
		#endregion //IStateManager

		/// <summary>
		/// Marks every created image as dirty so its full state is saved. The stored ImageDirectory
		/// is not touched here.
		/// </summary>
		internal void SetDirty()
		{
			foreach(string key in imageObjects.Keys)
			{
				SimpleImage s = imageObjects[key] as SimpleImage;
				if (s != null)
				{
					s.SetDirty();
				}
			}
		}

		#region RequestForInit

		/// <summary>
		/// Pairs an image with the resource key whose text must be applied once a usable grid is
		/// assigned.
		/// </summary>
		private class RequestForInit
		{
			public SimpleImage Image;
			public string ResourceKey;

			public RequestForInit(SimpleImage itsImage, string itsResourceKey)
			{
				this.Image = itsImage;
				this.ResourceKey = itsResourceKey;
			}
		}

		#endregion //RequestForInit

		#region ResolvedImageCache

		/// <summary>
		/// Maps an unresolved image name to its resolved path. Contains, GetImage and
		/// GetUnresolvedName all choose the key the same way, so lookups and inserts stay
		/// consistent.
		/// </summary>
		private class ResolvedImageCache
		{
			private Hashtable resolvedImages = new Hashtable();

			public ResolvedImageCache()
			{
			}

			/// <summary>
			/// Uses image when it is non-empty and defaultImage otherwise. Both null means
			/// Hashtable.Contains receives a null key.
			/// </summary>
			public bool Contains( string image, string defaultImage )
			{
				if ( null != image && image.Length > 0 )
					return resolvedImages.Contains( image );
				else
					return resolvedImages.Contains( defaultImage );
			}

			/// <summary>
			/// Returns the cached path for the same key choice that Contains uses; a key that is
			/// absent yields null.
			/// </summary>
			public string GetImage( string image, string defaultImage )
			{
				if ( null != image && image.Length > 0 )
					return (string)resolvedImages[ image ];
				else
					return (string)resolvedImages[ defaultImage ];
			}

			/// <summary>
			/// Returns the name that LocalImgPath later passes to AddImage, for example
			/// defaultImage when image is "".
			/// </summary>
			public string GetUnresolvedName( string image, string defaultImage )
			{
				if ( null != image && image.Length > 0 )
					return image;
				else
					return defaultImage;
			}

			/// <summary>
			/// Inserts or overwrites the entry and returns the resolved path, which lets
			/// LocalImgPath return the result of this call directly.
			/// </summary>
			public string AddImage( string unresolvedName, string resolvedImage )
			{
				if ( this.resolvedImages.Contains( unresolvedName ) )
					this.resolvedImages[ unresolvedName ] = resolvedImage;
				else
					this.resolvedImages.Add( unresolvedName, resolvedImage );

				return resolvedImage;
			}
		}

		#endregion //ResolvedImageCache
	}
}
