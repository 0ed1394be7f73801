/*
 * Holds one token string, and each Sample read makes a new one.
 */
using System;

namespace Obrotro.CloudServices.Cws.Api.CsrfTokensModels
{
    public sealed class CsrfTokenModel
    {
        public string Token { get; set; }

        internal static CsrfTokenModel Sample
        {
            get
            {
                // Guid.ToString() gives 36 characters with four hyphens; removing them leaves 32
                // hex digits.
                return new CsrfTokenModel
                {
                    Token = Guid.NewGuid().ToString().Replace("-", string.Empty)
                };
            }
        }
    }
}
