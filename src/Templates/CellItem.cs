using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region CellItem Class

	/// <summary>
	/// Naming container a <see cref="TemplatedColumn.CellTemplate"/> is instantiated in, one per cell.
	/// </summary>
	[ToolboxItem( false )]
	public class CellItem : Control, INamingContainer
	{
		private UltraGridCell cell;

		/// <summary>
		/// Creates an item not bound to a cell.
		/// </summary>
		public CellItem() : base()
		{
		}

		/// <summary>
		/// Creates the item of the given cell.
		/// </summary>
		public CellItem( UltraGridCell cell ) : base()
		{
			this.cell = cell;
		}

		/// <summary>
		/// The cell this item belongs to.
		/// </summary>
		public UltraGridCell Cell
		{
			get
			{
				return this.cell;
			}
		}

		/// <summary>
		/// The column of the cell.
		/// </summary>
		public UltraGridColumn Column
		{
			get
			{
				return this.cell != null ? this.cell.Column : null;
			}
		}

		/// <summary>
		/// The value of the cell (for data-binding expressions).
		/// </summary>
		public object Value
		{
			get
			{
				return this.cell != null ? this.cell.Value : null;
			}
		}

		/// <summary>
		/// The text of the cell (for data-binding expressions).
		/// </summary>
		public string Text
		{
			get
			{
				return this.cell != null ? this.cell.Text : null;
			}
		}
	}

	#endregion // CellItem Class
}
