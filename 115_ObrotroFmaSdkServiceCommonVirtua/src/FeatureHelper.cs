namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager
{
    using System;
    using System.Collections.Generic;
    using Obrotro.Fma.Sdk.ServiceCommon.Settings;
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Fma.Sdk.Utilities.Service;

    /// <summary>
    /// Provides an IFeatureHelper to use based on VirtualSiteId.
    /// </summary>
    public static class FeatureHelper
    {
        /// <summary>
        /// Will create the GetFeatureHelper function, and configure it to call
        /// GetFeatureHelper in this assembly.  Will pay attention to VirtualSitesEnabled
        /// in the ServiceSettings class, and return the IFeatureHelper in the
        /// VirtualSiteContext or do a type resolve and get the IFeatureHelper.
        /// </summary>
        /// <param name="config">The config object to supply the new function in.</param>
        public static void AddGetFeatureHelperToConfig(IDictionary<string, object> config)
        {
            // The explicit delegate type fixes the overload; a method group cannot be stored as
            // object without one. Consumers look it up by the key "GetFeatureHelper".
            Func<Guid?, IFmaLog, IFeatureHelper> getFeatureHelper =
                GetFeatureHelper;
            // Dictionary.Add throws if the key is already present, so this may run only once per
            // config.
            config.Add("GetFeatureHelper", getFeatureHelper);
        }

        /// <summary>
        /// Gets the IFeatureHelper for a virtual site.
        ///
        /// If ServiceSettings.Instance.VirtualSitesEnabled, then we will look up the
        /// virtual site context, and use it as the IFeatureHelper.  Will throw if
        /// virtual sites are enabled but the VirtualSiteManager is not InUse; if the
        /// virtual site id is invalid or not registered, the error is logged and null
        /// is returned.  Otherwise, the IFeatureHelper is taken from the type resolver.
        /// </summary>
        /// <param name="virtualSiteId">The virtual site of interest.</param>
        /// <param name="logger">A FmaLog to use.</param>
        /// <returns>The FeatureHelper.</returns>
        public static IFeatureHelper GetFeatureHelper(
            Guid? virtualSiteId,
            IFmaLog logger = null)
        {
            IFeatureHelper featureHelper = null;
            // With no logger given, the static FmaLog logger is used, so tracing below never sees
            // null.
            logger = logger ?? StaticLogHelper<StaticFmaLogBuilder>.Logger;

            // Do we support virtual sites?
            if (ServiceSettings.Instance.VirtualSitesEnabled)
            {
                // With virtual sites enabled there is no fallback to the type resolver; an unready
                // manager is a hard failure.
                if (!VirtualSiteManager.InUse)
                {
                    throw new NotSupportedException(
                        "Unable to lookup the virtualSiteId because VirtualSiteManager is not InUse yet");
                }

                // Yes. so we need a virtual site context, which has the instance
                logger.TraceMsg("FeatureHelper.GetFeatureHelper: Getting IFeatureHelper from virtual site context.");
                try
                {
                    // The site context serves as the feature helper itself, so each site gets its
                    // own switches.
                    featureHelper = VirtualSiteManager.GetVirtualSiteContext<VirtualSiteContext>(virtualSiteId);
                }
                catch (InvalidVirtualSiteIdException)
                {
                    // Invalid or unregistered ids are logged, not thrown; the caller then gets
                    // null and must check for it.
                    logger.TraceErr(
                        "FeatureHelper.GetFeatureHelper: Invalid Virtual site id {0}.",
                        virtualSiteId);
                }
                catch (VirtualSiteNotRegisteredException)
                {
                    logger.TraceErr(
                        "FeatureHelper.GetFeatureHelper: Virtual site {0} not registered yet.",
                        virtualSiteId);
                }
            }
            else
            {
                // No.  So, let's do a type resolve of IFeatureHelper
                logger.TraceMsg("FeatureHelper.GetFeatureHelper: Getting Feature helper using type resolver.");
                // Without virtual sites, every id, including null, maps to the one resolved
                // helper.
                featureHelper = TypeResolver<IFeatureHelper>.Instance;
            }

            return featureHelper;
        }
    }
}
