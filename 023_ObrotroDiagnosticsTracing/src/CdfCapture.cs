using System;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// CDF capture constants shared by the CDF provider and capture sessions.
    /// </summary>
    public static class CdfCapture
    {
        /// <summary>
        /// Event GUID of CDF message events (the header GUID of every event the CDF provider writes).
        /// A name-based GUID, so it is the same in every process.
        /// </summary>
        public static readonly Guid MessageGuid = Rfc4122.GenerateGuidFromName("Obrotro.Diagnostics.Tracing.CdfCapture.Message");
    }
}
