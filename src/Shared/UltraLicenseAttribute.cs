using System;

namespace Infragistics.WebUI.Shared
{
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : UltraLicenseAttributeBase
	{
		static readonly UltraProductInfoBase[] products;
		
		static UltraLicenseAttribute()
		{
			Version v = new Version("10.3.20103.2217");
			byte dllMajor = unchecked ((byte)v.Major);
			byte dllMinor = unchecked ((byte)v.Minor);
		
			int lastDigit = unchecked ((dllMajor * 3 + dllMinor - 31) + 11);
			string firstVer = lastDigit.ToString("00");
			ProductType productType = ProductType.Standard;
			string secondVer = (lastDigit - 3).ToString("00"); //The patch version is 3 less than the primary version
			
			products = new UltraProductInfoBase[] { 
				
				new UltraProductInfo( "NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR2x",			"91" + firstVer,	new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR3x",			"91" + firstVer,	new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR4x",			"91" + firstVer,	new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"),		true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR2x",			"52" + secondVer,	new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR3x",			"52" + secondVer,	new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Ultimate", @"Infragistics\NetAdvantage\CLR4x",			"52" + secondVer,	new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"),		true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x","47" + firstVer, new Guid("{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x","47" + firstVer, new Guid("{2504C93F-93A5-49bb-812A-4F8C9E339616}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x","47" + firstVer, new Guid("{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}"), true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR2x","26" + secondVer, new Guid("{DF412E84-7A79-4c9c-A778-D9A721DE2D2F}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR3x","26" + secondVer, new Guid("{2504C93F-93A5-49bb-812A-4F8C9E339616}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage for ASP.NET", @"Infragistics\NetAdvantage\Net\Self\ASP.NET\CLR4x","26" + secondVer, new Guid("{35F6F8BC-92E0-4FC2-93DA-1542E20F423F}"), true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x",		"92" + firstVer,	new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x",		"92" + firstVer,	new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),		true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR2x",		"53" + secondVer,	new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage for .NET", @"Infragistics\NetAdvantage\Net\CLR3x",		"53" + secondVer,	new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),		true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x",		"93" + firstVer,	new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x",		"93" + firstVer,	new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x",		"93" + firstVer,	new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"),		true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x",		"54" + secondVer,	new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x",		"54" + secondVer,	new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),		true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x",		"54" + secondVer,	new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"),		true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage Web Client", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x","94" + firstVer, new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Web Client", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x","94" + firstVer, new Guid("{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Web Client", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x","94" + firstVer, new Guid("{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}"), true, productType, dllMajor, dllMinor ),

				new UltraProductInfo( "NetAdvantage Web Client", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR2x","55" + secondVer, new Guid("{97A06D93-5B3B-47F6-9574-8E468CD26A79}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Web Client", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR3x","55" + secondVer, new Guid("{B3910BE2-00A6-4bfa-ADC3-7691CA93A38B}"), true, productType, dllMajor, dllMinor ),
				new UltraProductInfo( "NetAdvantage Web Client", @"Infragistics\NetAdvantage\Net\Full\ASP.NET\CLR4x","55" + secondVer, new Guid("{A6864099-FAEB-4D9F-BE75-B88B4BF1423F}"), true, productType, dllMajor, dllMinor ),
	
				};
		}
		
		internal UltraLicenseAttribute(string componentName) : base(componentName)
		{}
		
		public override UltraProductInfoBase[] LicensedWithProducts
		{ 
			get { return products; } 
		}
	}
}
