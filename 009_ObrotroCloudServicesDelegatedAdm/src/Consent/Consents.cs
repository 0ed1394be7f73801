/*
 * Wraps a sequence of Consent items; unlike the other models here, the class is not sealed.
 */
using System.Collections.Generic;

    namespace Obrotro.CloudServices.DelegatedAdministration.Api.Models.Consent
    {
        public class Consents
        {
            public IEnumerable<Consent> Items { get; set; }
        }
    }
