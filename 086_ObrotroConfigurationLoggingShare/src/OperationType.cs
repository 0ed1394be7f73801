/*
 * Distinguishes configuration changes from administrative activity when classifying a logged
 * operation.
 */
namespace Obrotro.ConfigurationLogging.Shared
{ 
    public enum OperationType
    {
        ConfigurationChange,
        AdminActivity
    };
}
