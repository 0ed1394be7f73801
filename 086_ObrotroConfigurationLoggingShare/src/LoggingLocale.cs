/*
 * Lists the locales logging can report, with Unknown as a catch-all value.
 */
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.ConfigurationLogging.Shared
{
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Unknown")]
	public enum LoggingLocale
	{
		English,
		Japanese,
		Chinese,
		Unknown
	};
}
