/*
 * Refers to an SDK object either by unique id or by name, and the Name setter keeps at most one of
 * them set. Unset members are skipped by data-contract serialization, so only one is emitted.
 * AsString reads back whichever is present.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Obrotro.VdaUpdateService.DataModel
{
    [DataContract]
    public class SdkObjectReference
    {
        private string name;

        [DataMember(EmitDefaultValue = false)]
        public object UniqueId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public string Name {
            get { return name; } // we should never serialize the name if we have the UniqueId
            set {
                Guid guidvalue;
                // Any text that Guid.TryParse accepts becomes UniqueId and clears the name. A Guid
                // string assigned to Name therefore reads back as null.
                if (Guid.TryParse(value, out guidvalue)) {
                    UniqueId = guidvalue;
                    name = null;
                }
                else {
                    // Assigning null clears only the name and leaves an existing UniqueId in
                    // place.
                    if (value != null) {
                        UniqueId = null;
                    }
                    name = value;
                }
            }
        }

        public string AsString {
            get {
                if (UniqueId != null)
                {
                    // UniqueId takes precedence over Name. For a Guid, ToString gives the
                    // hyphenated form.
                    return UniqueId.ToString();
                }
                else
                {
                    return Name;
                }
            }
        }
    }
}
