namespace Infragistics.WebUI.UltraWebGrid
{
	#region Using directives

	using System;
	using System.Collections;

	#endregion //Using directives

	#region FilterConditionsCollection Class
	/// <summary>
	/// The conditions of a ColumnFilter; a row passes the filter when it meets all of them.
	/// </summary>
	[Serializable]
	public class FilterConditionsCollection : CollectionBase
	{
		#region Constructors
		/// <summary>
		/// Constructor for the FilterConditionsCollection class
		/// </summary>
		public FilterConditionsCollection()
		{}
		#endregion

		#region Properties
		/// <summary>
		/// Returns the condition at the given position.
		/// </summary>
		public FilterCondition this[int index]
		{
			get { return this.GetItem(index); }
			set { this.List[index] = value; }
		}

		/// <summary>
		/// True if one of the conditions lets every row pass (the All operator).
		/// </summary>
		public bool ContainsAllCondition
		{
			get
			{
				foreach (FilterCondition fc in this.InnerList)
				{
					if (fc.ComparisonOperator == FilterComparisionOperator.All)
						return true;
				}
				return false;
			}
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns the condition at the given position, or null.
		/// </summary>
		public FilterCondition GetItem(int index)
		{
			if (index < 0 || index >= this.InnerList.Count)
				return null;
			return (FilterCondition)this.InnerList[index];
		}

		/// <summary>
		/// Adds a condition and returns it.
		/// </summary>
		public FilterCondition Add(FilterCondition condition)
		{
			if (condition != null && !this.InnerList.Contains(condition))
				this.InnerList.Add(condition);
			return condition;
		}

		/// <summary>
		/// Creates a condition from an operator and a value, adds and returns it.
		/// </summary>
		public FilterCondition Add(FilterComparisionOperator comparisonOperator, string compareValue)
		{
			return this.Add(new FilterCondition(comparisonOperator, compareValue));
		}

		/// <summary>
		/// Removes a condition.
		/// </summary>
		public void InternalRemove(FilterCondition condition)
		{
			this.InnerList.Remove(condition);
		}

		/// <summary>
		/// Returns true if the cell meets every condition.
		/// </summary>
		internal bool MeetsCriteria(UltraGridCell cell)
		{
			foreach (FilterCondition fc in this.InnerList)
			{
				if (!fc.MeetsCriteria(cell))
					return false;
			}
			return true;
		}
		#endregion
	}
	#endregion //FilterConditionsCollection Class
}
