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

		// A group row of the band for Country = value holding one data row per amount.
		private static GroupByRow NewGroup(UltraGridLayout layout, UltraGridBand band, string value, params int[] amounts)
		{
			GroupByRow group = new GroupByRow();
			layout.Rows.Add(group);
			group.Column = band.Columns[0];
			group.Value = value;
			foreach (int amount in amounts)
			{
				UltraGridRow row = new UltraGridRow();
				group.Rows.Add(row);
				row.Cells[0].Value = value;
				row.Cells[1].Value = amount;
			}
			return group;
		}

		// GroupRows/PerformGroupRows belong to the grid; the group rows they build are made here by hand.
		[Fact]
		public void GroupByRowTextFillsTheBandsDescriptionMaskFromItsRows()
		{
			UltraGridBand band;
			UltraGridLayout layout = NewLayout(out band);
			band.GroupByRowDescriptionMask = "[caption] = [value] ([count]), total [sum:Amount], max [max:Amount]";
			GroupByRow group = NewGroup(layout, band, "DE", 5, 7, 3);

			Assert.Equal("Country = DE (3), total 15, max 7", group.Text);
		}

		[Theory]
		[InlineData(0, "none")]
		[InlineData(1, "one row")]
		[InlineData(2, "many rows")]
		[InlineData(4, "4")]
		public void GroupByCountMaskPicksTheTextByTheNumberOfRows(int count, string expected)
		{
			UltraGridBand band;
			UltraGridLayout layout = NewLayout(out band);
			band.GroupByRowDescriptionMask = "[value]: [count,none,one row,many rows]";
			GroupByRow group = NewGroup(layout, band, "FR", new int[count]);

			Assert.Equal("FR: " + expected, group.Text);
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

		// A granted AddNew ends in Grid.OnInitializeRow, so only its refusals run without a grid.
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
			Assert.Equal(0, layout.Rows.Count);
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
			host.Run("G", GridRendererBase.UrlEncode("<WEBGRID></WEBGRID>"));
		}

		[Fact]
		public void ReadOnlyLayoutHidesTheAddNewBoxAndRowsAndKeepsThemHidden()
		{
			UltraGridBand band;
			UltraGridLayout layout = NewLayout(out band);
			layout.AddNewBox.Hidden = false;
			layout.AddNewRowDefault.Visible = AddNewRowVisible.Yes;
			band.AddNewRow.Visible = AddNewRowVisible.Yes;

			layout.ReadOnly = ReadOnly.LevelZero;
			layout.AddNewBox.Hidden = false;

			Assert.True(layout.AddNewBox.Hidden);
			Assert.Equal(AddNewRowVisible.No, layout.AddNewRowDefault.Visible);
			Assert.Equal(AddNewRowVisible.NotSet, band.AddNewRow.Visible);
		}
	}
}
