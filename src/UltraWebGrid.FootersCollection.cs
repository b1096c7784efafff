using System;
using System.Xml.XPath;
using System.Collections;
using System.Xml;

namespace Infragistics.WebUI.UltraWebGrid
{
	#region FootersCollection
	/// <summary>
	/// A collection of footer rows.  When there is a column footer for at least one column within the grid, 
	/// this collection will be populated with FooterRows objects--the count will equal the number of 
	/// columns within the band.
	/// </summary>
	internal class FootersCollection : ArrayList, IXPathDataNavigable, System.Xml.XPath.IXPathNavigable
	{
		#region Private Members

		private RowsCollection					rows;
		private bool							isEmpty					= true;
		
		#endregion //Private Members


		#region FootersCollection Constructor
		/// <summary>
		/// Constructor for the FootersCollection, creates the footer for each of the band's columns
		/// </summary>
		/// <param name="rows">A reference to the UltraGridRow's that this collection is irretrievably bound to.</param>
		public FootersCollection(RowsCollection rows) 
		{
			this.rows = rows;

			// Without rows or a band no footers are created, so the collection stays empty and
			// IsEmpty stays true.
			if (this.Rows == null || this.Rows.Band == null)
				return;

			// One FooterRows is added per column, even for columns without footer text, so a
			// footer's index matches its column's index.
			for (int i = 0; i < this.Rows.Band.Columns.Count; i++)
			{
				string caption = null;

				//only pass it in if it has one, otherwise let the client handle it
				if ( this.Rows.HasFooterText( i ) )
				{
					caption = this.Rows.GetFooterText( i );
					// One column with footer text is enough to mark the whole collection as
					// non-empty.
					this.isEmpty = false;	
				}

				this.Add( new FooterRows(this, caption) );
			}

		}
		#endregion //FootersCollection Constructor

		#region Public Properties

		/// <summary>
		/// RowsCollection that this FootersCollection is contained within.
		/// </summary>
		public RowsCollection Rows
		{
			get { return this.rows; }
		}

		/// <summary>
		/// Indexer for the FootersCollection
		/// </summary>
		public new FooterRows this [int index]
		{
			get { return (FooterRows)base[index]; }
		}
		#endregion //Public Properties

		#region IXPathNavigable Members

		System.Xml.XPath.XPathNavigator System.Xml.XPath.IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			return null;
		}

		Int32 IXPathDataNavigable.GetAttributeIndex(string name)
		{
			return - 1;
		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			return null;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get { return false; }
		}

		string IXPathDataNavigable.LocalName
		{
			get { return "Footers"; }
		}

		string IXPathDataNavigable.Value
		{
			get { return null; }
		}

		System.Xml.XPath.XPathNodeType IXPathDataNavigable.GetType()
		{
			return System.Xml.XPath.XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			// If no column has footer text, the Footer children are hidden even though Count
			// equals the column count.
			get { return !this.IsEmpty && this.Count > 0; }
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			// The first sibling comes from the parent rows collection, not from this collection.
			return ((IXPathDataNavigable)this).GetParent().GetFirstChild();
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			// The Footers node is always the last child of its rows collection, so it has no next
			// sibling.
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			//will be the last row in the collection
			if (this.Rows != null && this.Rows.Count > 0)
			{
				// The previous sibling is the last row. If that row is filtered out, the row
				// itself is asked for its previous sibling.
				UltraGridRow row = this.Rows[ this.Rows.Count - 1 ];
				if (row.IsFilteredOut())
					return ((IXPathDataNavigable)row).GetPreviousSibling();

				return row;
			}
			
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.Rows;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			if (!((IXPathDataNavigable)this).HasChildren)
				return null;

			return this[ 0 ];
		}
		#endregion //IXPathNavigable Members

		#region IsEmpty

