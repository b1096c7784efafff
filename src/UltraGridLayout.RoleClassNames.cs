/*
 * Builds the CSS class strings the grid renders for each style role, resolves the layout's sorting
 * defaults, and releases the layout's styles and child objects. The sort settings live in
 * ViewState with fallbacks, and the internal Resolved properties turn the Default enum members
 * into concrete values. GetObjectRoleClassName builds a role's classes from an explicitly set
 * layout style, or else from the web agent's app-styling class for that role. Many roles first
 * take the classes of a parent role by calling the same method again through
 * AppStylingParticipant. Outside design mode each result is cached in one of two Hashtables,
 * chosen by withParents, so a later call for the same role returns the stored string.
 */
namespace Infragistics.WebUI.UltraWebGrid
{
	using System;
	using System.Xml;
	using System.Xml.XPath;
	using System.Xml.Xsl;
	using System.Xml.Schema;
	using System.Security;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.Design;
	using System.Web.UI.WebControls;
	using System.Text;
	using System.Drawing.Design;
	
	
	using Infragistics.WebUI.Shared;
    
    public partial class UltraGridLayout : IStateManager, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, IXPathDataNavigable, System.Xml.XPath.IXPathNavigable, IParticipateInAppStyling, IDisposable
    {
        #region Infrastructure

        #region SortingAlgorithmDefault

        /// <summary>
        /// Indicates the sorting algorithm used by the Grid when it sorts the rows
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_UltraGridLayout_P_SortingAlgorithmDefault")]
        [System.ComponentModel.DefaultValue(typeof(Infragistics.WebUI.UltraWebGrid.SortingAlgorithm), "QuickSort")]
        [System.ComponentModel.NotifyParentProperty( true )]
        public SortingAlgorithm SortingAlgorithmDefault 
        {
            // An unset value yields QuickSort, the same value the DefaultValue attribute declares,
            // so the getter and the designer's default agree.
            get{ 
                if (this.ViewState["SortingAlgorithmDefault"] != null) return (Infragistics.WebUI.UltraWebGrid.SortingAlgorithm)this.ViewState["SortingAlgorithmDefault"]; 
                return SortingAlgorithm.QuickSort;
            }
            // Storing in ViewState makes the value part of the control's view state rather than a
            // plain field.
            set{ this.ViewState["SortingAlgorithmDefault"] = value; }
        }

        /// <summary>
        /// Maps the Default member to QuickSort and passes every other value through, so a stored
        /// Default resolves to QuickSort while a stored value other than Default is returned
        /// unchanged.
        /// </summary>
        internal SortingAlgorithm SortingAlgorithmResolved
        {
            get
            {
                if (this.SortingAlgorithmDefault == SortingAlgorithm.Default)
                    return SortingAlgorithm.QuickSort;
                return this.SortingAlgorithmDefault;
            }
        }

        /// <summary>
        /// Kept in a plain field rather than ViewState, and hidden from the property browser and
        /// from designer serialization.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public SortRowsCollection SortImplementation 
        {
            get{ return this.sortImplementation; }
            set{ this.sortImplementation = value; }	
        }

        #endregion SortingAlgorithmDefault

        #region SortCaseSensitiveDefault



        /// <summary>
        /// Determines whether rows in the grid are sorted in a case-sensitive manner.
        /// </summary>
        [DefaultValue(typeof(Infragistics.WebUI.Shared.DefaultableBoolean), "Default")]
        [LocalizedCategory("LC_Behavior")]
        [System.ComponentModel.NotifyParentProperty( true )]
        [LocalizedDescription("LD_UltraGridLayout_P_SortCaseSensitiveDefault")]
        public DefaultableBoolean SortCaseSensitiveDefault 
        {
            get
            {
                // When nothing has been stored, the public value stays Default, and the resolution
                // to a concrete value happens in SortCaseSensitiveResolved.
                return this.ViewState["SortCaseSensitiveDefault"] != null
                    ? (DefaultableBoolean)this.ViewState["SortCaseSensitiveDefault"]
                    : DefaultableBoolean.Default;
            }
            set
            {
                this.ViewState["SortCaseSensitiveDefault"] = value;
            }
        }




        /// <summary>
        /// Treats Default as True: an unset or Default value resolves to True, while an explicit
        /// True or False is returned as stored.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal DefaultableBoolean SortCaseSensitiveResolved
        {
            get {
                DefaultableBoolean sorting = this.SortCaseSensitiveDefault;

                if( sorting == DefaultableBoolean.Default )
                    sorting = DefaultableBoolean.True;

                return sorting;
            }
        }

