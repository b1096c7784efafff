namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Web.UI;

	#endregion //Using directives

	#region RenderDesignHTML Class
	/// <summary>
	/// Renders the design-time view of the grid (GetDesignTimeHtml): the plain table of headers, the rows the
	/// grid filled with sample data, and footers, sized by the frame style: the down-level table at design time.
	/// </summary>
	internal class RenderDesignHTML : RenderDnLvlHTML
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
	}
	#endregion //RenderDesignHTML Class
}
