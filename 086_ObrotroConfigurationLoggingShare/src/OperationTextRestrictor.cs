/*
 * Caps logged text at 1000 characters, and applies that cap to every key and value of a string
 * dictionary.
 */
using System;
using System.Collections;
using System.Globalization;
using Obrotro.ConfigurationLogging.Shared;
using System.Collections.Generic;

namespace Obrotro.ConfigurationLogging.Shared
{	
	public static class OperationTextRestrictor
	{
		private const int MaxPermittedLength = 1000;
		
		public static string TruncateString(string input)
		{
			string newString = input;

			if (String.IsNullOrEmpty(input) == false && input.Length > MaxPermittedLength)
			{
				const int maxStringLength = MaxPermittedLength - 3;

				// Keeps 997 characters plus three dots, so a 1500-character input becomes exactly
				// 1000.
				newString = String.Format(CultureInfo.InvariantCulture, "{0}...", input.Substring(0, maxStringLength));
			}

			return newString;
		}
		
		public static IDictionary<string, string> TruncateParameters(IDictionary<string, string> input)
		{
			IDictionary<string, string> newHashtable = input;

			// Null or empty input comes back unchanged, not copied.
			if (input != null && input.Count > 0)
			{
				newHashtable = new Dictionary<string, string>();

				foreach (KeyValuePair<string, string> pair in input)
				{
					// Keys sharing their first 997 characters truncate alike, so Add throws
					// ArgumentException.
					newHashtable.Add(TruncateString(pair.Key), TruncateString(pair.Value));
				}
			}

			return newHashtable;
		}
	}
}
