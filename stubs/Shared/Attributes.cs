// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Names the arguments a client-side event handler receives.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute with a comma separated list of argument names; the stand-in keeps none (only the maker's designer reads them).
		/// </summary>
		public ClientSideEventArgumentsAttribute(string arguments)
		{
		}
	}

	/// <summary>
	/// Tells the designer whether editing the property switches to the design view.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class SwitchToDesignViewAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute; the stand-in keeps no value (only the maker's designer reads it).
		/// </summary>
		public SwitchToDesignViewAttribute(bool switchToDesignView)
		{
		}
	}
}
