using System;
using System.Data;
using Infragistics.WebUI.Shared;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Paging, sorting and filtering.
	/// </summary>
	public class PagingSortingFilteringTests
	{
		// Binds the table on a page and runs check on the bound grid before it renders.
		private static void OnBoundGrid(DataTable table, Action<UltraWebGrid> check)
		{
			GridHost host = new GridHost();
			host.Table = table;
			host.PreRender = (page, g) => check(g);
			host.Run();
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

		#region Paging

		// The page links themselves need lo.Grid (WebAgent, crawler check); the plain-text boundaries do not.
		[Fact]
		public void PagerRendersNoLinkBeyondTheFirstAndLastPageOrInReadOnlyMode()
		{
			UltraGridLayout layout = new UltraGridLayout();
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
		[InlineData(false, false, 3, "_12_0")]
		[InlineData(false, false, 1, "_2_0")]
		[InlineData(true, false, 3, "_2_0")]
		[InlineData(false, true, 3, "_2_0")]
		public void PageRowLevelCountsRootRowsOverPreviousPagesOnlyForExternalNonCustomPaging(
			bool internalRows, bool customPaging, int page, string expected)
		{
			GridHost host = OrdersModel.Host();
			host.PreRender = (p, g) =>
			{
				UltraGridLayout layout = g.DisplayLayout;
				layout.Pager.AllowPaging = true;
				layout.Pager.PageSize = 5;
				layout.Pager.CurrentPageIndex = page;
				layout.Pager.AllowCustomPaging = customPaging;
				layout.EnableInternalRowsManagement = internalRows;

				Assert.Equal(expected, g.Rows[2].Rows[0].GetPageRowLevel(layout));
			};
			host.Run();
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

		// A page link field that the pattern holds twice becomes a link in both places.
		[Theory]
		[InlineData(BrowserLevel.UpLevel)]
		[InlineData(BrowserLevel.DownLevel)]
		public void PagerPatternRendersEachPageLinkFieldItHolds(BrowserLevel browser)
		{
			GridHost host = PagedHost((page, g) =>
			{
				g.Browser = browser;
				g.DisplayLayout.Pager.Pattern = "[page:2:Two] [page:2:Two]";
			});

			Assert.Matches("'G',2\\)\">Two</a> <a [^>]*'G',2\\)\">Two</a>", host.Run());
		}

		#endregion

		#region Sorting

		[Fact]
		public void PostedSortReordersTheRenderedRowsAndASingleSortReplacesTheEarlierOne()
		{
			string sorted = "";
			GridHost host = new GridHost((page, g) => g.SortColumn += (s, e) => sorted += e.ColumnNo);
			host.Table = GridHost.Products();
			host.Run();
			string html = host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='SortedColumns' Level='0_2' Value='true:2' /></StateChanges>"));
			Assert.Matches("uV=\"19\".*uV=\"18\".*uV=\"10\"", html);

			host.PreRender = (page, g) =>
			{
				Assert.Same(g.Bands[0].Columns[1], Assert.Single(g.Bands[0].SortedColumns));
				Assert.Equal(SortIndicator.None, g.Bands[0].Columns[2].SortIndicator);
			};
			html = host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='SortedColumns' Level='0_1' Value='true:1' /></StateChanges>"));

			Assert.Matches("uV=\"10\".*uV=\"18\".*uV=\"19\"", html);
			Assert.Equal("21", sorted);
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
				int n = i;
				DataTable table = new DataTable();
				table.Columns.Add("Name");
				foreach (string s in inputs[i])
					table.Rows.Add(s);
				OnBoundGrid(table, g =>
				{
					UltraGridBand band = g.Bands[0];
					band.SortCaseSensitive = bandSetting;
					band.SortingAlgorithm = SortingAlgorithm.InsertionSort;
					band.SortedColumns.Add(band.Columns[0]);
					g.Rows.Sort();
					firsts[n] = g.Rows[0].Cells[0].Text;
				});
			}

			// case-insensitive: equal rows keep their order; case-sensitive: case decides the order
			Assert.Equal(sensitive, firsts[0] == firsts[1]);
		}

		private sealed class RecordingSort : SortRowsCollection
		{
			public SortingAlgorithm Algorithm = SortingAlgorithm.NotSet;

			public override void Sort(System.Collections.ArrayList rows, System.Collections.IComparer comparer, SortingAlgorithm algorithm)
			{
				this.Algorithm = algorithm;
				base.Sort(rows, comparer, algorithm);
			}
		}

		[Fact]
		public void TheFirstSortedColumnsOwnImplementationAndAlgorithmSortTheRows()
		{
			RecordingSort sort = new RecordingSort();
			OnBoundGrid(GridHost.Products(), g =>
			{
				UltraGridColumn name = g.Bands[0].Columns[1];
				name.SortImplementation = sort;
				name.SortingAlgorithm = SortingAlgorithm.InsertionSort;
				g.Bands[0].SortingAlgorithm = SortingAlgorithm.QuickSort;
				g.Bands[0].SortedColumns.Add(name);
				g.Rows.Sort();
				Assert.Equal("Aniseed Syrup Chai Chang", Column(g.Rows, 1));
			});
			Assert.Equal(SortingAlgorithm.InsertionSort, sort.Algorithm);
		}

		[Theory]
		[InlineData(SortingAlgorithm.Default)]
		[InlineData(SortingAlgorithm.InsertionSort)]
		[InlineData(SortingAlgorithm.QuickSort)]
		public void SortMultiOrdersByEachSortedColumnWithNullsLowest(SortingAlgorithm algorithm)
		{
			DataTable table = new DataTable();
			table.Columns.Add("Group");
			table.Columns.Add("Value", typeof(int));
			table.Rows.Add("y", null);
			table.Rows.Add("x", 1);
			table.Rows.Add("y", 2);
			table.Rows.Add("x", 3);
			table.Rows.Add(null, 5);
			OnBoundGrid(table, g =>
			{
				UltraGridBand band = g.Bands[0];
				band.HeaderClickAction = HeaderClickAction.SortMulti;
				band.SortingAlgorithm = algorithm;
				band.SortedColumns.Add(band.Columns[0]);
				band.Columns[1].SortIndicator = SortIndicator.Descending;
				band.SortedColumns.Add(band.Columns[1]);
				g.Rows.Sort();

				Assert.Equal("null x x y y", Column(g.Rows, 0));
				Assert.Equal("5 3 1 2 null", Column(g.Rows, 1));
			});
		}

		#endregion

		#region Filtering

		[Fact]
		public void BandFilterHidesRowsOfEveryParentAndIsRenderedForTheClient()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Name");
			table.Columns.Add("Qty", typeof(int));
			table.Rows.Add("a", 3);
			table.Rows.Add("b", 10);
			table.Rows.Add("c", null);
			OnBoundGrid(table, g =>
			{
				UltraGridBand band = g.Bands[0];
				band.FilterOptions.AllowRowFiltering = RowFiltering.OnServer;
				band.FilterOptions.RowFilterMode = RowFilterMode.AllRowsInBand;

				band.ColumnFilters.Add(band.Columns[1]).FilterConditions.Add(FilterComparisionOperator.GreaterThan, "5");

				Assert.True(g.Rows[0].IsFilteredOut());
				Assert.False(g.Rows[1].IsFilteredOut());
				Assert.True(g.Rows[2].IsFilteredOut());
				Assert.Equal("\"G_c_0_1\",[4,\"5\"]", band.RenderFilters());
			});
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
		[InlineData(FilterComparisionOperator.LikeCustom, "A1", @"^\D\d$", true)]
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
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				UltraGridBand items = g.Bands[1];
				UltraGridColumn sku = items.Columns[0];
				items.FilterOptions.AllowRowFiltering = RowFiltering.OnClient;
				RowsCollection apple = g.Rows[0].Rows;
				UltraGridRow a1 = apple[0], p1 = g.Rows[2].Rows[0];

				apple.ColumnFilters.Add(sku).FilterConditions.Add(FilterComparisionOperator.Equals, "A1");
				Assert.False(a1.IsFilteredOut());
				Assert.True(apple[1].IsFilteredOut());
				Assert.False(p1.IsFilteredOut());
				Assert.Same(apple.ColumnFilters, a1.CurrentFilterScope);

				sku.FilterComparisonType = FilterComparisonType.CaseSensitive;
				Assert.True(a1.IsFilteredOut());

				items.FilterOptions.AllowRowFiltering = RowFiltering.No;
				Assert.False(a1.IsFilteredOut());
			};
			host.Run();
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
			host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='FilterColumn' Level='0_1' Value='" + change + "'/></StateChanges>"));
		}

		#endregion
	}
}
