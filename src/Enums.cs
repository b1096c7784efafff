namespace Infragistics.WebUI.UltraWebGrid
{
	#region AddNewBoxView
	/// <summary>
	/// Display style of the add-new box.
	/// </summary>
	public enum AddNewBoxView
	{
		/// <summary>Buttons for every band, laid out by hierarchy.</summary>
		Full = 0,
		/// <summary>Buttons for every band on one line.</summary>
		Compact = 1
	}
	#endregion

	#region AddNewRowView
	/// <summary>
	/// Position of the add-new row inside its rows collection.
	/// </summary>
	public enum AddNewRowView
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Above the data rows.</summary>
		Top = 1,
		/// <summary>Below the data rows.</summary>
		Bottom = 2
	}
	#endregion

	#region AddNewRowVisible
	/// <summary>
	/// Whether the add-new row is shown.
	/// </summary>
	public enum AddNewRowVisible
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>The add-new row is shown.</summary>
		Yes = 1,
		/// <summary>The add-new row is hidden.</summary>
		No = 2
	}
	#endregion

	#region AllowAddNew
	/// <summary>
	/// Whether rows may be added.
	/// </summary>
	public enum AllowAddNew
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Rows may be added.</summary>
		Yes = 1,
		/// <summary>Rows may not be added.</summary>
		No = 2
	}
	#endregion

	#region AllowColumnMoving
	/// <summary>
	/// Whether and where columns may be moved.
	/// </summary>
	public enum AllowColumnMoving
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Columns may not be moved.</summary>
		None = 1,
		/// <summary>Columns are moved on the client.</summary>
		OnClient = 2,
		/// <summary>Columns are moved with a post back.</summary>
		OnServer = 3
	}
	#endregion

	#region AllowDelete
	/// <summary>
	/// Whether rows may be deleted.
	/// </summary>
	public enum AllowDelete
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Rows may be deleted.</summary>
		Yes = 1,
		/// <summary>Rows may not be deleted.</summary>
		No = 2
	}
	#endregion

	#region AllowEditing
	/// <summary>
	/// Whether a cell may be edited.
	/// </summary>
	public enum AllowEditing
	{
		/// <summary>Resolved from the column.</summary>
		NotSet = 0,
		/// <summary>The cell may be edited.</summary>
		Yes = 1,
		/// <summary>The cell may not be edited.</summary>
		No = 2
	}
	#endregion

	#region AllowGroupBy
	/// <summary>
	/// Whether a column may be grouped by.
	/// </summary>
	public enum AllowGroupBy
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>The column may be grouped by.</summary>
		Yes = 1,
		/// <summary>The column may not be grouped by.</summary>
		No = 2
	}
	#endregion

	#region AllowSizing
	/// <summary>
	/// Whether columns or rows may be resized.
	/// </summary>
	public enum AllowSizing
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>The size is fixed.</summary>
		Fixed = 1,
		/// <summary>The user may resize.</summary>
		Free = 2
	}
	#endregion

	#region AllowSorting
	/// <summary>
	/// Whether and where columns may be sorted.
	/// </summary>
	public enum AllowSorting
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Sorting is off.</summary>
		No = 1,
		/// <summary>Sorting with a post back.</summary>
		Yes = 2,
		/// <summary>Sorting on the client.</summary>
		OnClient = 3,
		/// <summary>Same as NotSet.</summary>
		Default = NotSet
	}
	#endregion

	#region AllowUpdate
	/// <summary>
	/// Whether data may be updated.
	/// </summary>
	public enum AllowUpdate
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Data may be updated.</summary>
		Yes = 1,
		/// <summary>Data may not be updated.</summary>
		No = 2,
		/// <summary>Data may be updated through the row edit template only.</summary>
		RowTemplateOnly = 3
	}
	#endregion

	#region BindingOption
	/// <summary>
	/// Which parts of the grid a data binding rebuilds.
	/// </summary>
	public enum BindingOption
	{
		/// <summary>Columns and rows.</summary>
		Default = 0,
		/// <summary>Only the columns.</summary>
		ColumnsOnly = 1,
		/// <summary>Only the rows.</summary>
		RowsOnly = 2
	}
	#endregion

	#region BorderCollapse
	/// <summary>
	/// The border-collapse model of the grid tables.
	/// </summary>
	public enum BorderCollapse
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Adjacent borders collapse.</summary>
		Collapse = 1,
		/// <summary>Borders are kept separate.</summary>
		Separate = 2
	}
	#endregion

	#region BoxLocation
	/// <summary>
	/// Where a special box (group-by, add-new) is shown.
	/// </summary>
	public enum BoxLocation
	{
		/// <summary>Above the grid.</summary>
		Top = 0,
		/// <summary>Below the grid.</summary>
		Bottom = 1
	}
	#endregion

	#region BrowserLevel
	/// <summary>
	/// The rendering level the grid targets.
	/// </summary>
	public enum BrowserLevel
	{
		/// <summary>Chosen from the requesting browser.</summary>
		Auto = 0,
		/// <summary>Full DHTML rendering.</summary>
		UpLevel = 1,
		/// <summary>Plain HTML rendering.</summary>
		DownLevel = 2,
		/// <summary>DHTML rendering with XML data islands and XmlHTTP.</summary>
		Xml = 3
	}
	#endregion

	#region BrowserTarget
	/// <summary>
	/// The browser a request comes from.
	/// </summary>
	public enum BrowserTarget
	{
		/// <summary>Not identified.</summary>
		Unknown = 0,
		/// <summary>Internet Explorer 4.</summary>
		IE4 = 1,
		/// <summary>Internet Explorer 5.</summary>
		IE5 = 2,
		/// <summary>Internet Explorer 6 and 7.</summary>
		IE6 = 3,
		/// <summary>Internet Explorer 8.</summary>
		IE8 = 4,
		/// <summary>Internet Explorer 9 and later.</summary>
		IE9 = 5,
		/// <summary>Netscape 4.</summary>
		Net4 = 6,
		/// <summary>Netscape 6.</summary>
		Net6 = 7,
		/// <summary>Netscape 7.</summary>
		Net7 = 8,
		/// <summary>Firefox and other Gecko browsers.</summary>
		FireFox = 9
	}
	#endregion

	#region Case
	/// <summary>
	/// Letter case applied to the text of a column.
	/// </summary>
	public enum Case
	{
		/// <summary>Text is left as is.</summary>
		Unchanged = 0,
		/// <summary>Text is shown in lower case.</summary>
		Lower = 1,
		/// <summary>Text is shown in upper case.</summary>
		Upper = 2
	}
	#endregion

	#region CellButtonDisplay
	/// <summary>
	/// When the button of a button cell is shown.
	/// </summary>
	public enum CellButtonDisplay
	{
		/// <summary>When the mouse enters the cell.</summary>
		OnMouseEnter = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>When the cell becomes active.</summary>
		OnCellActivate = 2
	}
	#endregion

	#region CellClickAction
	/// <summary>
	/// What a click on a cell does.
	/// </summary>
	public enum CellClickAction
	{
		/// <summary>Inherit from the layout.</summary>
		NotSet = 0,
		/// <summary>Enters edit mode.</summary>
		Edit = 1,
		/// <summary>Selects the row.</summary>
		RowSelect = 2,
		/// <summary>Selects the cell.</summary>
		CellSelect = 3
	}
	#endregion

	#region CellMultiline
	/// <summary>
	/// Whether cell text wraps over several lines.
	/// </summary>
	public enum CellMultiline
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Text may wrap.</summary>
		Yes = 1,
		/// <summary>Text stays on one line.</summary>
		No = 2
	}
	#endregion

	#region CellTitleMode
	/// <summary>
	/// When the TITLE attribute of a cell is rendered.
	/// </summary>
	public enum CellTitleMode
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>When the text overflows.</summary>
		OnOverflow = 2,
		/// <summary>Never.</summary>
		Never = 3
	}
	#endregion

	#region ColumnType
	/// <summary>
	/// The editor type of a column.
	/// </summary>
	public enum ColumnType
	{
		/// <summary>Plain text.</summary>
		NotSet = 0,
		/// <summary>Check box.</summary>
		CheckBox = 1,
		/// <summary>Drop-down list from the column's value list.</summary>
		DropDownList = 2,
		/// <summary>Button.</summary>
		Button = 3,
		/// <summary>Hyperlink.</summary>
		HyperLink = 4,
		/// <summary>Custom (embeddable) editor.</summary>
		Custom = 5
	}
	#endregion

	#region DataChanged
	/// <summary>
	/// Kind of change of a row since the last data binding.
	/// </summary>
	public enum DataChanged
	{
		/// <summary>Not changed.</summary>
		Unchanged = 0,
		/// <summary>Added.</summary>
		Added = 1,
		/// <summary>Modified.</summary>
		Modified = 2,
		/// <summary>Deleted.</summary>
		Deleted = 3
	}
	#endregion

	#region ExpandEffectType
	/// <summary>
	/// Visual effect used when rows expand.
	/// </summary>
	public enum ExpandEffectType
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>No effect.</summary>
		None = 1
	}
	#endregion

	#region Expandable
	/// <summary>
	/// Whether rows show an expansion indicator.
	/// </summary>
	public enum Expandable
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Rows are expandable.</summary>
		Yes = 1,
		/// <summary>Rows are not expandable.</summary>
		No = 2
	}
	#endregion

	#region FilterComparisionOperator
	/// <summary>
	/// Comparison operator of a filter condition.
	/// </summary>
	public enum FilterComparisionOperator
	{
		/// <summary>Equal to.</summary>
		Equals = 0,
		/// <summary>Not equal to.</summary>
		NotEquals = 1,
		/// <summary>Less than.</summary>
		LessThan = 2,
		/// <summary>Less than or equal to.</summary>
		LessThanOrEqualTo = 3,
		/// <summary>Greater than.</summary>
		GreaterThan = 4,
		/// <summary>Greater than or equal to.</summary>
		GreaterThanOrEqualTo = 5,
		/// <summary>Matches a wildcard pattern.</summary>
		Like = 6,
		/// <summary>Does not match a wildcard pattern.</summary>
		NotLike = 7,
		/// <summary>Null or empty.</summary>
		Empty = 8,
		/// <summary>Not null and not empty.</summary>
		NotEmpty = 9,
		/// <summary>Every value (no filter).</summary>
		All = 10,
		/// <summary>Starts with.</summary>
		StartsWith = 11,
		/// <summary>Does not start with.</summary>
		DoesNotStartWith = 12,
		/// <summary>Ends with.</summary>
		EndsWith = 13,
		/// <summary>Does not end with.</summary>
		DoesNotEndWith = 14,
		/// <summary>Contains.</summary>
		Contains = 15,
		/// <summary>Does not contain.</summary>
		DoesNotContain = 16,
		/// <summary>A custom LIKE expression.</summary>
		LikeCustom = 17
	}
	#endregion

	#region FilterComparisonType
	/// <summary>
	/// Whether filtering compares text case-sensitively.
	/// </summary>
	public enum FilterComparisonType
	{
		/// <summary>Inherit.</summary>
		Default = 0,
		/// <summary>Case-sensitive.</summary>
		CaseSensitive = 1,
		/// <summary>Case-insensitive.</summary>
		CaseInsensitive = 2
	}
	#endregion

	#region FilterEvaluationTrigger
	/// <summary>
	/// When a filter row applies its filter.
	/// </summary>
	public enum FilterEvaluationTrigger
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Same as NotSet.</summary>
		Default = NotSet,
		/// <summary>When Enter is pressed.</summary>
		OnEnterKey = 2,
		/// <summary>When the filter cell is left.</summary>
		OnLeaveCell = 3
	}
	#endregion

	#region FilterUIType
	/// <summary>
	/// The filtering user interface.
	/// </summary>
	public enum FilterUIType
	{
		/// <summary>Inherit.</summary>
		Default = 0,
		/// <summary>Filter icons in the column headers.</summary>
		HeaderIcons = 1,
		/// <summary>A filter row.</summary>
		FilterRow = 2
	}
	#endregion

	#region FixedColumnScrollType
	/// <summary>
	/// How fixed columns scroll.
	/// </summary>
	public enum FixedColumnScrollType
	{
		/// <summary>Scroll by pixel.</summary>
		Pixel = 0,
		/// <summary>Scroll by whole columns.</summary>
		Column = 1
	}
	#endregion

	#region FixedHeaderIndicator
	/// <summary>
	/// Indicator shown on headers for fixing a column.
	/// </summary>
	public enum FixedHeaderIndicator
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>No indicator.</summary>
		None = 1,
		/// <summary>A pin button.</summary>
		Button = 2
	}
	#endregion

	#region FormulaRowIndexSource
	/// <summary>
	/// Which index formulas use to address a row.
	/// </summary>
	public enum FormulaRowIndexSource
	{
		/// <summary>The index within the rows collection.</summary>
		RowIndex = 0,
		/// <summary>The index in the data source.</summary>
		ListIndex = 1
	}
	#endregion

	#region GridStyleClass
	/// <summary>
	/// Indexes of shared style classes of the grid.
	/// </summary>
	public enum GridStyleClass
	{
		/// <summary>Style class of the filter operand button (the index of the role of the same name).</summary>
		FilterOperandButton = 26
	}
	#endregion

	#region GridStyleRole
	/// <summary>
	/// Role of a style in the app-styling framework; its name is part of the CSS class name and its number indexes the role tables of the web agent (GridWebAgent.roleSelectors).
	/// </summary>
	public enum GridStyleRole
	{
		/// <summary>The grid frame.</summary>
		Control = 0,
		/// <summary>Data row.</summary>
		Item = 1,
		/// <summary>Alternate data row.</summary>
		Alt = 2,
		/// <summary>Selected row or cell.</summary>
		Sel = 3,
		/// <summary>Header.</summary>
		Header = 4,
		/// <summary>Footer.</summary>
		Footer = 5,
		/// <summary>Row selector.</summary>
		Label = 6,
		/// <summary>Expansion area.</summary>
		ExpArea = 7,
		/// <summary>Group-by row.</summary>
		GrpItem = 8,
		/// <summary>Cell in edit mode.</summary>
		Edit = 9,
		/// <summary>Cell button.</summary>
		Button = 10,
		/// <summary>Pager area.</summary>
		PagerArea = 11,
		/// <summary>Drop-down.</summary>
		DropDown = 12,
		/// <summary>Fixed cell.</summary>
		FxdCell = 13,
		/// <summary>Fixed header.</summary>
		FxdHeader = 14,
		/// <summary>Fixed footer.</summary>
		FxdFooter = 15,
		/// <summary>Group-by box.</summary>
		GroupByBox = 16,
		/// <summary>Pager link.</summary>
		PageLink = 17,
		/// <summary>Current page.</summary>
		PageCurrent = 18,
		/// <summary>Top and bottom of the active border.</summary>
		ActiveBorderTopBottom = 19,
		/// <summary>Left of the active border.</summary>
		ActiveBorderLeft = 20,
		/// <summary>Right of the active border.</summary>
		ActiveBorderRight = 21,
		/// <summary>Selected drop-down item.</summary>
		DropDownSel = 22,
		/// <summary>Band label in the group-by box.</summary>
		GroupBandLabel = 23,
		/// <summary>Filter drop-down.</summary>
		FilterDropDown = 24,
		/// <summary>Filter operand drop-down.</summary>
		FilterOperandDropDown = 25,
		/// <summary>Filter operand button.</summary>
		FilterOperandButton = 26,
		/// <summary>Add-new button.</summary>
		AddNewBtn = 27,
		/// <summary>Data cell.</summary>
		ItemCell = 28,
		/// <summary>Column header.</summary>
		HeaderCol = 29,
		/// <summary>Column footer.</summary>
		FooterCol = 30,
		/// <summary>Selected header.</summary>
		SelHeader = 31,
		/// <summary>Add-new box.</summary>
		AddNewBox = 32,
		/// <summary>Selected group-by row.</summary>
		SelGrp = 33,
		/// <summary>Cell with a formula error.</summary>
		FormulaError = 34,
		/// <summary>Footer with a formula error.</summary>
		FormulaFooterError = 35,
		/// <summary>Column.</summary>
		Col = 36,
		/// <summary>No role.</summary>
		None = 37
	}
	#endregion

	#region GroupByColumnsHidden
	/// <summary>
	/// Whether grouped-by columns are hidden.
	/// </summary>
	public enum GroupByColumnsHidden
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Hidden.</summary>
		Yes = 1,
		/// <summary>Shown.</summary>
		No = 2
	}
	#endregion

	#region HeaderClickAction
	/// <summary>
	/// What a click on a column header does.
	/// </summary>
	public enum HeaderClickAction
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Same as NotSet.</summary>
		Default = NotSet,
		/// <summary>Selects the column.</summary>
		Select = 2,
		/// <summary>Sorts by this column only.</summary>
		SortSingle = 3,
		/// <summary>Adds the column to the sort.</summary>
		SortMulti = 4
	}
	#endregion

	#region IndentationType
	/// <summary>
	/// How child bands are indented.
	/// </summary>
	public enum IndentationType
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Child bands are indented.</summary>
		Indented = 1,
		/// <summary>Child bands are not indented.</summary>
		Flat = 2
	}
	#endregion

	#region LoadOnDemand
	/// <summary>
	/// How rows are loaded.
	/// </summary>
	public enum LoadOnDemand
	{
		/// <summary>Every row is loaded.</summary>
		NotSet = 0,
		/// <summary>Same as NotSet.</summary>
		None = NotSet,
		/// <summary>Child rows are loaded when expanded.</summary>
		Automatic = 2,
		/// <summary>Rows are loaded by XmlHTTP requests.</summary>
		Xml = 3
	}
	#endregion

	#region PagerAlignment
	/// <summary>
	/// Horizontal alignment of the pager.
	/// </summary>
	public enum PagerAlignment
	{
		/// <summary>Left.</summary>
		Left = 0,
		/// <summary>Centre.</summary>
		Center = 1,
		/// <summary>Right.</summary>
		Right = 2
	}
	#endregion

	#region PagerAppearance
	/// <summary>
	/// Where the pager is shown.
	/// </summary>
	public enum PagerAppearance
	{
		/// <summary>Below the grid.</summary>
		Bottom = 0,
		/// <summary>Above the grid.</summary>
		Top = 1,
		/// <summary>Above and below the grid.</summary>
		Both = 2
	}
	#endregion

	#region PagerStyleMode
	/// <summary>
	/// Style of the pager links.
	/// </summary>
	public enum PagerStyleMode
	{
		/// <summary>Page numbers.</summary>
		Numeric = 0,
		/// <summary>Previous and next links.</summary>
		PrevNext = 1,
		/// <summary>Custom labels.</summary>
		CustomLabels = 2,
		/// <summary>A window of page numbers.</summary>
		QuickPages = 3,
		/// <summary>A drop-down of pages.</summary>
		ComboBox = 4
	}
	#endregion

	#region ReadOnly
	/// <summary>
	/// Read-only rendering level of the grid; NotSet is the full interactive grid.
	/// </summary>
	public enum ReadOnly
	{
		/// <summary>Not read-only: the full interactive grid.</summary>
		NotSet = 0,
		/// <summary>Read-only, with a minimal inline script.</summary>
		LevelZero = 1,
		/// <summary>Read-only, with minimal client script.</summary>
		LevelOne = 2,
		/// <summary>Read-only, with scrolling support.</summary>
		LevelTwo = 3,
		/// <summary>Plain HTML without script.</summary>
		PrintingFriendly = 4
	}
	#endregion

	#region RenderDtdType
	/// <summary>
	/// Document type of the page the grid renders into.
	/// </summary>
	public enum RenderDtdType
	{
		/// <summary>Not determined yet.</summary>
		Unknown = 0,
		/// <summary>No DOCTYPE.</summary>
		DefaultMissing = 1,
		/// <summary>HTML 4.0 transitional.</summary>
		Html40Transitional = 2,
		/// <summary>HTML 4.0 strict.</summary>
		Html40Strict = 3,
		/// <summary>HTML 4.0 frameset.</summary>
		Html40Frameset = 4,
		/// <summary>XHTML 1.0 transitional.</summary>
		Xhtml10Transitional = 5,
		/// <summary>XHTML 1.1 strict.</summary>
		Xhtml11Strict = 6,
		/// <summary>Another DOCTYPE.</summary>
		Other = 7
	}
	#endregion

	#region RenderLocation
	/// <summary>
	/// Where an element is rendered.
	/// </summary>
	public enum RenderLocation
	{
		/// <summary>At the top.</summary>
		Top = 0,
		/// <summary>At the bottom.</summary>
		Bottom = 1
	}
	#endregion

	#region RowFilterMode
	/// <summary>
	/// Which rows a column filter applies to.
	/// </summary>
	public enum RowFilterMode
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Same as NotSet.</summary>
		Default = NotSet,
		/// <summary>All rows of the band.</summary>
		AllRowsInBand = 2,
		/// <summary>Only the sibling rows.</summary>
		SiblingRowsOnly = 3
	}
	#endregion

	#region RowFiltering
	/// <summary>
	/// Whether and where rows may be filtered.
	/// </summary>
	public enum RowFiltering
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>No filtering.</summary>
		No = 1,
		/// <summary>Filtering on the client.</summary>
		OnClient = 2,
		/// <summary>Filtering on the server.</summary>
		OnServer = 3
	}
	#endregion

	#region RowLocation
	/// <summary>
	/// Position of a special row.
	/// </summary>
	public enum RowLocation
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Same as NotSet.</summary>
		None = NotSet,
		/// <summary>At the top.</summary>
		Top = 2,
		/// <summary>At the bottom.</summary>
		Bottom = 3
	}
	#endregion

	#region RowNumbering
	/// <summary>
	/// How row selectors are numbered.
	/// </summary>
	public enum RowNumbering
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>No numbers.</summary>
		None = 1,
		/// <summary>Numbered across the band.</summary>
		Continuous = 2,
		/// <summary>Numbered per data island.</summary>
		ByDataIsland = 3
	}
	#endregion

	#region RowSelectors
	/// <summary>
	/// Whether row selectors are shown.
	/// </summary>
	public enum RowSelectors
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Shown.</summary>
		Yes = 1,
		/// <summary>Hidden.</summary>
		No = 2
	}
	#endregion

	#region RowsEnumMode
	/// <summary>
	/// Which rows an enumerator returns.
	/// </summary>
	public enum RowsEnumMode
	{
		/// <summary>Every row.</summary>
		AllRows = 0,
		/// <summary>Only changed rows.</summary>
		ChangedRows = 1
	}
	#endregion

	#region ScrollBar
	/// <summary>
	/// When scroll bars are shown.
	/// </summary>
	public enum ScrollBar
	{
		/// <summary>When needed.</summary>
		Auto = 0,
		/// <summary>Always.</summary>
		Always = 1,
		/// <summary>Never.</summary>
		Never = 2
	}
	#endregion

	#region ScrollBarView
	/// <summary>
	/// Which scroll bars are shown.
	/// </summary>
	public enum ScrollBarView
	{
		/// <summary>Both.</summary>
		Both = 0,
		/// <summary>Horizontal only.</summary>
		Horizontal = 1,
		/// <summary>Vertical only.</summary>
		Vertical = 2
	}
	#endregion

	#region SelectType
	/// <summary>
	/// How objects may be selected.
	/// </summary>
	public enum SelectType
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>No selection.</summary>
		None = 1,
		/// <summary>A single object.</summary>
		Single = 2,
		/// <summary>Several objects.</summary>
		Extended = 3,
		/// <summary>Same as NotSet.</summary>
		Default = NotSet
	}
	#endregion

	#region ShowBandLabels
	/// <summary>
	/// Which band labels the group-by box shows.
	/// </summary>
	public enum ShowBandLabels
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>No labels.</summary>
		None = 1,
		/// <summary>All labels.</summary>
		All = 2
	}
	#endregion

	#region ShowFilterString
	/// <summary>
	/// Whether the current filter text is shown.
	/// </summary>
	public enum ShowFilterString
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Shown.</summary>
		Yes = 1,
		/// <summary>Hidden.</summary>
		No = 2
	}
	#endregion

	#region ShowMarginInfo
	/// <summary>
	/// Whether margin information is shown.
	/// </summary>
	public enum ShowMarginInfo
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>Shown.</summary>
		Yes = 1,
		/// <summary>Hidden.</summary>
		No = 2
	}
	#endregion

	#region SortIndicator
	/// <summary>
	/// Sort state of a column; the client sends these numbers back.
	/// </summary>
	public enum SortIndicator
	{
		/// <summary>Not sorted.</summary>
		None = 0,
		/// <summary>Sorted ascending.</summary>
		Ascending = 1,
		/// <summary>Sorted descending.</summary>
		Descending = 2,
		/// <summary>Sorting disabled.</summary>
		Disabled = 3
	}
	#endregion

	#region SortingAlgorithm
	/// <summary>
	/// Algorithm used to sort rows.
	/// </summary>
	public enum SortingAlgorithm
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>The default algorithm.</summary>
		Default = 1,
		/// <summary>Quick sort.</summary>
		QuickSort = 2,
		/// <summary>Insertion sort.</summary>
		InsertionSort = 3
	}
	#endregion

	#region StationaryMargins
	/// <summary>
	/// Which margins stay in place while the grid scrolls.
	/// </summary>
	public enum StationaryMargins
	{
		/// <summary>None stay in place.</summary>
		No = 0,
		/// <summary>The header.</summary>
		Header = 1,
		/// <summary>The footer.</summary>
		Footer = 2,
		/// <summary>Header and footer.</summary>
		HeaderAndFooter = 3
	}
	#endregion

	#region StyleContext
	/// <summary>
	/// Context in which styles are resolved.
	/// </summary>
	public enum StyleContext
	{
		/// <summary>Normal rendering.</summary>
		Default = 0,
		/// <summary>Document export.</summary>
		Export = 1
	}
	#endregion

	#region SummaryInfo
	/// <summary>
	/// Summary a column footer computes.
	/// </summary>
	public enum SummaryInfo
	{
		/// <summary>Plain text.</summary>
		Text = 0,
		/// <summary>Sum.</summary>
		Sum = 1,
		/// <summary>Average.</summary>
		Avg = 2,
		/// <summary>Minimum.</summary>
		Min = 3,
		/// <summary>Maximum.</summary>
		Max = 4,
		/// <summary>Count.</summary>
		Count = 5,
		/// <summary>A user formula.</summary>
		Formula = 6
	}
	#endregion

	#region TabDirection
	/// <summary>
	/// Order of keyboard navigation.
	/// </summary>
	public enum TabDirection
	{
		/// <summary>Row by row.</summary>
		LeftToRight = 0,
		/// <summary>Column by column.</summary>
		TopToBottom = 1
	}
	#endregion

	#region TableLayout
	/// <summary>
	/// The table-layout style of the grid tables.
	/// </summary>
	public enum TableLayout
	{
		/// <summary>The browser lays out the table.</summary>
		Auto = 0,
		/// <summary>Fixed layout.</summary>
		Fixed = 1
	}
	#endregion

	#region UltraGridLines
	/// <summary>
	/// Which grid lines are drawn.
	/// </summary>
	public enum UltraGridLines
	{
		/// <summary>Inherit.</summary>
		NotSet = 0,
		/// <summary>None.</summary>
		None = 1,
		/// <summary>Horizontal.</summary>
		Horizontal = 2,
		/// <summary>Vertical.</summary>
		Vertical = 3,
		/// <summary>Both.</summary>
		Both = 4
	}
	#endregion

	#region ValueListDisplayStyle
	/// <summary>
	/// What a value list shows.
	/// </summary>
	public enum ValueListDisplayStyle
	{
		/// <summary>The default.</summary>
		Default = 0,
		/// <summary>The display text.</summary>
		DisplayText = 1,
		/// <summary>The data value.</summary>
		DataValue = 2,
		/// <summary>Text and picture.</summary>
		DisplayTextAndPicture = 3
	}
	#endregion

	#region ViewType
	/// <summary>
	/// Overall view of the grid.
	/// </summary>
	public enum ViewType
	{
		/// <summary>One band.</summary>
		Flat = 0,
		/// <summary>Several bands.</summary>
		Hierarchical = 1,
		/// <summary>Rows grouped by columns.</summary>
		OutlookGroupBy = 2
	}
	#endregion

	#region XmlHTTPRequestType
	/// <summary>
	/// Kind of an XmlHTTP (AJAX) request.
	/// </summary>
	public enum XmlHTTPRequestType
	{
		/// <summary>A custom request.</summary>
		Custom = 0,
		/// <summary>Gets a row.</summary>
		GetRow = 1,
		/// <summary>Loads child rows.</summary>
		LoadChildRows = 2,
		/// <summary>Loads further rows.</summary>
		LoadMoreRows = 3,
		/// <summary>Refreshes the rows.</summary>
		Refresh = 4,
		/// <summary>Sorts.</summary>
		Sort = 5,
		/// <summary>Updates a cell.</summary>
		UpdateCell = 6,
		/// <summary>Updates a row.</summary>
		UpdateRow = 7,
		/// <summary>Adds a row.</summary>
		AddNewRow = 8,
		/// <summary>Deletes a row.</summary>
		DeleteRow = 9,
		/// <summary>Changes page.</summary>
		Page = 10,
		/// <summary>Fills a filter drop-down.</summary>
		FilterDropFill = 11,
		/// <summary>Applies a filter.</summary>
		Filter = 12
	}
	#endregion

	#region XmlLoadOnDemandType
	/// <summary>
	/// How rows are fetched in Xml load-on-demand.
	/// </summary>
	public enum XmlLoadOnDemandType
	{
		/// <summary>Rows are fetched while scrolling.</summary>
		Synchronous = 0,
		/// <summary>No fetching.</summary>
		None = 1,
		/// <summary>Fetched rows are kept.</summary>
		Accumulative = 2,
		/// <summary>Only visible rows are kept.</summary>
		Virtual = 3
	}
	#endregion
}
