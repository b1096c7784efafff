using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using System.Web.Hosting;
using System.Web.UI;
using System.Web.UI.HtmlControls;

// Requests run one at a time: test classes run in parallel, Mono's pages now and then read a view state
// back as another type (an InvalidCastException in LoadViewState), and then keep doing so for the rest of the run.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Infragistics.WebUI.UltraWebGrid.Tests
{
	/// <summary>
	/// Runs a grid on a page as ASP.NET does: each request is a new Page holding a form with a new grid "G",
	/// processed by Page.ProcessRequest with the request's agent, form fields and the view state of the last answer.
	/// The grid is made behind its licence check: the constructor runs on a blank instance up to
	/// LicenseManager.Validate, which refuses; the rest of the constructor's body is done here.
	/// </summary>
	internal class GridHost
	{
		public const string IE8 = "Mozilla/4.0 (compatible; MSIE 8.0; Windows NT 6.1; Trident/4.0)";

		private readonly Action<Page, UltraWebGrid> init;

		/// <summary>The request's User-Agent.</summary>
		public string Agent = IE8;

		/// <summary>Bound in Page_Load on the first request, as the example page does.</summary>
		public DataTable Table;

		/// <summary>Runs in Page_Load.</summary>
		public Action<Page, UltraWebGrid> Load;

		/// <summary>Runs when the post-back events have been raised, before the page renders (not on a callback).</summary>
		public Action<Page, UltraWebGrid> PreRender;

		/// <summary>The __VIEWSTATE of the last answer, posted back with the next request.</summary>
		public string ViewState;

		/// <summary>The grid of the last request.</summary>
		public UltraWebGrid Grid;

		static GridHost()
		{
			// What the hosting layer tells HttpRuntime about the application.
			AppDomain.CurrentDomain.SetData(".appVPath", "/");
			AppDomain.CurrentDomain.SetData(".appPath", Directory.GetCurrentDirectory() + "/");
			AppDomain.CurrentDomain.SetData(".appId", "tests");
		}

		/// <summary>
		/// init sets the grid up where the page's markup and code-behind do, before the grid's Init.
		/// </summary>
		public GridHost(Action<Page, UltraWebGrid> init = null)
		{
			this.init = init;
		}

		/// <summary>
		/// ID, Name, Price: 1 Chai 18, 2 Chang 19, 3 Aniseed Syrup 10.
		/// </summary>
		public static DataTable Products()
		{
			DataTable table = new DataTable("Products");
			table.Columns.Add("ID", typeof(int));
			table.Columns.Add("Name", typeof(string));
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add(1, "Chai", 18m);
			table.Rows.Add(2, "Chang", 19m);
			table.Rows.Add(3, "Aniseed Syrup", 10m);
			return table;
		}

		/// <summary>
		/// A grid as its constructor makes it, behind the licence check.
		/// </summary>
		public static UltraWebGrid NewGrid(string id)
		{
			UltraWebGrid grid = (UltraWebGrid)FormatterServices.GetUninitializedObject(typeof(UltraWebGrid));
			try
			{
				typeof(UltraWebGrid).GetConstructor(Type.EmptyTypes).Invoke(grid, null);
			}
			catch (TargetInvocationException e)
			{
				if (!(e.InnerException is LicenseException))
					throw;
			}
			typeof(UltraWebGrid).GetField("mRendererConsumer", BindingFlags.NonPublic | BindingFlags.Instance)
				.SetValue(grid, new RendererConsumerBase());
			grid.ID = id;
			return grid;
		}

		/// <summary>
		/// The grid's state changes as its client script posts them: the xml in a WEBGRID element, URL-encoded.
		/// </summary>
		internal static string Posted(string xml)
		{
			return GridRendererBase.UrlEncode("<WEBGRID>" + xml + "</WEBGRID>");
		}

		/// <summary>
		/// One request: a GET, or with name/value pairs a post-back that carries the last view state.
		/// Gives the response's text (for a callback, what ASP.NET's client script receives).
		/// </summary>
		public string Run(params string[] fields)
		{
			string body = null;
			if (fields.Length > 0)
			{
				StringBuilder sb = new StringBuilder("__VIEWSTATE=" + HttpUtility.UrlEncode(this.ViewState));
				for (int i = 0; i + 1 < fields.Length; i += 2)
					sb.Append("&" + fields[i] + "=" + HttpUtility.UrlEncode(fields[i + 1]));
				body = sb.ToString();
			}
			StringWriter output = new StringWriter();
			HttpContext context = new HttpContext(new Request(this.Agent, body, output));
			HttpContext.Current = context;
			HostPage page = new HostPage(this);
			((IHttpHandler)page).ProcessRequest(context);
			context.Response.Flush();
			string text = output.ToString();
			const string marker = "id=\"__VIEWSTATE\" value=\"";
			int at = text.IndexOf(marker);
			if (at >= 0)
			{
				at += marker.Length;
				this.ViewState = text.Substring(at, text.IndexOf('"', at) - at);
			}
			return text;
		}

		/// <summary>
		/// A callback to the grid, as WebForm_DoCallback posts it.
		/// </summary>
		public string Callback(string argument)
		{
			return this.Run("__CALLBACKID", "G", "__CALLBACKPARAM", argument);
		}

		#region HostPage

		private class HostPage : Page
		{
			private readonly GridHost host;

			public HostPage(GridHost host)
			{
				this.host = host;
			}

			protected override void FrameworkInitialize()
			{
				base.FrameworkInitialize();
				HtmlForm form = new HtmlForm();
				form.ID = "form1";
				this.Controls.Add(form);
				this.host.Grid = NewGrid("G");
				form.Controls.Add(this.host.Grid);
				if (this.host.init != null)
					this.host.init(this, this.host.Grid);
			}

			protected override void OnLoad(EventArgs e)
			{
				base.OnLoad(e);
				if (!this.IsPostBack && this.host.Table != null)
				{
					this.host.Grid.DataSource = this.host.Table;
					this.host.Grid.DataBind();
				}
				if (this.host.Load != null)
					this.host.Load(this, this.host.Grid);
			}

			protected override void OnPreRenderComplete(EventArgs e)
			{
				base.OnPreRenderComplete(e);
				if (this.host.PreRender != null)
					this.host.PreRender(this, this.host.Grid);
			}
		}

		#endregion //HostPage

		#region Request

		/// <summary>
		/// The request as a web server hands it to ASP.NET.
		/// </summary>
		private class Request : SimpleWorkerRequest
		{
			private readonly string agent, body;

			public Request(string agent, string body, TextWriter output)
				: base("/", Directory.GetCurrentDirectory(), "Default.aspx", "", output)
			{
				this.agent = agent;
				this.body = body;
			}

			public override string GetHttpVerbName()
			{
				return this.body == null ? "GET" : "POST";
			}

			public override string GetKnownRequestHeader(int index)
			{
				if (index == HeaderUserAgent)
					return this.agent;
				if (this.body != null && index == HeaderContentType)
					return "application/x-www-form-urlencoded";
				if (this.body != null && index == HeaderContentLength)
					return Encoding.UTF8.GetByteCount(this.body).ToString();
				return base.GetKnownRequestHeader(index);
			}

			public override byte[] GetPreloadedEntityBody()
			{
				return this.body == null ? null : Encoding.UTF8.GetBytes(this.body);
			}

			public override bool IsEntireEntityBodyIsPreloaded()
			{
				return true;
			}

			public override string MapPath(string path)
			{
				return Path.Combine(Directory.GetCurrentDirectory(), path.TrimStart('/'));
			}
		}

		#endregion //Request
	}
}
