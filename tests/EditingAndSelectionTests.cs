using System;
using System.Data;
using System.Drawing;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class EditingAndSelectionTests
	{
		[Fact]
		public void PostedCellChangeAndDeletionRaiseUpdateAndDeleteEventsWithTheNewAndOldValues()
		{
			string events = "";
			GridHost host = new GridHost((page, g) =>
			{
				g.UpdateCell += (s, e) => events += "cell " + e.Cell.Value + " was " + e.Data + ";";
				g.DeleteRow += (s, e) => events += "delete " + e.Row.Cells[1].Value + ";";
				g.UpdateRowBatch += (s, e) => events += "row " + e.Row.Cells[2].Value + " was " + ((UltraGridRow)e.Data).Cells[2].Value + ";";
			});
			host.Table = GridHost.Products();
			host.Run();
			host.PreRender = (page, g) =>
			{
				UltraGridRowsEnumerator changes = g.Bands[0].GetBatchUpdates();
				Assert.True(changes.MoveNext());
				Assert.Same(g.Rows[1], changes.Current);
				Assert.Equal(DataChanged.Modified, changes.Current.DataChanged);
				Assert.False(changes.MoveNext());
			};
			// the ID of row 0 gets a value its type cannot take: the cell keeps its value and raises nothing
			string html = host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='ChangedCells' Level='1_2' Value='20.5' />" +
				"<StateChange Type='ChangedCells' Level='0_0' Value='abc' /><StateChange Type='DeletedRows' Level='2' /></StateChanges>"));

			Assert.Equal("cell 20.5 was 19;delete Aniseed Syrup;row 20.5 was 19;", events);
			Assert.Contains("uV=\"20.5\"", html);
			Assert.DoesNotContain("G_r_2", html);
		}

		[Fact]
		public void ChangesPostedToAGridWithoutViewStateApplyWhenPageLoadBindsIt()
		{
			string events = "";
			GridHost host = new GridHost((page, g) =>
			{
				g.EnableViewState = false;
				g.DisplayLayout.SelectTypeRowDefault = SelectType.Extended;
				g.UpdateCell += (s, e) => events += "cell " + e.Cell.Value + ";";
			});
			host.Load = (page, g) =>
			{
				g.DataSource = GridHost.Products();
				g.DataBind();
				if (page.IsPostBack)
				{
					Assert.Equal(20.5m, g.Rows[1].Cells[2].Value);
					Assert.Same(g.Rows[0], Assert.Single(g.DisplayLayout.SelectedRows));
				}
			};
			host.Run();
			host.Run("G", GridHost.Posted("<SelectedRows><r level='0'/></SelectedRows>" +
				"<StateChanges><StateChange Type='ChangedCells' Level='1_2' Value='20.5' /></StateChanges>"));

			Assert.Equal("cell 20.5;", events);
		}

		/// <summary>The select and update methods of an ObjectDataSource over GridHost.Products.</summary>
		public class ProductStore
		{
			public static string Updated;

			public DataTable Select()
			{
				return GridHost.Products();
			}

			public void Update(int ID, string Name, decimal Price)
			{
				Updated = ID + " " + Name + " " + Price;
			}
		}

		[Fact]
		public void RowCommittedThroughUpdateDBRowReachesTheGridsDataSourceControl()
		{
			GridHost host = new GridHost((page, g) =>
			{
				ObjectDataSource source = new ObjectDataSource(typeof(ProductStore).FullName, "Select");
				source.ID = "Products";
				source.UpdateMethod = "Update";
				g.Parent.Controls.Add(source);
				g.DataSourceID = "Products";
				g.InitializeLayout += (s, e) => e.Layout.Bands[0].DataKeyField = "ID";
			});
			host.PreRender = (page, g) =>
			{
				g.Rows[1].Cells[2].Value = 20.5m;
				Assert.True(g.UpdateDBRow(g.Rows[1]));
			};
			ProductStore.Updated = null;
			host.Run();

			Assert.Equal("2 Chang 20.5", ProductStore.Updated);
		}

		[Fact]
		public void PageWhoseGridValidatorComesFirstCanBeValidatedTwice()
		{
			GridHost host = new GridHost((page, g) =>
			{
				TextBox box = new TextBox();
				box.ID = "Box";
				g.Parent.Controls.Add(box);
				foreach (string target in new[] { "G", "Box" })
				{
					RequiredFieldValidator validator = new RequiredFieldValidator();
					validator.ControlToValidate = target;
					g.Parent.Controls.Add(validator);
				}
			});
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				page.Validate();
				page.Validate();
			};
			host.Run();
		}

		// A grid filled in code through its Columns and Rows, without a data source.
		[Fact]
		public void RowsAndColumnsMadeInCodeRenderWithTheColumnsFormatAndComeBackAfterAPostBack()
		{
			GridHost host = new GridHost((page, g) => g.Browser = BrowserLevel.DownLevel);
			host.Load = (page, g) =>
			{
				if (page.IsPostBack)
					return;
				g.Columns.Add("Name", "Name");
				g.Columns.Add("Qty", "Qty");
				g.Columns[1].DataType = "System.Int32";
				g.Columns[1].Format = "0.00";
				g.Rows.Add(new UltraGridRow());
				g.Rows[0].Cells[0].Value = "Chai";
				g.Rows[0].Cells[1].Value = "12";
			};
			Assert.Contains(">12.00</td>", host.Run());
			host.PreRender = (page, g) =>
			{
				UltraGridCell name = g.Rows[0].Cells[0], qty = g.Rows[0].Cells[1];
				Assert.Equal(12, qty.Value);

				// a value the column's type cannot take is kept; a boolean column refuses text that is no boolean
				qty.Value = "abc";
				Assert.Equal("abc", qty.Value);
				g.Columns[0].DataType = "System.Boolean";
				Assert.Throws<FormatException>(() => name.Value);
				g.Columns[0].DataType = "System.String";
			};

			Assert.Contains(">Chai</td>", host.Run("G", ""));
		}

		[Fact]
		public void SelectionAndActiveCellComeBackAfterAPostBack()
		{
			GridHost host = new GridHost((page, g) =>
			{
				g.DisplayLayout.SelectTypeRowDefault = SelectType.Extended;
				g.DisplayLayout.SelectTypeCellDefault = SelectType.Extended;
				g.DisplayLayout.SelectTypeColDefault = SelectType.Extended;
			});
			host.Table = GridHost.Products();
			host.Load = (page, g) =>
			{
				if (page.IsPostBack)
					return;
				g.Rows[2].Selected = true;
				g.Rows[1].Cells[2].Selected = true;
				g.Bands[0].Columns[0].Selected = true;
				g.Rows[0].Cells[1].Activate();
			};
			host.Run();
			host.PreRender = (page, g) =>
			{
				UltraGridLayout layout = g.DisplayLayout;
				Assert.Same(g.Rows[2], Assert.Single(layout.SelectedRows));
				Assert.Same(g.Rows[1].Cells[2], Assert.Single(layout.SelectedCells));
				Assert.Same(g.Bands[0].Columns[0], Assert.Single(layout.SelectedColumns));
				Assert.Same(g.Rows[0].Cells[1], layout.ActiveCell);
				Assert.Same(g.Rows[0], layout.ActiveRow);
			};
			host.Run("G", "");
		}

		[Fact]
		public void RowActivatedFromACellStaysOnTheCellWhenActiveCellChangeIsCancelled()
		{
			GridHost host = new GridHost((page, g) => g.ActiveCellChange += (s, e) => e.Cancel = true);
			host.Table = GridHost.Products();
			host.Load = (page, g) =>
			{
				if (!page.IsPostBack)
					g.Rows[0].Cells[1].Activate();
			};
			host.Run();
			host.PreRender = (page, g) => Assert.Same(g.Rows[0].Cells[1], g.DisplayLayout.ActiveCell);
			host.Run("G", GridHost.Posted("<StateChanges><StateChange Type='ActiveRow' Level='2' /></StateChanges>"));
		}

		[Fact]
		public void SelectingFollowsTheSelectTypeOfTheBandOrTheLayout()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				UltraGridLayout layout = g.DisplayLayout;
				UltraGridBand band = g.Bands[0];
				layout.SelectTypeCellDefault = SelectType.None;
				band.Columns[0].Selected = true;
				g.Rows[0].Cells[0].Selected = true;
				g.Rows[0].Selected = true;
				Assert.Equal(0, layout.SelectedColumns.Count + layout.SelectedCells.Count + layout.SelectedRows.Count);

				band.SelectTypeCell = SelectType.Single;
				band.SelectTypeRow = SelectType.Single;
				g.Rows[0].Cells[0].Selected = true;
				g.Rows[1].Cells[1].Selected = true;
				g.Rows[0].Selected = true;
				g.Rows[2].Selected = true;
				Assert.Same(g.Rows[1].Cells[1], Assert.Single(layout.SelectedCells));
				Assert.Same(g.Rows[2], Assert.Single(layout.SelectedRows));
			};
			host.Run();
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
			string posted = GridHost.Posted("<SelectedRows><r level=\"0\"/></SelectedRows>");
			host.Run("G", posted);
			Assert.Equal(1, raised);

			// the same selection posted again is no change
			host.Run("G", posted);
			Assert.Equal(1, raised);
		}

		[Fact]
		public void ActiveBorderTakesEachSideFromBorderDetailsBeforeTheGeneralBorder()
		{
			ActivationObject activation = new UltraGridLayout().ActivationObject;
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
