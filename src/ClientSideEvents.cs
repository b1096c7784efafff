using System;
using System.Web;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A class that defines the client-side event handler routine that is to be used when the event occurs for an UltraWebGrid. The client event handlers beginning with &quot;Before&quot; should return a boolean value specifying if processing should be allowed to continue. So for example, returning false from an event such as &quot;BeforeRowActivateHandler&quot; will cancel the processing of that event.
	/// </summary>
	[Themeable(false)]
	public class ClientSideEvents : WebComponentBase
	{
		private const string ClientSideEventEditor = "Infragistics.WebUI.Design.ClientSideEventEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

	    /// <summary>
		/// Initializes a new instance of the ClientSideEvents object.
		/// </summary>
		public ClientSideEvents()
		{
		}

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked after an XmlHTTP asynchronous callback response has been received and successfully processed. You use the &lt;B&gt;ClientSideEvents.AfterXmlHttpResponseProcessed&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterHttpXmlResponseProcessed")]
		public string AfterXmlHttpResponseProcessed
		{
			get
			{
				object o = this.ViewState["AfterXmlHttpResponseProcessed"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterXmlHttpResponseProcessed"] = value;
			}			
		}


        /// <summary>
		/// Defines a client-side event handler routine that will be invoked before initiating an XmlHTTP asynchronous callback. You use the &lt;B&gt;ClientSideEvents.BeforeXmlHttpRequest&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName,type")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeXmlHttpRequest")]
		public string BeforeXmlHttpRequest
		{
			get
			{
				object o = this.ViewState["BeforeXmlHttpRequest"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeXmlHttpRequest"] = value;
			}			
		}

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked when the filter dropdown is about to be dropped down. You use the &lt;B&gt;ClientSideEvents.BeforeFilterDroppedDown&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oFilterDropDown")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeFilterDroppedDown")]
		public string BeforeFilterDroppedDown
		{
			get
			{
				object o = this.ViewState["BeforeFilterDroppedDown"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeFilterDroppedDown"] = value;
			}			
		}

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked when the filter dropdown has been dropped down. You use the &lt;B&gt;ClientSideEvents.AfterFilterDroppedDown&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oFilterDropDown")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterFilterDroppedDown")]
		public string AfterFilterDroppedDown
		{
			get
			{
				object o = this.ViewState["AfterFilterDroppedDown"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterFilterDroppedDown"] = value;
			}			
		}


		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before the filter item list has been populated. You use the &lt;B&gt;ClientSideEvents.BeforeFilterPopulated&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName,oColumnFilter,oColumn, workingFilterList, lastKnownFilterList")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeFilterPopulated")]
		public string BeforeFilterPopulated
		{
			get
			{
				object o = this.ViewState["BeforeFilterPopulated"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeFilterPopulated"] = value;
			}			
		}

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked after the filter item list has been populated. You use the &lt;B&gt;ClientSideEvents.AfterFilterPopulated&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oColumn, workingList")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterFilterPopulated")]
		public string AfterFilterPopulated
		{
			get
			{
				object o = this.ViewState["AfterFilterPopulated"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterFilterPopulated"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before the filter dropdown has been closed. You use the &lt;B&gt;ClientSideEvents.BeforeFilterClosed&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oColumn")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeFilterClosed")]
		public string BeforeFilterClosed
		{
			get
			{
				object o = this.ViewState["BeforeFilterClosed"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeFilterClosed"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after the filter dropdown has been closed. You use the &lt;B&gt;ClientSideEvents.AfterFilterClosed&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oColumn")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterFilterClosed")]
		public string AfterFilterClosed
		{
			get
			{
				object o = this.ViewState["AfterFilterClosed"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterFilterClosed"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row filter has been applied. You use the &lt;B&gt;ClientSideEvents.AfterRowFilterApplied&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oColumn")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowFilterApplied")]
		public string AfterRowFilterApplied
		{
			get
			{
				object o = this.ViewState["AfterRowFilterApplied"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterRowFilterApplied"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row filter gets applied. You use the &lt;B&gt;ClientSideEvents.BeforeRowFilterApplied&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, oColumn")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowFilterApplied")]
		public string BeforeRowFilterApplied
		{
			get
			{
				object o = this.ViewState["BeforeRowFilterApplied"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowFilterApplied"] = value;
			}			
		}

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked after processing the XmlVirtual Scroll Response. You use the &lt;B&gt;ClientSideEvents.XmlVirtualScrollHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, topRowNo")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_XmlVirtualScroll")]
		public string XmlVirtualScrollHandler
		{
			get
			{
				object o = this.ViewState["XmlVirtualScroll"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["XmlVirtualScroll"] = value;
			}			
		}

        

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has been updated and contains the response from the callback XmlHttp request. You use the &lt;B&gt;ClientSideEvents.XmlHTTPResponseHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, gridResponse")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_XmlHTTPResponse")]
		public string XmlHTTPResponseHandler
		{
			get
			{
				object o = this.ViewState["XmlHTTPResponse"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["XmlHTTPResponse"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has been updated. You use the &lt;B&gt;ClientSideEvents.AfterRowUpdateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowUpdateHandler")]
		public string AfterRowUpdateHandler
		{
			get
			{
				object o = this.ViewState["AfterRowUpdate"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterRowUpdate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row has been updated. You use the &lt;B&gt;ClientSideEvents.BeforeRowUpdateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client. If you cancel the ClientSideEvents.BeforeRowUpdateHandler event (by returning a "false" value), the grid passes &lt;b&gt;e.cancel&lt;/b&gt; in the event variable that you can later check for in your ClientSideEvents.XmlHTTPResponseHandler method to determine how to handle the response.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowUpdateHandler")]
		public string BeforeRowUpdateHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowUpdate"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowUpdate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a cell's value has been changed but before the change has been made permanent (by having the grid's ActiveCell moved off the modified cell). You use the &lt;B&gt;ClientSideEvents.AfterCellUpdateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterCellUpdateHandler")]
		public string AfterCellUpdateHandler
		{
			get
			{
				object o = this.ViewState["AfterCellUpdate"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterCellUpdate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a column has been moved via drag and drop. You use the &lt;B&gt;ClientSideEvents.AfterColumnMove&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterColumnMove")]
		public string AfterColumnMoveHandler
		{
			get
			{
				object o = this.ViewState["AfterColumnMove"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterColumnMove"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a column has been resized. You use the &lt;B&gt;ClientSideEvents.AfterColumnSizeChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId, width")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterColumnSizeChangeHandler")]
		public string AfterColumnSizeChangeHandler
		{
			get
			{
				object o = this.ViewState["AfterColumnSizeChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterColumnSizeChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a cell is about to enter its edit mode. You use the &lt;B&gt;ClientSideEvents.AfterEnterEditModeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterEnterEditModeHandler")]
		public string AfterEnterEditModeHandler
		{
			get
			{
				object o = this.ViewState["AfterEnterEditMode"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterEnterEditMode"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a cell is about to exit its edit mode. You use the &lt;B&gt;ClientSideEvents.AfterExitEditModeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterExitEditModeHandler")]
		public string AfterExitEditModeHandler
		{
			get
			{
				object o = this.ViewState["AfterExitEditMode"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterExitEditMode"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has become the active row.  You use the &lt;B&gt;ClientSideEvents.AfterRowActivateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowActivateHandler")]
		public string AfterRowActivateHandler
		{
			get
			{
                object o = this.ViewState["AfterRowActivate"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["AfterRowActivate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has been collapsed.  You use the &lt;B&gt;ClientSideEvents.AfterRowCollapsedHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowCollapsedHandler")]
		public string AfterRowCollapsedHandler
		{
			get
			{
                object o = this.ViewState["AfterRowCollapsed"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["AfterRowCollapsed"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row or rows have been deleted; but before the row has been removed from the grid. You use the &lt;B&gt;ClientSideEvents.AfterRowDeletedHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowDeletedHandler")]
		public string AfterRowDeletedHandler
		{
			get
			{
				object o = this.ViewState["AfterRowDeleted"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterRowDeleted"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row template has been closed.  You use the &lt;B&gt;ClientSideEvents.AfterRowTemplateCloseHandler&lt;/B&gt; property to define the name of the handler routine to use on the client. If you cancel the ClientSideEvents.BeforeRowTemplateCloseHandler event (by returning a "false" value), the grid passes &lt;b&gt;e.cancel&lt;/b&gt; in the event variable that you can later check for in your ClientSideEvents.AfterRowTemplateCloseHandler method to determine how to handle the response.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, bSaveChanges")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateClose")]
		public string AfterRowTemplateCloseHandler
		{
			get
			{
				object o = this.ViewState["AfterRowTemplateClose"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterRowTemplateClose"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row template has been opened.  You use the &lt;B&gt;ClientSideEvents.AfterRowTemplateOpenHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowTemplateOpen")]
		public string AfterRowTemplateOpenHandler
		{
			get
			{
                object o = this.ViewState["AfterRowTemplateOpen"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["AfterRowTemplateOpen"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has been expanded.  You use the &lt;B&gt;ClientSideEvents.AfterRowExpandedHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowExpandedHandler")]
		public string AfterRowExpandedHandler
		{
			get
			{
                object o = this.ViewState["AfterRowExpanded"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["AfterRowExpanded"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has been inserted. You use the &lt;B&gt;ClientSideEvents.AfterRowInsertHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, index")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowInsertHandler")]
		public string AfterRowInsertHandler
		{
			get
			{
				object o = this.ViewState["AfterRowInsert"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterRowInsert"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a row has been resized by being dragged by the mouse. You use the &lt;B&gt;ClientSideEvents.AfterRowSizeChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, height")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterRowSizeChangeHandler")]
		public string AfterRowSizeChangeHandler
		{
			get
			{
				object o = this.ViewState["AfterRowSizeChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterRowSizeChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after the grid's SelectedRowsCollection, SelectedColumnsCollection, or SelectedCellsCollection objects have been changed. You use the &lt;B&gt;ClientSideEvents.AfterSelectChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, id")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterSelectChangeHandler")]
		public string AfterSelectChangeHandler
		{
			get
			{
				object o = this.ViewState["AfterSelectChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterSelectChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after a column has been comntextually sorted by its header element's context menu. You use the &lt;B&gt;ClientSideEvents.AfterSortColumnHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterSortColumnHandler")]
		public string AfterSortColumnHandler
		{
			get
			{
				object o = this.ViewState["AfterSortColumn"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["AfterSortColumn"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a cell's value has been changed.  You use the &lt;B&gt;ClientSideEvents.BeforeCellChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeCellChangeHandler")]
		public string BeforeCellChangeHandler
		{
			get
			{
				object o = this.ViewState["BeforeCellChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeCellChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a cell's value has been updated. You use the &lt;B&gt;ClientSideEvents.BeforeCellUpdateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// If you cancel the ClientSideEvents.BeforeCellUpdateHandler event (by returning a "false" value), the grid reverts the cell's value back to the unmodified value, passes e.cancel in the event variable and discards the modified cell value instead of allowing the change to take effect.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, value")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeCellUpdateHandler")]
		public string BeforeCellUpdateHandler
		{
			get
			{
				object o = this.ViewState["BeforeCellUpdate"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeCellUpdate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a column is about to be moved via drag and drop.  You use the &lt;B&gt;ClientSideEvents.BeforeColumnMoveHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnMove")]
		public string BeforeColumnMoveHandler
		{
			get
			{
				object o = this.ViewState["BeforeColumnMove"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeColumnMove"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a column gets resized. You use the &lt;B&gt;ClientSideEvents.BeforeColumnSizeChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId, width")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeColumnSizeChangeHandler")]
		public string BeforeColumnSizeChangeHandler
		{
			get
			{
				object o = this.ViewState["BeforeColumnSizeChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeColumnSizeChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a cell is about to enter its edit mode. You use the &lt;B&gt;ClientSideEvents.BeforeEnterEditModeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeEnterEditModeHandler")]
		public string BeforeEnterEditModeHandler
		{
			get
			{
				object o = this.ViewState["BeforeEnterEditMode"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeEnterEditMode"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a cell is about to exit its edit mode. You use the &lt;B&gt;ClientSideEvents.BeforeExitEditModeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, newValue")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeExitEditModeHandler")]
		public string BeforeExitEditModeHandler
		{
			get
			{
				object o = this.ViewState["BeforeExitEditMode"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeExitEditMode"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked immediately before a row is expected to become the active row. You use the &lt;B&gt;ClientSideEvents.BeforeRowActivateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowActivateHandler")]
		public string BeforeRowActivateHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowActivate"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowActivate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked immediately before a row is expected to become de-activated. You use the &lt;B&gt;ClientSideEvents.BeforeRowDeactivateHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeactivateHandler")]
		public string BeforeRowDeactivateHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowDeactivate"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowDeactivate"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row is collapsed.  You use the &lt;B&gt;ClientSideEvents.BeforeRowCollapsedHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowCollapsedHandler")]
		public string BeforeRowCollapsedHandler
		{
			get
			{
                object o = this.ViewState["BeforeRowCollapsed"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["BeforeRowCollapsed"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a row or rows are about to be deleted. You use the &lt;B&gt;ClientSideEvents.BeforeRowDeletedHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowDeletedHandler")]
		public string BeforeRowDeletedHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowDeleted"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowDeleted"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row template is about to be closed.  You use the &lt;B&gt;ClientSideEvents.BeforeRowTemplateCloseHandler&lt;/B&gt; property to define the name of the handler routine to use on the client. If you cancel the ClientSideEvents.BeforeRowTemplateCloseHandler event (by returning a "false" value), the grid passes &lt;b&gt;e.cancel&lt;/b&gt; in the event variable that you can later check for in your ClientSideEvents.AfterRowTemplateCloseHandler method to determine how to handle the response.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, bSaveChanges")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateClose")]
		public string BeforeRowTemplateCloseHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowTemplateClose"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowTemplateClose"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row template is about to be opened.  You use the &lt;B&gt;ClientSideEvents.BeforeRowTemplateOpenHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, templateId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowTemplateOpen")]
		public string BeforeRowTemplateOpenHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowTemplateOpen"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowTemplateOpen"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row is expanded.  You use the &lt;B&gt;ClientSideEvents.BeforeRowExpandedHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowExpandedHandler")]
		public string BeforeRowExpandedHandler
		{
			get
			{
                object o = this.ViewState["BeforeRowExpanded"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["BeforeRowExpanded"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row is inserted. &lt;b&gt;Note&lt;/b&gt;: If this event is cancelled (by returning a "false"), the row will not be inserted and an "AfterRowInsert" event will not be called. You use the &lt;B&gt;ClientSideEvents.BeforeRowInsertHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, parentRowId, rowId, index")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowInsertHandler")]
		public string BeforeRowInsertHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowInsert"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowInsert"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a row gets resized. You use the &lt;B&gt;ClientSideEvents.BeforeRowSizeChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeRowSizeChangeHandler")]
		public string BeforeRowSizeChangeHandler
		{
			get
			{
				object o = this.ViewState["BeforeRowSizeChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeRowSizeChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before the grid's SelectedRowsCollection, SelectedColumnsCollection, or SelectedCellsCollection objects have been changed. You use the &lt;B&gt;ClientSideEvents.BeforeSelectChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, id")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeSelectChangeHandler")]
		public string BeforeSelectChangeHandler
		{
			get
			{
				object o = this.ViewState["BeforeSelectChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["BeforeSelectChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked before a column is about to be comntextually sorted by its header element's context menu. You use the &lt;B&gt;ClientSideEvents.BeforeSortColumnHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeSortColumnHandler")]
		public string BeforeSortColumnHandler
		{
			get
			{
				object o = this.ViewState["eforeSortColumn"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["eforeSortColumn"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a button type cell element of a grid is clicked by the user.  You use the &lt;B&gt;ClientSideEvents.ClickCellButtonHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_ClickCellButtonHandler")]
		public string ClickCellButtonHandler
		{
			get
			{
				object o = this.ViewState["ClickCellButton"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["ClickCellButton"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a cell's value has changed.  You use the &lt;B&gt;ClientSideEvents.CellChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_CellChangeHandler")]
		public string CellChangeHandler
		{
			get
			{
				object o = this.ViewState["CellChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["CellChange"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a cell is clicked by the user.  You use the &lt;B&gt;ClientSideEvents.CellClickHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, button")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_CellClickHandler")]
		public string CellClickHandler
		{
			get
			{
				object o = this.ViewState["CellClick"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["CellClick"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a column header is being dragged to a new location.  You use the &lt;B&gt;ClientSideEvents.ColumnDragHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId, insertBeforeColumnId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_ColumnDragHandler")]
		public string ColumnDragHandler
		{
			get
			{
				object o = this.ViewState["ColumnDrag"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["ColumnDrag"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a column header element is clicked by the user.  You use the &lt;B&gt;ClientSideEvents.ColumnHeaderClickHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, columnId, button")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_ColumnHeaderClickHandler")]
		public string ColumnHeaderClickHandler
		{
			get
			{
				object o = this.ViewState["ColumnHeaderClick"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["ColumnHeaderClick"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a cell is double clicked by the user.  You use the &lt;B&gt;ClientSideEvents.DblClickHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_DblClickHandler")]
		public string DblClickHandler
		{
			get
			{
				object o = this.ViewState["DblClick"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["DblClick"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a key on the keyboard has been pressed down by the user while a cell of the grid is in edit mode.  You use the &lt;B&gt;ClientSideEvents.EditKeyDownHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, key")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_EditKeyDownHandler")]
		public string EditKeyDownHandler
		{
			get
			{
				object o = this.ViewState["EditKeyDown"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["EditKeyDown"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a key on the keyboard has been let up by the user while a cell of the grid is in edit mode.  You use the &lt;B&gt;ClientSideEvents.EditKeyUpHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, key")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_EditKeyUpHandler")]
		public string EditKeyUpHandler
		{
			get
			{
				object o = this.ViewState["EditKeyUp"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["EditKeyUp"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the grid's corner image element is clicked by the user.  You use the &lt;B&gt;ClientSideEvents.GridCornerImageClickHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_GridCornerImageClickHandler")]
		public string GridCornerImageClickHandler
		{
			get
			{
				object o = this.ViewState["GridCornerImageClick"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["GridCornerImageClick"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked during the initialization of the grid elements.  You use the &lt;B&gt;ClientSideEvents.InitializeLayoutHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_InitializeLayoutHandler")]
		public string InitializeLayoutHandler
		{
			get
			{
				object o = this.ViewState["InitializeLayout"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["InitializeLayout"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked during the initialization of a new row.  You use the &lt;B&gt;ClientSideEvents.InitializeRowHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_InitializeRowHandler")]
		public string InitializeRowHandler
		{
			get
			{
				object o = this.ViewState["InitializeRow"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["InitializeRow"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a key has been pressed down by the user.  You use the &lt;B&gt;ClientSideEvents.KeyDownHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, key")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_KeyDownHandler")]
		public string KeyDownHandler
		{
			get
			{
				object o = this.ViewState["KeyDown"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["KeyDown"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a key has been let up by the user.  You use the &lt;B&gt;ClientSideEvents.KeyUpHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, cellId, key")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_KeyUpHandler")]
		public string KeyUpHandler
		{
			get
			{
				object o = this.ViewState["KeyUp"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["KeyUp"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the user clicks on the grid using the mouse button and when the mouse button is down. You use the &lt;B&gt;ClientSideEvents.MouseDownHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, id, button")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_MouseDownHandler")]
		public string MouseDownHandler
		{
			get
			{
				object o = this.ViewState["MouseDown"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["MouseDown"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the user moves the mouse cursor over the grid. You use the &lt;B&gt;ClientSideEvents.MouseOverHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, id, objectType")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_MouseOverHandler")]
		public string MouseOverHandler
		{
			get
			{
				object o = this.ViewState["MouseOver"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["MouseOver"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the user moves the mouse cursor out of the grid. You use the &lt;B&gt;ClientSideEvents.MouseOutHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, id, objectType")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_MouseOutHandler")]
		public string MouseOutHandler
		{
			get
			{
				object o = this.ViewState["MouseOut"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["MouseOut"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the user releases the mouse button on the grid. You use the &lt;B&gt;ClientSideEvents.MouseUpHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, id, button")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_MouseUpHandler")]
		public string MouseUpHandler
		{
			get
			{
				object o = this.ViewState["MouseUp"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["MouseUp"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a row selector element is clicked by the user.  You use the &lt;B&gt;ClientSideEvents.RowSelectorClickHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, rowId, button")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_RowSelectorClickHandler")]
		public string RowSelectorClickHandler
		{
			get
			{
				object o = this.ViewState["RowSelectorClick"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["RowSelectorClick"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the grid needs to update its cell content based on code inside the row template.  You use the &lt;B&gt;ClientSideEvents.TemplateUpdateCellsHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, controlId, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateCellsHandler")]
		public string TemplateUpdateCellsHandler
		{
			get
			{
				object o = this.ViewState["TemplateUpdateCells"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["TemplateUpdateCells"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when the grid needs to update its cell content based on code inside the row template.  You use the &lt;B&gt;ClientSideEvents.TemplateUpdateCellsHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, controlId, cellId, value")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_TemplateUpdateControlsHandler")]
		public string TemplateUpdateControlsHandler
		{
			get
			{
				object o = this.ViewState["TemplateUpdateControls"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["TemplateUpdateControls"] = value;
			}			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when a value in the grid's ValueList cell is changed.  You use the &lt;B&gt;ClientSideEvents.ValueListSelChangeHandler&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, selectId, cellId")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_ValueListSelChangeHandler")]
		public string ValueListSelChangeHandler
		{
			get
			{
				object o = this.ViewState["ValueListSelChange"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["ValueListSelChange"] = value;
			}			
		}

        /// <summary>
		/// Defines a client-side event handler routine that will be invoked before the clipboard copy or paste operation. You use the &lt;B&gt;ClientSideEvents.BeforeClipboardOperation&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, operationType, options")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_BeforeClipboardOperation")]
		public string BeforeClipboardOperation
		{
			get
			{
                object o = this.ViewState["BeforeClipboardOperation"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["BeforeClipboardOperation"] = value;
            }			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked after the clipboard copy or paste operation. You use the &lt;B&gt;ClientSideEvents.AfterClipboardOperation&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, operationType, data")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_AfterClipboardOperation")]
		public string AfterClipboardOperation
		{
			get
			{
                object o = this.ViewState["AfterClipboardOperation"];
                return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
                this.ViewState["AfterClipboardOperation"] = value;
            }			
		}

		/// <summary>
		/// Defines a client-side event handler routine that will be invoked when an error occurs while trying to copy or paste in the grid. You use the &lt;B&gt;ClientSideEvents.ClipboardError&lt;/B&gt; property to define the name of the handler routine to use on the client.
		/// </summary>
		[Editor(ClientSideEvents.ClientSideEventEditor, typeof(System.Drawing.Design.UITypeEditor))]
		[ClientSideEventArguments("gridName, errorNumber, message, oError")]
		[NotifyParentProperty(true)]
		[SwitchToDesignView(true)]
		[DefaultValue("")]
		[LocalizedDescription("LD_ClientSideEvents_P_ClipboardError")]
		public string ClipboardError
		{
			get
			{
				object o = this.ViewState["ClipboardError"];
				return (o == null) ? String.Empty : (string)o;
			}			
			set
			{
				this.ViewState["ClipboardError"] = value;
			}			
		}
		

		/// <summary>
		/// Override of ToString() base method. Returns an empty string.
		/// </summary>
		/// <returns>Returns an empty string.</returns>
		public override string ToString()
		{
			return "";
		}


		/// <summary>
		/// Copies the values of another instance of this class into this instance.
		/// </summary>
		/// <param name="passin">The other instance of this class.</param>
		/// <returns>This instance of the ClientSideEvents class.</returns>
		public ClientSideEvents CopyFrom(ClientSideEvents passin)
		{
			if (passin == this) 
			{ 
				return this;
			}

			this.AfterCellUpdateHandler			= passin.AfterCellUpdateHandler;
			this.AfterColumnMoveHandler			= passin.AfterColumnMoveHandler;
			this.AfterColumnSizeChangeHandler	= passin.AfterColumnSizeChangeHandler;
			this.AfterEnterEditModeHandler		= passin.AfterEnterEditModeHandler;
			this.AfterExitEditModeHandler		= passin.AfterExitEditModeHandler;
		    this.AfterRowActivateHandler        = passin.AfterRowActivateHandler;
			this.AfterRowCollapsedHandler		= passin.AfterRowCollapsedHandler;
			this.AfterRowDeletedHandler			= passin.AfterRowDeletedHandler;
			this.AfterRowTemplateCloseHandler	= passin.AfterRowTemplateCloseHandler;
			this.AfterRowTemplateOpenHandler	= passin.AfterRowTemplateOpenHandler;
			this.AfterRowExpandedHandler		= passin.AfterRowExpandedHandler;
			this.AfterRowInsertHandler		    = passin.AfterRowInsertHandler;
			this.AfterRowSizeChangeHandler		= passin.AfterRowSizeChangeHandler;
			this.AfterSelectChangeHandler		= passin.AfterSelectChangeHandler;
			this.BeforeCellChangeHandler		= passin.BeforeCellChangeHandler;
			this.BeforeCellUpdateHandler		= passin.BeforeCellUpdateHandler;
			this.BeforeColumnMoveHandler		= passin.BeforeColumnMoveHandler;
			this.BeforeColumnSizeChangeHandler  = passin.BeforeColumnSizeChangeHandler;
			this.BeforeEnterEditModeHandler		= passin.BeforeEnterEditModeHandler;
			this.BeforeExitEditModeHandler		= passin.BeforeExitEditModeHandler;
			this.BeforeRowActivateHandler		= passin.BeforeRowActivateHandler;
			this.BeforeRowDeactivateHandler		= passin.BeforeRowDeactivateHandler;			
			this.BeforeRowCollapsedHandler		= passin.BeforeRowCollapsedHandler;
			this.BeforeRowDeletedHandler		= passin.BeforeRowDeletedHandler;
			this.BeforeRowTemplateCloseHandler	= passin.BeforeRowTemplateCloseHandler;
			this.BeforeRowTemplateOpenHandler	= passin.BeforeRowTemplateOpenHandler;
			this.BeforeRowExpandedHandler		= passin.BeforeRowExpandedHandler;
			this.BeforeRowInsertHandler			= passin.BeforeRowInsertHandler;
			this.BeforeRowSizeChangeHandler		= passin.BeforeRowSizeChangeHandler;
			this.BeforeSelectChangeHandler		= passin.BeforeSelectChangeHandler;
			this.DblClickHandler				= passin.DblClickHandler;
			this.EditKeyDownHandler				= passin.EditKeyDownHandler;
			this.EditKeyUpHandler				= passin.EditKeyUpHandler;
			this.GridCornerImageClickHandler	= passin.GridCornerImageClickHandler;
			this.CellChangeHandler				= passin.CellChangeHandler;
			this.CellClickHandler				= passin.CellClickHandler;
			this.ClickCellButtonHandler			= passin.ClickCellButtonHandler;
			this.ColumnDragHandler				= passin.ColumnDragHandler;
			this.ColumnHeaderClickHandler		= passin.ColumnHeaderClickHandler;
			this.InitializeLayoutHandler		= passin.InitializeLayoutHandler;
			this.InitializeRowHandler			= passin.InitializeRowHandler;
			this.KeyDownHandler					= passin.KeyDownHandler;
			this.KeyUpHandler					= passin.KeyUpHandler;
			this.MouseDownHandler				= passin.MouseDownHandler;
			this.MouseOverHandler				= passin.MouseOverHandler;
			this.MouseOutHandler				= passin.MouseOutHandler;
			this.MouseUpHandler					= passin.MouseUpHandler;
			this.RowSelectorClickHandler		= passin.RowSelectorClickHandler;
			this.TemplateUpdateCellsHandler		= passin.TemplateUpdateCellsHandler;
			this.TemplateUpdateControlsHandler	= passin.TemplateUpdateControlsHandler;
			this.ValueListSelChangeHandler		= passin.ValueListSelChangeHandler;
            this.XmlHTTPResponseHandler			= passin.XmlHTTPResponseHandler;
			this.AfterRowUpdateHandler			= passin.AfterRowUpdateHandler;
			this.BeforeRowUpdateHandler			= passin.BeforeRowUpdateHandler;
			this.AfterSortColumnHandler			= passin.AfterSortColumnHandler;
			this.BeforeSortColumnHandler		= passin.BeforeSortColumnHandler;
			this.BeforeFilterDroppedDown		= passin.BeforeFilterDroppedDown;
			this.AfterFilterDroppedDown			= passin.AfterFilterDroppedDown;
			this.BeforeFilterPopulated			= passin.BeforeFilterPopulated;
			this.AfterFilterPopulated			= passin.AfterFilterPopulated;
			this.BeforeFilterClosed				= passin.BeforeFilterClosed;
			this.AfterFilterClosed				= passin.AfterFilterClosed;
			this.BeforeRowFilterApplied			= passin.BeforeRowFilterApplied;
			this.AfterRowFilterApplied			= passin.AfterRowFilterApplied;
			this.BeforeClipboardOperation		= passin.BeforeClipboardOperation;
			this.AfterClipboardOperation		= passin.AfterClipboardOperation;
			this.ClipboardError					= passin.ClipboardError;
			this.BeforeXmlHttpRequest			= passin.BeforeXmlHttpRequest;
			this.AfterXmlHttpResponseProcessed	= passin.AfterXmlHttpResponseProcessed;
			this.XmlVirtualScrollHandler		= passin.XmlVirtualScrollHandler;
			return this;
		}
	}
}
