using System.Collections;
using System.Xml;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Post-back state changes (J15), XmlHTTP load on demand (J16), read-only modes (J17).
	/// The grid's LoadPostData, row path resolution, RenderXmlGrid and the Browser switch need a grid and are not reached.
	/// </summary>
	public class StateAndCallbackTests
	{
		private static StateChange Change(string type)
		{
			StateChange change = new StateChange();
			change.Type = type;
			return change;
		}

		[Fact]
		public void LayoutStateChangesFindChangesByTypeAndGiveNullOutsideTheRange()
		{
			UltraGridLayout layout = new UltraGridLayout();
			StateChanges changes = layout.StateChanges;
			((IList)changes).Add(Change("ChangedCells"));
			((IList)changes).Add(Change("SortedColumns"));

			Assert.Same(changes, layout.StateChanges);
			Assert.True(changes.HasChange("SortedColumns"));
			Assert.False(changes.HasChange("sortedcolumns"));
			Assert.False(changes.HasChange("PageChanged"));
			Assert.Equal("ChangedCells", changes[0].Type);
			Assert.Null(changes[-1]);
			Assert.Null(changes[2]);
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

		[Theory]
		[InlineData(ReadOnly.LevelZero)]
		[InlineData(ReadOnly.PrintingFriendly)]
		public void SettingReadOnlySwitchesOffEditingLoadOnDemandAndGroupBy(ReadOnly mode)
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

			layout.ReadOnly = mode;

			Assert.Equal(LoadOnDemand.NotSet, layout.LoadOnDemand);
			Assert.Equal(ViewType.Hierarchical, layout.ViewType);
			Assert.Equal(AllowUpdate.No, layout.AllowUpdateDefault);
			Assert.True(layout.AddNewBox.Hidden);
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

		[Fact]
		public void RowIdsMatchTheRendererAndSingleFieldKeysResolveFromARowPath()
		{
			UltraGridLayout layout = new UltraGridLayout();
			layout.Name = "G";
			layout.Bands.Add(new UltraGridBand(false));
			layout.Bands.Add(new UltraGridBand(false));
			UltraGridRow parent = new UltraGridRow(false);
			layout.Rows.Add(parent, true, false);
			parent.DataKey = 7;
			UltraGridRow child = new UltraGridRow(false);
			parent.Rows.Add(child, true, false);

			// RenderRowPreArea writes id = Name + "_r" + GetRowLevel(); GetRowId must give the same.
			Assert.Equal("G_r_0_0", child.GetRowId());
			// ResolveRowLevel passes the keys of the whole path ("7\b3") for single-field keys.
			Assert.Same(parent, layout.Rows.FromDataKey(new string[] { "7", "3" }));
			Assert.Null(layout.Rows.FromDataKey(new string[] { "8", "3" }));
		}
	}
}
