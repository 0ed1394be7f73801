using System;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// Information to make a user status request.
    /// </summary>
    public sealed class UserStatusRequest : DirectoryRequestBase
    {
        /// <summary>
        /// User object identifier. Required.
        /// </summary>
        public string Oid { get; set; }

        /// <summary>
        /// RefreshTokenTimestamp. Required.
        /// </summary>
        public DateTime RefreshTokenTimestamp { get; set; }
    }
}
