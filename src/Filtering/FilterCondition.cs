namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Globalization;
	using System.Text;
	using System.Text.RegularExpressions;

	#endregion //Using directives

	#region FilterCondition Class
	/// <summary>
	/// A single filter condition: a comparison operator and the value cells are compared against.
	/// </summary>
	[Serializable]
	public class FilterCondition
	{
		private FilterComparisionOperator comparisonOperator = FilterComparisionOperator.Equals;
		private object compareValue = null;

		#region Constructors
		/// <summary>
		/// Constructor for the FilterCondition class
		/// </summary>
		public FilterCondition()
		{}

		/// <summary>
		/// Creates a condition with the given operator and compare value.
		/// </summary>
		/// <param name="comparisonOperator">The operator used to compare cells.</param>
		/// <param name="compareValue">The value cells are compared against.</param>
		public FilterCondition(FilterComparisionOperator comparisonOperator, string compareValue)
		{
			this.comparisonOperator = comparisonOperator;
			this.compareValue = compareValue;
		}
		#endregion

		#region Properties
		/// <summary>
		/// The operator used to compare a cell's value with the CompareValue.
		/// </summary>
		public FilterComparisionOperator ComparisonOperator
		{
			get { return this.comparisonOperator; }
			set { this.comparisonOperator = value; }
		}

		/// <summary>
		/// The value that cells are compared against.
		/// </summary>
		public object CompareValue
		{
			get { return this.compareValue; }
			set { this.compareValue = value; }
		}
		#endregion

		#region MeetsCriteria
		/// <summary>
		/// Returns true if the cell satisfies this condition.
		/// </summary>
		/// <param name="cell">The cell to test.</param>
		internal bool MeetsCriteria(UltraGridCell cell)
		{
			if (cell == null)
				return this.MeetsCriteria(null, null, null);
			return this.MeetsCriteria(cell.Value, cell.Text, cell.Column);
		}

		/// <summary>
		/// Returns true if the value (and its display text) satisfies this condition.
		/// </summary>
		internal bool MeetsCriteria(object value, string text, UltraGridColumn column)
		{
			if (value is DBNull)
				value = null;

			bool caseSensitive = column != null && column.FilterComparisonTypeResolved == FilterComparisonType.CaseSensitive;
			bool isEmpty = value == null || (value is string && ((string)value).Length == 0);

			switch (this.comparisonOperator)
			{
				case FilterComparisionOperator.All:
					return true;
				case FilterComparisionOperator.Empty:
					return isEmpty;
				case FilterComparisionOperator.NotEmpty:
					return !isEmpty;
			}

			object cv = this.compareValue;
			if (cv is DBNull)
				cv = null;

			string s = text != null ? text : (value == null ? string.Empty : value.ToString());
			string c = cv == null ? string.Empty : cv.ToString();
			if (!caseSensitive)
			{
				s = s.ToLower(CultureInfo.CurrentCulture);
				c = c.ToLower(CultureInfo.CurrentCulture);
			}

			switch (this.comparisonOperator)
			{
				case FilterComparisionOperator.Equals:
					return Compare(value, cv, caseSensitive) == 0;
				case FilterComparisionOperator.NotEquals:
					return Compare(value, cv, caseSensitive) != 0;
				case FilterComparisionOperator.GreaterThan:
					return !isEmpty && Compare(value, cv, caseSensitive) > 0;
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return !isEmpty && Compare(value, cv, caseSensitive) >= 0;
				case FilterComparisionOperator.LessThan:
					return !isEmpty && Compare(value, cv, caseSensitive) < 0;
				case FilterComparisionOperator.LessThanOrEqualTo:
					return !isEmpty && Compare(value, cv, caseSensitive) <= 0;
				case FilterComparisionOperator.StartsWith:
					return s.StartsWith(c, StringComparison.Ordinal);
				case FilterComparisionOperator.DoesNotStartWith:
					return !s.StartsWith(c, StringComparison.Ordinal);
				case FilterComparisionOperator.EndsWith:
					return s.EndsWith(c, StringComparison.Ordinal);
				case FilterComparisionOperator.DoesNotEndWith:
					return !s.EndsWith(c, StringComparison.Ordinal);
				case FilterComparisionOperator.Contains:
					return s.IndexOf(c, StringComparison.Ordinal) >= 0;
				case FilterComparisionOperator.DoesNotContain:
					return s.IndexOf(c, StringComparison.Ordinal) < 0;
				case FilterComparisionOperator.Like:
					return LikeRegex(c, column).IsMatch(s);
				case FilterComparisionOperator.NotLike:
					return !LikeRegex(c, column).IsMatch(s);
				case FilterComparisionOperator.LikeCustom:
					return new Regex(cv == null ? string.Empty : cv.ToString(), caseSensitive ? RegexOptions.Singleline : RegexOptions.Singleline | RegexOptions.IgnoreCase).IsMatch(s);
			}
			return true;
		}

		/// <summary>
		/// Compares a cell value with a compare value: natively when both are comparable
		/// and of one type (the compare value is converted if needed), else as strings.
		/// </summary>
		private static int Compare(object value, object cv, bool caseSensitive)
		{
			if (value == null || cv == null)
				return (value == null ? 0 : 1) - (cv == null ? 0 : 1);

			if (value is IComparable && !(value is string))
			{
				object conv = cv;
				if (conv.GetType() != value.GetType())
				{
					try
					{
						conv = Convert.ChangeType(cv, value.GetType(), CultureInfo.CurrentCulture);
					}
					catch (Exception)
					{
						conv = null;
					}
				}
				if (conv != null)
					return ((IComparable)value).CompareTo(conv);
			}

			return string.Compare(value.ToString(), cv.ToString(), !caseSensitive, CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Turns a like pattern into a regular expression: the layout's multi-character wildcard
		/// ('*' by default) or '%' match any text, its single-character one ('?') or '_' match one character.
		/// </summary>
		private static Regex LikeRegex(string pattern, UltraGridColumn column)
		{
			// The layout's wildcard characters; a pattern without a multi-character
			// wildcard matches as a prefix (as DBBinding.FilterLikeBuilder builds it).
			UltraGridLayout layout = column != null && column.Band != null ? column.Band.Layout : null;
			char multi = layout == null ? '*' : layout.FilterOptionsDefault.LikeMultiCharacterReplace;
			char single = layout == null ? '?' : layout.FilterOptionsDefault.LikeSingleCharacterReplace;
			if (pattern.IndexOf(multi) < 0 && pattern.IndexOf('%') < 0)
				pattern += multi;

			StringBuilder sb = new StringBuilder("^");
			foreach (char ch in pattern)
			{
				if (ch == multi || ch == '%')
					sb.Append(".*");
				else if (ch == single || ch == '_')
					sb.Append('.');
				else
					sb.Append(Regex.Escape(ch.ToString()));
			}
			sb.Append('$');
			return new Regex(sb.ToString(), RegexOptions.Singleline);
		}
		#endregion
	}
	#endregion //FilterCondition Class
}
