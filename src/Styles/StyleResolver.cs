namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;

	#endregion //Using directives

	#region StyleResolver Class
	/// <summary>
	/// Resolves the effective style of a cell or column from the cell, column, row and band styles and the
	/// layout defaults, the most specific level winning. Serves the grid's IResolveStyles implementation.
	/// </summary>
	internal class StyleResolver
	{
		// Properties of the frame style that pass on to the rows (as the layout's merged row style takes them).
		private const string FrameInherited = "background;font;color;cursor;text-align;vertical-align;white-space;text-overflow";

		private UltraGridLayout layout;
		private StyleContext context = StyleContext.Default;

		#region Constructors
		/// <summary>
		/// Creates a resolver over the given layout.
		/// </summary>
		public StyleResolver(UltraGridLayout layout)
		{
			this.layout = layout;
		}
		#endregion //Constructors

		#region Properties
		/// <summary>
		/// The context styles are resolved for; for Export the inheritable parts of the frame style are included.
		/// </summary>
		public StyleContext Context
		{
			get { return this.context; }
			set { this.context = value; }
		}
		#endregion //Properties

		#region Resolve
		/// <summary>
		/// Returns a new style holding the effective appearance of the cell: cell style, then column cell style,
		/// row style, band (alternate) row style and the layout's (alternate) row style default.
		/// </summary>
		public GridItemStyle Resolve(UltraGridCell cell)
		{
			GridItemStyle result = new GridItemStyle(this.layout == null ? null : this.layout.Grid);
			if (cell == null)
				return result;

			if (cell.HasStyle)
				Merge(result, cell.Style);

			UltraGridRow row = cell.Row;
			UltraGridColumn column = cell.Column;
			if (column != null && column.HasCellStyle)
				Merge(result, column.CellStyle);
			if (row != null && row.HasStyle)
				Merge(result, row.Style);

			UltraGridBand band = cell.Band;
			if (band == null && column != null)
				band = column.Band;
			this.MergeRowLevels(result, band, row != null && row.IsAlternate());
			return result;
		}

		/// <summary>
		/// Returns a new style holding the effective appearance of the column's cells: column cell style,
		/// band row style and the layout's row style default.
		/// </summary>
		public GridItemStyle Resolve(UltraGridColumn column)
		{
			GridItemStyle result = new GridItemStyle(this.layout == null ? null : this.layout.Grid);
			if (column == null)
				return result;

			if (column.HasCellStyle)
				Merge(result, column.CellStyle);
			this.MergeRowLevels(result, column.Band, false);
			return result;
		}

		// Merges band and layout row styles (alternate ones first for alternate rows), then for exports the frame style.
		private void MergeRowLevels(GridItemStyle result, UltraGridBand band, bool alternate)
		{
			UltraGridLayout lo = this.layout;
			if (band != null)
			{
				if (lo == null)
					lo = band.Layout;
				alternate = alternate && band.RowAlternateStylingResolved;
				if (alternate && band.HasRowAlternateStyle)
					Merge(result, band.RowAlternateStyle);
				if (band.HasRowStyle)
					Merge(result, band.RowStyle);
			}
			if (lo == null)
				return;
			if (alternate && lo.HasRowAlternateStyleDefault)
				Merge(result, lo.RowAlternateStyleDefault);
			if (lo.HasRowStyleDefault)
				Merge(result, lo.RowStyleDefault);
			// In the browser the frame's font, colours and background reach the cells through the CSS cascade;
			// an export has no cascade, so the frame style is folded in.
			if (this.context == StyleContext.Export && lo.HasFrameStyle)
				result.MergeWith(lo.FrameStyle, FrameInherited);
		}

		// Takes over what the level sets and the result does not, sizes included: the effective style of an item.
		private static void Merge(GridItemStyle result, GridItemStyle level)
		{
			result.MergeWith(level);
			result.MergeWith(level, "width;height");
		}
		#endregion //Resolve
	}
	#endregion //StyleResolver Class
}
