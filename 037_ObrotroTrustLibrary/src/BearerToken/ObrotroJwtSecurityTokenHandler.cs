using Microsoft.IdentityModel.Logging;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Runtime.CompilerServices;


namespace Obrotro.Trust.Library.BearerToken
{
    /// <summary>
    /// This class overrides the default System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler
    /// </summary>
    /// <seealso cref="System.IdentityModel.Tokens.Jwt.JwtSecurityTokenHandler" />
    internal class ObrotroJwtSecurityTokenHandler : JwtSecurityTokenHandler
    {
        // Segment counts of a JWS (A.B.C) and a JWE (A.B.C.D.E) compact token; the package keeps its own internal.
        private static class JwtConstants
        {
            internal const int JwsSegmentCount = 3;
            internal const int JweSegmentCount = 5;
        }

        /// <summary>
        /// Message texts are duplicated here because the overridden method logs the same
        /// diagnostics as the base handler.
        /// </summary>
        internal const string IDX10209 = "IDX10209: Token has length: '{0}' which is larger than the MaximumTokenSizeInBytes: '{1}'.";
        internal const string IDX12720 = "IDX12720: Token string does not match the token formats: JWE (header.encryptedKey.iv.ciphertext.tag) or JWS (header.payload.signature)";

        #region tokenhandler overrides
        /// <summary>
        /// Determines whether this instance [can read token] the specified token.
        /// This is a copy of the base class method.
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can read token] the specified token; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanReadToken(string token)
        {
            if (string.IsNullOrWhiteSpace(token))
            {
                return false;
            }

            // Counts UTF-16 chars against a byte limit; only base64url ASCII passes the scan
            // below, so chars and bytes are the same.
            if (token.Length > MaximumTokenSizeInBytes)
            {
                LogHelper.LogInformation(IDX10209, LogHelper.MarkAsNonPII(token.Length), LogHelper.MarkAsNonPII(MaximumTokenSizeInBytes));
                return false;
            }

            int numPeriodsFound = 0;

            // A JWE has five segments, so there are at most four periods; the fifth period is
            // rejected in the loop, which keeps the stackalloc in bounds.
            Span<int> periodIndexes = stackalloc int[JwtConstants.JweSegmentCount - 1]; // for '.' indexes in 'A.B.C|D.E'

            var tokenSpan = token.AsSpan();
            for (int i = 0; i < tokenSpan.Length; i++)
            {
                char c = tokenSpan[i];
                if (!IsJWTChar(c))
                {
                    if ((c == '.') && (numPeriodsFound < (JwtConstants.JweSegmentCount - 1)))
                    {
                        periodIndexes[numPeriodsFound] = i;
                        numPeriodsFound++;
                    }
                    else
                    {
                        LogHelper.LogInformation(IDX12720);
                        return false;
                    }
                }
            }

            int segmentCount = numPeriodsFound + 1;

            bool value = false;
            if (segmentCount == JwtConstants.JwsSegmentCount)
            {
                // For a JWS, periodIndexes[1] is set because two periods were found; an empty
                // signature, as in "h.p.", is allowed.
                value = (periodIndexes[0] != 0 // Header is not null
                    && (periodIndexes[0] + 1) != periodIndexes[1]); // Payload is not empty
            }
            else if (segmentCount == JwtConstants.JweSegmentCount)
            {
                // The encrypted key segment, between the first and second periods, may be empty.
                value = (periodIndexes[0] != 0 // Header is not null
                    && (periodIndexes[1] + 1) != periodIndexes[2] // IV is not empty.
                    && (periodIndexes[2] + 1) != periodIndexes[3] // Ciphertext is not empty
                    && (periodIndexes[3] + 1) != token.Length); // AuthenticationTag is not empty
            }

            if (!value)
                LogHelper.LogInformation(IDX12720);

            return value;
        }

        /// <summary>
        /// Determines whether [is json character] [the specified c].
        /// </summary>
        /// <param name="c">The c.</param>
        /// <returns>
        ///   <c>true</c> if [is json character] [the specified c]; otherwise, <c>false</c>.
        /// </returns>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private static bool IsJWTChar(char c)
        {
            // Only base64url characters are accepted; '+', '/' and '=' padding make CanReadToken
            // false.
            return (c >= 'A' && c <= 'Z') ||
                (c >= 'a' && c <= 'z') ||
                (c >= '0' && c <= '9') ||
                c == '_' || c == '-';
        }
        #endregion tokenhandler overrides
    }
}
