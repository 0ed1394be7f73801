using System;
using System.Globalization;

namespace Obrotro.ConfigurationLogging.Shared
{	
	// these characters make it harder to use powershell in the event of target type being used as a ps target name

	public static class NameValidator
	{
		/// <summary>
		/// Covers the space, both slashes, quotes, brackets, parentheses and wildcard characters.
		/// </summary>
		public const string InvalidTargetTypeCharacters = " \\/;:#.*?=<>|[]()\"'";

		public static void ValidateTargetTypes(string[] targetTypes)
		{
			// A null array counts as valid; each element, however, must be non-null.
			if (targetTypes != null)
			{
				foreach (string targetType in targetTypes)
				{
					ValidateTargetType(targetType);
				}
			}
		}

		public static void ValidateTargetType(string targetType)
		{
			// Only the first forbidden character found is reported. A null target type throws here
			// before any check is made.
			int charIndex = targetType.IndexOfAny(InvalidTargetTypeCharacters.ToCharArray());

			if (charIndex != -1)
			{
				throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, 
					"Target Type '{0}' contains invalid character '{1}'", targetType, targetType[charIndex]));
			}
		}
	}
}
