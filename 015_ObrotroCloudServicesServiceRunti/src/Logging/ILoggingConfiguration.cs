namespace Obrotro.CloudServices.ServiceRuntime.Logging
{
	/// <summary>
	/// Logging configuration interface.
	/// </summary>
	public interface ILoggingConfiguration
	{
		/// <summary>
		/// True if local logging is enabled; false otherwise.
		/// </summary>
		bool IsLocalLoggingEnabled { get; }

		/// <summary>
		/// The local logging directory.
		/// </summary>
		string? LocalLoggingDirectory { get; }

		/// <summary>
		/// The local logging log file name..
		/// </summary>
		string? LocalLoggingFileName { get; }

		/// <summary>
		/// The maximum file size..
		/// </summary>
		string? LocalLoggingMaximumFileSize { get; }

		/// <summary>
		/// Maximum roll back files.
		/// </summary>
		int LocalLoggingMaxSizeRollBackup { get; }

		/// <summary>
		/// true if trace logging is turned on; false otherwise.
		/// </summary>
		bool IsTraceLoggingEnabled { get; }
	}
}
