// Stand-in for the maker's serialization assembly (Infragistics.WebUI.Util.Serialization), written from the
// grid's callers: UltraWebGrid.SavePreset / LoadPreset and the ISupportPresetSerialization members of the grid
// and its layout.
namespace Infragistics.WebUI.Util.Serialization
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.IO;
	using System.Text;
	using System.Web.UI;
	using System.Xml;

	#endregion //Using directives

	#region ISupportPresetSerialization
	/// <summary>
	/// An object whose settings can be saved to and loaded from a preset.
	/// </summary>
	public interface ISupportPresetSerialization
	{
		/// <summary>
		/// The mask of the properties a preset holds, or null for every persisted property. The mask mirrors
		/// the property paths as elements (&lt;DisplayLayout&gt;&lt;RowStyleDefault/&gt;&lt;/DisplayLayout&gt;);
		/// an element without children takes in the whole property; a <c>type</c> attribute
		/// (Appearance / Behavior) limits the element to presets of that type.
		/// </summary>
		XmlDocument FilterDocument { get; }
	}
	#endregion //ISupportPresetSerialization

	#region PresetType
	/// <summary>
	/// Which settings a preset holds.
	/// </summary>
	public enum PresetType
	{
		/// <summary>Every persisted setting.</summary>
		All,
		/// <summary>The look: styles, colors, sizes, images.</summary>
		Appearance,
		/// <summary>Everything that is not appearance.</summary>
		Behavior
	}
	#endregion //PresetType

	#region Serializer
	/// <summary>
	/// Saves the persisted public properties of an object, recursively, as xml elements (a preset) and loads
	/// them back.
	/// </summary>
	public static class Serializer
	{
		private const string RootElement = "Preset";
		private const string PropertiesElement = "Properties";

		#region SavePreset

		/// <summary>
		/// Saves a preset of <paramref name="obj"/> to the file at <paramref name="filePath"/>.
		/// </summary>
		public static void SavePreset( ISupportPresetSerialization obj, string filePath, string name, string description, PresetType presetType )
		{
			using ( XmlWriter writer = XmlWriter.Create( filePath, WriterSettings() ) )
				SavePreset( obj, writer, name, description, presetType );
		}

		/// <summary>
		/// Saves a preset of <paramref name="obj"/> to the text writer.
		/// </summary>
		public static void SavePreset( ISupportPresetSerialization obj, TextWriter textWriter, string name, string description, PresetType presetType )
		{
			using ( XmlWriter writer = XmlWriter.Create( textWriter, WriterSettings() ) )
				SavePreset( obj, writer, name, description, presetType );
		}

		/// <summary>
		/// Saves a preset of <paramref name="obj"/> to the stream.
		/// </summary>
		public static void SavePreset( ISupportPresetSerialization obj, Stream stream, string name, string description, PresetType presetType )
		{
			using ( XmlWriter writer = XmlWriter.Create( stream, WriterSettings() ) )
				SavePreset( obj, writer, name, description, presetType );
		}

		private static XmlWriterSettings WriterSettings()
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			settings.CloseOutput = false;
			return settings;
		}

		private static void SavePreset( ISupportPresetSerialization obj, XmlWriter writer, string name, string description, PresetType presetType )
		{
			if ( null == obj )
				throw new ArgumentNullException( "obj" );

			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement( RootElement );
			root.SetAttribute( "name", name ?? String.Empty );
			root.SetAttribute( "description", description ?? String.Empty );
			root.SetAttribute( "type", presetType.ToString() );
			root.SetAttribute( "control", obj.GetType().FullName );
			doc.AppendChild( root );

			XmlElement properties = doc.CreateElement( PropertiesElement );
			root.AppendChild( properties );

			XmlDocument filter = obj.FilterDocument;
			WriteObject( obj, properties, null != filter ? filter.DocumentElement : null, presetType, new ArrayList() );

			doc.Save( writer );
		}

		// writes the persisted properties of value as child elements of parent.
		private static void WriteObject( object value, XmlElement parent, XmlElement mask, PresetType presetType, ArrayList path )
		{
			path.Add( value );
			foreach ( PropertyDescriptor prop in TypeDescriptor.GetProperties( value ) )
			{
				XmlElement childMask;
				if ( ! Include( prop, mask, presetType, out childMask ) )
					continue;

				object propValue = prop.GetValue( value );
				if ( IsContent( prop ) )
				{
					if ( null == propValue || path.Contains( propValue ) )
						continue;

					XmlElement element = parent.OwnerDocument.CreateElement( prop.Name );
					WriteObject( propValue, element, childMask, IsAppearanceType( prop.PropertyType ) ? PresetType.All : presetType, path );
					if ( element.HasChildNodes )
						parent.AppendChild( element );
				}
				else if ( IsSimple( prop ) && prop.ShouldSerializeValue( value ) && null != propValue )
				{
					XmlElement element = parent.OwnerDocument.CreateElement( prop.Name );
					element.InnerText = prop.Converter.ConvertToInvariantString( propValue );
					parent.AppendChild( element );
				}
			}
			path.RemoveAt( path.Count - 1 );
		}

		#endregion //SavePreset

		#region LoadPreset

		/// <summary>
		/// Loads the preset in the file at <paramref name="filePath"/> into <paramref name="obj"/>; with
		/// <paramref name="reset"/> the preset's properties are first set back to their defaults.
		/// </summary>
		public static void LoadPreset( ISupportPresetSerialization obj, string filePath, bool reset )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( filePath );
			LoadPreset( obj, doc, reset );
		}

		/// <summary>
		/// Loads the preset held in the stream into <paramref name="obj"/>.
		/// </summary>
		public static void LoadPreset( ISupportPresetSerialization obj, Stream stream, bool reset )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( stream );
			LoadPreset( obj, doc, reset );
		}

		/// <summary>
		/// Loads the preset read from the text reader into <paramref name="obj"/>.
		/// </summary>
		public static void LoadPreset( ISupportPresetSerialization obj, TextReader reader, bool reset )
		{
			XmlDocument doc = new XmlDocument();
			doc.Load( reader );
			LoadPreset( obj, doc, reset );
		}

		private static void LoadPreset( ISupportPresetSerialization obj, XmlDocument doc, bool reset )
		{
			if ( null == obj )
				throw new ArgumentNullException( "obj" );

			// Check the whole preset before changing anything, so that an invalid preset leaves obj unchanged.
			XmlElement root = doc.DocumentElement;
			XmlElement properties = null != root && RootElement == root.Name ? root[PropertiesElement] : null;
			if ( null == properties )
				throw new ArgumentException( "The xml is not a preset: it has no <" + RootElement + "><" + PropertiesElement + "> element." );

			XmlDocument filter = obj.FilterDocument;
			XmlElement mask = null != filter ? filter.DocumentElement : null;

			List<KeyValuePair<PropertyDescriptor, object>> assignments = new List<KeyValuePair<PropertyDescriptor, object>>();
			List<object> owners = new List<object>();
			ReadObject( obj, properties, mask, owners, assignments );

			if ( reset )
				ResetObject( obj, mask, new ArrayList() );

			for ( int i = 0; i < assignments.Count; i++ )
				assignments[i].Key.SetValue( owners[i], assignments[i].Value );
		}

		// converts the elements below parent into property assignments on value.
		private static void ReadObject( object value, XmlElement parent, XmlElement mask, List<object> owners, List<KeyValuePair<PropertyDescriptor, object>> assignments )
		{
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties( value );
			foreach ( XmlNode node in parent.ChildNodes )
			{
				XmlElement element = node as XmlElement;
				if ( null == element )
					continue;

				PropertyDescriptor prop = props.Find( element.Name, false );
				XmlElement childMask;
				if ( null == prop || ! Include( prop, mask, PresetType.All, out childMask ) )
					continue;

				if ( IsContent( prop ) )
				{
					object propValue = prop.GetValue( value );
					if ( null != propValue )
						ReadObject( propValue, element, childMask, owners, assignments );
				}
				else if ( IsSimple( prop ) )
				{
					owners.Add( value );
					assignments.Add( new KeyValuePair<PropertyDescriptor, object>( prop, prop.Converter.ConvertFromInvariantString( element.InnerText ) ) );
				}
			}
		}

		// sets the persisted properties of value back to their defaults.
		private static void ResetObject( object value, XmlElement mask, ArrayList path )
		{
			path.Add( value );
			foreach ( PropertyDescriptor prop in TypeDescriptor.GetProperties( value ) )
			{
				XmlElement childMask;
				if ( ! Include( prop, mask, PresetType.All, out childMask ) )
					continue;

				if ( IsContent( prop ) )
				{
					object propValue = prop.GetValue( value );
					if ( null != propValue && ! path.Contains( propValue ) )
						ResetObject( propValue, childMask, path );
				}
				else if ( IsSimple( prop ) && prop.CanResetValue( value ) )
					prop.ResetValue( value );
			}
			path.RemoveAt( path.Count - 1 );
		}

		#endregion //LoadPreset

		#region Property rules

		// A property is persisted unless it is hidden from serialization or not themeable (ID, data source,
		// view state switches: what a skin may not set either). With a mask it must appear in the mask; the
		// preset type keeps the appearance or the behavior properties only.
		private static bool Include( PropertyDescriptor prop, XmlElement mask, PresetType presetType, out XmlElement childMask )
		{
			childMask = null;
			if ( DesignerSerializationVisibility.Hidden == prop.SerializationVisibility )
				return false;

			ThemeableAttribute themeable = (ThemeableAttribute)prop.Attributes[typeof( ThemeableAttribute )];
			if ( null != themeable && ! themeable.Themeable )
				return false;

			if ( null != mask )
			{
				if ( ! mask.HasChildNodes )
					return true;

				childMask = mask[prop.Name];
				if ( null == childMask )
					return false;

				string type = childMask.GetAttribute( "type" );
				if ( PresetType.All != presetType && type.Length > 0 )
					return String.Equals( type, presetType.ToString(), StringComparison.OrdinalIgnoreCase );
			}

			if ( PresetType.All == presetType || IsContent( prop ) && ! IsAppearanceType( prop.PropertyType ) )
				return true;

			return ( PresetType.Appearance == presetType ) == IsAppearance( prop );
		}

		// an object whose own properties are written (DisplayLayout, styles, images), not a collection.
		private static bool IsContent( PropertyDescriptor prop )
		{
			return DesignerSerializationVisibility.Content == prop.SerializationVisibility
				&& ! typeof( IEnumerable ).IsAssignableFrom( prop.PropertyType );
		}

		// a read/write value the property's converter writes as text.
		private static bool IsSimple( PropertyDescriptor prop )
		{
			TypeConverter converter = prop.Converter;
			return ! prop.IsReadOnly && null != converter
				&& converter.CanConvertTo( typeof( string ) ) && converter.CanConvertFrom( typeof( string ) );
		}

		private static bool IsAppearance( PropertyDescriptor prop )
		{
			string category = prop.Category;
			return IsAppearanceType( prop.PropertyType )
				|| "Appearance" == category || "LC_Appearance" == category;
		}

		private static bool IsAppearanceType( Type type )
		{
			return typeof( System.Web.UI.WebControls.Style ).IsAssignableFrom( type )
				|| typeof( System.Web.UI.WebControls.FontInfo ).IsAssignableFrom( type )
				|| typeof( System.Drawing.Color ) == type
				|| typeof( System.Web.UI.WebControls.Unit ) == type;
		}

		#endregion //Property rules
	}
	#endregion //Serializer
}
