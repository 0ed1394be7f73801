/*
 * PowerShell validation attribute that rejects a string parameter containing any character from
 * the list given to the constructor; null passes and any non-string value fails binding.
 */
using System;
using System.Management.Automation;

namespace Obrotro.Fma.Sdk.CommonCmdlets
{
		[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
		public sealed class ValidateCharactersAttribute : ValidateArgumentsAttribute
		{
			public ValidateCharactersAttribute(string invalidCharacters)
			{
				InvalidCharacters = invalidCharacters;
			}

			public string InvalidCharacters { get; private set; }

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
						"ValidateCharactersAttribute: unsupported argument type.");
				}

				// One occurrence is enough: with "<>" the argument "a<b" matches at index 1 and is
				// rejected, while "ab" passes.
				if (stringArgument.IndexOfAny(InvalidCharacters.ToCharArray()) >= 0)
				{
					throw new ParameterBindingException(
						"The string contains illegal characters. The following characters are invalid:" + InvalidCharacters);
				}
			

			}
		}
	}
