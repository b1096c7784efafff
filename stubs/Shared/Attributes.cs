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
		private readonly string arguments;

		/// <summary>
		/// Creates the attribute with a comma separated list of argument names.
		/// </summary>
		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		/// <summary>
		/// The comma separated argument names.
		/// </summary>
		public string Arguments
		{
			get { return this.arguments; }
		}
	}

	/// <summary>
	/// Tells the designer whether editing the property switches to the design view.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class SwitchToDesignViewAttribute : Attribute
	{
		private readonly bool switchToDesignView;

		/// <summary>
		/// Creates the attribute.
		/// </summary>
		public SwitchToDesignViewAttribute(bool switchToDesignView)
		{
			this.switchToDesignView = switchToDesignView;
		}

		/// <summary>
		/// True when the designer switches to the design view.
		/// </summary>
		public bool SwitchToDesignView
		{
			get { return this.switchToDesignView; }
		}
	}
}
