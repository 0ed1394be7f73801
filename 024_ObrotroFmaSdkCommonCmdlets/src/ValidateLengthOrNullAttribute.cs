/*
 * PowerShell validation attribute limiting a string parameter's length to an inclusive range while
 * still accepting null; any non-string value fails binding.
 */
using System;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
		public sealed class ValidateLengthOrNullAttribute : ValidateArgumentsAttribute
		{
			public ValidateLengthOrNullAttribute(int min, int max)
			{
				Min = min;
				Max = max;
			}

			public int Min { get; }

			public int Max { get; }

			protected override void Validate(
				object arguments,
				EngineIntrinsics engineIntrinsics)
			{
				if (arguments == null)
				{
					return;
				}
				if (!(arguments is string stringArgument))
				{
					throw new ParameterBindingException(
						"ValidateLengthOrNullAttribute: unsupported argument type. Needs to be a string");
				}
				// Both bounds are inclusive: with Min 1 and Max 5, "abcde" passes while "" and
				// "abcdef" throw.
				if (stringArgument.Length < Min || stringArgument.Length > Max)
				{
					throw new ParameterBindingException(
						$"The string length is outside the allowed bounds. The string must be between {Min} and {Max} characters in length");
				}
			}
		}
	}
