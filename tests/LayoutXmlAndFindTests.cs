using System;
using System.IO;
using Infragistics.WebUI.Design;
using Infragistics.WebUI.Util.Serialization;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Presets and layout XML (SavePreset / LoadPreset, SaveLayout / LoadLayout), design-time rendering, find.
	/// </summary>
#pragma warning disable 618 // SaveLayout/LoadLayout are obsolete in favour of presets
	public class LayoutXmlAndFindTests
	{
		#region Presets and layout XML

		[Fact]
		public void PresetAndLayoutXmlSavedFromABoundGridRebuildAGridWithoutData()
		{
			StringWriter preset = new StringWriter();
			string layout = null;
			GridHost source = OrdersModel.Host();
			source.PreRender = (page, g) =>
			{
				g.DisplayLayout.RowSelectorsDefault = RowSelectors.No;
				g.SavePreset(preset, "plain", "", PresetType.All);
				g.Rows[1].Cells[1].Value = null;
				layout = g.DisplayLayout.SaveLayout(false, false, true, true);
			};
			source.Run();

			GridHost target = new GridHost((page, g) => g.LoadPreset(new StringReader(preset.ToString()), true));
			target.Load = (page, g) => g.DisplayLayout.LoadLayout(layout);
			target.PreRender = (page, g) =>
			{
				Assert.Equal("Items", g.Bands[1].Key);
				Assert.Equal("Qty", g.Bands[0].Columns[1].Key);
				Assert.Equal(7, g.Rows[2].Cells[1].Value);
				Assert.Null(g.Rows[1].Cells[1].Value);
				Assert.Equal("a2", g.Rows[0].Rows[1].Cells[0].Value);
				Assert.Same(g.Bands[1], g.Rows[0].Rows[1].Band);
			};
			string html = target.Run();

			Assert.Contains("<tr id='G_r_2'", html);
			Assert.DoesNotContain("id='G_l_2'", html);
		}

		[Fact]
		public void LoadLayoutReadsOnlyTheAskedSectionsAndMatchesColumnsByKey()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				UltraGridLayout layout = g.DisplayLayout;
				layout.Pager.PageSize = 25;
				string xml = layout.SaveLayout();
				layout.Pager.PageSize = 8;
				g.Bands[0].Columns.Insert(0, new UltraGridColumn());
				g.Bands[0].Columns[0].Key = "Extra";
				g.Rows.RemoveAt(0);

				layout.LoadLayout(xml, false, false, true, false);
				Assert.Equal(8, layout.Pager.PageSize);
				Assert.Equal(2, g.Rows.Count);
				Assert.Equal(new[] { "Extra", "ID", "Name", "Price" }, new[] { g.Bands[0].Columns[0].Key, g.Bands[0].Columns[1].Key, g.Bands[0].Columns[2].Key, g.Bands[0].Columns[3].Key });

				layout.LoadLayout("<Other><Behaviors Pager-PageSize='5' /></Other>");
				Assert.Equal(8, layout.Pager.PageSize);
			};
			host.Run();
		}

		#endregion

		#region Design time

		[Fact]
		public void DesignTimeHtmlDisablesTheAddNewButtonsThatThePageWiresToScript()
		{
			string design = null;
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.AddNewBox.Hidden = false;
				g.DisplayLayout.AllowAddNewDefault = AllowAddNew.Yes;
			});
			host.Table = GridHost.Products();
			host.PreRender = (page, g) => design = ((IProvideDesignTimeHtml)g).GetDesignTimeHtml();
			string html = host.Run();

			Assert.Contains("value=\"Products\" disabled='disabled'", design);
			Assert.DoesNotContain("igtbl_addNew", design);
			Assert.Contains("<tr id='G_r_2'", design);
			Assert.Contains("onclick=\"igtbl_addNew('G',0);\"", html);
		}

		#endregion

		#region Find

		[Fact]
		public void FindSearchesABandsRowsUnderAllParentsAndFindNextGoesOnFromTheLastCellFound()
		{
			GridHost host = OrdersModel.Host();
			host.PreRender = (page, g) =>
			{
				UltraGridBand items = g.Bands[1];
				Assert.Same(g.Rows[2].Rows[0].Cells[0], items.Find("P"));
				Assert.Equal("Plum", items.FindNext().Text);
				Assert.Same(g.Rows[0].Rows[1].Cells[0], items.Columns[0].Find("a2"));
			};
			host.Run();
		}

		#endregion
	}
#pragma warning restore 618
}
