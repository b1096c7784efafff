namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Text;
	using Infragistics.WebUI.CalcEngine;

	#endregion //Using directives

	#region FormulaRefBase
	/// <summary>
	/// A reference that can hold a formula (a column or a footer). Every change of its formula or value
	/// moves <see cref="valueDirtyCounter"/> on, so that the results read from it are verified again.
	/// </summary>
	public abstract class FormulaRefBase : UltraWebGridRefBase
	{
		/// <summary>
		/// Counts the changes of the formula or of its value.
		/// </summary>
		internal int valueDirtyCounter;

		private string registeredFormula;

		/// <summary>
		/// Registers the formula with the grid's calc manager (an empty formula removes the registered one).
		/// Does nothing without a calc manager.
		/// </summary>
		public void RegisterFormula( string formula )
		{
			IUltraCalcManager calcManager = this.CalcManager;
			if ( null == calcManager )
				return;

			if ( String.IsNullOrEmpty( formula ) )
			{
				if ( null != this.registeredFormula )
					calcManager.RemoveFormula( this );
				this.registeredFormula = null;
			}
			else
			{
				calcManager.AddFormula( this, formula );
				this.registeredFormula = formula;
			}

			this.valueDirtyCounter++;
		}
	}
	#endregion //FormulaRefBase

	#region FormulaTargetRefBase
	/// <summary>
	/// A reference that receives one result of a formula held by another reference (a cell of a formula
	/// column). The result is verified while <see cref="verifiedValueDirtyCounter"/> equals the
	/// formula reference's <see cref="FormulaRefBase.valueDirtyCounter"/>.
	/// </summary>
	public abstract class FormulaTargetRefBase : UltraWebGridRefBase
	{
		/// <summary>
		/// The value of the formula's counter when the result was last verified.
		/// </summary>
		internal int verifiedValueDirtyCounter;

		/// <summary>
		/// The reference that holds the formula, or null.
		/// </summary>
		public abstract FormulaRefBase ContainingFormulaRef { get; }

		/// <summary>
		/// True if the result was verified since the formula or its value last changed.
		/// </summary>
		internal bool IsValueVerified
		{
			get
			{
				FormulaRefBase formulaRef = this.ContainingFormulaRef;
				return null == formulaRef || formulaRef.valueDirtyCounter == this.verifiedValueDirtyCounter;
			}
		}

		/// <summary>
		/// Marks the result verified against the formula's current counter.
		/// </summary>
		internal void MarkValueVerified()
		{
			FormulaRefBase formulaRef = this.ContainingFormulaRef;
			if ( null != formulaRef )
				this.verifiedValueDirtyCounter = formulaRef.valueDirtyCounter;
		}
	}
	#endregion //FormulaTargetRefBase

	#region ColumnReference
	/// <summary>
	/// The reference of a column: //grid/band/column. Its value is the list of the column's cell values.
	/// </summary>
	public class ColumnReference : FormulaRefBase
	{
		private UltraGridColumn column;

		/// <summary>
		/// Creates the reference of the column.
		/// </summary>
		public ColumnReference( UltraGridColumn column )
		{
			if ( null == column )
				throw new ArgumentNullException( "column" );

			this.column = column;
		}

		/// <summary>
		/// The grid of the column.
		/// </summary>
		public override UltraWebGrid Grid
		{
			get
			{
				UltraGridBand band = this.column.Band;
				return null != band && null != band.Layout ? band.Layout.Grid : null;
			}
		}

		internal override UltraWebGridRefBase ParentReference
		{
			get { return null != this.column.Band ? this.column.Band.CalcReference : null; }
		}

		/// <summary>
		/// The column's key, else its base column name, else _Column_index; escaped.
		/// </summary>
		public override string ElementName
		{
			get
			{
				string name = this.column.Key;
				if ( String.IsNullOrEmpty( name ) )
					name = this.column.BaseColumnName;
				if ( String.IsNullOrEmpty( name ) )
					name = String.Format( "_Column_{0}", this.column.Index );

				return RefParser.EscapeString( name, false );
			}
		}

		/// <summary>
		/// The column.
		/// </summary>
		public override object Context
		{
			get { return this.column; }
		}

		/// <summary>
		/// The values of the column's cells, in row order, over every row of the column's band.
		/// </summary>
		public override object Value
		{
			get
			{
				ArrayList values = new ArrayList();
				UltraGridRowsEnumerator rows = new UltraGridRowsEnumerator( this.column.Band );
				while ( rows.MoveNext() )
					values.Add( rows.Current.GetCellValue( this.column ) );

				return values.ToArray();
			}
			set { base.Value = value; }
		}
	}
	#endregion //ColumnReference

	#region FooterReference
	/// <summary>
	/// The reference of a column footer: //grid/band/column/Footer. Its value is the result of the footer's formula.
	/// </summary>
	public class FooterReference : FormulaRefBase
	{
		private ColumnFooter footer;

		/// <summary>
		/// Creates the reference of the footer.
		/// </summary>
		public FooterReference( ColumnFooter footer )
		{
			if ( null == footer )
				throw new ArgumentNullException( "footer" );

			this.footer = footer;
		}

		/// <summary>
		/// The grid of the footer.
		/// </summary>
		public override UltraWebGrid Grid
		{
			get { return null != this.footer.Layout ? this.footer.Layout.Grid : null; }
		}

		internal override UltraWebGridRefBase ParentReference
		{
			get { return null != this.footer.Column ? this.footer.Column.CalcReference : null; }
		}

		/// <summary>
		/// "Footer".
		/// </summary>
		public override string ElementName
		{
			get { return "Footer"; }
		}

		/// <summary>
		/// The footer.
		/// </summary>
		public override object Context
		{
			get { return this.footer; }
		}

		/// <summary>
		/// The result the calc manager set for the footer's formula (the column's FormulaErrorValue for an error).
		/// </summary>
		public override object Value
		{
			get { return this.CalcValue; }
			set
			{
				UltraGridColumn column = this.footer.Column;
				this.StoreCalcValue( value, null != column ? column.FormulaErrorValueResolved : null );
			}
		}
	}
	#endregion //FooterReference

	#region CellReference
	/// <summary>
	/// The reference of a cell: //grid/band/column(rowIndex), with the parent rows' indexes for child bands
	/// (//grid/band(2)/childBand/column(0)). The calc manager writes the formula results of a formula column
	/// into the cells through it.
	/// </summary>
	public class CellReference : FormulaTargetRefBase
	{
		private UltraGridCell cell;
		private bool settingCalcValue;

		/// <summary>
		/// Creates the reference of the cell.
		/// </summary>
		public CellReference( UltraGridCell cell )
		{
			if ( null == cell )
				throw new ArgumentNullException( "cell" );

			this.cell = cell;
		}

		/// <summary>
		/// True while a result of the calc manager is written into the cell; a value change seen then
		/// comes from the calc manager itself and is not reported back to it.
		/// </summary>
		internal bool IsSettingCalcValue
		{
			get { return this.settingCalcValue; }
		}

		/// <summary>
		/// The grid of the cell.
		/// </summary>
		public override UltraWebGrid Grid
		{
			get
			{
				UltraGridBand band = this.cell.Band;
				return null != band && null != band.Layout ? band.Layout.Grid : null;
			}
		}

		internal override UltraWebGridRefBase ParentReference
		{
			get { return null != this.cell.Column ? this.cell.Column.CalcReference : null; }
		}

		/// <summary>
		/// The column reference that holds the formula.
		/// </summary>
		public override FormulaRefBase ContainingFormulaRef
		{
			get { return null != this.cell.Column ? this.cell.Column.CalcReference : null; }
		}

		/// <summary>
		/// The column's name with the row's index: column(3).
		/// </summary>
		public override string ElementName
		{
			get
			{
				return this.cell.Column.CalcReference.ElementName + "(" + RowIndex( this.cell.Row ) + ")";
			}
		}

		/// <summary>
		/// //grid/band(parentRowIndex)/childBand/column(rowIndex).
		/// </summary>
		public override string AbsoluteName
		{
			get
			{
				UltraGridRow row = this.cell.Row;
				UltraGridBand band = this.cell.Column.Band;
				UltraGridLayout layout = band.Layout;

				StringBuilder sb = new StringBuilder();
				IUltraCalcReference gridRef = null != layout ? layout.CalcReference : null;
				sb.Append( null != gridRef ? gridRef.AbsoluteName : "//" + GridReference.GetGridElementName( this.Grid ) );

				ArrayList parents = new ArrayList();
				for ( UltraGridRow parent = null != row ? row.ParentRow : null; null != parent; parent = parent.ParentRow )
				{
					if ( ! ( parent is GroupByRow ) )
						parents.Insert( 0, parent );
				}

				foreach ( UltraGridRow parent in parents )
					sb.Append( '/' ).Append( parent.Band.CalcReferenceName ).Append( '(' ).Append( RowIndex( parent ) ).Append( ')' );

				sb.Append( '/' ).Append( band.CalcReferenceName );
				sb.Append( '/' ).Append( this.ElementName );
				return sb.ToString();
			}
		}

		/// <summary>
		/// The cell.
		/// </summary>
		public override object Context
		{
			get { return this.cell; }
		}

		/// <summary>
		/// The cell's value. Setting it stores a result of the calc manager and writes it into the cell
		/// (an <see cref="Exception"/> is an error: the cell gets the column's FormulaErrorValue, if any).
		/// </summary>
		public override object Value
		{
			get { return this.cell.Value; }
			set
			{
				UltraGridColumn column = this.cell.Column;
				object shown = this.StoreCalcValue( value, null != column ? column.FormulaErrorValueResolved : null );
				this.MarkValueVerified();

				if ( this.HasError && null == shown )
					return;

				this.settingCalcValue = true;
				try
				{
					this.cell.Value = shown;
				}
				finally
				{
					this.settingCalcValue = false;
				}
			}
		}

		// the index of the row among its data rows.
		private static int RowIndex( UltraGridRow row )
		{
			return null != row ? row.Index : -1;
		}
	}
	#endregion //CellReference
}
