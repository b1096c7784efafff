using System;
using System.Collections;
using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region TemplatedColumn Class

	/// <summary>
	/// A column whose header, cells and footer can be rendered from templates.
	/// </summary>
	public class TemplatedColumn : UltraGridColumn
	{
		private ITemplate cellTemplate;
		private ITemplate headerTemplate;
		private ITemplate footerTemplate;
		private CellItemsCollection cellItems = new CellItemsCollection();
		private HeaderItem headerItem;
		private FooterItem footerItem;

		#region Constructors

		/// <summary>
		/// Creates a templated column.
		/// </summary>
		public TemplatedColumn() : base()
		{
		}

		/// <summary>
		/// Creates a templated column, tracking view state from the start if asked to.
		/// </summary>
		public TemplatedColumn( bool bTrackViewState ) : base( bTrackViewState )
		{
		}

		#endregion // Constructors

		#region Templates

		/// <summary>
		/// Template instantiated in a <see cref="CellItem"/> for each cell of the column.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( null )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TemplateContainer( typeof( CellItem ) )]
		public ITemplate CellTemplate
		{
			get
			{
				return this.cellTemplate;
			}
			set
			{
				this.cellTemplate = value;
			}
		}

		/// <summary>
		/// Template instantiated in the column's <see cref="HeaderItem"/>.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( null )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TemplateContainer( typeof( HeaderItem ) )]
		public ITemplate HeaderTemplate
		{
			get
			{
				return this.headerTemplate;
			}
			set
			{
				this.headerTemplate = value;
			}
		}

		/// <summary>
		/// Template instantiated in the column's <see cref="FooterItem"/>.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( null )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[TemplateContainer( typeof( FooterItem ) )]
		public ITemplate FooterTemplate
		{
			get
			{
				return this.footerTemplate;
			}
			set
			{
				this.footerTemplate = value;
			}
		}

		#endregion // Templates

		#region Template containers

		/// <summary>
		/// The <see cref="CellItem"/> containers of the column's cells, indexed by the cells' CellItemIndex.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public CellItemsCollection CellItems
		{
			get
			{
				return this.cellItems;
			}
		}

		/// <summary>
		/// The container the header template was instantiated in; null without a header template.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public HeaderItem HeaderItem
		{
			get
			{
				return this.headerItem;
			}
			set
			{
				this.headerItem = value;
			}
		}

		/// <summary>
		/// The container the footer template was instantiated in; null without a footer template.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public FooterItem FooterItem
		{
			get
			{
				return this.footerItem;
			}
			set
			{
				this.footerItem = value;
			}
		}

		#endregion // Template containers

		#region CopyFrom

		/// <summary>
		/// Copies the settings of another column, and its templates when it is templated too.
		/// </summary>
		public override UltraGridColumn CopyFrom( UltraGridColumn source )
		{
			base.CopyFrom( source );

			TemplatedColumn templated = source as TemplatedColumn;
			if ( templated != null )
			{
				this.cellTemplate = templated.cellTemplate;
				this.headerTemplate = templated.headerTemplate;
				this.footerTemplate = templated.footerTemplate;
			}
			return this;
		}

		#endregion // CopyFrom
	}

	#endregion // TemplatedColumn Class

	#region CellItemsCollection Class

	/// <summary>
	/// The <see cref="CellItem"/> containers of a templated column; a slot may be null for a cell without one.
	/// </summary>
	public class CellItemsCollection : ArrayList
	{
		/// <summary>
		/// The container at the index.
		/// </summary>
		public new CellItem this[int index]
		{
			get
			{
				return (CellItem)base[index];
			}
			set
			{
				base[index] = value;
			}
		}
	}

	#endregion // CellItemsCollection Class
}
