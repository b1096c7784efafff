namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.ComponentModel;

	#endregion //Using directives

	#region RowLayoutColumnInfo Class
	/// <summary>
	/// Position and span of a header or footer in the band's header/footer layout grid.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class RowLayoutColumnInfo
	{
		private int originX = -1;
		private int originY = 0;
		private int spanX = 1;
		private int spanY = 1;

		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public RowLayoutColumnInfo()
		{}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// Column offset of the item in the layout; -1 when not placed.
		/// </summary>
		[DefaultValue(-1)]
		[NotifyParentProperty(true)]
		public int OriginX
		{
			get { return this.originX; }
			set { this.originX = value; }
		}

		/// <summary>
		/// Row of the item in the layout.
		/// </summary>
		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		public int OriginY
		{
			get { return this.originY; }
			set { this.originY = value < 0 ? 0 : value; }
		}

		/// <summary>
		/// Number of layout columns the item covers.
		/// </summary>
		[DefaultValue(1)]
		[NotifyParentProperty(true)]
		public int SpanX
		{
			get { return this.spanX; }
			set { this.spanX = value < 1 ? 1 : value; }
		}

		/// <summary>
		/// Number of layout rows the item covers.
		/// </summary>
		[DefaultValue(1)]
		[NotifyParentProperty(true)]
		public int SpanY
		{
			get { return this.spanY; }
			set { this.spanY = value < 1 ? 1 : value; }
		}

		/// <summary>
		/// True when the item takes one cell of the first layout row.
		/// </summary>
		internal bool IsSingleCell
		{
			get { return this.originY == 0 && this.spanX == 1 && this.spanY == 1; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Copies origin and spans from another info.
		/// </summary>
		public void CopyFrom(RowLayoutColumnInfo source)
		{
			if (source == null || source == this)
				return;
			this.originX = source.originX;
			this.originY = source.originY;
			this.spanX = source.spanX;
			this.spanY = source.spanY;
		}

		/// <summary>
		/// Restores the defaults.
		/// </summary>
		public void Reset()
		{
			this.originX = -1;
			this.originY = 0;
			this.spanX = 1;
			this.spanY = 1;
		}

		internal bool ShouldSerialize()
		{
			return this.originX != -1 || !this.IsSingleCell;
		}

		internal object SaveState()
		{
			if (!this.ShouldSerialize())
				return null;
			return new int[] { this.originX, this.originY, this.spanX, this.spanY };
		}

		internal void LoadState(object state)
		{
			int[] values = state as int[];
			if (values == null || values.Length != 4)
				return;
			this.originX = values[0];
			this.originY = values[1];
			this.spanX = values[2];
			this.spanY = values[3];
		}

		#endregion Methods
	}
	#endregion RowLayoutColumnInfo Class
}
