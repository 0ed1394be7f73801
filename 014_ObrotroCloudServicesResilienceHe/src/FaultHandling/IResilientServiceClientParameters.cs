using System;
using System.Collections.Generic;

namespace Obrotro.CloudServices.Resilience.FaultHandling.Client
{
    /// <summary>
    /// The addresses a resilient client calls: the preferred one first, then the fallbacks in order.
    /// </summary>
    public interface IResilientServiceClientParameters
    {
        /// <summary>The address every call tries first.</summary>
        Uri PreferredUri { get; }

        /// <summary>Addresses that serve the same calls when the preferred one fails.</summary>
        IReadOnlyList<Uri> FallbackUris { get; }
    }
}
