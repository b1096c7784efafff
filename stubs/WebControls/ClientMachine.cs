// Stand-in for the maker's web-controls assembly (Infragistics.WebUI.WebControls), written from the grid's
// callers: what the grid asks about the browser of the current request.
namespace Infragistics.WebUI.WebControls
{
	#region Using directives

	using System;
	using System.Globalization;
	using System.Web;
	using System.Web.UI;

	#endregion //Using directives

	#region ClientMachine
	/// <summary>
	/// Describes the browser of the current request, read from its User-Agent header and the
	/// request's <see cref="HttpBrowserCapabilities"/>.
	/// </summary>
	public class ClientMachine
	{
		// User-Agent fragments of search engine robots.
		private static readonly string[] CrawlerTokens = new string[] {
			"bot", "crawl", "spider", "slurp", "ia_archiver", "mediapartners", "teoma", "yandex", "baidu", "archive.org" };

		private bool isReady;
		private string userAgent = String.Empty;
		private int uaIEVersion;
		private int engineIEVersion;
		private int forcedIEVersion = -1;

		private bool isIE, isIE6, isIE7, isIE7Compat, isIE9Plus, isIEStandards;
		private bool isFirefox, isFirefox15, isSafari, isNetscape;
		private int netscapeVersion;

		/// <summary>
		/// Creates an empty description; <see cref="FillValues"/> reads the request.
		/// </summary>
		public ClientMachine()
		{
		}

		#region Properties

		/// <summary>True once the values were read from a request.</summary>
		public bool IsReady { get { return this.isReady; } }

		/// <summary>Internet Explorer, any version.</summary>
		public bool IsIE { get { return this.isIE; } }

		/// <summary>Internet Explorer rendering as version 6 or older.</summary>
		public bool IsIE6 { get { return this.isIE6; } }

		/// <summary>Internet Explorer 7 itself (not a newer version in compatibility view).</summary>
		public bool IsIE7 { get { return this.isIE7; } }

		/// <summary>Internet Explorer rendering as version 7: IE7, or IE8 and later in compatibility view.</summary>
		public bool IsIE7Compat { get { return this.isIE7Compat; } }

		/// <summary>Internet Explorer rendering as version 9 or later.</summary>
		public bool IsIE9Plus { get { return this.isIE9Plus; } }

		/// <summary>Internet Explorer rendering in a standards mode (version 8 or later).</summary>
		public bool IsIEStandards { get { return this.isIEStandards; } }

		/// <summary>Mozilla Firefox, any version.</summary>
		public bool IsFirefox { get { return this.isFirefox; } }

		/// <summary>Mozilla Firefox 1.5 or later.</summary>
		public bool IsFirefox15 { get { return this.isFirefox15; } }

		/// <summary>A WebKit browser (Safari, Chrome, ...).</summary>
		public bool IsSafari { get { return this.isSafari; } }

		/// <summary>A Netscape / Gecko browser (Netscape, Firefox, Mozilla, ...).</summary>
		public bool IsNetscape { get { return this.isNetscape; } }

