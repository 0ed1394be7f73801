/*
 * Data-contract enum distinguishing single-session support from multi-session support.
 */
using System.Runtime.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract] public enum SessionSupport {
       [EnumMember] SingleSession,
       [EnumMember] MultiSession
    }
}
