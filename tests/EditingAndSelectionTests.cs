using System;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class EditingAndSelectionTests
	{
		// Band 0 (Name, Qty:Int32) with three bound rows; the first has two rows of band 1 (Item).
		private static UltraGridLayout NewLayout()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand parent = new UltraGridBand(), child = new UltraGridBand();
			layout.Bands.Add(parent);
			layout.Bands.Add(child);
			parent.Columns.Add("Name", "Name");
			parent.Columns.Add("Qty", "Qty");
			parent.Columns[1].DataType = "System.Int32";
			child.Columns.Add("Item", "Item");
			for (int i = 0; i < 3; i++)
			{
				UltraGridRow row = new UltraGridRow();
				layout.Rows.Add(row, true, false);
				row.Cells[0].Value = "n" + i;
			}
			RowsCollection children = layout.Rows[0].Rows;
			children.Band = child;
			for (int i = 0; i < 2; i++)
				children.Add(new UltraGridRow(), true, false);
			return layout;
		}

		[Fact]
		public void BatchUpdatesEnumerateOnlyTheChangedRowsOfTheBand()
		{
			UltraGridLayout layout = NewLayout();
			UltraGridRow edited = layout.Rows[1], deleted = layout.Rows[2], childEdited = layout.Rows[0].Rows[1];
			edited.Cells[1].Value = "12";
			edited.Cells[1].DataChanged = true;
			edited.DataChanged = DataChanged.Modified;
			deleted.DataChanged = DataChanged.Deleted;
			childEdited.DataChanged = DataChanged.Modified;

			UltraGridRowsEnumerator changes = layout.Bands[0].GetBatchUpdates();
			Assert.True(changes.MoveNext());
			Assert.Same(edited, changes.Current);
			Assert.Equal(12, edited.Cells[1].Value);
			Assert.True(changes.MoveNext());
			Assert.Same(deleted, changes.Current);
			Assert.False(changes.MoveNext());
			changes = layout.Bands[1].GetBatchUpdates();
			Assert.True(changes.MoveNext());
			Assert.Same(childEdited, changes.Current);
			Assert.False(changes.MoveNext());
		}

		[Fact]
		public void CellValueIsKeptWhenItCannotBeConvertedAndBadBooleanTextThrows()
		{
			UltraGridLayout layout = NewLayout();
			UltraGridCell qty = layout.Rows[0].Cells[1], name = layout.Rows[0].Cells[0];
			layout.Bands[0].Columns[0].DataType = "System.Boolean";

			qty.Value = "abc";
			name.Value = "maybe";

			Assert.Equal("abc", qty.Value);
			Assert.Throws<FormatException>(() => name.Value);
		}

		[Fact]
		public void SelectionAndActiveCellSurviveTheLayoutViewState()
		{
			UltraGridLayout layout = NewLayout();
			layout.SelectTypeCellDefault = SelectType.Extended;
			layout.SelectTypeColDefault = SelectType.Extended;
			((IStateManager)layout).TrackViewState();
			UltraGridRow child = layout.Rows[0].Rows[1];
			layout.SelectedRows.Add(child);
			layout.Rows[2].Cells[1].Selected = true;
			layout.Bands[1].Columns[0].Selected = true;
			layout.Rows[1].Cells[0].Activate();
			object state = ((IStateManager)layout).SaveViewState();

			UltraGridLayout restored = NewLayout();
			((IStateManager)restored).LoadViewState(state);
			restored.SelectedRows.RestoreFromStrings();
			restored.SelectedCells.RestoreFromStrings();
			restored.SelectedColumns.RestoreFromStrings();
			restored.RestoreActiveCell();

			Assert.Same(restored.Rows[0].Rows[1], restored.SelectedRows[0]);
			Assert.Same(restored.Rows[2].Cells[1], restored.SelectedCells[0]);
			Assert.Same(restored.Bands[1].Columns[0], restored.SelectedColumns[0]);
			Assert.Same(restored.Rows[1].Cells[0], restored.ActiveCell);
			Assert.Same(restored.Rows[1], restored.ActiveRow);
		}

		[Fact]
		public void SelectingFollowsTheSelectTypeOfTheBandOrTheLayout()
		{
			UltraGridLayout layout = NewLayout();
			UltraGridBand band = layout.Bands[0];
			layout.SelectTypeCellDefault = SelectType.None;
			band.Columns[0].Selected = true;
			layout.Rows[0].Cells[0].Selected = true;
			layout.Rows[0].Selected = true;
			Assert.Equal(0, layout.SelectedColumns.Count + layout.SelectedCells.Count + layout.SelectedRows.Count);

			band.SelectTypeCell = SelectType.Single;
			band.SelectTypeRow = SelectType.Single;
			layout.Rows[0].Cells[0].Selected = true;
			layout.Rows[1].Cells[1].Selected = true;
			layout.Rows[0].Selected = true;
			layout.Rows[2].Selected = true;
			Assert.Equal(1, layout.SelectedCells.Count);
			Assert.True(layout.Rows[1].Cells[1].Selected);
			Assert.Equal(1, layout.SelectedRows.Count);
			Assert.True(layout.Rows[2].Selected);
		}

		[Fact]
		public void SwappingTheSelectedRowForAnotherRaisesSelectedRowsChange()
		{
			int raised = 0;
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.SelectTypeRowDefault = SelectType.Extended;
				g.SelectedRowsChange += (s, e) => raised++;
			});
			host.Table = GridHost.Products();
			host.Load = (page, g) =>
			{
				if (!page.IsPostBack)
					g.Rows[1].Selected = true;
			};
			host.Run();
			host.PreRender = (page, g) => Assert.Same(g.Rows[0], g.DisplayLayout.SelectedRows[0]);
			string posted = GridRendererBase.UrlEncode("<WEBGRID><SelectedRows><r level=\"0\"/></SelectedRows></WEBGRID>");
			host.Run("G", posted);
			Assert.Equal(1, raised);

			// the same selection posted again is no change
			host.Run("G", posted);
			Assert.Equal(1, raised);
		}

		[Fact]
		public void ActiveBorderTakesEachSideFromBorderDetailsBeforeTheGeneralBorder()
		{
			UltraGridLayout layout = NewLayout();
			ActivationObject activation = layout.ActivationObject;
			activation.BorderStyle = BorderStyle.Dashed;
			activation.BorderWidth = Unit.Pixel(2);
			activation.BorderColor = Color.Red;
			activation.BorderDetails.StyleBottom = BorderStyle.Double;

			GridItemStyle style = activation.RenderStyleTB;

			Assert.Equal(BorderStyle.Dashed, style.BorderDetails.StyleTop);
			Assert.Equal(BorderStyle.Double, style.BorderDetails.StyleBottom);
			Assert.Equal(Unit.Pixel(2), style.BorderDetails.WidthBottom);
			Assert.Equal(Color.Red, style.BorderDetails.ColorTop);
		}
	}
}
