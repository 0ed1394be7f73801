/*
 * Declares a single contract for SDK objects that can generate an SdkObjectReference when asked.
 */
namespace Obrotro.DelegatedAdmin.Sdk
{
    public interface IReferenceableSdkObject
    {
        SdkObjectReference GenerateSdkObjectReference();
    }
}
