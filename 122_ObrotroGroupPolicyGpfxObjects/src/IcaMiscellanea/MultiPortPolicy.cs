namespace Obrotro.GroupPolicy.GpfxObjects.IcaMiscellanea
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Obrotro.Diagnostics.Tracing;
    using Obrotro.GroupPolicy.GpfxObjects.Resources;

    /// <summary>
    /// Setting for the ports and priorities of multi-port ICA connections.
    /// </summary>
    [DataContract, Description("ObrotroGpfxSetting")]
    public sealed partial class MultiPortPolicy
    {
        // Ports and Priorities transient properties
        private readonly int[] _numbers = new int[3];
        /// <summary>
        /// Each slot index (0 to 2) pairs with the same index in the port array. Together they
        /// mirror the serialized Value string.
        /// </summary>
        private readonly MultiPortPolicyPriority[] _priorities = new MultiPortPolicyPriority[3];
        /// <summary>
        /// Set only while Reserialize writes Value, so that OnAfterValueChanged does not parse the
        /// string it just produced.
        /// </summary>
        private bool _isUpdating;
        private readonly Dictionary<string, object> _properties;

        public MultiPortPolicy()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets the priority levels to choose from for display on the general UI.
        /// </summary>
        public enum MultiPortPolicyPriority : int
        {
            /// <summary>
            /// None (-1) marks an unused slot. There is no value 1, so a stored 1 casts to an
            /// unnamed enum value.
            /// </summary>
            None = -1,
            VeryHigh = 0,
            Medium = 2,
            Low = 3
        }

        [DataMember]
        public StateDefault State
        {
            get
            {
                // Throws KeyNotFoundException if State has never been set.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
            }
        }

        /// <summary>
        /// Setting Value
        /// </summary>
        [DataMember, Description("SettingParameter")]
        public string Value
        {
            get
            {
                if (!_properties.ContainsKey("Value"))
                    return "";
                return (string)_properties["Value"];
            }
            set
            {
                // Storing a new Value refreshes the port and priority arrays from it, unless the
                // store comes from Reserialize.
                _properties["Value"] = value;
                OnAfterValueChanged();
            }
        }

        /// <summary>
        /// Gets or sets the port to listen on with priority 0 (very high)
        /// </summary>
        public int CgpPort1
        {
            get
            {
                return _numbers[0];
            }
            set
            {
                _numbers[0] = value;
                // Every port or priority change rewrites Value from all three slots.
                Reserialize();
            }
        }

        /// <summary>
        /// Gets or sets the port to listen on with priority 2 (medium).
        /// </summary>
        public int CgpPort2
        {
            get
            {
                return _numbers[1];
            }
            set
            {
                _numbers[1] = value;
                Reserialize();
            }
        }

        /// <summary>
        /// Gets or sets the port to listen on with priority 3 (low).
        /// </summary>
        public int CgpPort3
        {
            get
            {
                return _numbers[2];
            }
            set
            {
                _numbers[2] = value;
                Reserialize();
            }
        }

        /// <summary>
        /// Gets or sets a priority of CgpPort1.
        /// </summary>
        public MultiPortPolicyPriority CgpPort1Priority
        {
            get
            {
                return _priorities[0];
            }
            set
            {
                _priorities[0] = value;
                Reserialize();
            }
        }

        /// <summary>
        /// Gets or sets  a priority of CgpPort2.
        /// </summary>
        public MultiPortPolicyPriority CgpPort2Priority
        {
            get
            {
                return _priorities[1];
            }
            set
            {
                _priorities[1] = value;
                Reserialize();
            }
        }

        /// <summary>
        /// Gets or sets  a priority of CgpPort3.
        /// </summary>
        public MultiPortPolicyPriority CgpPort3Priority
        {
            get
            {
                return _priorities[2];
            }
            set
            {
                _priorities[2] = value;
                Reserialize();
            }
        }

        /// <summary>
        /// When any of the transient properties change, this method will write the values from them back to the main
        /// Value property.
        /// </summary>
        private void Reserialize()
        {
            string value = string.Empty;
            for (int i = 0; i < 3; i++)
            {
                // Always writes all three slots, including unset ones. For example, port 2598 at
                // priority 0 with other slots empty gives "2598,0;0,0;0,0;".
                value += (_numbers[i]).ToString() + "," + ((int)_priorities[i]).ToString() + ";";
            }
            // The flag must stay set across the Value assignment. Without it, the setter would
            // parse the string back into the arrays.
            _isUpdating = true;
            Value = value;
            _isUpdating = false;
        }

        /// <summary>
        /// Reads the port/priority pairs from the main Value property into the transient properties.
        /// </summary>
        private void OnAfterValueChanged()
        {
            // An empty Value leaves the arrays unchanged rather than clearing them.
            if (string.IsNullOrEmpty(Value) || _isUpdating)
            {
                return;
            }
            // Splitting on both separators flattens the string, so entry 2i is a port and entry
            // 2i+1 is its priority.
            string[] components = Value.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            // Only complete pairs are read. Extra slots keep their old values, and a non-numeric
            // entry makes int.Parse throw FormatException.
            for (int i = 0; i < 3 && components.Length >= (i + 1) * 2; i++)
            {
                _numbers[i] = int.Parse(components[i * 2]);
                _priorities[i] = (MultiPortPolicyPriority)int.Parse(components[i * 2 + 1]);
            }
        }

        /// <summary>
        /// Fills a string value with the correct display text when the string value is read from the User or Machine
        /// hives.
        /// </summary>
        /// <param name="value">The string value containing the pairs of port/priority values.</param>
        /// <returns>The string value with the correct display text.</returns>
        public static string FormatValue(string value)
        {
            Log.Tracer.TraceEntry(new TC(31, "FormatValue", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Formatters.cs"), value);

            // Throws NullReferenceException on null input. Pairs beyond the third are ignored.
            string[] components = value.Split(new char[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries);
            string result = string.Empty;
            // Each complete pair adds text. An odd trailing entry is dropped, so "2598,0;80"
            // formats only the first pair.
            if (components.Length >= 2)
            {
                result += CreatePortPriorityString(components[0], components[1]);
            }
            if (components.Length >= 4)
            {
                result += CreatePortPriorityString(components[2], components[3]);
            }
            if (components.Length >= 6)
            {
                result += CreatePortPriorityString(components[4], components[5]);
            }

            Log.Tracer.TraceExit(new TC(50, "FormatValue", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Formatters.cs"), result);
            return result;
        }

        private static string CreatePortPriorityString(string portString, string priorityString)
        {
            Log.Tracer.TraceEntry(new TC(82, "CreatePortPriorityString", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Formatters.cs"), "port = " + portString + ", priority = " + priorityString);

            // Parse values and handle priority NONE
            int port = int.Parse(portString);
            MultiPortPolicyPriority priority = (MultiPortPolicyPriority)int.Parse(priorityString);
            // Port 0 and priority None both count as an empty slot and produce no text.
            if (port == 0 || priority == MultiPortPolicyPriority.None)
            {
                Log.Tracer.TraceExit(new TC(89, "CreatePortPriorityString", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Formatters.cs"), "priority is none");
                return string.Empty;
            }

            // Build nice friendly string
            string final = port.ToString();
            // A priority with no case, such as 1, returns the bare port with no label or
            // separator.
            switch (priority)
            {
                case MultiPortPolicyPriority.VeryHigh:
                    final = final + " (" + IcaMiscellanea.MultiPortPolicy_VeryHigh + "); ";
                    break;
                case MultiPortPolicyPriority.Medium:
                    final = final + " (" + IcaMiscellanea.MultiPortPolicy_Medium + "); ";
                    break;
                case MultiPortPolicyPriority.Low:
                    final = final + " (" + IcaMiscellanea.MultiPortPolicy_Low + "); ";
                    break;
            }
            Log.Tracer.TraceExit(new TC(107, "CreatePortPriorityString", @"C:\tc\work\630a105b56634a2c\GroupPolicy\GpfxObjects\Source\Supplements\Formatters.cs"), final);
            return final;
        }

        /// <summary>
        /// Checks a configuration to ensure it is valid for the CGP Port properties.
        /// </summary>
        /// <param name="config">The config line to check.</param>
        /// <param name="ports">The port+priority pairs to check for uniqeness.</param>
        private static void CheckConfig(string config, Dictionary<ushort, ushort> ports)
        {
            // Must not be null or empty
            if (string.IsNullOrEmpty(config))
            {
                // Every format error throws the same message. Only a priority out of range and a
                // duplicate get their own messages.
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_InvalidFormat);
            }
            string[] numbers = config.Split(',');

            // Ensure we have two numbers
            if (numbers.Length != 2)
            {
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_InvalidFormat);
            }

            // Ensure we have valid numbers (unsigned ints)
            ushort result1, result2;
            // Both numbers must fit in ushort. Negative values such as -1 for None, or ports above
            // 65535, fail here.
            if (!ushort.TryParse(numbers[0], out result1) || !ushort.TryParse(numbers[1], out result2))
            {
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_InvalidFormat);
            }

            // Ensure result2 is one of the valid priorities
            if (result2 > 3)
            {
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_InvalidPriority(result2));
            }

            // Ensure the port numbers have not already been added or if our priorities values have been added
            if (ports.ContainsKey(result1))
            {
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_UniquePorts);
            }
            if (ports.ContainsValue(result2))
            {
                throw new InvalidOperationException(IcaMiscellanea.MultiPortPolicy_UniquePriority);
            }
            // Recording the pair lets later calls in the same CheckValue pass detect duplicates.
            ports.Add(result1, result2);
        }

        public static Dictionary<string, string> ReadMetadata()
        {
            // The empty default corresponds to the empty Value that CheckValue accepts.
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { { @"ObrotroCategory", @"ICA\MSI" }, { @"default", @"" }, { @"ValidationMin", @"0" }, { @"EditUI", @"MultiPort" }, { @"sv", @"P=XA,6.5;P=XD,5.2,*,B;" }, { @"NamePrefix", @"ICAPolicies" }, { @"Template.Parameter.phase", @"$gpfx:Phase.Machine" }, { @"Template.Parameter.path", @"ICAPolicies" }, { @"Template.Parameter.name", @"MultiPortPolicy" }, { @"Template.EditUI", @"Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleString" }, { @"Template.InternalName", @"MultiPortPolicy" } };
        }
    }
}
