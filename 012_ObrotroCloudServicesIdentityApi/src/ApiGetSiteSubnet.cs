namespace Obrotro.CloudServices.Identity.Api
{
    using Newtonsoft.Json;

    /// <summary>
    /// View model for get.
    /// </summary>
    public class ApiGetSiteSubnet : AdBaseCoreObject
    {
        /// <summary>
        /// The location.
        /// </summary>
        public string Location
        {
            // Location is the only field added to the shared core object fields.
            get;
            set;
        }
    }
}
