namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Web.UI;

	#endregion //Using directives

	#region RenderDnLvlHTML Class
	/// <summary>
	/// Renders the grid for down-level browsers: a plain HTML table of headers, rows and footers with a
	/// post-back pager, and no client script.
	/// </summary>
	internal class RenderDnLvlHTML : GridRendererBase
	{
		#region Constructors

		/// <summary>
		/// Creates a down-level renderer for the given layout.
		/// </summary>
		public RenderDnLvlHTML(UltraGridLayout lo) : base(lo)
		{
		}

		#endregion //Constructors

		#region Overrides

		/// <summary>
		/// Down-level output has no client script.
		/// </summary>
		protected override bool ClientScriptEnabled
		{
			get { return false; }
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
	#endregion //RenderDnLvlHTML Class
}
