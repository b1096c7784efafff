namespace Infragistics.WebUI.UltraWebGrid
{
	#region Event handler delegates

	/// <summary>
	/// Handles the event raised when the active cell changes.
	/// </summary>
	public delegate void ActiveCellChangeEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// Handles the event raised when the active row changes.
	/// </summary>
	public delegate void ActiveRowChangeEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is added.
	/// </summary>
	public delegate void AddRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a row added on the client is applied in a batch.
	/// </summary>
	public delegate void AddRowBatchEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a grid element is clicked.
	/// </summary>
	public delegate void ClickEventHandler(object sender, ClickEventArgs e);

	/// <summary>
	/// Handles the event raised when a cell button is clicked.
	/// </summary>
	public delegate void ClickCellButtonEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is collapsed.
	/// </summary>
	public delegate void CollapseRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a column is moved.
	/// </summary>
	public delegate void ColumnMoveEventHandler(object sender, ColumnEventArgs e);

	/// <summary>
	/// Handles the event raised when a column is resized.
	/// </summary>
	public delegate void ColumnSizeChangeEventHandler(object sender, ColumnEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is deleted.
	/// </summary>
	public delegate void DeleteRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a row deleted on the client is applied in a batch.
	/// </summary>
	public delegate void DeleteRowBatchEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when child rows are requested on demand.
	/// </summary>
	public delegate void DemandLoadEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is expanded.
	/// </summary>
	public delegate void ExpandRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a filter drop-down has been filled.
	/// </summary>
	public delegate void FilterPopulatedEventHandler(object sender, FilterDropDownEventArgs e);

	/// <summary>
	/// Handles the event raised when a filter drop-down is being filled.
	/// </summary>
	public delegate void FilterPopulatingEventHandler(object sender, FilterDropDownEventArgs e);

	/// <summary>
	/// Handles the event raised when a column is grouped by.
	/// </summary>
	public delegate void GroupColumnEventHandler(object sender, ColumnEventArgs e);

	/// <summary>
	/// Handles the event raised when a band is initialized.
	/// </summary>
	public delegate void InitializeBandEventHandler(object sender, BandEventArgs e);

	/// <summary>
	/// Handles the event raised when the grid asks for its data source.
	/// </summary>
	public delegate void InitializeDataSourceEventHandler(object sender, UltraGridEventArgs e);

	/// <summary>
	/// Handles the event raised when a footer is initialized.
	/// </summary>
	public delegate void InitializeFooterEventHandler(object sender, FooterEventArgs e);

	/// <summary>
	/// Handles the event raised when a group-by row is initialized.
	/// </summary>
	public delegate void InitializeGroupByRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when the layout is initialized.
	/// </summary>
	public delegate void InitializeLayoutEventHandler(object sender, LayoutEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is initialized.
	/// </summary>
	public delegate void InitializeRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a control inside the grid raises a command.
	/// </summary>
	public delegate void ItemCommandEventHandler(object sender, UltraWebGridCommandEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is moved.
	/// </summary>
	public delegate void MoveRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when the current page changes.
	/// </summary>
	public delegate void PageIndexChangedEventHandler(object sender, PageEventArgs e);

	/// <summary>
	/// Handles the event raised when a row filter has been applied.
	/// </summary>
	public delegate void RowFilterAppliedEventHandler(object sender, FilterEventArgs e);

	/// <summary>
	/// Handles the event raised when a row filter is being applied.
	/// </summary>
	public delegate void RowFilterApplyingEventHandler(object sender, FilterEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is resized.
	/// </summary>
	public delegate void RowSizeChangeEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when the selected cells change.
	/// </summary>
	public delegate void SelectedCellsChangeEventHandler(object sender, SelectedCellsEventArgs e);

	/// <summary>
	/// Handles the event raised when the selected columns change.
	/// </summary>
	public delegate void SelectedColumnsChangeEventHandler(object sender, SelectedColumnsEventArgs e);

	/// <summary>
	/// Handles the event raised when the selected rows change.
	/// </summary>
	public delegate void SelectedRowsChangeEventHandler(object sender, SelectedRowsEventArgs e);

	/// <summary>
	/// Handles the event raised when a column is sorted.
	/// </summary>
	public delegate void SortColumnEventHandler(object sender, SortColumnEventArgs e);

	/// <summary>
	/// Handles the event raised when a templated column is restored.
	/// </summary>
	public delegate void TemplatedColumnRestoredEventHandler(object sender, ColumnEventArgs e);

	/// <summary>
	/// Handles the event raised when a column is ungrouped.
	/// </summary>
	public delegate void UnGroupColumnEventHandler(object sender, ColumnEventArgs e);

	/// <summary>
	/// Handles the event raised when a cell is updated.
	/// </summary>
	public delegate void UpdateCellEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// Handles the event raised when a cell changed on the client is applied in a batch.
	/// </summary>
	public delegate void UpdateCellBatchEventHandler(object sender, CellEventArgs e);

	/// <summary>
	/// Handles the event raised when the grid applies the changes of a post back.
	/// </summary>
	public delegate void UpdateGridEventHandler(object sender, UpdateEventArgs e);

	/// <summary>
	/// Handles the event raised when a row is updated.
	/// </summary>
	public delegate void UpdateRowEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when a row changed on the client is applied in a batch.
	/// </summary>
	public delegate void UpdateRowBatchEventHandler(object sender, RowEventArgs e);

	/// <summary>
	/// Handles the event raised when an XmlHTTP request arrives.
	/// </summary>
	public delegate void XmlHTTPRequestEventHandler(object sender, XmlHTTPRequestEventArgs e);

	#endregion
}
