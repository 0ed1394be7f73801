using System;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
	/// <summary>
	/// Several attributes may sit on one cmdlet, each naming its own parameters type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class DynamicParametersAttribute : Attribute
	{
		public DynamicParametersAttribute(Type parametersType)
		{
			ParametersType = parametersType;
		}

		// Holds the type of the dynamic parameters class.
		public Type ParametersType { get; private set; }

		// Holds the output type.
		public Type[] OutputType { get; set; }

		// Usage description of the Cmdlet
		public string UsageDescription { get; set; }

		public ProviderCmdlet ProviderCmdlet { get; set; }
	}
}
