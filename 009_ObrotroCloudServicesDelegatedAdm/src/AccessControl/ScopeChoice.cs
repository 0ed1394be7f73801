/*
 * Names a group of scope strings used by RbacRole; UsedImplicitly keeps JetBrains analysis from
 * reporting the type as unused.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        [UsedImplicitly]
        public sealed class ScopeChoice
        {
            public string Name { get; set; }

            public IEnumerable<string> Scopes { get; set; }
        }
    }
