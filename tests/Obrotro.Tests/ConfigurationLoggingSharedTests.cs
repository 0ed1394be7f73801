/*
 * Checks the limits used when operations are logged. Text over the limit is cut to 1000 characters
 * ending in an ellipsis, dictionary keys are cut the same way while short values stay as they are,
 * and a target type name with a space is rejected with that character quoted in the message.
 */
using System;
using System.Collections.Generic;
using Obrotro.ConfigurationLogging.Shared;
using Xunit;

namespace Obrotro.Tests
{
	public class ConfigurationLoggingSharedTests
	{
		[Fact]
		public void TruncateString_CutsLongTextToThousandCharactersWithEllipsis()
		{
			string result = OperationTextRestrictor.TruncateString(new string('x', 1500));
			// The ellipsis counts toward the limit: 1500 characters become 997 of the original
			// plus three dots.
			Assert.Equal(1000, result.Length);
			Assert.EndsWith("...", result);
			Assert.Equal("short", OperationTextRestrictor.TruncateString("short"));
		}

		[Fact]
		public void TruncateParameters_TruncatesKeysAndValues()
		{
			var result = OperationTextRestrictor.TruncateParameters(new Dictionary<string, string> { { new string('k', 1200), "v" } });
			var pair = Assert.Single(result);
			Assert.Equal(1000, pair.Key.Length);
			Assert.Equal("v", pair.Value);
		}

		[Fact]
		public void ValidateTargetType_RejectsReservedCharacter()
		{
			NameValidator.ValidateTargetTypes(new[] { "Zone", "EdgeServer" });
			var ex = Assert.Throws<ArgumentException>(() => NameValidator.ValidateTargetType("My Zone"));
			Assert.Contains("' '", ex.Message);
		}
	}
}
