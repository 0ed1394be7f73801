using System;

namespace Obrotro.Fma.Sdk.Dal
{
	/// <summary>
	/// Flags: values are powers of two so they can be combined, for example UseAutocommit |
	/// ReadOnly equals 9.
	/// </summary>
	[Flags]
	public enum CdsTxOptions
	{
		None = 0,
		UseAutocommit = 1,
		RetryAfterDuplicateRecord = 2,
		IsReaper = 4,
		ReadOnly = 8,
		// Names the newer DAL uses for the options above, and a flag of its own.
		NoTransaction = UseAutocommit,
		RegisterDb = RetryAfterDuplicateRecord,
		OkForReaperDeferral = IsReaper,
		Direct = 16
	}

	public enum MethodType
	{
		Sync,
		Async,
		Both
	}
}
