namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Web.UI;

	#endregion //Using directives

	#region RenderDesignHTML Class
	/// <summary>
	/// Renders the design-time view of the grid (GetDesignTimeHtml): the plain table of headers, the rows the
	/// grid filled with sample data, and footers, sized by the frame style; no script, no pager links.
	/// </summary>
	internal class RenderDesignHTML : GridRendererBase
	{
		#region Constructors

		/// <summary>
		/// Creates a design-time renderer without a layout.
		/// </summary>
		public RenderDesignHTML()
		{
			this.designTime = true;
		}

		/// <summary>
		/// Creates a design-time renderer for the given layout.
		/// </summary>
		public RenderDesignHTML(UltraGridLayout lo) : base(lo)
		{
			this.designTime = true;
		}

		#endregion //Constructors

		#region Overrides

		/// <summary>
		/// Design-time output has no client script.
		/// </summary>
		protected override bool ClientScriptEnabled
		{
			get { return false; }
		}

		/// <summary>
		/// Renders the no-data message, or the CSS classes inline and the table frame.
		/// </summary>
		public override void VisitObjects(HtmlTextWriter output)
		{
			if (this.lo == null)
				return;
			this.o = output;
			if (this.ShouldEmitNoDataMessage(this.lo.Grid.Bands))
			{
				this.EmitNoDataMessage(this.lo.NoDataMessage);
				return;
			}
			this.PreBuildAll();
			this.RenderCSSClasses();
			this.RenderTableFrame();
		}

		/// <summary>
		/// Writes the cell as a plain table cell with its text.
		/// </summary>
		internal override void RenderCell(UltraGridRow row, UltraGridColumn column)
		{
			this.RenderPlainCell(row, column);
		}

		#endregion //Overrides
	}
	#endregion //RenderDesignHTML Class
}
