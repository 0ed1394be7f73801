/*
 * Data contract holding a user id, a bearer token and its expiry. ToString passes the token to the
 * TraceBearerToken extension with true instead of returning the token itself.
 */
using System;
using System.Runtime.Serialization;
using Obrotro.Xaxd.Utils.Strings;


namespace Obrotro.Trust.DataModel
{
    [DataContract]
    public class BearerTokenData
    {
        [DataMember(EmitDefaultValue = false)]
        public string UserId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Token { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public DateTime Expires { get; set; }

        public override string ToString()
        {
            return Token.TraceBearerToken(true);
        }
    }
}
