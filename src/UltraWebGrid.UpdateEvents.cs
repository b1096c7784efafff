/*
 * Chooses the grid's renderer for the requesting browser, exposes the grid's update, ungroup,
 * demand-load, selection and template-restore events, and builds child controls from the bands'
 * templates. getRenderer keeps one renderer in the renderer field and returns it on every later
 * call. Dispose clears that field along with the layout, temporary bands and value lists. Each
 * event keeps its delegate list in a private field changed by a lock-free add/remove loop, and the
 * On… methods raise it, some returning the handler's Cancel flag. CreateChildControls clears
 * Controls and rebuilds it from row-edit, header, footer and cell templates, walking the row tree
 * once to create cell items and once to add them.
 */
#region Using directives
using System;
using System.Data;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Xml.XPath;
using System.Xml;

using System.ComponentModel;
using System.Web.UI;
using System.Text;

using System.Web;
using System.Resources;
using System.Threading;
using System.Security.Permissions;
using Infragistics.WebUI.Shared;

using System.Collections.Generic;
#endregion // Using directives


namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid : BaseDataList, IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent, INamingContainer, Infragistics.WebUI.Design.IGetClientSideEvents, IPlugInConsumer, Infragistics.WebUI.Design.IProvideDesignTimeHtml,
        ICanEditNavBar, Infragistics.WebUI.Util.Serialization.ISupportPresetSerialization, 
        Infragistics.WebUI.CalcEngine.IUltraCalcParticipant, 
		System.Web.UI.ICallbackEventHandler, IResolveStyles,
        Infragistics.WebUI.WebControls.IProvideImageDirectoryResolution, IXPathDataNavigable, Infragistics.WebUI.Shared.ISmartCallbackRender,
        IProvideStyleSheet,
        IProvideAppStyling,
        IProvideDefaultStyles
	{
		/// <summary>
		/// Returns the cached renderer if one exists; otherwise picks a renderer type and sets
		/// DisplayLayout.Browser, then caches the result. The browser target must be set before the
		/// final renderer choice, because that choice reads DisplayLayout.Browser. When protection
		/// is true, the page is missing, or a crawler is detected, the DHTML renderer is used
		/// without inspecting the user agent.
		/// </summary>
		internal GridRendererBase getRenderer(bool protection)
		{
			// The renderer is built once and reused; Dispose sets this field to null, so after
			// that the next call builds a fresh one.
			if (renderer != null)
				return renderer;

			UltraGridLayout layout = this.DisplayLayout;

			if( IsDesign ) 
			{
                
				// In the designer the design-time HTML renderer is used, and the layout is pinned
				// to the IE6 target whatever the request says.
				renderer = new RenderDesignHTML(layout);
				layout.Browser		= BrowserTarget.IE6;
				return renderer;					
			}
            if (protection || this.Page == null || IsDesign || this.IsWebCrawler() )
            {                
                renderer = new RenderDHTMLGrid(layout);

                if( this.IsWebCrawler()  )
					layout.Browser		= BrowserTarget.FireFox;

				layout.Browser		= BrowserTarget.IE6;
			}
			else if( Browser == BrowserLevel.DownLevel ){				
				renderer = new RenderDnLvlHTML( layout );
			}else{
				//check the user agent
				string strBrowser	= this.Page.Request.Browser.Browser;
				// Splits the reported version on dots, for example "5.01" gives major 5 and minor
				// 1. A part that does not parse as an integer leaves its value at 0, because the
				// three conversion exceptions are caught and ignored.
				string[] strVersions = this.Page.Request.Browser.Version.Split('.');
				int majorVersion = 0;
				int minorVersion = 0;
				try{
					if(strVersions.Length > 0)
						majorVersion = System.Convert.ToInt32(strVersions[0]);
					if(strVersions.Length > 1)
						minorVersion = System.Convert.ToInt32(strVersions[1]);
				}catch(ArgumentException){}
					catch(FormatException){}
					catch(OverflowException){}
                // A crawler gets the FireFox target, so it falls into the DHTML renderer below
                // instead of the down-level one.
                if (Infragistics.WebUI.WebControls.ClientMachine.IsWebCrawler(this.Page))
                {
                    DisplayLayout.Browser = BrowserTarget.FireFox;
                }
				else if( strBrowser.Equals( "IE" ) ){
					// An IE major version of 5 or more, or a grid forced to UpLevel, picks a
					// modern target. Anything else gets IE4, which the final choice treats as a
					// known browser.
					if( majorVersion >= 5 || Browser == BrowserLevel.UpLevel ){
						// Separates 5.0x from 5.5. "5.01" gives minor 1, so it is IE5, while "5.5"
						// gives minor 5 and falls through to IE6. Version 8 maps to IE8, 9 and
						// above to IE9, and 6 or 7 to IE6.
						if( majorVersion <= 5 && minorVersion < 5 ){
							DisplayLayout.Browser	= BrowserTarget.IE5;
						}else if( majorVersion == 8 ){
							DisplayLayout.Browser	= BrowserTarget.IE8;
						}					
						else if(majorVersion >= 9) {
							DisplayLayout.Browser = BrowserTarget.IE9;
						}
						else{	
							DisplayLayout.Browser	= BrowserTarget.IE6;						
						}
					}else{
						layout.Browser		= BrowserTarget.IE4;						
					}
				}
				else if( strBrowser.Equals( "Netscape" ) || strBrowser.Equals( "AppleMAC-Safari" ) ){
					// These browser strings split by user-agent text: Firefox or Netscape/8 map to
					// FireFox, Netscape/7 or Safari map to Net7, and other version-5+ clients map
					// to Net6. Versions below 5 that are not forced UpLevel get Net4.
					if( majorVersion >= 5 || Browser == BrowserLevel.UpLevel ){
						if( this.Page.Request.UserAgent!=null && this.Page.Request.UserAgent.IndexOf("Firefox") >= 0 ){
							layout.Browser		= BrowserTarget.FireFox;
						}							
						else if( this.Page.Request.UserAgent!=null && this.Page.Request.UserAgent.IndexOf("Netscape/8") >= 0 ){
							layout.Browser		= BrowserTarget.FireFox;
						}
						else if( this.Page.Request.UserAgent!=null && this.Page.Request.UserAgent.IndexOf("Netscape/7") >= 0 ||
							this.Page.Request.UserAgent.IndexOf("Safari")>=0){
							layout.Browser		= BrowserTarget.Net7;
						}
						else{
							layout.Browser		= BrowserTarget.Net6;
						}
					}else{
						layout.Browser			= BrowserTarget.Net4;											
					}					
				}
				else if( strBrowser.Equals( "Gecko" ) ){
					if( this.Page.Request.UserAgent!=null && this.Page.Request.UserAgent.IndexOf("Firefox") >= 0 ){
						layout.Browser		= BrowserTarget.FireFox;
					}
				}
				else{	//spider did not have browser set => use FireFox
					if( this.Page.Request.UserAgent!=null && this.Page.Request.UserAgent.IndexOf("Firefox") >= 0 ){
						layout.Browser		= BrowserTarget.FireFox;
					}
				}
				// Picks the final renderer. The XML renderer needs a known browser, the Xml level
				// and no crawler. The DHTML renderer needs a known browser other than Net4, or an
				// UpLevel setting. Everything else, such as an unknown browser at the default
				// level, gets the down-level renderer.
				if( DisplayLayout.Browser != BrowserTarget.Unknown && Browser == BrowserLevel.Xml
                    && !Infragistics.WebUI.WebControls.ClientMachine.IsWebCrawler(this.Page) )
                {
					renderer = new RenderXmlGrid(lo);
				}else if( (DisplayLayout.Browser != BrowserTarget.Unknown &&
					layout.Browser != BrowserTarget.Net4) || 
					Browser == BrowserLevel.UpLevel ){
					renderer = new RenderDHTMLGrid(lo);
				}else{
					renderer = new RenderDnLvlHTML(lo);
				}
			}
			return renderer;
		}

        /// <summary>
        /// Splits str on any of the given characters. The gridName argument does not take part in
        /// the split.
        /// </summary>
        internal static String[] SplitName(string str, string gridName, params char[] splitChar)
        {
            return str.Split(splitChar);
        }

        /// <summary>
        /// On a pass without the data source, reads the stored item count from view state. The int
        /// cast needs the "ItemCount" key to be present there, or unboxing null throws.
        /// </summary>
        protected override void CreateControlHierarchy(bool useDataSource)
        {
            object dataSource = null;
            int itemCount = -1;

            if (!useDataSource)
            {
                itemCount = (int)ViewState["ItemCount"];
                if (itemCount != -1)
                    dataSource = new DummyDataSource(itemCount);
            }
            else
            {
                dataSource = DataSource;
            }

            // Only a data-bound pass writes the count back, and -1 is stored when the data source
            // is null.
            if (useDataSource)
                ViewState["ItemCount"] = dataSource != null ? itemCount : -1;
        }

        /// <summary>
        /// HasControls is called only for its side effects and its result is discarded; no other
        /// preparation of the hierarchy happens here.
        /// </summary>
        protected override void PrepareControlHierarchy()
        {
            HasControls();
        }
	      

		#region OnEvents
		/// <summary>
		/// Lets callers skip building sort arguments when no sort handler is attached.
		/// </summary>
		internal bool SortColumnHandled()
		{
			return ( this.sortColumnHandler != null );
		}

		/// <summary>
		/// A column group is about to be ungrouped.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_UltraWebGrid_E_UnGroupColumn")]
		public event UnGroupColumnEventHandler UnGroupColumn
		{
			// Adds the handler without a lock. It reads the current list, builds a combined copy,
			// and swaps it in only if the field still holds the list it read. If another thread
			// changed the field in between, CompareExchange returns the newer list and the loop
			// retries, so no concurrent subscription is lost.
			add
			{
	
				UnGroupColumnEventHandler __ev = this.unGroupColumnHandler;
				UnGroupColumnEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UnGroupColumnEventHandler __add = (UnGroupColumnEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.unGroupColumnHandler, __add, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
			// Removal uses the same compare-and-retry loop. Removing a handler that was never
			// added leaves the list unchanged, and removing the last one leaves the field null.
			remove
			{
				UnGroupColumnEventHandler __ev = this.unGroupColumnHandler;
				UnGroupColumnEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UnGroupColumnEventHandler __remove = (UnGroupColumnEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.unGroupColumnHandler, __remove, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// A column group is about to be ungrouped.
		/// </summary>
		/// <param name="column">The column object.</param>
		/// <returns>True if cancelled.</returns>
		public virtual bool OnUnGroupColumn(UltraGridColumn column)
		{
			// Without a subscriber the ungroup goes ahead (returns false). With one, the Cancel
			// value the handlers leave on the shared args is returned. When several handlers are
			// attached, the last write to Cancel wins.
			if(this.unGroupColumnHandler != null)
			{
				ColumnEventArgs e = new ColumnEventArgs(column);
				this.unGroupColumnHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		/// <summary>
		/// The …Handled methods below all follow this pattern. They report whether any delegate is
		/// attached, so callers can avoid building event arguments or doing server work that nobody
		/// would observe.
		/// </summary>
		internal bool UnGroupColumnHandled()
		{
			return ( this.unGroupColumnHandler != null );
		}

		/// <summary>
		/// The grid is about to be updated.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebGrid_E_UpdateGrid")]
		public event UpdateGridEventHandler UpdateGrid
		{
			// Same lock-free compare-exchange subscription as UnGroupColumn, applied to the
			// update-grid delegate field.
			add
			{
				UpdateGridEventHandler __ev = this.updateGridHandler;
				UpdateGridEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateGridEventHandler __add = (UpdateGridEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateGridHandler, __add, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
			remove
			{
				UpdateGridEventHandler __ev = this.updateGridHandler;
				UpdateGridEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateGridEventHandler __remove = (UpdateGridEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateGridHandler, __remove, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// This method is called when the client sends the grid back to the server.
		/// The developer can use this opportunity to update the datasource.
		/// </summary>
		/// <param name="grid">The grid object</param>
		public virtual void OnUpdateGrid(UltraWebGrid grid)
		{
			// Raises UpdateGrid with an args object wrapping the grid that was passed in. That
			// grid is not required to be this instance, although sender is always this. There is
			// no cancel result.
			if ( this.updateGridHandler != null)
				this.updateGridHandler(this, new UpdateEventArgs(grid));
		}

		internal bool UpdateGridHandled()
		{
			return ( this.updateGridHandler != null );
		}

		/// <summary>
		/// The value of a cell has been changed.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebGrid_E_UpdateCell")]
		public event UpdateCellEventHandler UpdateCell
		{
			// Same compare-and-retry subscription loop, applied to the per-cell update delegate
			// field.
			add
			{
				UpdateCellEventHandler __ev = this.updateCellHandler;
				UpdateCellEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateCellEventHandler __add = (UpdateCellEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateCellHandler, __add, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
			remove
			{
				UpdateCellEventHandler __ev = this.updateCellHandler;
				UpdateCellEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateCellEventHandler __remove = (UpdateCellEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateCellHandler, __remove, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// The value of a cell has been changed.
		/// </summary>
		/// <param name="cell">The cell</param>
		/// <param name="oldValue">The old value</param>
		public virtual void OnUpdateCell(UltraGridCell cell, object oldValue)
		{
			// Handlers receive the cell together with its previous value, so they can compare or
			// roll back. This method gives no cancel result back to the caller.
			if(this.updateCellHandler != null)
			{
				CellEventArgs e = new CellEventArgs(cell, oldValue);
				this.updateCellHandler(this, e);
			}
		}

		internal bool UpdateCellHandled()
		{
			return(this.updateCellHandler != null);
		}

		/// <summary>
		/// The value of a row has been changed.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebGrid_E_UpdateCellBatch")]
		public event UpdateCellBatchEventHandler UpdateCellBatch
		{
			// Same compare-and-retry subscription loop, for the batch cell-update delegate field.
			add
			{
				UpdateCellBatchEventHandler __ev = this.updateCellBatchHandler;
				UpdateCellBatchEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateCellBatchEventHandler __add = (UpdateCellBatchEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateCellBatchHandler, __add, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
			remove
			{
				UpdateCellBatchEventHandler __ev = this.updateCellBatchHandler;
				UpdateCellBatchEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateCellBatchEventHandler __remove = (UpdateCellBatchEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateCellBatchHandler, __remove, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// The value of a row has been changed.
		/// </summary>
		/// <param name="cell">The cell</param>
		/// <param name="oldValue">The old value</param>
		public virtual void OnUpdateCellBatch(UltraGridCell cell, object oldValue)
		{
			// Batch variant of OnUpdateCell with identical arguments. It also returns nothing, so
			// a handler cannot report cancellation through it.
			if ( this.updateCellBatchHandler != null)
			{
				CellEventArgs e = new CellEventArgs(cell, oldValue);
				this.updateCellBatchHandler(this, e);
			}
		}

		internal bool UpdateCellBatchHandled()
		{
			return ( this.updateCellBatchHandler != null );
		}

		/// <summary>
		/// The value of a row has been changed.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebGrid_E_UpdateRow")]
		public event UpdateRowEventHandler UpdateRow
		{
			// Same compare-and-retry subscription loop, for the row-update delegate field.
			add
			{
				UpdateRowEventHandler __ev = this.updateRowHandler;
				UpdateRowEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateRowEventHandler __add = (UpdateRowEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateRowHandler, __add, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
			remove
			{
				UpdateRowEventHandler __ev = this.updateRowHandler;
				UpdateRowEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateRowEventHandler __remove = (UpdateRowEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateRowHandler, __remove, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// The value of a row has been changed.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="oldRow">The old row</param>
		public virtual bool OnUpdateRow(UltraGridRow row, object oldRow)
		{
			// Returns the handlers' Cancel flag, so the caller can reject the row change. With no
			// handler attached it returns false, meaning the update is accepted.
			if(this.updateRowHandler != null)
			{
				RowEventArgs e = new RowEventArgs(row, oldRow);
				this.updateRowHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool UpdateRowHandled()
		{
			return ( this.updateRowHandler != null );
		}

		/// <summary>
		/// The value of a row has been changed.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebGrid_E_UpdateRowBatch")]
		public event UpdateRowBatchEventHandler UpdateRowBatch
		{
			// Same compare-and-retry subscription loop, for the batch row-update delegate field.
			add
			{
				UpdateRowBatchEventHandler __ev = this.updateRowBatchHandler;
				UpdateRowBatchEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateRowBatchEventHandler __add = (UpdateRowBatchEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateRowBatchHandler, __add, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
			remove
			{
				UpdateRowBatchEventHandler __ev = this.updateRowBatchHandler;
				UpdateRowBatchEventHandler __tmp;
				do
				{
					__tmp = __ev;
					UpdateRowBatchEventHandler __remove = (UpdateRowBatchEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.updateRowBatchHandler, __remove, __tmp);
				}
				while ( (Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// The value of a row has been changed.
		/// </summary>
		/// <param name="row">The row</param>
		/// <param name="oldRow">The old row</param>
		public virtual bool OnUpdateRowBatch(UltraGridRow row, object oldRow)
		{
			// Batch counterpart of OnUpdateRow with the same cancel rule: false when no handler is
			// attached, otherwise the final Cancel value on the args.
			if(this.updateRowBatchHandler != null)
			{
				RowEventArgs e = new RowEventArgs(row, oldRow);
				this.updateRowBatchHandler(this, e);
				return e.Cancel;
			}
			return false;
		}

		internal bool UpdateRowBatchHandled()
		{
			return ( this.updateRowBatchHandler != null );
		}

		/// <summary>
		/// Occurs when a row is expanded and LoadOnDemand is set to Server.
		/// </summary>
		[LocalizedCategory("LC_Data"), LocalizedDescription("LD_UltraWebGrid_E_DemandLoad")]
		public event DemandLoadEventHandler DemandLoad
		{
			// Same compare-and-retry subscription loop, for the demand-load delegate field.
			add
			{
				DemandLoadEventHandler __ev = this.demandLoadHandler;
				DemandLoadEventHandler __tmp;
				do
				{
					__tmp = __ev;
					DemandLoadEventHandler __add = (DemandLoadEventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.demandLoadHandler, __add, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
			remove
			{
				DemandLoadEventHandler __ev = this.demandLoadHandler;
				DemandLoadEventHandler __tmp;
				do
				{
					__tmp = __ev;
					DemandLoadEventHandler __remove = (DemandLoadEventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.demandLoadHandler, __remove, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// A row is expanded and LoadOnDemand is set to Server.
		/// </summary>
		/// <param name="row">The row</param>
		public virtual void OnDemandLoad(UltraGridRow row)
		{
			// Passes only the expanded row. The args are built with the single-argument
			// RowEventArgs constructor, so no old-row value accompanies them.
			if ( this.demandLoadHandler != null)
				this.demandLoadHandler(this, new RowEventArgs(row));
		}

		internal bool DemandLoadHandled()
		{
			return (this.demandLoadHandler != null);
		}
		
		/// <summary>
		/// Occurs when the currently selected item changes.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler SelectedIndexChanged
		{
			// Same compare-and-retry subscription loop. The event is hidden from the designer and
			// from code completion, and this file never raises it.
			add
			{
				EventHandler __ev = this.selectedIndexChangedHandler;
				EventHandler __tmp;
				do
				{
					__tmp = __ev;
					EventHandler __add = (EventHandler)System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.selectedIndexChangedHandler, __add, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
			remove
			{
				EventHandler __ev = this.selectedIndexChangedHandler;
				EventHandler __tmp;
				do
				{
					__tmp = __ev;
					EventHandler __remove = (EventHandler)System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.selectedIndexChangedHandler, __remove, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// A templated column is restored to not be templated
		/// </summary>
		[LocalizedDescription("LD_UltraWebGrid_E_TemplatedColumnRestored")]
		public event TemplatedColumnRestoredEventHandler TemplatedColumnRestored
		{
			// Same compare-and-retry subscription loop, for the templated-column-restored delegate
			// field.
			add
			{
				TemplatedColumnRestoredEventHandler __ev = this.templatedColumnRestoredHandler;
				TemplatedColumnRestoredEventHandler __tmp;
				do
				{
					__tmp = __ev;
					TemplatedColumnRestoredEventHandler __add = (TemplatedColumnRestoredEventHandler) System.Delegate.Combine(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.templatedColumnRestoredHandler, __add, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
			remove
			{
				TemplatedColumnRestoredEventHandler __ev = this.templatedColumnRestoredHandler;
				TemplatedColumnRestoredEventHandler __tmp;
				do
				{
					__tmp = __ev;
					TemplatedColumnRestoredEventHandler __remove = (TemplatedColumnRestoredEventHandler) System.Delegate.Remove(__tmp, value);
					__ev = System.Threading.Interlocked.CompareExchange(ref this.templatedColumnRestoredHandler, __remove, __tmp);
				}
				while ((Object)__ev != (Object)__tmp);
			}
		}

		/// <summary>
		/// A templated column is restored to not be templated.
		/// </summary>
		/// <param name="column">The column</param>
		public virtual void OnTemplatedColumnRestored(UltraGridColumn column)
		{
			// Raised with the restored column. Nothing is returned, so handlers cannot cancel the
			// restore.
			if(this.templatedColumnRestoredHandler != null)
			{
				this.templatedColumnRestoredHandler(this, new ColumnEventArgs(column));
			}

		}

		internal bool TemplatedColumnRestoredHandled()
		{
			return (this.templatedColumnRestoredHandler != null);
		}		

		#endregion 	// OnEvents	




        #region IUltraLicensedComponent Members

        /// <summary>
        /// Explicit interface implementation: the license is reachable only through an
        /// IUltraLicensedComponent reference. It returns null once Dispose has run.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }
        #endregion


        #region Dispose

        /// <summary>
        /// Releases the grid's owned objects and nulls their fields. The finally block makes sure
        /// base.Dispose still runs if one of the inner Dispose calls throws.
        /// </summary>
        public override void Dispose()
        {
            try
            {
                //Set IsDisposing to true and keep track of it
                this.isDisposing = true;

                if (this.license != null)
                {
                    this.license.Dispose();
                    this.license = null;
                }

                // The calc manager is only detached, not disposed, along with the record of which
                // grid it was last registered to.
                if (this.calcManager != null)
                {
                    this.calcManager = null;
                    this.lastCalcManagerGridRegisteredTo = null;
                }

                // The layout, temporary bands and both filter value lists are disposed before
                // their fields are nulled. Fields that are already null are skipped.
                if (lo != null)
                {
                    lo.Dispose();
                }
                lo = null;

                if (tempBands != null)
                {
                    tempBands.Dispose();
                }
                tempBands = null;

                if (_filterValueListGatheredAtBind != null)
                {
                    _filterValueListGatheredAtBind.Dispose();
                }
                _filterValueListGatheredAtBind = null;


                if (filterConditionsValueListViaXmlRequest != null)
                {
                    filterConditionsValueListViaXmlRequest.Dispose();
                }
                filterConditionsValueListViaXmlRequest = null;


                // The resolver, cached renderer and data-binding helper are dropped without
                // disposal, so getRenderer would build a new renderer if called again.
                resolver = null;

                renderer = null;

                dataBinding = null;
            }
            finally
            {
                base.Dispose();
            }
        }

        #endregion Dispose
        /// <summary>
        /// Always returns null. The property exists only so the designer shows an About entry
        /// through the attached UITypeEditor; it is design-only and hidden from serialization and
        /// code completion.
        /// </summary>
        [LocalizedCategory("LC_Design"), LocalizedDescription("LD_UltraWebGrid_P_Aboutgetreturn"), ParenthesizePropertyName(true),
        DesignOnly(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        EditorBrowsable(EditorBrowsableState.Never),
        Editor("Infragistics.WebUI.Shared.AboutDialogEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
            typeof(UITypeEditor))]
        public object About { get { return null; } }


        #region ExpandAll
        /// <summary>
        /// Expands all rows
        /// </summary>
        public void ExpandAll()
        {
            // Passing a null band expands rows in every band of the whole hierarchy.
            this.ExpandRows(null, this.Rows, true);
        }

        /// <summary>
        /// Expand/Collapse all rows
        /// </summary>
        /// <param name="expand"></param>
        public void ExpandAll(Boolean expand)
        {
            this.ExpandRows(null, this.Rows, expand);
        }

        /// <summary>
        /// Walks the row tree recursively. With a null band, every row that has child rows gets the
        /// new state. With a band, only rows of that exact band change, and rows of lower band
        /// indexes are still descended through to reach it. For example, with band index 1, band-0
        /// rows are recursed but unchanged, band-1 rows are set, and band-2 rows fail the index
        /// test. Throws when LoadOnDemand is Xml.
        /// </summary>
        internal void ExpandRows(UltraGridBand band, RowsCollection rows, Boolean expand)
        {
            if (this.DisplayLayout.LoadOnDemand == LoadOnDemand.Xml)
                throw new Exception(SR.GetString("LD_UltraGridLayout_ExpandAll_Not_Supported"));
            for (int i = 0; i < rows.Count; i++)
            {
                UltraGridRow row = rows[i];
                if (band == null || row.Band.Index <= band.Index)
                {
                    // Rows without children are neither toggled nor recursed into, so leaf rows
                    // never change state.
                    if (row.HasChildRows)
                    {
                        if (band == null || row.Band == band)
                            row.Expanded = expand;
                        this.ExpandRows(band, row.Rows, expand);
                    }
                }
            }
        }
        #endregion ExpandAll

        #region ConvertToUrlEncode
        /// <summary>
        /// Null passes through unchanged. Otherwise the string is encoded, and every "+" in the
        /// encoded result becomes a space.
        /// </summary>
        internal static string ConvertToUrlEncode(string input)
        {
            if (input == null)
                return input;

            input = RenderDHTMLGrid.UrlEncode(input);
            return input.Replace("+", " ");
        }
        #endregion ConvertToUrlEncode

        #region MergeStyle
        public void MergeStyle(GridItemStyle style)
        {
            // Merges the given style into the layout's frame style. What wins on a conflict is up
            // to MergeWith.
            DisplayLayout.FrameStyle.MergeWith(style);
        }
        #endregion MergeStyle

        /// <summary>
        /// Rebuilds every template-generated child control. Controls is cleared first, so repeated
        /// calls do not stack duplicates.
        /// </summary>
        protected override void CreateChildControls()
        {
            bool isTemplated = false;

            // Child creation is gated by this flag, which other code sets. While it is false
            // nothing is cleared or built.
            if (!bCreateChildrenAllowed)
                return;

            // At run time, on a first (non-postback) request with a data source, creation is
            // skipped entirely and the existing Controls are left intact.
            if ((Page != null && !IsDesign) && // If it is the design time, then we still need to render something
                !Page.IsPostBack && // If it is a Postback, then we need to clear the constrols collection
                DataSource != null)
            {
                return;
            }

            Controls.Clear();

            for (int i = 0; i < DisplayLayout.Bands.Count; i++)
            {
                // Each band with a row-edit template gets one RowEditItem. The template is
                // instantiated into it, the item is added to Controls and then data-bound, so its
                // bindings resolve with the item already in the tree.
                if (DisplayLayout.Bands[i].RowEditTemplate != null)
                {
                    DisplayLayout.Bands[i].RowEditItem = new RowEditItem(DisplayLayout.Bands[i]);
                    DisplayLayout.Bands[i].RowEditTemplate.InstantiateIn(DisplayLayout.Bands[i].RowEditItem);
                    Controls.Add(DisplayLayout.Bands[i].RowEditItem);
                    DisplayLayout.Bands[i].RowEditItem.DataBind();
                }

                for (int j = 0; j < DisplayLayout.Bands[i].Columns.Count; j++)
                {
                    if (DisplayLayout.Bands[i].Columns[j] is TemplatedColumn)
                    {
                        TemplatedColumn templCol = (TemplatedColumn)DisplayLayout.Bands[i].Columns[j];
                        // Header and footer templates are built and bound the same way, one item
                        // per templated column.
                        if (templCol.HeaderTemplate != null)
                        {
                            templCol.HeaderItem = new HeaderItem(templCol);

                            templCol.HeaderTemplate.InstantiateIn(templCol.HeaderItem);
                            Controls.Add(templCol.HeaderItem);
                            templCol.HeaderItem.DataBind();
                        }

                        if (templCol.FooterTemplate != null)
                        {
                            templCol.FooterItem = new FooterItem(templCol);

                            templCol.FooterTemplate.InstantiateIn(templCol.FooterItem);
                            Controls.Add(templCol.FooterItem);
                            templCol.FooterItem.DataBind();
                        }


                        // Cell templates are not built here, only flagged. Clearing CellItems
                        // drops items from a previous pass before the row walk below rebuilds
                        // them.
                        if (templCol.CellTemplate != null)
                        {
                            isTemplated = true;
                            templCol.CellItems.Clear();
                        }
                    }
                }
            }

            // The row tree is walked only when some column has a cell template. Instantiation must
            // run first, because the fill pass reads the CellItemIndex values it assigns.
            if (isTemplated)
            {
                this.InstantiateCellItems(DisplayLayout.Rows);

                FillCellItemsControlsCollection(DisplayLayout.Rows);
            }
        }

        /// <summary>
        /// Creates and data-binds one CellItem per templated cell, depth first, skipping the cells
        /// of GroupByRow rows but still descending into their child rows. The position of each item
        /// in its column's CellItems list is kept on the cell as CellItemIndex.
        /// </summary>
        private void InstantiateCellItems
        (
            RowsCollection rows
        )
        {
            for (int i = 0; i < rows.Count; i++)
            {
                UltraGridRow row = rows[i];
                if (!(rows[i] is GroupByRow))
                {
                    for (int j = 0; j < row.Cells.Count; j++)
                    {
                        if (row.Cells[j].Column is TemplatedColumn &&
                            ((TemplatedColumn)row.Cells[j].Column).CellTemplate != null)
                        {
                            TemplatedColumn templCol = (TemplatedColumn)row.Cells[j].Column;
                            CellItem cellItem = new CellItem(row.Cells[j]);
                            templCol.CellTemplate.InstantiateIn(cellItem);
                            cellItem.DataBind();

                            //if the cell has already been replicated - copy the cell item
                            //index from a previous cell
                            if (row.Cells[j].CellItemIndex != -1)
                            {
                                while (templCol.CellItems.Count <= row.Cells[j].CellItemIndex)
                                {
                                    templCol.CellItems.Add(null);
                                }
                                templCol.CellItems[row.Cells[j].CellItemIndex] = cellItem;

                            }
                            else //otherwsie, add this cell as the source
                            {
                                // A cell without an index (-1) is appended, and the position
                                // returned by Add becomes its index.
                                row.Cells[j].CellItemIndex = templCol.CellItems.Add(cellItem);
                            }

                            // The ID is generated after the item is placed in the list, so ID
                            // generation sees the cell's final index.
                            cellItem.ID = rows.GenerateCellItemID(cellItem);
                        }
                    }
                }
                if (row.Rows.Count > 0)
                {
                    InstantiateCellItems(row.Rows);
                }
            }
        }

        /// <summary>
        /// Adds the cell items to Controls in row-tree order. It reads each cell's index, ignores
        /// indexes outside the list such as -1, and skips null slots left over from padding.
        /// </summary>
        private void FillCellItemsControlsCollection
        (
            RowsCollection rows
        )
        {
            for (int i = 0; i < rows.Count; i++)
            {
                for (int j = 0; j < rows[i].Cells.Count; j++)
                {
                    if (rows[i].Cells[j].Column is TemplatedColumn &&
                        ((TemplatedColumn)rows[i].Cells[j].Column).CellTemplate != null)
                    {
                        TemplatedColumn templCol = (TemplatedColumn)rows[i].Cells[j].Column;
                        int index = rows[i].Cells[j].CellItemIndex;
                        if (index >= 0 && index < templCol.CellItems.Count)
                        {
                            CellItem cellItem = templCol.CellItems[index];
                            if (cellItem != null)
                            {
                                Controls.Add(cellItem);
                            }
                        }
                    }
                }
                if (rows[i].Rows.Count > 0)
                {
                    FillCellItemsControlsCollection(rows[i].Rows);
                }
            }
        }


        /// <summary>
        /// Returns an Enumerator for iterating through the collection of InvalidCellInfo objects.
        /// </summary>
        /// <returns></returns>
        public InvalidCellsEnumerator GetInvalidCellsEnumerator()
        {
            // Returns a fresh enumerator over this grid's invalid-cell information on each call.
            return new InvalidCellsEnumerator(this);
        }

        #region EnsureChildControls
        /// <summary>
        /// Before initialisation, requests to ensure child controls are ignored, so
        /// CreateChildControls cannot run before the grid is set up.
        /// </summary>
        protected override void EnsureChildControls()
        {
            if (!bInitialized)
                return;
            base.EnsureChildControls();
        }
        #endregion
    }
}
