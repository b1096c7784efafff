using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Templates, column move, fixed headers and row numbering, client-side events.
	/// </summary>
	public class TemplatesAndLayoutTests
	{
		private sealed class LiteralTemplate : ITemplate
		{
			public void InstantiateIn(Control container)
			{
				container.Controls.Add(new LiteralControl("x"));
			}
		}

		// A label showing the cell's text in brackets.
		private sealed class ValueLabelTemplate : ITemplate
		{
			public void InstantiateIn(Control container)
			{
				Label label = new Label();
				label.DataBinding += (sender, e) => label.Text = "[" + ((CellItem)container).Text + "]";
				container.Controls.Add(label);
			}
		}

		// Writes the summary handed to its footer item.
		private sealed class FooterSumTemplate : ITemplate
		{
			private sealed class Sum : Control
			{
				protected override void Render(HtmlTextWriter writer)
				{
					writer.Write("F-tpl sum=" + ((FooterItem)this.Parent).FooterSummary);
				}
			}

			public void InstantiateIn(Control container)
			{
				container.Controls.Add(new Sum());
			}
		}

		private static string Keys(UltraGridBand band)
		{
			string s = "";
			foreach (UltraGridColumn column in band.Columns)
				s += column.Key + " ";
			return s.TrimEnd();
		}

		[Theory]
		[InlineData(BrowserLevel.Auto)]
		[InlineData(BrowserLevel.DownLevel)]
		public void TemplatedCellsBoundOnTheFirstRequestRenderTheirTemplatesControlsWithTheRowsValue(BrowserLevel browser)
		{
			GridHost host = new GridHost((page, g) =>
			{
				TemplatedColumn price = new TemplatedColumn();
				price.Key = "Price";
				price.BaseColumnName = "Price";
				price.CellTemplate = new ValueLabelTemplate();
				g.Bands.Add(new UltraGridBand());
				g.Bands[0].Columns.Add(price);
				g.Browser = browser;
			});
			host.Table = GridHost.Products();
			string html = host.Run();
			Assert.Matches(@"<td[^>]*><span>\[18\]</span></td>.*<td[^>]*><span>\[19\]</span></td>.*<td[^>]*><span>\[10\]</span></td>", html);
		}

		[Fact]
		public void DownLevelHeaderAndFooterOfATemplatedColumnRenderTheirTemplatesWithTheColumnsSum()
		{
			GridHost host = new GridHost((page, g) =>
			{
				TemplatedColumn price = new TemplatedColumn();
				price.Key = "Price";
				price.BaseColumnName = "Price";
				price.HeaderTemplate = new LiteralTemplate();
				price.FooterTemplate = new FooterSumTemplate();
				price.Footer.Total = SummaryInfo.Sum;
				g.Bands.Add(new UltraGridBand());
				g.Bands[0].Columns.Add(price);
				g.DisplayLayout.ColFootersVisibleDefault = ShowMarginInfo.Yes;
			});
			host.Agent = "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/41.0 Safari/537.36";
			host.Table = GridHost.Products();
			string html = host.Run();
			Assert.Matches(@"<thead><tr><th[^>]*>&nbsp;</th><th[^>]*>x</th>", html);
			Assert.Matches(@"<tfoot><tr><th>&nbsp;</th><th[^>]*>F-tpl sum=47</th>", html);
		}

		[Fact]
		public void TemplatedCellOfAChildBandFollowsAValueSetOnItsOwnRow()
		{
			GridHost host = OrdersModel.Host((page, g) =>
			{
				TemplatedColumn sku = new TemplatedColumn();
				sku.Key = "Sku";
				sku.BaseColumnName = "Sku";
				sku.CellTemplate = new ValueLabelTemplate();
				g.Bands.Add(new UltraGridBand());
				g.Bands.Add(new UltraGridBand());
				g.Bands[1].Columns.Add(sku);
			});
			host.PreRender = (page, g) => g.Rows[2].Rows[0].Cells.FromKey("Sku").Value = "new";

			string html = host.Run();
			Assert.Contains("<span>[a1]</span>", html);
			Assert.Contains("<span>[new]</span>", html);
		}

		[Fact]
		public void BandCopyFromRecreatesTemplatedColumnsWithTheirTemplates()
		{
			UltraGridBand band = new UltraGridBand();
			band.Columns.Add("A");
			TemplatedColumn templated = new TemplatedColumn();
			templated.Key = "T";
			templated.CellTemplate = new LiteralTemplate();
			templated.HeaderTemplate = new LiteralTemplate();
			band.Columns.Add(templated);

			UltraGridBand copy = new UltraGridBand().CopyFrom(band);

			Assert.IsNotType<TemplatedColumn>(copy.Columns[0]);
			TemplatedColumn copied = Assert.IsType<TemplatedColumn>(copy.Columns[1]);
			Assert.Equal("T", copied.Key);
			Assert.Same(templated.CellTemplate, copied.CellTemplate);
			Assert.Same(templated.HeaderTemplate, copied.HeaderTemplate);
			Assert.Null(copied.FooterTemplate);
		}

		[Theory]
		[InlineData(0, 2, "Name Price ID", "Chai 18 1")]
		[InlineData(1, -5, "Name ID Price", "Chai 1 18")]
		[InlineData(0, 99, "Name Price ID", "Chai 18 1")]
		public void ColumnMoveReordersColumnsAndRowCellsClampingThePosition(int from, int to, string keys, string values)
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				g.Bands[0].Columns[from].Move(to);

				Assert.Equal(keys, Keys(g.Bands[0]));
				string cells = "";
				foreach (UltraGridCell cell in g.Rows[0].Cells)
					cells += cell.Value + " ";
				Assert.Equal(values, cells.TrimEnd());
			};
			host.Run();
		}

		[Fact]
		public void MovedColumnsCellsAndActiveCellComeBackAfterAPostBack()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.Load = (page, g) =>
			{
				if (page.IsPostBack)
					return;
				g.DisplayLayout.ActiveCell = g.Rows[0].Cells[0];
				g.Bands[0].Columns[0].Move(2);
				Assert.Equal("ID", g.DisplayLayout.ActiveCell.Column.Key);
			};
			host.Run();
			host.PreRender = (page, g) =>
			{
				Assert.Equal("Name Price ID", Keys(g.Bands[0]));
				Assert.Equal("Chai", g.Rows[0].Cells[0].Value);
				Assert.Equal(1, g.Rows[0].Cells[2].Value);
				Assert.Same(g.Rows[0].Cells[2], g.DisplayLayout.ActiveCell);
			};
			host.Run("G", "");
		}

		[Theory]
		[InlineData(false, "Price ID Name")]
		[InlineData(true, "ID Name Price")]
		public void PostedColumnMoveStaysUnlessItsHandlerCancelsIt(bool cancel, string keys)
		{
			string moved = null;
			GridHost host = new GridHost((page, g) => g.ColumnMove += (sender, e) =>
			{
				moved = e.Column.Key;
				e.Cancel = cancel;
			});
			host.Table = GridHost.Products();
			host.Run();
			host.PreRender = (page, g) => Assert.Equal(keys, Keys(g.Bands[0]));

			host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='ColumnMove' Level='0_2' Value='0'/></StateChanges>"));

			Assert.Equal("Price", moved);
		}

		[Fact]
		public void PostedRowSizeShowsInTheRow()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.Run();

			string html = host.Run("__EVENTTARGET", "G", "__EVENTARGUMENT", "RowSizeChange:1:40px");

			Assert.Matches("<tr id='G_r_1'[^>]* style='height:40px;'", html);
		}

		[Theory]
		[InlineData(true, "Price ID Name", true)]
		[InlineData(false, "ID Name Price", false)]
		public void FixingAHeaderMovesItsColumnBehindTheFixedOnesOnlyWithFixedHeaders(bool useFixedHeaders, string keys, bool isFixed)
		{
			GridHost host = new GridHost((page, g) => g.DisplayLayout.UseFixedHeaders = useFixedHeaders);
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				UltraGridBand band = g.Bands[0];
				band.Columns[2].Header.Fixed = true;

				Assert.Equal(keys, Keys(band));
				Assert.Equal(isFixed, band.Columns.FromKey("Price").Header.Fixed);
			};
			host.Run();
		}

		[Theory]
		[InlineData(RowNumbering.Continuous, "123")]
		[InlineData(RowNumbering.ByDataIsland, "121")]
		public void RowNumbersOfChildRowsRunOnOrRestartPerDataIsland(RowNumbering numbering, string expected)
		{
			GridHost host = OrdersModel.Host((page, g) => g.DisplayLayout.AllowRowNumberingDefault = numbering);
			host.PreRender = (page, g) =>
			{
				string numbers = "";
				foreach (UltraGridRow parent in g.Rows)
					foreach (UltraGridRow child in parent.Rows)
						numbers += child.GetRowNumber();
				Assert.Equal(expected, numbers);
			};
			host.Run();
		}

		[Fact]
		public void ClientSideEventsCreatedWhileTheLayoutTracksSurviveItsViewState()
		{
			UltraGridLayout layout = new UltraGridLayout();
			((IStateManager)layout).TrackViewState();
			layout.ClientSideEvents.AfterCellUpdateHandler = "onCellUpdate";
			layout.ClientSideEvents.InitializeLayoutHandler = "onInit";

			UltraGridLayout restored = new UltraGridLayout();
			((IStateManager)restored).LoadViewState(((IStateManager)layout).SaveViewState());

			Assert.Equal("onCellUpdate", restored.ClientSideEvents.AfterCellUpdateHandler);
			Assert.Equal("onInit", restored.ClientSideEvents.InitializeLayoutHandler);
			Assert.Equal("", restored.ClientSideEvents.CellClickHandler);
		}

		[Theory]
		[InlineData(LoadOnDemand.NotSet, 0)]
		[InlineData(LoadOnDemand.Automatic, 1)]
		public void BeforeRowExpandedPostsBackOnlyWhenRowsLoadOnDemand(LoadOnDemand loadOnDemand, int postBack)
		{
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.LoadOnDemand = loadOnDemand;
				g.DisplayLayout.ClientSideEvents.BeforeRowExpandedHandler = "onExpand";
			});
			host.Table = GridHost.Products();

			Assert.Contains("[\"onExpand\", " + postBack + "]", host.Run());
		}

		[Fact]
		public void HeaderOfAColumnAddedWhileTrackingKeepsItsSettingsInViewState()
		{
			UltraGridLayout layout = new UltraGridLayout();
			layout.Bands.Add(new UltraGridBand());
			((IStateManager)layout).TrackViewState();
			layout.Bands[0].Columns.Add("K");
			layout.Bands[0].Columns[0].Header.Title = "Tip";
			layout.Bands[0].Columns[0].Footer.Caption = "Sum";

			UltraGridLayout restored = new UltraGridLayout();
			restored.Bands.Add(new UltraGridBand());
			((IStateManager)restored).TrackViewState();
			((IStateManager)restored).LoadViewState(((IStateManager)layout).SaveViewState());

			Assert.Equal("Tip", restored.Bands[0].Columns[0].Header.Title);
			Assert.Equal("Sum", restored.Bands[0].Columns[0].Footer.Caption);
		}
	}
}
