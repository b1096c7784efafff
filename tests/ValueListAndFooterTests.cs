using System.Web.UI;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class ValueListAndFooterTests
	{
		// One band with a drop-down column State (String; items 1 Open, 2 Closed, null none) and an Int32 column Amount.
		private static UltraGridLayout NewLayout()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			layout.Bands.Add(band);
			band.Columns.Add("State", "State");
			band.Columns.Add("Amount", "Amount");
			UltraGridColumn state = band.Columns[0];
			state.Type = ColumnType.DropDownList;
			state.ValueList.ValueListItems.Add(1, "Open");
			state.ValueList.ValueListItems.Add(2, "Closed");
			state.ValueList.ValueListItems.Add(null, "none");
			band.Columns[1].DataType = "System.Int32";
			return layout;
		}

		private static UltraGridRow AddRow(RowsCollection rows, object state, object amount)
		{
			UltraGridRow row = new UltraGridRow();
			rows.Add(row, true, false);
			row.Cells[0].Value = state;
			row.Cells[1].Value = amount;
			return row;
		}

		[Fact]
		public void DropDownColumnMapsValuesToDisplayTextAndPostedTextBackToValues()
		{
			UltraGridLayout layout = NewLayout();
			UltraGridColumn state = layout.Bands[0].Columns[0];

			Assert.Equal("Closed", AddRow(layout.Rows, 2, 0).Cells[0].Text);
			Assert.Equal("none", AddRow(layout.Rows, null, 0).Cells[0].Text);
			Assert.Equal("3", AddRow(layout.Rows, 3, 0).Cells[0].Text);
			Assert.Equal(2, state.ConvertToType("2"));
			Assert.Equal("7", state.ConvertToType("7"));
			state.ValueList.DisplayStyle = ValueListDisplayStyle.DataValue;
			Assert.Equal("2", layout.Rows[0].Cells[0].Text);
		}

		[Fact]
		public void ValueListItemsViewStateReplaysAddsAndRemovals()
		{
			ValueListItemsCollection items = new ValueListItemsCollection();
			((IStateManager)items).TrackViewState();
			items.Add(1, "Open");
			items.Add(2, "Closed");
			items.RemoveAt(0);
			object state = ((IStateManager)items).SaveViewState();

			ValueListItemsCollection restored = new ValueListItemsCollection();
			((IStateManager)restored).LoadViewState(state);

			Assert.Equal(1, restored.Count);
			Assert.Equal("Closed", restored[0].DisplayText);
			Assert.Equal(2, restored[0].DataValue);
		}

		[Fact]
		public void FootersTakeTheRowsTextBeforeTheColumnsFooterText()
		{
			UltraGridLayout layout = NewLayout();
			layout.Bands[0].Columns[0].FooterText = "States";
			layout.Bands[0].Columns[1].FooterText = "Amounts";
			layout.Rows.SetFooterText(1, "15");

			FootersCollection footers = new FootersCollection(layout.Rows);

			Assert.False(footers.IsEmpty);
			Assert.Equal("States", footers[0].Caption);
			Assert.Equal("15", footers[1].Caption);
			FootersCollection blank = new FootersCollection(NewLayout().Rows);
			Assert.True(blank.IsEmpty);
			Assert.Null(blank[1].Caption);
		}

		[Fact]
		public void BoundGridFootersShowTheirColumnsTotals()
		{
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.ColFootersVisibleDefault = ShowMarginInfo.Yes;
				g.InitializeLayout += (s, e) =>
				{
					ColumnsCollection columns = e.Layout.Bands[0].Columns;
					columns.FromKey("ID").Footer.Total = SummaryInfo.Avg;
					columns.FromKey("Name").Footer.Total = SummaryInfo.Count;
					columns.FromKey("Price").Footer.Total = SummaryInfo.Sum;
				};
			});
			host.Table = GridHost.Products();
			string html = host.Run();

			Assert.Matches("id='G_f_0_0'[^>]*>2</th>", html);
			Assert.Matches("id='G_f_0_1'[^>]*>3</th>", html);
			Assert.Matches("id='G_f_0_2'[^>]*>47</th>", html);
		}

		[Fact]
		public void FooterTextSetForTheRowsIsKeptAcrossAPostBack()
		{
			GridHost host = new GridHost((page, g) => g.DisplayLayout.ColFootersVisibleDefault = ShowMarginInfo.Yes);
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				if (!page.IsPostBack)
					g.Rows.SetFooterText(2, "Total 47");
			};
			host.Run();
			string html = host.Run("__EVENTTARGET", "");

			Assert.Matches("id='G_f_0_2'[^>]*>Total 47</th>", html);
		}

		[Theory]
		[InlineData(SummaryInfo.Sum, "15")]
		[InlineData(SummaryInfo.Avg, "5")]
		[InlineData(SummaryInfo.Min, "3")]
		[InlineData(SummaryInfo.Max, "7")]
		[InlineData(SummaryInfo.Count, "3")]
		[InlineData(SummaryInfo.Text, "Total")]
		public void FooterSummaryCoversGroupedRowsAndSkipsNulls(SummaryInfo info, string expected)
		{
			UltraGridLayout layout = NewLayout();
			UltraGridColumn amount = layout.Bands[0].Columns[1];
			amount.FooterText = "Total";
			AddRow(layout.Rows, 1, 5);
			AddRow(layout.Rows, 1, null);
			GroupByRow group = new GroupByRow();
			layout.Rows.Add(group, true, false);
			AddRow(group.Rows, 2, 7);
			AddRow(group.Rows, 2, 3);

			Assert.Equal(expected, GridRendererBase.ColumnFooterSummary(layout.Rows, amount, info));
		}
	}
}
