/*
 * Gives static forwarding methods, grouped in nested classes by the grid object they act on, where
 * each method only passes its arguments to the matching member of that object. The Browsable and
 * EditorBrowsable attributes hide these classes from property grids and IntelliSense.
 */
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region DesignerProxy
	/// <summary>
	/// Used to abstract internal object model to point to inner accessible objects. Done to provide backward compatibility.
	/// </summary>
	[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
	public static class DesignerProxy
	{		
			
		#region Column
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public static class Column
			{
				#region setPrimaryCollection
				/// <summary>
				/// Makes cols the column's owning collection through the column's own
				/// setPrimaryCollection; a null column throws NullReferenceException.
				/// </summary>
				public static void setPrimaryCollection(UltraGridColumn column, ColumnsCollection cols)
				{
					column.setPrimaryCollection(cols);
				}
				#endregion
				#region Header
				[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
				public static class Header
				{
					#region SetColumn
					/// <summary>
					/// Binds the header to column through ColumnHeader.SetColumn.
					/// </summary>
					public static void SetColumn(ColumnHeader header, UltraGridColumn column)
					{
						header.SetColumn(column);
					}
					#endregion
				}
				#endregion
				#region Footer

				[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
				public static class Footer
				{
					#region SetColumn
					/// <summary>
					/// Binds the footer to column through ColumnFooter.SetColumn.
					/// </summary>
					public static void SetColumn(ColumnFooter footer, UltraGridColumn column)
					{
						footer.SetColumn(column);
					}
					#endregion
				}
				#endregion

				#region Collection
				[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
				public static class Collection
				{
					#region setBand
					/// <summary>
					/// Ties the column collection to band through ColumnsCollection.setBand.
					/// </summary>
					public static void setBand(ColumnsCollection collection, UltraGridBand band)
					{
						collection.setBand(band);
					}
					#endregion
				}
				#endregion
			}
			#endregion

			#region Band
			[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
			public static class Band
			{
				#region SetLayout
				/// <summary>
				/// Uses the Layout property setter, not a method call.
				/// </summary>
				public static void SetLayout(UltraGridBand band, UltraGridLayout layout)
				{
					band.Layout = layout;
				}
				#endregion
			}
			#endregion

			#region SR
			[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
			public static class SR
			{
				#region GetString

				public static string GetString(string name )
				{
					// The full name is needed because this nested class is also named SR, and an
					// unqualified SR.GetString would call itself forever.
					return Infragistics.WebUI.UltraWebGrid.SR.GetString(name);
				}

				#endregion
			}
			#endregion


	}
	#endregion // DesignerProxy
}
