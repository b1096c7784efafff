namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Globalization;

	#endregion //Using directives

	#region GroupByRow Class
	/// <summary>
	/// A row grouping the rows of a band that have the same value in the group-by Column;
	/// the grouped rows are its child Rows.
	/// </summary>
	public class GroupByRow : UltraGridRow
	{
		private UltraGridColumn column;
		private Infragistics.WebUI.WebControls.Image image;

		#region Constructors
		/// <summary>
		/// Constructor for the GroupByRow class
		/// </summary>
		public GroupByRow()
		{}

		/// <summary>
		/// Creates a group-by row, tracking view state if asked.
		/// </summary>
		public GroupByRow(bool bTrackViewState) : base(bTrackViewState)
		{}
		#endregion

		#region Properties
		/// <summary>
		/// The column the rows are grouped on.
		/// </summary>
		public UltraGridColumn Column
		{
			get { return this.column; }
			set
			{
				this.column = value;
				this.ViewState["Column"] = value == null ? -1 : value.Index;
			}
		}

		/// <summary>
		/// The value the grouped rows share in the column.
		/// </summary>
		public object Value
		{
			get { return this.ViewState["Value"]; }
			set { this.ViewState["Value"] = value; }
		}

		/// <summary>
		/// The grouped rows; they belong to the same band as the group row.
		/// </summary>
		public override RowsCollection Rows
		{
			get
			{
				RowsCollection rows = base.Rows;
				if (rows.Band == null || (this.Band != null && rows.Band != this.Band))
					rows.Band = this.Band;
				return rows;
			}
		}

		/// <summary>
		/// The description shown in the row, built from the band's GroupByRowDescriptionMask
		/// ([caption], [value], [count] and the summaries).
		/// </summary>
		public string Text
		{
			get
			{
				object text = this.ViewState["Text"];
				if (text != null)
					return (string)text;

				UltraGridBand band = this.Band;
				if (band == null || this.column == null)
					return string.Empty;

				string caption = this.column.Header.Caption;
				string value = this.Value == null ? band.NullTextResolved : this.column.GetFormattedText(this.Value);
				return band.GroupByFormat(caption, value, this.Rows.Count, this.Rows);
			}
			set { this.ViewState["Text"] = value; }
		}

		/// <summary>
		/// An image shown in the group row.
		/// </summary>
		public Infragistics.WebUI.WebControls.Image Image
		{
			get
			{
				if (this.image == null)
					this.image = new Infragistics.WebUI.WebControls.Image();
				return this.image;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Finds the group-by column again from the index kept in view state.
		/// </summary>
		public void RestoreGroupColumn()
		{
			object index = this.ViewState["Column"];
			UltraGridBand band = this.Band != null ? this.Band : this.LastBand;
			if (index != null && band != null && (int)index >= 0 && (int)index < band.Columns.Count)
				this.column = band.Columns[(int)index];
		}
		#endregion
	}
	#endregion //GroupByRow Class
}
