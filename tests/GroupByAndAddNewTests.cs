using System.Data;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class GroupByAndAddNewTests
	{
		// A layout with one band of the columns Country and Amount and no rows.
		private static UltraGridLayout NewLayout(out UltraGridBand band)
		{
			UltraGridLayout layout = new UltraGridLayout();
			band = new UltraGridBand();
			layout.Bands.Add(band);
			band.Columns.Add("Country", "Country");
			band.Columns.Add("Amount", "Amount");
			band.Columns[1].DataType = "System.Int32";
			return layout;
		}

		// Country and Amount: DE 5, 7, 3; FR 4; US 1, 2.
		private static DataTable Sales()
		{
			DataTable table = new DataTable("Sales");
			table.Columns.Add("Country");
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add("DE", 5);
			table.Rows.Add("FR", 4);
			table.Rows.Add("DE", 7);
			table.Rows.Add("US", 1);
			table.Rows.Add("DE", 3);
			table.Rows.Add("US", 2);
			return table;
		}

		private static GridHost GroupByHost(string mask)
		{
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.ViewType = ViewType.OutlookGroupBy;
				g.InitializeLayout += (s, e) => e.Layout.Bands[0].GroupByRowDescriptionMask = mask;
			});
			host.Table = Sales();
			return host;
		}

		[Fact]
		public void GroupByDropPostedForAColumnGroupsTheRowsUnderRowsThatFillTheBandsMask()
		{
			string grouped = null;
			GridHost host = GroupByHost("[caption] = [value] ([count]), total [sum:Amount], max [max:Amount]");
			host.Load = (page, g) => g.GroupColumn += (s, e) => grouped = e.Column.Key;
			host.Run();
			string html = host.Run("__EVENTTARGET", "G", "__EVENTARGUMENT", "GroupByDrop:group:0:0:true:band:0");

			Assert.Equal("Country", grouped);
			Assert.Matches("Country = DE \\(3\\), total 15, max 7</th>.*Country = FR \\(1\\), total 4, max 4</th>.*Country = US", html);
		}

		[Fact]
		public void GroupingACaseInsensitiveDropDownColumnSortsItsRowsByTheValueListText()
		{
			DataTable table = new DataTable("Tasks");
			table.Columns.Add("State", typeof(int));
			table.Rows.Add(1);
			table.Rows.Add(2);
			table.Rows.Add(3);
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.ViewType = ViewType.OutlookGroupBy;
				g.InitializeLayout += (s, e) =>
				{
					UltraGridColumn state = e.Layout.Bands[0].Columns[0];
					state.Type = ColumnType.DropDownList;
					state.SortCaseSensitive = Infragistics.WebUI.Shared.DefaultableBoolean.False;
					state.ValueList.ValueListItems.Add(1, "Zed");
					state.ValueList.ValueListItems.Add(2, "Alpha");
					state.ValueList.ValueListItems.Add(3, "zed");
					e.Layout.Bands[0].GroupByRowDescriptionMask = "[value] ([count])";
				};
			});
			host.Table = table;
			host.Load = (page, g) => g.Bands[0].Columns[0].IsGroupByColumn = true;
			Assert.Matches(@";Alpha \(1\)</th>.*;Zed \(2\)</th>", host.Run());
		}

		[Fact]
		public void GroupByCountMaskPicksTheTextByTheNumberOfRows()
		{
			GridHost host = GroupByHost("[value]: [count,none,one row,many rows], max [max:Amount]");
			host.Load = (page, g) => g.Bands[0].Columns[0].IsGroupByColumn = true;

			Assert.Matches("DE: 3, max 7</th>.*FR: one row, max 4</th>.*US: many rows, max 2</th>", host.Run());
		}

		[Fact]
		public void GroupByColumnRegistryOrdersBySortedColumnsAndCountsRegistrations()
		{
			UltraGridBand band;
			UltraGridLayout layout = NewLayout(out band);
			UltraGridColumn country = band.Columns[0], amount = band.Columns[1];
			band.SortedColumns.Add(amount);
			band.SortedColumns.Add(country);
			layout.RegisterGroupByColumn(country);
			layout.RegisterGroupByColumn(amount);
			layout.RegisterGroupByColumn(country);

			Assert.Same(amount, layout.FirstGroupByColumn(band));
			Assert.Same(country, layout.NextGroupByColumn(amount));
			Assert.Same(country, layout.LastGroupByColumn(band));
			layout.UnRegisterGroupByColumn(country);
			Assert.True(layout.IsGroupKnown(country));
			layout.UnRegisterGroupByColumn(country);
			Assert.False(layout.IsGroupKnown(country));
			Assert.Null(layout.NextGroupByColumn(amount));
		}

		[Fact]
		public void BandAddNewIsRefusedWithoutPermissionOrWithoutParentRow()
		{
			UltraGridBand band;
			UltraGridLayout layout = NewLayout(out band);
			UltraGridBand child = new UltraGridBand();
			layout.Bands.Add(child);
			child.AllowAdd = AllowAddNew.Yes;

			Assert.Null(band.AddNew());
			Assert.Null(child.AddNew());
			layout.AllowAddNewDefault = AllowAddNew.Yes;
			band.AllowAdd = AllowAddNew.No;
			Assert.Null(band.AddNew());
			Assert.Equal(0, layout.Rows.Count);
		}

		[Fact]
		public void RowInsertedInCodeKeepsTheValueSetOnItAcrossAPostBack()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.Load = (page, g) =>
			{
				if (page.IsPostBack)
					return;
				UltraGridRow row = new UltraGridRow();
				g.Rows.Insert(1, row);
				row.Cells.Add(new UltraGridCell(4));
				row.Cells.Add(new UltraGridCell(null));
				row.Cells[1].Value = "Inserted";
			};
			host.Run();
			host.PreRender = (page, g) =>
			{
				Assert.Equal(4, g.Rows.Count);
				Assert.Equal("Inserted", g.Rows[1].Cells[1].Value);
			};
			host.Run("G", GridHost.Posted(""));
		}

		[Fact]
		public void RowAddedInCodeKeepsItsValuesAndKeyAcrossAPostBackAndTheBoxShowsTheBandsCaption()
		{
			GridHost host = new GridHost((page, g) =>
			{
				g.DataKeyField = "ID";
				g.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes;
				g.DisplayLayout.AddNewBox.Hidden = false;
			});
			host.Table = GridHost.Products();
			host.Load = (page, g) =>
			{
				if (page.IsPostBack)
					return;
				g.Bands[0].AddButtonCaption = "Add product";
				g.Bands[0].AddButtonToolTipText = "New row";
				UltraGridRow row = new UltraGridRow();
				row.Cells.Add(new UltraGridCell(4));
				row.Cells.Add(new UltraGridCell("Code row"));
				row.Cells.Add(new UltraGridCell(5.5m));
				g.Rows.Add(row);
			};
			string html = host.Run();
			Assert.Contains("value=\"Add product\" title=\"New row\"", html);

			host.PreRender = (page, g) =>
			{
				UltraGridRow row = g.Rows[3];
				Assert.Equal(DataChanged.Added, row.DataChanged);
				Assert.Equal(4, row.DataKey);
				Assert.Equal("Code row", row.Cells[1].Value);
				Assert.Equal(5.5m, row.Cells[2].Value);
			};
			host.Run("G", GridHost.Posted(""));
		}
	}
}