		public bool IsEmpty
		{
			get { return this.isEmpty; }
		}
		#endregion //IsEmpty

	}
	#endregion //FootersCollection

	#region FooterRows
	/// <summary>
	/// A very light weight object to represent a row.
	/// </summary>
	internal class FooterRows : IXPathDataNavigable, System.Xml.XPath.IXPathNavigable
	{
		#region Private Members
		
		private string					caption;
		private FootersCollection       footers;
		
		private Hashtable				xpathAttributes		= null;		

		private int						renderIndex = -1;
		#endregion //Private Members

		#region FooterRows Constructor
		/// <summary>
		/// Constructor for the FooterRows objects.
		/// </summary>
		/// <param name="footers">A reference to the parent FootersCollection that this object is contained within.</param>
		/// <param name="caption">The caption to be used for this footer row.</param>
		public FooterRows(FootersCollection footers, string caption) 
		{
			this.footers = footers;
			this.caption = caption;
		}
		#endregion //FooterRows Constructor

		#region Public Properties

		/// <summary>
		/// Get the caption of the footer.
		/// </summary>
		public string Caption
		{
			get { return this.caption; }
		}
		#endregion //Public Properties


		#region Internal Properties

		private FootersCollection PrimaryCollection
		{
			get { return this.footers; }
		}

		internal int RenderIndex
		{
			get
			{
				// -1 means the index has not been worked out yet. IndexOf is a linear search, so
				// the sibling methods set RenderIndex on the footer they return to avoid that
				// search.
				if (this.renderIndex == -1)
					this.renderIndex = this.PrimaryCollection.IndexOf(this);

				return this.renderIndex;
			}
			set { this.renderIndex = value; }
		}
		#endregion //Internal Properties

		#region IXPathNavigable Members

		System.Xml.XPath.XPathNavigator System.Xml.XPath.IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator(this);
		}

		string IXPathDataNavigable.GetAttribute(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;

			// Attributes are built lazily inside HasAttributes, so the check above must come
			// before the table is read.
			return (string)this.xpathAttributes[name];
		}

		Int32 IXPathDataNavigable.GetAttributeIndex(string name)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return - 1;

			Int32 curIndex = 0;
			

			// Attribute indexes follow Hashtable key order. That order is stable here only because
			// GenerateAttributes adds at most one key.
			foreach (string attrName in this.xpathAttributes.Keys)
			{
				if (attrName == name)
					return curIndex;
				
				curIndex++;
			}

			return - 1;

		}

		string IXPathDataNavigable.GetAttribute(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;

			Int32 curIndex = 0;
			foreach (string attrName in this.xpathAttributes.Keys)
			{
				if (curIndex == index)
					return (string)this.xpathAttributes[attrName];

				curIndex++;
			}

			return null;
		}

		string IXPathDataNavigable.GetAttributeName(int index)
		{
			if (!((IXPathDataNavigable)this).HasAttributes)
				return null;

			Int32 curIndex = 0;
			foreach (string attrName in this.xpathAttributes.Keys)
			{
				if (curIndex == index)
					return attrName;

				curIndex++;
			}

			return null;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get 
			{ 
				if (this.xpathAttributes == null)
					this.GenerateAttributes();

				return this.xpathAttributes.Count > 0;
			}
		}

		private void GenerateAttributes()
		{
			this.xpathAttributes = new Hashtable();
			if (!UltraWebGrid.IsNullOrEmpty(this.Caption))
				this.xpathAttributes[ "caption" ] = RenderDHTMLGrid.UrlEncode( this.Caption, true );
		}

		string IXPathDataNavigable.LocalName
		{
			get { return "Footer"; }
		}

		string IXPathDataNavigable.Value
		{
			get { return null; }
		}

		System.Xml.XPath.XPathNodeType IXPathDataNavigable.GetType()
		{
			return System.Xml.XPath.XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get { return false; }
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			if (this.PrimaryCollection.Count == 0)
				return null;

			FooterRows returnval = this.PrimaryCollection[0];
			returnval.RenderIndex = 0;

			return returnval;
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			// The last footer has no next sibling, for example index 4 in a collection of 5.
			if ( this.PrimaryCollection.Count == 0 ||
				 RenderIndex == this.PrimaryCollection.Count - 1)
				return null;

			// This relies on the cached RenderIndex still matching the footer's position in the
			// collection.
			FooterRows returnval = this.PrimaryCollection[this.RenderIndex + 1];
			returnval.RenderIndex = this.RenderIndex + 1;
			return returnval;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			// The first footer has no previous sibling; the walk never reaches back into the rows.
			if (this.RenderIndex == 0)
				return null;

			FooterRows returnval = this.PrimaryCollection[this.RenderIndex - 1];
			returnval.RenderIndex = this.RenderIndex - 1;

			return returnval;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return this.PrimaryCollection;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			return null;
		}
		#endregion // IXPathNavigable Members

	}
	#endregion //FooterRows
}
