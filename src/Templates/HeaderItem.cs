using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region HeaderItem Class

	/// <summary>
	/// Naming container a <see cref="TemplatedColumn.HeaderTemplate"/> is instantiated in.
	/// </summary>
	[ToolboxItem( false )]
	public class HeaderItem : Control, INamingContainer
	{
		private TemplatedColumn column;

		/// <summary>
		/// Creates an item not bound to a column.
		/// </summary>
		public HeaderItem() : base()
		{
		}

		/// <summary>
		/// Creates the header item of the given column.
		/// </summary>
		public HeaderItem( TemplatedColumn column ) : base()
		{
			this.column = column;
		}

		/// <summary>
		/// The column whose header this item renders.
		/// </summary>
		public TemplatedColumn Column
		{
			get
			{
				return this.column;
			}
		}
	}

	#endregion // HeaderItem Class
}
