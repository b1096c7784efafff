// Stand-in for the maker's calc-engine assembly (Infragistics.WebUI.CalcEngine), written from the grid's
// callers: reference helpers (designer reference tree, unanchored wrapper, name escaping).
namespace Infragistics.WebUI.CalcEngine
{
	#region Using directives

	using System;
	using System.Text;

	#endregion //Using directives

	#region ReferenceNode
	/// <summary>
	/// A node of the reference tree a participant offers to a formula editor.
	/// </summary>
	public class ReferenceNode
	{
		private IUltraCalcReference reference;
		private ReferenceNode[] childReferences;

		/// <summary>
		/// Creates an empty node.
		/// </summary>
		public ReferenceNode()
		{
		}

		/// <summary>
		/// Creates a node for the reference with the given children; the stand-in does not keep <paramref name="isLeaf"/>.
		/// </summary>
		public ReferenceNode( IUltraCalcReference reference, ReferenceNode[] childReferences, bool isLeaf )
		{
			this.reference = reference;
			this.childReferences = childReferences;
		}

		/// <summary>
		/// The reference of this node.
		/// </summary>
		public IUltraCalcReference Reference
		{
			get { return this.reference; }
			set { this.reference = value; }
		}

		/// <summary>
		/// The child nodes, or null.
		/// </summary>
		public ReferenceNode[] ChildReferences
		{
			get { return this.childReferences; }
			set { this.childReferences = value; }
		}
	}
	#endregion //ReferenceNode

	#region RefUnAnchored
	/// <summary>
	/// A reference handed out without its position (row) anchor; wraps the anchored reference.
	/// </summary>
	public class RefUnAnchored : IUltraCalcReference
	{
		private IUltraCalcReference wrappedReference;

		/// <summary>
		/// Wraps the given reference.
		/// </summary>
		public RefUnAnchored( IUltraCalcReference wrappedReference )
		{
			if ( null == wrappedReference )
				throw new ArgumentNullException( "wrappedReference" );

			this.wrappedReference = wrappedReference;
		}

		/// <summary>
		/// The wrapped reference.
		/// </summary>
		public IUltraCalcReference WrappedReference
		{
			get { return this.wrappedReference; }
		}

		/// <summary>
		/// The absolute name of the wrapped reference.
		/// </summary>
		public string AbsoluteName
		{
			get { return this.wrappedReference.AbsoluteName; }
		}

		/// <summary>
		/// The element name of the wrapped reference.
		/// </summary>
		public string ElementName
		{
			get { return this.wrappedReference.ElementName; }
		}

		/// <summary>
		/// The context of the wrapped reference.
		/// </summary>
		public object Context
		{
			get { return this.wrappedReference.Context; }
		}

		/// <summary>
		/// The value of the wrapped reference.
		/// </summary>
		public object Value
		{
			get { return this.wrappedReference.Value; }
			set { this.wrappedReference.Value = value; }
		}

		/// <summary>
		/// Returns the absolute name.
		/// </summary>
		public override string ToString()
		{
			return this.AbsoluteName;
		}
	}
	#endregion //RefUnAnchored

	#region RefParser
	/// <summary>
	/// Helpers for the text of references: //participant/element/element(index).
	/// </summary>
	public class RefParser
	{
		// characters that have a meaning in a reference and are escaped with a backslash inside names.
		private const string SpecialChars = "\\/()[]{},\"'.:=+-*&<>!^";

		/// <summary>
		/// Escapes the characters of <paramref name="name"/> that have a meaning in a reference, so that the
		/// name can be used as one element of a reference. With <paramref name="escapeWhiteSpace"/> white space
		/// is escaped as well; otherwise only leading and trailing white space is.
		/// </summary>
		public static string EscapeString( string name, bool escapeWhiteSpace )
		{
			if ( null == name || 0 == name.Length )
				return name;

			StringBuilder sb = null;
			int last = name.Length - 1;
			for ( int i = 0; i <= last; i++ )
			{
				char ch = name[i];
				bool escape = SpecialChars.IndexOf( ch ) >= 0
					|| ( Char.IsWhiteSpace( ch ) && ( escapeWhiteSpace || 0 == i || last == i ) );

				if ( escape && null == sb )
					sb = new StringBuilder( name, 0, i, name.Length + 8 );

				if ( null != sb )
				{
					if ( escape )
						sb.Append( '\\' );
					sb.Append( ch );
				}
			}

			return null != sb ? sb.ToString() : name;
		}
	}
	#endregion //RefParser
}
