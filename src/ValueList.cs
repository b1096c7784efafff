#region Using directives
using System;
using System.Web;
using System.Web.UI;
using System.Text;
using System.Security.Permissions;
using System.ComponentModel;
using System.Collections;
using System.Web.UI.WebControls;
using Style = System.Web.UI.WebControls.Style;
using System.Drawing.Design;
using Infragistics.WebUI.Shared;

using System.Threading;


using System.Data;
#endregion // Using directives

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A collection of ValueListItem
	/// </summary>
	public class ValueList : KeyedObjectBase, IStateManager, IProvideEditorDropDownList, IDisposable
	{
		private string comboid = null;
		private System.Web.UI.WebControls.WebControl comboCtl = null;

		// Made internal so it can be accessed by GridItemStyle TypeConverter
		internal GridItemStyle style;

		private Infragistics.WebUI.UltraWebGrid.ValueListItemsCollection valueListItems;

		private object dataSource;

		private UltraGridColumn column;

		private bool isTrackingViewState;
		private StateBag _viewState;

		ArrayList fieldNames = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public ValueList() : base()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="bTrack">Indicates whether state should be tracked</param>
		public ValueList(bool bTrack)
		{
			if (bTrack) 
				 ((IStateManager)this).TrackViewState( );
		}

		/// <summary>
		/// The string used with the Collection's Exists, IndexOf and GetOptVal method
		/// to retrieve an item from the collection.
		/// </summary>
		[NotifyParentProperty(true)]
		[DefaultValue("")]
        [LocalizedDescriptionAttribute("LD_ValueList_P_Key")]
		public override string Key 
		{
			get 
			{
				object o = ViewState["Key"];
				if ( o != null )
					return (string)o;

				return String.Empty;
			}
			set 
			{ 
				ViewState["Key"] = value;
			}
		}

        /// <summary>
        /// Returns or sets the WebCombo control that will be used as the editor control if
        /// a cell's column is bound to this value list.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description(""), NotifyParentProperty(true), DefaultValue("") ]
		public WebControl WebCombo
		{
			get
			{
				if (comboCtl != null)
					return comboCtl;
				if (comboid == null)
					comboid = (string)ViewState["WebComboId"];
				if (comboid == null)
					return null;

				comboCtl = GetWebComboCtl(comboid);
				return comboCtl;
			}
			set
			{
				comboid = (value != null) ? value.ID : null;
				comboCtl = value;

				ViewState["WebComboId"] = comboid;

				// add an attribute to the grid's attribute container to indicate
				// whether this is being used as a value list
				//
				if ( null != value )
					value.Attributes.Add("ValueList", "1");
				
				if ( value != null && Column != null && Column.Band != null ) 
				{
					Column.Type = ColumnType.Custom;					
					Column.EditorControlID = comboid;
					value.Attributes.Add( "ParentWebGridId",	Column.Band.Layout.Name );
					value.Attributes.Add( "ParentBandIndex",	Column.Band.Index.ToString() );
					value.Attributes.Add( "ParentColumnIndex",  Column.Index.ToString() );
				}
			}
		}

		internal UltraWebGrid GetComboGrid()
		{
			WebControl wsc = (WebControl) WebCombo.Controls[0];
			return wsc as UltraWebGrid;
		}

		internal WebControl GetWebComboCtl(string comboid)
		{
			Control c = RenderDHTMLGrid.FindControlNearGrid( Column.Band.Layout.Grid , comboid);
			return c as WebControl;
		}

		/// <summary>
		/// The style to be applied to the client side drop down list.
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueList_P_Style") ]
        [Editor("Infragistics.WebUI.Design.StyleEditor, Fensarix.WebUI.Design.v10.3, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [NotifyParentProperty(true)]
		[DefaultValue("") ]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public GridItemStyle Style
		{
			get
			{
				if ( null == this.style )
				{
					this.style = new GridItemStyle( IsTrackingViewState );
					if (Column != null)
						Column.AppStylingParticipant.PreRegisterStyle( this.style, null, GridStyleRole.DropDown, UltraGridLayout.PRI_DropDown );
				}
				return this.style;
			}
		}

		/// <summary>
		/// Returns a 'true' is a style has been defined
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasStyle
		{
			get
			{
				return this.style != null && !this.Style.IsEmpty();
			}
		}

		/// <summary>
		/// Collection of value items.
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueList_P_ValueListItems") ]
		[NotifyParentProperty(true)]
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				if  ( null == valueListItems )
				{
					valueListItems = new ValueListItemsCollection();
					valueListItems.ValueList = this;
				}
				return valueListItems;
			}
		}

		internal void setValueListItems(ValueListItemsCollection passInItems)
		{
			valueListItems = passInItems;
		}
		
		/// <summary>
		/// This specifies the DataSource that will be used to populate the value list. 
		/// DataSouce can be an IEnumerable object such as an array, a collection or a variable that holds a DataSet, DataView, DataTable, 
		/// DataViewManager,  ArrayList etc...
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueList_P_DataSource") ]
		[NotifyParentProperty(true)]
		[ReadOnly(true)]
		[Browsable( false ) ]
		[DefaultValue((string)null)]
		public object DataSource
		{
			get
			{
				return this.dataSource ;
			}
			set 
			{ 
				this.dataSource = value;

				WebControl wc = this.WebCombo;

				if (wc != null)
				{
					UltraWebGrid wsc = GetComboGrid();
					wsc.DataSource = value;
				}
			}
		}
		
		/// <summary>
		/// This property can be used to specify the ID of the System.Web.UI.IDataSource object such as UltraDataSource
		/// that should be used to obtain the collection of data that will be used to populate 
		/// the dropdown's value list. For previously bound column this value will be populated automatically.
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueList_P_DataSourceID") ]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.UltraWebGrid.EditorDropDownList, Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string DataSourceID
		{
			get 
			{
				object o = ViewState["DataSourceID"] ;
				if ( o != null )
					return (string)o;

				return String.Empty;
			}
			set
			{
				ViewState["DataSourceID"] = value;

				WebControl wc = this.WebCombo;

				if (wc != null)
				{
					UltraWebGrid wsc = GetComboGrid();
					wsc.DataSourceID = value;
				}
			}
		}

		/// <summary>
		/// This property specifies the DataMember associated with the DataSource. 
		/// 
		/// DataMember refers a specific table of given DataSet.This property will be used in conjunction with the DataSource property when DataSource 
		/// references a DataSet.   DataMember should be set to a specific table in the
		/// DataSet.
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueList_P_DataMember") ]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.UltraWebGrid.EditorDropDownList, Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string DataMember
		{
			get 
			{
				object o = ViewState["DataMember"] ;
				if ( o != null )
					return (string)o;

				return String.Empty;
			}
			set 
			{ 
				ViewState["DataMember"] = value;

				WebControl wc = this.WebCombo;

				if (wc != null)
				{
					UltraWebGrid wsc = GetComboGrid();
					wsc.DataMember = value;
				}
			}
		}

		/// <summary>
		/// The value that will be displayed in the list box, when dataBinding (the value of DataSource)
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueList_P_DisplayMember") ]
		[NotifyParentProperty(true)]
		[Editor("Infragistics.WebUI.UltraWebGrid.EditorDropDownList, Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[DefaultValue("")]
		public string DisplayMember
		{
			get 
			{
				object o = ViewState["DisplayMember"] ;
				if ( o != null )
					return (string)o;

				return String.Empty;
			}
			set
			{
				ViewState["DisplayMember"] = value;

				WebControl wc = this.WebCombo;
			}
		}

		/// <summary>
		/// This property determines how the display item is displayed in the list
		/// </summary>
		[NotifyParentProperty(true)]
        [LocalizedDescriptionAttribute("LD_ValueList_P_DisplayStyle") ]
		[DefaultValue(ValueListDisplayStyle.DisplayText ) ]
		public ValueListDisplayStyle DisplayStyle
		{
			get 
			{
				object o = ViewState["DisplayStyle"] ;
				if ( o != null )
					return (ValueListDisplayStyle)o;
				
				return ValueListDisplayStyle.DisplayText;
			}
			set
			{
				ViewState["DisplayStyle"] = value;
			}
		}
		
		/// <summary>
		///
		/// The value to be "Submitted" when posting the data
		/// </summary>
		[NotifyParentProperty(true)]
        [LocalizedDescriptionAttribute("LD_ValueList_P_ValueMember") ]
		[DefaultValue("")]
		[Editor("Infragistics.WebUI.UltraWebGrid.EditorDropDownList, Fensarix.WebUI.UltraWebGrid.v10.3.Design, Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		public string ValueMember
		{
			get 			
			{
				object o = ViewState["ValueMember"] ;
				if ( o != null )
					return (string)o;
				
				return String.Empty;
			}
			set 
			{
				ViewState["ValueMember"] = value;

				WebControl wc = this.WebCombo;
			}
		}

		/// <summary>
		/// Get/Sets the column that this valuelist is associated with
		/// </summary>
		internal UltraGridColumn Column
		{
			get { return this.column; }
			set 
			{	
				this.column = value;
				if (this.column != null && this.HasStyle)
					this.column.AppStylingParticipant.PreRegisterStyle(Style, Style, GridStyleRole.DropDown, UltraGridLayout.PRI_Default);
			}
		}

		/// <summary>
		/// Gets and sets the prompt text that is displayed by the pulldown list when the cell is in edit
		/// mode and the list is visible.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescriptionAttribute("LD_ValueList_P_Prompt") ]
		[DefaultValue("") ]
		public string Prompt
		{
			set 
			{
    			ViewState["Prompt"] = value;
			}
    
			get 
			{ 
				object o = ViewState["Prompt"];
				
				if (o != null)
					return (string)o;
	            
				return String.Empty;
			}
		}

		/// <summary>
		/// Copies the data from one ValueList to another 
		/// e.g. column.ValueList.CopyFrom(this.columnGeneric.ValueList)
		/// </summary>
		/// <param name="passin"></param>
		/// <returns></returns>
		public Infragistics.WebUI.UltraWebGrid.ValueList CopyFrom(Infragistics.WebUI.UltraWebGrid.ValueList passin)
		{
			// this check is not a necessity
			//
			if ( passin == this)
				return this;

			this.Key = passin.Key;
			this.DataSource = passin.DataSource;
			this.DataMember = passin.DataMember;
			this.DisplayMember = passin.DisplayMember;
			this.DisplayStyle = passin.DisplayStyle;
			this.DataSourceID = passin.DataSourceID;
			this.ValueMember = passin.ValueMember;
			this.Prompt = passin.Prompt;

			// Use HasStyle method to avoid hooking into WebCombo
			// which will force the value list server control to be created everytime
			// a valuelist is cloned
			if (passin.HasStyle)
				this.Style.CopyFrom(passin.Style);

			if ( passin.ValueListItems.Count > 0)
			{
				this.ValueListItems.Clear();

				Infragistics.WebUI.UltraWebGrid.ValueListItem vli;

				for (int i = 0; i < passin.ValueListItems.Count; i++)
				{
                    vli = new Infragistics.WebUI.UltraWebGrid.ValueListItem();
					vli.CopyFrom(passin.ValueListItems[i]);					
					this.ValueListItems.Add(vli);
				}
			}

			return this;
		}

		/// <summary>
		/// used to retrieve the table needed to create the cache cell set during initialization.  This is not a method that the user should use.
		/// </summary>
		public void DataBind() 
        {
            if (this.WebCombo == null)
            {
                object ds = null;

                
                // Get the datasource from the DataSourceID (if specified)
                //
                if (!string.IsNullOrEmpty(this.DataSourceID))
                {
                    Control ctrl = Infragistics.WebUI.UltraWebGrid.RenderDHTMLGrid.FindControlNearGrid(this.Column.Band.Layout.Grid, this.DataSourceID);
                    IDataSource dataSource = ctrl as IDataSource;

                    if (dataSource != null)
                    {
                        ds = dataSource.GetView(this.DataMember);

                        if ( null != ds )
                        {
                            DataSourceSelectArguments args = new DataSourceSelectArguments();

                            try
                            {
                                ((DataSourceView)ds).Select(args, new DataSourceViewSelectCallback(this.DataSourceViewSelectCallBack));
                            }
                            catch(Exception)
                            {
                            }
                        }
                    }
                }

                // If there was no DataSourceID set (or something was wrong with it)
                // use the DataSource property
                //
                if (ds == null)
                    ds = this.DataSource;

                DataBind(ds, this.DataMember, this.DisplayMember, this.ValueMember);
            }
            else
            {
                this.WebCombo.DataBind();
            }
		}

		private void DataSourceViewSelectCallBack( IEnumerable dataSource )
		{
			this.DataBind( dataSource, null, this.DisplayMember, this.ValueMember);
		}

		/// <summary>
		/// used to retreive the dataset that will be cached into the server state bag.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="dataMember"></param>
		/// <param name="displayMember"></param>
		/// <param name="valueMember"></param>
		public void DataBind(object dataSource, String dataMember, String displayMember, String valueMember)
		{
			WebControl wc = this.WebCombo;

			if (wc != null)
			{
				UltraWebGrid wsc = GetComboGrid();
				wsc.DataSource = dataSource;
				wsc.DataMember = dataMember;
				this.WebCombo.DataBind();
			}
			else
			{
				// handle String datasource
				//
				if (dataSource is string)
				{
					string str = (string)dataSource;

					if ( dataMember == null || dataMember.Length == 0)
						return;

					System.ComponentModel.ISite objSite = column.Band.Layout.Grid.Site;

					if (objSite != null)
					{
						IContainer objContainer = (IContainer)objSite.GetService(typeof(IContainer));
            			
						if (objContainer != null)
						{
							IComponent objObj = objContainer.Components[str];
							if (objObj is System.Data.DataSet)
							{
								DataSet ds = (DataSet) objObj;
                				
								DataTable table = ds.Tables[dataMember];

								if ( table == null )
									return;

								BindList(table.DefaultView, displayMember, valueMember);
							}
						}
					}
				}
				// handle relational data (DataSet) datasource
				//
				else if (dataSource is DataSet)
				{
					DataSet ds = (DataSet)dataSource;
					DataTable table = null;

					if (dataMember == null || dataMember.Length == 0)
					{
						if (ds.Tables.Count > 0)
							table = ds.Tables[0];
					}
					else
						table = ds.Tables[dataMember];

					if (table == null)
						return;

					BindList(table.DefaultView, displayMember, valueMember);
				}
					// handle DataView datasource
					//
				else if (dataSource is DataView)
				{
					this.BindList((DataView)dataSource, displayMember, valueMember);
				}
				// handle DataTable datasource
				//
				else if (dataSource is DataTable)
				{
					this.BindList(((DataTable)dataSource).DefaultView, displayMember, valueMember);
				}
                else if (dataSource is IEnumerable)
                {
                    IEnumerable objEnum = (IEnumerable)dataSource;

                    this.BindList(objEnum, displayMember, valueMember);
                }
			}
		}

		private void BindList(IEnumerable datasource, string displayMember, string valueMember)
		{
			if (datasource == null) 
			{
				return;
			}

			/*
			 *	First, we need the properties, the most efficient way
			 *	to get the properties is to ask the enumerator for its
			 *	first item, then use TypeDescriptor to get props.
			 */
			IEnumerator enumerator = datasource.GetEnumerator();
			// A new enumerator already stands before its first item; one made by an iterator method cannot be reset.
			try
			{
				enumerator.Reset();
			}
			catch (NotSupportedException)
			{
			}
			if(!enumerator.MoveNext()) 
			{
				return;
			}

			//  get the propertydescriptor collection
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(enumerator.Current);

			//  get the propertydescriptors for display and value member.
			PropertyDescriptor propertyForDisplayMember = null;
			PropertyDescriptor propertyForValueMember = null;

			int count = props.Count;
			for(int i = 0; i < count; i++) 
			{
				if (props[i].Name == displayMember) 
				{
					propertyForDisplayMember = props[i];
				}
				if (props[i].Name == valueMember) 
				{
					propertyForValueMember = props[i];
				}
				if (propertyForDisplayMember != null 
					&& propertyForValueMember != null) 
				{
					break;
				}
			}

			if (propertyForDisplayMember == null 
				&& propertyForValueMember == null)
			{
				return;
			}

			// if one member is null, we make the assumption that the same
			// object is in both the displaymember AND the valuemember
			if (propertyForDisplayMember == null) 
			{
				propertyForDisplayMember = propertyForValueMember;
			}
			else if (propertyForValueMember == null) 
			{
				propertyForValueMember = propertyForDisplayMember;
			}

			this.ValueListItems.Clear();

			ValueListItem item;
			// iterate through the datasource
			foreach (object obj in datasource) 
			{
				item = new Infragistics.WebUI.UltraWebGrid.ValueListItem();

				item.DisplayText = Convert.ToString(propertyForDisplayMember.GetValue(obj));
				item.DataValue = propertyForValueMember.GetValue(obj);
				if ( item.DataValue == System.DBNull.Value )
				{
					item.DataValue = null;
				}
				this.ValueListItems.Add(item);
			}
		}

		/// <summary>
		/// Returns an empty string
		/// </summary>
		public override string ToString()
		{
			return "";
		}

		/// <summary>
		/// Resets the valueList back to its default state, as specified when it was constructed
		/// </summary>
		public void Reset()
		{
			//  Clear the viewState
			//
			_viewState = null;

			if ( this.HasStyle)
				this.Style.Reset();

			if(this.valueListItems != null)
				this.valueListItems.Clear();
		}

		#region Private Properties

		/// <summary>
		/// Gets the ASP.Net Page object that hosts the grid
		/// </summary>
		internal System.Web.UI.Page Page 
		{
			get
			{
				if ( Column == null ||
					Column.Band == null ||
					Column.Band.Grid == null ||
					Column.Band.Grid.Page == null )
					return null;

				return Column.Band.Grid.Page;
			}
		}

		#endregion // Private Properties
		
		#region IStateManager Members

		#region Protected Properties

		/// <summary>
		///  Indicates if state is being tracked
		/// </summary>
		protected bool IsTrackingViewState 
		{
			get 
			{
				return this.isTrackingViewState;
			}
			set
			{
				isTrackingViewState  = value;
			}
		}

		/// <summary>
		/// Gets a dictionary of state information that allows you to save and restore the state of this instance across multiple requests
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState 
		{
			get 
			{
				if ( null == _viewState ) 
				{ 
					// Create state bag in case sensitive mode so that the serialized view state manager
					// will serialize it as Pair and not IndexedPair which will lose case information
					_viewState = new StateBag( /* ignoreCase */ false ); 
					if ( this.IsTrackingViewState ) 
						((IStateManager)_viewState).TrackViewState( );
				}
				return _viewState;
			}
		}

		internal void SetDirty()
		{
			if ( this._viewState != null )
			{
				ICollection keys = this._viewState.Keys;
				foreach( string key in keys )
				{
					this._viewState.SetItemDirty( key, true );
                }
			}
		}
		#endregion // Protected Properties

		#region IStateManager Members

		bool IStateManager.IsTrackingViewState 
		{
			get
			{
				return this.IsTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object savedState) 
		{
			object[] myState = null;
			object propertyValues = null;

			if ( null != savedState ) 
			{
				myState = (object[])savedState;

				if ( myState.Length != 3 )
					throw new ArgumentException( SR.GetString("LE_InvalidViewstate" ) );

				propertyValues = myState[0];
			}

			((IStateManager)this.ViewState).LoadViewState( propertyValues );

			if ( null == myState )
				return;

			// Restore style state
			if ( null != myState[1] )
				((IStateManager)this.Style).LoadViewState( myState[1] );
            
			if ( null != myState[2] )
				((IStateManager)this.ValueListItems).LoadViewState( myState[2] );
		}

		object IStateManager.SaveViewState( ) 
		{
			object propertyValues = null, styleState = null, itemsState = null;
			if ( this._viewState != null )
				propertyValues = ((IStateManager)this.ViewState).SaveViewState( );

			if ( this.HasStyle)
				styleState = ((IStateManager)this.Style).SaveViewState( );
            
			if ( this.ValueListItems.Count > 0 )
				itemsState = ((IStateManager)this.ValueListItems).SaveViewState( );

			if ( null != propertyValues ||
				null != styleState ||
				null != itemsState)
			{
				object[] myState = new object[3];

				myState[0] = propertyValues;
				myState[1] = styleState;
				myState[2] = itemsState;
				return myState;
			}
			return null;
		}

		void IStateManager.TrackViewState( ) 
		{
			this.IsTrackingViewState = true;

			if ( this._viewState != null )
				((IStateManager)this._viewState).TrackViewState( );
			if ( this.HasStyle)
				((IStateManager)this.Style).TrackViewState( );
            
			if ( null != this.ValueListItems)
				((IStateManager)this.ValueListItems).TrackViewState( );
		}

		#endregion // IStateManager Members


		#endregion // IStateManager Members


		private void FillControlsArray(System.Web.UI.Control ctrl, System.Type type, ArrayList list)
		{
			for(int i = 0; i < ctrl.Controls.Count; i++)
			{
				System.Type ctrlType = ctrl.Controls[i].GetType();
				if (ctrlType.Equals(type) || ctrlType.IsSubclassOf(type))
				{
					list.Add(ctrl.Controls[i].ID);
				}
				if (ctrl.Controls[i].HasControls())
				{
					FillControlsArray(ctrl.Controls[i],type,list);
				}
			}
		}

		private void FillDataMembersArray(ArrayList list)
		{
			if (string.IsNullOrEmpty(this.DataSourceID) || this.Page == null)
				return;

			Control theDataSourceControl;
			theDataSourceControl = Infragistics.WebUI.UltraWebGrid.RenderDHTMLGrid.FindControlNearGrid(this.Column.Band.Layout.Grid , this.DataSourceID);

			System.Web.UI.IDataSource ds = theDataSourceControl as System.Web.UI.IDataSource;

			if (ds == null)
				return;

			ICollection views = ds.GetViewNames();

            string[] v = views as string[];
            if(v != null)
            {
				for(int i = 0; i < v.Length; i++)
				{
					list.Add(v[i]);
				}
			}
		}

		private void FillFieldsArray(ArrayList list)
		{
            if (string.IsNullOrEmpty(this.DataSourceID) || this.Page == null)
				return;

			Control theDataSourceControl;
			theDataSourceControl = Infragistics.WebUI.UltraWebGrid.RenderDHTMLGrid.FindControlNearGrid(this.Column.Band.Layout.Grid , this.DataSourceID);

			System.Web.UI.IDataSource ds = theDataSourceControl as System.Web.UI.IDataSource;

			if (ds == null)
				return;
            
			DataSourceView view = ds.GetView(this.DataMember);
			if (view != null)
			{
				this.fieldNames = null;

				DataSourceSelectArguments args = new DataSourceSelectArguments();
                
				try
				{
					view.Select(args,  new DataSourceViewSelectCallback(this.FillFieldsSelectCallBack));
				}
				catch(Exception)
				{
					return;
				}

				int safety = 0;
				while (fieldNames == null && (safety++ < 300))	// it expected that this happens instantly, but we should watchout if we deal with dataservices
					Thread.Sleep(10);

				// add items
				if (fieldNames != null && fieldNames.Count > 0)
				{
					for(int i = 0; i < fieldNames.Count; i++)
					{
						list.Add(fieldNames[i]);
					}
				}
			}
		}

		private void FillFieldsSelectCallBack(IEnumerable datasource)
		{
			if (datasource == null)
				return;
            
			IEnumerator enumerator = datasource.GetEnumerator();
			// A new enumerator already stands before its first item; one made by an iterator method cannot be reset.
			try
			{
				enumerator.Reset();
			}
			catch (NotSupportedException)
			{
			}
			if(!enumerator.MoveNext()) 
			{
				return;
			}
            
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(enumerator.Current);

			ArrayList list = new ArrayList();

			int count = props.Count;
			for(int i = 0; i < count; i++) 
			{
				list.Add(props[i].Name);
			}

			fieldNames = list;
		}

		#region IProvideEditorDropDownList Members

		ArrayList IProvideEditorDropDownList.GetValueList(string propertyName)
		{
			switch(propertyName)
			{
				case "DataSourceID" :
					if (this.Page == null)
						return null;

					ArrayList dblist = new ArrayList();
					FillControlsArray(this.Page, typeof(System.Web.UI.DataSourceControl), dblist);
					return dblist;	

                case "DataMember":
                    if (string.IsNullOrEmpty(this.DataSourceID))
                        return null;

					ArrayList list = new ArrayList();
					FillDataMembersArray(list);
					return list;

                case "DisplayMember":
                    case "ValueMember":
                    if (string.IsNullOrEmpty(this.DataSourceID))
                        return null;

                    ArrayList list2 = new ArrayList();
                    FillFieldsArray(list2);
                    return list2;
			}

			return null;
		}

		void IProvideEditorDropDownList.SetValue(string propertyName, string value)
		{
			switch(propertyName)
			{
				case "DataSourceID" :
					this.DataSourceID = value;
					break;
				case "DataMember" :
					this.DataMember = value;
					break;
				case "DisplayMember" :
					this.DisplayMember = value;
					break;
				case "ValueMember" :
					this.ValueMember = value;
					break;
			}
		}
		#endregion

		#region IDisposable Members

		/// <summary>
		/// Disposes of any resources (in particular, style 
		/// object) associated with this instance.
		/// </summary>
		public void Dispose()
		{
			this.style = null;
		}

		#endregion
	}

	public class ValueListItem : KeyedObjectBase, IStateManager
	{
		#region Private Variables
		private bool _isTrackingViewState;
		private StateBag _viewState;
		#endregion

		#region Constructors

		public ValueListItem() 
		{

		}

		public ValueListItem(String displayText)
		{
			this.DisplayText = displayText;
		}
		
		public ValueListItem(String displayText, object dataValue)
		{
			this.DisplayText = displayText;
			this.DataValue = dataValue;
		}

		#endregion
		
		#region public methods
		/// <summary>
		/// returns the value that will be displayed, which is the value of the DisplayText
		/// property
		/// </summary>
		public override string ToString()
		{
			if (this.DisplayText == null || this.DisplayText.Length == 0)
				return SR.GetString("IV_Default_ValueListItem_Text");

			return this.DisplayText;
		}

		/// <summary>
		/// Resets the valueListItem to its default state
		/// </summary>
		public void Reset()
		{
			// Clear the viewState
			//
			_viewState = null;
		}

		#endregion // public methods

		#region public properties

		/// <summary>
		/// The string used with the Collection's Exists, IndexOf and GetOptVal method
		/// to retrieve an item from the collection.
		/// </summary>
        [LocalizedDescriptionAttribute("LD_ValueListItem_P_Key") ]
		[NotifyParentProperty(true)]
		[DefaultValue("") ]
		public override string Key 
		{
			get 
			{
				object o = ViewState["Key"];

				if ( o != null )
					return (string)o;

				return String.Empty;
			}
			set 
			{ 
				ViewState["Key"] = value;
			}
		}

		/// <summary>
		/// The ValueList that this ValueListItem belongs to
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueList ValueList
		{
			get
			{
				ValueListItemsCollection vlic = this.PrimaryCollection as ValueListItemsCollection;
				if (vlic != null)
					return vlic.ValueList;

				return null;
			}
		}

		/// <summary>
		/// User definable property providing the ability to associate an Object with a ValueListItem
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Tag
		{
			get
			{
				object o = ViewState["Tag"];

				if (o != null)
					return o;

				return null;
			}
			set
			{
				ViewState["Tag"] = value;
			}
		}
		
		/// <summary>
		/// The text that will be displayed in the editor drop down list.
		/// If not set, in grid cell edit mode the cell's text value will be displayed.
		/// </summary>
		public string DisplayText
		{
			get 
			{
				object o = ViewState["DisplayText"] ;

				if ( o != null )
					return (string)o;

				return null;
			}
			set
			{
				ViewState["DisplayText"] = value;
			}
		}

		/// <summary>
		/// The String value that will be "Submitted" when posting the data
		/// </summary>
		[TypeConverter(typeof(Infragistics.WebUI.Design.TagConverter))]
		[NotifyParentProperty(true)]
		[DefaultValue((string)null)]
		public object DataValue
		{
			get 
			{ 
				object o = ViewState["DataValue"];

				if ( o != null )
					return o;

				return null;
			}
			set
			{ 
				ViewState["DataValue"] = value;

				// Explicitly run dirty check when dat avalue changes at DesignTime
				if ( 
					this.ValueList != null &&
					this.ValueList.Column != null && 
					this.ValueList.Column.Band != null && 
					this.ValueList.Column.Band.Layout != null && 
					this.ValueList.Column.Band.Layout.Grid != null && 
					this.ValueList.Column.Band.Layout.Grid.Site != null && 
					this.ValueList.Column.Band.Layout.Grid.Site.DesignMode )
					
					this.ValueList.Column.Band.Layout.Grid.RaiseComponentChanged();
			}
		}

		#endregion // public properties

		#region protected members
		/// <summary>
		/// Returns the ViewState object or create a new one if it doesn't exist
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState 
		{
			get 
			{
				if ( null == _viewState ) 
				{ 
					this._viewState = new StateBag(false);

					if ( this._isTrackingViewState ) 
						((IStateManager)_viewState).TrackViewState( );
				}

				return _viewState;
			}
		}

		#endregion // protected members

		#region IStateManager members
		bool IStateManager.IsTrackingViewState 
		{
			get
			{
				return this._isTrackingViewState;
			}
		}

		internal void SetDirty()
		{
			if ( this._viewState != null )
			{
				string key;
				ICollection keys = this._viewState.Keys;
				IEnumerator iEnum = keys.GetEnumerator();
				while( iEnum.MoveNext() )
				{
					key = (string)iEnum.Current;
					this._viewState.SetItemDirty( key, true );
				}
			}
		}

		void IStateManager.LoadViewState(object savedState) 
		{
			((IStateManager)this.ViewState).LoadViewState( savedState );
		}

		object IStateManager.SaveViewState( ) 
		{
			if ( this._viewState != null )
				return ((IStateManager)this._viewState).SaveViewState( );

			return null;
		}
		
		void IStateManager.TrackViewState( ) 
		{
			this._isTrackingViewState = true;

			if ( this._viewState != null )
				((IStateManager)this._viewState).TrackViewState( );
		}

		#endregion // IStateManager members

		#region CopyFrom method
		/// <summary>
		/// Copies the data from one ValueListItem to another 
		/// e.g. ulvl.Items[index].CopyFrom(this.columnGeneric.ValueList.Items[ndx]);
		/// </summary>
		/// <param name="passin"></param>
		/// <returns></returns>
		public Infragistics.WebUI.UltraWebGrid.ValueListItem CopyFrom(Infragistics.WebUI.UltraWebGrid.ValueListItem passin)
		{
			// this check is not a necessity
			//
			if ( passin == this)
				return this;

			this.Key = passin.Key;
			this.Tag  = passin.Tag;
			this.DisplayText  = passin.DisplayText;
			this.DataValue = passin.DataValue;		

			return this;
		}
		#endregion // CopyFrom method
	}
}
