namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System.ComponentModel;
	using System.Xml;

	#endregion //Using directives

	#region XmlRead Class
	/// <summary>
	/// Reads the layout XML written by <see cref="XmlWrite"/> back into an UltraGridLayout
	/// (UltraGridLayout.LoadLayout). Bands and columns are matched by key, else by position, and
	/// created when missing; row data replaces the rows of the grid.
	/// </summary>
	internal class XmlRead
	{
		#region LoadLayout
		/// <summary>
		/// Applies the sections of the layout XML that are asked for.
		/// </summary>
		public void LoadLayout(UltraGridLayout layout, XmlTextReader reader, bool bReadStyles, bool bReadBehaviors, bool bReadColumns, bool bReadData)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.Load(reader);

			XmlElement root = document.DocumentElement;
			if (root == null || root.Name != XmlWrite.LayoutElement)
				return;

			foreach (XmlNode node in root.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					continue;
				switch (element.Name)
				{
					case XmlWrite.BehaviorsElement:
						if (bReadBehaviors)
							ApplyAttributes(layout, element);
						break;
					case XmlWrite.StylesElement:
						if (bReadStyles)
							ApplyStyles(layout, element);
						break;
					case XmlWrite.BandsElement:
						if (bReadColumns)
							this.ReadBands(layout, element, bReadStyles);
						break;
					case XmlWrite.RowsElement:
						if (bReadData)
						{
							layout.Rows.Clear();
							this.ReadRows(layout, layout.Rows, element, 0);
						}
						break;
				}
			}
		}
		#endregion

		#region Helpers

		// sets the property a path such as "Pager-PageSize" names, from its invariant string
		private static void SetProperty(object obj, string path, string value)
		{
			string[] names = path.Split(XmlWrite.PathSeparator);
			object target = obj;
			for (int i = 0; i < names.Length - 1 && target != null; i++)
			{
				PropertyDescriptor sub = TypeDescriptor.GetProperties(target)[names[i]];
				target = sub == null ? null : sub.GetValue(target);
			}
			if (target == null)
				return;
			PropertyDescriptor prop = TypeDescriptor.GetProperties(target)[names[names.Length - 1]];
			if (prop == null || !XmlWrite.IsSimple(prop))
				return;
			prop.SetValue(target, prop.Converter.ConvertFromInvariantString(value));
		}

		private static void ApplyAttributes(object obj, XmlElement element)
		{
			foreach (XmlAttribute attribute in element.Attributes)
				SetProperty(obj, attribute.Name, attribute.Value);
		}

		private static void ApplyStyles(object owner, XmlElement stylesElement)
		{
			foreach (XmlNode node in stylesElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null)
					continue;
				PropertyDescriptor prop = TypeDescriptor.GetProperties(owner)[element.Name];
				if (prop == null || !XmlWrite.IsStyle(prop))
					continue;
				object style = prop.GetValue(owner);
				if (style != null)
					ApplyAttributes(style, element);
			}
		}

		private void ReadBands(UltraGridLayout layout, XmlElement bandsElement, bool bReadStyles)
		{
			int index = 0;
			foreach (XmlNode node in bandsElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null || element.Name != XmlWrite.BandElement)
					continue;

				string key = element.GetAttribute(XmlWrite.KeyAttribute);
				int found = key.Length > 0 ? layout.Bands.IndexOf(key) : -1;
				UltraGridBand band = found >= 0 ? layout.Bands[found] : null;
				if (band == null && index < layout.Bands.Count)
					band = layout.Bands[index];
				if (band == null)
				{
					band = new UltraGridBand(layout.IsTrackingViewState);
					layout.Bands.Add(band);
				}
				index++;

				ApplyAttributes(band, element);
				foreach (XmlNode child in element.ChildNodes)
				{
					XmlElement childElement = child as XmlElement;
					if (childElement == null)
						continue;
					if (childElement.Name == XmlWrite.StylesElement && bReadStyles)
						ApplyStyles(band, childElement);
					else if (childElement.Name == XmlWrite.ColumnsElement)
						this.ReadColumns(band, childElement, bReadStyles);
				}
			}
		}

		private void ReadColumns(UltraGridBand band, XmlElement columnsElement, bool bReadStyles)
		{
			int index = 0;
			foreach (XmlNode node in columnsElement.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if (element == null || element.Name != XmlWrite.ColumnElement)
					continue;

				string key = element.GetAttribute(XmlWrite.KeyAttribute);
				UltraGridColumn column = key.Length > 0 ? band.Columns.FromKey(key) : null;
				if (column == null && key.Length == 0 && index < band.Columns.Count)
					column = band.Columns[index];
				if (column == null)
					column = band.Columns[band.Columns.Add(key)];
				index++;

				ApplyAttributes(column, element);
				if (bReadStyles)
				{
					foreach (XmlNode child in element.ChildNodes)
					{
						XmlElement childElement = child as XmlElement;
						if (childElement != null && childElement.Name == XmlWrite.StylesElement)
							ApplyStyles(column, childElement);
					}
				}
			}
		}

		private void ReadRows(UltraGridLayout layout, RowsCollection rows, XmlElement rowsElement, int bandIndex)
		{
			if (bandIndex >= layout.Bands.Count)
				return;
			UltraGridBand band = layout.Bands[bandIndex];

			foreach (XmlNode node in rowsElement.ChildNodes)
			{
				XmlElement rowElement = node as XmlElement;
				if (rowElement == null || rowElement.Name != XmlWrite.RowElement)
					continue;

				UltraGridRow row = new UltraGridRow(layout.IsTrackingViewState);
				for (int i = 0; i < band.Columns.Count; i++)
					row.Cells.Add(new UltraGridCell());

				XmlElement childRows = null;
				int position = 0;
				foreach (XmlNode child in rowElement.ChildNodes)
				{
					XmlElement element = child as XmlElement;
					if (element == null)
						continue;
					if (element.Name == XmlWrite.RowsElement)
					{
						childRows = element;
						continue;
					}
					if (element.Name != XmlWrite.CellElement)
						continue;

					string key = element.GetAttribute(XmlWrite.KeyAttribute);
					UltraGridColumn column = key.Length > 0 ? band.Columns.FromKey(key)
						: ( position < band.Columns.Count ? band.Columns[position] : null );
					position++;
					if (column == null)
						continue;
					row.Cells[column.Index].Value = element.GetAttribute(XmlWrite.NullAttribute) == "true"
						? null
						: column.ConvertToType(element.InnerText);
				}

				row.setParentCollection(rows);
				rows.Add(row, true, true);

				if (childRows != null && bandIndex + 1 < layout.Bands.Count)
					this.ReadRows(layout, row.Rows, childRows, bandIndex + 1);
			}
		}

		#endregion
	}
	#endregion
}
