/*
 * Carries a setting definition together with its registry type, raw registry bytes and a value
 * object. All of them are fixed at construction.
 */
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using RegistryType = Obrotro.GroupPolicy.GpfxObjects.Supports.RegistryType;

namespace Obrotro.GroupPolicy.Document
{
    public class SettingProxy
    {
        public SettingProxy(SettingDefinition definition, RegistryType registryType, byte[] registryValue, object valueObject)
        {
            this.Definition = definition;
            this.RegistryType = registryType;
            this.RegistryValue = registryValue;
            // For PrinterAssignments, the valueObject argument is ignored and replaced by one
            // built from the definition and the registry bytes. Definition must be non-null,
            // because its name is read here.
            this.ValueObject =
                Definition.SettingName == "PrinterAssignments"
                    ? new SettingValue(Definition, RegistryValue).DataObject
                    : valueObject;
        }

        internal SettingDefinition Definition { get; }

        internal RegistryType RegistryType { get; }

        internal byte[] RegistryValue { get; }

        internal object ValueObject { get; }
    }
}
