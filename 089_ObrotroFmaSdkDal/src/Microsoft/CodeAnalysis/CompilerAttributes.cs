/*
 * Declares two internal attribute types in framework namespaces; the second, usable once per
 * module, keeps one integer.
 */
#region Includes

using System;

#pragma warning disable 1591

#endregion

namespace Microsoft.CodeAnalysis
{
	internal sealed class EmbeddedAttribute : Attribute
	{
		public EmbeddedAttribute()
		{
		}
	}
}

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(AttributeTargets.Module, AllowMultiple=false, Inherited=false)]
	internal sealed class RefSafetyRulesAttribute : Attribute
	{
		public readonly int Version;

		/// <summary>
		/// Stores the constructor argument unchanged in the read-only Version field.
		/// </summary>
		public RefSafetyRulesAttribute(int o)
		{
			this.Version = o;
		}
	}
}
