namespace Obrotro.ConfigurationLogging.Sdk
{
    /// <summary>
    /// Messages of the cmdlets' own parameter checks.
    /// </summary>
    internal static class Strings
    {
        internal const string SetLogStateCommand_CannotSetStateNotSupported = "The logging state cannot be set to NotSupported.";

        internal const string SetLogStateCommand_CannotSetStateUnknown = "The logging state cannot be set to Unknown.";
    }
}
