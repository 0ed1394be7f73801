/*
 * Declares a manager for virtual sites: callers look up contexts typed as VirtualSiteContext
 * subclasses by Guid, by the calling code, or by a Web API HttpActionContext, and the Use methods
 * wrap them in VirtualSiteCallContext.
 */
using System;
using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;

namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager
{
    public interface IVirtualSiteManager
    {
        bool Initialized { get; }
        bool InUse { get; }
        string ServiceName { get; set; }
        bool UsingSingleAbstractSiteId { get; }
        string VirtualSiteIdHeader { get; }

        void Closedown();
        T Get<T>(Guid virtualSiteId) where T : VirtualSiteContext;
        T GetCallersVirtualSiteContext<T>(bool setCallContext = false) where T : VirtualSiteContext;
        /// <summary>
        /// The site id is nullable here, unlike in Get, and setCallContext defaults to false in all
        /// three lookups that take it.
        /// </summary>
        T GetVirtualSiteContext<T>(Guid? virtualSiteId, bool setCallContext = false) where T : VirtualSiteContext;
        T GetVirtualSiteContext<T>(System.Web.Http.Controllers.HttpActionContext httpActionContext, bool setCallContext = false) where T : VirtualSiteContext;
        string[] GetVirtualSites();
        /// <summary>
        /// The settings argument is optional and defaults to null.
        /// </summary>
        IVirtualSiteDescriptor SingleVirtualSiteDescriptor(IVirtualSiteDBConnectionSettings dBConnectionSettings = null);
        Guid SingleVirtualSiteId();
        void Start();
        VirtualSiteCallContext<T> Use<T>(Guid virtualSiteId) where T : VirtualSiteContext;
        VirtualSiteCallContext<T> UseCallersVirtualSiteContext<T>() where T : VirtualSiteContext;
    }
}
