#region Using directives

using System;
using System.Text;
using System.Web.UI.WebControls;

#endregion //Using directives

#region StyleBuilder Class
/// <summary>
/// Builds the text of an inline CSS style attribute from name/value pairs.
/// </summary>
/// <remarks>
/// The renderer refers to this class as <c>global::StyleBuilder</c>, so it lives in the global namespace.
/// </remarks>
internal sealed class StyleBuilder
{
	private StringBuilder rules;

	#region Constructors
	/// <summary>
	/// Creates a style builder that starts with the given CSS rules (e.g. "position:relative;").
	/// </summary>
	/// <param name="initialRules">CSS text the attribute starts with.</param>
	public StyleBuilder(string initialRules)
	{
		this.rules = new StringBuilder();
		if (initialRules != null && initialRules.Length > 0)
		{
			this.rules.Append(initialRules);
			if (!initialRules.EndsWith(";"))
				this.rules.Append(';');
		}
	}
	#endregion //Constructors

	#region AddStyle
	/// <summary>
	/// Adds the rule name:value; when the value is not empty.
	/// </summary>
	public void AddStyle(string name, Unit value)
	{
		if (!value.IsEmpty)
			this.AddStyle(name, value.ToString());
	}

	/// <summary>
	/// Adds the rule name:value; when the condition holds and the value is not empty.
	/// </summary>
	public void AddStyle(bool condition, string name, Unit value)
	{
		if (condition)
			this.AddStyle(name, value);
	}

	/// <summary>
	/// Adds the rule name:value; when the value is not empty.
	/// </summary>
	public void AddStyle(string name, string value)
	{
		if (value == null || value.Length == 0)
			return;
		this.rules.Append(name).Append(':').Append(value).Append(';');
	}

	/// <summary>
	/// Adds the rule name:value; when the condition holds.
	/// </summary>
	public void AddStyle(bool condition, string name, string value)
	{
		if (condition)
			this.AddStyle(name, value);
	}
	#endregion //AddStyle

	#region Output
	/// <summary>
	/// Returns the collected rules as a style attribute ( style='...'), or an empty string when there are none.
	/// </summary>
	public string ToStyleAttribute()
	{
		if (this.rules.Length == 0)
			return string.Empty;
		return " style='" + this.rules.ToString() + "'";
	}

	/// <summary>
	/// Returns the collected CSS rules without the attribute name.
	/// </summary>
	public override string ToString()
	{
		return this.rules.ToString();
	}
	#endregion //Output
}
#endregion //StyleBuilder Class
