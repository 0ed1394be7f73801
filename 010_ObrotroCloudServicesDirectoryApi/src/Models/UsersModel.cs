using System.Collections.Generic;

namespace Obrotro.CloudServices.Directory.Api.Client.Models
{
    /// <summary>
    /// List of <see cref="UserModel"/>s single RESTful object for convenient response consumption.
    /// </summary>
    public sealed class UsersModel
    {
        /// <summary>
        /// List of <see cref="UserModel"/>s
        /// </summary>
        public IEnumerable<UserModel> Items { get; set; }

        /// <summary>
        /// Optional continuation token for the following pages of results.
        /// Pass it back to the server in the next request to retrieve the next page of results.
        /// </summary>
        public string? Next { get; set; }
    }
}
