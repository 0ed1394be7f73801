namespace Obrotro.Xaxd.Authentication.OutOfProc
{
    /// <summary>
    /// The sign-in windows' images (Resource1.resx): the window icon and the spinner shown while the
    /// authorization code is exchanged.
    /// </summary>
    internal class Resource1
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan is null)
                {
                    resourceMan = new global::System.Resources.ResourceManager("Obrotro.Xaxd.Authentication.OutOfProc.Resource1", typeof(Resource1).Assembly);
                }

                return resourceMan;
            }
        }

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Icon (Resources\EdgeService_Dark.ico).
        /// </summary>
        internal static global::System.Drawing.Icon EdgeService_Dark => (global::System.Drawing.Icon)ResourceManager.GetObject("EdgeService_Dark");

        /// <summary>
        /// Looks up a localized resource of type System.Drawing.Bitmap (Resources\spinner.gif, animated).
        /// </summary>
        internal static global::System.Drawing.Bitmap spinner => (global::System.Drawing.Bitmap)ResourceManager.GetObject("spinner");
    }
}
