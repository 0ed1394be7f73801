using System.Runtime.Serialization;

namespace Obrotro.Trust.DataModel
{
    // This enum spells out the list of possible errorcodes used by the Trust Service
    // Make sure to keep the trust samples and trust .net sdk (model class) in sync with this file
    [DataContract]
    public enum TrustStatus
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        FirstServiceSpecificState = 1,

        // do not change the order of these! new ones can be added at the end, but not in the middle
        // numbers need to match client libraries

        [EnumMember]
        TokenAlreadyRevoked = FirstServiceSpecificState - 1005,

        // the bearer token passed in either contains no UserID, or was simply not retrieved
        [EnumMember]
        InvalidBearerTokenFormat = FirstServiceSpecificState - 1006,

        // the bearer token has expired
        [EnumMember]
        BearerTokenExpired = FirstServiceSpecificState - 1007,

        // this user cannot perform this operation as authentication failed
        [EnumMember]
        AuthorizationFailed = FirstServiceSpecificState - 1008,
    }
}
