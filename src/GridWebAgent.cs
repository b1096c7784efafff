using System;
using System.Text;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web;

using Infragistics.WebUI.Shared;


namespace Infragistics.WebUI.UltraWebGrid
{
	#region GridWebAgent Class

	/// <summary>
	/// Helper class that help with application styling specific functionality in a web grid.
	/// </summary>
	public class GridWebAgent : WebAgent
	{

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Sets value to the Control property. Is a Web server control.</param>
		public GridWebAgent( Control control )
			: base( control )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="control">Sets value to the Control property. Is a Web server control.</param>
		/// <param name="styleInfoName">Determines the structure of the style info that will be used when initializing the appstyling cached info.</param>
		public GridWebAgent( Control control, StyleInfoNames styleInfoName )
			: base( control, styleInfoName )
		{
		}

		#endregion // Constructor

		#region Properties Overrides

		#region Grid

		/// <summary>
		/// Gets a reference to the UltraWebGrid control for whom this agent object was created
		/// </summary>
        public UltraWebGrid Grid
		{
			get
			{
				return this.Control as UltraWebGrid;
			}
		}

		#endregion // Grid

		#region StyleSetNameResolved

		/// <summary>
		/// Gets the resolved style set name. The default style set resolves to an empty string.
		/// </summary>
		public override string StyleSetNameResolved
		{
			get
			{
				string styleSetName = base.StyleSetNameResolved;
				if ( styleSetName == "Default" )
					return string.Empty;

				return styleSetName;
			}
		}

		#endregion // StyleSetNameResolved

		#endregion // Properties Overrides

		#region Methods

		#region Private/Internal Methods

		#region Private const string[] roleSelectors

		// Selector formats indexed by the style role.
		//
		private string[] roleSelectors = new string[] {
			".{0}",
			"TBODY.{0} TR TD, THEAD.{0} TR TH, TFOOT.{0} TR TH, TBODY.{0} TR TH",
			"TBODY{0} TR.{1} TD",
			"TBODY{0} TR.{1} TD, TBODY{0} TR TD.{1}, THEAD{0} TR TH.{1}, .{1}",
			"THEAD.{0} TR TH, TFOOT.{0} TR TH, TBODY.{0} TR TH",
			"TFOOT.{0} TR TH",
			"TBODY{0} TR TH.{1}",
			"TBODY{0} TR TH.{1}, TFOOT{0} TR TH.{1}",
			"TBODY{0} TR TH.{1}",
			".{0}",
			".{0}",
			".{0}",
			".{0}",
			"TBODY{0} TR TD.{1}",
			"THEAD{0} TR TH.{1}",
			"TFOOT{0} TR TH.{1}",
			".{0}",
			string.Empty,
			string.Empty,
			"TBODY{0} TR TD.{1}, .{1}",
			"TBODY{0} TR TD.{1}, .{1}",
			"TBODY{0} TR TD.{1}, .{1}",
			string.Empty,
			"TBODY{0} TR TH.{1}",
			string.Empty,
			string.Empty,
			string.Empty,
			string.Empty,
			"TBODY{0} TR TD.{1}",
			"THEAD{0} TR TH.{1}",
			"TFOOT{0} TR TH.{1}",
			"THEAD{0} TR TH.{1}",
			".{0}",
			"TBODY.{0} TR TH",
			"TBODY{0} TR TD.{1}, THEAD{0} TR TH.{1}",
			string.Empty
		};

		#endregion // Private const string[] roleSelectors

		#region RegisterStyle

