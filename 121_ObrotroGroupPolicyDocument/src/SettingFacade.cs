/*
 * The editable form of a stored setting for one policy. It finds the definition from the stored
 * registry path, rebuilds an instance from the state, path and value bytes, and exposes the value
 * as a string. A path with no definition is logged and reported, and the object keeps only its
 * defaults.
 */
using System;
using Obrotro.GroupPolicy.GpfxObjects.Definitions;
using Obrotro.GroupPolicy.GpfxObjects.Contracts;
using Obrotro.GroupPolicy.GpfxObjects.Supports;
using Newtonsoft.Json;
using System.Linq;
using Obrotro.GroupPolicy.GpfxObjects.Printing;

namespace Obrotro.GroupPolicy.Document
{
    public class SettingFacade
    {
        public SettingFacade()
        {
        }

        internal SettingFacade(SettingDetail setting, Guid policy)
        {
            var def = setting.Definition;
            if (def == null)
            {
                Log.Tracer.TraceWarning($"Setting {setting.RegistryPath} deprecated, ignored");
                Log.SendToSplunk("Setting", setting.RegistryPath, "Dropped");
                // Returning here leaves SettingName null. PolicyFacade relies on that to discard
                // the object.
                return;
            }

            this.PolicyGuid = policy;
            this.SettingName = def.SettingName;
            // Every state other than NotConfigured, including the boolean false state 2, counts as
            // a configured value.
            this.UseDefault = setting.SettingState == (int)SettingState.NotConfigured;
            Log.Tracer.TraceInformation($"Converting setting '{this.SettingName}'");
            var instance = SettingInstance.CreateInstance(new SerializableData
            {
                GpfxState = setting.SettingState,
                RegistryPath = setting.RegistryPath,
                ValueBytes = setting.SettingValue,
            });
            this.SettingValue = instance.CurrentValue?.GetValue();
            // A boolean with no readable value falls back to its state: Enabled gives "True", and
            // any other state gives "False".
            if (def.SettingType == SettingType.SimpleBoolean && this.SettingValue == null)
                this.SettingValue = (setting.SettingState == (int)Contracts.SettingState.Enabled).ToString();
            // Printer assignments are parsed from JSON and serialized again as PrinterAssignment
            // objects, so the string takes that type's JSON shape.
            if (!String.IsNullOrEmpty(this.SettingValue) && def.SettingName == "PrinterAssignments")
            {
                this.SettingValue = JsonConvert.SerializeObject(PrinterAssignments.JsonToTyped(this.SettingValue).Select(a=>new PrinterAssignment(a)));
            }
        }

        public string SettingName { get; set; }
        public Guid PolicyGuid { get; set; }
        public bool UseDefault { get; set; }
        public string SettingValue { get; set; }
    }
}
