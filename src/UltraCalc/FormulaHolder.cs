namespace Infragistics.WebUI.UltraWebGrid.UltraCalc
{
	#region Using directives

	using System;
	using System.Globalization;
	using Infragistics.WebUI.CalcEngine;

	#endregion //Using directives

	#region FormulaHolder
	/// <summary>
	/// Keeps the formula text of a column or a footer. The owner registers the text with the calc manager
	/// through its reference (<see cref="FormulaRefBase.RegisterFormula"/>) when a calc manager is present.
	/// </summary>
	public class FormulaHolder
	{
		private string formula;

		/// <summary>
		/// Creates the holder of the given column's or footer's formula.
		/// </summary>
		public FormulaHolder( IFormulaProvider owner )
		{
		}

		/// <summary>
		/// The formula text, or null.
		/// </summary>
		public string Formula
		{
			get { return this.formula; }
			set { this.formula = value; }
		}
	}
	#endregion //FormulaHolder

	#region RefUtils
	/// <summary>
	/// Helpers shared by the grid's calc references.
	/// </summary>
	public static class RefUtils
	{
		/// <summary>
		/// The culture reference names are compared in (normalized to lower case).
		/// </summary>
		public static CultureInfo UltraCalcCulture
		{
			get { return CultureInfo.InvariantCulture; }
		}

		/// <summary>
		/// Reads the result the calc manager set for a cell of a formula column, asking the calc manager to
		/// calculate it first when the formula or its value changed since the result was last verified.
		/// </summary>
		/// <param name="reference">The cell's reference.</param>
		/// <param name="isError">True if the result is a formula error.</param>
		/// <param name="errorText">The error's message, or null.</param>
		/// <param name="defaultValue">Returned while the calc manager has set no result.</param>
		/// <returns>The result (the column's FormulaErrorValue for an error).</returns>
		public static object GetFormulaCalcValue( CellReference reference, out bool isError, out string errorText, object defaultValue )
		{
			isError = false;
			errorText = null;
			if ( null == reference )
				return defaultValue;

			IUltraCalcManager calcManager = reference.CalcManager;
			if ( null != calcManager && ! reference.IsValueVerified )
			{
				calcManager.EnsureCalculated( reference, true );
				reference.MarkValueVerified();
			}

			if ( ! reference.HasCalcValue )
				return defaultValue;

			isError = reference.HasError;
			errorText = reference.ErrorText;
			return reference.CalcValue;
		}
	}
	#endregion //RefUtils
}
