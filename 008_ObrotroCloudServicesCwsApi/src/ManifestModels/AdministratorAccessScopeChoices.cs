/*
 * Holds an AllScopesSelected flag beside a sequence of scope choice models, with no behavior of
 * its own.
 */
using System.Collections.Generic;

namespace Obrotro.CloudServices.Cws.Api.ManifestModels
{
    public sealed class AdministratorAccessScopeChoices
    {
        public bool AllScopesSelected { get; set; }
        public IEnumerable<AdministratorAccessScopeChoicesModel> Choices { get; set; }
    }
}
