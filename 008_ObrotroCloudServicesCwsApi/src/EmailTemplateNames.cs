namespace Obrotro.CloudServices.Cws.Api
{
    /// <summary>
    /// The email content template names for CWS to lookup in the CT Content, this could be put into another class when it grows large.
    /// </summary>
    public static class EmailTemplateNames
    {
        /// <summary>
        ///     Private Beta Demo Workspace Launch Ready Notification
        /// </summary>
        public const string PublishDemoWorkspace = "PublishDemoWorkspace";

        /// <summary>
        ///     Private Beta Production Workspace Launch Ready Notification
        /// </summary>
        public const string PublishWorkspace = "PublishWorkspace";
    }
}
