    /*
     * Identifies one subject by a type string and an id string.
     */
    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PolicySetIdentity
        {
            public string Type { get; set; }

            public string Id { get; set; }
        }
    }
