// Stand-in for the maker's calc-engine assembly (Infragistics.WebUI.CalcEngine), written from the grid's
// callers: the contracts between a calc manager control (UltraWebCalcManager, not part of this project) and
// the controls that take part in its calculation network. Nothing here evaluates formulas.
namespace Infragistics.WebUI.CalcEngine
{
	#region Using directives

	using System;

	#endregion //Using directives

	#region IUltraCalcReference
	/// <summary>
	/// An element of a calc participant (a grid, band, column, cell, ...) that the calc manager can read,
	/// write and name in formulas.
	/// </summary>
	public interface IUltraCalcReference
	{
		/// <summary>
		/// The fully qualified name of the element, e.g. //grid/band/column.
		/// </summary>
		string AbsoluteName { get; }

		/// <summary>
		/// The name of the element inside its parent (the last part of the absolute name).
		/// </summary>
		string ElementName { get; }

		/// <summary>
		/// The object the reference stands for.
		/// </summary>
		object Context { get; }

		/// <summary>
		/// The value of the element. The calc manager sets the result of a formula through this property;
		/// an <see cref="Exception"/> set as value stands for a formula error.
		/// </summary>
		object Value { get; set; }
	}
	#endregion //IUltraCalcReference

	#region IUltraCalcParticipant
	/// <summary>
	/// A control that takes part in the calculation network of a calc manager.
	/// </summary>
	public interface IUltraCalcParticipant
	{
		/// <summary>
		/// Asks the participant to build its root reference again.
		/// </summary>
		void RecreateReference();

		/// <summary>
		/// The reference at the top of the participant's references.
		/// </summary>
		IUltraCalcReference RootReference { get; }

		/// <summary>
		/// True when the calc manager's settings should not be applied to this participant.
		/// </summary>
		bool SuppressCalcSettings { get; }

		/// <summary>
		/// The tree of references offered to a formula editor for the given formula provider.
		/// </summary>
		ReferenceNode GetDesignerReferences( IFormulaProvider formulaProvider );
	}
	#endregion //IUltraCalcParticipant

	#region IFormulaProvider
	/// <summary>
	/// An object that holds a formula (a column, a footer, ...).
	/// </summary>
	public interface IFormulaProvider
	{
		/// <summary>
		/// The calc manager the formula is registered with, or null.
		/// </summary>
		IUltraCalcManager CalcManager { get; }

		/// <summary>
		/// The participant that owns the formula.
		/// </summary>
		IUltraCalcParticipant Participant { get; }

		/// <summary>
		/// The reference the formula's result is written to.
		/// </summary>
		IUltraCalcReference Reference { get; }
	}
	#endregion //IFormulaProvider

	#region IUltraCalcManager
	/// <summary>
	/// The calc manager as its participants see it.
	/// </summary>
	public interface IUltraCalcManager
	{
		/// <summary>
		/// Raised when the calc engine marks the value of a reference dirty.
		/// </summary>
		event UltraCalcReferenceEventHandler CalcEngineDirtyValue;

		/// <summary>
		/// Adds a participant to the calculation network.
		/// </summary>
		void AddParticipant( IUltraCalcParticipant participant );

		/// <summary>
		/// Removes a participant from the calculation network.
		/// </summary>
		void RemoveParticipant( IUltraCalcParticipant participant );

		/// <summary>
		/// Adds a reference to the calculation network.
		/// </summary>
		void AddReference( IUltraCalcReference reference );

		/// <summary>
		/// Removes a reference, and any formula registered for it, from the calculation network.
		/// </summary>
		void RemoveReference( IUltraCalcReference reference );

		/// <summary>
		/// Registers (or replaces) the formula whose result is written to the given reference.
		/// </summary>
		void AddFormula( IUltraCalcReference target, string formula );

		/// <summary>
		/// Removes the formula registered for the given reference.
		/// </summary>
		void RemoveFormula( IUltraCalcReference target );

		/// <summary>
		/// Tells the calc manager that the value of a reference has changed.
		/// </summary>
		void NotifyValueChanged( IUltraCalcReference reference );

		/// <summary>
		/// Makes sure that the given reference is calculated; with <paramref name="wait"/> the call returns only once it is
		/// (the grid reads the results right after it).
		/// </summary>
		void EnsureCalculated( IUltraCalcReference reference, bool wait );
	}
	#endregion //IUltraCalcManager

	#region UltraCalcReferenceEventArgs
	/// <summary>
	/// Event data naming a reference.
	/// </summary>
	public class UltraCalcReferenceEventArgs : EventArgs
	{
		private IUltraCalcReference reference;

		/// <summary>
		/// Creates the event data for the given reference.
		/// </summary>
		public UltraCalcReferenceEventArgs( IUltraCalcReference reference )
		{
			this.reference = reference;
		}

		/// <summary>
		/// The reference the event is about.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
		}
	}

	/// <summary>
	/// Handles an event about a reference.
	/// </summary>
	public delegate void UltraCalcReferenceEventHandler( object sender, UltraCalcReferenceEventArgs e );
	#endregion //UltraCalcReferenceEventArgs
}
