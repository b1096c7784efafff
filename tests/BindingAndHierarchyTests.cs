using System;
using System.Data;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Binding data and hierarchical bands, bound through the grid's DataSource and DataBind on a page.
	/// </summary>
	public class BindingAndHierarchyTests
	{
		[Fact]
		public void BoundRowsRenderedUpLevelShowEachCellsText()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			string html = host.Run();
			const string row = "<tr id='G_r_{0}'[^>]*><th[^>]*><img[^>]*><td[^>]*>{1}</td><td[^>]*>{2}</td><td[^>]*>{3}</td></tr>";
			Assert.Matches(string.Format(row, 0, 1, "Chai", 18), html);
			Assert.Matches(string.Format(row, 1, 2, "Chang", 19), html);
			Assert.Matches(string.Format(row, 2, 3, "Aniseed Syrup", 10), html);
		}

		[Fact]
		public void BoundCellsResolveTypedValuesThroughTheirColumns()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Paid", typeof(bool));
			table.Rows.Add(7, DBNull.Value);
			GridHost host = new GridHost();
			host.Table = table;
			host.PreRender = (page, g) =>
			{
				UltraGridBand band = g.Bands[0];
				UltraGridRow row = g.Rows[0];
				Assert.Same(band, row.Band);
				Assert.Equal("System.Int32", band.Columns[0].DataType);
				Assert.Equal(ColumnType.CheckBox, band.Columns[1].Type);
				Assert.Equal(7, row.Cells[0].Value);
				Assert.Equal(false, row.Cells[1].Value);
				Assert.Equal(DataChanged.Unchanged, row.DataChanged);
			};
			host.Run();
		}

		[Fact]
		public void ChildRowsOfARelationTakeTheNextBandAndResolveFromTheirRowPaths()
		{
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				RowsCollection rows = g.Rows;
				UltraGridRow apple = rows[0], a2 = apple.Rows[1];
				Assert.Equal(2, g.Bands.Count);
				Assert.Same(g.Bands[1], a2.Band);
				Assert.Equal("a2", a2.Cells.FromKey("Sku").Value);
				Assert.Same(apple, a2.ParentRow);
				Assert.False(rows[1].HasChildRows);
				Assert.Equal("_0_1", a2.GetRowLevel());
				Assert.Same(a2, rows.GetRowFromPath("0_1"));
				Assert.Same(rows[2].Rows[0], rows.GetRowFromPath("2_0"));
				Assert.Null(rows.GetRowFromPath("0_5"));
				Assert.Null(rows.GetRowFromPath("0_x"));
			};
			host.Run();
		}
	}
}
