/*
 * Defines an enum with three kinds of resource.
 */
namespace Obrotro.MachineCreation.Sdk
{
    public enum ResourceType
    {
        /// <summary>
        /// Implicitly numbered from zero, so All is the enum's default value.
        /// </summary>
        All,
        MachineCatalog,
        VirtualMachine
    }
}
