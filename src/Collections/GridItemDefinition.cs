namespace Infragistics.WebUI.UltraWebGrid
{
	#region GridItemDefinition Class
	/// <summary>
	/// Base class of the keyed items that describe a part of a band's layout (headers and footers).
	/// </summary>
	public abstract class GridItemDefinition : KeyedObjectBase
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		protected GridItemDefinition()
		{}
		#endregion Constructor

		#region CopyFrom
		/// <summary>
		/// Copies the settings of another item into this one.
		/// </summary>
		/// <param name="source">The item to copy from.</param>
		public abstract void CopyFrom(GridItemDefinition source);
		#endregion CopyFrom
	}
	#endregion GridItemDefinition Class
}
