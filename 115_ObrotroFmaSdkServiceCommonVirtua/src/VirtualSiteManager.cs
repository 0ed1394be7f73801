namespace Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteManager
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Web.Http.Controllers;
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSiteProvider;
    using Obrotro.Fma.Sdk.Utilities;

    /// <summary>
    /// Provides access to the singleton VirtualSiteManager.
    /// 
    /// When the service is initializing (in MEF or Web), ioc will create a VirtualSiteManager.
    /// Each service that supports multi-tenancy will use the VirtualSiteManager to translate
    /// things from the tenancy model; the API gateway will use the API on the manager to find
    /// the Uri of the back-end implementing service, and will transmit the headers
    /// supplied by GetVirtualSiteHeaders(virtualSiteId).
    ///
    /// Some classes (which to rationalize) do not use IoC, so we provide a singleton
    /// for them to access.
    /// </summary>
    public static class VirtualSiteManager
    {
        /// <summary>
        /// Stays null until Initialize runs; every member below checks it and either falls back or
        /// returns null.
        /// </summary>
        private static IVirtualSiteManager _manager;

        /// <summary>
        /// Gets the manager object.
        /// </summary>
        public static IVirtualSiteManager Manager => _manager;

        /// <summary>
        /// Gets or sets name of the service for which we support virtual sites.
        /// </summary>
        public static string ServiceName
        {
            get
            {
                // Returns null before Initialize rather than throwing.
                return _manager?.ServiceName;
            }

            set
            {
                // A name set before Initialize is dropped, not kept for the manager set later.
                if (_manager != null)
                {
                    _manager.ServiceName = value;
                }
            }
        }

        /// <summary>
        /// Gets the single virtual site id.
        /// </summary>
        /// <returns>The id of the single virtual site most likely being one from HKLM</returns>
        public static Guid SingleVirtualSiteId()
        {
            // Once a manager is set it alone decides; the registry path below is for services that
            // never call Initialize.
            if (_manager != null)
            {
                return _manager.SingleVirtualSiteId();
            }

            // old fallback for servicecommon
            return RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                ? HklmVirtualSiteProvider.SingleVirtualSiteId()
                : throw new InvalidOperationException("VirtualSiteManager.SingleVirtualSiteId found no site information");
        }

        /// <summary>
        /// Gets a value indicating whether the virtualsite manager is initialized.
        ///
        /// This does not mean that it is in use, just that it has been initialized.
        /// </summary>
        public static bool Initialized => _manager != null && _manager.Initialized;

        /// <summary>
        /// Gets a value indicating whether the VirtualSiteManager is currently being used
        /// for virtual site lookups and distinctions.
        /// </summary>
        public static bool InUse => _manager != null && _manager.InUse;

        /// <summary>
        /// Gets a bool indicating whether we are using a single abstract site id.
        /// </summary>
        public static bool UsingSingleAbstractSiteId => _manager != null && _manager.UsingSingleAbstractSiteId;

        /// <summary>
        /// Gets the virtual sites.
        /// </summary>
        /// <returns>Returns the virtual site.</returns>
        public static string[] GetVirtualSites()
        {
            // Same fallback as SingleVirtualSiteId: without a manager, the list holds only the one
            // registry site, as a "D" Guid string such as "xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx",
            // and off Windows it throws.
            if (_manager != null)
            {
                return _manager.GetVirtualSites();
            }

            // old fallback for servicecommon
            return RuntimeInformation.IsOSPlatform(OSPlatform.Windows)
                ? new[] { HklmVirtualSiteProvider.SingleVirtualSiteId().ToString("D", CultureInfo.InvariantCulture) }
                : throw new InvalidOperationException("VirtualSiteManager.GetVirtualSites found not sites");
        }

        /// <summary>
        /// For dev, gets a single virtual site descriptor, referenced by the singletonvirtualsite
        /// entry in HKLM, or by the virtualsitename setting in the config file.  Here, you
        /// can pass in the dbConnectionSettings; if that is null, it will do a type resolve,
        /// and get that too.
        /// Do not use in production code, as this will be deprecated when we "delete
        /// HKLM store for virtual site data from existing endpoints"; does NOT change
        /// the VirtualSiteManager.  Again, label in production code as "CAREFUL: dev only".
        /// </summary>
        /// <param name="dBConnectionSettings">Connection Settings, or null to use TypeResolved ones.</param>
        /// <returns>Returns a IVirtualSiteDescriptor.</returns>
        public static IVirtualSiteDescriptor SingleVirtualSiteDescriptor(
            IVirtualSiteDBConnectionSettings dBConnectionSettings = null)
        {
            // When a manager is set, the null dBConnectionSettings is passed through as is; the
            // type resolve below happens only on the fallback path.
            if (_manager != null)
            {
                return _manager.SingleVirtualSiteDescriptor(dBConnectionSettings);
            }

            // old fallback for servicecommon
            var singleSiteProvider = "FmaService";
            // The provider is built fresh on each call, so each call reads the sites again.
            var siteProvider = VirtualSiteProviderFactory.Create(
                singleSiteProvider,
                dBConnectionSettings ?? TypeResolver<IVirtualSiteDBConnectionSettings>.Instance);
            var sites = siteProvider.VirtualSites();
            // Zero, null or several sites all throw; one site is required, e.g. two registered
            // sites fail.
            return sites == null || sites.Count != 1 ?
                throw new InvalidOperationException("VirtualSiteManager.SingleVirtualSiteDescriptor can only be called when there is a single virtual site") :
                sites.ElementAt(0);
        }

        /// <summary>
        /// Called at service startup.
        /// </summary>
        /// <param name="manager">The IVirtualSiteManager to use.</param>
        public static void Initialize(IVirtualSiteManager manager)
        {
            // Null is refused, so _manager can be set but never cleared; a second call replaces
            // the first manager.
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
        }

        /// <summary>
        /// Gets the current virtual site context, returning null if we're not in a
        /// service call.
        /// </summary>
        /// <typeparam name="T">The type of LoggingContext.</typeparam>
        /// <returns>A IVirtualSiteContext object, or null.</returns>
        public static T GetCallersVirtualSiteContext<T>()
            where T : VirtualSiteContext => GetCallersVirtualSiteContext<T>(false);

        /// <summary>
        /// Gets the current virtual site context, returning null if we're not in a
        /// service call.
        /// </summary>
        /// <typeparam name="T">The type of LoggingContext.</typeparam>
        /// <param name="setCallContext">Do we want to call SetVirtualSiteId.</param>
        /// <returns>A IVirtualSiteContext object, or null.</returns>
        public static T GetCallersVirtualSiteContext<T>(bool setCallContext)
            where T : VirtualSiteContext
        {
            // Null both outside a service call and before Initialize, so null alone does not tell
            // which.
            return _manager?.GetCallersVirtualSiteContext<T>(setCallContext);
        }

        /// <summary>
        /// Gets the IVirtualSiteContext for a virtual site id.
        /// </summary>
        /// <typeparam name="T">The type of LoggingContext.</typeparam>
        /// <param name="virtualSiteId">The Guid of the virtual site id.</param>
        /// <returns>A IVirtualSiteContext object.</returns>
        public static T GetVirtualSiteContext<T>(Guid? virtualSiteId)
            where T : VirtualSiteContext => GetVirtualSiteContext<T>(virtualSiteId, false);

        /// <summary>
        /// Gets the IVirtualSiteContext for a virtual site id.
        /// </summary>
        /// <typeparam name="T">The type of LoggingContext.</typeparam>
        /// <param name="setCallContext">Should we set the call context.</param>
        /// <param name="virtualSiteId">The Guid of the virtual site id.</param>
        /// <returns>A IVirtualSiteContext object.</returns>
        public static T GetVirtualSiteContext<T>(Guid? virtualSiteId, bool setCallContext)
            where T : VirtualSiteContext
        {
            // Unlike FeatureHelper, this does not check InUse; before Initialize it returns null
            // instead of throwing.
            return _manager?.GetVirtualSiteContext<T>(virtualSiteId, setCallContext);
        }

        /// <summary>
        /// Gets the VirtualSiteContext for the incoming service call.
        /// </summary>
        /// <typeparam name="T">The type of LoggingContext.</typeparam>
        /// <param name="httpActionContext">The service's HttpActionContext, or null.</param>
        /// <param name="setCallContext">Should we set the call context?</param>
        /// <returns>A IVirtualSiteContext.</returns>
        public static T GetVirtualSiteContext<T>(
            HttpActionContext httpActionContext,
            bool setCallContext = false)
            where T : VirtualSiteContext => _manager?.GetVirtualSiteContext<T>(httpActionContext, setCallContext);

        /// <summary>
        /// Allows a caller with the right Feature gets the current virtualsite, setting
        /// the call context to it, with the right dispose.  The use pattern is:
        ///     using (VirtualSiteManager.UseCallersVirtualSiteContext())
        /// The VirtualSiteManager service API manages the lifetime of the Site(s) provided via the header
        /// VirtualSiteHeaders.VirtualSiteId
        /// </summary>
        /// <typeparam name="T">The type of LoggingContext.</typeparam>
        /// <returns>A IVirtualSiteContext.</returns>
        public static VirtualSiteCallContext<T> UseCallersVirtualSiteContext<T>()
            where T : VirtualSiteContext => _manager?.UseCallersVirtualSiteContext<T>();
    }
}
