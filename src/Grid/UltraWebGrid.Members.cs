using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Xml.XPath;

namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// Binding options, app styling agent, style defaults and XPath navigation of the grid.
	/// </summary>
	public partial class UltraWebGrid
	{
		#region Constants

		/// <summary>
		/// Flag in the action of an UpdateRow XmlHTTP request telling that the row is a new row to insert.
		/// </summary>
		internal const int XMLHTTP_REQUEST_INSERT = 0x1;

		#endregion // Constants

		#region DesignMode

		/// <summary>
		/// True when the control is hosted in a designer (accessible to the grid's helper classes).
		/// </summary>
		internal new bool DesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}

		#endregion // DesignMode

		#region Binding

		/// <summary>
		/// Gets or sets which part of the grid a <see cref="DataBind"/> fills: columns, rows or both.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public BindingOption BindingOption
		{
			get
			{
				return this.bindingOption;
			}
			set
			{
				this.bindingOption = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the application fills the rows itself (for example page by page);
		/// the grid then keeps every bound row instead of cutting them down to the current page.
		/// </summary>
		[Browsable( false )]
		[DefaultValue( false )]
		public bool CustomBind
		{
			get
			{
				return this.customBind;
			}
			set
			{
				this.customBind = value;
			}
		}

		/// <summary>
		/// Gets or sets the kind of the XmlHTTP request being handled.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public XmlHTTPRequestType XmlRequestType
		{
			get
			{
				return this.xmlRequestType;
			}
			set
			{
				this.xmlRequestType = value;
			}
		}

		/// <summary>
		/// Occurs after the grid has been bound to its data source.
		/// </summary>
		[LocalizedDescription( "LD_UltraWebGrid_E_DataBound" )]
		[LocalizedCategory( "LC_Data" )]
		public event EventHandler DataBound
		{
			add { this.dataBoundHandler += value; }
			remove { this.dataBoundHandler -= value; }
		}

		/// <summary>
		/// Raises the <see cref="DataBound"/> event.
		/// </summary>
		protected internal virtual void OnDataBound( EventArgs e )
		{
			if ( this.dataBoundHandler != null )
				this.dataBoundHandler( this, e );
		}

		/// <summary>
		/// Removes all rows and the columns that were created from the data source.
		/// Bands left without columns (other than the first) are removed too.
		/// </summary>
		public void Clear()
		{
			this.Rows.Clear();

			BandsCollection bands = this.DisplayLayout.Bands;
			for ( int i = bands.Count - 1; i >= 0; i-- )
			{
				UltraGridBand band = bands[i];
				for ( int j = band.Columns.Count - 1; j >= 0; j-- )
				{
					if ( band.Columns[j].IsBound )
						band.Columns.RemoveAt( j );
				}

				if ( i > 0 && band.Columns.Count == 0 )
					bands.RemoveAt( i );
			}
		}

		/// <summary>
		/// Resets the state that belongs to the rows of the page being left: scroll position and active row/cell.
		/// </summary>
		internal void ResetRowsOld()
		{
			this.DisplayLayout.ScrollTop = 0;
			this.rowToStart = 0;
			this.DisplayLayout.ActiveCell = null;
			this.DisplayLayout.ActiveRow = null;
		}

		#endregion // Binding

		#region App styling

		/// <summary>
		/// The helper object that resolves the grid's app styling (style sets, css classes, image urls).
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public GridWebAgent WebAgent
		{
			get
			{
				if ( this.webAgent == null )
					this.webAgent = new GridWebAgent( this );
				return this.webAgent;
			}
		}

		/// <summary>
		/// True when app styling is in effect for the grid.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool EnableAppStylingResolved
		{
			get
			{
				return this.WebAgent.EnableAppStylingResolved;
			}
		}

		/// <summary>
		/// Applies the grid's built-in default appearance to the style settings that are not set
		/// (the reverse of <see cref="ResetDefaultStyleSettings"/>).
		/// </summary>
		public void SetDefaultStyleSettings()
		{
			SetDefaultBox( lo.FrameStyle, Color.Empty, false );
			if ( IsNullOrEmpty( lo.FrameStyle.Font.Name ) )
				lo.FrameStyle.Font.Name = "Verdana";
			if ( lo.FrameStyle.Font.Size.IsEmpty )
				lo.FrameStyle.Font.Size = FontUnit.Point( 8 );

			SetDefaultBox( lo.RowStyleDefault, Color.White, true );
			if ( lo.RowStyleDefault.BorderColor.IsEmpty )
				lo.RowStyleDefault.BorderColor = Color.Gray;
			if ( lo.RowStyleDefault.Padding.Left.IsEmpty )
				lo.RowStyleDefault.Padding.Left = Unit.Pixel( 3 );

			if ( lo.HeaderStyleDefault.BackColor.IsEmpty )
				lo.HeaderStyleDefault.BackColor = Color.LightGray;
			if ( lo.HeaderStyleDefault.BorderStyle == BorderStyle.NotSet )
				lo.HeaderStyleDefault.BorderStyle = BorderStyle.Solid;
			SetDefaultBorderDetails( lo.HeaderStyleDefault );

			SetDefaultBox( lo.Pager.PagerStyle, Color.LightGray, true );
			SetDefaultBox( lo.AddNewBox.BoxStyle, Color.LightGray, true );

			if ( lo.EditCellStyleDefault.BorderWidth.IsEmpty )
				lo.EditCellStyleDefault.BorderWidth = Unit.Pixel( 0 );
			if ( lo.EditCellStyleDefault.BorderStyle == BorderStyle.NotSet )
				lo.EditCellStyleDefault.BorderStyle = BorderStyle.None;
		}

		// Solid 1px border, the back color given, and white left/top border details if asked.
		private static void SetDefaultBox( GridItemStyle style, Color backColor, bool borderDetails )
		{
			if ( style.BorderStyle == BorderStyle.NotSet )
				style.BorderStyle = BorderStyle.Solid;
			if ( style.BorderWidth.IsEmpty )
				style.BorderWidth = Unit.Pixel( 1 );
			if ( !backColor.IsEmpty && style.BackColor.IsEmpty )
				style.BackColor = backColor;
			if ( borderDetails )
				SetDefaultBorderDetails( style );
		}

		private static void SetDefaultBorderDetails( GridItemStyle style )
		{
			if ( style.BorderDetails.ColorLeft.IsEmpty )
				style.BorderDetails.ColorLeft = Color.White;
			if ( style.BorderDetails.ColorTop.IsEmpty )
				style.BorderDetails.ColorTop = Color.White;
		}

		#endregion // App styling

		#region Filter strings

		/// <summary>Text of the "Equals" filter operand, from the layout's filter options.</summary>
		internal string FilterEqualsStringResolved() { return this.DisplayLayout.FilterOptionsDefault.EqualsString; }
		/// <summary>Text of the "Not Equals" filter operand.</summary>
		internal string FilterNotEqualsStringResolved() { return this.DisplayLayout.FilterOptionsDefault.NotEqualsString; }
		/// <summary>Text of the "Like" filter operand.</summary>
		internal string FilterLikeStringResolved() { return this.DisplayLayout.FilterOptionsDefault.LikeString; }
		/// <summary>Text of the "Not Like" filter operand.</summary>
		internal string FilterNotLikeStringResolved() { return this.DisplayLayout.FilterOptionsDefault.NotLikeString; }
		/// <summary>Text of the "Greater Than" filter operand.</summary>
		internal string FilterGreaterThanStringResolved() { return this.DisplayLayout.FilterOptionsDefault.GreaterThanString; }
		/// <summary>Text of the "Greater Than Or Equals" filter operand.</summary>
		internal string FilterGreaterThanOrEqualsStringResolved() { return this.DisplayLayout.FilterOptionsDefault.GreaterThanOrEqualsString; }
		/// <summary>Text of the "Less Than" filter operand.</summary>
		internal string FilterLessThanStringResolved() { return this.DisplayLayout.FilterOptionsDefault.LessThanString; }
		/// <summary>Text of the "Less Than Or Equals" filter operand.</summary>
		internal string FilterLessThanOrEqualsStringResolved() { return this.DisplayLayout.FilterOptionsDefault.LessThanOrEqualsString; }
		/// <summary>Text of the "Contains" filter operand.</summary>
		internal string FilterContainsStringResolved() { return this.DisplayLayout.FilterOptionsDefault.ContainsString; }
		/// <summary>Text of the "Does Not Contain" filter operand.</summary>
		internal string FilterDoesNotContainStringResolved() { return this.DisplayLayout.FilterOptionsDefault.DoesNotContainString; }
		/// <summary>Text of the "Starts With" filter operand.</summary>
		internal string FilterStartsWithStringResolved() { return this.DisplayLayout.FilterOptionsDefault.StartsWithString; }
		/// <summary>Text of the "Does Not Start With" filter operand.</summary>
		internal string FilterDoesNotStartWithStringResolved() { return this.DisplayLayout.FilterOptionsDefault.DoesNotStartWithString; }
		/// <summary>Text of the "Ends With" filter operand.</summary>
		internal string FilterEndsWithStringResolved() { return this.DisplayLayout.FilterOptionsDefault.EndsWithString; }
		/// <summary>Text of the "Does Not End With" filter operand.</summary>
		internal string FilterDoesNotEndWithStringResolved() { return this.DisplayLayout.FilterOptionsDefault.DoesNotEndWithString; }
		/// <summary>Text of the "All" filter entry.</summary>
		internal string FilterAllStringResolved() { return this.DisplayLayout.FilterOptionsDefault.AllString; }
		/// <summary>Text of the "Empty" filter entry.</summary>
		internal string FilterEmptyStringResolved() { return this.DisplayLayout.FilterOptionsDefault.EmptyString; }
		/// <summary>Text of the "Non Empty" filter entry.</summary>
		internal string FilterNonEmptyStringResolved() { return this.DisplayLayout.FilterOptionsDefault.NonEmptyString; }

		#endregion // Filter strings

		#region IXPathDataNavigable Members

		XPathNavigator IXPathNavigable.CreateNavigator()
		{
			return new XPathDataNavigator( this );
		}

		private void GenerateXPathAttributes()
		{
			this.xpathAttributes = new Hashtable();
			if ( !IsNullOrEmpty( this.ID ) )
				this.xpathAttributes[ "ID" ] = this.ID;
			this.xpathAttributes[ "Name" ] = this.DisplayLayout.Name;
		}

		bool IXPathDataNavigable.HasAttributes
		{
			get
			{
				if ( this.xpathAttributes == null )
					this.GenerateXPathAttributes();
				return this.xpathAttributes.Count > 0;
			}
		}

		string IXPathDataNavigable.GetAttribute( string name )
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return null;
			return (string)this.xpathAttributes[ name ];
		}

		int IXPathDataNavigable.GetAttributeIndex( string name )
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return -1;

			int i = 0;
			foreach ( string key in this.xpathAttributes.Keys )
			{
				if ( key == name )
					return i;
				i++;
			}
			return -1;
		}

		string IXPathDataNavigable.GetAttribute( int index )
		{
			string name = ( (IXPathDataNavigable)this ).GetAttributeName( index );
			return name == null ? null : (string)this.xpathAttributes[ name ];
		}

		string IXPathDataNavigable.GetAttributeName( int index )
		{
			if ( !( (IXPathDataNavigable)this ).HasAttributes )
				return null;

			int i = 0;
			foreach ( string key in this.xpathAttributes.Keys )
			{
				if ( i == index )
					return key;
				i++;
			}
			return null;
		}

		string IXPathDataNavigable.LocalName
		{
			get
			{
				return "UltraWebGrid";
			}
		}

		string IXPathDataNavigable.Value
		{
			get
			{
				return null;
			}
		}

		XPathNodeType IXPathDataNavigable.GetType()
		{
			return XPathNodeType.Element;
		}

		bool IXPathDataNavigable.HasChildren
		{
			get
			{
				return true;
			}
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstChild()
		{
			return this.DisplayLayout;
		}

		IXPathDataNavigable IXPathDataNavigable.GetFirstSibling()
		{
			return this;
		}

		IXPathDataNavigable IXPathDataNavigable.GetNextSibling()
		{
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetPreviousSibling()
		{
			return null;
		}

		IXPathDataNavigable IXPathDataNavigable.GetParent()
		{
			return null;
		}

		#endregion // IXPathDataNavigable Members
	}
}
