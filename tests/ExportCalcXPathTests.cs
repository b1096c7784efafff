using System;
using System.Collections.Generic;
using System.Data;
using System.Web.UI;
using System.Xml.XPath;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Orders (Name, Qty) with their Items (Sku, Order): Apple (items a1, a2), Pear, Plum (item p1).
	/// </summary>
	internal static class OrdersModel
	{
		internal static DataSet Data()
		{
			DataSet data = new DataSet();
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("Name");
			orders.Columns.Add("Qty", typeof(int));
			DataTable items = data.Tables.Add("Items");
			items.Columns.Add("Sku");
			items.Columns.Add("Order");
			orders.Rows.Add("Apple", 3);
			orders.Rows.Add("Pear", 5);
			orders.Rows.Add("Plum", 7);
			items.Rows.Add("a1", "Apple");
			items.Rows.Add("a2", "Apple");
			items.Rows.Add("p1", "Plum");
			data.Relations.Add("Items", orders.Columns["Name"], items.Columns["Order"]);
			return data;
		}

		/// <summary>
		/// A page whose grid shows Data() hierarchically, bound on the first request; init as GridHost's.
		/// </summary>
		internal static GridHost Host(Action<Page, UltraWebGrid> init = null)
		{
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.ViewType = ViewType.Hierarchical;
				if (init != null)
					init(page, g);
			});
			host.Load = (page, g) =>
			{
				if (!page.IsPostBack)
				{
					g.DataSource = Data();
					g.DataBind();
				}
			};
			return host;
		}
	}

	/// <summary>
	/// Export traversal, calc references and formulas, XPath navigation of the model.
	/// </summary>
	public class ExportCalcXPathTests
	{
		private class RecordingExporter : IUltraGridExporter
		{
			public readonly List<string> Visited = new List<string>();
			public string AbortAt;
			public bool? Canceled;
			public UltraGridLayout Layout;

			public void BeginExport(UltraGridLayout layout, RowsCollection rows)
			{
				this.Layout = layout;
			}

			public bool ProcessRow(UltraGridRow row)
			{
				string text = row.Cells[0].Text;
				this.Visited.Add(text);
				return text != this.AbortAt;
			}

			public void EndExport(bool canceled)
			{
				this.Canceled = canceled;
			}
		}

		#region Export

		[Theory]
		[InlineData(null, "Apple a1 a2 Pear Plum p1", false)]
		[InlineData("a1", "Apple a1", true)]
		public void ExportOfABoundGridPassesEveryRowDepthFirstUntilTheExporterAborts(string abortAt, string visited, bool canceled)
		{
			RecordingExporter exporter = new RecordingExporter { AbortAt = abortAt };
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				g.Export(exporter);
				Assert.Same(g.DisplayLayout, exporter.Layout);
			};
			host.Run();

			Assert.Equal(visited, string.Join(" ", exporter.Visited));
			Assert.Equal(canceled, exporter.Canceled);
		}

		[Fact]
		public void WhileDocumentExportingPagingAndLoadOnDemandCannotBeSwitchedOn()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridLayout.IsDocumentExporting = true;
			try
			{
				layout.Pager.AllowPaging = true;
				layout.LoadOnDemand = LoadOnDemand.Automatic;
			}
			finally
			{
				UltraGridLayout.IsDocumentExporting = false;
			}
			Assert.False(layout.Pager.AllowPaging);
			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);

			layout.Pager.AllowPaging = true;
			Assert.True(layout.Pager.AllowPaging);
		}

		#endregion

		#region Calc participation

		[Fact]
		public void FormulasOfABoundGridAreKeptButNotRegisteredWithoutCalcManager()
		{
			GridHost host = new GridHost((page, g) => g.InitializeLayout += (s, e) =>
			{
				UltraGridColumn price = e.Layout.Bands[0].Columns.FromKey("Price");
				price.Formula = "[Price] * 2";
				price.Footer.Formula = "sum([Price])";
			});
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				UltraGridColumn price = g.Bands[0].Columns.FromKey("Price");
				Assert.Equal("[Price] * 2", price.Formula);
				Assert.Equal("sum([Price])", price.Footer.Formula);
				Assert.False(price.HasActiveFormula);
				Assert.False(price.Footer.HasActiveFormula);
			};

			Assert.Contains("uV=\"18\"", host.Run());
		}

		[Fact]
		public void CalcReferenceNamesFollowBandsColumnsAndParentRows()
		{
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				Assert.Equal("//G/Orders(0)/Items/Sku(1)", g.Rows[0].Rows[1].Cells[0].CalcReference.AbsoluteName);
				Assert.Equal("//G/Orders/Qty(1)", g.Rows[1].Cells[1].CalcReference.AbsoluteName);
				Assert.Equal("Footer", g.Bands[0].Columns[1].Footer.CalcReference.ElementName);

				UltraGridBand extra = new UltraGridBand();
				g.Bands.Add(extra);
				extra.Columns.Add(new UltraGridColumn());
				Assert.Equal("_Band_2", extra.CalcReferenceName);
				Assert.Equal("_Column_0", extra.Columns[0].CalcReference.ElementName);

				g.Bands[1].Key = "_Band_2";
				extra.ResetCalcReference();
				Assert.Throws<DuplicateNameException>(() => extra.CalcReferenceName);
				g.Bands.Remove(extra);
			};
			host.Run();
		}

		[Fact]
		public void CellReferenceValueWritesResultsAndErrorsIntoTheRenderedCell()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				UltraGridCell cell = g.Rows[1].Cells[2];
				CellReference reference = cell.CalcReference;
				bool isError;
				string errorText;

				Assert.Equal(-1, RefUtils.GetFormulaCalcValue(reference, out isError, out errorText, -1));

				reference.Value = 10;
				Assert.Equal(10, cell.Value);
				Assert.Equal(10, RefUtils.GetFormulaCalcValue(reference, out isError, out errorText, -1));
				Assert.False(isError);

				reference.Value = new InvalidOperationException("#DIV/0!");
				Assert.True(reference.HasError);
				Assert.Equal(10, cell.Value);

				cell.Column.FormulaErrorValue = 0;
				reference.Value = new InvalidOperationException("#DIV/0!");
				Assert.Equal(0, cell.Value);
				RefUtils.GetFormulaCalcValue(reference, out isError, out errorText, -1);
				Assert.True(isError);
				Assert.Equal("#DIV/0!", errorText);
			};

			Assert.Contains("<tr id='G_r_1'", host.Run());
		}

		#endregion

		#region XPath

		// The layout of a grid navigates from the grid: /UltraWebGrid/Bands, /UltraWebGrid/Rows.
		[Fact]
		public void XPathOverTheGridReachesEachBoundRowOnce()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				XPathNavigator nav = ((IXPathNavigable)g).CreateNavigator();
				Assert.Equal(3.0, nav.Evaluate("count(//Row)"));
				Assert.Equal(47.0, nav.Evaluate("sum(//Row/Cells/C[3])"));
				Assert.Equal(1, nav.Select("//C[.='Chang']").Count);
			};
			host.Run();
		}

		[Fact]
		public void XPathOverTheLayoutSelectsBandsColumnsRowsAndCellValues()
		{
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				XPathNavigator nav = ((IXPathNavigable)g.DisplayLayout).CreateNavigator();

				Assert.Equal(2, nav.Select("/*/Bands/Band").Count);
				Assert.Equal(2, nav.Select("/*/Bands/Band[1]/Columns/Column").Count);
				Assert.Equal(3, nav.Select("/*/Rows/Row").Count);
				Assert.Equal("Pear", nav.Evaluate("string(/*/Rows/Row[2]/Cells/C[1])"));
				Assert.Equal("Plum", nav.Evaluate("string(/*/Rows/Row[Cells/C = '7']/Cells/C[1])"));
				Assert.Equal("2", nav.Evaluate("string(/*/Rows/Row[3]/@level)"));
				Assert.Equal("a2", nav.Evaluate("string(/*/Rows/Row[1]/Rows/Row[2]/Cells/C)"));
				Assert.Equal("0_1", nav.Evaluate("string(/*/Rows/Row/Rows/Row[Cells/C = 'a2']/@level)"));

				XPathNavigator cellNav = ((IXPathNavigable)g.Rows[0].Cells[1]).CreateNavigator();
				Assert.Equal("3", cellNav.Value);
				Assert.Equal("Apple", cellNav.Evaluate("string(../C[1])"));
				Assert.Equal("0", cellNav.Evaluate("string(../../@level)"));
			};
			host.Run();
		}

		[Fact]
		public void XPathSkipsServerOnlyColumnsCellsAndFlatViewShowsOnlyTheFirstBand()
		{
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				g.DisplayLayout.ViewType = ViewType.Flat;
				XPathNavigator nav = ((IXPathNavigable)g.DisplayLayout).CreateNavigator();
				Assert.Equal(1, nav.Select("/*/Bands/Band").Count);

				g.DisplayLayout.ViewType = ViewType.Hierarchical;
				g.Bands[0].Columns[0].ServerOnly = true;
				nav = ((IXPathNavigable)g.DisplayLayout).CreateNavigator();
				Assert.Equal(2, nav.Select("/*/Bands/Band").Count);
				Assert.Equal(1, nav.Select("/*/Rows/Row[1]/Cells/C").Count);
				Assert.Equal("3", nav.Evaluate("string(/*/Rows/Row[1]/Cells/C[1])"));
			};
			host.Run();
		}

		#endregion
	}
}
