using System.ComponentModel;
using Xunit;

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// The grid's constructor validates a licence; the provider grants none.
	/// </summary>
	public class LicenceTests
	{
		[Fact]
		public void ConstructingTheGridIsRefusedByTheLicenceCheck()
		{
			Assert.Throws<LicenseException>(() => new UltraWebGrid());
			Assert.Throws<LicenseException>(() => new UltraWebGrid("grid1"));
		}
	}
}
