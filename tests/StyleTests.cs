using System.Drawing;
using System.Web.UI.WebControls;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Styles and images: merging, CSS output, backup/rollback, resolution order, image directory.
	/// </summary>
	public class StyleTests
	{
		[Fact]
		public void MergedStylesTakeOnlyTheNamedPropertiesOfTheirParentAndSizesOnlyWhenCascaded()
		{
			UltraGridLayout layout = new UltraGridLayout();
			UltraGridBand band = new UltraGridBand(false);
			layout.Bands.Add(band);
			layout.FrameStyle.BackColor = Color.Blue;
			layout.FrameStyle.Height = Unit.Pixel(300);
			layout.FrameStyle.Padding.Left = Unit.Pixel(3);
			layout.RowStyleDefault.ForeColor = Color.Green;
			layout.RowStyleDefault.Width = Unit.Pixel(80);
			layout.RowStyleDefault.Height = Unit.Pixel(20);
			band.RowStyle.ForeColor = Color.Red;

			// The pager takes background, font and colours of the frame, not its size or padding.
			GridItemStyle pager = layout.Pager.PagerStyleMerged;
			Assert.Equal(Color.Blue, pager.BackColor);
			Assert.True(pager.Height.IsEmpty);
			Assert.False(pager.HasPadding);

			// A band's rows keep their own colour and take the layout's height, cascaded by name, but not its width.
			GridItemStyle rows = band.RowStyleMerged;
			Assert.Equal(Color.Red, rows.ForeColor);
			Assert.Equal(Unit.Pixel(20), rows.Height);
			Assert.True(rows.Width.IsEmpty);
		}

		[Theory]
		[InlineData("none", "none")]
		[InlineData("img/back.png", "url(img/back.png)")]
		public void CssTextHoldsAlignmentPaddingBackgroundImageAndCustomRules(string image, string expectedImage)
		{
			GridItemStyle style = new GridItemStyle();
			style.HorizontalAlign = HorizontalAlign.Center;
			style.Wrap = false;
			style.Padding.Top = Unit.Pixel(4);
			style.BackgroundImage = image;
			style.CustomRules = " cursor : pointer ;broken; ";

			System.Web.UI.CssStyleCollection css = style.GetStyleAttributes(null);

			Assert.Equal("center", css["text-align"]);
			Assert.Equal("nowrap", css["white-space"]);
			Assert.Equal("4px", css["padding-top"]);
			Assert.Null(css["padding-left"]);
			Assert.Equal(expectedImage, css["background-image"]);
			Assert.Equal("pointer", css["cursor"]);
			Assert.Null(css["broken"]);
		}

		[Fact]
		public void RollbackRestoresTheBackupAndCommitKeepsTheChanges()
		{
			GridItemStyle style = new GridItemStyle();
			style.BackColor = Color.Red;
			style.CreateBackup();
			Assert.False(style.HasChanges);

			style.BackColor = Color.Blue;
			style.Padding.Left = Unit.Pixel(1);
			Assert.True(style.HasChanges);
			style.Rollback();
			Assert.Equal(Color.Red, style.BackColor);
			Assert.False(style.HasPadding);

			style.CreateBackup();
			style.ForeColor = Color.Green;
			style.Commit();
			style.Rollback();
			Assert.Equal(Color.Green, style.ForeColor);
		}

		[Fact]
		public void ResolverLetsCellWinOverColumnOverBandOverLayoutAndFoldsTheFrameOnlyForExport()
		{
			GridHost host = new GridHost();
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				UltraGridLayout layout = g.DisplayLayout;
				UltraGridBand band = g.Bands[0];
				UltraGridCell cell = g.Rows[0].Cells[0];
				UltraGridCell alternateCell = g.Rows[1].Cells[0];
				cell.Style.BackColor = Color.Red;
				band.Columns[0].CellStyle.BackColor = Color.Blue;
				band.Columns[0].CellStyle.ForeColor = Color.Blue;
				band.RowStyle.ForeColor = Color.Green;
				band.RowStyle.BorderColor = Color.Green;
				band.RowAlternateStyle.BorderColor = Color.Orange;
				layout.RowStyleDefault.BorderColor = Color.Gray;
				layout.RowStyleDefault.Height = Unit.Pixel(20);
				layout.FrameStyle.BackColor = Color.Yellow;
				layout.FrameStyle.Font.Bold = true;

				StyleResolver resolver = new StyleResolver(layout);
				GridItemStyle resolved = resolver.Resolve(cell);
				Assert.Equal(Color.Red, resolved.BackColor);
				Assert.Equal(Color.Blue, resolved.ForeColor);
				Assert.Equal(Color.Green, resolved.BorderColor);
				Assert.Equal(Unit.Pixel(20), resolved.Height);
				Assert.False(resolved.Font.Bold);
				Assert.Equal(Color.Orange, resolver.Resolve(alternateCell).BorderColor);
				Assert.Equal(Color.Blue, resolver.Resolve(band.Columns[0]).BackColor);

				resolver.Context = StyleContext.Export;
				Assert.True(resolver.Resolve(cell).Font.Bold);
				GridItemStyle plain = resolver.Resolve(band.Columns[1]);
				Assert.True(plain.Font.Bold);
				Assert.Equal(Color.Yellow, plain.BackColor);
			};
			host.Run();
		}

		[Theory]
		[InlineData(@"images\grid", "images/grid/")]
		[InlineData("/ig/img/", "/ig/img/")]
		[InlineData("", "")]
		[InlineData(null, null)]
		public void ImageDirectorySetThroughTheObsoleteImageUrlsIsNormalisedForTheImages(string directory, string expected)
		{
			UltraGridLayout layout = new UltraGridLayout();

			layout.ImageUrls.ImageDirectory = directory;

			Assert.Equal(expected, layout.Images.ImageDirectory);
			Assert.Same(layout.Images, layout.ImageUrls.innerImpl);
		}

		// The sheet goes to the server head, or without one the renderer writes it; either way once and scoped.
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void RowAndHeaderStylesReachThePageAsScopedRulesOnceAndTheCellsCarryTheirClasses(bool serverHead)
		{
			string row = null, header = null, nameHeader = null, nameFooter = null;
			GridHost host = new GridHost((page, g) =>
			{
				if (serverHead)
				{
					System.Web.UI.HtmlControls.HtmlHead head = new System.Web.UI.HtmlControls.HtmlHead();
					head.ID = "head";
					page.Controls.AddAt(0, head);
				}
				g.DisplayLayout.RowStyleDefault.BackColor = Color.LightYellow;
				g.DisplayLayout.HeaderStyleDefault.ForeColor = Color.Red;
				g.InitializeLayout += (s, e) =>
				{
					e.Layout.Bands[0].ColFootersVisible = ShowMarginInfo.Yes;
					e.Layout.Bands[0].Columns.FromKey("Name").HeaderStyle.ForeColor = Color.Blue;
					e.Layout.Bands[0].Columns.FromKey("Name").FooterStyle.ForeColor = Color.Blue;
				};
			});
			host.Table = GridHost.Products();
			host.PreRender = (page, g) =>
			{
				row = g.WebAgent.GetClassName(g.DisplayLayout.RowStyleDefault, false);
				header = g.WebAgent.GetClassName(g.DisplayLayout.HeaderStyleDefault, false);
				nameHeader = g.WebAgent.GetClassName(g.Columns.FromKey("Name").HeaderStyle, false);
				nameFooter = g.WebAgent.GetClassName(g.Columns.FromKey("Name").FooterStyle, false);
			};

			string html = host.Run();

			int sheet = html.IndexOf("<style");
			Assert.Equal(sheet, html.LastIndexOf("<style"));
			Assert.Equal(serverHead, sheet >= 0 && sheet < html.IndexOf("<form"));
			Assert.Contains("TBODY." + row + " TR TH{background-color:LightYellow;", html);
			Assert.Contains("TBODY." + header + " TR TH{color:Red;", html);
			Assert.Contains("THEAD." + header + " TR TH." + nameHeader + "{color:Blue;}", html);
			Assert.Contains("<tbody class=\"" + row + " ", html);
			Assert.Contains("class='" + header + " " + nameHeader + "'>Name</th>", html);
			Assert.Contains("id='G_f_0_1' class='" + nameFooter + "' ", html);
			// The corner image has no click handler unless one is set.
			Assert.DoesNotContain("onclick='(\"G\");'", html);
		}
	}
}
