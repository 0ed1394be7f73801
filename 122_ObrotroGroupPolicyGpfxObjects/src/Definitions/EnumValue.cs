/*
 * Maps an enumeration setting between its stored integer, its member names and its localized
 * display name, using the members of the definition's EnumType.
 */
using System;
using System.Linq;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects.Definitions
{
    internal class EnumValue : SettingValue
    {
        internal EnumValue(SettingDefinition definition, string gpfxValue) : base(definition, gpfxValue)
        {}

        internal EnumValue(SettingDefinition definition, byte[] blobBytes) : base(definition, blobBytes)
        {
            Log.Tracer.TraceEntry(new TC(), ".ctor");
            if (blobBytes == null || blobBytes.Length == 0)
            {
                Log.Tracer.TraceExit(new TC(), "No bytes");
                return;
            }

            // Only the first four bytes are read, in machine byte order, and a blob shorter than
            // four bytes makes BitConverter throw.
            var enumValue = BitConverter.ToInt32(blobBytes, 0);

            // The internal name of the member with this value is preferred and its external name
            // is the fallback. If no member matches, GpfxValue becomes null while the integer is
            // still stored.
            var enumName = this.Definition.EnumType.Members.FirstOrDefault(m => m.Value == enumValue)?.InternalName ??
                           this.Definition.EnumType.Members.FirstOrDefault(m => m.Value == enumValue)?.ExternalName;
            this.GpfxValue = enumName;
            this.ValueInfo.SetValue(this.DataObject, enumValue);
            Log.Tracer.TraceExit(new TC(), this.GpfxValue);
        }

        public override string GetSummary()
        {
            // GpfxValue is matched case-insensitively against both the internal and external
            // names, and with no match the summary is null.
            return this.Definition.EnumType.Members
                .FirstOrDefault(m => string.Compare(m.InternalName, this.GpfxValue, StringComparison.OrdinalIgnoreCase) == 0 ||
                                     string.Compare(m.ExternalName, this.GpfxValue, StringComparison.OrdinalIgnoreCase) == 0)?
                .DisplayName.Localized();
        }

        public override string GetDefault()
        {
            return this.Definition.EnumType.GetName(base.GetDefault());
        }

        public override string GetValue()
        {
            return Definition.EnumType.GetName(base.GetValue());
        }
    }
}
