using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Templates (J12), column move, fixed headers and row numbering (J13), client-side events (J14).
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

		// A layout with one band of the given columns and one row whose cell values are the lower-case keys.
		private static UltraGridLayout BuildLayout(params string[] keys)
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			layout.Bands.Add(band);
			foreach (string key in keys)
				band.Columns.Add(key);
			UltraGridRow row = new UltraGridRow();
			layout.Rows.Add(row);
			for (int i = 0; i < keys.Length; i++)
				row.Cells[i].Value = keys[i].ToLowerInvariant();
			return layout;
		}

		private static string Keys(UltraGridBand band)
		{
			string s = "";
			foreach (UltraGridColumn column in band.Columns)
				s += column.Key;
			return s;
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
		public void BandCopyFromRecreatesTemplatedColumnsWithTheirTemplates()
		{
			UltraGridLayout layout = BuildLayout("A");
			TemplatedColumn templated = new TemplatedColumn();
			templated.Key = "T";
			templated.CellTemplate = new LiteralTemplate();
			templated.HeaderTemplate = new LiteralTemplate();
			layout.Bands[0].Columns.Add(templated);

			UltraGridBand copy = new UltraGridBand().CopyFrom(layout.Bands[0]);

			Assert.IsNotType<TemplatedColumn>(copy.Columns[0]);
			TemplatedColumn copied = Assert.IsType<TemplatedColumn>(copy.Columns[1]);
			Assert.Equal("T", copied.Key);
			Assert.Same(templated.CellTemplate, copied.CellTemplate);
			Assert.Same(templated.HeaderTemplate, copied.HeaderTemplate);
			Assert.Null(copied.FooterTemplate);
		}

		[Theory]
		[InlineData(0, 2, "BCAD", "bcad")]
		[InlineData(3, 1, "ADBC", "adbc")]
		[InlineData(2, -5, "CABD", "cabd")]
		[InlineData(1, 99, "ACDB", "acdb")]
		public void ColumnMoveReordersColumnsAndRowCellsClampingThePosition(int from, int to, string keys, string values)
		{
			UltraGridLayout layout = BuildLayout("A", "B", "C", "D");
			UltraGridBand band = layout.Bands[0];

			band.Columns[from].Move(to);

			Assert.Equal(keys, Keys(band));
			string cells = "";
			foreach (UltraGridCell cell in layout.Rows[0].Cells)
				cells += cell.Value;
			Assert.Equal(values, cells);
		}

		[Fact]
		public void MovedColumnsCellsAndActiveCellComeBackFromViewState()
		{
			UltraGridLayout layout = BuildLayout("A", "B", "C", "D");
			((IStateManager)layout).TrackViewState();
			layout.Rows.Clear();
			layout.Rows.Add(new UltraGridRow());
			layout.Rows[0].Cells[0].Value = "a";
			layout.Rows[0].Cells[3].Value = "d";
			layout.ActiveCell = layout.Rows[0].Cells[0];
			layout.Bands[0].Columns[0].Move(2);
			Assert.Equal("A", layout.ActiveCell.Column.Key);

			UltraGridLayout restored = new UltraGridLayout();
			restored.Bands.Add(new UltraGridBand());
			foreach (string key in new string[] { "A", "B", "C", "D" })
				restored.Bands[0].Columns.Add(key);
			((IStateManager)restored).TrackViewState();
			((IStateManager)restored).LoadViewState(((IStateManager)layout).SaveViewState());
			restored.RestoreActiveCell();

			Assert.Equal("BCAD", Keys(restored.Bands[0]));
			Assert.Equal("a", restored.Rows[0].Cells[2].Value);
			Assert.Equal("d", restored.Rows[0].Cells[3].Value);
			Assert.Same(restored.Rows[0].Cells[2], restored.ActiveCell);
		}

		[Theory]
		[InlineData(false, "PriceIDName")]
		[InlineData(true, "IDNamePrice")]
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

			host.Run("G", GridRendererBase.UrlEncode("<WEBGRID><StateChanges><StateChange Type='ColumnMove' Level='0_2' Value='0'/></StateChanges></WEBGRID>"));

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
		[InlineData(true, "CABD", true)]
		[InlineData(false, "ABCD", false)]
		public void FixingAHeaderMovesItsColumnBehindTheFixedOnesOnlyWithFixedHeaders(bool useFixedHeaders, string keys, bool isFixed)
		{
			UltraGridLayout layout = BuildLayout("A", "B", "C", "D");
			layout.UseFixedHeaders = useFixedHeaders;
			UltraGridBand band = layout.Bands[0];

			band.Columns[2].Header.Fixed = true;

			Assert.Equal(keys, Keys(band));
			Assert.Equal(isFixed, band.Columns.FromKey("C").Header.Fixed);
		}

		[Theory]
		[InlineData(RowNumbering.Continuous, "1234")]
		[InlineData(RowNumbering.ByDataIsland, "1212")]
		public void RowNumbersOfChildRowsRunOnOrRestartPerDataIsland(RowNumbering numbering, string expected)
		{
			UltraGridLayout layout = BuildLayout("A");
			layout.Bands.Add(new UltraGridBand());
			layout.Bands[1].Columns.Add("C");
			layout.Rows.Add(new UltraGridRow());
			layout.AllowRowNumberingDefault = numbering;

			string numbers = "";
			foreach (UltraGridRow parent in layout.Rows)
			{
				parent.Rows.Add(new UltraGridRow());
				parent.Rows.Add(new UltraGridRow());
				foreach (UltraGridRow child in parent.Rows)
					numbers += child.GetRowNumber();
			}
			Assert.Equal(expected, numbers);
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