		/// <summary>
		/// Registers the style of the grid item with
		/// a particular role with the agent.
		/// </summary>
		/// <param name="style">The item style to register.</param>
		/// <param name="role">The style role in the current grid at which to register the style.</param>
		public void RegisterStyle( GridItemStyle style, GridStyleRole role )
		{
			if ( null == style )
				return;

			if ( GridStyleRole.None != role && this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
			{
				string roleSelector = this.roleSelectors[ (int)role ];

				switch( role )
				{
					case GridStyleRole.Alt:
					case GridStyleRole.Sel:
					case GridStyleRole.FxdCell:
					case GridStyleRole.ActiveBorderTopBottom:
					case GridStyleRole.ActiveBorderLeft:
					case GridStyleRole.ActiveBorderRight:
					case GridStyleRole.ItemCell:
					case GridStyleRole.FormulaError:
						string itemClassSelector = string.Empty;
						if ( this.EnableAppStylingResolved )
							itemClassSelector = ".igtbl_" + this.StyleSetNameResolved + GridStyleRole.Item.ToString( );
						else if( Grid.DisplayLayout.HasRowStyleDefault )
							itemClassSelector = "." + this.GetClassName( Grid.DisplayLayout.RowStyleDefault, false );

						roleSelector = string.Format( roleSelector, itemClassSelector, "{0}" );
						break;
				
					case GridStyleRole.Label:
					case GridStyleRole.ExpArea:
					case GridStyleRole.GrpItem:
					case GridStyleRole.FxdHeader:
					case GridStyleRole.FxdFooter:
					case GridStyleRole.GroupBandLabel:
					case GridStyleRole.HeaderCol:
					case GridStyleRole.FooterCol:
					case GridStyleRole.SelHeader:
						string headerClassSelector = string.Empty;
						if ( EnableAppStylingResolved )
							headerClassSelector = ".igtbl_" + this.StyleSetNameResolved + GridStyleRole.Header.ToString( );
						else if ( Grid.DisplayLayout.HasHeaderStyleDefault )
							headerClassSelector = "." + this.GetClassName( Grid.DisplayLayout.HeaderStyleDefault, false );

						roleSelector = string.Format( roleSelector, headerClassSelector, "{0}" );
						break;
				}

				if ( (int)style.Role < this.StyleInfo.RoleInfo.Length )
				{
					this.StyleInfo.RoleInfo[ (int)style.Role ].Selector = roleSelector;

					if ( style.Key != null && style.Key.Length > 0 )
						this.InitializeStyleRole( style, (int)style.Role, style.Key );
					else
						this.InitializeStyleRole( style, (int)style.Role );
				}
				else
				{
					this.InitializeStyle( style, string.Empty, string.Empty, roleSelector, style.Priority );
				}
			}
			else
			{
				if ( (int)style.Role < this.StyleInfo.RoleInfo.Length )
				{
					this.StyleInfo.RoleInfo[ (int)style.Role ].Selector = string.Empty;

					if ( style.Key != null && style.Key.Length > 0 )
						this.InitializeStyleRole( style, (int)style.Role, style.Key );
					else
						this.InitializeStyleRole( style, (int)style.Role );
				}
				else
				{
					this.InitializeStyle( style, string.Empty, string.Empty, string.Empty, style.Priority, style.Key );
				}
			}
		}

		/// <summary>
		/// Registers the style of the grid item with
		/// a particular role with the agent.
		/// </summary>
		/// <param name="style">The item style to register.</param>
		public void RegisterStyle( GridItemStyle style )
		{
			if ( null == style )
				return;

			this.RegisterStyle( style, style.Role );
		}

		#endregion // RegisterStyle

		#region GetClassName

		/// <summary>
		/// Returns the class name for the particular style against which the agent was initialized.
		/// </summary>
		/// <param name="style">The style to be retrieved. This style must have a role defined and be registered with the agent prior to the function being called. Otherwise, an exception is thrown.</param>
		/// <returns>The class name for the style.</returns>
		public string GetClassName( GridItemStyle style )
		{
			return GetStyleClassString( style );
		}

		/// <summary>
		/// Returns the class name for the particular style against which the agent was initialized.
		/// </summary>
		/// <param name="style">The style to be retrieved. This style must have a role defined and be registered with the agent prior to the function being called. Otherwise, an exception is thrown.</param>
		/// <param name="full">The style class.</param>
		/// <returns>The class name for the style.</returns>
		public string GetClassName( GridItemStyle style, bool full )
		{
			if ( full )
				return this.GetClassName( style );
			else
				return this.GetStyleInternalClassString( style );
		}

		#endregion // GetClassName

		#region GetObjectRoleClassName

		/// <summary>
		/// Returns role-based class name of the specified object.
		/// </summary>
		/// <param name="obj">The grid object.</param>
		/// <returns>The role-based class name.</returns>
		public string GetObjectRoleClassName( object obj )
		{
			return this.GetObjectRoleClassName( obj, GridStyleRole.None );
		}

		/// <summary>
		/// Returns role-based class name of the specified object.
		/// </summary>
		/// <param name="obj">The grid object.</param>
		/// <param name="role">The style role.</param>
		/// <returns>The role-based class name.</returns>
		public string GetObjectRoleClassName( object obj, GridStyleRole role )
		{
			UltraGridLayout layout = obj as UltraGridLayout;
			if ( null != layout )
				return layout.AppStylingParticipant.GetObjectRoleClassName( role );

			UltraGridBand band = obj as UltraGridBand;
			if ( null != band )
				return band.AppStylingParticipant.GetObjectRoleClassName( role );

			UltraGridColumn column = obj as UltraGridColumn;
			if ( null != column )
				return column.AppStylingParticipant.GetObjectRoleClassName( role );

			GroupByRow groupByRow = obj as GroupByRow;
			if ( null != groupByRow )
				return groupByRow.AppStylingParticipant.GetObjectRoleClassName( role );

			UltraGridRow row = obj as UltraGridRow;
			if ( null != row )
				return row.AppStylingParticipant.GetObjectRoleClassName( role );

			UltraGridCell cell = obj as UltraGridCell;
			if ( null != cell )
				return cell.AppStylingParticipant.GetObjectRoleClassName( role );

			return string.Empty;
		}

		#endregion // GetObjectRoleClassName

		#region InitializeStyles

		/// <summary>
		/// Initializes the styles for the grid and its elements.
		/// </summary>
		public void InitializeStyles( )
		{
			this.HandleAppStylingInitializeStyles( );
			this.Grid.DisplayLayout.AppStylingParticipant.InitializeStyles( );
		}

		#endregion // InitializeStyles

		#region GetOptimizedClassName

		/// <summary>
		/// Given object and role, returns the class name that is optimized by taking 
		/// into account the parent or child objects. For example, if child element such
		/// as row elements such cell will get the same class names as their parent
		/// elements, they don't need to get the class name in their class as well.
		/// Using this method allows you to reduce the htm output size thus allowing
		/// you to spit out smaller pages to the client's browser and hence more responsive
		/// pages.
		/// </summary>
		/// <param name="obj">The object such as UltraGridColumn, UltraGridRow, UltraGridLayout etc.</param>
		/// <param name="role">The role.</param>
		/// <param name="top">Whether the object is the top place holder for the object. This will always
		/// be true expect for these two cases: obj has to be UltraGridBand and role has to be 
		/// Header, Item, Footer or GrpItem or obj has to be UltraGridLayout and the role has to be
		/// Header or Item.
		/// <example>
		/// obj is UltraGridBand and role is Header and top is true then the html output would look something as follows
		/// "&lt;th class=&quot;GroupBandHeader HeaderHorizontal&quot;&gt;Header&lt;/th&gt;"
		/// obj is UltraGridBand and role is Header and top is false then the html output would look something as follows
		/// "&lt;th&gt;Header&lt;/th&gt;"
		/// obj is UltraGridLayout and role is Header and top is true then the html output would look something as follows
		/// "&lt;table class=&quot;GridHeader ItemHorizontal&quot;&gt;"
		/// obj is UltraGridLayout and role is Header and top is false then the html output would look something as follows
		/// "&lt;table class=&quot;GridHeaderTable&quot;&gt;"
		/// </example>
		/// </param>
		/// <returns>String representing the class name.</returns>
		public string GetOptimizedClassName( object obj, GridStyleRole role, bool top )
		{
			if ( top )
			{
				if ( !this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
					return string.Empty;

				UltraGridLayout layout = obj as UltraGridLayout;
				UltraGridBand band = obj as UltraGridBand;
				if ( null != band )
				{
					StringBuilder res = new StringBuilder( );
					bool isRowRole = GridStyleRole.Header == role
						|| GridStyleRole.Item == role || GridStyleRole.Footer == role
						|| GridStyleRole.GrpItem == role;

					if ( isRowRole )
					{
						string itemClassName = this.GetObjectRoleClassName( band, GridStyleRole.Item );
						if ( itemClassName.Length > 0 )
							res.Append( itemClassName );
					}
					else if ( GridStyleRole.Alt == role )
					{
						string altItemClassName = this.GetObjectRoleClassName( band, GridStyleRole.Alt );
						if ( altItemClassName.Length > 0 )
						{
							if ( res.Length > 0 )
								res.Append( " " );

							res.Append( altItemClassName );
						}
					}

					// Header style applies equally to items, headers, footers and group-by rows.
					if ( isRowRole )
					{
						string headerClassName = this.GetObjectRoleClassName( band, GridStyleRole.Header );
						if ( headerClassName.Length > 0 )
						{
							if ( res.Length > 0 )
								res.Append( " " );

							res.Append( headerClassName );
						}
					}

					if ( GridStyleRole.Footer == role )
					{
						string footerClassName = this.GetObjectRoleClassName( band, GridStyleRole.Footer );
						if ( footerClassName.Length > 0 )
						{
							if ( res.Length > 0 )
								res.Append( " " );

							res.Append( footerClassName );
						}
					}

					if ( res.Length > 0 )
						return res.ToString( );
				}
				else if ( null != layout )
				{
					if ( GridStyleRole.Item == role || GridStyleRole.AddNewBtn == role 
						|| GridStyleRole.GroupBandLabel == role )
					{
						return this.GetObjectRoleClassName( obj, role );
					}
					else if ( GridStyleRole.Header == role )
					{
						StringBuilder res = new StringBuilder( );
						
						string itemClassName = this.GetObjectRoleClassName( layout, GridStyleRole.Item );
						if ( itemClassName.Length > 0 )
							res.Append( itemClassName );

						string headerClassName = this.GetObjectRoleClassName( layout, GridStyleRole.Header );
						if ( headerClassName.Length > 0 )
						{
							if ( res.Length > 0 )
								res.Append( " " );

							res.Append( headerClassName );
						}

						if ( res.Length > 0 )
							return res.ToString( );
					}
				}
			}
			else
			{
				if ( this.Grid.DisplayLayout.OptimizeCSSClassNamesOutputResolved )
				{
					if ( GridStyleRole.Label == role || GridStyleRole.ExpArea == role
						|| GridStyleRole.GrpItem == role 
						|| GridStyleRole.FormulaError == role
						|| GridStyleRole.HeaderCol == role || GridStyleRole.FooterCol == role )
					{
						return this.GetObjectRoleClassName( obj, role );
					}

					return string.Empty;
				}

				return this.GetObjectRoleClassName( obj, role );
			}

			return string.Empty;
		}

		#endregion // GetOptimizedClassName 

		#endregion // Private/Internal Methods

		#endregion // Methods
	}

	#endregion // GridWebAgent Class
}
