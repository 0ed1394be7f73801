/*
 * Read-only view of the identity values in a bearer token; ReadOnlyBearerData implements it by
 * reading JWT claims.
 */
using System.Collections.Generic;

namespace Obrotro.Trust.Library.BearerToken
{
    public interface IBearerData
    {
        /// <summary>
        /// ReadOnlyBearerData returns an empty collection, not null, when this claim is absent.
        /// </summary>
        IReadOnlyCollection<string> AdminGroups { get; }
        string Name { get; }
        string OnBehalfOf { get; }
        string Principal { get; }
        UserData User { get; }
        string UserId { get; }
    }
}
