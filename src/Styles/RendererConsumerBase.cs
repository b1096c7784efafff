namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;

	#endregion //Using directives

	#region RendererConsumerBase Class
	/// <summary>
	/// Holds the plug-in factories attached to the grid (e.g. a navigation bar sited on it) and renders
	/// the plug-in controls into the grid's frame table at the location the renderer sets.
	/// </summary>
	internal class RendererConsumerBase : IPlugInConsumer
	{
		private ArrayList factories = new ArrayList();
		private RenderLocation location = RenderLocation.Top;

		#region Properties
		/// <summary>
		/// The number of attached factories.
		/// </summary>
		public int Count
		{
			get { return this.factories.Count; }
		}

		/// <summary>
		/// Where the renderer currently is in the grid's frame (top: before the pager and headers; bottom: after the status line).
		/// </summary>
		public RenderLocation Location
		{
			get { return this.location; }
			set { this.location = value; }
		}
		#endregion //Properties

		#region Methods
		/// <summary>
		/// Returns the factory at the given position.
		/// </summary>
		public IPlugInFactory GetFactoryByIndex(int index)
		{
			return (IPlugInFactory)this.factories[index];
		}

		/// <summary>
		/// Renders the plug-in controls of the attached factories as rows of the grid's frame table.
		/// Plug-ins render at the top of the frame, so nothing is written for the bottom location.
		/// </summary>
		public virtual void RenderExternal(HtmlTextWriter writer)
		{
			if (this.location != RenderLocation.Top)
				return;
			foreach (IPlugInFactory factory in this.factories)
			{
				ISite site = factory as ISite;
				Control control = site == null ? null : site.Component as Control;
				if (control == null || !control.Visible)
					continue;
				writer.Write("<tr><td>");
				control.RenderControl(writer);
				writer.Write("</td></tr>");
			}
		}
		#endregion //Methods

		#region IPlugInConsumer
		void IPlugInConsumer.AddFactory(IPlugInFactory factoryImpl)
		{
			if (factoryImpl != null && !this.factories.Contains(factoryImpl))
				this.factories.Add(factoryImpl);
		}

		void IPlugInConsumer.RemoveFactory(IPlugInFactory factoryImpl)
		{
			this.factories.Remove(factoryImpl);
		}
		#endregion //IPlugInConsumer
	}
	#endregion //RendererConsumerBase Class
}
