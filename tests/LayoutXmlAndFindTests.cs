using System;
using System.IO;
using System.Web.UI;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// J22 layout XML (SaveLayout / LoadLayout), J23 design-time rendering, J24 find.
	/// </summary>
#pragma warning disable 618 // SaveLayout/LoadLayout are obsolete in favour of presets, which need a grid
	public class LayoutXmlAndFindTests
	{
		#region J22 Layout XML

		[Fact]
		public void SaveLayoutAndLoadLayoutRoundTripBehaviorsBandsColumnsAndRows()
		{
			UltraGridLayout source = OrdersModel.Build();
			source.Pager.PageSize = 25;
			source.Rows[1].Cells[1].Value = null;

			UltraGridLayout target = new UltraGridLayout();
			target.LoadLayout(source.SaveLayout());

			Assert.Equal(25, target.Pager.PageSize);
			Assert.Equal(2, target.Bands.Count);
			Assert.Equal("Items", target.Bands[1].Key);
			Assert.Equal("Qty", target.Bands[0].Columns[1].Key);
			Assert.Equal(3, target.Rows.Count);
			Assert.Equal(7, target.Rows[2].Cells[1].Value);
			Assert.Null(target.Rows[1].Cells[1].Value);
			Assert.Equal("a2", target.Rows[0].Rows[1].Cells[0].Value);
			Assert.Same(target.Bands[1], target.Rows[0].Rows[1].Band);
		}

		[Fact]
		public void LoadLayoutReadsOnlyTheAskedSectionsAndMatchesColumnsByKey()
		{
			UltraGridLayout source = OrdersModel.Build();
			source.Pager.PageSize = 25;
			string xml = source.SaveLayout();

			UltraGridLayout target = OrdersModel.Build();
			target.Bands[0].Columns.Insert(0, new UltraGridColumn());
			target.Bands[0].Columns[0].Key = "Extra";
			target.Rows.RemoveAt(0);
			target.LoadLayout(xml, false, false, true, false);

			Assert.Equal(8, target.Pager.PageSize);
			Assert.Equal(2, target.Rows.Count);
			Assert.Equal(new[] { "Extra", "Name", "Qty" }, new[] { target.Bands[0].Columns[0].Key, target.Bands[0].Columns[1].Key, target.Bands[0].Columns[2].Key });

			target.LoadLayout("<Other><Behaviors Pager-PageSize='5' /></Other>");
			Assert.Equal(8, target.Pager.PageSize);
		}

		#endregion

		#region J23 Design time

		// GetDesignTimeHtml needs a grid; the design renderer's add-new box is reachable with a layout.
		[Fact]
		public void DesignRendererDisablesTheAddNewButtonsThatTheDhtmlRendererWiresToScript()
		{
			UltraGridLayout layout = OrdersModel.Build();
			layout.Name = "G";
			layout.AddNewBox.Hidden = false;
			layout.Bands[0].AllowAdd = AllowAddNew.Yes;

			string design = RenderAddNewBox(new RenderDesignHTML(layout));
			string dhtml = RenderAddNewBox(new RenderDHTMLGrid(layout));

			Assert.Contains("value=\"Orders\" disabled='disabled'", design);
			Assert.DoesNotContain("igtbl_addNew", design);
			Assert.DoesNotContain("value=\"Items\"", design);
			Assert.Contains("onclick=\"igtbl_addNew('G',0);\"", dhtml);
		}

		private static string RenderAddNewBox(GridRendererBase renderer)
		{
			StringWriter text = new StringWriter();
			renderer.writer = new HtmlTextWriter(text);
			renderer.RenderAddNewBox();
			return text.ToString();
		}

		#endregion

		#region J24 Find

		// Band/Column.Find and FindNext keep their search state on the grid and fail without one; this is the walk they make.
		[Fact]
		public void RowsEnumeratorThatFindWalksVisitsABandsRowsUnderAllParents()
		{
			UltraGridLayout layout = OrdersModel.Build();
			UltraGridRowsEnumerator items = layout.Bands[1].GetRowsEnumerator();
			string visited = "";
			while (items.MoveNext())
				visited += items.Current.Cells[0].Text + " ";
			Assert.Equal("a1 a2 p1 ", visited);
			Assert.Null(items.Current);
		}

		#endregion
	}
#pragma warning restore 618
}
