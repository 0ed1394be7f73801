/*
 * Gives the folder that holds this assembly, taken from the directory part of its Location.
 */
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities;
using System.IO;
using System.Reflection;

namespace Obrotro.ConfigurationLogging.Sdk
{
	public static class EnvironmentHelper
	{
		public static string ExecutingDirectory
		{
			get
			{
				return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			}
		}
	}
}
