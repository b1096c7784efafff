using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Represents collection of a row's cell's editors to be displayed when that row is in edit mode. 
	/// Created by UltraGridRow.Cells.GetRowCellEditorCollection.
	/// </summary>
	[ToolboxItem( false ) ]
	public class RowEditItem : Control, INamingContainer
	{
		private UltraGridBand band = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="band"></param>
		public RowEditItem( UltraGridBand band) : base()
		{
			// As an INamingContainer, this control prefixes its child editors' client IDs, keeping
			// them unique per row.
			this.band = band;
		}
	}
}
