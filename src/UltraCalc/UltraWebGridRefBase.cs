namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	#region Using directives

	using System;
	using System.Text;
	using Infragistics.WebUI.CalcEngine;

	#endregion //Using directives

	#region UltraWebGridRefBase
	/// <summary>
	/// Base of the grid's calc references: names a grid element for the calc manager and hands back its value.
	/// An absolute name is built from the keys of the grid, its bands and columns: //grid/band/childBand/column.
	/// </summary>
	public abstract class UltraWebGridRefBase : IUltraCalcReference
	{
		// the last result the calc manager set on this reference.
		private object calcValue;
		private bool hasCalcValue;
		private bool hasError;
		private string errorText;

		#region Abstract members

		/// <summary>
		/// The grid the referenced element belongs to.
		/// </summary>
		public abstract UltraWebGrid Grid { get; }

		/// <summary>
		/// The reference of the element that contains this one, or null for the grid.
		/// </summary>
		internal abstract UltraWebGridRefBase ParentReference { get; }

		/// <summary>
		/// The escaped name of the element inside its parent.
		/// </summary>
		public abstract string ElementName { get; }

		/// <summary>
		/// The referenced grid element.
		/// </summary>
		public abstract object Context { get; }

		#endregion //Abstract members

		#region IUltraCalcReference

		/// <summary>
		/// The fully qualified name: the parent's absolute name and this element's name.
		/// </summary>
		public virtual string AbsoluteName
		{
			get
			{
				UltraWebGridRefBase parent = this.ParentReference;
				if ( null == parent )
					return "//" + this.ElementName;

				return parent.AbsoluteName + "/" + this.ElementName;
			}
		}

		/// <summary>
		/// The value of the element. Grid and band references are containers and have none.
		/// </summary>
		public virtual object Value
		{
			get { return null; }
			set { throw new NotSupportedException( String.Format( "{0} is not a value reference.", this.AbsoluteName ) ); }
		}

		#endregion //IUltraCalcReference

		#region Calc results

		/// <summary>
		/// True if the last result the calc manager set was an error.
		/// </summary>
		public bool HasError
		{
			get { return this.hasError; }
		}

		/// <summary>
		/// The message of the last error result, or null.
		/// </summary>
		internal string ErrorText
		{
			get { return this.errorText; }
		}

		/// <summary>
		/// True once the calc manager has set a result.
		/// </summary>
		internal bool HasCalcValue
		{
			get { return this.hasCalcValue; }
		}

		/// <summary>
		/// The last result the calc manager set (the error value for an error).
		/// </summary>
		internal object CalcValue
		{
			get { return this.calcValue; }
		}

		/// <summary>
		/// Keeps a result of the calc manager; an <see cref="Exception"/> is an error, replaced by
		/// <paramref name="errorValue"/>. Returns the value to show.
		/// </summary>
		internal object StoreCalcValue( object value, object errorValue )
		{
			Exception error = value as Exception;
			this.hasError = null != error;
			this.errorText = null != error ? error.Message : null;
			this.calcValue = null != error ? errorValue : value;
			this.hasCalcValue = true;
			return this.calcValue;
		}

		/// <summary>
		/// Forgets the last result of the calc manager.
		/// </summary>
		internal void ClearCalcValue()
		{
			this.calcValue = null;
			this.hasCalcValue = false;
			this.hasError = false;
			this.errorText = null;
		}

		#endregion //Calc results

		/// <summary>
		/// The calc manager of the grid, or null.
		/// </summary>
		internal IUltraCalcManager CalcManager
		{
			get
			{
				UltraWebGrid grid = this.Grid;
				return null != grid ? grid.CalcManager : null;
			}
		}

		/// <summary>
		/// Returns the absolute name.
		/// </summary>
		public override string ToString()
		{
			return this.AbsoluteName;
		}
	}
	#endregion //UltraWebGridRefBase

	#region GridReference
	/// <summary>
	/// The root reference of a grid: //gridID.
	/// </summary>
	public class GridReference : UltraWebGridRefBase
	{
		private UltraGridLayout layout;

		/// <summary>
		/// Creates the reference of the layout's grid.
		/// </summary>
		public GridReference( UltraGridLayout layout )
		{
			if ( null == layout )
				throw new ArgumentNullException( "layout" );

			this.layout = layout;
		}

		/// <summary>
		/// The grid of the layout.
		/// </summary>
		public override UltraWebGrid Grid
		{
			get { return this.layout.Grid; }
		}

		internal override UltraWebGridRefBase ParentReference
		{
			get { return null; }
		}

		/// <summary>
		/// The grid's ID, escaped; "_Grid" for a grid without ID.
		/// </summary>
		public override string ElementName
		{
			get { return GetGridElementName( this.Grid ); }
		}

		/// <summary>
		/// The grid's ID, escaped; "_Grid" for a grid without ID.
		/// </summary>
		internal static string GetGridElementName( UltraWebGrid grid )
		{
			string id = null != grid ? grid.ID : null;
			return String.IsNullOrEmpty( id ) ? "_Grid" : RefParser.EscapeString( id, false );
		}

		/// <summary>
		/// The layout of the grid.
		/// </summary>
		public override object Context
		{
			get { return this.layout; }
		}
	}
	#endregion //GridReference

	#region BandReference
	/// <summary>
	/// The reference of a band: //grid/band, //grid/band/childBand.
	/// </summary>
	public class BandReference : UltraWebGridRefBase
	{
		private UltraGridBand band;

		/// <summary>
		/// Creates the reference of the band.
		/// </summary>
		public BandReference( UltraGridBand band )
		{
			if ( null == band )
				throw new ArgumentNullException( "band" );

			this.band = band;
		}

		/// <summary>
		/// The grid of the band.
		/// </summary>
		public override UltraWebGrid Grid
		{
			get { return null != this.band.Layout ? this.band.Layout.Grid : null; }
		}

		internal override UltraWebGridRefBase ParentReference
		{
			get
			{
				UltraGridBand parentBand = this.band.ParentBand;
				if ( null != parentBand )
					return parentBand.CalcReference;

				UltraGridLayout layout = this.band.Layout;
				return null != layout ? layout.CalcReference as UltraWebGridRefBase : null;
			}
		}

		/// <summary>
		/// The band's key (escaped), or _Band_index.
		/// </summary>
		public override string ElementName
		{
			get { return this.band.CalcReferenceName; }
		}

		/// <summary>
		/// The band.
		/// </summary>
		public override object Context
		{
			get { return this.band; }
		}

		/// <summary>
		/// After rows were grouped, the footers of the band's columns belong to new group-level row sets:
		/// their formulas are registered again so that the calc manager calculates them for the new rows.
		/// </summary>
		public void VerifyGroupLevelFooterFormulas()
		{
			IUltraCalcManager calcManager = this.CalcManager;
			if ( null == calcManager || null == this.band.Columns )
				return;

			ColumnsCollection columns = this.band.Columns;
			for ( int i = 0, count = columns.Count; i < count; i++ )
			{
				UltraGridColumn column = columns[i];
				if ( null == column || ! column.HasFooter )
					continue;

				ColumnFooter footer = column.Footer;
				if ( footer.HasActiveFormula && null != footer.CalcReference )
				{
					footer.CalcReference.ClearCalcValue();
					footer.CalcReference.RegisterFormula( footer.Formula );
				}
			}
		}
	}
	#endregion //BandReference
}
