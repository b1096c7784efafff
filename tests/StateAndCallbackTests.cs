using System.Data;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Post-back state changes, XmlHTTP load on demand, read-only modes and browsers.
	/// </summary>
	public class StateAndCallbackTests
	{
		// Parents P1..P4 (ID 1..4) and their children; the InitializeDataSource handler sets DataSource, as for XML load on demand.
		private static GridHost XmlLoadOnDemandHost()
		{
			DataSet data = new DataSet();
			DataTable parents = data.Tables.Add("Parents");
			parents.Columns.Add("ID", typeof(int));
			parents.Columns.Add("Name", typeof(string));
			DataTable children = data.Tables.Add("Children");
			children.Columns.Add("ParentID", typeof(int));
			children.Columns.Add("Item", typeof(string));
			for (int i = 1; i <= 4; i++)
			{
				parents.Rows.Add(i, "P" + i);
				for (int j = 0; j < i; j++)
					children.Rows.Add(i, "c" + i + j);
			}
			data.Relations.Add("Items", parents.Columns["ID"], children.Columns["ParentID"]);
			return new GridHost((page, g) =>
			{
				g.Browser = BrowserLevel.Xml;
				g.DisplayLayout.ViewType = ViewType.Hierarchical;
				g.DisplayLayout.LoadOnDemand = LoadOnDemand.Xml;
				g.InitializeDataSource += (s, e) => g.DataSource = data;
			});
		}

		[Fact]
		public void XmlLoadOnDemandRendersTheGridWithItsCallbackAndAnswersChildRowsAsXml()
		{
			GridHost host = XmlLoadOnDemandHost();
			string html = host.Run();
			Assert.Contains("id='G_main'", html);
			Assert.Contains("igtbl_initGrid(\"G\"", html);
			Assert.Contains("WebForm_DoCallback('G',arg,igtbl_onReadyStateChange", html);
			Assert.DoesNotContain("<Grid", html);

			string answer = host.Callback("LODXml\u00010\u0002\u0002\u0002\u00021");
			// WebForm_DoCallback takes an answer that begins with "e" as an error
			Assert.StartsWith("0|<Grid", answer);
			Assert.Contains("<Rows band=\"1\" count=\"1\"><R level=\"_0_0\"><C value=\"1\">1</C><C value=\"c10\">c10</C></R></Rows>", answer);
		}

		[Fact]
		public void ChildRowsCallbackByDataKeyAnswersTheChildrenOfTheKeyedRowNotTheRow()
		{
			GridHost host = XmlLoadOnDemandHost();
			host.Run();
			// row 3 of the client, keyed ID=4: the where-clause leaves P4 alone in band 0
			string answer = host.Callback("LODXml\u00013\u0002ID=4\u0002\u0002\u00021");
			Assert.Contains("<Rows band=\"1\" count=\"4\">", answer);
		}

		[Fact]
		public void PostedStateChangesAreReadIntoTheLayoutAppliedAndAnsweredToTheClient()
		{
			string events = "";
			GridHost host = new GridHost((page, g) =>
			{
				g.ActiveCellChange += (s, e) => events += "cell " + e.Cell.Text + ";";
				g.ActiveRowChange += (s, e) => events += "row " + e.Row.Index + ";";
			});
			host.Table = GridHost.Products();
			host.Run();
			host.PreRender = (page, g) =>
			{
				StateChanges changes = g.DisplayLayout.StateChanges;
				Assert.True(changes.HasChange("ActiveCell"));
				Assert.False(changes.HasChange("activecell"));
				Assert.False(changes.HasChange("PageChanged"));
				Assert.Null(changes[-1]);
				Assert.Null(changes[1]);
				Assert.Same(g.Rows[1].Cells[1], g.DisplayLayout.ActiveCell);
			};
			string html = host.Run("G", GridHost.Posted(
				"<ScrollTop value='40' /><StateChanges><StateChange Type='ActiveCell' Level='1_1' /></StateChanges>"));

			Assert.Equal("cell Chang;row 1;", events);
			Assert.Contains("\"G_rc_1_1\",\"G_r_1\",\"\",0,40,", html);
			Assert.Contains("%3CScrollTop%20value%3D%2240%22%3E", html);
		}

		[Fact]
		public void PostedXmlSurvivesUrlEncodingAndTheClientsPlusMarkerDecodesToAPlus()
		{
			string xml = "<WEBGRID><StateChanges><StateChange Type=\"ChangedCells\" Level=\"0_1\" Value=\"a b &amp; &lt;c&gt; 1+1 ü\" /></StateChanges></WEBGRID>";

			string decoded = GridRendererBase.UrlDecode(GridRendererBase.UrlEncode(xml));
			Assert.Equal(xml, decoded);
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(decoded);
			Assert.Equal("a b & <c> 1+1 ü", doc.SelectSingleNode("//StateChange/@Value").Value);

			Assert.Equal("<WEBGRID><ScrollLeft value=\"5\"></ScrollLeft></WEBGRID>",
				GridRendererBase.UrlDecode("%3CWEBGRID%3E%3CScrollLeft%20value%3D%225%22%3E%3C/ScrollLeft%3E%3C/WEBGRID%3E"));
			Assert.Equal("1+2 3", GridRendererBase.UrlDecode("1%2b-2+3"));
			Assert.Equal("1+2", GridRendererBase.UrlDecode("1%2B-2"));
			Assert.Equal("a%20b", GridRendererBase.UrlEncode("a b", true));
			Assert.Null(GridRendererBase.UrlDecode(null));
			Assert.Equal("", GridRendererBase.UrlEncode(null));
		}

		[Fact]
		public void RowsRangeOfXmlLoadOnDemandIsAllRowsWhenGroupedAndTheRetrievedCountWhenKnown()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			layout.Bands.Add(band);
			band.Columns.Add("A");
			Assert.Equal(50, layout.getRowsRange());

			layout.RowsRange = 20;
			Assert.Equal(20, layout.getRowsRange());

			band.SortedColumns.Add(band.Columns[0]);
			Assert.Equal(20, layout.getRowsRange());
			band.Columns[0].IsGroupByColumnInternal = true;
			Assert.Equal(-1, layout.getRowsRange());

			layout.rowsRetrieved = 7;
			Assert.Equal(7, layout.getRowsRange());
		}

		[Fact]
		public void SettingReadOnlySwitchesOffEditingLoadOnDemandAndGroupBy()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand();
			layout.Bands.Add(band);
			band.Columns.Add("A");
			band.Columns.Add("B");
			layout.LoadOnDemand = LoadOnDemand.Automatic;
			layout.ViewType = ViewType.OutlookGroupBy;
			layout.AllowUpdateDefault = AllowUpdate.RowTemplateOnly;
			layout.AddNewBox.Hidden = false;
			band.AllowUpdate = AllowUpdate.Yes;
			band.AddNewRow.Visible = AddNewRowVisible.Yes;
			band.Columns[0].AllowUpdate = AllowUpdate.RowTemplateOnly;
			band.Columns[1].AllowUpdate = AllowUpdate.No;

			layout.ReadOnly = ReadOnly.LevelZero;

			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);
			Assert.Equal(ViewType.Hierarchical, layout.ViewType);
			Assert.Equal(AllowUpdate.No, layout.AllowUpdateDefault);
			Assert.True(layout.AddNewBox.Hidden);
			Assert.Equal(AddNewRowVisible.No, layout.AddNewRowDefault.Visible);
			Assert.Equal(AllowUpdate.NotSet, band.AllowUpdate);
			Assert.Equal(AddNewRowVisible.NotSet, band.AddNewRow.Visible);
			Assert.Equal(AllowUpdate.NotSet, band.Columns[0].AllowUpdate);
			Assert.Equal(AllowUpdate.No, band.Columns[1].AllowUpdate);
		}

		[Fact]
		public void ReadOnlyLayoutRefusesToTurnEditingAndLoadOnDemandBackOn()
		{
			UltraGridLayout layout = new UltraGridLayout();
			layout.ReadOnly = ReadOnly.LevelOne;

			layout.LoadOnDemand = LoadOnDemand.Xml;
			layout.ViewType = ViewType.OutlookGroupBy;
			layout.AllowUpdateDefault = AllowUpdate.Yes;
			layout.AddNewBox.Hidden = false;

			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);
			Assert.NotEqual(ViewType.OutlookGroupBy, layout.ViewType);
			Assert.Equal(AllowUpdate.No, layout.AllowUpdateDefault);
			Assert.True(layout.AddNewBox.Hidden);

			layout.ReadOnly = ReadOnly.NotSet;
			layout.LoadOnDemand = LoadOnDemand.Xml;
			Assert.Equal(LoadOnDemand.Xml, layout.LoadOnDemand);
		}

		[Theory]
		[InlineData(ReadOnly.NotSet, GridHost.IE8, "igtbl_initGrid", "uV=\"19\"")]
		[InlineData(ReadOnly.LevelZero, GridHost.IE8, "igtblro_initGrid", "uV=\"19\"")]
		[InlineData(ReadOnly.PrintingFriendly, GridHost.IE8, "", "uV=\"19\"")]
		[InlineData(ReadOnly.NotSet, "Mozilla/5.0 (Windows NT 6.1) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/41.0 Safari/537.36", "", ">Chang</td>")]
		public void ReadOnlyModeAndBrowserDecideTheRendererAndItsClientScript(ReadOnly mode, string agent, string script, string row)
		{
			GridHost host = new GridHost((page, g) => g.DisplayLayout.ReadOnly = mode);
			host.Agent = agent;
			host.Table = GridHost.Products();
			string html = host.Run();

			Assert.Contains(row, html);
			Assert.Equal(script, Regex.Match(html, @"igtbl\w*_initGrid").Value);
		}

		[Fact]
		public void RowIdsMatchTheRenderedOnesAndSingleFieldKeysResolveFromARowPath()
		{
			string id = null;
			GridHost host = OrdersModel.Host((page, g) => g.DataKeyField = "Name");
			host.PreRender = (page, g) =>
			{
				id = g.Rows[2].Rows[0].GetRowId();
				// ResolveRowLevel passes the keys of the whole path ("Plum\bp1") for single-field keys.
				Assert.Same(g.Rows[2], g.Rows.FromDataKey(new string[] { "Plum", "p1" }));
				Assert.Null(g.Rows.FromDataKey(new string[] { "Fig", "p1" }));
			};
			string html = host.Run();

			Assert.Equal("G_r_2_0", id);
			Assert.Contains("<tr id='" + id + "'", html);
		}
	}
}