        #endregion SortCaseSensitiveDefault
        #endregion Infrastructure

        #region ((Interface)) IParticipateInAppStyling

        // Class names are cached per role, separately for the results with and without parents.
        string IParticipateInAppStyling.GetObjectRoleClassName( GridStyleRole role, bool withParents )
        {
			// In design mode both caches are bypassed, so the designer recomputes the classes on
			// every call and sees style changes immediately.
			if ( !this.AppStylingParticipant.WebAgent.IsDesignMode )
			{                
				if ( withParents )
				{
					// The caches are created lazily; the store at the end of the method relies on
					// this lookup having run first, because it runs under the same design-mode
					// condition.
					if ( hashedRoles == null ) hashedRoles = new Hashtable();

					// Only a null entry counts as a miss, so a cached empty string is also
					// returned directly without rebuilding.
					if ( hashedRoles[ role ] != null )
						return (string)hashedRoles[ role ];
				}
				else
				{
					if ( hashedRolesLocal == null ) hashedRolesLocal = new Hashtable();

					if ( hashedRolesLocal[ role ] != null )
						return (string)hashedRolesLocal[ role ];
				}
			}
            
			// The branches below add class names to sb one role at a time, putting a single space
			// before a name only when sb already holds text, so the result never starts with a
			// space.
			UltraGridLayout layout = this;
			StringBuilder sb = new StringBuilder();

			// An explicit row style wins; without one, the app-styling class is added only when
			// withParents is true, so a local call with no row style returns an empty string.
			if ( role == GridStyleRole.Item )
			{
				if ( layout.HasRowStyleDefault )
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.RowStyleDefault ) );
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
				}
			}
			else if ( role == GridStyleRole.Alt )
			{
				// Alt first takes the full Item classes unless class-name optimization is on. For
				// example, with optimization off, no row styles, app styling on and withParents
				// true, the result is the Item role class, a space, then the Alt role class.
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Item, withParents ) );

				// When alternate styling is explicitly False, nothing Alt-specific is added, and
				// the result is just the inherited Item classes, or empty under optimization.
				if ( layout.RowAlternateStylingDefault != DefaultableBoolean.False )
				{
					if ( layout.HasRowAlternateStyleDefault )
					{
						if ( sb.Length > 0 )
							sb.Append(" ");
						sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.RowAlternateStyleDefault ) );
					}						
					else if ( this.Grid.EnableAppStylingResolved )
					{
						if ( withParents )
						{
							if ( sb.Length > 0 )
								sb.Append(" ");
							sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
						}
					}
				}
			}
			else if ( role == GridStyleRole.Sel )
			{
				// Same pattern as Item: an explicit selected-row style first, otherwise the Sel
				// role class only when withParents is true.
				if ( layout.HasSelectedRowStyleDefault )
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.SelectedRowStyleDefault ));
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
				}
			}
			else if ( role == GridStyleRole.Header || role == GridStyleRole.HeaderCol )
			{
				// Header and HeaderCol build on Item unless optimization is on; the explicit
				// header style replaces the app-styling classes, it is not added to them.
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Item, withParents ) );

				if ( layout.HasHeaderStyleDefault )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.HeaderStyleDefault ) );					
				}
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
					{
						if  ( sb.Length > 0 )
							sb.Append(" ");
						// HeaderCol also adds the Col role class ahead of its own, so its result
						// ends in the Col class, a space, then the HeaderCol class.
						if ( role == GridStyleRole.HeaderCol )
						{
							sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)GridStyleRole.Col ) );
							sb.Append(" ");
						}
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
					}
				}
			}
			else if ( role == GridStyleRole.SelHeader )
			{
				// SelHeader always starts from the Sel classes, whatever the optimization setting.
				// GetClassName receives false here, and the selected-header style is the only
				// thing added after the Sel classes.
				sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Sel, withParents ) );

				if(HasSelectedHeaderStyleDefault)
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.SelectedHeaderStyleDefault, false ) );					
				}
			}
			else if ( role == GridStyleRole.Footer || role == GridStyleRole.FooterCol )
			{
				// Footer builds on Header, which builds on Item, so with optimization off a footer
				// carries three levels of classes; each recursive result is cached on its own.
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents ) );

				if ( layout.HasFooterStyleDefault )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.FooterStyleDefault ) );					
				}
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
					{
						if  ( sb.Length > 0 )
							sb.Append(" ");
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
					}
				}
			}
			else if ( role == GridStyleRole.Label )
			{
				// Label, the row selector, also builds on Header and uses the row-selector style
				// when one is set.
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents ) );
				if ( layout.HasRowSelectorStyleDefault )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.RowSelectorStyleDefault ) );					
				}
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
					{
						if  ( sb.Length > 0 )
							sb.Append(" ");
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
					}
				}
			}
			else if ( role == GridStyleRole.ExpArea )
			{
				// ExpArea has no app-styling fallback; it always appends the class of
				// RowExpAreaStyleModified, passing withParents on to GetClassName.
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents ) );

				if  ( sb.Length > 0 )
					sb.Append(" ");
				sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.RowExpAreaStyleModified, withParents ) );
			} 
			else if ( role == GridStyleRole.GrpItem )
			{
				// Group-by rows build on Header and follow the same choice between explicit style
				// and role class as the other roles.
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents ) );

				if ( layout.HasGroupByRowStyleDefault )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.GroupByRowStyleDefault ) );
				}
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
					{
						if  ( sb.Length > 0 )
							sb.Append(" ");
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString((int)role ) );
					} 
				}
			} 
			else if ( role == GridStyleRole.SelGrp )
			{
				// SelGrp always starts from the Sel classes, like SelHeader, and then adds the
				// selected group-by row style if one is set.
				sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Sel, withParents ) );

				if( HasSelectedGroupByRowStyleDefault )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.SelectedGroupByRowStyleDefault, false ) );
				}
			}
			else if ( role == GridStyleRole.AddNewBtn )
			{
				if ( Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Item, withParents ) );

				// The Header classes are added only when non-empty, then the add-new button's own
				// style, so the separator logic never leaves a double or trailing space.
				string tmp_CSS = this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents );
				if ( tmp_CSS.Length > 0 )
				{
					if ( sb.Length > 0 ) sb.Append(  " " );
					sb.Append(tmp_CSS);
				}

				if ( layout.AddNewBox.HasButtonStyle )
				{
					tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( layout.AddNewBox.ButtonStyle, true );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}
			}
			else if ( role == GridStyleRole.Edit )
			{
				// Edit cells get either the explicit edit style or, when app styling is on and
				// withParents is true, the Edit role class.
				if ( layout.HasEditCellStyleDefault )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.EditCellStyleDefault ) );
				}
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
					{
						if  ( sb.Length > 0 )
							sb.Append(" ");
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
					}
				}
			} 
			else if ( role == GridStyleRole.GroupBandLabel )
			{
				// This branch reads OptimizeCSSClassNamesOutputResolved on this layout directly.
				// Without a band label style, it adds the role class regardless of
				// EnableAppStylingResolved and withParents.
				if ( !this.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents ) );

				if ( layout.GroupByBox.HasBandLabelStyle )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( layout.GroupByBox.BandLabelStyle, withParents );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}
				else
				{
					if ( sb.Length > 0 ) sb.Append( " " );
					sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
				}
			}
			else if ( role == GridStyleRole.FormulaError )
			{
				// FormulaError builds on Alt, so its chain runs Alt, then Item; only an explicit
				// formula error style is added on top.
				if ( !this.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Alt, withParents ) );

				if ( layout.HasFormulaErrorStyleDefault )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( layout.FormulaErrorStyleDefault, false );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}
			}
			else if ( role == GridStyleRole.FormulaFooterError )
			{
				// FormulaFooterError builds on Footer instead, giving the chain Footer, Header,
				// Item before the formula error style.
				if ( !this.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Footer, withParents ) );

				if ( layout.HasFormulaErrorStyleDefault )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( layout.FormulaErrorStyleDefault, false );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}
			} 
			else if ( role == GridStyleRole.FxdCell )
			{
				// Fixed cells take no parent role classes; the result is empty unless a fixed cell
				// style is set.
				if ( layout.HasFixedCellStyleDefault )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( layout.FixedCellStyleDefault, true );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}
			}
			else if ( role == GridStyleRole.FxdHeader )
			{
				// Fixed headers build on Header and add the fixed header style when one is set.
				if ( !this.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Header, withParents ) );

				if ( this.HasFixedHeaderStyleDefault )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( this.FixedHeaderStyleDefault, true );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}
			}
			else if ( role == GridStyleRole.FxdFooter )
			{
				if ( !this.OptimizeCSSClassNamesOutputResolved )
					sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Footer, withParents ) );

				if ( this.HasFixedHeaderStyleDefault )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( this.FixedHeaderStyleDefault, true );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " " );
						sb.Append( tmp_CSS );
					}
				}

				// The fixed footer style is appended last, after any classes added above it.
				if ( this.HasFixedFooterStyleDefault )
				{
					string tmp_CSS = this.AppStylingParticipant.WebAgent.GetClassName( this.FixedFooterStyleDefault, true );
					if ( tmp_CSS.Length > 0 )
					{
						if ( sb.Length > 0 ) sb.Append( " ");
						sb.Append( tmp_CSS );
					}
				}
			}
			else if ( role == GridStyleRole.Control )
			{
				// Control is the root of the pager chain; the frame style's class is built with
				// the caller's withParents flag.
				if ( layout.HasFrameStyle )
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.FrameStyle, withParents ) );
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
				}
			}
			else if ( role == GridStyleRole.PagerArea )
			{
				// PagerArea always starts from the Control classes, whatever the optimization
				// setting.
				sb.Append( this.AppStylingParticipant.GetObjectRoleClassName( GridStyleRole.Control, withParents ) );

				if ( layout.Pager.HasStyle )
				{
					if  ( sb.Length > 0 )
						sb.Append(" ");
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.Pager.PagerStyle ) );
				}
				else if ( this.Grid.EnableAppStylingResolved )
				{
					if ( withParents )
					{
						if  ( sb.Length > 0 )
							sb.Append(" ");
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
					}
				}
			}
			else if ( role == GridStyleRole.PageCurrent || role == GridStyleRole.PageLink )
			{
				// Page links get only the role class, ignoring withParents, and nothing at all
				// when app styling is off.
				if ( this.Grid.EnableAppStylingResolved )
					sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );		
			}
			else if ( role == GridStyleRole.ActiveBorderTopBottom )
			{
				// The three active border roles return an empty string when activation is not
				// allowed. Otherwise HasActivationObject chooses between the activation object's
				// rendered style and the plain role class.
				if ( layout.ActivationObject.AllowActivation )
				{
					if ( this.HasActivationObject )
						sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.ActivationObject.RenderStyleTB ) );
					else
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
				}
			}
			else if ( role == GridStyleRole.ActiveBorderLeft )
			{
				if ( layout.ActivationObject.AllowActivation )
				{
					if ( this.HasActivationObject )
						sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.ActivationObject.RenderStyleL ) );
					else
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
				}
			}
			else if ( role == GridStyleRole.ActiveBorderRight )
			{
				if ( layout.ActivationObject.AllowActivation )
				{
					if ( this.HasActivationObject )
						sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.ActivationObject.RenderStyleR ) );
					else
						sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
				}
			}
			else if ( role == GridStyleRole.GroupByBox )
			{
				// GroupByBox and AddNewBox never come out empty: they get the box style's class,
				// or else the role class, with no check of EnableAppStylingResolved.
				if ( layout.GroupByBox.HasStyle )
					sb.Append( this.AppStylingParticipant.WebAgent.GetClassName( layout.GroupByBox.BoxStyle ) );
				else
					sb.Append( this.AppStylingParticipant.WebAgent.GetStyleClassString( (int)role ) );
			}
			else if ( role == GridStyleRole.AddNewBox )
			{
				if (layout.AddNewBox.HasStyle)
					sb.Append(this.AppStylingParticipant.WebAgent.GetClassName(layout.AddNewBox.BoxStyle));
				else
					sb.Append(this.AppStylingParticipant.WebAgent.GetStyleClassString((int)role));
			}

			// A role that no branch above matches reaches this point with an empty sb, and outside
			// design mode that empty string is cached like any other result.
			if ( !this.AppStylingParticipant.WebAgent.IsDesignMode )
			{
				if ( withParents )
				{
					// The string is stored first and then read back, so the caller gets the exact
					// instance that later cache hits will return.
					hashedRoles[ role ] = sb.ToString();
					return (string)hashedRoles[ role ];
				}
				else
				{
					hashedRolesLocal[ role ] = sb.ToString();
					return (string)hashedRolesLocal[ role ];
				}
			}

			// Only in design mode does the method return an uncached string.
			return sb.ToString();

        }

        /// <summary>
        /// The layout has no agent of its own and forwards the grid's.
        /// </summary>
        GridWebAgent IParticipateInAppStyling.WebAgent
        {
            get { return this.Grid.WebAgent; }
        }

        /// <summary>
        /// GetObjectRoleClassName is an explicit interface implementation and cannot be called on
        /// the class directly; this property exposes this as the interface, so the branches above
        /// can call the method again and share its caches.
        /// </summary>
        internal IParticipateInAppStyling AppStylingParticipant
        {
            get { return this; }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Releases the styles and the child objects held by the layout.
        /// </summary>
        public void Dispose()
        {
            // Style references are only dropped, not disposed; only the child objects below have
            // Dispose called on them.
            this.frameStyle = null;
            this.rowAlternateStyleDefault = null;
            this.rowAlternateStyleMerged = null;
            this.editCellStyleDefault = null;
            this.footerStyleDefault = null;
            this.footerStyleMerged = null;
            this.headerStyleDefault = null;
            this.headerStyleMerged = null;
            this.rowSelectorStyleDefault = null;
            this.rowSelectorStyleMerged = null;
            this.selectedHeaderStyleDefault = null;
            this.selectedHeaderStyleMerged = null;
            this.rowStyleDefault = null;
            this.rowStyleMerged = null;
            this.groupByRowStyleDefault = null;
            this.groupByRowStyleMerged = null;
            this.selectedGroupByRowStyleDefault = null;
            this.selectedGroupByRowStyleMerged = null;
            this.selectedRowStyleDefault = null;
            this.selectedRowStyleMerged = null;
            this.rowExpAreaStyleDefault = null;
            this.rowExpAreaStyleMerged = null;
            this.rowExpAreaStyleModified = null;
            this.stopperStyle = null;
            this.fixedCellStyleDefault = null;
            this.fixedCellStyleMerged = null;
            this.fixedHeaderStyleDefault = null;
            this.fixedHeaderStyleMerged = null;
            this.fixedFooterStyleDefault = null;
            this.fixedFooterStyleMerged = null;
            this.formulaErrorStyle = null;

            // Each child is disposed when present and then set to null, so a second call finds
            // these fields null and calls Dispose on none of them again.
            if( this.addNewBox != null )
                this.addNewBox.Dispose();
            this.addNewBox = null;

            if( this.groupByBox != null )
                this.groupByBox.Dispose();
            this.groupByBox = null;

            if( this.activationObject != null )
                this.activationObject.Dispose();
            this.activationObject = null;

            if( this.addNewRow != null )
                this.addNewRow.Dispose();
            this.addNewRow = null;

            if( this.bands != null )
                this.bands.Dispose();
            this.bands = null;

            if( this.rows != null )
                this.rows.Dispose();
            this.rows = null;

            if( this.filterOptions != null )
                this.filterOptions.Dispose();
            this.filterOptions = null;

            if( this.pager != null )
                this.pager.Dispose();
            this.pager = null;

            if( this.selectedRows != null )
                this.selectedRows.Dispose();
            this.selectedRows = null;

            if( this.selectedCells != null )
                this.selectedCells.Dispose();
            this.selectedCells = null;

            if( this.selectedColumns != null )
                this.selectedColumns.Dispose();
            this.selectedColumns = null;
        }

        #endregion Dispose

        #region Private helper GroupByColumnComparer class

		/// <summary>
		/// Orders group-by columns: columns of different bands go by band index, and columns of the
		/// same band go by their position in that band's SortedColumns.
		/// </summary>
		private class GroupByColumnComparer : IComparer
		{
			#region IComparer Members

			public int Compare(object x, object y)
			{
				// Both arguments must be columns. The as cast gives null for anything else; two
				// nulls compare equal through the check below, but a single null fails when its
				// Band is read.
				UltraGridColumn c1 = x as UltraGridColumn;
				UltraGridColumn c2 = y as UltraGridColumn;
				
				if ( c1 == c2 )
					return 0;

				UltraGridBand band1 = c1.Band;
				UltraGridBand band2 = c2.Band;

				// Within one band, the positions in SortedColumns decide. For example, if c1 is at
				// position 2 and c2 at position 0, 2.CompareTo(0) is positive, so c1 sorts after
				// c2.
				if ( band1 == band2 )
				{
					SortedColsCollection sortedCols = band1.SortedColumns;

					return sortedCols.IndexOf(c1).CompareTo(sortedCols.IndexOf(c2));
				}
				else
				{
					// Across bands, the lower band index comes first. For example, band1 index 0
					// and band2 index 1 return -1, so c1 precedes c2.
					if (band2.Index < band1.Index)
						return 1;
					else
						return -1;
				}
			}

			#endregion

		}

        #endregion Private helper GroupByColumnComparer class
    }
}
