// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;
using System.Text;
using System.Web.Configuration;
using System.Web.UI;

namespace Infragistics.WebUI.Shared.Util
{
	/// <summary>
	/// Registers script blocks with the page and resolves the URLs of script files, images and web resources.
	/// </summary>
	public static class ClientScript
	{
		#region Constants

		/// <summary>
		/// The web.config appSettings key naming the directory of the maker's script files.
		/// </summary>
		public const string ScriptDirectoryAppSetting = "Infragistics:ScriptDirectory";

		#endregion //Constants

		#region ScriptManager

		/// <summary>
		/// Queries the ASP.NET AJAX script manager of a page.
		/// </summary>
		public static class ScriptManager
		{
			/// <summary>
			/// True when the page is in an asynchronous postback and <paramref name="control"/> sits inside an UpdatePanel.
			/// </summary>
			public static bool IsInsideUpdatePanelAndAsyncPostBack(Control control)
			{
				if (control == null || control.Page == null)
					return false;

				System.Web.UI.ScriptManager manager = System.Web.UI.ScriptManager.GetCurrent(control.Page);
				if (manager == null || !manager.IsInAsyncPostBack)
					return false;

				for (Control parent = control.Parent; parent != null; parent = parent.Parent)
				{
					if (parent is UpdatePanel)
						return true;
				}
				return false;
			}
		}

		#endregion //ScriptManager

		#region Request state

		/// <summary>
		/// True when the page of <paramref name="control"/> is processing a client callback.
		/// </summary>
		public static bool IsInsideOfCallBack(Control control)
		{
			return control != null && control.Page != null && control.Page.IsCallback;
		}

		#endregion //Request state

		#region Script registration

		/// <summary>
		/// Registers <paramref name="script"/> under <paramref name="key"/>: as a startup script when
		/// <paramref name="location"/> is 0, otherwise as a script block at the top of the form. Inside an
		/// UpdatePanel's asynchronous postback it goes through the ScriptManager. During a callback the page
		/// renders no scripts, so the (tagged) script is returned for the caller to write; otherwise the
		/// result is empty.
		/// </summary>
		public static string RegisterScriptBlock(Control control, Type type, string key, StringBuilder script, bool addScriptTags, int location)
		{
			string text = script.ToString();
			Page page = control.Page;

			if (page == null || IsInsideOfCallBack(control))
				return addScriptTags ? "<script type=\"text/javascript\">\r\n<!--\r\n" + text + "\r\n// -->\r\n</script>" : text;

			if (ScriptManager.IsInsideUpdatePanelAndAsyncPostBack(control))
			{
				if (location == 0)
					System.Web.UI.ScriptManager.RegisterStartupScript(control, type, key, text, addScriptTags);
				else
					System.Web.UI.ScriptManager.RegisterClientScriptBlock(control, type, key, text, addScriptTags);
			}
			else if (location == 0)
				page.ClientScript.RegisterStartupScript(type, key, text, addScriptTags);
			else
				page.ClientScript.RegisterClientScriptBlock(type, key, text, addScriptTags);

			return string.Empty;
		}

		#endregion //Script registration

		#region URL resolution

		/// <summary>
		/// True when web.config names the directory of the script files (appSettings key <see cref="ScriptDirectoryAppSetting"/>).
		/// </summary>
		public static bool IsScriptDirectoryDefinedInConfig(Control control)
		{
			return !string.IsNullOrEmpty(GetScriptDirectory());
		}

		/// <summary>
		/// Resolves <paramref name="url"/> relative to <paramref name="control"/> (app-relative "~/" paths included).
		/// </summary>
		public static string ResolveUrl(string url, Control control)
		{
			if (string.IsNullOrEmpty(url) || control == null || IsAbsolute(url))
				return url;
			return control.ResolveUrl(url);
		}

		/// <summary>
		/// Resolves an image directory relative to <paramref name="control"/>; the result ends with "/"
		/// so that image file names can be appended.
		/// </summary>
		public static string ResolveImageDirectory(string directory, Control control)
		{
			if (string.IsNullOrEmpty(directory))
				return string.Empty;
			string resolved = ResolveUrl(directory, control);
			return resolved.EndsWith("/") ? resolved : resolved + "/";
		}

		/// <summary>
		/// Resolves the URL of a script file: a bare file name goes into the script directory of web.config
		/// when one is defined; paths are resolved relative to <paramref name="control"/>.
		/// </summary>
		public static string ResolveJavaScriptFileName(string fileName, Control control)
		{
			if (string.IsNullOrEmpty(fileName) || IsAbsolute(fileName))
				return fileName;

			string directory = GetScriptDirectory();
			if (fileName.IndexOf('/') < 0 && !string.IsNullOrEmpty(directory))
				fileName = directory.EndsWith("/") ? directory + fileName : directory + "/" + fileName;

			return ResolveUrl(fileName, control);
		}

		/// <summary>
		/// Returns the URL of the web resource <paramref name="resourceName"/> embedded in the assembly of <paramref name="type"/>.
		/// </summary>
		public static string GetWebResourceUrl(Page page, Type type, string resourceName)
		{
			return page.ClientScript.GetWebResourceUrl(type, resourceName);
		}

		private static string GetScriptDirectory()
		{
			return WebConfigurationManager.AppSettings[ScriptDirectoryAppSetting];
		}

		private static bool IsAbsolute(string url)
		{
			return url.StartsWith("/") || url.IndexOf("://", StringComparison.Ordinal) > 0;
		}

		#endregion //URL resolution
	}
}
