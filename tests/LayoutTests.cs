using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	public class LayoutTests
	{
		[Fact]
		public void NewLayoutTakesItsNoDataMessageFromTheStringsResource()
		{
			UltraGridLayout layout = new UltraGridLayout();
			Assert.Equal(SR.GetString("IV_UltraGridLayout_P_NoDataMessage"), layout.NoDataMessage);
			Assert.False(string.IsNullOrEmpty(layout.NoDataMessage));
			Assert.NotEqual("IV_UltraGridLayout_P_NoDataMessage", layout.NoDataMessage);
		}
	}
}
