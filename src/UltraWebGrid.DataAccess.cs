using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	public partial class UltraWebGrid
	{
		#region Private Properties
		
		
		private string[] GetDataKeysFromCallback(string dataKey, char levelDelimiter, char keyDelimiter, bool urlDecode)
		{

			if (!IsNullOrEmpty(dataKey))
			{
				if (urlDecode)
				{
					dataKey = RenderDHTMLGrid.UrlDecode(dataKey);
				}

				if (keyDelimiter != '\0')
				{
					dataKey = dataKey.Replace(keyDelimiter, ',');
				}
	
				//this will be the format for datakey=<rowpath1>,<rowpath2>,<rowpath3>
				//rowpath1 = grandchild0_child1_parent1
				return dataKey.Split(levelDelimiter);
			}

			return null;
		}

	

		
		#endregion
		
		#region UltraCalc Support

			#region StateChangesProcessor

		internal UltraWebGrid.StateChangeProcessor StateChangesProcessor
		{
			get
			{
				if ( null == this.stateChangesProcessor )
					this.stateChangesProcessor = new UltraWebGrid.StateChangeProcessor( this );
				return this.stateChangesProcessor;
			}
		}

			#endregion // StateChangesProcessor

			#region Helper Methods

				#region ProcessChanges

		internal void ProcessChanges( StateChanges stateChanges, bool fireEvents )
		{
			// If stateChanges.Count == 0 then we don't need to process anything.
			// 
			if ( stateChanges.Count == 0 )
				return;

			StateChangeProcessor sc = this.StateChangesProcessor;
			sc.FireEvents = fireEvents;
			sc.CurrentStateChangeIndex = -1;

			

			this.EnsureChildControls();

			// With internal rows management and paging, remember the first row of the next page.
			// 
			if ( ! fireEvents && this.DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.Pager.AllowPaging )
			{
				sc.FirstRowOnNextPage = this.DisplayLayout.Rows[ this.DisplayLayout.Pager.CurrentPageIndex * this.DisplayLayout.Pager.PageSize ];
			}
			
			sc.ProcessChanges( );

			// now fire events for all of the update cell row events that we just performed...
			if (sc.ChangedRows != null && sc.ChangedRows.Count > 0)
			{							
				for (int x = 0; x < sc.ChangedRows.Count; x++)
				{	
					UltraGridRow rw = (UltraGridRow)sc.ChangedRows[x];					
								
					if (rw.DataChanged == DataChanged.Added)
					{
						//we've added the row - we can't stop it
						InsertDBRow(rw);
					}

					UltraGridRow oldrw = (UltraGridRow)sc.OldChangedRows[x];

					if (OnUpdateRow(rw, oldrw) || OnUpdateRowBatch(rw, oldrw))
					{
						for (int k = 0; k < rw.Cells.Count; k++)
						{								
							if (rw.Cells[k].DataChanged)
							{ 
								//if there is a mismatch between the old value and the new value
								//update the new value, otherwise we'll feed the same
								//data back into this method as soon as the user calls
								//Update
								if ((rw.Cells[k].Value == null && oldrw.Cells[k].Value != null) ||
									(rw.Cells[k].Value != null && oldrw.Cells[k].Value == null) ||
									(rw.Cells[k].Value != null && oldrw.Cells[k].Value != null && !rw.Cells[k].Value.Equals(oldrw.Cells[k].Value)))
								{
									rw.Cells[k].Value = oldrw.Cells[k].Value;
								}
							}
						}
					}
					else
					{
						//default behavior when no event is specified...
						UpdateDBRow(rw, oldrw);
					}
				}
			}
		}

				#endregion // ProcessChanges

			#endregion // Helper Methods

		#endregion

		#region Data Access

			#region UpdateDBRow

		/// <summary>
		/// Commits the row to the back end. Returns true if grid does not have a datasource implicitly or explicitly. Otherwise performs updating on the data source with the values in the specified row.
		/// </summary>
		/// <param name="row">(Required) Row to be committed to the data source.</param>
		/// <returns></returns>
		public virtual bool UpdateDBRow( UltraGridRow row )
		{
			// Overload of UpdateDBRow that takes the row as well as the old row (as it was 
			// prior to getting updated) as parameters.
			//
			return this.UpdateDBRow( row, null );
		}

		#region UpdateValuesForDataSource

		private void UpdateValuesForDataSource( ParameterCollection parameters, UltraGridCell cell,
			Hashtable keys, Hashtable values, DataSourceView dsView )
		{
			if ( null == parameters || parameters.Count == 0 )
			{
				values[cell.Column.BaseColumnName] = cell.Value;
				return;
			}

			if ( null != parameters[ cell.Column.BaseColumnName ] )
			{
				if ( ! ( dsView is ObjectDataSourceView ) 
					// For object data source the data key values are snapshotted, since 
					// the row may have changed due to sorting.
					//
					|| null == keys[ cell.Column.BaseColumnName ] )
					values[cell.Column.BaseColumnName] = cell.Value;
			}
		}

			#endregion // UpdateValuesForDataSource

		/// <summary>
		/// Performs an update operation on the bound data source. Returns true if no data source has been specified by either the DataSourceID or the DataSource properties.
		/// </summary>
		/// <param name="row">The modified row whose data source row that will be updated in the data source.</param>
		/// <param name="oldRow">Represents the values of the row as it was before the row values were modified. This information is useful if you want to use the XXXPreviousValue properties of the cells in the row.</param>
		/// <returns></returns>
		public virtual bool UpdateDBRow( UltraGridRow row, UltraGridRow oldRow )
		{
			if ( null == this.DataSource && string.IsNullOrEmpty( this.DataSourceID ) )
				return true;

			// The old row is needed because the new row is a temporary row to hold
			// the old edited values.
			//
			DataSourceView dsView = null != oldRow ? this.GetDataSourceView( oldRow.Band.BaseTableName ) : ( null == row ? null : this.GetDataSourceView( row.Band.BaseTableName ) );	
			if ( null != dsView && dsView.CanUpdate && null != row && null != row.DataKey )
			{
				int lenObjectKeys = 1;
				Object[] objectKeys = null;

				if ( row.DataKey is Object[] )
				{
					objectKeys = (Object[]) row.DataKey;
					lenObjectKeys = objectKeys.Length;
				}
				else
				{
					objectKeys = new Object[] { row.DataKey };
				}

				String[] fields = row.Band.DataKeyFieldResolved;

				if ( fields.Length == lenObjectKeys )
				{
					// Pass only the parameters of the external datasource, when the view 
					// is a SqlDataSourceView, an ObjectDataSourceView or an AccessDataSourceView.
					//
					ParameterCollection parameters = null;
					if ( dsView is ObjectDataSourceView )
						parameters = ( (ObjectDataSourceView)dsView ).UpdateParameters;
					else if ( dsView is SqlDataSourceView )
						parameters = ( (SqlDataSourceView)dsView ).UpdateParameters;
					else if ( dsView is AccessDataSourceView )
						parameters = ( (AccessDataSourceView)dsView ).UpdateParameters;

					Hashtable keys = new Hashtable( lenObjectKeys );
					for ( int i = 0; i < lenObjectKeys; i++ )
						keys[ fields[ i ] ] = objectKeys[ i ];

					Hashtable values = new Hashtable( row.Cells.Count );

					for ( int i = 0; i < row.Cells.Count; i++ )
					{
						UltraGridCell cell = row.Cells[i];

						if ( null != cell.Column && ! string.IsNullOrEmpty( cell.Column.BaseColumnName ) )
							this.UpdateValuesForDataSource( parameters, cell, keys, values, dsView );
					}

					// Pass the old values as well for optimistic concurrency to kick in.
					//
					Hashtable oldValues = new Hashtable( );
					if ( null != oldRow )
					{
						for ( int i = 0; i < oldRow.Cells.Count; i++ )
						{
							UltraGridCell cell = oldRow.Cells[i];

							if ( null != cell.Column && ! string.IsNullOrEmpty( cell.Column.BaseColumnName ) )
								this.UpdateValuesForDataSource( parameters, cell, keys, oldValues, dsView );
						}
					}

					try
					{
						dsView.Update( keys, values, oldValues, new DataSourceViewOperationCallback( DataSourceViewOperationCallback ) );
					}
					catch ( Exception )
					{
						throw;
					}

					return true;
				}
			}

			return false;
		}

			#endregion // UpdateDBRow

			#region InsertDBRow

		/// <summary>
		/// Performs an insert operation on the bound data source. Returns false if no data source view is found for the row's band or the view does not support inserting.
		/// </summary>
		/// <param name="row">Row to be inserted.</param>
		/// <returns>A System.Boolean that indicates that the data object associated with this row was inserted into the underlying source.</returns>
		public virtual bool InsertDBRow( UltraGridRow row )
		{
			DataSourceView dsView = null == row ? null : this.GetDataSourceView( row.Band.BaseTableName );
			if ( null != dsView && dsView.CanInsert && null != row )
			{
				ParameterCollection parameters = null;
				if ( dsView is ObjectDataSourceView )
					parameters = ( (ObjectDataSourceView)dsView ).InsertParameters;
				else if ( dsView is SqlDataSourceView )
					parameters = ( (SqlDataSourceView)dsView ).InsertParameters;
				else if ( dsView is AccessDataSourceView )
					parameters = ( (AccessDataSourceView)dsView ).InsertParameters;

				Hashtable values = new Hashtable( row.Cells.Count );
				
				for ( int i = 0; i < row.Cells.Count; i++ )
				{
					UltraGridCell cell = row.Cells[i];

					// Only pass parameters that exist on the external datasource.
					//
					if ( null == parameters || 0 == parameters.Count || null != parameters[ cell.Column.BaseColumnName ] )
					{
							values[cell.Column.BaseColumnName] = cell.Value;
					}
				}
				
				dsView.Insert( values, 
					new DataSourceViewOperationCallback( this.DataSourceViewOperationCallback ) );

				return true;
			}

			return false;
		}

			#endregion // InsertDBRow

			#region DeleteDBRow

		/// <summary>
		/// Performs a delete operation of the specified row on the bound data source. Returns false if no data source view is found for the row's band, the view does not support deleting or the row has no data key.
		/// </summary>
		/// <param name="row">The row whose data object to be deleted.</param>
		/// <returns>A System.Boolean that indicates that the data object associated with this row was deleted into the underlying source.</returns>
		public virtual bool DeleteDBRow( UltraGridRow row )
		{
			DataSourceView dsView = null == row ? null : this.GetDataSourceView( row.Band.BaseTableName );
			if ( null != dsView && dsView.CanDelete && null != row && null != row.DataKey )
			{
				int lenObjectKeys = 1;
				Object[] objectKeys = null;

				if ( row.DataKey is Object[] )
				{
					objectKeys = (Object[]) row.DataKey;
					lenObjectKeys = objectKeys.Length;
				}
				else
				{
					objectKeys = new Object[] { row.DataKey };
				}

				String[] fields = row.Band.DataKeyFieldResolved;

				if ( fields.Length == lenObjectKeys ) 
				{
					Hashtable keys = new Hashtable( lenObjectKeys );
					for ( int i = 0; i < lenObjectKeys; i++ )
						keys[fields[i]] = objectKeys[i];

					Hashtable values = new Hashtable( row.Cells.Count );

					for ( int i = 0; i < row.Cells.Count; i++ )
						values.Add( row.Cells[i].Column.Key, row.Cells[ i ].Value );
				
					dsView.Delete( keys, values, new DataSourceViewOperationCallback( this.DataSourceViewOperationCallback ) );

					return true;
				}
			}

			return false;
		}

                #region DataSourceViewOperationCallback
        // Database update operations don't call DataBind here, so that they don't
        // lead to two initializations and two renderings.
        //
        protected virtual bool DataSourceViewOperationCallback( int affectedRecords, Exception exception )
		{
            return false;
        }

                #endregion // DataSourceViewOperationCallback

			#endregion // DeleteDBRow

		#endregion // Data Access

		#region Function Miscellaneous
		#region ResolveRowLevel
		internal UltraGridRow ResolveRowLevel( string level )
		{
			return this.ResolveRowLevel( level, (string[])null );
		}

		// If the data key values were provided then we shouldn't be calling FindRow by the row index only.
		//
		internal UltraGridRow ResolveRowLevel( string level, string dataKey )
		{
			string[] spl = level.Split( '_' );
			string[] dataKeys = null;

			if ( ! IsNullOrEmpty( dataKey ) )
			{
				dataKeys = dataKey.Split( '\b' );
				if ( dataKeys.Length != spl.Length )
					dataKeys = null;
			}

			return this.ResolveRowLevel( level, dataKeys );
		}

		// If the data key values were provided then we shouldn't be calling FindRow by the row index only.
		//
		internal UltraGridRow ResolveRowLevel( string level, string[] dataKeys )
		{
			string[] spl = null; 
			
			if ( level != null )
			{
				spl = level.Split( '_' );
			}

			// The dataKeys array size must be equal to the size of the row path. If it is not 
			// of right size, then we should just set dataKeys to null so we end up resolving 
			// using the row indexes.
			//
			if ( null != dataKeys && null != spl && spl.Length != dataKeys.Length )
				dataKeys = null;

			UltraGridRow r = null;

			if ( null != dataKeys && !string.IsNullOrEmpty( dataKeys[0] ) )
			{
				if ( null != this.Rows.Band.DataKeyFieldResolved && this.Rows.Band.DataKeyFieldResolved.Length > 1 )
					r = this.Rows.FromDataKey( dataKeys[ 0 ].Split( ',' ) );
				else
					r = this.Rows.FromDataKey( new string[] { dataKeys[ 0 ] } );

				if ( null == r )
					return null;
			}

			if ( null == r && null != spl && spl.Length > 0 )
			{
				// Just return null if failed to parse row index rather than throwing an exception.
				//
				// --------------------------------------------------------------------------
				int rowIndex = -1;
				
				try
				{
					rowIndex = int.Parse( spl[0] );
				}
				catch
				{
				}

				if ( rowIndex >= 0 )
				// --------------------------------------------------------------------------
				{
					if ( this.DisplayLayout.Pager.AllowPaging 
						&& this.DisplayLayout.EnableInternalRowsManagement
						&& ! this.DisplayLayout.Pager.AllowCustomPaging
						&& this.DisplayLayout.Pager.CurrentPageIndex > 1 )
						rowIndex = rowIndex + ( this.DisplayLayout.Pager.CurrentPageIndex - 1 ) * this.DisplayLayout.Pager.PageSize;
					else if ( this.DisplayLayout.XmlLoadOnDemandType == XmlLoadOnDemandType.Virtual && this.rowToStart > 0 )
						rowIndex -= this.rowToStart;

					r = this.DisplayLayout.Rows.GetRow( rowIndex, true );
				}
			}

			// The first element of the path is the root row, which has been resolved above.
			//
			for ( int k = 1; null != spl && k < spl.Length && r != null; k++ )
			{
				if ( null != dataKeys )
				{
					UltraGridRow childRow = r.Rows.FromDataKey( dataKeys[k].Split( ',' ) );
					if ( null != childRow )
					{
						r = childRow;
						continue;
					}
				}

				r = r.Rows.GetRow( int.Parse( spl[k] ), true );
			}

			return r;
		}
		#endregion //ResolveRowLevel

		#region ResolveCellLevel
		internal UltraGridCell ResolveCellLevel( string level )
		{
			return this.ResolveCellLevel( level, string.Empty );
		}

		internal UltraGridCell ResolveCellLevel( string level, string dataKey )
		{
			string[] spl = level.Split( '_' );
			string[] dataKeys = null;

			if ( ! IsNullOrEmpty( dataKey ) )
			{
				dataKeys = dataKey.Split( '\b' );
				if ( dataKeys.Length != spl.Length - 1 )
					dataKeys = null;
			}

			return this.ResolveCellLevel( level, dataKeys );
		}

			internal UltraGridCell ResolveCellLevel( string level, string[] dataKeys )
		{
			string[] spl = level.Split( '_' );
			UltraGridRow rw = null;

			if ( null != dataKeys && ! string.IsNullOrEmpty( dataKeys[0] ) )
			{
				rw = this.Rows.FromDataKey( dataKeys[0].Split( ',' ) );
				if ( null == rw )
					return null;
			}

			if ( null == rw )
			{
				int rowIndex = int.Parse( spl[0] );
				if ( this.DisplayLayout.Pager.AllowPaging 
					&& this.DisplayLayout.EnableInternalRowsManagement
					&& ! this.DisplayLayout.Pager.AllowCustomPaging
					&& this.DisplayLayout.Pager.CurrentPageIndex > 1 )
					rowIndex = rowIndex + ( this.DisplayLayout.Pager.CurrentPageIndex - 1 ) * this.DisplayLayout.Pager.PageSize;
				else if ( this.DisplayLayout.XmlLoadOnDemandType == XmlLoadOnDemandType.Virtual && this.rowToStart > 0 )
					rowIndex -= this.rowToStart;

				rw = this.DisplayLayout.Rows.GetRow( rowIndex, true );
			}

			for ( int k = 1; k < spl.Length - 1 && rw != null; k++ )
			{				
				if ( null != dataKeys )
				{
					UltraGridRow childRow = rw.Rows.FromDataKey( dataKeys[k].Split( ',' ) );
					if ( null != childRow )
					{
						rw = childRow;
						continue;
					}
				}

				rw = rw.Rows.GetRow( int.Parse( spl[k] ), true );
			}

			if ( null == rw || rw is GroupByRow )
				return null;

			return rw.Cells[ int.Parse( spl[ spl.Length - 1] ) ];
		}
		#endregion //ResolveCellLevel

		#region ResolveColumnLevel
		internal UltraGridColumn ResolveColumnLevel( string level )
		{
			string[] spl = level.Split( '_' );

			int bndIndex = int.Parse( spl[0] );
			int colIndex = int.Parse( spl[1] );

			if ( bndIndex < this.Bands.Count && colIndex < this.Bands[ bndIndex ].Columns.Count )
			{
				return this.DisplayLayout.Bands[ bndIndex ].Columns[ colIndex ];
			}
			else
				return null;
		}
		#endregion //ResolveColumnLevel		

		#region ResolveRowsCollection
		internal RowsCollection ResolveRowsCollection( string rowLevel )
		{
			return this.ResolveRowsCollection( rowLevel, null );
		}

		// Added an overload that takes in a data key.
		//
		internal RowsCollection ResolveRowsCollection( string rowLevel, string dataKey )
		{
			string[] spl = rowLevel.Split( '_' );

			if ( spl.Length == 1)
			{
				//this is the root collection
				return this.DisplayLayout.Rows;
			}
			
			string[] dataKeys = null;
			if ( null != dataKey && 0 != dataKey.Length )
			{
				dataKeys = dataKey.Split( '\b' );
				if ( dataKeys.Length != spl.Length - 1 )
					dataKeys = null;
			}

			UltraGridRow rw = null;

			if ( null != dataKeys && ! string.IsNullOrEmpty( dataKeys[0] ) )
			{
				rw = this.Rows.FromDataKey( dataKeys[0].Split( ',' ) );
				if ( null == rw )
					return null;
			}

			if ( null == rw )
			{
				int rowIndex = int.Parse( spl[0] );
				if ( this.DisplayLayout.Pager.AllowPaging 
					&& this.DisplayLayout.EnableInternalRowsManagement
					&& ! this.DisplayLayout.Pager.AllowCustomPaging
					&& this.DisplayLayout.Pager.CurrentPageIndex > 1 )
					rowIndex = rowIndex + ( this.DisplayLayout.Pager.CurrentPageIndex - 1 ) * this.DisplayLayout.Pager.PageSize;

				rw = this.DisplayLayout.Rows.GetRow( rowIndex, true );
			}

			for (int k = 1; k < spl.Length - 1 && rw != null; k++)
			{
				if ( null != dataKeys )
				{
					UltraGridRow childRow = rw.Rows.FromDataKey( dataKeys[k].Split( ',' ) );
					if ( null != childRow )
					{
						rw = childRow;
						continue;
					}
				}
					
				rw = rw.Rows.GetRow( int.Parse( spl[k] ), true );
			}

			if ( null == rw )
				return null;

			return rw.Rows;
		}
		#endregion //ResolveRowsCollection
		#endregion //Function Miscellaneous

		#region SetCellValue

		private bool SetCellValue(UltraGridCell cell, string cellValue, CultureInfo usCulture)
		{
			object convertedVal = cell.Column.ConvertToType(cellValue);
			
			// In case there is an error converting the value to appropriate type, ConvertToType
			// returns DateTime.MinValue in which case we shoudn't be setting value.
			//
			if ( convertedVal is DateTime && DateTime.MinValue == (DateTime)convertedVal )
				return false;

			// For the other types it cannot convert to, ConvertToType returns false.
			if ( false.Equals( convertedVal ) && cell.Column.DataType != "System.Boolean" )
				return false;

			if (convertedVal is string)
			{
				cell.Text = (string)convertedVal;
			}
			else
			{
				cell.Value = convertedVal;
			}

			return true;
		}

		#endregion //SetCellValue
 
		#region Persistance Helpers
		
		internal void ApplyPostBackAttribute(string attrList)
		{
			if (this._valueXml == null || this._valueXml.ChildNodes.Count == 0 || attrList == null || attrList.Length == 0 || this.bInsidePageChange)
			{
				return;
			}
			
			string[] rowOps = attrList.Split(';');			

			XmlNodeList nl = this._valueXml.ChildNodes[0].ChildNodes;

			for (int nlCount = 0; nlCount < nl.Count; nlCount++)
			{
				XmlNode node = nl[nlCount];
				for (int x = 0; x < rowOps.Length; x++)
				{
					if (node.Name == rowOps[x])
					{
						switch (rowOps[x])
						{							
							case "ExpandedRows":
							case "CollapsedRows":
								
								XmlNodeList nlRowPaths = node.ChildNodes;

								for (int n = 0; n < nlRowPaths.Count; n++)
								{									
									string[] s = ExtractRowPath(nlRowPaths[n].Name + (nlRowPaths[n].Attributes["level"] != null ? "\x5" + nlRowPaths[n].Attributes["level"].Value : ""));
									int iRowStart = int.Parse(s[0]);
									if (!this.DisplayLayout.EnableInternalRowsManagement && this.DisplayLayout.Pager.AllowPaging && this.DisplayLayout.Pager.CurrentPageIndex > 0)
									{
										iRowStart += (this.DisplayLayout.Pager.CurrentPageIndex-1) * this.DisplayLayout.Pager.PageSize;
									}
									UltraGridRow rw = DisplayLayout.Rows[iRowStart];

									if (rw != null)
									{
										for (int i = 1; i < s.Length; i++)
										{
											rw = rw.Rows[int.Parse(s[i])];

											if (rw == null)
											{
												break;
											}
										}

										if (rw != null)
										{
											if (rowOps[x].Equals("ExpandedRows"))
											{
												if (!rw.Expanded)
												{
													if (!OnExpandRow(rw))
													{
														rw.Expanded = true;
													}
												}
											}
											else
											{
												if (rw.Expanded)
												{
													if (!OnCollapseRow(rw))
													{
														rw.Expanded = false;
													}
												}
											}
										}
									}
								}
								break;
						}
					}
				}
			}
		}
		
		internal ChangedCellPair GetChangedPostBackValue (UltraGridColumn column, UltraGridCell cell)
		{ 
			if (this._valueXml == null || this._valueXml.ChildNodes.Count == 0)
			{
				return null;
			}

			XmlNodeList nl = this._valueXml.ChildNodes[0].ChildNodes;

			for (int nlCount = 0; nlCount < nl.Count; nlCount++)
			{
				XmlNode node = nl[nlCount];
				switch (node.Name)
				{
					case "ChangedCells":
						XmlNodeList nlRows = node.ChildNodes;

						for (int n = 0; n < nlRows.Count; n++)
						{												
							string[] s = ExtractRowPath(nlRows[n].Name + (nlRows[n].Attributes["level"] != null ? "\x5" + nlRows[n].Attributes["level"].Value : ""));
							int iRowStart = int.Parse(s[0]);

							{
								UltraGridRow rw = DisplayLayout.Rows[iRowStart];

								if (rw != null)
								{
									for (int i = 1; i < s.Length - 1; i++)
									{
										rw = rw.Rows[int.Parse(s[i])];
													
										if (rw == null)
										{
											break;
										} 
									}

									if (rw != null)
									{
										UltraGridCell c = rw.Cells[ int.Parse(s[s.Length - 1]) ];
										
										if (c == null)
										{
											break;
										}

										if ( c.Column == column )
										{
											if ( cell == null || cell == c )
											{
												// only do this once because if they're resolving a cell from xml they
												// dont want multiple copies of it
												if (cell != null)
													cell = null;
												else
												{
													string val = "";
											    
													if ( nlRows[n].Attributes["value"] != null)
													{
														val = nlRows[n].Attributes["value"].Value;
													}

													return new ChangedCellPair( c, val );
												}
											}
										}
									}
								}
							}
						}

						break;
				}
			}
			
			return null;
		}
		#endregion //Persistance Helpers

		
		/// <summary>
		/// Resoves the data key into required format with correct data types
		/// </summary>
		/// <param name="band"></param>
		/// <param name="o"></param>
		/// <returns></returns>
		private object[] CreateDataKeyArray(UltraGridBand band, object[] o)
		{
			//if the o array is null, then we don't want to continue
			if (o != null && band != null && band.DataKeyField != null && band.DataKeyField.Length > 0)
			{
				//code added to resolve the data types of the datakeyfield.  
				//the reason we need to resolve them is because we need this information to call
				//the findrow function correctly which expects an object[] and the types of the object[] need to 
				//be actual data types and composites
				//
				string[] keyArray = band.DataKeyFieldResolved;
				
				//if the number of columns do not match, we do not want to continue resolution, it would be a waste of cpu time
				if (keyArray.Length != o.Length)
				{
					return o;
				}
				
				Object[] newDataKeyArray = new object[o.Length];
				
				for (int i = 0; i < keyArray.Length; i++)
				{
					UltraGridColumn col = band.Columns.FromKey(keyArray[i]);

					if (col == null)
					{
						throw (new NullReferenceException("The field " + keyArray[i] + " was not found in the ColumnsCollection for Band " + band.Index.ToString() + ".  Please ensure this all columns of the DataKeyField are in the WebGrid and in the relevant band."));
					}

					switch (col.DataType)
					{
						case "System.DateTime":
							try
							{
								newDataKeyArray[i] = DateTime.Parse((string)o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Int16":
							try
							{
								newDataKeyArray[i] = Convert.ToInt16(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.UInt16":
							try
							{
								newDataKeyArray[i] = Convert.ToUInt16(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Int32":
							try
							{
								newDataKeyArray[i] = Convert.ToInt32(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.UInt32":
							try
							{
								newDataKeyArray[i] = Convert.ToUInt32(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Int64":
							try
							{
								newDataKeyArray[i] = Convert.ToInt64(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.UInt64":
							try
							{
								newDataKeyArray[i] = Convert.ToUInt64(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Single":
							try
							{
								newDataKeyArray[i] = Convert.ToSingle(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Decimal":
							try
							{
								newDataKeyArray[i] = Convert.ToDecimal(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Double":
							try
							{
								newDataKeyArray[i] = Convert.ToDouble(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.SByte":
							try
							{
								newDataKeyArray[i] = Convert.ToSByte(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Byte":
							try
							{
								newDataKeyArray[i] = Convert.ToByte(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Guid":
							try
							{
                                newDataKeyArray[i] = new Guid((string)o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Boolean":
							try
							{
								newDataKeyArray[i] = Convert.ToBoolean(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.Char":
							try
							{
								newDataKeyArray[i] = Convert.ToChar(o[i]);
							}
							catch
							{
								newDataKeyArray[i] = o[i];
							}

							break;
						case "System.String":							
						default:
							newDataKeyArray[i] = o[i];
							break;
					}
				}
				return newDataKeyArray;
			}
			else
			{
				return o;
			}
		}
		
		#region ExtractRowPath
		private string[] ExtractRowPath(string rowValue)
		{		
			string[] s1 = rowValue.Split('\x5');

			string[] s2;
			if (s1.Length > 1)
			{
				s2 = s1[1].Split('_');

				if (this.DisplayLayout.Pager.AllowPaging 
					&& this.DisplayLayout.EnableInternalRowsManagement
					&& ! this.DisplayLayout.Pager.AllowCustomPaging
					&& this.DisplayLayout.Pager.CurrentPageIndex > 1)
					s2[0] = ((int.Parse(s2[0]) + (this.DisplayLayout.Pager.CurrentPageIndex-1) * this.DisplayLayout.Pager.PageSize).ToString());
			}
			else
			{
				s2 = SplitName(s1[0], this.DisplayLayout.Name, new char[] { '_' });

				if (s2.Length < 3)
					return null;

				//add 1 more for when the id of the row comes out...
				string[] retVal = new string[s2.Length - 2];

				for (int u = 0, uLen = retVal.Length; u < uLen; u++)
				{
					retVal[u] = s2[u+2];
				}
				s2 = retVal;
			}
			return s2;
		}

		#endregion

		#region ValidateResolveParentRowPosition
		private bool ValidateResolveParentRowPosition(string[] rp1, string [] rp2 )
		{
			if (rp2.Length != rp1.Length)
				return false;

			for ( int i = 0; i < rp2.Length - 1; i++ )
			{
				if (rp2[i] != rp1[i])
					return false;
			}

			return true;
		}
		#endregion //ValidateResolveParentRowPosition

		#region ResolveRowPath

		[ System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never ) ]
		internal UltraGridRow ResolveRowPath(string [] rp, bool fParent)
		{
			rowPath = rp;

			for (int i = 0; i < addedRowsLevels.Count; i+=2)
			{
				if ((String)addedRowsLevels[i] == String.Join("_", rowPath))
				{
					return (UltraGridRow)addedRowsLevels[i+1];
				}
			}

			for (int i = 0; i < deletedRowsLevels.Count; i++)
			{
				string[] drp = (String[])deletedRowsLevels[i];

				if (ValidateResolveParentRowPosition(rowPath, drp))
				{
					int j = int.Parse(rowPath[rowPath.Length-1]);
					int k = int.Parse(drp[drp.Length-1]);
					if (j >= k && j > 0)
						rowPath[rowPath.Length - 1] = (j - 1).ToString();
				}
			}

			int n = rowPath.Length;
			if (this.DisplayLayout.Rows.Count == 0)
			{
				if (n > 1)
				{
						//we don't want to return the root row
						return null;
				}
			}
			
			int indx = int.Parse(rowPath[0]);
			UltraGridRow r = null;
			if ((n > 1 || !fParent))
				r = DisplayLayout.Rows[indx];
			int numToCompare = n - (fParent?1:0);

			for (int i = 1; i < numToCompare; i++)
			{
				if (r == null)
				{
					break;
				}
				
				r = r.Rows[int.Parse(rowPath[i])];
			}
			
			return r;
		}

		[ System.ComponentModel.EditorBrowsable( EditorBrowsableState.Never ) ]
		internal UltraGridRow ResolveRowPath(string rowID, string levelAttribute, bool fParent)
		{
			if (levelAttribute != null)
				rowID = rowID + "\x5" + levelAttribute;
			return ResolveRowPath(ExtractRowPath(rowID), fParent);
		}
		#endregion //ResolveRowPath
	}
}
