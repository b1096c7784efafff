using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.XPath;
using Infragistics.WebUI.UltraWebGrid.UltraCalc;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Builds a grid model without a grid: band Orders (Name, Qty) with child band Items (Sku);
	/// orders Apple (items a1, a2), Pear, Plum (item p1).
	/// </summary>
	internal static class OrdersModel
	{
		internal static UltraGridLayout Build()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand orders = new UltraGridBand();
			UltraGridBand items = new UltraGridBand();
			layout.Bands.Add(orders);
			layout.Bands.Add(items);
			orders.Key = "Orders";
			items.Key = "Items";
			orders.Columns.Add("Name");
			orders.Columns.Add("Qty");
			orders.Columns[1].DataType = "System.Int32";
			items.Columns.Add("Sku");

			UltraGridRow apple = AddRow(layout.Rows, "Apple", 3);
			AddRow(apple.Rows, "a1");
			AddRow(apple.Rows, "a2");
			AddRow(layout.Rows, "Pear", 5);
			UltraGridRow plum = AddRow(layout.Rows, "Plum", 7);
			AddRow(plum.Rows, "p1");
			return layout;
		}

		internal static UltraGridRow AddRow(RowsCollection rows, params object[] values)
		{
			UltraGridRow row = new UltraGridRow();
			rows.Add(row, true, false);
			for (int i = 0; i < values.Length; i++)
				row.Cells.Add(new UltraGridCell());
			for (int i = 0; i < values.Length; i++)
				row.Cells[i].Value = values[i];
			return row;
		}
	}

	/// <summary>
	/// Lets tests that switch the static UltraGridLayout.IsDocumentExporting run alone.
	/// </summary>
	[CollectionDefinition("DocumentExporting", DisableParallelization = true)]
	public class DocumentExportingCollection
	{
	}

	/// <summary>
	/// J19 export traversal, J20 calc references and formulas, J21 XPath navigation of the model.
	/// </summary>
	[Collection("DocumentExporting")]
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

		// The grid's Export body (Gmisc:414), run on a layout since no grid can be made.
		private static void Export(UltraGridLayout layout, IUltraGridExporter exporter)
		{
			exporter.BeginExport(layout, layout.Rows);
			bool errors = !layout.Rows.InternalTraverseRowsHelper(exporter);
			exporter.EndExport(errors);
		}

		#region J19 Export

		[Fact]
		public void ExportPassesEveryRowDepthFirstAndEndsUncanceled()
		{
			UltraGridLayout layout = OrdersModel.Build();
			RecordingExporter exporter = new RecordingExporter();

			Export(layout, exporter);

			Assert.Same(layout, exporter.Layout);
			Assert.Equal(new[] { "Apple", "a1", "a2", "Pear", "Plum", "p1" }, exporter.Visited);
			Assert.False(exporter.Canceled);
		}

		[Fact]
		public void ExporterAbortInChildRowsStopsTheWholeTraversalAndCancels()
		{
			UltraGridLayout layout = OrdersModel.Build();
			RecordingExporter exporter = new RecordingExporter { AbortAt = "a1" };

			Export(layout, exporter);

			Assert.Equal(new[] { "Apple", "a1" }, exporter.Visited);
			Assert.True(exporter.Canceled);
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

		#region J20 Calc participation

		[Fact]
		public void ColumnAndFooterFormulasAreKeptButNotRegisteredWithoutCalcManager()
		{
			UltraGridLayout layout = OrdersModel.Build();
			UltraGridColumn qty = layout.Bands[0].Columns[1];

			qty.Formula = "[Qty] * 2";
			qty.Footer.Formula = "sum([Qty])";

			Assert.Equal("[Qty] * 2", qty.Formula);
			Assert.Equal("sum([Qty])", qty.Footer.Formula);
			Assert.False(qty.HasActiveFormula);
			Assert.False(qty.Footer.HasActiveFormula);

			qty.ResetFormula();
			Assert.Null(qty.Formula);
		}

		[Fact]
		public void CalcReferenceNamesFollowBandsColumnsAndParentRows()
		{
			UltraGridLayout layout = OrdersModel.Build();
			UltraGridCell a2 = layout.Rows[0].Rows[1].Cells[0];
			UltraGridCell pear = layout.Rows[1].Cells[1];

			Assert.Equal("//_Grid/Orders(0)/Items/Sku(1)", a2.CalcReference.AbsoluteName);
			Assert.Equal("//_Grid/Orders/Qty(1)", pear.CalcReference.AbsoluteName);
			Assert.Equal("Footer", layout.Bands[0].Columns[1].Footer.CalcReference.ElementName);

			UltraGridBand extra = new UltraGridBand();
			layout.Bands.Add(extra);
			extra.Columns.Add(new UltraGridColumn());
			Assert.Equal("_Band_2", extra.CalcReferenceName);
			Assert.Equal("_Column_0", extra.Columns[0].CalcReference.ElementName);

			layout.Bands[1].Key = "_Band_2";
			extra.ResetCalcReference();
			Assert.Throws<DuplicateNameException>(() => extra.CalcReferenceName);
		}

		[Fact]
		public void CellReferenceValueWritesResultsAndErrorsIntoTheCell()
		{
			UltraGridLayout layout = OrdersModel.Build();
			UltraGridCell cell = layout.Rows[1].Cells[1];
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
		}

		#endregion

		#region J21 XPath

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
			UltraGridLayout layout = OrdersModel.Build();
			layout.ViewType = ViewType.Hierarchical;
			XPathNavigator nav = ((IXPathNavigable)layout).CreateNavigator();

			Assert.Equal(2, nav.Select("/Bands/Band").Count);
			Assert.Equal(2, nav.Select("/Bands/Band[1]/Columns/Column").Count);
			Assert.Equal(3, nav.Select("/Rows/Row").Count);
			Assert.Equal("Pear", nav.Evaluate("string(/Rows/Row[2]/Cells/C[1])"));
			Assert.Equal("Plum", nav.Evaluate("string(/Rows/Row[Cells/C = '7']/Cells/C[1])"));
			Assert.Equal("2", nav.Evaluate("string(/Rows/Row[3]/@level)"));
			Assert.Equal("a2", nav.Evaluate("string(/Rows/Row[1]/Rows/Row[2]/Cells/C)"));
			Assert.Equal("0_1", nav.Evaluate("string(//Row[Cells/C = 'a2']/@level)"));

			XPathNavigator cellNav = ((IXPathNavigable)layout.Rows[0].Cells[1]).CreateNavigator();
			Assert.Equal("3", cellNav.Value);
			Assert.Equal("Apple", cellNav.Evaluate("string(../C[1])"));
			Assert.Equal("0", cellNav.Evaluate("string(../../@level)"));
		}

		[Fact]
		public void XPathSkipsServerOnlyColumnsCellsAndFlatViewShowsOnlyTheFirstBand()
		{
			UltraGridLayout layout = OrdersModel.Build();
			XPathNavigator nav = ((IXPathNavigable)layout).CreateNavigator();
			Assert.Equal(1, nav.Select("/Bands/Band").Count);

			layout.ViewType = ViewType.Hierarchical;
			layout.Bands[0].Columns[0].ServerOnly = true;
			nav = ((IXPathNavigable)layout).CreateNavigator();
			Assert.Equal(2, nav.Select("/Bands/Band").Count);
			Assert.Equal(1, nav.Select("/Rows/Row[1]/Cells/C").Count);
			Assert.Equal("3", nav.Evaluate("string(/Rows/Row[1]/Cells/C[1])"));
		}

		#endregion
	}
}
