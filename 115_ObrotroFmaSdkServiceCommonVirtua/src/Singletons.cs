namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager
{
    using System;
    using System.Collections.Generic;
    using Obrotro.Xaxd.Authentication.EvleVia;

    /// <summary>
    /// Provides access to singletons for non-IoC-constructed items.
    /// </summary>
    public class Singletons
    {
        /// <summary>
        /// Access to the instances singleton, a Dictionary of all non-IoC-constructed singletons.
        /// </summary>
        public static readonly IReadOnlyDictionary<Type, object> Instances =
            new Dictionary<Type, object>
            {
                { typeof(IMultiTenantObviNexAuthHandles), new MultiTenantObviNexAuthHandles() }
            };
    }
}
