/*
 * Holds the row-filtering settings for one grid band or layout: the operand captions shown in
 * filter drop-downs, several behavior switches and seven style objects created only when first
 * needed. Simple settings live in the inherited ViewState bag and fall back to built-in defaults
 * when no entry exists. Each style is created on first read and registered with the app-styling
 * participant of the owning band, or of the layout when there is no band. The merged-style
 * properties layer this instance's style over the layout's FilterOptionsDefault and row styles,
 * and the class-name methods turn styles into CSS class strings for rendering. Saving, loading,
 * tracking and resetting skip styles that were never created, and save and load share one
 * eight-slot array layout.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Style = System.Web.UI.WebControls.Style;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebGrid
{
    /// <summary>
    /// Takes its ViewState bag and base state handling from WebComponentBase. Every style property
    /// creates its style when first read. Code that only needs to know whether a style exists must
    /// use the matching Has property; otherwise it creates an empty style and changes what gets
    /// saved and rendered.
    /// </summary>
    public class FilterOptions : Infragistics.WebUI.Shared.WebComponentBase, IDisposable
    {
        /// <summary>
        /// Resolves the owning layout. When a band is attached, the band's Layout is returned and
        /// the lo field is ignored, so the setter only has an effect while Band is null. Several
        /// methods below read the lo field directly instead of this property, so the two can give
        /// different answers for a band-owned instance.
        /// </summary>
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        Browsable(false)
        ]
        internal UltraGridLayout Lo
        {
            get
            {
                if (this.Band != null)
                {
                    return this.Band.Layout;
                }

                // Null when neither a band nor a layout has been assigned, which is the state
                // after construction and after Dispose.
                return lo;
            }

            set
            {
                lo = value;
            }
        }

        /// <summary>
        /// Owning band. When it is non-null it takes precedence over lo in Lo, in the registration
        /// branch of every style getter and in the merged-style properties.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        internal UltraGridBand Band
        {
            get { return band; }
            set { band = value; }
        }

        /// <summary>
        /// Built-in operand captions. Each string property returns its constant when ViewState has
        /// no entry. The constructor stores a localized value only when that value differs from the
        /// constant, and the Is...Default properties compare the current caption against the same
        /// constant.
        /// </summary>
        private const string defaultAllString =                    "(All)";
        private const string defaultEmptyString =                  "(Empty)";       
        private const string defaultNonEmptyString =               "(NonEmpty)";        
        private const string defaultLikeString =                   "Like";
        private const string defaultNotLikeString =                "Not Like";
        private const string defaultEqualsString =                 "Equals";
        private const string defaultNotEqualsString =              "Not Equals";
        private const string defaultGreaterThanString =            "Greater Than";
        private const string defaultGreaterThanOrEqualsString =    "Greater Than Or Equals";
        private const string defaultLessThanString =               "Less Than";
        private const string defaultLessThanOrEqualsString =       "Less Than Or Equals";
        private const string defaultStartsWithString =             "Starts With";
        private const string defaultDoesNotStartWithString =       "Does Not Start With";
        private const string defaultEndsWithString =               "Ends With";
        private const string defaultDoesNotEndWithString =         "Does Not End With";
        private const string defaultContainsString =               "Contains";
        private const string defaultDoesNotContainString =         "Does Not Contain";

        /// <summary>
        /// Fallback for GatherFilterData. The DefaultValue attribute on that property also refers
        /// to it, so the designer and the getter agree on the default.
        /// </summary>
        private const DefaultableBoolean defaultGatherFilterData = DefaultableBoolean.False;
        /// <summary>
        /// Fallback for DropDownRowCount when nothing is stored. This class returns 0 as it is and
        /// gives it no further meaning.
        /// </summary>
        private const int defaultDropDownRowCount = 0;

        /// <summary>
        /// Slot count shared by SaveViewState and LoadViewState. Slot 0 holds the base state and
        /// slots 1 to 7 hold one style each. A new style needs this count raised and matching slot
        /// code in both methods; otherwise arrays saved with the old size fail the length check in
        /// LoadViewState.
        /// </summary>
        private const int expectedViewStateSize = 8;

        /// <summary>
        /// Layout assigned through Lo's setter. The class-name methods read it directly, and the
        /// style getters register with it only when Band is null.
        /// </summary>
        private UltraGridLayout lo;
        /// <summary>
        /// Band assigned through the Band setter. Dispose clears both this field and lo.
        /// </summary>
        private UltraGridBand band;

        /// <summary>
        /// Backing field for FilterDropDownStyle; it stays null until the property is first read.
        /// HasFilterDropDownStyle is true exactly when this field is non-null. Because the field is
        /// internal, other code in the assembly can inspect it without creating the style.
        /// </summary>
        internal GridItemStyle filterDropDownStyle;
        /// <summary>
        /// Backing field for FilterHighlightRowStyle. It follows the same create-on-read rule, and
        /// HasFilterHighlightRowStyle tests it.
        /// </summary>
        internal GridItemStyle filterHighlightRowStyle;
        /// <summary>
        /// Caches for the merged drop-down and highlight styles. Each is built on the first read of
        /// its Merged property and then reused, and within this class only Dispose sets it back to
        /// null.
        /// </summary>
        private GridItemStyle filterDropDownStyleMerged;
        private GridItemStyle filterHighlightRowStyleMerged;

        /// <summary>
        /// Own filter-row style and its merged cache. The merged cache is built once from the own
        /// style and the layout styles.
        /// </summary>
        private GridItemStyle filterRowStyle;
        private GridItemStyle filterRowStyleMerged;

        /// <summary>
        /// Styles for the operand drop-down, its items, its item hover state and its button. Each
        /// is created on first read of its property and guarded by its own Has property in save,
        /// load, track and reset.
        /// </summary>
        private GridItemStyle filterOperandDropDownStyle;
        private GridItemStyle filterOperandItemStyle;
        private GridItemStyle filterOperandItemHoverStyle;
        private GridItemStyle filterOperandButtonStyle;

        /// <summary>
        /// Per-instance fallbacks that the Like wildcard properties return when ViewState has no
        /// entry. They match the DefaultValue attributes on those properties.
        /// </summary>
        private char likeSingleCharacterReplaceDefault = '?';
        private char likeMultiCharacterReplaceDefault = '*';
        
        /// <summary>
        /// default constructor
        /// </summary>
        public FilterOptions() : base()
		{		
            // Each caption is read from the localized resource table and stored only when it
            // differs from the built-in constant. For example, if the Equals resource is the text
            // Equals, nothing is stored, EqualsString still returns the constant and
            // IsEqualsStringDefault stays true. A translated resource is stored and makes that
            // check false. Each pair of lines touches only its own ViewState key, so their order
            // does not matter.
            string r;

            r = SR.GetString("IV_FilterOptions_P_AllString");
            if (r != defaultAllString)
                this.AllString = r;
            
            r = SR.GetString("IV_FilterOptions_P_EmptyString");
            if (r != defaultEmptyString)
                this.EmptyString = r;

            r = SR.GetString("IV_FilterOptions_P_NonEmptyString");
            if (r != defaultNonEmptyString)
                this.NonEmptyString = r;

            r = SR.GetString("IV_FilterOptions_P_Equals");
            if (r != defaultEqualsString)
                this.EqualsString = r;

            r = SR.GetString("IV_FilterOptions_P_NotEquals");
            if (r != defaultNotEqualsString)
                this.NotEqualsString = r;

            r = SR.GetString("IV_FilterOptions_P_Like");
            if (r != defaultLikeString)
                this.LikeString = r;

            r = SR.GetString("IV_FilterOptions_P_NotLike");
            if (r != defaultNotLikeString)
                this.NotLikeString = r;

            r = SR.GetString("IV_FilterOptions_P_GreaterThan");
            if (r != defaultGreaterThanString)
                this.GreaterThanString = r;

            r = SR.GetString("IV_FilterOptions_P_GreaterThanOrEquals");
            if (r != defaultGreaterThanOrEqualsString)
                this.GreaterThanOrEqualsString = r;

            r = SR.GetString("IV_FilterOptions_P_LessThan");
            if (r != defaultLessThanString)
                this.LessThanString = r;

            r = SR.GetString("IV_FilterOptions_P_LessThanOrEquals");
            if (r != defaultLessThanOrEqualsString)
                this.LessThanOrEqualsString = r;

            r = SR.GetString("IV_FilterOptions_P_StartsWith");
            if (r != defaultStartsWithString)
                this.StartsWithString = r;

            r = SR.GetString("IV_FilterOptions_P_DoesNotStartWith");
            if (r != defaultDoesNotStartWithString)
                this.DoesNotStartWithString = r;

            r = SR.GetString("IV_FilterOptions_P_EndsWith");
            if (r != defaultEndsWithString)
                this.EndsWithString = r;

            r = SR.GetString("IV_FilterOptions_P_DoesNotEndWith");
            if (r != defaultDoesNotEndWithString)
                this.DoesNotEndWithString = r;

            r = SR.GetString("IV_FilterOptions_P_Contains");
            if (r != defaultContainsString)
                this.ContainsString = r;

            r = SR.GetString("IV_FilterOptions_P_DoesNotContain");
            if (r != defaultDoesNotContainString)
                this.DoesNotContainString = r;
		}

        /// <summary>
        /// Gathers filter data up to and including the currently applied filter
        /// </summary>
        [
        DefaultValue( defaultGatherFilterData ),
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_FilterOption_P_GatherFilterData"),
        NotifyParentProperty( true )
        ]
        public DefaultableBoolean GatherFilterData
        {
            get
            {
                // A missing entry yields defaultGatherFilterData. A stored value is unboxed
                // straight to DefaultableBoolean.
                object o = ViewState["GatherFilterData"];
                
                return( o == null ) ? defaultGatherFilterData : (DefaultableBoolean)o;
            }
            set
            {
                // Every assigned value is stored, including one equal to the default, so the key
                // exists from then on.
                ViewState["GatherFilterData"] = value;
            }
        }

        /// <summary>
        /// Indicates if the current filter icon should be displayed next to the column header
        /// </summary>
        [
        DefaultValue( DefaultableBoolean.False ),
        LocalizedCategory("LC_Behavior"),
        LocalizedDescription("LD_FilterOption_P_FilterIcon"),
        NotifyParentProperty( true )
        ]
        public DefaultableBoolean FilterIcon
        {
            get
            {
                object o = ViewState["FilterIcon"];
                
                // Falls back to the literal False rather than a named constant. This literal has
                // to stay equal to the DefaultValue attribute above, or the designer and the
                // runtime will disagree on the default.
                return( o == null ) ? DefaultableBoolean.False : (DefaultableBoolean)o;
            }
            set
            {
                ViewState["FilterIcon"] = value;
            }
        }
		
		/// <summary>
        /// Specifies how many rows should be shown in the drop-down list
		/// </summary>
		/// 
		[
        DefaultValue( defaultDropDownRowCount ),
        NotifyParentProperty( true ),
        LocalizedDescription("LD_FilterOptions_P_DropDownRowCount")
		]
		public int DropDownRowCount
		{
			get
			{
				// Unboxes with an exact int cast, so the entry must hold a boxed int; a boxed long
				// or a string under this key throws InvalidCastException. No range check is made,
				// so a negative count comes back unchanged.
				object o = ViewState["DropDownRowCount"];

				return (o==null ? defaultDropDownRowCount : (int)o);
			}
			set
			{
				ViewState["DropDownRowCount"] = value;
			}
		}

        /// <summary>
        /// Specifies which character should be used for a single character wildcard in Like expressions.
        /// </summary>
        [
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
        Browsable( false ),
        DefaultValue( '?' )
        ]
        public char LikeSingleCharacterReplace
        {
            get
            {
                // Looks up the key twice, once for the null test and once for the cast. The
                // fallback is the instance field rather than a constant.
                if ( this.ViewState[ "LikeSingleCharacterReplace" ] == null )
                    return this.likeSingleCharacterReplaceDefault;

                return ( char ) this.ViewState[ "LikeSingleCharacterReplace" ];
            }
            set
            {
                // Stored as a boxed char, which is the type the getter's cast expects.
                ViewState[ "LikeSingleCharacterReplace" ] = value;
            }
        }

        /// <summary>
        /// Specifies which character should be used for a multiple character wildcard in Like expressions.
        /// </summary>
        [
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ), 
        Browsable( false ),
        DefaultValue( '*' )
        ]
        public char LikeMultiCharacterReplace
        {
            get
            {
                // Same pattern as the single-character wildcard, with '*' as the instance
                // fallback.
                if ( this.ViewState[ "LikeMultiCharacterReplace" ] == null )
                    return this.likeMultiCharacterReplaceDefault;

                return ( char ) this.ViewState[ "LikeMultiCharacterReplace" ];
            }
            set
            {
                ViewState[ "LikeMultiCharacterReplace" ] = value;
            }
        }
        
        
        /// <summary>
        /// Specifies the text to use for the "Equals" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultEqualsString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_EqualsString")
        ]
        public string EqualsString
        {
            get
            {
                // A null entry reads the same as a missing one, so assigning null makes the getter
                // return the built-in caption again. An empty string is stored and returned as
                // empty. The same rule holds for every caption property below.
                object o = ViewState["EqualsString"];
                return( o == null ) ? defaultEqualsString : (string)o;
            }
            set
            {
                ViewState["EqualsString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Not Equals" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultNotEqualsString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_NotEqualsString")
        ]
        public string NotEqualsString
        {
            get
            {
                var o = ViewState["NotEqualsString"];
                return( o == null ) ? defaultNotEqualsString : (string)o;
            }
            set
            {
                ViewState["NotEqualsString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "is Like" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultLikeString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_LikeString")
        ]
        public string LikeString
        {
            get
            {
                // Result feeds IsLikeStringDefault: any stored text other than the exact constant
                // makes that check false.
                object o = ViewState["LikeString"];
                return( o == null ) ? defaultLikeString : (string)o;
            }
            set
            {
                ViewState["LikeString"] = value;
            }
        }


        /// <summary>
        /// Specifies the text to use for the "is Not Like" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultNotLikeString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_NotLikeString")
        ]
        public string NotLikeString
        {
            get
            {
                // Falls back to defaultNotLikeString. The constructor stores a localized value
                // here only when it differs from that constant.
                object o = ViewState["NotLikeString"];
                return( o == null ) ? defaultNotLikeString : (string)o;
            }
            set
            {
                ViewState["NotLikeString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Greater Than" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultGreaterThanString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_GreaterThanString")
        ]
        public string GreaterThanString
        {
            get
            {
                // Falls back to defaultGreaterThanString. The string is returned exactly as
                // stored, with no trimming or formatting.
                object o = ViewState["GreaterThanString"];
                return( o == null ) ? defaultGreaterThanString : (string)o;
            }
            set
            {
                ViewState["GreaterThanString"] = value;
            }
        }

        /// <summary>
        /// The text to use for the "Greater Than Or Equals" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultGreaterThanOrEqualsString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_GreaterThanOrEqualsString")
        ]
        public string GreaterThanOrEqualsString
        {
            get
            {
                // Falls back to defaultGreaterThanOrEqualsString when no entry exists.
                object o = ViewState["GreaterThanOrEqualsString"];
                return( o == null ) ? defaultGreaterThanOrEqualsString : (string)o;
            }
            set
            {
                ViewState["GreaterThanOrEqualsString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Less Than" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultLessThanString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_LessThanString")
        ]
        public string LessThanString
        {
            get
            {
                // Falls back to defaultLessThanString when no entry exists.
                object o = ViewState["LessThanString"];
                return( o == null ) ? defaultLessThanString : (string)o;
            }
            set
            {
                ViewState["LessThanString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Less Than Or Equals" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultLessThanOrEqualsString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_LessThanOrEqualsString")
        ]
        public string LessThanOrEqualsString
        {
            get
            {
                // Falls back to defaultLessThanOrEqualsString when no entry exists.
                object o = ViewState["LessThanOrEqualsString"];
                return( o == null ) ? defaultLessThanOrEqualsString : (string)o;
            }
            set
            {
                ViewState["LessThanOrEqualsString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Starts With" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultStartsWithString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_StartsWithString")
        ]
        public string StartsWithString
        {
            get
            {
                // Falls back to defaultStartsWithString. IsStartsWithStringDefault compares this
                // result with the same constant.
                object o = ViewState["StartsWithString"];
                return( o == null ) ? defaultStartsWithString : (string)o;
            }
            set
            {
                ViewState["StartsWithString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Does Not Start With" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultDoesNotStartWithString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_DoesNotStartWithString")
        ]
        public string DoesNotStartWithString
        {
            get
            {
                // Falls back to defaultDoesNotStartWithString when no entry exists.
                object o = ViewState["DoesNotStartWithString"];
                return( o == null ) ? defaultDoesNotStartWithString : (string)o;
            }
            set
            {
                ViewState["DoesNotStartWithString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Ends With" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultEndsWithString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_EndsWithString")
        ]
        public string EndsWithString
        {
            get
            {
                // Falls back to defaultEndsWithString when no entry exists.
                object o = ViewState["EndsWithString"];
                return( o == null ) ? defaultEndsWithString : (string)o;
            }
            set
            {
                ViewState["EndsWithString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Does Not End With" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultDoesNotEndWithString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_DoesNotEndWithString")
        ]
        public string DoesNotEndWithString
        {
            get
            {
                // Falls back to defaultDoesNotEndWithString when no entry exists.
                object o = ViewState["DoesNotEndWithString"];
                return( o == null ) ? defaultDoesNotEndWithString : (string)o;
            }
            set
            {
                ViewState["DoesNotEndWithString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Contains" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultContainsString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_ContainsString")
        ]
        public string ContainsString
        {
            get
            {
                // Falls back to defaultContainsString when no entry exists.
                object o = ViewState["ContainsString"];
                return( o == null ) ? defaultContainsString : (string)o;
            }
            set
            {
                ViewState["ContainsString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Does Not Contain" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultDoesNotContainString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_DoesNotContainString")
        ]
        public string DoesNotContainString
        {
            get
            {
                // Falls back to defaultDoesNotContainString when no entry exists.
                object o = ViewState["DoesNotContainString"];
                return( o == null ) ? defaultDoesNotContainString : (string)o;
            }
            set
            {
                ViewState["DoesNotContainString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to show in the row filter drop-down to indicate 
        /// there should be no filter applied to the column.
        /// </summary>
        [
        DefaultValue( defaultAllString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_AllString")
        ]
        public string AllString
        {
            get
            {
                // Caption for the no-filter entry. Along with EmptyString and NonEmptyString, it
                // is one of the three captions that CopyFrom carries over.
                object o = ViewState["AllString"];
                return( o == null ) ? defaultAllString : (string)o;
            }
            set
            {
                ViewState["AllString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "Empty" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultEmptyString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_EmptyString")
        ]
        public string EmptyString
        {
            get
            {
                object o = ViewState["EmptyString"];
                return( o == null ) ? defaultEmptyString : (string)o;
            }
            set
            {
                ViewState["EmptyString"] = value;
            }
        }

        /// <summary>
        /// Specifies the text to use for the "NonEmpty" operand in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( defaultNonEmptyString ),
        NotifyParentProperty( true ),
        Localizable(true),
        LocalizedDescription("LD_FilterOptions_P_NonEmptyString")
        ]
        public string NonEmptyString
        {
            get
            {
                object o = ViewState["NonEmptyString"];
                return( o == null ) ? defaultNonEmptyString : (string)o;
            }
            set
            {
                ViewState["NonEmptyString"] = value;
            }
        }

        /// <summary>
        /// Specifies whether the filter entry for 'All' should be displayed in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( ShowFilterString.NotSet ),
        NotifyParentProperty( true ),
        LocalizedDescription("LD_FilterOptions_P_ShowAllCondition")
        ]
        public ShowFilterString ShowAllCondition
        {
            get
            {
                object o = ViewState["ShowAllCondition"];
                // NotSet is returned when no entry exists. This getter does not look at
                // FilterOptionsDefault or the band, so any inheritance of NotSet has to happen
                // wherever the value is read.
                return( o == null ) ? ShowFilterString.NotSet : (ShowFilterString)o;
            }
            set
            {
                ViewState["ShowAllCondition"] = value;
            }
        }

        /// <summary>
        /// Specifies whether the filter entry for 'Empty' should be displayed in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( ShowFilterString.NotSet ),
        NotifyParentProperty( true ),
        LocalizedDescription("LD_FilterOptions_P_ShowEmptyCondition")
        ]
        public ShowFilterString ShowEmptyCondition
        {
            get
            {
                object o = ViewState["ShowEmptyCondition"];
                // Returns NotSet when no entry exists, the same as ShowAllCondition.
                return( o == null ) ? ShowFilterString.NotSet : (ShowFilterString)o;
            }
            set
            {
                ViewState["ShowEmptyCondition"] = value;
            }
        }

        /// <summary>
        /// Specifies whether the filter entry for 'NonEmpty' should be displayed in the row filter drop-down.
        /// </summary>
        [
        DefaultValue( ShowFilterString.NotSet ),
        NotifyParentProperty( true ),
        LocalizedDescription("LD_FilterOptions_P_ShowNonEmptyCondition")
        ]
        public ShowFilterString ShowNonEmptyCondition
        {
            get
            {
                object o = ViewState["ShowNonEmptyCondition"];
                // Returns NotSet when no entry exists, the same as ShowAllCondition.
                return( o == null ) ? ShowFilterString.NotSet : (ShowFilterString)o;
            }
            set
            {
                ViewState["ShowNonEmptyCondition"] = value;
            }
        }

        /// <summary>
        /// Specifies whether the sorting should occur automatically when adding multiple columns to the SortedColumns collection,
        /// or should occur when all additional modifications to the collection are complete.
        /// </summary>
        [
        DefaultValue( DefaultableBoolean.False ),
        NotifyParentProperty( true ),
        LocalizedDescription("LD_FilterOptions_P_ApplyOnAdd")
        ]
        public DefaultableBoolean ApplyOnAdd
        {
            get
            {
                object o = ViewState["ApplyOnAdd"];
                
                // Unset reads as DefaultableBoolean.False, matching the DefaultValue attribute.
                return( o == null ) ? DefaultableBoolean.False : (DefaultableBoolean)o;
            }
            set
            {
                ViewState["ApplyOnAdd"] = value;
            }
        }

        /// <summary>
        /// This member determines the interactivity of the UltraWebGrid so that users can filter rows via the drop-down
        /// that can be shown in the row selector area of the UltraWebGrid.  When AllowRowFiltering is set to Yes the
        /// drop-down will show in the selector area of the header row and if AllowRowFiltering is set to Onthefly... in
        /// addition to the drop-down, a textbox will appear next to each drop-down. For AllowRowFiltering to have any affect
        /// the Row Selectors must be enabled.
        /// </summary>
        [
        DefaultValue( RowFiltering.NotSet ),
        NotifyParentProperty( true ),
        LocalizedDescription("LD_FilterOptions_P_AllowRowFiltering")
        ]
        public RowFiltering AllowRowFiltering
        {
            get
            {
                object o = ViewState["AllowRowFiltering"];
                
                // Unset reads as RowFiltering.NotSet. This getter does not resolve that value
                // against any default options object.
                return( o == null ) ? RowFiltering.NotSet : (RowFiltering)o;
            }
            set
            {
                // The value is stored before the grid is told through RaiseComponentChanged. The
                // call needs both a layout and its Grid, so an instance not yet attached stores
                // the value without notifying anyone. Because Lo prefers the band's layout, a
                // band-owned instance notifies that band's grid. CopyFrom goes through this setter
                // too, so copying can also raise the notification.
                ViewState["AllowRowFiltering"] = value;
				if ( this.Lo != null && this.Lo.Grid != null )
					this.Lo.Grid.RaiseComponentChanged( );
            }
        }

        /// <summary>
        /// Specifies the appearance of the drop-down list when the filter row is displayed.
        /// </summary>
        [
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)), 
        NotifyParentProperty( true ),
        PersistenceMode(PersistenceMode.InnerProperty),
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_FilterOptions_P_RowFilterStyle"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public GridItemStyle FilterDropDownStyle
        {
            get
            {
                // The first read creates the style, and HasFilterDropDownStyle is true from then
                // on. The style is constructed with this object's current IsTrackingViewState
                // flag. That matters because TrackViewState only reaches styles that already exist
                // when it runs.
                if(this.filterDropDownStyle == null)
                {
                    this.filterDropDownStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    // Registers with the band's participant when there is a band, otherwise with
                    // the lo field's layout. With neither, the style stays unregistered, and this
                    // getter never registers it later because creation happens only once.
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterDropDownStyle, null, GridStyleRole.FilterDropDown, UltraGridLayout.PRI_DropDown);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterDropDownStyle, null, GridStyleRole.FilterDropDown, UltraGridLayout.PRI_DropDown);
                    }
                }

                return this.filterDropDownStyle;
            }
        }


        /// <summary>
        /// Specifies the appearance of drop-down list items when the filter row is displayed.
        /// </summary>
        [
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty( true ),
        PersistenceMode(PersistenceMode.InnerProperty), 
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_FilterOptions_P_HighlightRowStyle"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public GridItemStyle FilterHighlightRowStyle
        {
            get
            {
                // Same create-on-first-read pattern as FilterDropDownStyle. This style is
                // registered under the DropDownSel role with the layout's PRI_DropDownSel
                // priority.
                if(this.filterHighlightRowStyle == null)
                {
                    this.filterHighlightRowStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterHighlightRowStyle, null, GridStyleRole.DropDownSel, UltraGridLayout.PRI_DropDownSel);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterHighlightRowStyle, null, GridStyleRole.DropDownSel, UltraGridLayout.PRI_DropDownSel);
                    }
                }

                return this.filterHighlightRowStyle;
            }
        }

        /// <summary>
        /// Readonly. Returns the filterDropDownStyle merged with the filterOptionsDefault and band styles.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
        ]
        internal GridItemStyle FilterDropDownStyleMerged
        {
            get
            {
                // Built once and cached. The own style is copied first, if it exists; then, when
                // the band's layout has MergeStyles on, the FilterOptionsDefault drop-down style
                // is merged in, and finally the layout's merged row style. Without a band the
                // result is just a copy of the own style, or an empty style. Later edits to these
                // sources do not reach the cached object.
                if(this.filterDropDownStyleMerged == null)
                {
                    this.filterDropDownStyleMerged = new GridItemStyle();
                    // Tested through HasFilterDropDownStyle rather than by reading the property,
                    // so building the merged style never creates an empty own style.
                    if(this.HasFilterDropDownStyle)
                        this.filterDropDownStyleMerged.CopyFrom(this.FilterDropDownStyle);

                    // Reaches the layout through Band.Layout, so this path expects a band whose
                    // Layout is set.
                    if (this.Band != null && this.Band.Layout.MergeStyles)
                    {
                        // FilterOptionsDefault is checked with its Has property before it is read,
                        // so merging does not create a style on the defaults object either.
                        if (this.Band.Layout.FilterOptionsDefault.HasFilterDropDownStyle)
                            this.filterDropDownStyleMerged.MergeWith(this.Band.Layout.FilterOptionsDefault.FilterDropDownStyle);


                        this.filterDropDownStyleMerged.MergeWith(this.band.Layout.RowStyleMerged);
                    }
                }
                
                return this.filterDropDownStyleMerged;
            }
        }

        /// <summary>
        /// Readonly. Returns the filterHighlightRowStyle merged with the FilterOptionsDefault and band styles.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
        ]
        internal GridItemStyle FilterHighlightRowStyleMerged
        {
            get
            {
                if(this.filterHighlightRowStyleMerged == null)
                {
                    // Same layering as FilterDropDownStyleMerged: own highlight style first, then
                    // the FilterOptionsDefault highlight style, then the layout's merged row
                    // style, and only when a band exists and its layout merges styles.
                    this.filterHighlightRowStyleMerged = new GridItemStyle();
                    if(this.HasFilterHighlightRowStyle)
                        this.filterHighlightRowStyleMerged.CopyFrom(this.FilterHighlightRowStyle);

                    if (this.Band != null && this.Band.Layout.MergeStyles)
                    {
                        if (this.Band.Layout.FilterOptionsDefault.HasFilterHighlightRowStyle)
                            this.filterHighlightRowStyleMerged.MergeWith(this.Band.Layout.FilterOptionsDefault.FilterHighlightRowStyle);


                        this.filterHighlightRowStyleMerged.MergeWith(this.band.Layout.RowStyleMerged);
                    }
                }
                
                return this.filterHighlightRowStyleMerged;
            }
        }
        

        /// <summary>
        /// Readonly. Indicates if the current object has a FilterHighlightRowStyle property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterHighlightRowStyle
        {
            get
            {
                // Reads only the backing field, so asking the question never creates the style.
                return (this.filterHighlightRowStyle == null) ? false : true;
            }
        }


		/// <summary>
		/// Reads the lo field, not Lo, and has no band branch, so an instance attached only through
		/// Band returns an empty string. An assigned own style wins. Otherwise, when the agent
		/// reports app styling as enabled, the DropDown role name is passed as both arguments to
		/// build the class string. Example: lo set, no own style and app styling off gives an empty
		/// string.
		/// </summary>
		internal string GetFilterDropDownClassName()
		{
			if (lo != null)
			{
				if(this.HasFilterDropDownStyle)
				{
					return lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterDropDownStyle);
				}
				else if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					return lo.AppStylingParticipant.WebAgent.GetStyleClassString(GridStyleRole.DropDown.ToString(), GridStyleRole.DropDown.ToString());
				}
			}
			return string.Empty;
		}
		/// <summary>
		/// Same decision order as GetFilterDropDownClassName: the lo field is required, an own
		/// highlight style wins, and otherwise the DropDownSel role is used when app styling is
		/// enabled.
		/// </summary>
		internal string GetFilterHighlightRowClassName()
		{
			if (lo != null)
			{
				if(this.HasFilterHighlightRowStyle)
				{
					return lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterHighlightRowStyle);
				}
				else if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					return lo.AppStylingParticipant.WebAgent.GetStyleClassString(GridStyleRole.DropDownSel.ToString(), GridStyleRole.DropDownSel.ToString());
				}
			}
			return string.Empty;
		}

        /// <summary>
        /// Readonly. Indicates if the current object has a Filter Drop Down Style property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterDropDownStyle
        {
            get
            {
                // Reads only the backing field, so asking the question never creates the drop-down
                // style.
                return (this.filterDropDownStyle == null) ? false : true;
            }
        }
        
        /// <summary>
        /// This can be set to the number of values show in the filter drop-down list before displaying a "Custom" filter.
        /// </summary>
        [
        NotifyParentProperty( true ),
        DefaultValue( Infragistics.WebUI.UltraWebGrid.RowFilterMode.NotSet ),
        LocalizedDescription("LD_FilterOptions_P_RowFilterMode")
        ]
        public RowFilterMode RowFilterMode
        {
            get
            {
                // Unset reads as RowFilterMode.NotSet, and the value is unboxed straight to the
                // enum.
                object o = ViewState["RowFilterMode"];
                return ( o == null ) ? RowFilterMode.NotSet : (RowFilterMode)o;
            }
            set
            {
                ViewState["RowFilterMode"] = value;
            }
        }

        /// <summary>
        /// Readonly. Indicates if the current object has a FilterRowStyle property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterRowStyle
        {
            get
            {
                // Tests the backing field only. FilterRowStyleMerged, SaveViewState and CopyFrom
                // rely on this to avoid creating the row style.
                return (this.filterRowStyle == null) ? false : true;
            }
        }

        /// <summary>
        /// Specifies the appearance of the filter row.
        /// </summary>
        [
        LocalizedDescription("LD_FilterOptions_P_RowStyle"),
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        PersistenceMode(PersistenceMode.InnerProperty),
        LocalizedCategory("LC_Styles"),
        NotifyParentProperty( true )
        ]
        public GridItemStyle FilterRowStyle
        {
            get
            {
                if(this.filterRowStyle == null)
                {
                    // Created on first read with the current tracking flag. It is registered under
                    // the ItemCell role with the fixed priority value 125; the band and lo
                    // branches use the same role and value.
                    this.filterRowStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterRowStyle, null, GridStyleRole.ItemCell, 125);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterRowStyle, null, GridStyleRole.ItemCell, 125);
                    }
                }

                return this.filterRowStyle;
            }
        }

        /// <summary>
        /// Readonly. Returns the FilterRowStyle merged with the FilterOptionsDefault and band styles.
        /// </summary>
        [
        Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) 
        ]
        internal GridItemStyle FilterRowStyleMerged
        {
            get
            {
                // Built once, in one of three ways. With a band, Lo is the band's layout, and when
                // MergeStyles is on the defaults' row style and then the band's merged row style
                // are layered on. With only lo, just the layout's merged row style is layered on
                // and FilterOptionsDefault is skipped. With neither, or with MergeStyles off, the
                // result is a copy of the own style, or an empty style.
                if(this.filterRowStyleMerged == null)
                {
                    this.filterRowStyleMerged = new GridItemStyle();
                    if(this.HasFilterRowStyle)
                        this.filterRowStyleMerged.CopyFrom(this.FilterRowStyle);

                    // When Band is set, Lo returns Band.Layout, so this test reads MergeStyles
                    // from the band's layout and needs that layout to be non-null.
                    if (this.Band != null && this.Lo.MergeStyles)
                    {
                        if (this.Lo.FilterOptionsDefault.HasFilterRowStyle)
                            this.filterRowStyleMerged.MergeWith(this.Lo.FilterOptionsDefault.FilterRowStyle);

                        this.filterRowStyleMerged.MergeWith(this.Band.RowStyleMerged);
                    }
                    else if(this.Lo != null && this.Lo.MergeStyles)
                    {
                        this.filterRowStyleMerged.MergeWith(this.Lo.RowStyleMerged);
                    }
                }
                
                return this.filterRowStyleMerged;
            }
        }

		/// <summary>
		/// Checks the lo field before Band. In the lo branch an own style wins, and otherwise the
		/// Item role is used when app styling is enabled. The band branch has no app-styling
		/// fallback and returns a class only for an own style. With neither owner the result is
		/// empty.
		/// </summary>
		internal string GetFilterRowClassName()
		{
			if (lo != null)
			{
				if(this.HasFilterRowStyle)
				{
					return lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterRowStyle);
				}
				else if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					return lo.AppStylingParticipant.WebAgent.GetStyleClassString(GridStyleRole.Item.ToString(), GridStyleRole.Item.ToString());
				}
			}
			else if (this.Band != null)
			{
				if(this.HasFilterRowStyle)
				{
					return Band.AppStylingParticipant.WebAgent.GetClassName(this.FilterRowStyle);
				}
			}
			return string.Empty;

		}

        /// <summary>
        /// Readonly. Indicates if the current object has a FilterOperandDropDownStyle property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterOperandDropDownStyle
        {
            get
            {
                // Tests the backing field only, so the operand drop-down style is not created as a
                // side effect.
                return (this.filterOperandDropDownStyle == null) ? false : true;
            }
        }

        /// <summary>
        /// Specifies the appearance of the drop-down list portion of the operand drop-down list.
        /// </summary>
        [
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty( true ),
        PersistenceMode(PersistenceMode.InnerProperty), 
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_FilterOptions_P_FilterOperandDropDownStyle"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public GridItemStyle FilterOperandDropDownStyle
        {
            get
            {
                if(this.filterOperandDropDownStyle == null)
                {
                    // Registered under the FilterOperandDropDown role with the layout's
                    // PRI_DropDown priority. The band is preferred over lo, as in the other style
                    // getters.
                    this.filterOperandDropDownStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterOperandDropDownStyle, null, GridStyleRole.FilterOperandDropDown, UltraGridLayout.PRI_DropDown);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterOperandDropDownStyle, null, GridStyleRole.FilterOperandDropDown, UltraGridLayout.PRI_DropDown);
                    }
               }
                
                return this.filterOperandDropDownStyle;
            }
        }

		/// <summary>
		/// Same shape as GetFilterRowClassName: lo first, with an own style or, when app styling is
		/// enabled, the DropDown role; then Band, with an own style only; otherwise an empty
		/// string.
		/// </summary>
		internal string GetFilterOperandDropDownClassName()
		{
			if (lo != null)
			{
				if(this.HasFilterOperandDropDownStyle)
				{
					return lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterOperandDropDownStyle);
				}
				else if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					return lo.AppStylingParticipant.WebAgent.GetStyleClassString(GridStyleRole.DropDown.ToString(), GridStyleRole.DropDown.ToString());
				}
			}
			else if (this.Band != null)
			{
				if(this.HasFilterOperandDropDownStyle)
				{
					return Band.AppStylingParticipant.WebAgent.GetClassName(this.FilterOperandDropDownStyle);
				}
			}
			return string.Empty;
		}

        /// <summary>
        /// Readonly. Indicates if the current object has a FilterOperandItemStyle property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterOperandItemStyle
        {
            get
            {
                // Tests the backing field only, so the operand item style is not created as a side
                // effect.
                return (this.filterOperandItemStyle == null) ? false : true;
            }
        }

        /// <summary>
        /// Specifies the appearance of the drop-down list items in the operand drop-down list.
        /// </summary>
        [
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty( true ),
        PersistenceMode(PersistenceMode.InnerProperty), 
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_FilterOptions_P_FilterOperandItemStyle"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public GridItemStyle FilterOperandItemStyle
        {
            get
            {
                if(this.filterOperandItemStyle == null)
                {
                    // Registered with the role None and the fixed priority value 375; the band and
                    // lo branches pass the same values.
                    this.filterOperandItemStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterOperandItemStyle, null, GridStyleRole.None, 375);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterOperandItemStyle, null, GridStyleRole.None, 375);
                    }
                }
                
                return this.filterOperandItemStyle;
            }
        }

		/// <summary>
		/// Returns a class only when the lo field is set and an own item style exists. There is no
		/// band branch and no app-styling fallback, so every other case gives an empty string.
		/// </summary>
		internal string GetFilterOperandItemClassName()
		{
			if (lo != null)
			{
				if(this.HasFilterOperandItemStyle)
				{
					return lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterOperandItemStyle);
				}
			}
			return string.Empty;
		}

 
        /// <summary>
        /// Readonly. Indicates if the current object has a FilterOperandItemHoverStyle property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterOperandItemHoverStyle
        {
            get
            {
                // Tests the backing field only, so the hover style is not created as a side
                // effect.
                return (this.filterOperandItemHoverStyle == null) ? false : true;
            }
        }

        /// <summary>
        /// Specifies the hover appearance of the drop-down list portion of the operand drop-down list.
        /// </summary>
        [
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty( true ),
        PersistenceMode(PersistenceMode.InnerProperty), 
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_FilterOptions_P_FilterOperandItemHoverStyle"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public GridItemStyle FilterOperandItemHoverStyle
        {
            get
            {
                if(this.filterOperandItemHoverStyle == null)
                {
                    // Registered under the DropDownSel role, the same role as
                    // FilterHighlightRowStyle, with the fixed priority value 400.
                    this.filterOperandItemHoverStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterOperandItemHoverStyle, null, GridStyleRole.DropDownSel, 400);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterOperandItemHoverStyle, null, GridStyleRole.DropDownSel, 400);
                    }

                }
                
                return this.filterOperandItemHoverStyle;
            }
        }

		/// <summary>
		/// Needs the lo field. An own hover style wins, and otherwise the DropDownSel role is used
		/// when app styling is enabled; there is no band branch.
		/// </summary>
		internal string GetFilterOperandItemHoverClassName()
		{
			if (lo != null)
			{
				if(this.HasFilterOperandItemHoverStyle)
				{
					return lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterOperandItemHoverStyle);
				}
				else if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					return lo.AppStylingParticipant.WebAgent.GetStyleClassString(GridStyleRole.DropDownSel.ToString(), GridStyleRole.DropDownSel.ToString());
				}
			}
			return string.Empty;
		}

        /// <summary>
        /// Readonly. Indicates if the current object has a FilterOperandButtonStyle property set.
        /// </summary>
        [
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public bool HasFilterOperandButtonStyle
        {
            get
            {
                // Tests the backing field only, so the button style is not created as a side
                // effect.
                return (this.filterOperandButtonStyle == null) ? false : true;
            }
        }

        /// <summary>
        /// Specifies the appearance of the operand drop-down list button in the column header.
        /// </summary>
        [
        DefaultValue(null),
        Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        NotifyParentProperty( true ),
        PersistenceMode(PersistenceMode.InnerProperty), 
        LocalizedCategory("LC_Styles"),
        LocalizedDescription("LD_FilterOptions_P_FilterOperandButtonStyle"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public GridItemStyle FilterOperandButtonStyle
        {
            get
            {
                if(this.filterOperandButtonStyle == null)
                {
                    // Registered under the FilterOperandButton role with the fixed priority value
                    // 375.
                    this.filterOperandButtonStyle = new GridItemStyle(((IStateManager)this).IsTrackingViewState);
                    if (this.Band != null)
                    {
                        this.Band.AppStylingParticipant.PreRegisterStyle(this.filterOperandButtonStyle, null, GridStyleRole.FilterOperandButton, 375);
                    }
                    else if (lo != null)
                    {
                        this.lo.AppStylingParticipant.PreRegisterStyle(this.filterOperandButtonStyle, null, GridStyleRole.FilterOperandButton, 375);
                    }
                }

                return this.filterOperandButtonStyle;
            }
        }

		/// <summary>
		/// Unlike the other class-name methods, this one checks Band before the lo field. In the
		/// band branch only an own style produces a class, and GetClassName gets an extra false
		/// argument that the other calls do not pass. The lo branch can return two space-separated
		/// classes.
		/// </summary>
		internal string GetFilterOperandButtonClassName()
		{
			if (this.Band != null)
			{
				if(this.HasFilterOperandButtonStyle)
				{
					return Band.AppStylingParticipant.WebAgent.GetClassName(this.FilterOperandButtonStyle, false);
				}
			}
			else if (lo != null)
			{
				// Builds up to two classes: first the app-styling class for the operand button,
				// then either the own style's class or the FilterOperandDropDown class. Example:
				// app styling enabled plus an own style gives the two names joined by one space.
				// App styling off with an own style gives only the own class. App styling off with
				// no own style gives an empty string.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();

                
				if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					sb.Append(lo.AppStylingParticipant.WebAgent.GetStyleClassString((int)Infragistics.WebUI.UltraWebGrid.GridStyleClass.FilterOperandButton));
				}
				if(this.HasFilterOperandButtonStyle)
				{
					// A space is added only when a class already precedes, so the result never
					// starts with a space.
					if (sb.Length > 0)
						sb.Append(" ");

					sb.Append(lo.AppStylingParticipant.WebAgent.GetClassName(this.FilterOperandButtonStyle));
				}
				else if (lo.AppStylingParticipant.WebAgent.EnableAppStylingResolved)
				{
					// Reached only when there is no own style and app styling is enabled, so the
					// first class is always present here and a space is always added.
					if (sb.Length > 0)
						sb.Append(" ");

					sb.Append(lo.AppStylingParticipant.WebAgent.GetStyleClassString((int)GridStyleRole.FilterOperandDropDown));
				}
				return sb.ToString();									
			}
			return string.Empty;
		}
		

        /// <summary>
        /// Determines how the column filter will search for matching records.
        /// </summary>
        [
        NotifyParentProperty( true ),
        DefaultValue( FilterComparisonType.Default ),
        LocalizedDescription("LD_UltraGridColumn_FilterComparisonType")
        ]
        public FilterComparisonType FilterComparisonType
        {
            get
            {
                // Unset reads as FilterComparisonType.Default, matching the DefaultValue
                // attribute.
                object o = ViewState["FilterComparisonType"];
                
                return( o == null ) ? FilterComparisonType.Default : (FilterComparisonType)o;
            }
            set
            {
                ViewState["FilterComparisonType"] = value;
            }
        }

        /// <summary>
        /// Specifies the type of UI used to present predefined filter values.
        /// </summary>
        [
        NotifyParentProperty( true ),
        DefaultValue( FilterUIType.Default ),
        LocalizedDescription("LD_FilterOptions_P_FilterUIType")
        ]
        public FilterUIType FilterUIType
        {
            get
            {
                // Unset reads as FilterUIType.Default, and CopyFrom copies this value.
                object o = ViewState["FilterUIType"];
                
                return( o == null ) ? FilterUIType.Default : (FilterUIType)o;
            }
            set
            {
                ViewState["FilterUIType"] = value;
            }
        }

        /// <summary>
        /// Determines which location the row is shown either above the header or below the header
        /// when the FilterType is set to FilterTypes.RowFilter
        /// </summary>
        [
        NotifyParentProperty( true ),
        DefaultValue( RowLocation.NotSet ),
        LocalizedDescription("LD_FilterOptions_P_FilterRowView")
        ]
        public RowLocation FilterRowView
        {
            get
            {
                // Unset reads as RowLocation.NotSet, and CopyFrom copies this value.
                object o = ViewState["FilterRowView"];

                return ( o == null ) ? RowLocation.NotSet : ( RowLocation )o;
            }
            set
            {
                ViewState[ "FilterRowView" ] = value;
            }
        }

        /// <summary>
        /// <para>Obsolete - Not currently used. Please set FilterOptionsDefault.FilterUIType to Excel for this functionality.</para>
        /// Specifies when the filtering logic should evaluate the filter expression. Set this property to InputEntry to
        /// only filter when text changes AND the mouse cursor moves away from the drop down list.
        /// </summary>
        [
        Browsable( false ),
        EditorBrowsable( EditorBrowsableState.Never ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        NotifyParentProperty( true ),
        DefaultValue( FilterEvaluationTrigger.NotSet ),
        LocalizedDescription("LD_FilterOptions_P_FilterEvaluationTrigger")
        ]
        public FilterEvaluationTrigger FilterEvaluationTrigger
        {
            get
            {
                // Stored and read the same way as the other enum settings; unset reads as
                // FilterEvaluationTrigger.NotSet.
                object o = ViewState["FilterEvaluationTrigger"];

                return ( o == null ) ? FilterEvaluationTrigger.NotSet : ( FilterEvaluationTrigger )o;
            }
            set
            {
                ViewState["FilterEvaluationTrigger"] = value;
            }
        }

        /// <summary>
        /// Compares the current caption with the built-in constant using ordinal, case-sensitive
        /// string equality. It is true both when nothing is stored and when the stored text equals
        /// the constant exactly. For example, storing "(all)" in lower case makes it false, while
        /// storing "(All)" keeps it true. Every Is...Default property below follows this rule for
        /// its own caption.
        /// </summary>
        internal bool IsAllStringDefault
        {
            get
            {
                return this.AllString == defaultAllString;
            }
        }

        internal bool IsEmptyStringDefault
        {
            get
            {
                return this.EmptyString == defaultEmptyString;
            }
        }

        internal bool IsNonEmptyStringDefault
        {
            get
            {
                return this.NonEmptyString == defaultNonEmptyString;
            }
        }

        internal bool IsEqualsStringDefault
        {
            get
            {
                return this.EqualsString == defaultEqualsString;
            }
        }

        internal bool IsNotEqualsStringDefault
        {
            get
            {
                return this.NotEqualsString == defaultNotEqualsString;
            }
        }

        internal bool IsLikeStringDefault
        {
            get
            {
                return this.LikeString == defaultLikeString;
            }
        }

        internal bool IsNotLikeStringDefault
        {
            get
            {
                return this.NotLikeString == defaultNotLikeString;
            }
        }

        internal bool IsGreaterThanStringDefault
        {
            get
            {
                return this.GreaterThanString == defaultGreaterThanString;
            }
        }

        internal bool IsGreaterThanOrEqualsStringDefault
        {
            get
            {
                return this.GreaterThanOrEqualsString == defaultGreaterThanOrEqualsString;
            }
        }

        internal bool IsLessThanStringDefault
        {
            get
            {
                return this.LessThanString == defaultLessThanString;
            }
        }

        internal bool IsLessThanOrEqualsStringDefault
        {
            get
            {
                return this.LessThanOrEqualsString == defaultLessThanOrEqualsString;
            }
        }

        internal bool IsContainsStringDefault
        {
            get
            {
                return this.ContainsString == defaultContainsString;
            }
        }

        internal bool IsDoesNotContainStringDefault
        {
            get
            {
                return this.DoesNotContainString == defaultDoesNotContainString;
            }
        }

        internal bool IsStartsWithStringDefault
        {
            get
            {
                return this.StartsWithString == defaultStartsWithString;
            }
        }

        internal bool IsDoesNotStartWithStringDefault
        {
            get
            {
                return this.DoesNotStartWithString == defaultDoesNotStartWithString;
            }
        }

        internal bool IsEndsWithStringDefault
        {
            get
            {
                return this.EndsWithString == defaultEndsWithString;
            }
        }

        internal bool IsDoesNotEndWithStringDefault
        {
            get
            {
                return this.DoesNotEndWithString == defaultDoesNotEndWithString;
            }
        }

        /// <summary>
        /// Restores the Layout object's state information based on the saved view state object.
        /// </summary>
        /// <param name="savedState">The previously saved view state.</param>
        /// <exception cref="System.ArgumentException">Thrown when the saved state object doesn't match the current level of the object tree.  I.e., the sub property objects don't have the expected savedState length.</exception>
        [
        EditorBrowsable( EditorBrowsableState.Never ),
        Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public override void LoadViewState( object savedState )
        {
            // Expects the exact array shape that SaveViewState produces. A null state, which
            // SaveViewState returns when there is nothing to save, is a no-op. An array of any
            // length other than eight throws ArgumentException, and an object that is not an
            // object array fails the cast with InvalidCastException.
            object[] ss = null;

            if ( savedState == null )
				return;

            ss = (object[])savedState;

            if ( ss.Length != FilterOptions.expectedViewStateSize )
                throw new ArgumentException( SR.GetString( "LE_InvalidViewstate" ) );

            // Slot 0 is the inherited ViewState bag holding every simple setting and caption.
            if ( ss[ 0 ] != null )
                base.LoadViewState( ss[ 0 ] );

            // Reading the style property creates the style when it is missing, so after loading,
            // the Has property is true for every slot that held data. Null slots leave their
            // styles uncreated.
            if ( ss[ 1 ] != null )
                ((IStateManager)this.FilterDropDownStyle).LoadViewState( ss[ 1 ] );

            if ( ss[ 2 ] != null )
                ((IStateManager)this.FilterHighlightRowStyle).LoadViewState( ss[ 2 ] );

            if ( ss[ 3 ] != null )
                ((IStateManager)this.FilterRowStyle).LoadViewState( ss[ 3 ] );

            // Slots 4 to 7 follow the order item, hover, operand drop-down, button. This is not
            // the declaration order of the fields, and SaveViewState must use the same order.
            if ( ss[ 4 ] != null )
                ((IStateManager)this.FilterOperandItemStyle).LoadViewState( ss[ 4 ] );

            if ( ss[ 5 ] != null )
                ((IStateManager)this.FilterOperandItemHoverStyle).LoadViewState( ss[ 5 ] );

            if ( ss[ 6 ] != null )
                ((IStateManager)this.FilterOperandDropDownStyle).LoadViewState( ss[ 6 ] );

            if ( ss[ 7 ] != null )
                ((IStateManager)this.FilterOperandButtonStyle).LoadViewState( ss[ 7 ] );
        }

        /// <summary>
        /// Saves sub-property objects and any changes made to the current object since the last time 
        /// TrackViewState() was called.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note:</b> For developers who are using the BETA version of the runtime and different than the final, RTM version of the control, please note the following change when migrating persisted viewstate. 
        /// The <b>SaveViewState</b> method is now called <b>SaveControlViewState</b>. When used together with the base <b>LoadViewState</b> method, you should modify your implementation to call the base <b>SaveViewState</b> method rather than <b>LoadViewState</b> for the saved object.
        /// </para>
        /// </remarks>
        /// <returns>A Boxed state object that can be passed to LoadViewState() method of this object's class to populate its member fields.</returns>
        [
        EditorBrowsable( EditorBrowsableState.Never ),
        Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
        ]
        public override object SaveViewState()
        {		
            // Slots for styles that were never created stay null because each one is guarded by
            // its Has check. Reading the properties instead would create empty styles and change
            // what later saves contain.
            object[] savedState = new object[FilterOptions.expectedViewStateSize];

            savedState[ 0 ] = base.SaveViewState();
        
            if(this.HasFilterDropDownStyle)
                savedState[ 1 ] = ((IStateManager)this.FilterDropDownStyle).SaveViewState();

            if(this.HasFilterHighlightRowStyle)
                savedState[ 2 ] = ((IStateManager)this.FilterHighlightRowStyle).SaveViewState();

            if(this.HasFilterRowStyle)
                savedState[ 3 ] = ((IStateManager)this.FilterRowStyle).SaveViewState();

            // Same slot order as LoadViewState: 4 item, 5 hover, 6 operand drop-down, 7 button.
            if ( this.HasFilterOperandItemStyle )
                savedState[ 4 ] = ((IStateManager)this.FilterOperandItemStyle).SaveViewState( );
            if ( this.HasFilterOperandItemHoverStyle )
                savedState[ 5 ] = ((IStateManager)this.FilterOperandItemHoverStyle).SaveViewState( );
            if ( this.HasFilterOperandDropDownStyle )
                savedState[ 6 ] = ((IStateManager)this.FilterOperandDropDownStyle).SaveViewState( );
            if ( this.HasFilterOperandButtonStyle )
                savedState[ 7 ] = ((IStateManager)this.FilterOperandButtonStyle).SaveViewState( );
            // Returns the array as soon as any slot is non-null, and returns null only when all
            // eight are null. Example: base state null and only FilterRowStyle saved gives an
            // array with just slot 3 set. Base state null and no styles gives null, which
            // LoadViewState accepts as nothing to restore.
            for ( int i = 0; i < savedState.Length; i++ )
            {
                if ( savedState[ i ] != null )
                {
                    return savedState;
                }
            }

            return null;
        }

        /// <summary>
        /// Tracks changes to all the sub-property objects after TrackViewState() is called.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Never),
        Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public override void TrackViewState()
        {
            // Only styles that exist now start tracking here. Styles created later are constructed
            // with IsTrackingViewState, which this object reports after base tracking begins.
            base.TrackViewState();
            
            if(this.HasFilterDropDownStyle)
                ((IStateManager)this.FilterDropDownStyle).TrackViewState();

            if(this.HasFilterHighlightRowStyle)
                ((IStateManager)this.FilterHighlightRowStyle).TrackViewState();

            if(this.HasFilterRowStyle)
                ((IStateManager)this.FilterRowStyle).TrackViewState();

            if ( this.HasFilterOperandItemStyle )
                ((IStateManager)this.FilterOperandItemStyle).TrackViewState( );
            if ( this.HasFilterOperandItemHoverStyle )
                ((IStateManager)this.FilterOperandItemHoverStyle).TrackViewState( );
            if ( this.HasFilterOperandDropDownStyle )
                ((IStateManager)this.FilterOperandDropDownStyle).TrackViewState( );
            if ( this.HasFilterOperandButtonStyle )
                ((IStateManager)this.FilterOperandButtonStyle).TrackViewState( );
        }

        /// <summary>
        /// Overrides the base class implementation.
        /// Returns an empty string.
        /// </summary>
        /// <returns>Empty String</returns>
        public override string ToString()
        {
            // Returns an empty string regardless of state.
            return String.Empty;
        }

        /// <summary>
        /// Resets the state of the FilterOptions object.
        /// </summary>
        public override void Reset()
        {
            // Resets the base state, then each style that exists. Styles never created stay absent
            // rather than being created and reset. The Has properties stay true afterwards because
            // the style objects themselves are kept.
            base.Reset();

            if(this.HasFilterDropDownStyle)
                ((Style)this.FilterDropDownStyle).Reset();

            if(this.HasFilterHighlightRowStyle)
                ((Style)this.FilterHighlightRowStyle).Reset();

            if(this.HasFilterRowStyle)
                ((Style)this.FilterRowStyle).Reset();

            if ( this.HasFilterOperandItemStyle )
                ((Style)this.FilterOperandItemStyle).Reset( );
            if ( this.HasFilterOperandItemHoverStyle )
                ((Style)this.FilterOperandItemHoverStyle).Reset( );
            if ( this.HasFilterOperandDropDownStyle )
                ((Style)this.FilterOperandDropDownStyle).Reset( );
            if ( this.HasFilterOperandButtonStyle )
                ((Style)this.FilterOperandButtonStyle).Reset( );
        }

        /// <summary>
        /// Copies the values from the source instance into the current instance.
        /// </summary>
        /// <param name="source">Reference to another instance from which to copy values.</param>
        /// <returns>Reference to the current instance.</returns>
        public FilterOptions CopyFrom( FilterOptions source )
        {
            // Copies exactly these eleven settings, starting with AllowRowFiltering, whose setter
            // may notify the grid. A null source throws NullReferenceException at the first line,
            // before anything has been copied.
            this.AllowRowFiltering = source.AllowRowFiltering;
            this.AllString = source.AllString;
            this.ApplyOnAdd = source.ApplyOnAdd;
            this.EmptyString = source.EmptyString;
            this.NonEmptyString = source.NonEmptyString;
            this.ShowAllCondition = source.ShowAllCondition;
            this.ShowEmptyCondition = source.ShowEmptyCondition;
            this.ShowNonEmptyCondition = source.ShowNonEmptyCondition;
            this.RowFilterMode = source.RowFilterMode;
            this.FilterUIType = source.FilterUIType;
            this.FilterRowView = source.FilterRowView;

            // The destination drop-down style is reset first. If the source has none, the
            // destination keeps an existing but empty drop-down style.
            if(this.HasFilterDropDownStyle)
                ((Style)this.FilterDropDownStyle).Reset();

            // Each style is copied only if the source has created it, so the source gains no new
            // styles. Reading the destination property creates the destination style on demand,
            // which makes its Has property true.
            if( source.HasFilterDropDownStyle )
                this.FilterDropDownStyle.CopyFrom( source.FilterDropDownStyle );

            if( source.HasFilterHighlightRowStyle )
                this.FilterHighlightRowStyle.CopyFrom( source.FilterHighlightRowStyle );

            if( source.HasFilterRowStyle )
                this.FilterRowStyle.CopyFrom(source.FilterRowStyle);

            if ( source.HasFilterOperandDropDownStyle )
                this.FilterOperandDropDownStyle.CopyFrom( source.FilterOperandDropDownStyle );

            if ( source.HasFilterOperandItemHoverStyle )
                this.FilterOperandItemHoverStyle.CopyFrom( source.FilterOperandItemHoverStyle );

            if ( source.HasFilterOperandItemStyle )
                this.FilterOperandItemStyle.CopyFrom( source.FilterOperandItemStyle );

            if ( source.HasFilterOperandButtonStyle )
                this.FilterOperandButtonStyle.CopyFrom( source.FilterOperandButtonStyle );		

            // Returns this instance so calls can be chained.
            return this;
        }

        
        /// <summary>
        /// Drops the references to all styles, the merged caches and both owners. It does not reset
        /// the styles or clear ViewState. Style getters used afterwards create fresh styles, and
        /// with no band or layout those styles are left unregistered.
        /// </summary>
        public void Dispose( )
        {
            this.filterDropDownStyle = null;
            this.filterHighlightRowStyle = null;

            this.filterDropDownStyle = null;
            this.filterDropDownStyleMerged = null;

            this.filterHighlightRowStyleMerged = null;
            
            this.filterRowStyle = null;
            this.filterRowStyleMerged = null;
            
            this.filterOperandDropDownStyle = null;
            this.filterOperandItemStyle = null;
            this.filterOperandItemHoverStyle = null;
            this.filterOperandButtonStyle = null;            

            // With band and lo both cleared, Lo returns null, so the AllowRowFiltering setter no
            // longer notifies a grid and the class-name methods return empty strings.
            this.band = null;
            
            this.lo = null;	
        }


    }
}
