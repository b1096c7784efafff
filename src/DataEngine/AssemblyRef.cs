/*
 * Holds constant assembly-qualified names that attribute arguments elsewhere use to locate
 * design-time editor and designer types, plus the base name of the string resources.
 */
using System;

namespace Infragistics.WebUI.UltraWebGrid
{
	internal class AssemblyRef
	{
		/// <summary>
		/// Shared suffix appended to each design assembly name, so identity details change in one
		/// place.
		/// </summary>
		private const string AssemblyVersionString = "Version=10.3.20103.2217, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
		public const string Design = "Fensarix.WebUI.Design.v10.3, " + AssemblyVersionString;
		public const string Designer = "Fensarix.WebUI.UltraWebGrid.v10.3.Design, " + AssemblyVersionString;
		public const string BaseResourceName = "Infragistics.WebUI.UltraWebGrid.Strings";
        public const string FormulaBuilderDesign = "Fensarix.WebUI.UltraWebCalcManager.v10.3.Design, " + AssemblyVersionString;
		public const string PublicKey = "PublicKeyToken=7dd5c3163f2cd0cb";
		/// <summary>
		/// Alias constants that resolve to the same strings as Design, Designer and
		/// FormulaBuilderDesign.
		/// </summary>
		public const string WebUIDesign = Design;
		public const string UltraWebGridDesign = Designer;
		public const string UltraWebCalcManagerDesign = FormulaBuilderDesign;
	}
}
