/*
 * Declares two string-holding attributes: GenAttributeAttribute may repeat on interfaces and
 * methods, while SqlDefineAttribute is allowed once per enum.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
	[AttributeUsage(AttributeTargets.Interface | AttributeTargets.Method, AllowMultiple = true)]
	public sealed class GenAttributeAttribute : Attribute
	{
		public GenAttributeAttribute(string attribute)
		{
			Attribute = attribute;
		}

		public string Attribute { get; }

		/// <summary>
		/// Returns All while TargetSetting is null, so an explicitly set All can still be told
		/// apart from an unset target through TargetSetting.
		/// </summary>
		public AttributeTarget Target
		{
			get
			{
				if (TargetSetting == null)
					return AttributeTarget.All;

				return TargetSetting.Value;
			}
			set { TargetSetting = value; }
		}

		public AttributeTarget? TargetSetting { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Enum, AllowMultiple = false)]
	public sealed class SqlDefineAttribute : Attribute
	{
		public SqlDefineAttribute(string prefix)
		{
			Prefix = prefix;
		}

		public string Prefix { get; }
	}
}
