// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
using System;
using System.ComponentModel;
using System.Globalization;

namespace Infragistics.WebUI.Shared
{
	#region AssemblyVersion

	/// <summary>
	/// The version of the maker's assemblies, used in type names of attributes.
	/// </summary>
	public static class AssemblyVersion
	{
		/// <summary>Major and minor version.</summary>
		public const string MajorMinor = "10.3";

		/// <summary>The full version.</summary>
		public const string FullVersion = "10.3.20103.2217";
	}

	#endregion //AssemblyVersion

	#region Utils

	/// <summary>
	/// Small helpers.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// True when <paramref name="value"/> is null or empty.
		/// </summary>
		public static bool NullOrEmpty(string value)
		{
			return value == null || value.Length == 0;
		}
	}

	#endregion //Utils

	#region HtmlConst

	/// <summary>
	/// HTML constants of the maker's controls.
	/// </summary>
	public static class HtmlConst
	{
	}

	#endregion //HtmlConst

	#region PrimitiveTypeConverter

	/// <summary>
	/// Converts a property of type object that holds a primitive value (bool, number, date or string)
	/// to and from its text form.
	/// </summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
		/// <summary>
		/// Strings can be converted.
		/// </summary>
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		/// <summary>
		/// Parses a string as bool, integer, decimal number or date, in this order; otherwise keeps the string.
		/// An empty string gives null.
		/// </summary>
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string s = value as string;
			if (s == null)
				return base.ConvertFrom(context, culture, value);

			s = s.Trim();
			if (s.Length == 0)
				return null;

			culture = culture ?? CultureInfo.CurrentCulture;
			bool b;
			int i;
			double d;
			DateTime dt;
			if (bool.TryParse(s, out b))
				return b;
			if (int.TryParse(s, NumberStyles.Integer, culture, out i))
				return i;
			if (double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, culture, out d))
				return d;
			if (DateTime.TryParse(s, culture, DateTimeStyles.None, out dt))
				return dt;
			return s;
		}

		/// <summary>
		/// Writes the value as text in the given culture.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
				return value == null ? string.Empty : Convert.ToString(value, culture ?? CultureInfo.CurrentCulture);
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	#endregion //PrimitiveTypeConverter

	#region SmartCallback / ParsedStyleCollection

	/// <summary>
	/// The state of a smart callback of a control (the grid keeps a reference only).
	/// </summary>
	public class SmartCallback
	{
	}

	/// <summary>
	/// Styles parsed from a style sheet (the grid keeps a reference only).
	/// </summary>
	public class ParsedStyleCollection
	{
	}

	#endregion //SmartCallback / ParsedStyleCollection
}
