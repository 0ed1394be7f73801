/*
 * Signals a controller outside the site, identified by its machine name or its numeric Uid.
 */
namespace Obrotro.Fma.Sdk.Dal
{
    public class DalControllerNotInSiteException : DalException
    {
        public DalControllerNotInSiteException(string machine)
            : base($"Controller not in site: {machine}")
        {
        }

        public DalControllerNotInSiteException(int uid)
            : base($"Controller not in site: Uid={uid}")
        {
        }
    }
}
