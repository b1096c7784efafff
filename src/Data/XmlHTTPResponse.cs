using System;
using System.ComponentModel;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region XmlHTTPResponse Class

	/// <summary>
	/// Describes the response the grid writes back to the client for an XmlHTTP (callback) request.
	/// </summary>
	public class XmlHTTPResponse
	{
		private UltraGridRow row;
		private bool cancel;

		/// <summary>
		/// Creates an empty response.
		/// </summary>
		public XmlHTTPResponse()
		{
		}

		/// <summary>
		/// The row the request updated or inserted; its cells are sent back to the client.
		/// </summary>
		[Browsable( false )]
		public UltraGridRow Row
		{
			get
			{
				return this.row;
			}
			set
			{
				this.row = value;
			}
		}

		/// <summary>
		/// True when a server handler cancelled the requested change; the client rolls it back.
		/// </summary>
		[Browsable( false )]
		public bool Cancel
		{
			get
			{
				return this.cancel;
			}
			set
			{
				this.cancel = value;
			}
		}

		/// <summary>
		/// Clears the response before a new request is handled.
		/// </summary>
		internal void Reset()
		{
			this.row = null;
			this.cancel = false;
		}
	}

	#endregion // XmlHTTPResponse Class
}
