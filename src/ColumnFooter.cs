using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Infragistics.WebUI.CalcEngine;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.UltraWebGrid;
using System.Xml;
using System.Collections.Generic;
using System.Text;
using System.Web;




namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Column footers can be placed at the top and the bottom of a band, and the UltraWebGrid supports up to
	/// three rows of footers in each location. ColumnFooters can be configured to summarize the data in the 
	/// vertically aligned cells using several built-in functions, or you can specify your own formulas.
	/// </summary>
	/// <remarks>
    /// <p class="body">
	/// With the exception of daisy-chain summaries, where summary cells across columns are inter-related, summaries
	/// simply evaluate a single column of data in the band from top to bottom.
	/// </p>
    /// </remarks>
    /// <remarks>
    ///<p class="head">Support for Templates:</p>
    ///<p class="body">
    /// ColumnFooter has support for TemplatedColumn. You can set FooterTemplate property of TemplatedColumn on a specific column, to which this ColumnFooter object belongs. If collection bound
    /// to the grid has placeholders in its remotely available schema, then you can use these placeholders within the template, which
    /// will be replaced with the summary of the collection bound to grid.
    ///</p>
    ///<p class="body">
    /// Placeholders used within the template Could either be one of system variables or some expression specified in Formula property of ColumnFooter object.
    /// System variables are provided to easily get some commonly used values.
    ///</p>
    ///<p class="body">
    /// Supported system variables are as follows:
    ///</p>
    ///<p class="body">
    /// • Sum:- Sum of all records within the grid or all records within the band of grid, if group-by is defined.
    /// </p>
    ///<p class="body">• Min:- Minimum value among all records within the grid or group.</p>
    ///<p class="body">• Max:- Maximum value among all records within the grid or group.</p>
    ///<p class="body">• Average:- Average of all records within the grid or Group to which this band belongs, if group-by is defined.</p>
    ///<p class="body">• Count:- Count of all records within the grid or all records within the band of grid, if group-by is defined.</p>
    ///<p class="body">• DistinctCount:- Count of all distinct items within the grid or group.</p>
    ///<p class="example">E.g. : Let us consider that you have defined three column footers on some columns in band 0 ( No group-by has been defined yet ), and your template is as follows</p>
    ///<p class="example">&lt;Template&gt;&lt;span style="color:red;font-weight:bold;font-size:x-small;"&gt; &lt;%Sum%&gt; &lt;/span&gt;&lt;/Template&gt;</p>
    ///<p class="example">In this case each footer will show its footer value </p>
    ///</remarks>
    ///<remarks>
    /// If you are assigning these templates from design time you need to prefix "T:" to each template, indicating that this string should be interpreted as a template.
    ///</remarks>
    ///<remarks>
	/// <seealso cref="UltraGridColumn.Footer"/>
	/// <seealso cref="SummaryInfo"/>
    /// <seealso cref="TemplatedColumn"/>
	///</remarks>
    ///<remarks>
    /// Alternatively, you can use placeholders in the templates in the form of "%&lt;ColumnName&gt;%", where ColumnName is the collection header's name of a column in the 
    /// collection bound to grid.
    /// For more info please take a look at <see cref="TemplatedColumn"/>
    ///</remarks>
	[ ToolboxItem( false ),
	TypeConverter( typeof( ExpandableObjectConverter ) )]
	public class ColumnFooter : HeaderBase, IFormulaProvider
	{
		private GridItemStyle styleMerged;

		private FormulaHolder formulaHolder;
		private FooterReference calcReference;
		private bool isInitialized;
		private String deferredFormula;

		private GridItemStyle formulaErrorStyle = null;
		private GridItemStyle formulaErrorStyleMerged = null;
		
		// constructors
		/// <summary>
		/// Initializes a new instacne of the ColumnFooter class.
		/// </summary>
		public ColumnFooter()
		{
		}

		/// <summary>
		/// Initializes a new instacne of the ColumnFooter class.
		/// </summary>
		public ColumnFooter(Boolean bTrack) : base(bTrack)
		{
		}

		internal FooterReference CalcReference
		{
			get
			{
				if (this.calcReference == null && this.Layout != null)
				{
					this.calcReference = new FooterReference(this);
				}
				return this.calcReference;
			}
		}

		// properties

		/// <summary>
		/// Gets or sets the forumla used to summarize the column. A formula can either be one of the
		/// specified Excel formulas supported, or it can reference other summary cells in the band or
		/// layout.
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_P_FooterFormula")]
		[NotifyParentProperty(true), 
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		Editor("Infragistics.WebUI.UltraWebCalcManager.Design.FormulaUITypeEditor, Fensarix.WebUI.UltraWebCalcManager.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.Attribute),
		Browsable(true)]
		public String Formula
		{
			get
			{
				this.FormulaHolder.Formula = this.ViewState["Formula"] as string;
				return this.FormulaHolder.Formula;
			}
			set
			{				
					if ( value != this.FormulaHolder.Formula )
					{
						if (isInitialized)
						{
							this.FormulaHolder.Formula = value;
							this.ViewState["Formula"] = value;

							this.ReAddFormulaToCalcNetwork();							
						}
						else
						{
							this.deferredFormula = value;
						}
					}
				}
			}

        internal FormulaHolder FormulaHolder
        {
            get
            {
                if (this.formulaHolder == null)
                {
                    this.formulaHolder = new FormulaHolder(this);
                }

                return formulaHolder;
            }
        }

		/// <summary>
		/// Style used to indicate the cell has a Formula error condition.
		/// </summary>
        [Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        PersistenceMode(PersistenceMode.InnerProperty),
        LocalizedCategory("LC_Appearance"), 
        LocalizedDescription("LD_UltraWebGrid_P_FormulaErrorStyle"),
        NotifyParentProperty(true),
        DefaultValue(null)]
		public GridItemStyle FormulaErrorStyle
		{			
			get
			{
				if (this.formulaErrorStyle == null)
				{
					this.formulaErrorStyle = new GridItemStyle(this.IsTrackingViewState);

					if (this.Column != null)
						this.Column.AppStylingParticipant.PreRegisterStyle(this.formulaErrorStyle, null, GridStyleRole.FormulaError, 300);
				}

				return this.formulaErrorStyle;
			}
		}

		/// <summary>
		/// Gets the formula error style merged with the style inherited from the band and/or layout.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal GridItemStyle FormulaErrorStyleMerged
		{
			get
			{
				if (this.formulaErrorStyleMerged == null)
				{
					this.formulaErrorStyleMerged = new GridItemStyle();

					if (this.HasFormulaErrorStyle)
					{
						this.formulaErrorStyleMerged.CopyFrom(this.FormulaErrorStyle);
					}

					// the style values are not set do not merge anything, an empty (unfilled) 
					// style implies a merge of its parent and grandparent
					if (this.Column.Band.Layout.MergeStyles)
					{
						this.formulaErrorStyleMerged.MergeWith(this.Column.Band.FormulaErrorStyleMerged);
					}
				}

				return this.formulaErrorStyleMerged;
			}
			set
			{
				this.formulaErrorStyleMerged = value;
			}
		}
		/// <summary>
		/// Not used in column footers.
		/// </summary>
		[Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),		
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Infragistics.WebUI.WebControls.Image Image
		{
			get { return base.Image; }
		}
		/// <summary>
		/// Gets a value indicating if the property has been set.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasFormulaErrorStyle
		{
			get { return this.formulaErrorStyle != null; }
		}

		/// <summary>
		/// Gets the resolved FormulaErrorStyle. Unlike other styles exposed by the UltraWebGrid the
		/// FormulaErrorStyle can be cascaded between the layout, band and column.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridItemStyle FormulaErrorStyleResolved
		{
			get
			{
				if (this.HasFormulaErrorStyle)
				{
					return this.FormulaErrorStyle;
				}
				if (this.Column.HasFormulaErrorStyle)
				{
					return this.Column.FormulaErrorStyle;
				}
				if (this.Column.Band.HasFormulaErrorStyle)
				{
					return this.Column.Band.FormulaErrorStyle;
				}
				return this.Column.Band.Layout.FormulaErrorStyleDefault;
			}
		}

		internal bool HasCalcReference
		{
			get { return (null != this.calcReference); }
		}
		internal void ResetCalcReference()
		{
			this.calcReference = null;
			this.deferredFormula = null;
		}

		#region IFormulaProvider members
		IUltraCalcManager IFormulaProvider.CalcManager
		{
			get
			{
				if (this.Layout == null)
				{
					return null;
				}

				return this.Layout.CalcManager;
			}
		}

		IUltraCalcParticipant IFormulaProvider.Participant { get { return this.Layout.Grid; } }
		IUltraCalcReference IFormulaProvider.Reference { get { return this.CalcReference; } }
		#endregion //IFormulaProvider members

		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal UltraGridLayout Layout
		{
			get
			{
				return (this.Column == null) ? null : this.Column.Band.Layout;
			}
		}
		internal UltraGridBand.SummariesCollection ParentCollection
		{
			get
			{
				UltraGridBand.SummariesCollection parentCollection = null;
				try
				{
					parentCollection = (UltraGridBand.SummariesCollection)this.PrimaryCollection;
				}
				catch (InvalidCastException)
				{
				}

				return parentCollection;
			}
		}

		// methods
		protected internal override void SetColumn(UltraGridColumn column)
		{
			base.SetColumn(column);
			
			if (column != null && column.Band != null)		// we're being set as a parent
			{
				if (column.isInitialized)
					this.OnInit();

				UltraGridBand.SummariesCollection oldCollection = this.ParentCollection;
				UltraGridBand.SummariesCollection newCollection = column.Band.Summaries;
				if (oldCollection != newCollection)	// the collection is being changed, move it
				{
					if (oldCollection == null)		// nobody owned it before, just register
					{
						newCollection.Add(this);
					}
					else							// move it to the new collection
					{
						oldCollection.Remove(this);
						newCollection.Add(this);
					}

				}
			}
			else if (column == null)				// we're de-linking from parent, remove from collection
			{
				if (this.PrimaryCollection != null)
					this.ParentCollection.Remove(this);
			}
		}

		/// <summary>
		/// Gets a reference to a Style object that controls the specific formatting of a ColumnFooter.
		/// Use the Style object to customize the color, font and alignment properties of a ColumnFooter
		/// cell. If a ColumnFooter Style is not set the ColumnFooter cells will obtain formatting information
		/// from the Band that contains the ColumnFooter, and if the Band doesn't have a Style set formatting
		/// information is inherited from the layout.
		/// </summary>
		public override GridItemStyle Style
		{
			get
			{
				if (style == null)
				{
					
					style = new GridItemStyle(this.IsTrackingViewState);

					if (this.Column != null)
						this.Column.AppStylingParticipant.PreRegisterStyle(this.style, null, GridStyleRole.FooterCol, UltraGridLayout.PRI_FooterOverride, "rcf");
					else if (this.Band != null)
						this.Band.AppStylingParticipant.PreRegisterStyle(this.style, null, GridStyleRole.FooterCol, UltraGridLayout.PRI_FooterOverride, "rcf");
				}
				return style;
			}
        }

        /// <summary>
        /// Gets the StyleMerged.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal override GridItemStyle StyleMerged
        {
            get
            {
                if (styleMerged == null)
                {
                    // start out by merging column with the local style
                    styleMerged = new GridItemStyle();
                    if (HasStyle)
                        styleMerged.CopyFrom(Style);

                    // the style values are not set do not merge anything, an empty (unfilled) 
                    // style implies a merge of its parent and grandparent
                    if (this.Band != null && this.Band.Layout.MergeStyles)
                        styleMerged.MergeWith(this.Band.FooterStyleMerged);

                    // cascade the height
                    if (this.Band != null && Band.Layout.MergeStyles)
                        styleMerged.MergeWith(this.Band.FooterStyleMerged, "height");
                }

                return styleMerged;
            }
            set
            {
                this.styleMerged = value;
            }
        }

		/// <summary>
		/// The type of summary to perform on the column (vertically oriented). Specify either a preset type
		/// or allow the grid to build a formula based on user-defined formulas.
		/// </summary>
		[LocalizedDescription("LD_UltraGridColumn_P_FooterTotal"),
		NotifyParentProperty(true),
		DefaultValue(SummaryInfo.Text)]
		public SummaryInfo Total
		{
			get
			{
				Object colTotal = this.ViewState["Total"];
				if (colTotal != null)
					return (SummaryInfo)colTotal;

				return SummaryInfo.Text;
			}
			set
			{
				Object colTotal = this.ViewState["Total"];
				SummaryInfo info = SummaryInfo.Text;

				if (colTotal != null)
				{
					try
					{
						info = (SummaryInfo)colTotal;
					}
					catch (InvalidCastException) { }
				}

				if (info != value) 
				{
					if (!Enum.IsDefined(typeof(SummaryInfo), value))
					{	
						throw new System.ComponentModel.InvalidEnumArgumentException(SR.GetString("LE_InvalidSummaryInfo"),(int)value, typeof(SummaryInfo));
					}
					this.ViewState["Total"] = value;
				}
			}
		}

		// methods
		/// <summary>
		/// Copies attributes from the specified ColumnFooter.
		/// </summary>
		/// <param name="source"></param>
		/// <returns></returns>
		public ColumnFooter CopyFrom(ColumnFooter source) 
		{
			if (source == this)
				return this;

			base.CopyFrom(source);

			// the formula holder allows null for default values,
			// so check for a Length property to be greater than 0
			if (source.Formula != null && source.Formula.Length > 0)
			{
				this.formulaHolder = null; 
				this.Formula = source.Formula;
			}
			if (source.HasFormulaErrorStyle)
			{
				this.FormulaErrorStyle.CopyFrom(source.FormulaErrorStyle);
			}


			this.Total = source.Total;

			return this;
		}

		internal void AddReferenceToCalcNetwork()
		{
			this.ReAddReferenceToCalcNetwork(null);
		}
		
		internal ReferenceNode GetDesignerReferences()
		{
			if (this.Layout == null || this.Layout.Bands == null || this.Layout.Bands.Count == 0)
			{
				return null;
			}
			
			return UltraGridColumn.GetReferenceNode(this.Layout.Bands[0]);
		}

		internal bool HasActiveFormula
		{
			get
			{
				UltraGridLayout layout = this.Layout;
				return 
					layout != null									&& 
					this.Formula != null							&&
					0 < this.Formula.Length							&& 
					null != layout.CalcManager;
			}
		}

		private bool IsDesignMode
		{
			get 
			{
			    return (	this.Layout != null					&& 
				            this.Layout.Grid != null			&& 
				            this.Layout.Grid.Site != null		&& 
							this.Layout.Grid.Site.DesignMode		
				        );
			}
		}
		
		internal void OnInit()
		{
			this.isInitialized = true;

			if (this.deferredFormula != null)
			{
				this.Formula = this.deferredFormula;

				if (IsDesignMode)
				{
					this.deferredFormula = null;
				}
			}
		}

		private void ReAddFormulaToCalcNetwork()
		{
			UltraGridLayout layout = this.Layout;
			if (null != layout && null != this.Layout.CalcManager && null != CalcReference)
			{
				this.CalcReference.RegisterFormula(this.FormulaHolder.Formula);
			}
		}

		internal void ReAddReferenceToCalcNetwork(IUltraCalcManager oldCalcManager)
		{
			UltraGridLayout layout = Layout;
			IUltraCalcManager calcManager = (null == layout) ? null : layout.CalcManager;

			// remove this column's calcreference from the old calc manager, if it has been set
			if (null != oldCalcManager)
			{
				oldCalcManager.RemoveReference(CalcReference);
			}

			if (null != calcManager)
			{
				calcManager.AddReference(CalcReference);
				this.ReAddFormulaToCalcNetwork();
			}
		}

		internal void RemoveReferenceFromCalcNetwork()
		{
			UltraGridLayout layout = Layout;
			if (null != layout && null != layout.CalcManager && this.HasCalcReference)
			{
				layout.CalcManager.RemoveReference(CalcReference);
			}
		}

		/// <summary>
		/// Resets the Formula property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetFormula()
		{
			this.FormulaHolder.Formula = null;
			this.ViewState.Remove("Formula");
		}
		
		/// <summary>
		/// ShouldSerializes the Formula property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeFormula()
		{
			return FormulaHolder.Formula != null &&
				0 < FormulaHolder.Formula.Length;
		}

		internal override void Render(GridRendererBase renderer)
		{
			StringBuilder resBuilder = ((RenderDHTMLGrid)renderer).sbRender;
			resBuilder.Remove(0, resBuilder.Length);
			StringBuilder inBuilder = new StringBuilder();

			if (this.Band != null && !this.Band.Layout.IsNetscape() && !this.Band.Layout.CompactRendering )
			{
				// build up the indent string
				for (int i = 0; i < renderer.level; i++)
					inBuilder.Append(renderer.inchar);
			}

			Render(resBuilder, renderer, inBuilder.ToString());
			renderer.w(resBuilder.ToString());
		}

		internal override void Render(StringBuilder res, GridRendererBase renderer, String indent)
		{
			RenderDHTMLGrid thisRenderer = renderer as RenderDHTMLGrid;
			if (thisRenderer == null) { return; }

			// gather up variables:
			UltraGridColumn column = this.Column;
			UltraGridBand band = this.Band;
			UltraGridLayout layout = band.Layout;
			bool indenting = (indent != null && indent.Length > 0);

			// Provide low-level integration ability
			if (column != null && column.ServerOnly == true)
				return;

			if( column != null && column.Band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No &&
				column.IsGroupByColumn == true && 
				layout.ViewType == ViewType.OutlookGroupBy )
			{
				if (band.SortedColumns.IndexOf( column ) != band.SortedColumns.Count-1 ||
					band.GrouppedColumnsCount() != band.Columns.Count )
					return;

			}
			// start rendering:
			if (indenting)
				res.Append(indent);

			res.Append("<th");

			if (column != null)
			{
				// Include any adornments before the header
				thisRenderer.RenderColumnFooterPreArea(res, column);
			}
			else
			{
				res.Append(" id='" + layout.Name + "_fb_" + band.Index + "_" + band.FooterLayout.IndexOf(this) + "'");
				res.Append(" style='");

				// write in any styles:
				string theNewLine = thisRenderer.newLine;
				res.Append( thisRenderer.writeStyles(StyleMerged, string.Empty));
				thisRenderer.newLine = theNewLine;

				res.Append("'");
				if (StyleMerged.CssClass != null && StyleMerged.CssClass.Length > 0)
					res.Append(" class=\"" + StyleMerged.CssClass + "\"");
			}


			if (this.Title != null && this.Title.Length > 0)
				res.Append(thisRenderer.concat(" title=\"", HttpUtility.HtmlEncode(Title).Replace(" ", @"&nbsp;"), "\""));
            if (this.Key != null && this.Key.Length > 0)
                res.Append(thisRenderer.concat(" key='", Key, "'"));
            if (origX != -1)
            {
                int origXLoc = origX;
                if (this.Band.Grid.DisplayLayout.UseFixedHeaders)
                {
                    if (origX >= this.Band.FirstNonFixedIndex)
                        origXLoc = origX - this.Band.FirstNonFixedIndex;
                }
                res.Append(thisRenderer.concat(" coloffs='", origXLoc.ToString(), "'"));
            }
			
			if (this.spanX > 1)
				res.Append(thisRenderer.concat(" colspan='", spanX.ToString(), "'"));
			
			if (this.spanY > 1)
				res.Append(thisRenderer.concat(" rowspan='", spanY.ToString(), "'"));

			res.Append( ">" );

			if (column != null)
			{
				// Include any adornments before the text
				thisRenderer.RenderColumnFooterBeforeText(res, column);
			}

			// Render column footers as templates if they have been specified.
			if (column != null && column is TemplatedColumn  && ((TemplatedColumn)column).FooterItem != null && !thisRenderer.noTemplateRendering)
			{
			    ((TemplatedColumn)column).FooterItem.FooterSummary = 
					RenderDHTMLGrid.ColumnFooterSummary( 
						thisRenderer.currentRows,
						column, 
						column.FooterTotal ); 
					((TemplatedColumn)column).FooterItem.RenderControl( new HtmlTextWriter( new System.IO.StringWriter(res) ) ); 
			}
			else
			{
				string footer = string.Empty;
				if( thisRenderer.currentRows != null && column != null )
				   footer = thisRenderer.currentRows.GetFooterText( column.Index );
				// use a caption if we don't have a real column (band level footers)
				if (column == null && this.Caption != null && this.Caption.Length > 0)
					footer = this.Caption;
				if( footer != null && 
					( footer.Length == 0 || 
					footer.Equals(" " ) ) )
						res.Append("&nbsp;");
				else
				{
					if( column != null && false == column.FooterStyleMerged.Wrap )
						res.Append("<nobr>");
					res.Append(footer);
					if( column != null && false == column.FooterStyleMerged.Wrap )
						res.Append("</nobr>");

				}
			}

			if (column != null)
			{
				// Include any adornments after the text
				thisRenderer.RenderColumnFooterAfterText(res, column);
			}

			res.Append("</th>");
			if (indenting)
				res.Append(thisRenderer.newLine);
		}

		/// <summary>
		/// Applies the necessary attributes to the XmlNode
		/// </summary>
		protected override void GenerateHeaderAttributes()
		{
		}

		/// <summary>
		/// Gets the name of the node
		/// </summary>
		/// <returns></returns>
		protected override string GetLocalName()
		{
			return "Footer";
		}

		/// <summary>
		/// Returns the first XPathNode that is a sibling to this node
		/// </summary>
		/// <returns></returns>
		protected override IXPathDataNavigable GetFirstHeaderSibling()
		{
			if ( this.Column == null || this.Column.Header == null )
				return this;
			
			return this.Column.Header;
		}

		/// <summary>
		/// Returns the previous XPathNode that is a sibling to this node
		/// </summary>
		/// <returns></returns>
		protected override IXPathDataNavigable GetPreviousHeaderSibling()
		{
			if ( this.Column == null || this.Column.Header == null )
				return null;
			
			return this.Column.Header;
		}

        #region IDisposable
        /// <summary>
        /// Override of IDisposable.Dispose
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            this.style = null;
            this.styleMerged = null;
                        
            this.formulaErrorStyle = null;
            this.formulaErrorStyleMerged = null;

            this.formulaHolder = null;
        }
        #endregion //IDisposable

	}
}
