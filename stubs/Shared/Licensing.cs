// Stand-in for the maker's assembly Infragistics.WebUI.Shared, written from the grid's callers.
// This stand-in grants no licence: the maker's key check is not part of it.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	#region UltraLicenseProvider

	/// <summary>
	/// The licence provider of the maker's components. The stand-in has no licence keys, so it never
	/// grants a licence: <see cref="GetLicense"/> returns null, or throws when exceptions are allowed.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns no licence; throws a <see cref="LicenseException"/> when <paramref name="allowExceptions"/> is true.
		/// </summary>
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (!allowExceptions)
				return null;

			string component = type != null ? type.FullName : string.Empty;
			if (type != null)
			{
				object[] attributes = type.GetCustomAttributes(typeof(UltraLicenseAttributeBase), false);
				if (attributes.Length > 0 && ((UltraLicenseAttributeBase)attributes[0]).ComponentName.Length > 0)
					component = ((UltraLicenseAttributeBase)attributes[0]).ComponentName;
			}

			throw new LicenseException(type, instance, string.Format(
				"No valid licence was found for {0}. This build contains no licence keys.", component));
		}
	}

	#endregion //UltraLicenseProvider

	#region UltraLicense

	/// <summary>
	/// A licence of one of the maker's components. The stand-in provider grants none, so none is ever made.
	/// </summary>
	public abstract class UltraLicense : License
	{
	}

	#endregion //UltraLicense

	#region UltraLicenseAttributeBase

	/// <summary>
	/// Base of the attribute that names a licensed component and the products it is licensed with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private readonly string componentName;

		/// <summary>
		/// Creates the attribute without a component name.
		/// </summary>
		protected UltraLicenseAttributeBase() : this(string.Empty)
		{
		}

		/// <summary>
		/// Creates the attribute for the named component.
		/// </summary>
		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName ?? string.Empty;
		}

		/// <summary>
		/// The name of the licensed component.
		/// </summary>
		public string ComponentName
		{
			get { return this.componentName; }
		}

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	#endregion //UltraLicenseAttributeBase

	#region UltraProductInfoBase / UltraProductInfo

	/// <summary>
	/// Describes a product a component can be licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	/// <summary>
	/// Describes one product (name, registry path, key prefix, id, type and version); the stand-in reads no keys.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Creates the product description; the stand-in keeps none of its values.
		/// </summary>
		public UltraProductInfo(string productName, string registryPath, string keyPrefix, Guid productId,
			bool isSuite, ProductType productType, byte majorVersion, byte minorVersion)
		{
		}
	}

	#endregion //UltraProductInfoBase / UltraProductInfo
}
