// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;

namespace Infragistics.WebUI.Shared
{
	#region DefaultableBoolean

	/// <summary>
	/// A boolean setting that can also be left to its default (resolved by the owner).
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>Not set; the owner resolves the value.</summary>
		NotSet = 0,
		/// <summary>The default of the owner applies.</summary>
		Default = NotSet,
		/// <summary>True.</summary>
		True = 1,
		/// <summary>False.</summary>
		False = 2
	}

	#endregion //DefaultableBoolean

	#region RoleState

	/// <summary>
	/// The state of an element whose style is registered for a style role.
	/// </summary>
	public enum RoleState
	{
		/// <summary>The element in its normal state.</summary>
		Normal = 0,
		/// <summary>Same as Normal.</summary>
		Regular = Normal
	}

	#endregion //RoleState

	#region StyleRegistrationIntent

	/// <summary>
	/// Why a style is registered with the agent; the value is the priority of the registration.
	/// </summary>
	public enum StyleRegistrationIntent
	{
		/// <summary>The default style of a pager area.</summary>
		PagerDefault = 75,
		/// <summary>The default style of a drop-down list.</summary>
		DropDownDefault = 350
	}

	#endregion //StyleRegistrationIntent

	#region StyleInfoNames

	/// <summary>
	/// Names the structure (CSS prefix and style roles) of the controls the <see cref="WebAgent"/> serves.
	/// </summary>
	public enum StyleInfoNames
	{
		/// <summary>The UltraWebGrid control.</summary>
		UltraWebGrid = 0
	}

	#endregion //StyleInfoNames

	#region ProductType

	/// <summary>
	/// The kind of product a licence belongs to.
	/// </summary>
	public enum ProductType
	{
		/// <summary>A standard product.</summary>
		Standard = 0
	}

	#endregion //ProductType
}
