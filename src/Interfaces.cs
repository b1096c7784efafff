namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System.Web.UI;
	using System.Xml.XPath;

	#endregion //Using directives

	#region IXPathDataNavigable
	/// <summary>
	/// A node of the grid's object tree that an <see cref="XPathDataNavigator"/> can walk.
	/// </summary>
	public interface IXPathDataNavigable : IXPathNavigable
	{
		/// <summary>Returns the value of the named attribute, or null.</summary>
		string GetAttribute(string name);
		/// <summary>Returns the position of the named attribute, or -1.</summary>
		int GetAttributeIndex(string name);
		/// <summary>Returns the value of the attribute at the given position, or null.</summary>
		string GetAttribute(int index);
		/// <summary>Returns the name of the attribute at the given position, or null.</summary>
		string GetAttributeName(int index);
		/// <summary>True when the node has attributes.</summary>
		bool HasAttributes { get; }
		/// <summary>The element name of the node.</summary>
		string LocalName { get; }
		/// <summary>The text value of the node.</summary>
		string Value { get; }
		/// <summary>The XPath node type of the node (hides object.GetType()).</summary>
		XPathNodeType GetType();
		/// <summary>True when the node has child nodes.</summary>
		bool HasChildren { get; }
		/// <summary>Returns the first node of the sibling list this node is in.</summary>
		IXPathDataNavigable GetFirstSibling();
		/// <summary>Returns the next sibling, or null.</summary>
		IXPathDataNavigable GetNextSibling();
		/// <summary>Returns the previous sibling, or null.</summary>
		IXPathDataNavigable GetPreviousSibling();
		/// <summary>Returns the parent node, or null for the root.</summary>
		IXPathDataNavigable GetParent();
		/// <summary>Returns the first child node, or null.</summary>
		IXPathDataNavigable GetFirstChild();
	}
	#endregion

	#region IParticipateInAppStyling
	/// <summary>
	/// An object that registers its styles with the app-styling framework and resolves its CSS class names.
	/// </summary>
	public interface IParticipateInAppStyling
	{
		/// <summary>Registers a style for a role with a priority and a key.</summary>
		void PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority, string key);
		/// <summary>Registers a style for a role with a priority.</summary>
		void PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle, GridStyleRole role, int priority);
		/// <summary>Registers a style that replaces an older one.</summary>
		void PreRegisterStyle(GridItemStyle style, GridItemStyle oldStyle);
		/// <summary>Registers every style of the object.</summary>
		void InitializeStyles();
		/// <summary>Returns the CSS class names of the object for a role.</summary>
		string GetObjectRoleClassName(GridStyleRole role);
		/// <summary>Returns the CSS class names of the object for a role, optionally with those of its parents.</summary>
		string GetObjectRoleClassName(GridStyleRole role, bool withParents);
		/// <summary>The web agent that keeps the registered styles.</summary>
		GridWebAgent WebAgent { get; }
	}
	#endregion

	#region IResolveStyles
	/// <summary>
	/// Resolves the effective style of cells and columns.
	/// </summary>
	public interface IResolveStyles
	{
		/// <summary>Returns the resolved style of a cell.</summary>
		GridItemStyle Resolve(UltraGridCell cell);
		/// <summary>Returns the resolved style of a column.</summary>
		GridItemStyle Resolve(UltraGridColumn column);
		/// <summary>The context the styles are resolved for.</summary>
		StyleContext Context { get; set; }
	}
	#endregion

	#region IRenderable
	/// <summary>
	/// An object that renders itself as HTML.
	/// </summary>
	public interface IRenderable
	{
		/// <summary>Renders the object including its outer element.</summary>
		void Render(HtmlTextWriter stream);
		/// <summary>Renders the content of the object.</summary>
		void RenderInner(HtmlTextWriter stream);
	}
	#endregion

	#region IKeyedObject
	/// <summary>
	/// An object that is told when a keyed collection takes it in or lets it go.
	/// </summary>
	public interface IKeyedObject
	{
		/// <summary>Called after the object was added to a collection.</summary>
		void OnAddedToCollection(KeyedObjectCollectionBase primaryCollection);
		/// <summary>Called after the object was removed from a collection.</summary>
		void OnRemovedFromCollection(KeyedObjectCollectionBase primaryCollection);
	}
	#endregion

	#region ISupportRollback
	/// <summary>
	/// An object that can back up its state and later commit or roll back its changes.
	/// </summary>
	public interface ISupportRollback
	{
		/// <summary>True when the object changed since the backup.</summary>
		bool HasChanges { get; }
		/// <summary>Stores the current state.</summary>
		void CreateBackup();
		/// <summary>Accepts the changes and drops the backup.</summary>
		void Commit();
		/// <summary>Restores the stored state.</summary>
		void Rollback();
	}
	#endregion

	#region IUltraGridExporter
	/// <summary>
	/// An exporter that the grid feeds with its layout and rows (UltraWebGrid.Export).
	/// </summary>
	public interface IUltraGridExporter
	{
		/// <summary>Starts an export of the given layout and rows.</summary>
		void BeginExport(UltraGridLayout layout, RowsCollection rows);
		/// <summary>Exports one row; returns false to abort the export.</summary>
		bool ProcessRow(UltraGridRow row);
		/// <summary>Ends the export; canceled is true when it was aborted.</summary>
		void EndExport(bool canceled);
	}
	#endregion

	#region IPlugInFactory
	/// <summary>
	/// A factory that plugs a renderer into the grid (for example a NavBar component).
	/// </summary>
	public interface IPlugInFactory
	{
	}
	#endregion

	#region IPlugInConsumer
	/// <summary>
	/// An object that takes plug-in factories.
	/// </summary>
	public interface IPlugInConsumer
	{
		/// <summary>Adds a factory.</summary>
		void AddFactory(IPlugInFactory factoryImpl);
		/// <summary>Removes a factory.</summary>
		void RemoveFactory(IPlugInFactory factoryImpl);
	}
	#endregion

	#region ICanEditNavBar
	/// <summary>
	/// A control whose plugged-in NavBar can be edited at design time.
	/// </summary>
	public interface ICanEditNavBar
	{
		/// <summary>True when a NavBar component is plugged in.</summary>
		bool IsNavBarEditable { get; }
		/// <summary>Selects the NavBar for editing.</summary>
		void EditNavBar();
	}
	#endregion

	#region IDataBindable
	/// <summary>
	/// A control that data-binds on demand.
	/// </summary>
	public interface IDataBindable
	{
		/// <summary>True when the control still has to bind its data.</summary>
		bool RequiresDataBinding { get; set; }
	}
	#endregion
}
