namespace Obrotro.Xaxd.Authentication.EvleVia
{
    using System;
    using Obrotro.Xaxd.Authentication.Core;

    /// <summary>
    /// Interface IMultiTenantObviNexAuthHandles
    /// </summary>
    /// <seealso cref="System.IDisposable" />
    public interface IMultiTenantObviNexAuthHandles : IDisposable
    {
        /// <summary>
        /// Gets the specified tenant identifier.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="controlPlaneId">The control plane identifier.</param>
        /// <returns>ICCAuthHandleWrapper.</returns>
        ICCAuthHandleWrapper Get(string tenantId, string controlPlaneId);

        /// <summary>
        /// Gets the specified tenant identifier.
        /// </summary>
        /// <param name="tenantId">The tenant identifier.</param>
        /// <param name="controlPlaneSettings">The control plane settings.</param>
        /// <returns>ICCAuthHandleWrapper.</returns>
        ICCAuthHandleWrapper Get(string tenantId, CwcControlPlaneSettings controlPlaneSettings);
    }
}
