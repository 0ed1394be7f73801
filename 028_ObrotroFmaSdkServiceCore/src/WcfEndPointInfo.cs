/*
 * Holds one settable Path string for an endpoint, null until set.
 */
namespace Obrotro.Fma.Sdk.ServiceCore
{
    public class WcfEndPointInfo
    {
        public string Path
        {
            get;
            set;
        }
    }
}
