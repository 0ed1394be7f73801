/*
 * Marks a cmdlet property whose bound value GetParameters passes on as a filter parameter.
 */
using System;

namespace Obrotro.Fma.Sdk.Filtering
{
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class FilterParameterAttribute : Attribute
	{
		public FilterParameterAttribute()
		{
		}
	}
}
