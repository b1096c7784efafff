// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;
using System.Collections;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A control that can act as the inline editor of grid cells.
	/// </summary>
	public interface IProvidesEmbeddableEditor
	{
		/// <summary>True when the editor can edit values of the given type.</summary>
		bool CanEditType(Type type);

		/// <summary>True when the editor can render values of the given type.</summary>
		bool CanRenderType(Type type);

		/// <summary>The client-side id of the editor.</summary>
		string EditorClientID { get; }

		/// <summary>Renders a value the way the editor shows it.</summary>
		string RenderValue(object value);
	}

	/// <summary>
	/// An object whose properties are edited through drop-down lists at design time.
	/// </summary>
	public interface IProvideEditorDropDownList
	{
		/// <summary>Returns the values to offer for a property.</summary>
		ArrayList GetValueList(string propertyName);

		/// <summary>Sets a property to a value picked from the list.</summary>
		void SetValue(string propertyName, string value);
	}

	/// <summary>
	/// A component that is licensed through <see cref="UltraLicenseProvider"/>.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>The licence of the component.</summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// Marks a control that renders its own output in smart callbacks.
	/// </summary>
	public interface ISmartCallbackRender
	{
	}

	/// <summary>
	/// Marks a control that provides a style sheet.
	/// </summary>
	public interface IProvideStyleSheet
	{
	}

	/// <summary>
	/// Marks a control that takes part in application styling.
	/// </summary>
	public interface IProvideAppStyling
	{
	}

	/// <summary>
	/// Marks a control that provides default styles.
	/// </summary>
	public interface IProvideDefaultStyles
	{
	}
}
