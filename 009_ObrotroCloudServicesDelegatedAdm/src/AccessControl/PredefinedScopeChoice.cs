/*
 * Names one choice of scopes for a predefined policy, with localized and legacy names, the
 * PredefinedScope entries it covers, and a bool PolicyProperty for its checkable state.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.AccessControl
    {
        public sealed class PredefinedScopeChoice
        {
            public string Name { get; set; }

            public string LocalizedName { get; set; }

            public string LegacyName { get; set; }

            public IEnumerable<PredefinedScope> Scopes { get; set; }

            public PolicyProperty<bool> Checkable { get; set; }
        }
    }
