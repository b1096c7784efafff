using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Web.UI;
using System.Xml.XPath;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// The UltraGridLayout object defines the properties used to layout the UltraGrid.
	/// </summary>
	public partial class UltraGridLayout : IStateManager, Util.Serialization.ISupportPresetSerialization, IXPathDataNavigable, IXPathNavigable, IParticipateInAppStyling, IDisposable
	{
		[
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyleDefault"),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			NotifyParentProperty(true),
			PersistenceMode(PersistenceMode.InnerProperty),
			DefaultValue(null),
			Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))
		]
		public GridItemStyle FormulaErrorStyleDefault
		{
			get
			{
				if (this.formulaErrorStyle == null)
				{
					this.formulaErrorStyle = new GridItemStyle(this.IsTrackingViewState, this.Grid);
					this.AppStylingParticipant.PreRegisterStyle(this.formulaErrorStyle, null, GridStyleRole.FormulaError, PRI_FormulaError);
				}
				return this.formulaErrorStyle;
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)
		]
		public bool HasFormulaErrorStyleDefault
		{
			get
			{
				return (this.formulaErrorStyle != null);
			}
		}

		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			Browsable(false)
		]
		public GridItemStyle FormulaErrorStyleDefaultResolved
		{
			get
			{
				return this.FormulaErrorStyleDefault;
			}
		}
		internal IDictionary GroupByColumnRegistry
		{
			get
			{
				if (this.groupByColumns == null)
				{
					this.groupByColumns = new SortedList(new GroupByColumnComparer());
					this.PrePopulateGroupByColumns(this.Rows);
				}
				return this.groupByColumns;
			}
		}

		private void PrePopulateGroupByColumns(RowsCollection rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				UltraGridRow row = rows[i];
				GroupByRow groupByRow = row as GroupByRow;
				if (groupByRow != null)
				{
					UltraGridColumn column = groupByRow.Column;
					if (column != null && !this.groupByColumns.Contains(column))
					{
						this.RegisterGroupByColumn(column);
					}
				}
				if (row.HasChildRows)
				{
					this.PrePopulateGroupByColumns(row.Rows);
				}
			}
		}

		internal UltraGridColumn NextGroupByColumn(UltraGridColumn currentGroupByColumn)
		{
			int i = this.groupByColumns.IndexOfKey(currentGroupByColumn) + 1;
			if (1 <= i && i < this.groupByColumns.Count)
				return (UltraGridColumn)this.groupByColumns.GetKeyList()[i];
			else
				return null;
		}

		internal UltraGridColumn FirstGroupByColumn(UltraGridBand currentBand)
		{
			UltraGridColumn firstCol = null;
			int firstSortOrder = Int32.MaxValue;
			SortedList registry = this.GroupByColumnRegistry as SortedList;
			foreach (UltraGridColumn col in currentBand.Columns)
			{
				int sortOrder = registry.IndexOfKey(col);
				if (-1 != sortOrder && sortOrder < firstSortOrder)
				{
					firstSortOrder = sortOrder;
					firstCol = col;
				}
			}
			return firstCol;
		}

		internal UltraGridColumn LastGroupByColumn(UltraGridBand currentBand)
		{
			int lastSortOrder = Int32.MinValue;
			UltraGridColumn lastCol = null;
			SortedList registry = this.GroupByColumnRegistry as SortedList;
			foreach (UltraGridColumn col in currentBand.Columns)
			{
				int sortOrder = registry.IndexOfKey(col);
				if (-1 != sortOrder && sortOrder > lastSortOrder)
				{
					lastSortOrder = sortOrder;
					lastCol = col;
				}
			}
			return lastCol;
		}

		internal UltraGridColumn PrevGroupByColumn(UltraGridColumn currentGroupByColumn)
		{
			int i = this.groupByColumns.IndexOfKey(currentGroupByColumn) - 1;
			if (i >= 0)
				return (UltraGridColumn)this.groupByColumns.GetKeyList()[i];
			else
				return null;
		}

		internal bool IsGroupKnown(UltraGridColumn groupedColumn)
		{
			return this.GroupByColumnRegistry.Contains(groupedColumn);
		}

		internal void RegisterGroupByColumn(UltraGridColumn groupedColumn)
		{
			System.Collections.IDictionary registry = this.GroupByColumnRegistry;

			object tmp = registry[groupedColumn];
			registry[groupedColumn] = (tmp == null ? 1 : 1 + (int)tmp);
		}

		internal void UnRegisterGroupByColumn(UltraGridColumn ungroupedColumn)
		{
			System.Collections.IDictionary registry = this.GroupByColumnRegistry;
			object tmp = registry[ungroupedColumn];
			if (tmp != null)
			{
				int newCount = (int)tmp - 1;
				if (newCount > 0)
				{
					registry[ungroupedColumn] = newCount;
				}
				else
				{
					registry.Remove(ungroupedColumn);
				}
			}
		}

		System.Xml.XPath.XPathNavigator System.Xml.XPath.IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;

			return (string)this.xpathAttributes[name];
		}

		int IXPathDataNavigable.GetAttributeIndex(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return -1;

			int i = 0;
			foreach (string key in this.xpathAttributes.Keys)
			{
				if (key == name)
					return i;

				i++;
			}

			return -1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;

			int i = 0;
			foreach(string key in this.xpathAttributes.Keys)
			{
				if (i == index)
					return (string)this.xpathAttributes[key];

				i++;
			}
			return null;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;

			int i = 0;
			foreach(string key in this.xpathAttributes.Keys)
			{
				if (i == index)
					return key;

				i++;
			}
			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get
			{
				if (this.xpathAttributes == null)
					this.GenerateAttributes();

				return this.xpathAttributes.Count > 0;
			}
		}

		private void GenerateAttributes()
		{
			RenderDHTMLGrid renderer = (RenderDHTMLGrid)this.Grid.getRenderer(false);

			this.xpathAttributes = new Hashtable();

			if (this.UseFixedHeaders)
			{
				this.xpathAttributes["UseFixedHeaders"] = this.UseFixedHeaders.ToString();

				if (this.ScrollLeft > 0)
				{
					this.xpathAttributes["fixedScrollLeft"] = "left:" + this.ScrollLeft.ToString() + "px;";
				}
			}

			if (this.TableLayout != TableLayout.Auto)
			{
				this.xpathAttributes["TableLayout"] = ((int)this.TableLayout).ToString();
			}

			if (this.Grid.DocumentType == RenderDtdType.Xhtml10Transitional ||
				this.Grid.DocumentType == RenderDtdType.Xhtml11Strict)
			{
				this.xpathAttributes["IsXhtml"] = "True";
			}

			// add attributes that are not defaults
			PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(this);
			foreach (PropertyDescriptor prop in properties)
			{
				if (((IXPathDataNavigable)this).GetAttributeIndex(prop.Name) >= 0)
					continue;

				bool innerProperty = false;
				PersistenceModeAttribute persAttr = prop.Attributes[typeof(PersistenceModeAttribute)] as PersistenceModeAttribute;
				if (persAttr != null)
					innerProperty = persAttr.Mode == PersistenceMode.InnerProperty;

				if (!innerProperty)
				{
					if (prop.ShouldSerializeValue(this) && prop.Converter.CanConvertTo(typeof(string)))
					{
						string value = prop.Converter.ConvertToInvariantString(prop.GetValue(this));
						if (!UltraWebGrid.IsNullOrEmpty(value))
							this.xpathAttributes[prop.Name] = value;
					}
				}
			}
		}

		string IXPathDataNavigable.LocalName
		{
			get
			{
				return "UltraGridLayout";
			}
		}

		string IXPathDataNavigable.Value
		{
			get
			{
				return null;
			}
		}

		XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get
			{
				return false;
			}
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			return this;
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			if (this.Bands != null && this.Bands.Count > 0)
				return this.Bands;

			if (this.Rows != null && this.Rows.Count > 0)
				return this.Rows;

			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.Grid;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			return null;
		}


		/// <summary>
		/// Determines the behavior of the 'TITLE' attribute on specified on the grid cells.
		/// </summary>
		[
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraGridLayout_P_CellTitleModeDefault"),
			NotifyParentProperty(true),
			DefaultValue(CellTitleMode.NotSet)
		]
		public virtual CellTitleMode CellTitleModeDefault
		{
			get
			{
				object o = this.ViewState["CellTitleModeDefault"];
				if (o != null)
					return (CellTitleMode)o;
                else return CellTitleMode.NotSet;
			}
			set
			{
				this.ViewState["CellTitleModeDefault"] = value;
			}
		}
        internal virtual CellTitleMode CellTitleModeResolved
        {
            get
            {
		    CellTitleMode mode = this.CellTitleModeDefault;
				switch(mode)
				{
					case (CellTitleMode.NotSet):
						// "If TITLE is not set in a column, cells only show TITLE when the cell value overflows."
						mode = CellTitleMode.OnOverflow;
						break;
				}
		    return mode;
            }
        }

		/// <summary>
		/// Indicates whether a 'title' attribute will be specified on a cell's element.
		/// This will indicate to the browser that it should show a popup of the text in that
		/// cell if the cursor is over the cell.
		/// </summary>
		[
			LocalizedCategory("LC_Appearance"),
			LocalizedDescription("LD_UltraGridLayout_P_HeaderTitleModeDefault"),
			NotifyParentProperty(true),
			DefaultValue(CellTitleMode.NotSet)
		]
		public virtual CellTitleMode HeaderTitleModeDefault
		{
			get
			{
				object o = this.ViewState["HeaderTitleModeDefault"];
				if (o != null)
					return (CellTitleMode)o;
                else return CellTitleMode.NotSet;
			}
			set
			{
				this.ViewState["HeaderTitleModeDefault"] = value;
			}
		}


		/// <summary>
		/// Indicates whether to optimize the output of the CSS class names that
		/// are generated dynamically at runtime. If the value is True, each object
		/// will have the same CSS class name and style out put for it as is rendered
		/// in the design time. If the value is False, the CSS class names will be 
		/// different for each row, header, footer and cell objects depending on the 
		/// styles that they use.
		/// </summary>
		[
			LocalizedDescription("LD_UltraGridLayout_P_OptimizeCSSClassNamesOutput"),
			NotifyParentProperty(true),
			DefaultValue(DefaultableBoolean.Default)
		]
		public DefaultableBoolean OptimizeCSSClassNamesOutput
		{
			get
			{
				if (this.ViewState["OptimizeCSSClassNamesOutput"] != null)
					return (DefaultableBoolean)this.ViewState["OptimizeCSSClassNamesOutput"];
				else
					return DefaultableBoolean.Default;
			}
			set
			{
				if (value == DefaultableBoolean.Default)
					this.ViewState.Remove("OptimizeCSSClassNamesOutput");
				else
					this.ViewState["OptimizeCSSClassNamesOutput"] = value;
			}
		}

		/// <summary>
		/// Returns boolean value indicating whether the OptimizeCSSClassNamesOutput 
		/// value has been set to 'True' or 'False'. If the value is 'True', class 
		/// naming for rows, header and cells will use one common class for rows, one for 
		/// headers and one for cells.If the value is False, they will use a separate 
		/// class name for each of them. The actual rendering of properties will happen
		/// at one central place.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			NotifyParentProperty(true),
			LocalizedDescription("LD_UltraGridLayout_P_OptimizeCSSClassNamesOutputResolved")
		]
		public bool OptimizeCSSClassNamesOutputResolved
		{
			get
			{
				if (this.Grid.WebAgent.IsDesignMode || this.Grid.DropDownCombo)
					return false;
				else
				{
					switch (this.OptimizeCSSClassNamesOutput)
					{
						case DefaultableBoolean.True:
							return true;
						case DefaultableBoolean.False:
							return false;
						default:
							return this.OptSelectRow; // which in turn may be false
					}
				}
			}
		}

		/// <summary>
		/// Indicates whether summaries and regular rows are rendered with alternating background styles.  If this is false 
		/// then alternating styles are not rendered.
		/// </summary>
		[
			LocalizedDescription("LD_UltraGridLayout_P_RowAlternateStylingDefault"),
			NotifyParentProperty(true),
			DefaultValue(DefaultableBoolean.True)
		]
		public DefaultableBoolean RowAlternateStylingDefault
		{
			get
			{
				if (this.ViewState["RowAlternateStylingDefault"] != null)
					return (DefaultableBoolean)this.ViewState["RowAlternateStylingDefault"];
				else
					return DefaultableBoolean.True;
			}
			set
			{
				if (value == DefaultableBoolean.True)
					this.ViewState.Remove("RowAlternateStylingDefault");
				else
					this.ViewState["RowAlternateStylingDefault"] = value;
			}
		}

		#region IParticipateInAppStyling

		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority, string key)
		{
			// remove the old style from our list
			if (oldStyle != null)
			{
				ArrayList styles = this.preregStyles;
				if (styles != null)
				{
					foreach (object o in styles)
					{
						GridItemStyle gis = o as GridItemStyle;
						if (gis == oldStyle)
						{
							styles.Remove(gis);
							break;
						}
					}
				}
			}

			// add the new style
			if (style == null)
				return;

			style.Role = role;
			style.Priority = priority;
			style.Key = key;

			if (this.preregStyles == null)
				this.preregStyles = new ArrayList();

			int index = 0;
			for (; index < this.preregStyles.Count && ((GridItemStyle)this.preregStyles[index]).Priority <= priority; index++) ;

			this.preregStyles.Insert(index, style);
		}

		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority)
		{
			this.AppStylingParticipant.PreRegisterStyle(style, oldStyle, role, priority, null);
		}

		void IParticipateInAppStyling.PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle)
		{
			// by default just use the role of the style that was assigned (so the existing setter code can be used)
			
			//  GridItemStyle style and GridItemStyle oldStyle null ref fix!
			if (style == null)
				return;

			this.AppStylingParticipant.PreRegisterStyle(style, oldStyle, style.Role, UltraGridLayout.PRI_Default);
		}

		void IParticipateInAppStyling.InitializeStyles()
		{
			if (this.Grid.Client.IsFirefox || this.Grid.Client.IsNetscape || this.Grid.Client.IsIEStandards)
			{
				/* Perf fix - Slow HTML Layout in Firefox
				 * setting overflow visible in Firefox 1.0 and higher makes the Layout control slow.*/
				StringBuilder customRulesInternal = new StringBuilder(256);
				this.RowStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.RowStyleDefault.CustomRules, "overflow:hidden;");
				if (!this.MergeStyles)
				{
					this.FooterStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.FooterStyleDefault.CustomRules, "overflow:hidden;");
					this.GroupByRowStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.GroupByRowStyleDefault.CustomRules, "overflow:hidden;");
					this.HeaderStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.HeaderStyleDefault.CustomRules, "overflow:hidden;");
					this.RowAlternateStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.RowAlternateStyleDefault.CustomRules, "overflow:hidden;");
					this.SelectedGroupByRowStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.SelectedGroupByRowStyleDefault.CustomRules, "overflow:hidden;");
					this.SelectedHeaderStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.SelectedHeaderStyleDefault.CustomRules, "overflow:hidden;");
					this.SelectedRowStyleDefault.CustomRules = GridRendererBase.concat(customRulesInternal, this.SelectedRowStyleDefault.CustomRules, "overflow:hidden;");
				}
			}

			// Only needed to run when running at runtime.
			if (!this.Grid.IsDesign && ! this.Grid.WebAgent.EnableAppStylingResolved)
			{
				/* Perf fix - Header font bold is slowing down render.
					 * Clean up the markup for bold headers and set "normal" font weight
					 *          
					 *      1. header style not empty
					 *      2. Bold is set
					 */
						
				// If header is not bold, but another font-weight is explicity set, we
				// should allow that (i.e. if they set font-weight:black and not
				// font-weight:bold, they mean it :)
				// Note: This will cause the check for the IE edge case to hit in 
				// performance.
				if (!this.HeaderStyleDefault.Font.Bold && !this.HeaderStyleDefault.IsEmpty(true) && this.HeaderStyleDefault.CustomRules.IndexOf("font-weight") == -1)
				{	
					this.HeaderStyleDefault.CustomRules = "font-weight:normal;" + this.HeaderStyleDefault.CustomRules;
				}

				// Due to the way rows and cells work in the HTML 
				// control, we no longer support the border-width:0px by default. 
				// Since the borders are now rendered with the selector, we can't 
				// call relatively just the width...so we'll strip that if it
				// exists and prepend the appropriate width if not specified
				//
				this.RowStyleDefault.CustomRules = this.CleanUpCustomRuleBorders(this.RowStyleDefault.CustomRules);
						
				// Remove the gridlines depending on the type specified.
				if (this.GridLinesDefault == UltraGridLines.None)
				{
					// Only prepend this if not set already
					if (this.RowStyleDefault.CustomRules.IndexOf("border-width") == -1)
						this.RowStyleDefault.CustomRules += "border-width:0px;";
				}
				else if (this.GridLinesDefault == UltraGridLines.Horizontal)
				{
					// Only prepend this if not set already
					if (this.RowStyleDefault.CustomRules.IndexOf("border-left-width") == -1)
						this.RowStyleDefault.CustomRules += "border-left-width:0px;";
					if (this.RowStyleDefault.CustomRules.IndexOf("border-right-width") == -1)
						this.RowStyleDefault.CustomRules += "border-right-width:0px;";
				}
				else if (this.GridLinesDefault == UltraGridLines.Vertical)
				{
					// Only prepend this if not set already
					if (this.RowStyleDefault.CustomRules.IndexOf("border-top-width") == -1)
						this.RowStyleDefault.CustomRules += "border-top-width:0px;";
					if (this.RowStyleDefault.CustomRules.IndexOf("border-bottom-width") == -1)
						this.RowStyleDefault.CustomRules += "border-bottom-width:0px;";
				}
			}	

			if (this.Grid.Client.IsIE)
			{
				StringBuilder sb = new StringBuilder(128);
				sb.Append("\r\n\t@media print");
				sb.Append("{");

				sb.Append(string.Concat("#", this.Name, "_main, #", this.Name, "_div"));
				sb.Append("{");

				if ( grid.Client.IsIE6 || grid.Client.IsIE7 )
					sb.Append("overflow: visible !important;");
				else
					// page scroll fix
					sb.Append( "width:auto !important; height:auto !important; overflow: visible !important;" );
				
				sb.Append("}");
				sb.Append("}");

				this.Grid.WebAgent.AddExtraCssBlock(sb.ToString());
			}

			if (!this.HasRowExpAreaStyleModified)
			{
				// apply the expansion area border
				this.AppStylingParticipant.PreRegisterStyle(this.RowExpAreaStyleModified, null, GridStyleRole.ExpArea, PRI_ExpArea);
			}

			if (this.preregStyles != null && this.preregStyles.Count > 0)
			{
				// now, go thru and register all of the styles
				for (int i = 0; i < this.preregStyles.Count; i++)
				{
					this.Grid.WebAgent.RegisterStyle(this.preregStyles[i] as GridItemStyle);
				}

				if (!this.AppStylingParticipant.WebAgent.IsDesignMode && !UltraGridLayout.IsDocumentExporting)
				{
					this.preregStyles.Clear();
					this.preregStyles = null;
				}
			}

			string parentClassSelector = String.Empty;
			if (this.Grid.EnableAppStylingResolved)
				parentClassSelector = ".igtbl_" + this.AppStylingParticipant.WebAgent.StyleSetNameResolved + GridStyleRole.Item.ToString();
			else if (this.HasRowStyleDefault)
				parentClassSelector = "." + this.Grid.WebAgent.GetClassName(this.RowStyleDefault, false);

			if (OptimizeCSSClassNamesOutputResolved)
			{
				// Added a new unused style class to reset our custom styles that get included
				// for row cells so they don't conflict with non row cells.
				this.AppStylingParticipant.WebAgent.InitializeStyle(this.StopperStyle,
					string.Empty, string.Empty, 
					
					// Rendering it as a comma delimited list so that it works in Mozilla
					string.Format("TBODY{0} TR TD.{1}, THEAD{0} TR TH.{1}, TFOOT{0} TR TH.{1}, .{1}", parentClassSelector, "{0}"),

					UltraGridLayout.PRI_High);
			}

			if (this.ActivationObject.AllowActivation)
			{
				this.AppStylingParticipant.WebAgent.RegisterStyle(this.ActivationObject.RenderStyleTB, GridStyleRole.ActiveBorderTopBottom);
				this.AppStylingParticipant.WebAgent.RegisterStyle(this.ActivationObject.RenderStyleL, GridStyleRole.ActiveBorderLeft);
				this.AppStylingParticipant.WebAgent.RegisterStyle(this.ActivationObject.RenderStyleR, GridStyleRole.ActiveBorderRight);
			}

			this.AppStylingParticipant.WebAgent.InitializeStyleRole(this.GroupByBox.BoxStyle, (int)GridStyleRole.GroupByBox);
			this.AppStylingParticipant.WebAgent.InitializeStyleRole(this.AddNewBox.BoxStyle, (int)GridStyleRole.AddNewBox);

			for (int i = 0; i < this.Bands.Count; i++)
			{
				this.Bands[i].AppStylingParticipant.InitializeStyles();
			}

			if (this.preregRowStyles != null && this.preregRowStyles.Count > 0)
			{
				// now, go thru and register all of the row styles with the refactored agent
				for (int i = 0; i < this.preregRowStyles.Count; i++)
				{
					this.Grid.WebAgent.RegisterStyle(this.preregRowStyles[i] as GridItemStyle);
				}

				if (!this.AppStylingParticipant.WebAgent.IsDesignMode)
				{
					this.preregRowStyles.Clear();
					this.preregRowStyles = null;
				}
			}
		}

		private string CleanUpCustomRuleBorders(string customRules)
		{
			string returnString = customRules;
			returnString = returnString.Replace("border-width:0px;", string.Empty);
			returnString = returnString.Replace("border-left-width:0px;", string.Empty);
			returnString = returnString.Replace("border-right-width:0px;", string.Empty);
			returnString = returnString.Replace("border-top-width:0px;", string.Empty);
			returnString = returnString.Replace("border-bottom-width:0px;", string.Empty);

			return returnString;
		}

		string IParticipateInAppStyling.GetObjectRoleClassName(GridStyleRole role)
		{
			return this.AppStylingParticipant.GetObjectRoleClassName(role, true);
		}
		#endregion //IParticipateInAppStyling
	}
}
