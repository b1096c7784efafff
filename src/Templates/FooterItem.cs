using System;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region FooterItem Class

	/// <summary>
	/// Naming container a <see cref="TemplatedColumn.FooterTemplate"/> is instantiated in.
	/// </summary>
	[ToolboxItem( false )]
	public class FooterItem : Control, INamingContainer
	{
		private TemplatedColumn column;
		private string footerSummary;

		/// <summary>
		/// Creates an item not bound to a column.
		/// </summary>
		public FooterItem() : base()
		{
		}

		/// <summary>
		/// Creates the footer item of the given column.
		/// </summary>
		public FooterItem( TemplatedColumn column ) : base()
		{
			this.column = column;
		}

		/// <summary>
		/// The column whose footer this item renders.
		/// </summary>
		public TemplatedColumn Column
		{
			get
			{
				return this.column;
			}
		}

		/// <summary>
		/// The footer total of the rows being rendered; set by the renderer before the item renders.
		/// </summary>
		public string FooterSummary
		{
			get
			{
				return this.footerSummary;
			}
			set
			{
				this.footerSummary = value;
			}
		}
	}

	#endregion // FooterItem Class
}
