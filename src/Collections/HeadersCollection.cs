namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Text;

	#endregion //Using directives

	#region HeadersCollection Class
	/// <summary>
	/// HeadersCollection - the header (or footer) layout of a band: HeaderBase items placed by their RowLayoutColumnInfo.
	/// </summary>
	[Serializable]
	public class HeadersCollection : IEnumerable, IDisposable
	{
		private ArrayList items = new ArrayList();
		private UltraGridBand band = null;

		#region Constructors
		/// <summary>
		/// Constructor for the HeadersCollection class
		/// </summary>
		public HeadersCollection()
		{}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// The band owning the layout.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand Band
		{
			get { return this.band; }
			set
			{
				this.band = value;
				foreach (HeaderBase header in this.items)
					header.SetOwner(this);
			}
		}

		/// <summary>
		/// Number of items in the layout.
		/// </summary>
		public int Count
		{
			get { return this.items.Count; }
		}

		/// <summary>
		/// Returns the item at the given position, or null.
		/// </summary>
		public HeaderBase this[int index]
		{
			get
			{
				if (index < 0 || index >= this.items.Count)
					return null;
				return (HeaderBase)this.items[index];
			}
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Adds the item at the end of the layout.
		/// </summary>
		/// <returns>The index of the item.</returns>
		public int Add(HeaderBase header)
		{
			header.SetOwner(this);
			return this.items.Add(header);
		}

		/// <summary>
		/// Inserts the item at the given position.
		/// </summary>
		public void Insert(int index, HeaderBase header)
		{
			header.SetOwner(this);
			this.items.Insert(index, header);
		}

		/// <summary>
		/// Removes the item from the layout.
		/// </summary>
		public void Remove(HeaderBase header)
		{
			this.items.Remove(header);
		}

		/// <summary>
		/// Removes all items.
		/// </summary>
		public void Clear()
		{
			this.items.Clear();
		}

		/// <summary>
		/// Returns the position of the item, or -1.
		/// </summary>
		public int IndexOf(HeaderBase header)
		{
			return this.items.IndexOf(header);
		}

		/// <summary>
		/// Copies the items to an array.
		/// </summary>
		public void CopyTo(HeaderBase[] array, int index)
		{
			this.items.CopyTo(array, index);
		}

		/// <summary>
		/// Returns an enumerator over the items.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}

		/// <summary>
		/// Removes every item, going back to the default layout (one cell per column).
		/// </summary>
		public void Reset()
		{
			this.items.Clear();
		}

		/// <summary>
		/// Takes over the layout of another band: the items of columns map to this band's columns of the same index,
		/// band-level items are copied.
		/// </summary>
		public void CopyFrom(HeadersCollection source)
		{
			if (source == null || source == this)
				return;

			this.items.Clear();
			foreach (HeaderBase sourceItem in source.items)
			{
				HeaderBase item;
				if (sourceItem.Column != null)
				{
					if (this.band == null)
						continue;
					UltraGridColumn column = this.band.Columns[sourceItem.Column.Index];
					if (column == null)
						continue;
					item = sourceItem is ColumnFooter ? (HeaderBase)column.Footer : column.Header;
				}
				else
				{
					item = new HeaderBase();
					item.CopyFrom(sourceItem);
				}

				this.Add(item);
				item.RowLayoutColumnInfo.CopyFrom(sourceItem.RowLayoutColumnInfo);
			}
		}

		/// <summary>
		/// True when the layout has no shape of its own: every item belongs to a column and takes one cell of the first row.
		/// </summary>
		public bool IsDefault()
		{
			foreach (HeaderBase header in this.items)
			{
				if (header.Column == null || !header.RowLayoutColumnInfo.IsSingleCell)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Number of rows the layout takes.
		/// </summary>
		public int GetHeight()
		{
			int height = 1;
			foreach (HeaderBase header in this.items)
			{
				RowLayoutColumnInfo info = header.RowLayoutColumnInfo;
				if (info.OriginY + info.SpanY > height)
					height = info.OriginY + info.SpanY;
			}
			return height;
		}

		/// <summary>
		/// Items ordered by layout row, then by column offset.
		/// </summary>
		private HeaderBase[] GetRenderOrder()
		{
			HeaderBase[] ordered = new HeaderBase[this.items.Count];
			int[] rowKeys = new int[this.items.Count];
			for (int i = 0; i < ordered.Length; i++)
			{
				ordered[i] = (HeaderBase)this.items[i];
				RowLayoutColumnInfo info = ordered[i].RowLayoutColumnInfo;
				// rows first, then offsets; items keep their list order inside a row when no offset is set
				rowKeys[i] = info.OriginY * 100000 + (info.OriginX < 0 ? i : info.OriginX);
			}
			Array.Sort(rowKeys, ordered);
			return ordered;
		}

		/// <summary>
		/// Renders the layout's cells into the renderer's output; rows of the layout are separated by new table rows.
		/// </summary>
		internal void Render(GridRendererBase renderer)
		{
			int row = 0;
			foreach (HeaderBase header in this.GetRenderOrder())
			{
				while (row < header.RowLayoutColumnInfo.OriginY)
				{
					renderer.w("</tr><tr>");
					row++;
				}
				header.Render(renderer);
			}
		}

		/// <summary>
		/// Renders the layout's cells into res; rows of the layout are separated by new table rows.
		/// </summary>
		internal void Render(StringBuilder res, GridRendererBase renderer, string indent)
		{
			RenderDHTMLGrid r = renderer as RenderDHTMLGrid;
			bool crLf = indent != null && indent.Length > 0 && r != null;
			int row = 0;
			foreach (HeaderBase header in this.GetRenderOrder())
			{
				while (row < header.RowLayoutColumnInfo.OriginY)
				{
					if (crLf)
						res.Append(indent);
					res.Append("</tr><tr>");
					if (crLf)
						res.Append(r.newLine);
					row++;
				}
				header.Render(res, renderer, indent);
			}
		}

		#endregion Methods

		#region IDisposable implementation
		/// <summary>
		/// Drops the items and the band back-link; the headers of columns are disposed with their columns.
		/// </summary>
		public void Dispose()
		{
			foreach (HeaderBase header in this.items)
			{
				if (header.Column == null)
					header.Dispose();
			}
			this.items.Clear();
			this.band = null;
		}
		#endregion IDisposable implementation
	}
	#endregion HeadersCollection Class
}
