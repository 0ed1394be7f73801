namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <summary>
    /// Shared constants.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// TCP/IP minimum port - i.e. zero
        /// </summary>
        internal const int MinPort = 0;

        /// <summary>
        /// TCP/IP maximum port number
        /// </summary>
        internal const int MaxPort = 65535;

        /// <summary>
        /// Maximum legal URL length.
        /// See, for example, https://stackoverflow.com/questions/417142/what-is-the-maximum-length-of-a-url-in-different-browsers.
        /// </summary>
        internal const int MaxUrlLength = 65535;

        /// <summary>
        /// Maximum scheme length
        /// </summary>
        internal const int MaxSchemeLength = 32;

        /// <summary>
        /// Maximum DNS length
        /// </summary>
        internal const int MaxHostLength = 256;

        /// <summary>
        /// Minimum length for reboot-notification messages.
        /// </summary>
        internal const int MinRebootMessageLength = 1;

        /// <summary>
        /// Maximum length for reboot-notification messages.  This arises because the message must be sent to a VDA as an event; the size of eventlog
        /// messages is different on Win7 and else.  On a Win7 VDA, this is event driven, so the number is just the number of bytes
        /// in ReplacementStrings[] in Constants.InsertString(string)
        /// </summary>
        internal const int MaxRebootMessageLength = 3072; // Win8+ value; see Constants.InsertString(string)
    }
}
