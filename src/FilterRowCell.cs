/*
 * Renders one cell of a grid's filter row as an HTML td that holds an operator button with an
 * icon, followed by a span showing the current filter value. Render and GenerateAttributes both
 * read the row's current filter scope and use only the first condition of this column's filter,
 * ignoring filters whose conditions include an All condition. The operator picked there drives two
 * parallel switches: one gives the image URL and the other the image object whose alternate text
 * is used, so the two must map operators identically. An operator missing from those switches
 * makes rendering throw NotSupportedException.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Xml.Serialization;
using Infragistics.WebUI.Shared;
namespace Infragistics.WebUI.UltraWebGrid
{
	/// <summary>
	/// A Cell in the filter row.
	/// </summary>
	/// <seealso cref="Infragistics.WebUI.UltraWebGrid.UltraGridCell" />
	public class FilterRowCell : UltraGridCell, IRenderable
	{
		void IRenderable.Render(HtmlTextWriter stream)
		{
			UltraGridColumn col = this.Column;
			UltraGridBand band = col.Band;
			UltraGridLayout layout = band.Layout;
			RenderDHTMLGrid renderer = (RenderDHTMLGrid)layout.Grid.getRenderer(false);
			// Server-only columns emit no markup at all, not even an empty td.
			if (col.ServerOnly)
				return;
			// render the cell as usual if it's not a grouped column
			if (col.IsGroupByColumn && layout.ViewType == ViewType.OutlookGroupBy && band.GroupByColumnsHiddenResolved != GroupByColumnsHidden.No && (!(band.SortedColumns.IndexOf(col) == band.SortedColumns.Count - 1 && band.GrouppedColumnsCount() == band.Columns.Count)))
				return;
			// Alignment is set before RenderCommonHtml so it is already in place when the cell's
			// common attributes are written.
			this.Style.HorizontalAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
			// WriteBeginTag leaves "<td" open, so the attributes from RenderCommonHtml land inside
			// the tag until the ">" written after the icon is chosen.
			stream.WriteBeginTag("td");
			this.RenderCommonHtml(stream);
			// get the filter comparison operator for the cell's value
			FilterComparisionOperator displayOp = this.Column.FilterOperatorDefaultValue;
			// Stays null when no usable filter exists, which leaves the span empty rather than
			// filled with a non-breaking space.
			string displayValue = null;
			ColumnFiltersCollection currentFilterValues = this.Row.CurrentFilterScope;
			if (currentFilterValues != null && currentFilterValues.Count > 0)
			{
				ColumnFilter columnFilter = currentFilterValues.GetFilterByColumn(this.Column);
				// Only the first condition is shown; a filter containing an All condition falls
				// back to the column's default operator and no text.
				if ((columnFilter != null) &&
					(columnFilter.HasFilterConditions) &&
					(columnFilter.FilterConditions.Count > 0) &&
					(!columnFilter.FilterConditions.ContainsAllCondition))
				{
					// The compare value is formatted by the column and made browser-friendly, and
					// its leading and trailing spaces are replaced with the column's multiline
					// setting taken into account.
					string val = this.Column.GetFormattedText(columnFilter.FilterConditions[0].CompareValue);

					displayValue = renderer.ReplaceLeadTrailSpaces(col.ConvertToBrowserFriendly(val), (col.CellMultiline == CellMultiline.Yes));
					displayOp = columnFilter.FilterConditions[0].ComparisonOperator;
				}
			}

			Infragistics.WebUI.WebControls.SimpleImage selectedImage = this.GetFilterIconImage(displayOp);

			stream.Write(">");

			stream.WriteBeginTag("button");
			// Joins the layout-wide class name and this band's own class name with a space, so
			// both sets of CSS rules apply.
			stream.WriteAttribute("class", Band.Layout.FilterOptionsDefault.GetFilterOperandButtonClassName() + " " + Band.FilterOptions.GetFilterOperandButtonClassName());
			// The operator's alternate text is repeated as a title only for Firefox clients.
			if (layout.Grid.Client.IsFirefox)
				stream.WriteAttribute("title", selectedImage.AlternateText);
			stream.WriteAttribute("style", "height:100%;padding:0px");
			// Without row filtering the button gets no client handlers and is written as disabled
			// with the value "True".
			if (this.Column.AllowRowFiltering)
			{
				stream.WriteAttribute("onclick", "igtbl_filterTypeSelect(event);");
				stream.WriteAttribute("onkeydown", "igtbl_filterTypeKeyDown(event);");
			}
			else
				stream.WriteAttribute("disabled", true.ToString());
			stream.Write(">");

			// The image tag is never closed and sits inside the button.
			stream.WriteBeginTag("image");
			stream.WriteAttribute("src", this.GetFilterIconImageUrl(displayOp));
			stream.WriteAttribute("alt", selectedImage.AlternateText);
			// The operator's integer value is exposed on the image so client script can read the
			// current operator.
			stream.WriteAttribute("operator", ((int)displayOp).ToString());
			stream.Write(">");

			stream.WriteEndTag("button");

			stream.WriteBeginTag("span");
			stream.WriteAttribute("style", "WHITE-SPACE: nowrap;display:inline-block;overflow:hidden;text-overflow:ellipsis;");
			stream.Write(">");
			// Three outcomes: null writes nothing, an empty string writes a non-breaking space,
			// and any other text is written as is.
			if (displayValue != null)
			{
				if (displayValue.Length > 0)
					stream.Write(displayValue);
				else
					stream.Write("&nbsp;");
			}
			stream.WriteEndTag("span");

			stream.WriteEndTag("td");
		}

		/// <summary>
		/// Returns the resolved icon URL for an operator; All, Empty, NotEmpty and Equals all share
		/// the equals icon.
		/// </summary>
		internal string GetFilterIconImageUrl(FilterComparisionOperator displayOp)
		{
			switch (displayOp)
			{
				case FilterComparisionOperator.All:
				case FilterComparisionOperator.Empty:
				case FilterComparisionOperator.NotEmpty:
				case FilterComparisionOperator.Equals:
					return Band.Layout.Images.FilterEqualsImageResolved;
				case FilterComparisionOperator.NotEquals:
					return Band.Layout.Images.FilterNotEqualsImageResolved;
				case FilterComparisionOperator.Like:
					return Band.Layout.Images.FilterLikeImageResolved;
				case FilterComparisionOperator.NotLike:
					return Band.Layout.Images.FilterNotLikeImageResolved;
				case FilterComparisionOperator.GreaterThan:
					return Band.Layout.Images.FilterGreaterThanImageResolved;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return Band.Layout.Images.FilterGreaterThanEqualsImageResolved;
				case FilterComparisionOperator.LessThan:
					return Band.Layout.Images.FilterLessThanImageResolved;
				case FilterComparisionOperator.LessThanOrEqualTo:
					return Band.Layout.Images.FilterLessThanEqualsImageResolved;
				case FilterComparisionOperator.Contains:
					return Band.Layout.Images.FilterContainsImageResolved;
				case FilterComparisionOperator.DoesNotContain:
					return Band.Layout.Images.FilterDoesNotContainImageResolved;
				case FilterComparisionOperator.StartsWith:
					return Band.Layout.Images.FilterStartsWithImageResolved;
				case FilterComparisionOperator.DoesNotStartWith:
					return Band.Layout.Images.FilterDoesNotStartWithImageResolved;
				case FilterComparisionOperator.EndsWith:
					return Band.Layout.Images.FilterEndsWithImageResolved;
				case FilterComparisionOperator.DoesNotEndWith:
					return Band.Layout.Images.FilterDoesNotEndWithImageResolved;
				default:
					throw new NotSupportedException("This FilterOption does not have an image");
			}
		}

		/// <summary>
		/// Returns the image object used for its alternate text, with the same mapping as
		/// GetFilterIconImageUrl; for example, NotEmpty yields FilterEqualsImage.
		/// </summary>
		internal Infragistics.WebUI.WebControls.SimpleImage GetFilterIconImage(FilterComparisionOperator displayOp)
		{

			switch (displayOp)
			{
				case FilterComparisionOperator.All:
				case FilterComparisionOperator.Empty:
				case FilterComparisionOperator.NotEmpty:
				case FilterComparisionOperator.Equals:
					return Band.Layout.Images.FilterEqualsImage;
				case FilterComparisionOperator.NotEquals:
					return Band.Layout.Images.FilterNotEqualsImage;
				case FilterComparisionOperator.Like:
					return Band.Layout.Images.FilterLikeImage;
				case FilterComparisionOperator.NotLike:
					return Band.Layout.Images.FilterNotLikeImage;
				case FilterComparisionOperator.GreaterThan:
					return Band.Layout.Images.FilterGreaterThanImage;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return Band.Layout.Images.FilterGreaterThanEqualsImage;
				case FilterComparisionOperator.LessThan:
					return Band.Layout.Images.FilterLessThanImage;
				case FilterComparisionOperator.LessThanOrEqualTo:
					return Band.Layout.Images.FilterLessThanEqualsImage;
				case FilterComparisionOperator.Contains:
					return Band.Layout.Images.FilterContainsImage;
				case FilterComparisionOperator.DoesNotContain:
					return Band.Layout.Images.FilterDoesNotContainImage;
				case FilterComparisionOperator.StartsWith:
					return Band.Layout.Images.FilterStartsWithImage;
				case FilterComparisionOperator.DoesNotStartWith:
					return Band.Layout.Images.FilterDoesNotStartWithImage;
				case FilterComparisionOperator.EndsWith:
					return Band.Layout.Images.FilterEndsWithImage;
				case FilterComparisionOperator.DoesNotEndWith:
					return Band.Layout.Images.FilterDoesNotEndWithImage;
				default:
					throw new NotSupportedException("This FilterOption does not have an image");
			}
		}

		/// <summary>
		/// Copies the first condition's compare value into Value before the base class builds the
		/// attributes, so those attributes reflect the active filter; without a usable filter,
		/// Value is left unchanged.
		/// </summary>
		internal override void GenerateAttributes()
		{
			ColumnFiltersCollection currentFilterValues = this.Row.CurrentFilterScope;
			if (currentFilterValues != null && currentFilterValues.Count > 0)
			{
				ColumnFilter columnFilter = currentFilterValues.GetFilterByColumn(this.Column);
				if ((columnFilter != null) &&
					(columnFilter.HasFilterConditions) &&
					(columnFilter.FilterConditions.Count > 0) &&
					(!columnFilter.FilterConditions.ContainsAllCondition))
				{
					this.Value = columnFilter.FilterConditions[0].CompareValue;
				}
			}

			base.GenerateAttributes();
		}
	}
}
