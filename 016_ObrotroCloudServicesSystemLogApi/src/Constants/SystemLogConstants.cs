/*
 * Defines one shared constant, the string prefix "platform/".
 */
namespace Obrotro.CloudServices.SystemLog.ApiModels.Constants
{
    public static class SystemLogConstants
    {
        public const string ObviNexPlatformPrefix = "platform/";
    }
}
