/*
 * Gives the grid layout its XML load and save calls, a reset and a clone, and a set of layout-wide
 * settings. Every load and save overload ends in the reader or writer overload, which hands the
 * work to XmlRead or XmlWrite; the string, file and parameterless forms only create and close the
 * XML reader or writer around that call. Simple settings live in ViewState and fall back to a
 * fixed value when no entry exists. Style and option objects are created on first access and
 * linked back to this layout. Filter settings are read through resolved properties that turn
 * NotSet or Default into a concrete value, and merged fixed-area styles are built once and then
 * cached.
 */
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Util.Serialization;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;
using System.Xml.XPath;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraGridLayout : IStateManager, ISupportPresetSerialization, IXPathDataNavigable, IXPathNavigable, IParticipateInAppStyling, IDisposable
	{
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		public void LoadLayout(string xmlString)
		{
			// All four flags true means styles, behaviors, columns and data are all read.
			this.LoadLayout(xmlString, true, true, true, true);
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		public void LoadLayout(string xmlString, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			// With XmlNodeType.Document the string is parsed as XML text itself, not opened as a
			// file name or URL.
			XmlTextReader xmlTextReader = new XmlTextReader(xmlString, XmlNodeType.Document, null);
			// With no resolver the reader does not fetch external resources such as DTDs that the
			// XML refers to.
			xmlTextReader.XmlResolver = null;
			this.LoadLayout(xmlTextReader, bReadStyles, bReadBehaviors, bReadColumns, bReadData);
			// The reader is closed only after the load returns, because the shared overload reads
			// straight from it.
			xmlTextReader.Close();
		}
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		public void LoadLayout(XmlTextReader xmlReader)
		{
			this.LoadLayout(xmlReader, true, true, true, true);
		}
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		[Browsable(false)]
		public void LoadLayout(XmlTextReader xmlReader, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			// A new XmlRead is created for each call, so no reading state carries over between
			// loads; the four flags pick which parts of the layout are applied.
			new XmlRead().LoadLayout(this, xmlReader, bReadStyles, bReadBehaviors, bReadColumns, bReadData);
		}
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		[Browsable(false)]
		public void SaveLayout(string filename)
		{
			this.SaveLayout(filename, true, true, true, true);
		}
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		[Browsable(false)]
		public void SaveLayout(string filename, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			// A null encoding makes XmlTextWriter write UTF-8 and leave the encoding attribute out
			// of the declaration.
			System.Xml.XmlTextWriter xmlTextWriter = new System.Xml.XmlTextWriter(filename, null);
			this.SaveLayout(xmlTextWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
			xmlTextWriter.Close();
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		public string SaveLayout()
		{
			return this.SaveLayout(true, true, true, true);
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		public string SaveLayout(bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			// Builds the XML in memory and returns it as a string, going through the same writer
			// overload as the file form.
			System.Xml.XmlTextWriter xmlTextWriter = null;
			System.IO.Stream stream = new System.IO.MemoryStream();
			System.IO.StreamWriter textWriter = new System.IO.StreamWriter(stream);
			xmlTextWriter = new System.Xml.XmlTextWriter(textWriter);
			this.SaveLayout(xmlTextWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
			// Flush must come before the seek: text still buffered in the XML writer or
			// StreamWriter would otherwise not be in the stream yet, and the string would be cut
			// short.
			xmlTextWriter.Flush();
			// The position is moved back to the start so the reader sees the whole document rather
			// than nothing at the end of the stream.
			stream.Seek(0L, System.IO.SeekOrigin.Begin);
			System.IO.StreamReader streamReader = new System.IO.StreamReader(stream);
			string result = streamReader.ReadToEnd();
			xmlTextWriter.Close();
			stream.Close();
			return result;
		}
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false), Obsolete("This feature has been deprecated in favor of Presets and AppStyling")]
		public void SaveLayout(XmlTextWriter xmlWriter)
		{
			this.SaveLayout(xmlWriter, true, true, true, true);
		}
		[EditorBrowsable(EditorBrowsableState.Never), Obsolete("This feature has been deprecated in favor of Presets and AppStyling"), Browsable(false)]
		public void SaveLayout(XmlTextWriter xmlWriter, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			// As with loading, a new XmlWrite is created for each call; the flags choose which
			// sections are written.
			new XmlWrite().SaveLayout(this, xmlWriter, bWriteStyles, bWriteBehaviors, bWriteColumns, bWriteData);
		}

		public override string ToString()
		{
			// Returns an empty string rather than the type name.
			return "";
		}

		public void Reset()
		{
			// The layout's own _viewState field is cleared first; each sub-object below keeps its
			// own state and needs its own Reset.
			this._viewState = null;
			// Each Has check reads the backing field, so objects that were never created are
			// skipped rather than built just to be reset.
			if (this.HasActivationObject)
			{
				this.ActivationObject.Reset();
			}
			if (this.HasAddNewBox)
			{
				this.AddNewBox.Reset();
			}
			if (this.HasAddNewRow)
			{
				this.AddNewRowDefault.Reset();
			}
			if (this.HasEditCellStyleDefault)
			{
				this.EditCellStyleDefault.Reset();
			}
			if (this.HasFooterStyleDefault)
			{
				this.FooterStyleDefault.Reset();
			}
			if (this.HasFrameStyle)
			{
				this.FrameStyle.Reset();
			}
			// GroupByBox and Pager are reset through their properties with no Has check.
			this.GroupByBox.Reset();
			if (this.HasGroupByRowStyleDefault)
			{
				this.GroupByRowStyleDefault.Reset();
			}
			if (this.HasHeaderStyleDefault)
			{
				this.HeaderStyleDefault.Reset();
			}
			if (this.HasImageUrls)
			{
				this.ImageUrls.Reset();
			}
			this.Pager.Reset();
			if (this.HasRowAlternateStyleDefault)
			{
				this.RowAlternateStyleDefault.Reset();
			}
			if (this.HasRowSelectorStyleDefault)
			{
				this.RowSelectorStyleDefault.Reset();
			}
			if (this.HasRowStyleDefault)
			{
				this.RowStyleDefault.Reset();
			}
			if (this.HasRowExpAreaStyleDefault)
			{
				this.RowExpAreaStyleDefault.Reset();
			}
			if (this.HasSelectedGroupByRowStyleDefault)
			{
				this.SelectedGroupByRowStyleDefault.Reset();
			}
			if (this.HasSelectedHeaderStyleDefault)
			{
				this.SelectedHeaderStyleDefault.Reset();
			}
			if (this.HasSelectedRowStyleDefault)
			{
				this.SelectedRowStyleDefault.Reset();
			}
			if (this.HasStrings)
			{
				this.Strings.Reset();
			}
			if (this.HasFixedCellStyleDefault)
			{
				this.FixedCellStyleDefault.Reset();
			}
			if (this.HasFixedHeaderStyleDefault)
			{
				this.FixedHeaderStyleDefault.Reset();
			}
			if (this.HasFixedFooterStyleDefault)
			{
				this.FixedFooterStyleDefault.Reset();
			}
		}

		public UltraGridLayout Clone()
		{
			UltraGridLayout layout = new UltraGridLayout();
			// The new layout gets its values from CopyFrom, so what a clone shares with or copies
			// from the source is decided there.
			layout.CopyFrom(this);
			return layout;
		}
		/// <summary>
		/// In this property and in the other ViewState-backed ones below, the DefaultValue
		/// attribute matches the getter's fallback. If the two drifted apart, the designer would
		/// decide wrongly whether a value needs to be persisted.
		/// </summary>
		[DefaultValue(TabDirection.LeftToRight), LocalizedCategory("LC_Behavior"), NotifyParentProperty(true), LocalizedDescription("LD_UltraGridLayout_P_TabDirection")]
		public TabDirection TabDirection
		{
			get
			{
                object obj = this.ViewState["TabDirection"];
				if (obj != null)
				{
					return (TabDirection)obj;
				}
				return TabDirection.LeftToRight;
			}
			set
			{
				this.ViewState["TabDirection"] = value;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), EditorBrowsable(EditorBrowsableState.Never)]
		public StateChanges StateChanges
		{
			get
			{
				// Created lazily on first read, so this getter never returns null.
				if (this.stateChanges == null)
				{
					this.stateChanges = new StateChanges();
				}
				return this.stateChanges;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ScrollTop
		{
			get
			{
				return this.scrollTop;
			}
			set
			{
				this.scrollTop = value;
				// Setting ScrollTop to zero also sends the grid's row and index start positions
				// back to 0. This is skipped when there is no grid or during an XmlHttpRequest; a
				// non-zero value only updates the field.
				if (value == 0 && this.Grid != null && !this.Grid.IsXmlHttpRequest)
				{
					this.Grid.rowToStart = 0;
					this.Grid.indexToStart = 0;
				}
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int ScrollLeft
		{
			get
			{
				return this.scrollLeft;
			}
			set
			{
				this.scrollLeft = value;
			}
		}
		[NotifyParentProperty(true), DefaultValue(false), LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraGridLayout_P_UseFixedHeaders")]
		public bool UseFixedHeaders
		{
			get
			{
                object obj = this.ViewState["UseFixedHeaders"];
				// At render time, any ReadOnly setting other than NotSet forces fixed headers off,
				// whatever is stored.
				if (this.Grid != null && this.Grid.IsRendertime && this.ReadOnly != ReadOnly.NotSet)
				{
					return false;
				}
				return obj != null && (bool)obj;
			}
			set
			{
				this.ViewState["UseFixedHeaders"] = value;
				// Setting true also changes related settings: TableLayout becomes Fixed,
				// BorderCollapseDefault becomes Separate, and each band set to Collapse is changed
				// to NotSet. Setting false stores false and undoes none of these changes.
				if (value)
				{
					if (this.TableLayout != TableLayout.Fixed)
					{
						this.TableLayout = TableLayout.Fixed;
					}
					if (this.BorderCollapseDefault != BorderCollapse.Separate)
					{
						this.BorderCollapseDefault = BorderCollapse.Separate;
					}
					// For example, with three bands set to Collapse, Separate and NotSet, only the
					// first is changed, to NotSet.
					for (int i = 0; i < this.Bands.Count; i++)
					{
						UltraGridBand ultraGridBand = this.Bands[i];
						if (ultraGridBand.BorderCollapse == BorderCollapse.Collapse)
						{
							ultraGridBand.BorderCollapse = BorderCollapse.NotSet;
						}
					}
				}
			}
		}
		[DefaultValue(FixedHeaderIndicator.None), NotifyParentProperty(true), LocalizedDescription("LD_UltraGridLayout_P_FixedHeaderIndicatorDefault")]
		public FixedHeaderIndicator FixedHeaderIndicatorDefault
		{
			get
			{
                object obj = this.ViewState["FixedHeaderIndicatorDefault"];
				if (obj != null)
				{
					return (FixedHeaderIndicator)obj;
				}
				return FixedHeaderIndicator.None;
			}
			set
			{
				this.ViewState["FixedHeaderIndicatorDefault"] = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedCategory("LC_Styles"), PersistenceMode(PersistenceMode.InnerProperty), Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics4.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), LocalizedDescription("LD_UltraGridLayout_P_FixedCellStyleDefault"), NotifyParentProperty(true), DefaultValue(null)]
		public GridItemStyle FixedCellStyleDefault
		{
			get
			{
				// May return null: the style is created only while allowStyleCreation is true.
				if (this.fixedCellStyleDefault == null && this.allowStyleCreation)
				{
					// The style is created with the layout's current tracking state, so changes
					// made after creation are recorded if tracking has already started.
					this.fixedCellStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
					// The style is registered with the app styling participant under the
					// fixed-cell role and its priority constant as soon as it is created.
					this.AppStylingParticipant.PreRegisterStyle(this.fixedCellStyleDefault, null, GridStyleRole.FxdCell, PRI_FixedCell);
				}
				return this.fixedCellStyleDefault;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedCellStyleMerged
		{
			get
			{
				// Built once and cached. It starts as a copy of FixedCellStyleDefault, if one
				// exists, and when MergeStyles is true it is merged with RowStyleMerged. Later
				// changes to either source are not picked up until the cache is replaced or set to
				// null.
				if (this.fixedCellStyleMerged == null)
				{
					this.fixedCellStyleMerged = new GridItemStyle(this.Grid);
					// The Has check keeps this step from creating the default style through its
					// getter.
					if (this.HasFixedCellStyleDefault)
					{
						this.fixedCellStyleMerged.CopyFrom(this.FixedCellStyleDefault);
					}
					if (this.MergeStyles)
					{
						this.fixedCellStyleMerged.MergeWith(this.RowStyleMerged);
					}
				}
				return this.fixedCellStyleMerged;
			}
			set
			{
				// Assigning null makes the next read rebuild the merged style; a non-null value is
				// attached to this layout's grid.
				this.fixedCellStyleMerged = value;
				if (value != null)
				{
					value.Grid = this.Grid;
				}
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFixedCellStyleDefault
		{
			get
			{
				return this.fixedCellStyleDefault != null;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
		public bool HasFixedHeaderStyleDefault
		{
			get
			{
				return this.fixedHeaderStyleDefault != null;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFixedFooterStyleDefault
		{
			get
			{
				return this.fixedFooterStyleDefault != null;
			}
		}
		[NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics4.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), LocalizedDescription("LD_UltraGridLayout_P_FixedHeaderStyleDefault"), LocalizedCategory("LC_Styles"), DefaultValue(null), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public GridItemStyle FixedHeaderStyleDefault
		{
			get
			{
				// Same pattern as FixedCellStyleDefault: created lazily only while
				// allowStyleCreation is true, so this can return null.
				if (this.fixedHeaderStyleDefault == null && this.allowStyleCreation)
				{
					this.fixedHeaderStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
					this.AppStylingParticipant.PreRegisterStyle(this.fixedHeaderStyleDefault, null, GridStyleRole.FxdHeader, PRI_FixedHeader);
				}
				return this.fixedHeaderStyleDefault;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedHeaderStyleMerged
		{
			get
			{
				// Cached the same way as the fixed-cell style, but the parent it merges with is
				// HeaderStyleMerged.
				if (this.fixedHeaderStyleMerged == null)
				{
					this.fixedHeaderStyleMerged = new GridItemStyle(this.Grid);
					if (this.HasFixedHeaderStyleDefault)
					{
						this.fixedHeaderStyleMerged.CopyFrom(this.FixedHeaderStyleDefault);
					}
					if (this.MergeStyles)
					{
						this.fixedHeaderStyleMerged.MergeWith(this.HeaderStyleMerged);
					}
				}
				return this.fixedHeaderStyleMerged;
			}
			set
			{
				this.fixedHeaderStyleMerged = value;
				if (value != null)
				{
					value.Grid = this.Grid;
				}
			}
		}
		[LocalizedDescription("LD_UltraGridLayout_P_FixedFooterStyleDefault"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true), LocalizedCategory("LC_Styles"), PersistenceMode(PersistenceMode.InnerProperty), Editor("Infragistics.WebUI.Design.StyleEditor, Infragistics4.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor)), DefaultValue(null)]
		public GridItemStyle FixedFooterStyleDefault
		{
			get
			{
				// Created lazily only while allowStyleCreation is true, and registered under the
				// fixed-footer role.
				if (this.fixedFooterStyleDefault == null && this.allowStyleCreation)
				{
					this.fixedFooterStyleDefault = new GridItemStyle(this.IsTrackingViewState, this.Grid);
					this.AppStylingParticipant.PreRegisterStyle(this.fixedFooterStyleDefault, null, GridStyleRole.FxdFooter, PRI_FixedFooter);
				}
				return this.fixedFooterStyleDefault;
			}
		}
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FixedFooterStyleMerged
		{
			get
			{
				// The parent merged here is FixedHeaderStyleMerged, so reading this can build and
				// cache that merged header style too; through it, HeaderStyleMerged also feeds in.
				if (this.fixedFooterStyleMerged == null)
				{
					this.fixedFooterStyleMerged = new GridItemStyle(this.Grid);
					if (this.HasFixedFooterStyleDefault)
					{
						this.fixedFooterStyleMerged.CopyFrom(this.FixedFooterStyleDefault);
					}
					if (this.MergeStyles)
					{
						this.fixedFooterStyleMerged.MergeWith(this.FixedHeaderStyleMerged);
					}
				}
				return this.fixedFooterStyleMerged;
			}
			set
			{
				// Assigning null forces a rebuild on the next read; a non-null style gets this
				// layout's grid.
				this.fixedFooterStyleMerged = value;
				if (value != null)
				{
					value.Grid = this.Grid;
				}
			}
		}
		[NotifyParentProperty(true), DefaultValue(FixedColumnScrollType.Pixel), LocalizedDescription("LD_UltraGridLayout_P_FixedColumnScrollType")]
		public FixedColumnScrollType FixedColumnScrollType
		{
			get
			{
                object obj = this.ViewState["FixedColumnScrollType"];
				if (obj != null)
				{
					return (FixedColumnScrollType)obj;
				}
				return FixedColumnScrollType.Pixel;
			}
			set
			{
				this.ViewState["FixedColumnScrollType"] = value;
			}
		}
		[DefaultValue(typeof(GroupByColumnsHidden), "Yes"), LocalizedDescription("LD_UltraGridLayout_P_GroupByColumnsHiddenDefault"), NotifyParentProperty(true)]
		public GroupByColumnsHidden GroupByColumnsHiddenDefault
		{
			get
			{
                object obj = this.ViewState["GroupByColumnsHiddenDefault"];
				if (obj != null)
				{
					return (GroupByColumnsHidden)obj;
				}
				return GroupByColumnsHidden.Yes;
			}
			set
			{
				this.ViewState["GroupByColumnsHiddenDefault"] = value;
			}
		}
		[NotifyParentProperty(true), DefaultValue(false), LocalizedDescription("LD_UltraGridLayout_P_StationaryMarginsOutlookGroupBy")]
		public bool StationaryMarginsOutlookGroupBy
		{
			get
			{
                object obj = this.ViewState["StationaryMarginsOutlookGroupBy"];
				return obj != null && (bool)obj;
			}
			set
			{
				this.ViewState["StationaryMarginsOutlookGroupBy"] = value;
			}
		}
		[NotifyParentProperty(true), DefaultValue(null), LocalizedCategory("LC_Behavior"), PersistenceMode(PersistenceMode.InnerProperty), LocalizedDescription("LD_UltraGridLayout_P_AddNewRowDefault"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AddNewRow AddNewRowDefault
		{
			get
			{
				// Created on first access with a back-reference to this layout. If the layout is
				// already tracking view state, the new object starts tracking too, so its later
				// changes are saved.
				if (this.addNewRow == null)
				{
					this.addNewRow = new AddNewRow();
					this.addNewRow.Layout = this;
					if (this.IsTrackingViewState)
					{
						((IStateManager)this.addNewRow).TrackViewState();
					}
				}
				return this.addNewRow;
			}
		}
		[NotifyParentProperty(true), LocalizedCategory("LC_Behavior"), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(ExpandableObjectConverter)), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), LocalizedDescription("LD_UltraGridLayout_P_FilterOptions"), DefaultValue(null)]
		public FilterOptions FilterOptionsDefault
		{
			get
			{
				// Same lazy pattern as AddNewRowDefault, with the back-reference set through Lo.
				if (this.filterOptions == null)
				{
					this.filterOptions = new FilterOptions();
					this.filterOptions.Lo = this;
					if (this.IsTrackingViewState)
					{
						((IStateManager)this.filterOptions).TrackViewState();
					}
				}
				return this.filterOptions;
			}
		}
		internal RowFiltering AllowRowFilteringResolved
		{
			get
			{
				// This and the resolved properties after it read FilterOptionsDefault, which
				// creates the options object if it does not exist yet. Each one then maps NotSet
				// or Default to a fixed value.
				RowFiltering allowRowFiltering = this.FilterOptionsDefault.AllowRowFiltering;
				if (allowRowFiltering == RowFiltering.NotSet)
				{
					// NotSet resolves to No, so row filtering stays off unless it is turned on.
					allowRowFiltering = RowFiltering.No;
				}
				return allowRowFiltering;
			}
		}
		internal DefaultableBoolean ApplyOnAddResolved
		{
			get
			{
				// NotSet resolves to False here, while GatherFilterData and FilterIcon below
				// resolve NotSet to True.
				DefaultableBoolean applyOnAdd = this.FilterOptionsDefault.ApplyOnAdd;
				if (applyOnAdd == DefaultableBoolean.NotSet)
				{
					return DefaultableBoolean.False;
				}
				return applyOnAdd;
			}
		}
		internal DefaultableBoolean GatherFilterDataResolved
		{
			get
			{
				DefaultableBoolean gatherFilterData = this.FilterOptionsDefault.GatherFilterData;
				if (gatherFilterData == DefaultableBoolean.NotSet)
				{
					return DefaultableBoolean.True;
				}
				return gatherFilterData;
			}
		}
		internal DefaultableBoolean FilterIconResolved
		{
			get
			{
				DefaultableBoolean filterIcon = this.FilterOptionsDefault.FilterIcon;
				if (filterIcon == DefaultableBoolean.NotSet)
				{
					return DefaultableBoolean.True;
				}
				return filterIcon;
			}
		}
		internal int FilterDropDownRowCountResolved()
		{
			// Returns the stored count as it is, with no fallback applied.
			return this.FilterOptionsDefault.DropDownRowCount;
		}
		internal RowFilterMode RowFilterModeResolved
		{
			get
			{
				RowFilterMode rowFilterMode = this.FilterOptionsDefault.RowFilterMode;
				if (rowFilterMode == RowFilterMode.Default)
				{
					rowFilterMode = RowFilterMode.SiblingRowsOnly;
				}
				return rowFilterMode;
			}
		}
		internal FilterComparisonType FilterComparisonTypeResolved
		{
			get
			{
				FilterComparisonType filterComparisonType = this.FilterOptionsDefault.FilterComparisonType;
				if (filterComparisonType == FilterComparisonType.Default)
				{
					filterComparisonType = FilterComparisonType.CaseInsensitive;
				}
				return filterComparisonType;
			}
		}
		internal FilterUIType FilterUITypeResolved
		{
			get
			{
				FilterUIType filterUIType = this.FilterOptionsDefault.FilterUIType;
				if (filterUIType == FilterUIType.Default)
				{
					filterUIType = FilterUIType.HeaderIcons;
				}
				return filterUIType;
			}
		}
		internal RowLocation FilterRowViewResolved
		{
			get
			{
				RowLocation filterRowView = this.FilterOptionsDefault.FilterRowView;
				// For the filter row, RowLocation.None counts as unset and resolves to Top.
				if (filterRowView == RowLocation.None)
				{
					filterRowView = RowLocation.Top;
				}
				return filterRowView;
			}
		}
		internal FilterEvaluationTrigger FilterEvaluationTriggerResolved
		{
			get
			{
				FilterEvaluationTrigger filterEvaluationTrigger = this.FilterOptionsDefault.FilterEvaluationTrigger;
				if (filterEvaluationTrigger == FilterEvaluationTrigger.Default)
				{
					filterEvaluationTrigger = FilterEvaluationTrigger.OnLeaveCell;
				}
				return filterEvaluationTrigger;
			}
		}
		internal ShowFilterString ShowAllConditionResolved
		{
			get
			{
				// The check reads the field rather than the property, so when no filter options
				// exist this returns No without creating them. When they do exist, NotSet resolves
				// to Yes.
				if (this.filterOptions == null)
				{
					return ShowFilterString.No;
				}
				if (this.FilterOptionsDefault.ShowAllCondition == ShowFilterString.NotSet)
				{
					return ShowFilterString.Yes;
				}
				return this.FilterOptionsDefault.ShowAllCondition;
			}
		}
		internal ShowFilterString ShowEmptyConditionResolved
		{
			get
			{
				// Same rule as ShowAllConditionResolved: No when the options were never created,
				// Yes when the value is NotSet.
				if (this.filterOptions == null)
				{
					return ShowFilterString.No;
				}
				if (this.FilterOptionsDefault.ShowEmptyCondition == ShowFilterString.NotSet)
				{
					return ShowFilterString.Yes;
				}
				return this.FilterOptionsDefault.ShowEmptyCondition;
			}
		}
		internal ShowFilterString ShowNonEmptyConditionResolved
		{
			get
			{
				// Same rule again: No without filter options, Yes for NotSet, otherwise the stored
				// value.
				if (this.filterOptions == null)
				{
					return ShowFilterString.No;
				}
				if (this.FilterOptionsDefault.ShowNonEmptyCondition == ShowFilterString.NotSet)
				{
					return ShowFilterString.Yes;
				}
				return this.FilterOptionsDefault.ShowNonEmptyCondition;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DefaultValue(-1)]
		internal int RowsCountBound
		{
			get
			{
				// Reads the grid's rowToStart field; -1 means the layout has no grid.
				if (this.grid != null)
				{
					return this.grid.rowToStart;
				}
				return -1;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false), DefaultValue(-1)]
		internal int RowsCountToBind
		{
			get
			{
				if (this.grid != null)
				{
					// Reads the grid's serverRowsLength field, or returns -1 with no grid; the
					// setter does nothing when there is no grid.
					return this.grid.serverRowsLength;
				}
				return -1;
			}
			set
			{
				if (this.grid != null)
				{
					this.grid.serverRowsLength = value;
				}
			}
		}
		[LocalizedDescription("LD_UltraGridLayout_P_EnableProgressIndicator"), NotifyParentProperty(true), DefaultValue(true), LocalizedCategory("LC_Behavior")]
		public bool EnableProgressIndicator
		{
			get
			{
				// The flag is stored inverted: a missing entry means true, and only false is ever
				// stored, so the default takes no space.
				return this.ViewState["EnableProgressIndicator"] == null;
			}
			set
			{
				if (value)
				{
					// Setting true stores null, which the getter reads as true.
					this.ViewState["EnableProgressIndicator"] = null;
					return;
				}
				this.ViewState["EnableProgressIndicator"] = false;
			}
		}
	}
}
