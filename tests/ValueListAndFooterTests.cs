using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class ValueListAndFooterTests
	{
		// One band with the columns State and Amount.
		private static UltraGridLayout NewLayout()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			layout.Bands.Add(band);
			band.Columns.Add("State", "State");
			band.Columns.Add("Amount", "Amount");
			return layout;
		}

		[Fact]
		public void DropDownColumnShowsItemTextsSendsItsItemsToTheClientAndTakesPostedValuesBack()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("State", typeof(int));
			table.Rows.Add(7, 2);
			table.Rows.Add(8, 3);
			table.Rows.Add(9, null);
			GridHost host = new GridHost((page, g) => g.InitializeLayout += (s, e) =>
			{
				UltraGridColumn state = e.Layout.Bands[0].Columns.FromKey("State");
				state.Type = ColumnType.DropDownList;
				state.ValueList.ValueListItems.Add(1, "Open");
				state.ValueList.ValueListItems.Add(2, "Closed");
				state.ValueList.ValueListItems.Add(null, "none");
				state.ValueList.ValueListItems.Add("", "");
				state.NullText = "n/a";
			});
			host.Table = table;
			Assert.Contains("[[\"1\",\"Open\"],[\"2\",\"Closed\"],[\"none\",\"none\"],[\"\",\"\"]]", host.Run());
			host.PreRender = (page, g) =>
			{
				Assert.Equal(1, g.Rows[0].Cells[1].Value);
				Assert.Equal("Open", g.Rows[0].Cells[1].Text);
				Assert.Equal("3", g.Rows[1].Cells[1].Text);
				Assert.Equal("none", g.Rows[2].Cells[1].Text);
				g.Bands[0].Columns[1].ValueList.DisplayStyle = ValueListDisplayStyle.DataValue;
				Assert.Equal("1", g.Rows[0].Cells[1].Text);
			};
			host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='ChangedCells' Level='0_1' Value='1' /></StateChanges>"));
		}

		/// <summary>The select method of a value list's ObjectDataSource: an iterator over states, the second without a name.</summary>
		public class StateStore
		{
			public class State
			{
				public int Id { get; set; }
				public string Name { get; set; }
			}

			public IEnumerable<State> Select()
			{
				yield return new State { Id = 1, Name = "Open" };
				yield return new State { Id = 2 };
			}
		}

		[Fact]
		public void DropDownColumnWhoseValueListHasADataSourceIDTakesItsItemsWhenTheGridBinds()
		{
			GridHost host = new GridHost((page, g) =>
			{
				ObjectDataSource source = new ObjectDataSource(typeof(StateStore).FullName, "Select");
				source.ID = "States";
				g.Parent.Controls.Add(source);
				g.InitializeLayout += (s, e) =>
				{
					UltraGridColumn state = e.Layout.Bands[0].Columns.FromKey("Price");
					state.Type = ColumnType.DropDownList;
					state.ValueList.DataSourceID = "States";
					state.ValueList.DisplayMember = "Name";
					state.ValueList.ValueMember = "Id";
				};
			});
			host.Table = GridHost.Products();

			Assert.Contains("[[\"1\",\"Open\"],[\"2\",\"2\"]]", host.Run());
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
				g.InitializeLayout += (s, e) => e.Layout.Bands[0].Columns.FromKey("Price").Footer.Total = SummaryInfo.Sum;
			});
			host.Table = GridHost.Products();

			Assert.Matches("id='G_f_0_2'[^>]*>47</th>", host.Run());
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
			DataTable table = new DataTable();
			table.Columns.Add("State", typeof(int));
			table.Columns.Add("Amount", typeof(int));
			table.Rows.Add(1, 5);
			table.Rows.Add(1, null);
			table.Rows.Add(2, 7);
			table.Rows.Add(2, 3);
			GridHost host = new GridHost((page, g) => g.DisplayLayout.ViewType = ViewType.OutlookGroupBy);
			host.Table = table;
			host.Load = (page, g) => g.Bands[0].Columns[0].IsGroupByColumn = true;
			host.PreRender = (page, g) =>
			{
				UltraGridColumn amount = g.Bands[0].Columns[1];
				amount.FooterText = "Total";
				Assert.IsType<GroupByRow>(g.Rows[1]);
				Assert.Equal(expected, GridRendererBase.ColumnFooterSummary(g.Rows, amount, info));
			};
			host.Run();
		}
	}
}
