using System;
using System.ComponentModel;
using System.Data;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// J1 (bind data) and J2 (hierarchical bands). DBBinding needs a grid, so the tests build
	/// bands, columns, rows and cells the way DBBinding.FillColumns/CreateRow do.
	/// </summary>
	public class BindingAndHierarchyTests
	{
		private static UltraGridLayout NewLayout(int bandCount)
		{
			UltraGridLayout layout = new UltraGridLayout();
			for (int i = 0; i < bandCount; i++)
				layout.Bands.Add(new UltraGridBand(false));
			return layout;
		}

		// Like DBBinding.CreateColumn(DataColumn).
		private static UltraGridColumn AddBoundColumn(UltraGridBand band, DataColumn dc)
		{
			UltraGridColumn column = new UltraGridColumn(false);
			column.internalDataType = dc.DataType;
			if (dc.DataType == typeof(bool))
				column.Type = ColumnType.CheckBox;
			column.BaseColumnName = dc.ColumnName;
			column.HeaderText = dc.Caption;
			column.Key = column.BaseColumnName;
			column.IsBound = true;
			band.Columns.Add(column);
			return column;
		}

		// Like DBBinding.CreateRow + rows.Add(newRow, true, false, item).
		private static UltraGridRow AddBoundRow(RowsCollection rows, UltraGridBand band, object item, PropertyDescriptorCollection props)
		{
			UltraGridRow row = new UltraGridRow(false);
			foreach (UltraGridColumn column in band.Columns)
			{
				UltraGridCell cell = new UltraGridCell();
				row.Cells.Add(cell);
				if (column.propertyDescriptor == null)
					column.UpdatePropertyDescriptor(props);
				cell.Value = column.propertyDescriptor.GetValue(item);
				if (cell.Value is DBNull)
					cell.Value = null;
			}
			row.setParentCollection(rows);
			rows.Add(row, true, false, item);
			return row;
		}

		private static UltraGridRow AddRow(RowsCollection rows, params object[] values)
		{
			UltraGridRow row = new UltraGridRow(false);
			foreach (object value in values)
			{
				UltraGridCell cell = new UltraGridCell();
				row.Cells.Add(cell);
				cell.Value = value;
			}
			rows.Add(row, true, false);
			return row;
		}

		[Fact]
		public void BoundCellsResolveTypedValuesAndValueListTextThroughTheirColumns()
		{
			DataTable table = new DataTable("Orders");
			table.Columns.Add("Id", typeof(int));
			table.Columns.Add("Paid", typeof(bool));
			table.Columns.Add("State", typeof(int));
			table.Rows.Add(7, DBNull.Value, 2);
			DataView view = table.DefaultView;
			PropertyDescriptorCollection props = ((ITypedList)view).GetItemProperties(null);

			UltraGridLayout layout = NewLayout(1);
			UltraGridBand band = layout.Bands[0];
			foreach (DataColumn dc in table.Columns)
				AddBoundColumn(band, dc);
			UltraGridColumn state = band.Columns.FromKey("State");
			state.Type = ColumnType.DropDownList;
			state.ValueList.ValueListItems.Add(1, "Open");
			state.ValueList.ValueListItems.Add(2, "Shipped");

			UltraGridRow row = AddBoundRow(layout.Rows, band, view[0], props);

			Assert.Same(band, row.Band);
			Assert.Equal("System.Int32", band.Columns[0].DataType);
			Assert.Equal(7, row.Cells[0].Value);
			Assert.Equal(false, row.Cells[1].Value);
			Assert.Equal("Shipped", row.Cells[2].Text);
			Assert.Equal(DataChanged.Unchanged, row.DataChanged);

			// a value the column's type converter cannot take is kept as given
			row.Cells[0].Value = "x7";
			Assert.Equal("x7", row.Cells[0].Value);
		}

		[Fact]
		public void ChildRowsTakeTheNextBandAndResolveFromTheirRowPaths()
		{
			UltraGridLayout layout = NewLayout(2);
			UltraGridBand parentBand = layout.Bands[0], childBand = layout.Bands[1];
			UltraGridRow p0 = AddRow(layout.Rows, "p0");
			UltraGridRow p1 = AddRow(layout.Rows, "p1");
			AddRow(p0.Rows, "c00");
			p1.Rows.Band = layout.Bands[parentBand.Index + 1];
			AddRow(p1.Rows, "c10");
			UltraGridRow c11 = AddRow(p1.Rows, "c11");

			Assert.Same(childBand, p0.Rows[0].Band);
			Assert.Same(p1, c11.ParentRow);
			Assert.Equal("_1_1", c11.GetRowLevel());
			Assert.Same(c11, layout.Rows.GetRowFromPath("1_1"));
			Assert.Null(layout.Rows.GetRowFromPath("1_5"));
			Assert.Null(layout.Rows.GetRowFromPath("0_x"));
		}
	}
}
