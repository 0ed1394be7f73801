/*
 * Tracing modes; InOut, InOnly and OutOnly alias EntryExit, EntryOnly and ExitOnly.
 */
namespace Obrotro.Fma.Sdk.Dal
{
	public enum MethodTracing
	{
		Default,
		EntryExit,
		EntryOnly,
		ExitOnly,
		None,

		InOut = EntryExit,
		InOnly = EntryOnly,
		OutOnly = ExitOnly
	}
}
