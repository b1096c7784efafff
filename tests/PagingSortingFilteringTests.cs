using Infragistics.WebUI.Shared;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// J3 (paging), J4 (sorting) and J5 (filtering) on a layout built without a grid.
	/// </summary>
	public class PagingSortingFilteringTests
	{
		private static UltraGridLayout NewLayout(params string[] keys)
		{
			UltraGridLayout layout = new UltraGridLayout();
			layout.Name = "G";
			UltraGridBand band = new UltraGridBand(false);
			layout.Bands.Add(band);
			layout.Bands.Add(new UltraGridBand(false));
			foreach (string key in keys)
			{
				UltraGridColumn column = new UltraGridColumn(false);
				column.Key = key;
				band.Columns.Add(column);
			}
			return layout;
		}

		private static UltraGridRow AddRow(RowsCollection rows, params object[] values)
		{
			UltraGridRow row = new UltraGridRow(false);
			foreach (object value in values)
			{
				UltraGridCell cell = new UltraGridCell();
				row.Cells.Add(cell);
				cell.Value = value;
			}
			rows.Add(row, true, false);
			return row;
		}

		private static string Column(RowsCollection rows, int index)
		{
			string s = "";
			for (int i = 0; i < rows.Count; i++)
				s += (rows[i].Cells[index].Text ?? "null") + " ";
			return s.TrimEnd();
		}

		// Products and three more: two pages of three; a grid re-bound in InitializeDataSource (default mode).
		private static GridHost PagedHost(System.Action<System.Web.UI.Page, UltraWebGrid> init)
		{
			System.Data.DataTable table = GridHost.Products();
			table.Rows.Add(4, "Ikura", 31m);
			table.Rows.Add(5, "Konbu", 6m);
			table.Rows.Add(6, "Carnarvon Tigers", 62m);
			return new GridHost((page, g) =>
			{
				g.DisplayLayout.Pager.AllowPaging = true;
				g.DisplayLayout.Pager.PageSize = 3;
				g.InitializeDataSource += (sender, e) => g.DataSource = table;
				init(page, g);
			});
		}

		#region J3 Paging

		// The page links themselves need lo.Grid (WebAgent, crawler check); the plain-text boundaries do not.
		[Fact]
		public void PagerRendersNoLinkBeyondTheFirstAndLastPageOrInReadOnlyMode()
		{
			UltraGridLayout layout = NewLayout("A");
			Pager pager = layout.Pager;
			pager.AllowPaging = true;
			pager.PageCount = 3;

			pager.CurrentPageIndex = 1;
			Assert.Equal(pager.PrevText, pager.RenderPrev());
			pager.CurrentPageIndex = 3;
			Assert.True(pager.IsLastPage);
			Assert.Equal(pager.NextText, pager.RenderNext());
			pager.PageCount = 0;
			pager.CurrentPageIndex = 1;
			Assert.Equal(pager.NextText, pager.RenderNext());
			Assert.Equal("", pager.RenderLink("abc", "x"));
			Assert.Equal("", pager.RenderLink("0", "x"));
			Assert.True(pager.HasEnoughRowsToShowPager());

			layout.ReadOnly = ReadOnly.LevelZero;
			Assert.Equal("", pager.RenderPrev());
			Assert.Equal("", pager.RenderNext());
			Assert.Equal("", pager.RenderLink("first", "x"));
			pager.AllowPaging = false;
			Assert.False(pager.HasEnoughRowsToShowPager());
		}

		[Theory]
		[InlineData(false, false, 3, "_11_0")]
		[InlineData(false, false, 1, "_1_0")]
		[InlineData(true, false, 3, "_1_0")]
		[InlineData(false, true, 3, "_1_0")]
		public void PageRowLevelCountsRootRowsOverPreviousPagesOnlyForExternalNonCustomPaging(
			bool internalRows, bool customPaging, int page, string expected)
		{
			UltraGridLayout layout = NewLayout("A");
			layout.Pager.AllowPaging = true;
			layout.Pager.PageSize = 5;
			layout.Pager.CurrentPageIndex = page;
			layout.Pager.AllowCustomPaging = customPaging;
			layout.EnableInternalRowsManagement = internalRows;
			AddRow(layout.Rows, "r0");
			UltraGridRow child = AddRow(AddRow(layout.Rows, "r1").Rows, "c");

			Assert.Equal(expected, child.GetPageRowLevel(layout));
		}

		[Fact]
		public void DownLevelPageOfAGridReboundWithThatPageRendersItsRows()
		{
			GridHost host = PagedHost((page, g) => g.Browser = BrowserLevel.DownLevel);
			host.Run();

			string html = host.Run("__EVENTTARGET", "G", "__EVENTARGUMENT", "Page:2");

			Assert.Contains("Ikura", html);
			Assert.Contains("Carnarvon Tigers", html);
			Assert.DoesNotContain("Chai", html);
		}

		#endregion

		#region J4 Sorting

		[Fact]
		public void SortSingleReplacesTheSortedColumnAndSortsItsValuesByType()
		{
			UltraGridLayout layout = NewLayout("Name", "Qty");
			UltraGridBand band = layout.Bands[0];
			band.HeaderClickAction = HeaderClickAction.SortSingle;
			UltraGridColumn name = band.Columns[0], qty = band.Columns[1];
			qty.DataType = "System.Int32";
			AddRow(layout.Rows, "b", 9);
			AddRow(layout.Rows, "a", 10);
			AddRow(layout.Rows, "c", 2);

			name.SortIndicator = SortIndicator.Ascending;
			band.SortedColumns.Add(name);
			qty.SortIndicator = SortIndicator.Descending;
			band.SortedColumns.Add(qty);
			Assert.Equal(1, band.SortedColumns.Count);
			Assert.Same(qty, band.SortedColumns[0]);
			Assert.Equal(SortIndicator.None, name.SortIndicator);

			layout.Rows.Sort();
			Assert.Equal("10 9 2", Column(layout.Rows, 1));
		}

		[Theory]
		[InlineData(DefaultableBoolean.Default, true)]
		[InlineData(DefaultableBoolean.True, true)]
		[InlineData(DefaultableBoolean.False, false)]
		public void CaseSensitivityDecidesWhetherRowsDifferingOnlyInCaseAreReordered(DefaultableBoolean bandSetting, bool sensitive)
		{
			string[] firsts = new string[2];
			string[][] inputs = { new[] { "a", "A" }, new[] { "A", "a" } };
			for (int i = 0; i < 2; i++)
			{
				UltraGridLayout layout = NewLayout("Name");
				UltraGridBand band = layout.Bands[0];
				band.SortCaseSensitive = bandSetting;
				band.SortingAlgorithm = SortingAlgorithm.InsertionSort;
				foreach (string s in inputs[i])
					AddRow(layout.Rows, s);
				band.SortedColumns.Add(band.Columns[0]);
				layout.Rows.Sort();
				firsts[i] = layout.Rows[0].Cells[0].Text;
			}

			// case-insensitive: equal rows keep their order; case-sensitive: case decides the order
			Assert.Equal(sensitive, firsts[0] == firsts[1]);
		}

		[Theory]
		[InlineData(SortingAlgorithm.Default)]
		[InlineData(SortingAlgorithm.InsertionSort)]
		[InlineData(SortingAlgorithm.QuickSort)]
		public void SortMultiOrdersByEachSortedColumnWithNullsLowest(SortingAlgorithm algorithm)
		{
			UltraGridLayout layout = NewLayout("Group", "Value");
			UltraGridBand band = layout.Bands[0];
			band.HeaderClickAction = HeaderClickAction.SortMulti;
			band.SortingAlgorithm = algorithm;
			AddRow(layout.Rows, "y", null);
			AddRow(layout.Rows, "x", 1);
			AddRow(layout.Rows, "y", 2);
			AddRow(layout.Rows, "x", 3);
			AddRow(layout.Rows, null, 5);

			band.SortedColumns.Add(band.Columns[0]);
			band.Columns[1].SortIndicator = SortIndicator.Descending;
			band.SortedColumns.Add(band.Columns[1]);
			layout.Rows.Sort();

			Assert.Equal("null x x y y", Column(layout.Rows, 0));
			Assert.Equal("5 3 1 2 null", Column(layout.Rows, 1));
		}

		#endregion

		#region J5 Filtering

		[Fact]
		public void BandFilterHidesRowsOfEveryParentAndIsRenderedForTheClient()
		{
			UltraGridLayout layout = NewLayout("Name", "Qty");
			UltraGridBand band = layout.Bands[0];
			band.FilterOptions.AllowRowFiltering = RowFiltering.OnServer;
			band.FilterOptions.RowFilterMode = RowFilterMode.AllRowsInBand;
			band.Columns[1].DataType = "System.Int32";
			UltraGridRow small = AddRow(layout.Rows, "a", 3);
			UltraGridRow big = AddRow(layout.Rows, "b", 10);
			UltraGridRow empty = AddRow(layout.Rows, "c", null);

			band.ColumnFilters.Add(band.Columns[1]).FilterConditions.Add(FilterComparisionOperator.GreaterThan, "5");

			Assert.True(small.IsFilteredOut());
			Assert.False(big.IsFilteredOut());
			Assert.True(empty.IsFilteredOut());
			Assert.Equal("\"G_c_0_1\",[4,\"5\"]", band.RenderFilters());
		}

		[Theory]
		[InlineData(FilterComparisionOperator.Equals, "abc", "ABC", true)]
		[InlineData(FilterComparisionOperator.NotEquals, "abc", "abd", true)]
		[InlineData(FilterComparisionOperator.GreaterThan, 10, "9", true)]
		[InlineData(FilterComparisionOperator.LessThan, null, "9", false)]
		[InlineData(FilterComparisionOperator.Equals, 10, "ten", false)]
		[InlineData(FilterComparisionOperator.StartsWith, "Alpha", "al", true)]
		[InlineData(FilterComparisionOperator.DoesNotEndWith, "Alpha", "HA", false)]
		[InlineData(FilterComparisionOperator.Contains, "Alpha", "lph", true)]
		[InlineData(FilterComparisionOperator.Like, "abbc", "a*c", true)]
		[InlineData(FilterComparisionOperator.Like, "abbc", "a?c", false)]
		[InlineData(FilterComparisionOperator.NotLike, "a.c", "a_c", false)]
		[InlineData(FilterComparisionOperator.Like, "a+c", "a+c", true)]
		[InlineData(FilterComparisionOperator.Empty, "", null, true)]
		[InlineData(FilterComparisionOperator.NotEmpty, null, null, false)]
		[InlineData(FilterComparisionOperator.All, null, "x", true)]
		public void FilterOperatorsCompareCaseInsensitivelyAndByValueType(FilterComparisionOperator op, object value, string compareValue, bool expected)
		{
			FilterCondition condition = new FilterCondition(op, compareValue);
			Assert.Equal(expected, condition.MeetsCriteria(value, null, null));
		}

		[Fact]
		public void SiblingFiltersHideOnlyTheirOwnRowsAndHonourCaseSensitivityAndAllowRowFiltering()
		{
			UltraGridLayout layout = NewLayout("P");
			UltraGridBand child = layout.Bands[1];
			UltraGridColumn name = new UltraGridColumn(false);
			child.Columns.Add(name);
			child.FilterOptions.AllowRowFiltering = RowFiltering.OnClient;
			RowsCollection rows0 = AddRow(layout.Rows, "p0").Rows;
			RowsCollection rows1 = AddRow(layout.Rows, "p1").Rows;
			UltraGridRow r0 = AddRow(rows0, "ABC");
			UltraGridRow r1 = AddRow(rows1, "xyz");

			rows0.ColumnFilters.Add(name).FilterConditions.Add(FilterComparisionOperator.Equals, "abc");
			Assert.False(r0.IsFilteredOut());
			Assert.False(r1.IsFilteredOut());
			Assert.Same(rows0.ColumnFilters, r0.CurrentFilterScope);

			name.FilterComparisonType = FilterComparisonType.CaseSensitive;
			Assert.True(r0.IsFilteredOut());

			child.FilterOptions.AllowRowFiltering = RowFiltering.No;
			Assert.False(r0.IsFilteredOut());
		}

		[Fact]
		public void FilterPostedWhilePagingBringsMatchingRowsOfLaterPagesOntoTheFirstPage()
		{
			GridHost host = PagedHost((page, g) => g.DisplayLayout.FilterOptionsDefault.AllowRowFiltering = RowFiltering.OnServer);
			host.Run();
			host.PreRender = (page, g) =>
			{
				Assert.Equal("Chai Chang Carnarvon Tigers", Column(g.Rows, 1));
				Assert.Equal(1, g.DisplayLayout.Pager.PageCount);
			};

			// StartsWith "c" on Name, for the root rows, applied by the grid ("client").
			string change = GridRendererBase.UrlEncode("11\u0001c\u0001\u0001\u0001client");
			host.Run("G", GridRendererBase.UrlEncode("<WEBGRID><StateChanges><StateChange Type='FilterColumn' Level='0_1' Value='" + change + "'/></StateChanges></WEBGRID>"));
		}

		#endregion
	}
}
