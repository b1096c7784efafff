namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Reflection;
	using System.Web.UI;
	using System.Xml;

	#endregion //Using directives

	#region XmlWrite Class
	/// <summary>
	/// Writes the layout XML of UltraGridLayout.SaveLayout:
	/// &lt;UltraGridLayout&gt; with the sections Behaviors (layout properties as attributes; properties of
	/// sub-objects such as the pager as "Pager-PageSize"), Styles (one element per set style), Bands (bands
	/// with their properties, styles and columns) and Rows (cell values, child rows nested).
	/// <see cref="XmlRead"/> reads the same format.
	/// </summary>
	internal class XmlWrite
	{
		#region Element names
		internal const string LayoutElement = "UltraGridLayout";
		internal const string BehaviorsElement = "Behaviors";
		internal const string StylesElement = "Styles";
		internal const string BandsElement = "Bands";
		internal const string BandElement = "Band";
		internal const string ColumnsElement = "Columns";
		internal const string ColumnElement = "Column";
		internal const string RowsElement = "Rows";
		internal const string RowElement = "Row";
		internal const string CellElement = "Cell";
		internal const string KeyAttribute = "Key";
		internal const string NullAttribute = "Null";
		// separates the property names of a path such as "Pager-PageSize" or "Font-Bold"
		internal const char PathSeparator = '-';
		// how deep sub-objects are followed
		private const int MaxDepth = 2;
		#endregion

		#region Property classification (shared with XmlRead)

		/// <summary>True for style-typed properties.</summary>
		internal static bool IsStyle(PropertyDescriptor prop)
		{
			return typeof(System.Web.UI.WebControls.Style).IsAssignableFrom(prop.PropertyType);
		}

		/// <summary>True for persisted properties that convert to and from a string.</summary>
		internal static bool IsSimple(PropertyDescriptor prop)
		{
			return !prop.IsReadOnly && prop.IsBrowsable && !IsStyle(prop)
				&& prop.SerializationVisibility == DesignerSerializationVisibility.Visible
				&& prop.Converter != null
				&& prop.Converter.CanConvertTo(typeof(string)) && prop.Converter.CanConvertFrom(typeof(string));
		}

		/// <summary>True for persisted sub-objects (pager, boxes, headers, fonts ...) whose properties are written with a path.</summary>
		internal static bool IsSubObject(PropertyDescriptor prop)
		{
			PersistenceModeAttribute mode = (PersistenceModeAttribute)prop.Attributes[typeof(PersistenceModeAttribute)];
			return prop.IsBrowsable && !IsStyle(prop)
				&& ( prop.SerializationVisibility == DesignerSerializationVisibility.Content
					|| ( mode != null && mode.Mode == PersistenceMode.InnerProperty ) )
				&& prop.PropertyType != typeof(string)
				&& !typeof(IEnumerable).IsAssignableFrom(prop.PropertyType);
		}

		#endregion

		#region SaveLayout
		/// <summary>
		/// Writes the layout, and as asked its styles, behaviours, bands and columns, and row data.
		/// </summary>
		public void SaveLayout(UltraGridLayout layout, XmlTextWriter writer, bool bWriteStyles, bool bWriteBehaviors, bool bWriteColumns, bool bWriteData)
		{
			writer.WriteStartElement(LayoutElement);

			if (bWriteBehaviors)
			{
				writer.WriteStartElement(BehaviorsElement);
				WriteAttributes(writer, CollectProperties(layout));
				writer.WriteEndElement();
			}

			if (bWriteStyles)
				this.WriteStyles(writer, layout);

			if (bWriteColumns)
			{
				writer.WriteStartElement(BandsElement);
				for (int i = 0; i < layout.Bands.Count; i++)
					this.WriteBand(writer, layout.Bands[i], bWriteStyles);
				writer.WriteEndElement();
			}

			if (bWriteData)
				this.WriteRows(writer, layout.Rows);

			writer.WriteEndElement();
		}
		#endregion

		#region Helpers

		// the persisted simple properties of an object, sub-object properties with a path prefix
		private static List<KeyValuePair<string, string>> CollectProperties(object obj)
		{
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			CollectProperties(obj, string.Empty, 0, list);
			return list;
		}

		private static void CollectProperties(object obj, string prefix, int depth, List<KeyValuePair<string, string>> list)
		{
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(obj))
			{
				if (IsSimple(prop))
				{
					if (!prop.ShouldSerializeValue(obj))
						continue;
					string value = prop.Converter.ConvertToInvariantString(prop.GetValue(obj));
					if (value != null && value.Length > 0)
						list.Add(new KeyValuePair<string, string>(prefix + prop.Name, value));
				}
				else if (depth < MaxDepth && IsSubObject(prop))
				{
					object sub = prop.GetValue(obj);
					if (sub != null)
						CollectProperties(sub, prefix + prop.Name + PathSeparator, depth + 1, list);
				}
			}
		}

		private static void WriteAttributes(XmlTextWriter writer, List<KeyValuePair<string, string>> attributes)
		{
			foreach (KeyValuePair<string, string> pair in attributes)
				writer.WriteAttributeString(pair.Key, pair.Value);
		}

		// true when the owner reports through a Has<Name> property that the style was never created
		private static bool StyleNotCreated(object owner, string name)
		{
			PropertyInfo has = owner.GetType().GetProperty("Has" + name,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return has != null && has.PropertyType == typeof(bool) && has.GetIndexParameters().Length == 0
				&& !(bool)has.GetValue(owner, null);
		}

		private void WriteStyles(XmlTextWriter writer, object owner)
		{
			writer.WriteStartElement(StylesElement);
			foreach (PropertyDescriptor prop in TypeDescriptor.GetProperties(owner))
			{
				if (!IsStyle(prop) || !prop.IsBrowsable
					|| prop.SerializationVisibility == DesignerSerializationVisibility.Hidden
					|| StyleNotCreated(owner, prop.Name))
					continue;
				object style = prop.GetValue(owner);
				if (style == null)
					continue;
				List<KeyValuePair<string, string>> attributes = CollectProperties(style);
				if (attributes.Count == 0)
					continue;
				writer.WriteStartElement(prop.Name);
				WriteAttributes(writer, attributes);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}

		private void WriteBand(XmlTextWriter writer, UltraGridBand band, bool bWriteStyles)
		{
			writer.WriteStartElement(BandElement);
			WriteAttributes(writer, CollectProperties(band));
			if (bWriteStyles)
				this.WriteStyles(writer, band);

			writer.WriteStartElement(ColumnsElement);
			for (int i = 0; i < band.Columns.Count; i++)
			{
				UltraGridColumn column = band.Columns[i];
				writer.WriteStartElement(ColumnElement);
				WriteAttributes(writer, CollectProperties(column));
				if (bWriteStyles)
					this.WriteStyles(writer, column);
				writer.WriteEndElement();
			}
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		private void WriteRows(XmlTextWriter writer, RowsCollection rows)
		{
			writer.WriteStartElement(RowsElement);
			this.WriteRowsContent(writer, rows);
			writer.WriteEndElement();
		}

		private void WriteRowsContent(XmlTextWriter writer, RowsCollection rows)
		{
			for (int i = 0; i < rows.Count; i++)
			{
				UltraGridRow row = rows[i];

				// group-by rows hold no data of their own: write the data rows under them
				if (row is GroupByRow)
				{
					this.WriteRowsContent(writer, row.Rows);
					continue;
				}

				writer.WriteStartElement(RowElement);
				for (int j = 0; j < row.Cells.Count; j++)
				{
					UltraGridCell cell = row.Cells[j];
					writer.WriteStartElement(CellElement);
					if (cell.Column != null && cell.Column.Key != null)
						writer.WriteAttributeString(KeyAttribute, cell.Column.Key);
					if (cell.Value == null || cell.Value is DBNull)
						writer.WriteAttributeString(NullAttribute, "true");
					else
						writer.WriteString(Convert.ToString(cell.Value, UltraWebGrid.USCulture));
					writer.WriteEndElement();
				}
				if (row.HasChildRows)
					this.WriteRows(writer, row.Rows);
				writer.WriteEndElement();
			}
		}

		#endregion
	}
	#endregion
}
