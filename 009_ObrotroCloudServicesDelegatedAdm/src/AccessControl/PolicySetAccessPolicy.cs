/*
 * Names one required policy and lists its permission and scope strings; unlike Policy it has no
 * value equality.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PolicySetAccessPolicy
        {
            public string Name { get; set; }

            public IList<string> Permissions { get; set; }

            public IList<string> Scopes { get; set; }
        }
    }
