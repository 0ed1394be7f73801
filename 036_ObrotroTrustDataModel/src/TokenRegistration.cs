using System;

namespace Obrotro.Trust.DataModel
{
    public class TokenRegistration
    {
        public TokenRegistration()
        { }

        public string Token { get; set; }
        /// <summary>
        /// Default(DateTime) is the unset value here.
        /// </summary>
        public DateTime ExpirationTime { get; set; } // Expiration Time of the token, if not set(or 0) this is the same as the trust service
        public bool SingleUse { get; set; }          // set to true if this token can only be used for one enrollment

        public Guid TokenId { get; set; }            // a unique ID that identifies the token registered, should be random

        public override string ToString()
        {
            // No separator between ExpirationTime and SingleUse, so the two run together in the
            // output.
            return string.Format("{0}/Token/{1}{2}", TokenId, ExpirationTime, SingleUse);
        }       
    }

    public class TokenRegistrationRequest
    {
        public Guid TokenId { get; set; }            // a unique ID that identifies the token registered, should be random

        public TokenRegistrationRequest() { }

        public override string ToString()
        {
            // Only TokenId identifies the request; the trailing slash is always present.
            return string.Format("{0}/Token/", TokenId);
        }
    }
}
