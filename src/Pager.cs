/*
 * Holds a grid pager's settings and turns them into page-navigation HTML. Each setting lives in
 * view state and falls back to a built-in default when unset. RenderPager (script-driven) and
 * RenderPagerDnLvl (postback links) each first build a link block for the selected StyleMode. They
 * then drop that block and other values into the Pattern template's bracketed fields, and each
 * "[page:...]" field is resolved through RenderLink. The layout reference lo is shared state:
 * styles that already have content when it is first set are registered with its app-styling
 * participant, and the render methods need it set before producing output. Rendering yields
 * nothing when the layout's ReadOnly is anything but NotSet, and styles and custom labels are
 * saved beside base view state as a three-slot array.
 */
using System;
using System.Text;
using System.Collections;
using System.Drawing;

using System.ComponentModel;
using System.Web.UI;
using System.ComponentModel.Design;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A class representing the Pager of the UIltraWebGrid. This class has members defined that control the look and feel
	/// and functionality of the Pager.
	/// </summary>
	public class Pager : WebComponentBase,IDisposable
	{
		/// <summary>
		/// Serves both as the default Pattern and as the field that receives the whole
		/// mode-specific link block during substitution, so a Pattern of just "[default]" renders
		/// the links alone.
		/// </summary>
		private const string defaultPattern = "[default]";

		/// <summary>
		/// These tokens are replaced with plain values in both renderers. A replacement runs only
		/// when the token occurs in the original Pattern, and then every occurrence in the builder
		/// is replaced.
		/// </summary>
		private const string currentIndexPattern = "[currentpageindex]";
		private const string pageCountPattern = "[pagecount]";
		private const string pageSizePattern = "[pagesize]";
		private const string prevPattern = "[prev]";
		private const string nextPattern = "[next]";
		/// <summary>
		/// Has no closing bracket because the field carries arguments, as in "[page:next]" or
		/// "[page:next:Forward]". The parser ends the field at the next "]" it finds.
		/// </summary>
		private const string pagePattern = "[page:";

		/// <summary>
		/// Fallback texts returned by PrevText and NextText when view state holds nothing. The
		/// constructor and CopyFromSerializable compare against them to decide whether a value is
		/// worth storing.
		/// </summary>
		internal const string prevText = "Prev";
		internal const string nextText = "Next";
		/// <summary>
		/// Default for MinimumPagesForDisplay. With zero, the PageCount comparison in
		/// HasEnoughRowsToShowPager holds for any non-negative page count.
		/// </summary>
		private const int _minimumPagesForDisplay = 0;

		/// <summary>
		/// Stays null until the PagerStyle getter is first read. HasStyle tests this field
		/// directly, so asking whether a style exists never creates one.
		/// </summary>
		internal GridItemStyle pagerStyle;
        internal GridItemStyle pagerComboStyle;
		/// <summary>
		/// Built once on the first read of PagerStyleMerged and reused afterwards. It is rebuilt
		/// only after the setter assigns null or Dispose clears it.
		/// </summary>
		private GridItemStyle pagerStyleMerged;		
		/// <summary>
		/// Any enumerable is accepted. Rendering calls ToString on each item, while SaveViewState
		/// persists the labels only when every item is a string.
		/// </summary>
		private IEnumerable customLabels;

		/// <summary>
		/// Layout that owns this pager. Rendering and style registration read it, and it is
		/// assigned through Lo, through RenderPager, or on demand by RenderPagerLabels.
		/// </summary>
		private UltraGridLayout lo = null;

		/// <summary>
		/// The default constructor for the Pager object.        
		/// </summary>
		public Pager() 
		{
			// Stores the localized text only when it differs from the built-in default, so view
			// state stays empty when the resource already matches and the getter's fallback gives
			// the same text.
			string tempNextString = SR.GetString("IV_Pager_P_Next");
			if (tempNextString != Pager.nextText)
				this.NextText = tempNextString;

			string tempPrevString = SR.GetString("IV_Pager_P_Prev");
			if (tempPrevString != Pager.prevText)
				this.PrevText = tempPrevString;
		}

		/// <summary>
		/// Gets the Style property. Use PagerStyle instead.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_Style")]
		[Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
		[System.Obsolete("Use the PagerStyle property instead.")]
		public virtual GridItemStyle Style
		{
			get
			{
				return this.PagerStyle;
			}
		}

        /// <summary>
        /// Gets or sets the GridItemStyle for the pager.
        /// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("LD_Pager_P_Style")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public virtual GridItemStyle PagerStyle
		{
			get
			{
				// Created on first access with the pager's current tracking flag. If the layout is
				// already known, it is pre-registered in the PagerArea role right away; otherwise
				// registration can happen later in the Lo setter, but only if the style has
				// content by then.
				if (this.pagerStyle == null)
				{
					this.pagerStyle = new GridItemStyle(this.IsTrackingViewState);

					if (this.lo != null)
						this.lo.AppStylingParticipant.PreRegisterStyle( this.pagerStyle, null, GridStyleRole.PagerArea, (int)StyleRegistrationIntent.PagerDefault );
				}

				return this.pagerStyle;
			}
		}

        /// <summary>
        /// Gets or sets the GridItemStyle for the combo box used in ComboBox and CustomLabels paging.
        /// </summary>
        [LocalizedDescription("LD_Pager_P_ComboStyle")]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public virtual GridItemStyle ComboStyle
        {
            get
            {
                if (this.pagerComboStyle == null)
                {
                    // Same lazy creation as PagerStyle, except the combo style is registered in
                    // the DropDown role.
                    this.pagerComboStyle = new GridItemStyle(this.IsTrackingViewState);

					if ( this.lo != null )
						this.lo.AppStylingParticipant.PreRegisterStyle( this.pagerComboStyle, null, GridStyleRole.DropDown, (int)StyleRegistrationIntent.DropDownDefault );
                }

                return this.pagerComboStyle;
            }
        }

        /// <summary>
        /// Determines if the ComboStyle member has been set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool HasComboStyle
        {
            get
            {
                // False both when the combo style was never created and when it exists but is
                // empty, and reading this never creates it.
                return this.pagerComboStyle != null && !this.pagerComboStyle.IsEmpty();
            }
        }

        ///<summary>
        /// This value is the pager style merged with the UltraWebGrid frame if properties to merge are true.
        /// These properties are defaulted when programming to true or merge at runtime.
        ///</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		internal GridItemStyle PagerStyleMerged
		{					
			get
			{
				// On first read it copies the pager's own style when that style has content. When
				// the layout's MergeStyles is on, it then merges in the frame style, limited to
				// the listed CSS properties. The layout must already be set, because
				// lo.MergeStyles is read unconditionally.
				if (this.pagerStyleMerged == null)
				{
					this.pagerStyleMerged = new GridItemStyle();
					if (this.HasStyle)
						this.pagerStyleMerged.CopyFrom(this.PagerStyle);
					if (this.lo.MergeStyles)
						this.pagerStyleMerged.MergeWith(this.lo.FrameStyle, "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow");					
				}
				return this.pagerStyleMerged;
			}
			set
			{
				// Assigning null makes the next read rebuild the merge from the current pager and
				// frame styles.
				this.pagerStyleMerged = value;
			}
		}

		/// <summary>
		/// Gets or sets the page size for the grid. This value is the number of data rows displayed in the UltraWebGrid
		/// at any one time. The PageCount value is calculated using the PageSize member and the total number of rows.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_PageSize")]
		[DefaultValue(8)]
		[NotifyParentProperty(true)]
		public virtual int PageSize
		{
			get
			{
				// Defaults to 8, matching the DefaultValue attribute. The setter does no
				// validation, and PageOfRow and HasEnoughRowsToShowPager divide by this value.
				if (ViewState["PageSize"] !=null)
					return (int)ViewState["PageSize"];
				else
					return 8;
			}
			set
			{
				ViewState["PageSize"] = value;
			}
		}

		/// <summary>
		/// Determines if the Style member has been set.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool HasStyle
		{
			get
			{
				return this.pagerStyle != null && !this.pagerStyle.IsEmpty();
			}
		}

		/// <summary>
		/// Gets or sets the page index the UltraWebGrid is to display. This member is used internally by the control and
		/// should not be set by the user.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_CurrentPageIndex")]
		[NotifyParentProperty(true)]
		[DefaultValue(1)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int CurrentPageIndex
		{
			get
			{
				// One-based page number with a default of 1. The renderers compare it against the
				// loop counter to decide which entry is the current page rather than a link.
				if (ViewState["CurrentPageIndex"] !=null)
					return (int)ViewState["CurrentPageIndex"];
				else
					return 1;
			}
			set
			{
				ViewState["CurrentPageIndex"] = value;
			}
		}

		internal bool IsLastPage
		{
			get 
			{
				// True when the current page equals the stored page count, so page 3 of 3 is the
				// last page. With the defaults of 1 and 1 it is also true.
				return this.CurrentPageIndex == this.PageCount;
			}
		}

		/// <summary>
		/// Gets or sets the number of pages for the UltraWebGrid to display. The PageCount member is calculated internally and
		/// should not be set by the user.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_PageCount")]
		[NotifyParentProperty(true)]
		[DefaultValue(1)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual int PageCount
		{
			get
			{
				// Returned as stored; nothing in this class computes it. RenderNext and RenderLink
				// treat a count of 0 as having no next page.
				if (ViewState["PageCount"] !=null)
					return (int)ViewState["PageCount"];
				else
					return 1;
			}
			set
			{
				ViewState["PageCount"] = value;
			}
		}

		/// <summary>
		/// Gets or sets whether or not to use a custom paging scheme. If set to true, the UltraWebGrid will only display and internal manage
		/// the number of rows equal to the PageSize member. This allows the user to manage data that may be to large to display at any one time.
		/// This also allows the user to redisplay the UltraWebGrid with customized data (i.e. data that has been scrubbed for sensitive information).
		/// If this member is false (the default setting), the UltraWebGrid will internally manage the dat retreived and display only the appropriate
		/// number of rows.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_AllowCustomPaging")]
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public virtual bool AllowCustomPaging
		{
			get
			{
				if (ViewState["AllowCustomPaging"] != null)
					return (bool)ViewState["AllowCustomPaging"];
				else
					return false;
			}
			set
			{
				ViewState["AllowCustomPaging"] = value;
			}
		}

        /// <summary>
        /// Gets or sets whether or not paging is enabled for the UltraWebGrid.
        /// </summary>
        [LocalizedDescription("LD_Pager_P_AllowPaging")]
        [DefaultValue(false)]
        [NotifyParentProperty(true)]
        public virtual bool AllowPaging
        {
            get
            {
                if (ViewState["AllowPaging"] != null)
                    return (bool)ViewState["AllowPaging"];
                else
                    return false;
            }
            set
            {
                // While the layout reports that a document export is running, assignments are
                // ignored and the stored paging flag keeps its value.
                if (UltraGridLayout.IsDocumentExporting)
                {
                    return;
                }
                
                ViewState["AllowPaging"] = value;
            }
        }

		/// <summary>
		/// Gets or sets the style for rendering the Pager for paging. Numeric paints [1][2][3] page links, CustomLabels use custom labels to paint page links,
		/// PrevNext use the Previous and Next links and ComboBox paints a droplist for selecting the current page.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_StyleMode")]
		[DefaultValue(PagerStyleMode.Numeric)]
		[NotifyParentProperty(true)]
		public virtual PagerStyleMode StyleMode
		{
			get
			{
				if (ViewState["StyleMode"] != null)
					return (PagerStyleMode)ViewState["StyleMode"];
				else
					return PagerStyleMode.Numeric;
			}
			set
			{
				ViewState["StyleMode"] = value;
			}
		}

		/// <summary>
		/// Gets or sets whether or not the Pager is Displayed on top and/or bottom of grid.
		/// The default appearance is PagerAppearance.Bottom
		/// </summary>
		[LocalizedDescription("LD_Pager_P_PagerAppearance")]
		[DefaultValue(PagerAppearance.Bottom)]
        [NotifyParentProperty(true)]
		public virtual PagerAppearance PagerAppearance
		{
			get
			{
				if (ViewState["PagerAppearance"] != null)
					return (PagerAppearance)ViewState["PagerAppearance"];
				else
					return PagerAppearance.Bottom;
			}
			set
			{
				ViewState["PagerAppearance"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the pager alignment. 
		/// The default alignment is PagerAlignment.Right
		/// </summary>
		[LocalizedDescription("LD_Pager_P_Alignment")]
		[DefaultValue(PagerAlignment.Right)]
        [NotifyParentProperty(true)]
		public virtual PagerAlignment Alignment
		{
			get
			{
				if (ViewState["Alignment"] != null)
					return (PagerAlignment)ViewState["Alignment"];
				else
					return PagerAlignment.Right;
			}
			set
			{
				ViewState["Alignment"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the text to be displayed for the Previous link.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_PrevText")]
		[DefaultValue("Prev")]
		[Localizable(true)]
        [NotifyParentProperty(true)]
        public virtual string PrevText
		{
			get
			{
				if (ViewState["PrevText"]!=null)
					return (string)ViewState["PrevText"];
				else
					return prevText;
			}
			set
			{
				ViewState["PrevText"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the text to be displayed for the Next link.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_NextText")]
		[DefaultValue("Next")]
		[Localizable(true)]
        [NotifyParentProperty(true)]
		public virtual string NextText
		{
			get
			{
				if (ViewState["NextText"]!=null)
					return (string)ViewState["NextText"];
				else
					return nextText;
			}
			set
			{
				ViewState["NextText"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the custom labels to be used in CustomLabels paging style.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_CustomLabels")]
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        [NotifyParentProperty(true)]
        public virtual IEnumerable CustomLabels
		{
			get
			{
				// Kept in a plain field rather than the ViewState dictionary. It is persisted
				// separately through the third slot of SaveViewState.
				return this.customLabels;
			}
			set
			{
				this.customLabels = value;
			}
		}

		/// <summary>
		/// For internal use only
		/// </summary>
		protected internal UltraGridLayout Lo
		{
			get
			{
				return this.lo;
			}
			set
			{
				// Registration runs only when a non-null layout is assigned for the first time and
				// at least one style already has content. Each non-empty style is passed to
				// PreRegisterStyle as both of its first two arguments. Every other assignment,
				// including replacing or clearing the layout, just stores the value.
				if ( value != null && this.lo == null && (this.HasStyle || this.HasComboStyle) )
				{
					this.lo = value;
					
					if ( this.HasStyle )
						this.lo.AppStylingParticipant.PreRegisterStyle( this.pagerStyle, this.pagerStyle, GridStyleRole.PagerArea, (int)StyleRegistrationIntent.PagerDefault );

					if ( this.HasComboStyle )
						this.lo.AppStylingParticipant.PreRegisterStyle( this.pagerComboStyle, this.pagerComboStyle, GridStyleRole.DropDown, (int)StyleRegistrationIntent.DropDownDefault );
				}
				else
				{
					this.lo = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets whether or not links will have thier color changed for the current page index. The color is set to the ForeColor
		/// specified for the Pager.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_ChangeLinksColor")]
		[DefaultValue(false)]
        [NotifyParentProperty(true)]
		public virtual bool ChangeLinksColor
		{
			get
			{
				if (ViewState["ChangeLinksColor"] !=null)
					return (bool)ViewState["ChangeLinksColor"];
				else
					return false;
			}
			set
			{
				ViewState["ChangeLinksColor"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of pages to display for a page range. If the QuickPages is 2, the Pager could display [1][2][3][4][5] 
		/// if the current page index is 3.
		/// </summary>
		[LocalizedDescription("LD_Pager_P_QuickPages")]
		[DefaultValue(2)]
		[NotifyParentProperty(true)]
		public virtual int QuickPages
		{
			get
			{
				if (ViewState["QuickPages"] !=null)
					return (int)ViewState["QuickPages"];
				else
					return 2;
			}
			set
			{
				// Zero or negative values are ignored, so the previous value (2 by default) stays
				// in effect and the QuickPages loops always reach at least one neighbour.
				if (value > 0)
					ViewState["QuickPages"] = value;
			}
		}
		
		/// <summary>
		/// Specifies custom Pager pattern. It provides the most customization over
		/// rendering the Pager. Use this pattern to display layout/pattern of your choice.
		/// The pattern internally uses the merge field convention identical to 
		/// ASP.Net MailMerge. This includes the following new fields specific to Pager:
		/// [default], [currentpageindex], [pagecount], [pagesize], [prev], [next] and 
		/// [page:parameter]. While the fields [default], [currentpageindex], [pagecount],
		/// [pagesize], [prev] and [next] replace tags with corresponding information at
		/// render time the field [page:parameter] provides pager hyperlink navigation.
		/// The 'parameter' can be set to be the hyperlink name, which when clicked will
		/// navigate to the specified page. Additionally, 'parameter' can be set to 
		/// 'first', 'last','prev' and 'next' as well the page index (ten [page:5] links
		/// to page five).
		/// </summary>
		[LocalizedDescription("LD_Pager_P_Pattern1")]
		[DefaultValue("[default]")]
		[NotifyParentProperty(true)]
		public virtual string Pattern
		{
			get
			{
				// Defaults to "[default]", which renders only the mode-specific link block.
				if (ViewState["Pattern"] != null)
					return (string)ViewState["Pattern"];
				else
					return Pager.defaultPattern;
			}
			set
			{
				ViewState["Pattern"] = value;
			}
		}

		/// <summary>
		/// Gets or sets _minimumPagesForDisplay
		/// </summary>
		[LocalizedDescription("LD_Pager_P_MinimumPagesForDisplay")]
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		public virtual int MinimumPagesForDisplay
		{
			get
			{
				// Reads the view state entry once and unboxes it only when present.
				object minimum = this.ViewState["MinimumPagesForDisplay"];
				return (minimum == null) ? _minimumPagesForDisplay : (int)minimum;
			}
			set
			{
				this.ViewState["MinimumPagesForDisplay"] = value;
			}
		}

		/// <summary>
		/// Overrides the System.object.ToString() method
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString() 
		{
			// Returns an empty string instead of the type name.
			return "";
		}

		/// <summary>
		/// Gets the page of the specified row
		/// </summary>
		/// <param name="row">The <see cref="UltraGridRow"/></param>
		/// <param name="internalManagement">Whether the grid uses internal management or not.</param>
		/// <returns>The page index.</returns>
		internal int PageOfRow(UltraGridRow row, bool internalManagement) 
		{
			// Paging is counted in top-level rows, so the loop climbs to the root ancestor and
			// uses its index.
			int idx = row.Index;
			while (row.ParentRow != null) 
			{
				row = row.ParentRow;
				idx = row.Index;
			}
			// When the grid does not manage the rows internally, or custom paging is on, the row
			// collection holds only the current page, so the index is an offset from
			// CurrentPageIndex. For example, with PageSize 8, page 3 and index 10 the result is 3
			// + 1 = 4. Otherwise the index is absolute: index 10 gives 10 / 8 + 1 = 2, and index 7
			// gives 1.
			return (!internalManagement || this.AllowCustomPaging) ? 
				CurrentPageIndex + idx / PageSize : 
				idx / PageSize + 1;
		}

		/// <summary>
		/// Resets the object. This means all settings will revert to their defaults.
		/// </summary>
		public override void Reset() 
		{
			base.Reset();
			// Dropping the pager style makes the next PagerStyle access create a fresh, empty one.
			// Clearing the labels leaves CustomLabels mode with nothing to render.
			pagerStyle = null;			
			customLabels = null;
		}

		/// <summary>
		/// Copies the passed in Pager object into this object.
		/// </summary>
		/// <param name="passin">Passed in object.</param>
		/// <returns>Returns this object.</returns>
		public virtual Pager CopyFrom(Pager passin) 
		{
			// Copying onto itself returns at once.
			if (passin==this)
				return this;
			// Assignments go through the public setters, so the AllowPaging export guard and the
			// QuickPages positivity rule still apply. CustomLabels receives the same enumerable
			// reference, not a copy.
			this.AllowPaging = passin.AllowPaging;
			this.AllowCustomPaging = passin.AllowCustomPaging;
			this.CurrentPageIndex = passin.CurrentPageIndex;
			this.NextText = passin.NextText;
			this.PageCount = passin.PageCount;
			this.Alignment = passin.Alignment;
			this.PagerAppearance = passin.PagerAppearance;
			// This pager's style is reset before copying so the result matches the source rather
			// than blending with leftovers; if the source style is empty, the target stays reset.
			if (this.HasStyle)
				this.PagerStyle.Reset();
			if (passin.HasStyle)
				this.PagerStyle.CopyFrom(passin.PagerStyle);
            if (this.HasComboStyle)
                this.ComboStyle.Reset();
            if (passin.HasComboStyle)
                this.ComboStyle.CopyFrom(passin.ComboStyle);
			this.StyleMode = passin.StyleMode;
			this.PageSize = passin.PageSize;
			this.PrevText = passin.PrevText;
			this.CustomLabels = passin.CustomLabels;
			this.ChangeLinksColor = passin.ChangeLinksColor;
			this.QuickPages = passin.QuickPages;
			this.Pattern = passin.Pattern;
			return this;
		}

		/// <summary>
		/// Clones this object.
		/// </summary>
		/// <returns>A cloned Pager object.</returns>
		public virtual Pager Clone() 
		{
			// The new pager's constructor may store localized Prev/Next texts, and CopyFrom then
			// overwrites them with this pager's values.
			Pager result = new Pager();
			result.CopyFrom(this);
			return result;
		}

		/// <summary>
		/// Copies the passed in Pager object using serializable members only into this object.
		/// </summary>
		/// <param name="passin">Passed in object.</param>
		/// <returns>Returns this object.</returns>
		public Pager CopyFromSerializable(Pager passin) 
		{
			// Copies only values that differ from the built-in defaults, so a default in the
			// source leaves this pager's existing value in place. For example, a source PageSize
			// of 8 leaves a target PageSize of 20 unchanged. The style is copied into the existing
			// one without a reset, and the combo style and custom labels are not copied.
			if (passin==this)
				return this;
			if (passin.AllowPaging)
				this.AllowPaging = passin.AllowPaging;
			if (passin.AllowCustomPaging)
				this.AllowCustomPaging = passin.AllowCustomPaging;
			if (passin.CurrentPageIndex != 1)
				this.CurrentPageIndex = passin.CurrentPageIndex;
			if (passin.NextText != Pager.nextText)
				this.NextText = passin.NextText;
			if (passin.PageCount != 1)
				this.PageCount = passin.PageCount;
			if (passin.Alignment != PagerAlignment.Right)
				this.Alignment = passin.Alignment;
			if (passin.PagerAppearance != PagerAppearance.Bottom)
				this.PagerAppearance = passin.PagerAppearance;
			if (passin.HasStyle)
				this.PagerStyle.CopyFrom(passin.PagerStyle);
			if (passin.StyleMode != PagerStyleMode.Numeric)
				this.StyleMode = passin.StyleMode;
			if (passin.PageSize != 8)
				this.PageSize = passin.PageSize;
			if (passin.PrevText != Pager.prevText)
				this.PrevText = passin.PrevText;
			if (passin.ChangeLinksColor)
				this.ChangeLinksColor = passin.ChangeLinksColor;
			if (passin.QuickPages != 2)
				this.QuickPages = passin.QuickPages;
			if (passin.Pattern != Pager.defaultPattern)
				this.Pattern = passin.Pattern;
			return this;
		}
		
		/// <summary>
		/// creates and returns the pager labels based on the linkstyle etc
		/// </summary>
		/// <returns></returns>
		internal string RenderPagerLabels(RenderDHTMLGrid render)
		{
			// If no layout is known yet, it takes the renderer's and assigns it through the Lo
			// setter so existing styles get registered.
			UltraGridLayout lo1 = this.lo;
			if ( lo1 == null )
			{
				lo1 = render.lo;
				this.Lo = lo1;
			}

			// A layout whose ReadOnly is set produces no pager links at all.
			if( Lo.ReadOnly != ReadOnly.NotSet)
				return "";


			// An empty or null Pattern yields a single non-breaking space instead of links.
			if (Pattern != null && Pattern.Length > 0)
			{
				StringBuilder sbLinkresult = new StringBuilder();


				int i;
				// Emits one entry per page from 1 to PageCount: the current page as plain text (or
				// a PageCurrent span under app styling), every other page as an anchor. For a
				// reported web crawler the href is the page path plus "?<ClientID>_page=<n>"; the
				// onclick calls the client paging script with the layout name and page number.
				if (StyleMode == PagerStyleMode.Numeric)
				{
					#region Numeric

					for(i = 1; i <= PageCount ; i++)
					{
						if (CurrentPageIndex != i)
						{
							sbLinkresult.Append("<a href=\"");
							if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
							{
								sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
									"?"+lo.Grid.ClientID+"_page=");
								sbLinkresult.Append(i.ToString());
							}
							else
							{
								sbLinkresult.Append("&nbsp"); 
							}
							sbLinkresult.Append("\" onclick=\"");
							if (Lo.ReadOnly==ReadOnly.NotSet)
								sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+i.ToString()+")");
							else
								sbLinkresult.Append(lo.Grid.Page.ClientScript.GetPostBackClientHyperlink(lo.Grid,render.concat(
									"Page:", i.ToString())));
							sbLinkresult.Append("\"");
                            // Under app styling the anchor gets the PageLink class. Otherwise, if
                            // ChangeLinksColor is on, it gets an inline color written as the hex
                            // of the merged style's ARGB fore color.
                            if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                                sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageLink ), "\"" ) );
							else if (this.ChangeLinksColor)
								sbLinkresult.Append(render.concat(" style=\"color:#",render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "\""));
							sbLinkresult.Append(">");
							sbLinkresult.Append(i.ToString());
							sbLinkresult.Append("</a> ");
						}
						else
						{
                            if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                            {
                                sbLinkresult.Append( "<span" );
                                sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageCurrent ), "\"" ) );
                                sbLinkresult.Append( ">" );
                                sbLinkresult.Append( i.ToString() );
                                sbLinkresult.Append( "</span>" );
                            }
                            else
                                sbLinkresult.Append(i.ToString());

							sbLinkresult.Append(" ");
						}
					}

					#endregion Numeric
				}
				else if (StyleMode == PagerStyleMode.CustomLabels && CustomLabels != null)
				{
					#region CustomLabels

					// Stops at whichever runs out first, pages or labels, so 5 pages with 3 labels
					// produce 3 entries. Entry i still pages to i, and its text is the label's
					// ToString.
					IEnumerator labelEnumerator = CustomLabels.GetEnumerator();
					for(i = 1; i <= PageCount && labelEnumerator.MoveNext() ; i++)
					{
						if (CurrentPageIndex != i)
						{
							sbLinkresult.Append("<a href=\"");
							if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
							{
								sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
									"?"+lo.Grid.ClientID+"_page=");
								sbLinkresult.Append(i.ToString());
							}
							else
							{
								sbLinkresult.Append("&nbsp"); 
							}
							sbLinkresult.Append("\" onclick=\"");
							sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+i.ToString()+")");
							sbLinkresult.Append("\"");
                            if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                                sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageLink ), "\"" ) );
                            else if (this.ChangeLinksColor)
								sbLinkresult.Append(render.concat(" style='color:#",render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
							sbLinkresult.Append(">");
							sbLinkresult.Append(labelEnumerator.Current.ToString());
							sbLinkresult.Append("</a> ");
						}
						else
						{
                            if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                            {
                                sbLinkresult.Append( "<span" );
                                sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageCurrent ), "\"" ) );
                                sbLinkresult.Append( ">" );
                                sbLinkresult.Append( labelEnumerator.Current.ToString() );
                                sbLinkresult.Append( "</span>" );
                            }
                            else
                                sbLinkresult.Append(labelEnumerator.Current.ToString());

							sbLinkresult.Append(" ");
						}
					}			

					#endregion CustomLabels
				}
				else if (StyleMode == PagerStyleMode.PrevNext)
				{
					#region PrevNext

					// Shows "current of count" using the localized separator, then a run of
					// spaces, then the Prev and Next links. Each of those degrades to plain text
					// at the first or last page.
					sbLinkresult.Append(CurrentPageIndex.ToString());
					sbLinkresult.Append(render.concat(" ", SR.GetString("PagerOf"), " "));
					sbLinkresult.Append(PageCount.ToString());
					sbLinkresult.Append(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; ");
					sbLinkresult.Append(RenderPrev());
					sbLinkresult.Append(" ");
					sbLinkresult.Append(RenderNext());
					sbLinkresult.Append(" ");

					#endregion PrevNext			
				}
				else if (StyleMode == PagerStyleMode.QuickPages)
				{
					#region QuickPages

					//Write Prev pages
					for (i = CurrentPageIndex - QuickPages; i < CurrentPageIndex; i ++)
					{
						// Pages below 1 are skipped. With current page 2 and QuickPages 2 the loop
						// tries 0 and 1, and only 1 is rendered.
						if (i > 0)
						{
							sbLinkresult.Append("<a href=\"");
							if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
							{
								sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
									"?"+lo.Grid.ClientID+"_page=");
								sbLinkresult.Append(i.ToString());
							}
							else
							{
								sbLinkresult.Append("&nbsp"); 
							}
							sbLinkresult.Append("\" onclick=\"");
							sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+i.ToString()+")");
							sbLinkresult.Append("\"");
                            if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                                sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageLink ), "\"" ) );
                            else if (this.ChangeLinksColor)
								sbLinkresult.Append(render.concat(" style='color:#" , render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
							sbLinkresult.Append(">");
							sbLinkresult.Append(i.ToString());
							sbLinkresult.Append("</a> ");
						}
					}
					//Add current page index
                    if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                    {
                        sbLinkresult.Append( "<span" );
                        sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageCurrent ), "\"" ) );
                        sbLinkresult.Append( ">" );
                        sbLinkresult.Append( CurrentPageIndex.ToString() );
                        sbLinkresult.Append( "</span>" );
                    }
                    else
                        sbLinkresult.Append(CurrentPageIndex.ToString());

					sbLinkresult.Append(" ");
					//Write Next pages
					for (i = CurrentPageIndex +1; i <= CurrentPageIndex + QuickPages; i ++)
					{
						// Pages past the end are skipped. With current page 9 of 10 and QuickPages
						// 2 only page 10 follows.
						if (i <= PageCount)
						{
							sbLinkresult.Append("<a href=\"");
							if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
							{
								sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
									"?"+lo.Grid.ClientID+"_page=");
								sbLinkresult.Append(i.ToString());
							}
							else
							{
								sbLinkresult.Append("&nbsp"); 
							}
							sbLinkresult.Append("\" onclick=\"");
							sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+i.ToString()+")");
							sbLinkresult.Append("\"");
                            if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                                sbLinkresult.Append( render.concat( " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PageLink ), "\"" ) );
                            else if (this.ChangeLinksColor)
								sbLinkresult.Append(render.concat(" style='color:#" , render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
							sbLinkresult.Append(">");
							sbLinkresult.Append(i.ToString());
							sbLinkresult.Append("</a> ");
						}
					}

					#endregion QuickPages
				}
				else if (StyleMode == PagerStyleMode.ComboBox)
				{
					#region ComboBox
					
					// The options list pages in order, so option index i means page i + 1 and the
					// script computes selectedIndex + 1.
					string clickFunc = "javascript:igtbl_pageGrid(event,'"+Lo.Name+"',(this.selectedIndex+1).toString())";

					sbLinkresult.Append(render.concat( "<select onchange=\"", clickFunc, "\"" ) );

                    string styleClass = string.Empty; 
                    // The class is taken from the explicit combo style when it has content,
                    // otherwise from the app-styling DropDown role, otherwise no class attribute
                    // is written.
                    if ( this.HasComboStyle )                        
                        styleClass = this.lo.Grid.WebAgent.GetClassName( this.ComboStyle );
                    else if( lo.Grid.WebAgent.EnableAppStylingResolved )
                        styleClass = lo.Grid.WebAgent.GetStyleClassString( GridStyleRole.DropDown.ToString(), GridStyleRole.DropDown.ToString() );

                    if( styleClass.Length > 0 )
                        sbLinkresult.Append( render.concat(" class=\"", styleClass, "\"") );

					sbLinkresult.Append( ">" );

					// Writes one option per page, labelled i + 1, and marks the current page as
					// selected.
					for(i = 0; i < PageCount ; i ++)
					{
						sbLinkresult.Append("<option");
						if ((i+1) == CurrentPageIndex)
							sbLinkresult.Append(" selected");
						sbLinkresult.Append(">");
						sbLinkresult.Append((i+1).ToString());
					}
					sbLinkresult.Append("</select>");

					#endregion ComboBox
				}

				// Starts from the raw Pattern and replaces default, currentpageindex, pagecount,
				// pagesize, prev and next in that order. For page 2 of 5, "Page [currentpageindex]
				// of [pagecount] [default]" becomes "Page 2 of 5 " followed by the link block.
				// When StyleMode is CustomLabels with no labels, no branch above matched and
				// "[default]" becomes empty.
				StringBuilder tempSB = new
					StringBuilder(Pattern);
				string tempPattern = Pattern;
				if (tempPattern.IndexOf(Pager.defaultPattern) >= 0)
					tempSB = tempSB.Replace(Pager.defaultPattern,sbLinkresult.ToString());
				if (tempPattern.IndexOf(Pager.currentIndexPattern) >= 0)
					tempSB = tempSB.Replace(Pager.currentIndexPattern,CurrentPageIndex.ToString());
				if (tempPattern.IndexOf(Pager.pageCountPattern) >= 0)
					tempSB = tempSB.Replace(Pager.pageCountPattern,PageCount.ToString());
				if (tempPattern.IndexOf(Pager.pageSizePattern) >= 0)
					tempSB = tempSB.Replace(Pager.pageSizePattern,PageSize.ToString());
				if (tempPattern.IndexOf(Pager.prevPattern) >= 0)
					tempSB = tempSB.Replace(Pager.prevPattern,RenderPrev());
				if (tempPattern.IndexOf(Pager.nextPattern) >= 0)
					tempSB = tempSB.Replace(Pager.nextPattern,RenderNext());
				// The loop runs once per "[page:" occurrence in the original Pattern. Each pass
				// handles the first one still present in the builder, since already replaced
				// fields no longer contain the token.
				int posEntry = tempPattern.IndexOf(Pager.pagePattern);
				while (posEntry >=0)
				{
					string tempString = tempSB.ToString();
					int posLabel = tempString.IndexOf(Pager.pagePattern);
					// Looks for the closing bracket after the field's start. If none follows, the
					// field is left in place and the loop still ends once the original occurrences
					// are exhausted.
					int posBracket = tempString.IndexOf("]",posLabel);
					if (posBracket > posLabel)
					{
						// The text between the brackets is split on colons. "[page:next:Forward]"
						// gives "page", "next", "Forward", so RenderLink("next", "Forward") is
						// called. "[page:5]" gives two parts, so the target doubles as the label,
						// and any parts beyond three are ignored.
						string entry = tempSB.ToString(posLabel + 1, posBracket - posLabel -1);
						string[] entryArray = entry.Split(new char[1]{':'});
						if(entryArray.Length > 1)
							tempSB.Replace(tempSB.ToString(posLabel,posBracket - posLabel + 1),RenderLink(entryArray[1],entryArray[(entryArray.Length==2)?1:2]),posLabel,posBracket - posLabel + 1);
					}
					posEntry = tempPattern.IndexOf(Pager.pagePattern,posEntry + 1);
				}
				return tempSB.ToString();
			}
            else
			    return "&nbsp;";
		}

		/// <summary>
		/// Writes the table row and cell that wrap the pager labels. It assigns the layout field
		/// directly, without going through the Lo setter and its style registration.
		/// </summary>
		internal void RenderPager(RenderDHTMLGrid render, UltraGridLayout lo, bool renderTop)
		{
            this.lo=lo;

			if (Lo.ReadOnly !=  ReadOnly.NotSet)
				return;


			render.wl("");
			//Init pager object
			render.siw("<tr");
			// When the frame has no explicit height, a row style is written only if the pager
			// style has a height. When the frame has a height, the row uses the pager height or
			// falls back to 1%.
			if (lo.FrameStyle.Height == Unit.Empty)
			{
				if (lo.Pager.PagerStyle.Height != Unit.Empty)
				{
					render.w(" style='");
					render.writeStyle(lo.Pager.PagerStyleMerged,"height");
					render.w("'");
				}
			}
			else
			{
				render.w(" style='");
				if (lo.Pager.PagerStyle.Height != Unit.Empty)
				{
					render.writeStyle(lo.Pager.PagerStyleMerged,"height");
				}
				else
				{
					render.w("height:1%");
				}
				render.w("'");
			}
			// The cell id is the grid's UniqueID plus "_pager", and align takes the Alignment enum
			// name, for example "Right".
			render.w("><td id=\"{0}\" align=\"{1}\"", this.lo.Grid.UniqueID + "_pager", this.Alignment.ToString());

            string styleClass = lo.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.PagerArea );
            if ( styleClass.Length > 0 )
                render.w( render.concat( " class=\"", styleClass, "\"" ) );

            render.w(" style=\"");
			// The border edge facing the grid is zeroed unless the pager style sets that width: a
			// top pager loses its bottom border, a bottom pager its top border.
			if (renderTop && (!this.HasStyle || this.PagerStyle.BorderDetails.WidthBottom.IsEmpty))
			{
				render.w("border-bottom-width:0px;");
			}
			if (!renderTop && (!this.HasStyle || this.PagerStyle.BorderDetails.WidthTop.IsEmpty))
			{
				render.w("border-top-width:0px;");
			}

			// With no explicit pager height, 1% is used for XHTML 1.0 Transitional output, at
			// design time, or when the pager appears at the top or at both ends; otherwise the
			// height is auto. The else binds to the inner if.
			if (lo.Pager.PagerStyle.Height.IsEmpty)
				if (	this.lo.Grid.DocumentType == RenderDtdType.Xhtml10Transitional 
						|| this.lo.Grid.IsDesign
						|| this.PagerAppearance == PagerAppearance.Top
						|| this.PagerAppearance == PagerAppearance.Both)
					render.w("height:1%;");
				else
					render.w("height:auto;");

			// Adds white-space:normal only for clients flagged by Client.IsFirefox.
			if (this.lo.Grid.Client.IsFirefox)
			{
				render.w("white-space:normal;");
			}
			
			render.w("\"");

			// Routes clicks on the cell to the client pager handler along with the layout name.
			if ( Lo.ReadOnly == ReadOnly.NotSet )
				render.w(render.concat(" onclick=\"igtbl_onPagerClick('", lo.Name, "',event)\""));
			
			render.w(">");		


			// The labels come from RenderPagerLabels, which reuses the layout assigned above.
			render.w(RenderPagerLabels(render));
			
			render.siw("");
			render.swl("");
		}

	
		/// <summary>
		/// Down-level variant: writes a self-contained table with inline styles and postback links,
		/// with no client script. RenderPrev, RenderNext and RenderLink read this pager's own Lo,
		/// so it must already be set whenever the Pattern or mode uses them.
		/// </summary>
		internal void RenderPagerDnLvl(RenderDnLvlHTML render, UltraGridLayout lo)
		{
			if (lo.ReadOnly != ReadOnly.NotSet)
				return;


			render.wl("");
			// The summary attribute is added only for Section 508 compliant layouts.
			render.iw(render.concat("<table width='100%' border='0' cellpadding='0' cellspacing='0'", lo.Section508Compliant?" summary=''":"", "><tr><td align="));
			render.w(this.Alignment.ToString());
			render.w(render.concat(" style=\"",render.writeStyles(this.PagerStyle,""),"\">"));
			// A font wrapper opens when the pager style has font settings, or a fore color that is
			// neither empty nor transparent.
			if (!this.PagerStyle.IsFontEmpty() || 
				this.PagerStyle.ForeColor != Color.Empty && this.PagerStyle.ForeColor!= Color.Transparent)
			{
				render.w("<font style='");
				if (!this.PagerStyle.IsFontEmpty())
				{					
					render.w(render.WriteFont(this.PagerStyle.Font,""));					
				}
				if (this.PagerStyle.ForeColor != Color.Empty)
				{
					render.w(render.concat("color:",render.writeColor(this.PagerStyle.ForeColor),";"));
				}
				render.w("'>");
			}


			//Write array of links
            if (Pattern != null && Pattern.Length > 0)
	        {
		        StringBuilder sbLinkresult = new StringBuilder();


		        if (StyleMode == PagerStyleMode.Numeric)
		        {
			        #region Numeric

			        for(int i = 1; i <= PageCount ; i ++)
			        {
				        if (CurrentPageIndex != i)
				        {
					        sbLinkresult.Append("<a href=\"");
					        // Each link posts back to the grid with the argument "Page:<n>", and
					        // the grid's postback handling performs the page change.
					        sbLinkresult.Append(lo.Grid.Page.ClientScript.GetPostBackClientHyperlink(lo.Grid,render.concat(
						        "Page:", i.ToString())));
					        sbLinkresult.Append("\"");
					        if (this.ChangeLinksColor)
						        sbLinkresult.Append(render.concat(" style='color:#" , render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
					        sbLinkresult.Append(">");
					        sbLinkresult.Append(i.ToString());
					        sbLinkresult.Append("</a> ");
				        }
				        else
				        {
					        sbLinkresult.Append(i.ToString());
					        sbLinkresult.Append(" ");
				        }
			        }

			        #endregion Numeric
		        }
		        else if (StyleMode == PagerStyleMode.CustomLabels && CustomLabels != null)
		        {
			        #region CustomLabels

			        IEnumerator labelEnumerator = CustomLabels.GetEnumerator();
			        for(int i = 1; i <= PageCount && labelEnumerator.MoveNext() ; i ++)
			        {
				        if (CurrentPageIndex != i)
				        {
					        sbLinkresult.Append("<a href=\"");
					        sbLinkresult.Append(lo.Grid.Page.ClientScript.GetPostBackClientHyperlink(lo.Grid,render.concat(
						        "Page:", i.ToString())));
					        sbLinkresult.Append("\"");
					        if (this.ChangeLinksColor)
						        sbLinkresult.Append(render.concat(" style='color:#" , render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
					        sbLinkresult.Append(">");
					        sbLinkresult.Append(labelEnumerator.Current.ToString());
					        sbLinkresult.Append("</a> ");
				        }
				        else
				        {
					        sbLinkresult.Append(labelEnumerator.Current.ToString());
					        sbLinkresult.Append(" ");
				        }
			        }			

			        #endregion CustomLabels
		        }
		        else if (StyleMode == PagerStyleMode.PrevNext)
		        {
			        #region PrevNext

			        // The integers are appended directly, which yields the same text as the
			        // ToString calls in the script version.
			        sbLinkresult.Append(CurrentPageIndex);
			        sbLinkresult.Append(render.concat(" ", SR.GetString("PagerOf"), " "));
			        sbLinkresult.Append(PageCount);
			        sbLinkresult.Append(" &nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp; ");
			        sbLinkresult.Append(RenderPrev());
			        sbLinkresult.Append(" ");
			        sbLinkresult.Append(RenderNext());
			        sbLinkresult.Append(" ");

			        #endregion PrevNext			
		        }
		        else if (StyleMode == PagerStyleMode.QuickPages)
		        {
			        #region QuickPages
			        //Write Prev pages
			        for (int i = CurrentPageIndex - QuickPages; i < CurrentPageIndex; i ++)
			        {
				        if (i > 0)
				        {
					        sbLinkresult.Append("<a href=\"");
					        sbLinkresult.Append(lo.Grid.Page.ClientScript.GetPostBackClientHyperlink(lo.Grid,render.concat(
						        "Page:", i.ToString())));
					        sbLinkresult.Append("\"");
					        if (this.ChangeLinksColor)
						        sbLinkresult.Append(render.concat(" style='color:#" , render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
					        sbLinkresult.Append(">");
					        sbLinkresult.Append(i.ToString());
					        sbLinkresult.Append("</a> ");
				        }
			        }
			        //Add current page index
			        sbLinkresult.Append(CurrentPageIndex);
			        sbLinkresult.Append(" ");
			        //Write Next pages
			        for (int i = CurrentPageIndex +1; i <= CurrentPageIndex + QuickPages; i ++)
			        {
				        if (i <= PageCount)
				        {
					        sbLinkresult.Append("<a href=\"");
					        sbLinkresult.Append(lo.Grid.Page.ClientScript.GetPostBackClientHyperlink(lo.Grid,render.concat(
						        "Page:", i.ToString())));
					        sbLinkresult.Append("\"");
					        if (this.ChangeLinksColor)
						        sbLinkresult.Append(render.concat(" style='color:#" , render.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb()), "'"));
					        sbLinkresult.Append(">");
					        sbLinkresult.Append(i.ToString());
					        sbLinkresult.Append("</a> ");
				        }
			        }

			        #endregion QuickPages
		        }
		        else if (StyleMode == PagerStyleMode.ComboBox)
		        {
			        #region ComboBox

			        // A postback call is generated with an empty argument. Its quoted empty string
			        // '' is then replaced by a script expression building "Page:" plus the
			        // one-based selected page. This relies on the generated call containing ''.
			        string clickFunc = lo.Grid.Page.ClientScript.GetPostBackClientHyperlink(lo.Grid,"");
			        clickFunc = clickFunc.Replace("''","'Page:'+(this.selectedIndex+1).toString()");
			        sbLinkresult.Append(render.concat( "<select onchange=\"", clickFunc, "\""));
			        sbLinkresult.Append(render.concat(" style=\"",render.writeStyles(this.pagerComboStyle,""),"\""));
			        sbLinkresult.Append(">");
			        for(int i = 0; i < PageCount ; i ++)
			        {
				        sbLinkresult.Append("<option");
				        if ((i+1) == CurrentPageIndex)
					        sbLinkresult.Append(" selected");
				        sbLinkresult.Append(">");
				        sbLinkresult.Append((i+1).ToString());
			        }
			        sbLinkresult.Append("</select>");

			        #endregion ComboBox
		        }

		        // Same field substitution as in RenderPagerLabels; the result is written to the
		        // renderer instead of being returned.
		        StringBuilder tempSB = new
			        StringBuilder(Pattern);
		        string tempPattern = Pattern;
		        if (tempPattern.IndexOf(Pager.defaultPattern) >= 0)
			        tempSB = tempSB.Replace(Pager.defaultPattern,sbLinkresult.ToString());
		        if (tempPattern.IndexOf(Pager.currentIndexPattern) >= 0)
			        tempSB = tempSB.Replace(Pager.currentIndexPattern,CurrentPageIndex.ToString());
		        if (tempPattern.IndexOf(Pager.pageCountPattern) >= 0)
			        tempSB = tempSB.Replace(Pager.pageCountPattern,PageCount.ToString());
		        if (tempPattern.IndexOf(Pager.pageSizePattern) >= 0)
			        tempSB = tempSB.Replace(Pager.pageSizePattern,PageSize.ToString());
		        if (tempPattern.IndexOf(Pager.prevPattern) >= 0)
			        tempSB = tempSB.Replace(Pager.prevPattern,RenderPrev());
		        if (tempPattern.IndexOf(Pager.nextPattern) >= 0)
			        tempSB = tempSB.Replace(Pager.nextPattern,RenderNext());
		        int posEntry = tempPattern.IndexOf(Pager.pagePattern);
		        while (posEntry >=0)
		        {
			        string tempString = tempSB.ToString();
			        int posLabel = tempString.IndexOf(Pager.pagePattern);
			        int posBracket = tempString.IndexOf("]",posLabel);
			        if (posBracket > posLabel)
			        {
				        string entry = tempSB.ToString(posLabel + 1, posBracket - posLabel -1);
				        string[] entryArray = entry.Split(new char[1]{':'});
				        if(entryArray.Length > 1)
					        tempSB.Replace(tempSB.ToString(posLabel,posBracket - posLabel + 1),RenderLink(entryArray[1],entryArray[(entryArray.Length==2)?1:2]),posLabel,posBracket - posLabel + 1);
			        }
			        posEntry = tempPattern.IndexOf(Pager.pagePattern,posEntry + 1);
		        }
		        render.w(tempSB.ToString());
	        }
	        else
		        render.w("");
			
			
			// Closes the font wrapper opened earlier for a styled font or fore color.
			if (!this.PagerStyle.IsFontEmpty() || 
				this.PagerStyle.ForeColor != Color.Empty)
			{
				render.w("</font>");				
			}
			render.iw("</td></tr></table>");
			render.wl("");
		}

		/// <summary>
		/// Gives an empty string for read-only layouts. Otherwise the target is the next page,
		/// except on the last page or when PageCount is 0, where it stays on the current page. So
		/// page 3 of 5 links to 4, while page 5 of 5 renders NextText as plain text.
		/// </summary>
		internal string RenderNext()
		{
			if (this.Lo.ReadOnly != ReadOnly.NotSet)
				return "";

			int newIndex;
			StringBuilder sbLinkresult = new StringBuilder();
            // Scratch buffer handed to GridRendererBase.concat to build the class or style
            // attribute.
            StringBuilder tempSb = new StringBuilder();

			if (CurrentPageIndex == PageCount || PageCount == 0)
				newIndex = CurrentPageIndex;
			else
				newIndex = CurrentPageIndex + 1;

			if (CurrentPageIndex != newIndex)
			{
				sbLinkresult.Append("<a title=\"" + NextText + "\" alt=\"" + NextText + "\" href=\"");
				if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
				{
					sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
						"?"+lo.Grid.ClientID+"_page=");
					sbLinkresult.Append(newIndex.ToString());
				}
				else
				{
					sbLinkresult.Append("&nbsp"); 
				}
				sbLinkresult.Append("\" onclick=\"");
				sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+newIndex.ToString()+")");
				sbLinkresult.Append("\"");
                if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                    sbLinkresult.Append(GridRendererBase.concat(tempSb, " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.PageLink), "\""));
				else if (this.ChangeLinksColor)
					sbLinkresult.Append(GridRendererBase.concat(tempSb," style='color:#" , GridRendererBase.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb(),null), "'"));
				sbLinkresult.Append( ">" );
				sbLinkresult.Append(NextText);
				sbLinkresult.Append("</a>");
			}
			else
			{
				sbLinkresult.Append(NextText);
			}
			return sbLinkresult.ToString();
		}

		/// <summary>
		/// Gives an empty string for read-only layouts. On page 1 it renders PrevText as plain
		/// text; otherwise it links to the previous page, for example page 4 links to 3.
		/// </summary>
		internal string RenderPrev()
		{
			if (this.Lo.ReadOnly != ReadOnly.NotSet)
				return "";

			int newIndex;
			StringBuilder sbLinkresult = new StringBuilder();
            StringBuilder tempSb = new StringBuilder();

			if (CurrentPageIndex == 1)
				newIndex = CurrentPageIndex;
			else
				newIndex = CurrentPageIndex - 1;

			if (CurrentPageIndex != newIndex)
			{
				sbLinkresult.Append("<a title=\"" + PrevText + "\" alt=\"" + PrevText + "\" href=\"");
				if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
				{
					sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
						"?"+lo.Grid.ClientID+"_page=");
					sbLinkresult.Append(newIndex.ToString());
				}
				else
				{
					sbLinkresult.Append("&nbsp"); 
				}
				sbLinkresult.Append("\" onclick=\"");
				sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+newIndex.ToString()+")");
				sbLinkresult.Append("\"");
                if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                    sbLinkresult.Append(GridRendererBase.concat(tempSb, " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.PageLink), "\""));
				else if (this.ChangeLinksColor)
					sbLinkresult.Append(GridRendererBase.concat(tempSb, " style='color:#" , GridRendererBase.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb(),null), "'"));
				sbLinkresult.Append( ">" );
				sbLinkresult.Append(PrevText);
				sbLinkresult.Append("</a>");
			}
			else
			{
				sbLinkresult.Append(PrevText);
			}
			return sbLinkresult.ToString();
		}

		/// <summary>
		/// False whenever paging is off. Otherwise true if there is no layout or grid, the current
		/// page is past 1, PageCount reaches the minimum, or the row-based page count does. That
		/// count is ceil(max(server rows, loaded rows) / PageSize); with a minimum of 3, PageSize 8
		/// and 17 rows it is ceil(2.125) = 3, so the pager shows. The null checks come first, so
		/// the later layout reads are never reached without a layout.
		/// </summary>
		internal bool HasEnoughRowsToShowPager()
		{
			//currentpage is > 1 -> paging requested internally, pager must be visible
			//paging requested explicitly and totalrows > pagesize: show pager
			return AllowPaging && (Lo == null || Lo.Grid == null || CurrentPageIndex > 1 ||
				PageCount >= this.MinimumPagesForDisplay ||
				System.Math.Ceiling((System.Math.Max(Lo.Grid.serverRowsLength, Lo.Rows.Count))/((double)this.PageSize))
				>= this.MinimumPagesForDisplay);
		}

		/// <summary>
		/// Maps a target to a page: "first" is 1, "prev" and "next" are clamped like RenderPrev and
		/// RenderNext, "last" is PageCount, and anything else is parsed as a number. Any target
		/// that resolves to 0 or below, such as "last" with no pages, produces an empty string.
		/// </summary>
		internal string RenderLink(string page, string linkName)
		{
			if (this.Lo.ReadOnly != ReadOnly.NotSet)
				return "";

			int newIndex = -1;
			switch (page)
			{
				case "first":
					newIndex = 1;
					break;
				case "prev":
					if (CurrentPageIndex == 1)
						newIndex = CurrentPageIndex;
					else
						newIndex = CurrentPageIndex - 1;
					break;
				case "next":
					if (CurrentPageIndex == PageCount || PageCount == 0)
						newIndex = CurrentPageIndex;
					else
						newIndex = CurrentPageIndex + 1;
					break;
				case "last":
					newIndex = PageCount;
					break;
				default:
				{
					try
					{
						// "5" becomes 5. Null, non-numeric or out-of-range text is caught and
						// leaves -1, so the field renders as nothing.
						newIndex = int.Parse(page);
					}
					catch (ArgumentNullException){}
					catch (FormatException){}
					catch (OverflowException){}
				}
					break;
			}

			StringBuilder sbLinkresult = new StringBuilder();
            StringBuilder tempSb = new StringBuilder();
			if (newIndex > 0)
			{
				// The current page is shown as plain text, or as a PageCurrent span under app
				// styling; any other target becomes a link labelled linkName.
				if (CurrentPageIndex != newIndex)
				{
					sbLinkresult.Append("<a href=\"");
					if (lo!=null && lo.Grid!=null && lo.Grid.IsWebCrawler())
					{
						sbLinkresult.Append(lo.Grid.Page.Request.Url.AbsolutePath+
							"?"+lo.Grid.ClientID+"_page=");
						sbLinkresult.Append(newIndex.ToString());
					}
					else
					{
						sbLinkresult.Append("&nbsp"); 
					}
					sbLinkresult.Append("\" onclick=\"");
					sbLinkresult.Append("javascript:igtbl_pageGrid(event,'"+Lo.Name+"',"+newIndex.ToString()+")");
					sbLinkresult.Append("\"");
					if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                    {
                        sbLinkresult.Append(" class=\"");
                        sbLinkresult.Append(lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.PageLink));
                        sbLinkresult.Append("\"");
                    }
					else if (this.ChangeLinksColor)
						sbLinkresult.Append(GridRendererBase.concat(tempSb, " style='color:#" , GridRendererBase.tohex(lo.Pager.PagerStyleMerged.ForeColor.ToArgb(),null), "'"));
					sbLinkresult.Append( ">" );
					sbLinkresult.Append(linkName);
					sbLinkresult.Append("</a>");
				}
				else
				{
					if ( lo.Grid.WebAgent.EnableAppStylingResolved )
                    {
                        sbLinkresult.Append( "<span" );
                        sbLinkresult.Append(GridRendererBase.concat(tempSb, " class=\"", lo.AppStylingParticipant.GetObjectRoleClassName(GridStyleRole.PageCurrent), "\"") );
                        sbLinkresult.Append( ">" );
                        sbLinkresult.Append(linkName);
                        sbLinkresult.Append( "</span>" );
                    }
                    else
                        sbLinkresult.Append(linkName);
				}
			}
			return sbLinkresult.ToString();
		}




		#region ViewState

		/// <summary>
		/// For internal use only
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override object SaveViewState()
		{
			// Produces a three-slot array of base state, pager style state and label strings. It
			// returns null when all three are null, so an untouched pager adds nothing to view
			// state.
			object pagerStyleState = null;
			object baseObjState = null;
			ArrayList alCustomLabelString = null;

			object baseState = base.SaveViewState();
			if (this.HasStyle)
			{
				pagerStyleState = ((IStateManager)this.PagerStyle).SaveViewState();
			}

			// custom labels should be plain strings
			//
			if (null != CustomLabels)
			{
				// Labels are persisted only when every item is a string. The first non-string
				// clears the list, and an empty list is turned into null, so ["A","B"] is saved
				// but ["A",5] is not.
				alCustomLabelString = new ArrayList();
				IEnumerator e = CustomLabels.GetEnumerator();
				e.Reset();
				while (e.MoveNext())
				{
					if (e.Current is string)
						alCustomLabelString.Add(e.Current);
					else
					{
						alCustomLabelString.Clear();
						break;
					}
				}
				if (null != alCustomLabelString && 0 == alCustomLabelString.Count)
					alCustomLabelString = null;
			}

			if (baseState != null || pagerStyleState != null || alCustomLabelString != null)
				return new object[] {baseState,pagerStyleState,alCustomLabelString};
			return null;
		}

		/// <summary>
		/// Internal - do not call programmatically
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override void LoadViewState(object savedState)
		{
			object[] state = null;
			if (savedState == null)
				return;

			// The saved state must be the three-slot array from SaveViewState; any other length
			// throws ArgumentException.
			state = (object[]) savedState;

			// 3 objects in state; underlying state, this state, and custom labels list
			if ( state.Length != 3 )
				throw new ArgumentException(SR.GetString("LE_InvalidViewstate"));

			if (state[0] != null)
				base.LoadViewState(state[0]);
			// Reading PagerStyle creates the style if needed before its state is loaded into it.
			if (state[1] != null) 
			{
				((IStateManager)this.PagerStyle).LoadViewState(state[1]);
			}
			// Restored labels arrive as an ArrayList of strings and replace any current labels.
			// When the slot is null, existing labels are kept.
			if (state[2] != null)
				this.customLabels = (ArrayList) state[2];
		}

		/// <summary>
		/// Internal - do not call programmatically
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override void TrackViewState()
		{
			// Starts tracking on the style only if it has content, and on the labels only when the
			// enumerable itself implements IStateManager.
			base.TrackViewState();
			if (this.HasStyle) 
			{
				((IStateManager)this.PagerStyle).TrackViewState();
			}
			if ( null != this.CustomLabels && this.CustomLabels is IStateManager )
			{
				(this.CustomLabels as IStateManager).TrackViewState();
			}
		}
		#endregion

		#region Roles
		/// <summary>
		/// Internal - do not call programmatically
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override void CreateBackup() 
		{
			// The backup, commit and rollback calls reach the pager style only when it has
			// content; otherwise only the base state takes part.
			base.CreateBackup();
			if (this.HasStyle) 
				this.PagerStyle.CreateBackup();
		}

		/// <summary>
		/// Internal - do not call programmatically
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override void Commit() 
		{
			base.Commit();
			if (this.HasStyle) 
				this.PagerStyle.Commit();
		}

		/// <summary>
		/// Internal - do not call programmatically
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override void Rollback() 
		{
			base.Rollback();
			if (this.HasStyle) 
					this.PagerStyle.Rollback();
		}
		#endregion

        #region Dispose

        /// <summary>
        /// Drops the references to both styles, the cached merged style and the layout, so later
        /// reads recreate the styles. View state settings and custom labels are left as they are.
        /// </summary>
        public void Dispose()
		{
			pagerStyle=null;			
			pagerComboStyle=null;
			pagerStyleMerged=null;
			lo = null;
		}


		#endregion
	}
}
