namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Web.UI;

	#endregion //Using directives

	#region RenderDesignHTML Class
	/// <summary>
	/// Renders the design-time view of the grid (GetDesignTimeHtml): the DHTML output, whose IsDesign and
	/// DesignTime branches drop the scripts and show hidden columns, over the rows the grid filled with sample data.
	/// </summary>
	internal class RenderDesignHTML : RenderDHTMLGrid
	{
		#region Constructors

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