		/// <summary>The Netscape version times ten (7.1 gives 71); 0 when not known.</summary>
		public int NetscapeVersion { get { return this.netscapeVersion; } }

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Reads the browser of the request that is being processed for the given control.
		/// Leaves the object not ready when there is no request.
		/// </summary>
		public void FillValues( Control control )
		{
			HttpContext context = HttpContext.Current;
			if ( null == context )
				return;

			HttpRequest request = context.Request;
			HttpBrowserCapabilities browser = GetBrowser( request );
			this.userAgent = request.UserAgent ?? String.Empty;

			string ua = this.userAgent;
			this.isIE = ua.IndexOf( "MSIE ", StringComparison.Ordinal ) >= 0 || ua.IndexOf( "Trident/", StringComparison.Ordinal ) >= 0;

			this.uaIEVersion = 0;
			this.engineIEVersion = 0;
			if ( this.isIE )
			{
				this.uaIEVersion = ReadMajor( ua, "MSIE " );
				if ( 0 == this.uaIEVersion )
					this.uaIEVersion = ReadMajor( ua, "rv:" );
				if ( 0 == this.uaIEVersion && null != browser )
					this.uaIEVersion = browser.MajorVersion;

				// Trident/4 is IE8, Trident/5 IE9, ...: the engine may be newer than the version it reports.
				int trident = ReadMajor( ua, "Trident/" );
				this.engineIEVersion = trident > 0 ? Math.Max( trident + 4, this.uaIEVersion ) : this.uaIEVersion;
			}

			this.isFirefox = ua.IndexOf( "Firefox/", StringComparison.Ordinal ) >= 0;
			if ( this.isFirefox )
			{
				double version = ReadVersion( ua, "Firefox/" );
				this.isFirefox15 = version >= 1.5;
			}
			else
				this.isFirefox15 = false;

			this.isSafari = ! this.isIE && ( ua.IndexOf( "AppleWebKit", StringComparison.Ordinal ) >= 0 || ua.IndexOf( "Safari", StringComparison.Ordinal ) >= 0 );

			bool netscapeBrand = ua.IndexOf( "Netscape", StringComparison.Ordinal ) >= 0;
			this.isNetscape = ! this.isIE && ! this.isSafari &&
				( netscapeBrand || ua.IndexOf( "Gecko/", StringComparison.Ordinal ) >= 0 ||
				( null != browser && String.Equals( browser.Browser, "Netscape", StringComparison.OrdinalIgnoreCase ) ) );

			this.netscapeVersion = 0;
			if ( this.isNetscape )
			{
				double version = netscapeBrand ? ReadVersion( ua, ua.IndexOf( "Netscape/", StringComparison.Ordinal ) >= 0 ? "Netscape/" : "Netscape6/" ) : 0;
				if ( 0 == version && null != browser && ! this.isFirefox )
					version = browser.MajorVersion + browser.MinorVersion;
				this.netscapeVersion = (int)Math.Round( version * 10 );
			}

			this.ApplyIEVersion();
			this.isReady = true;
		}

		/// <summary>
		/// Sets the Internet Explorer version the application renders for (e.g. through an X-UA-Compatible
		/// header); the IE flags then follow this version instead of the one the browser reports.
		/// </summary>
		public void SetIEMajorVersion( int major )
		{
			this.forcedIEVersion = major;
			this.ApplyIEVersion();
		}

		/// <summary>
		/// True when the current request comes from a search engine robot.
		/// </summary>
		public static bool IsWebCrawler( Page page )
		{
			HttpContext context = HttpContext.Current;
			if ( null == context )
				return false;

			HttpRequest request = context.Request;
			HttpBrowserCapabilities browser = GetBrowser( request );
			if ( null != browser && browser.Crawler )
				return true;

			string ua = request.UserAgent;
			if ( String.IsNullOrEmpty( ua ) )
				return false;

			ua = ua.ToLowerInvariant();
			for ( int i = 0; i < CrawlerTokens.Length; i++ )
			{
				if ( ua.IndexOf( CrawlerTokens[i], StringComparison.Ordinal ) >= 0 )
					return true;
			}

			return false;
		}

		private void ApplyIEVersion()
		{
			int version = this.isIE && this.forcedIEVersion > 0 ? this.forcedIEVersion : this.uaIEVersion;

			this.isIE6 = this.isIE && version > 0 && version <= 6;
			this.isIE7Compat = this.isIE && 7 == version;
			this.isIE7 = this.isIE7Compat && 7 == this.engineIEVersion;
			this.isIE9Plus = this.isIE && version >= 9;
			this.isIEStandards = this.isIE && version >= 8;
		}

		private static HttpBrowserCapabilities GetBrowser( HttpRequest request )
		{
			// Browser capabilities need the ASP.NET configuration; without it only the User-Agent is read.
			try
			{
				return request.Browser;
			}
			catch ( Exception )
			{
				return null;
			}
		}

		// the integer part of the version that follows the token, 0 if none.
		private static int ReadMajor( string ua, string token )
		{
			return (int)ReadVersion( ua, token );
		}

		// the version (major.minor) that follows the token, 0 if none.
		private static double ReadVersion( string ua, string token )
		{
			int start = ua.IndexOf( token, StringComparison.Ordinal );
			if ( start < 0 )
				return 0;

			start += token.Length;
			int end = start;
			bool dot = false;
			while ( end < ua.Length && ( Char.IsDigit( ua[end] ) || ( '.' == ua[end] && ! dot ) ) )
			{
				if ( '.' == ua[end] )
					dot = true;
				end++;
			}

			double version;
			string text = ua.Substring( start, end - start ).TrimEnd( '.' );
			return Double.TryParse( text, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out version ) ? version : 0;
		}

		#endregion //Methods
	}
	#endregion //ClientMachine
}
