/*
 * Lists the logging states a site can have, and Site.State holds one of them.
 */
using System.Resources;
using System.Diagnostics.CodeAnalysis;

namespace Obrotro.ConfigurationLogging.Shared
{
	[SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "Unknown")]
	public enum LoggingState
	{
		Disabled,
		Enabled,
		Mandatory,
		NotSupported,
		Unknown
	};
}
