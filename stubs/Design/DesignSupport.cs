// Stand-in for the maker's design-time support assembly (Infragistics.WebUI.Design), written from the grid's
// callers: the interfaces the grid implements for its designers, the Intellisense namespace attribute and the
// type converter of ValueListItem.DataValue.
namespace Infragistics.WebUI.Design
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Globalization;

	#endregion //Using directives

	#region IGetClientSideEvents
	/// <summary>
	/// A control whose client-side events a designer can edit.
	/// </summary>
	public interface IGetClientSideEvents
	{
		/// <summary>
		/// The object holding the client-side event handler names.
		/// </summary>
		object GetClientSideEvents();

		/// <summary>
		/// The name of the control on the client.
		/// </summary>
		string GetClientSideControlName();
	}
	#endregion //IGetClientSideEvents

	#region IProvideDesignTimeHtml
	/// <summary>
	/// A control that renders its own design-time html.
	/// </summary>
	public interface IProvideDesignTimeHtml
	{
		/// <summary>
		/// The html shown on the design surface.
		/// </summary>
		string GetDesignTimeHtml();
	}
	#endregion //IProvideDesignTimeHtml

	#region IntellisenseTargetNamespaceAttribute
	/// <summary>
	/// Names the xml namespace of the schema editors use for Intellisense on the control's markup.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = true )]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		/// <summary>
		/// Creates the attribute for the given namespace; the stand-in keeps none (only the editors read it).
		/// </summary>
		public IntellisenseTargetNamespaceAttribute( string ns )
		{
		}
	}
	#endregion //IntellisenseTargetNamespaceAttribute

	#region TagConverter
	/// <summary>
	/// Converts an object-typed tag value to and from the string written in markup: strings are kept as they
	/// are, other values are written with their own converter.
	/// </summary>
	public class TagConverter : TypeConverter
	{
		/// <summary>
		/// Strings can be converted to a tag.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return typeof( string ) == sourceType || base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// A tag can be written as a string.
		/// </summary>
		public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
		{
			return typeof( string ) == destinationType || base.CanConvertTo( context, destinationType );
		}

		/// <summary>
		/// A string becomes the tag as it is; an empty string means no tag.
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			string s = value as string;
			if ( null != s )
				return 0 == s.Length ? null : s;

			return base.ConvertFrom( context, culture, value );
		}

		/// <summary>
		/// Writes the tag with the converter of its own type.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( typeof( string ) == destinationType )
			{
				if ( null == value )
					return String.Empty;

				if ( value is string )
					return value;

				TypeConverter converter = TypeDescriptor.GetConverter( value );
				if ( null != converter && converter.CanConvertTo( typeof( string ) ) )
					return converter.ConvertToString( null, culture, value );

				return Convert.ToString( value, culture );
			}

			return base.ConvertTo( context, culture, value, destinationType );
		}
	}
	#endregion //TagConverter
}
