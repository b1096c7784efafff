namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;

	#endregion //Using directives

	#region ChangedCellPair Class
	/// <summary>
	/// A cell together with the value posted back for it by the client.
	/// </summary>
	public class ChangedCellPair
	{
		private UltraGridCell cell;
		private object changedValue;

		#region Constructors
		/// <summary>
		/// Constructor for the ChangedCellPair class
		/// </summary>
		public ChangedCellPair()
		{}

		/// <summary>
		/// Creates a pair of a cell and its posted value.
		/// </summary>
		public ChangedCellPair(UltraGridCell cell, string changedValue)
		{
			this.cell = cell;
			this.changedValue = changedValue;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The cell whose value was changed.
		/// </summary>
		public UltraGridCell Cell
		{
			get { return this.cell; }
			set { this.cell = value; }
		}

		/// <summary>
		/// The value posted back for the cell.
		/// </summary>
		public object ChangedValue
		{
			get { return this.changedValue; }
			set { this.changedValue = value; }
		}
		#endregion
	}
	#endregion //ChangedCellPair Class
}
