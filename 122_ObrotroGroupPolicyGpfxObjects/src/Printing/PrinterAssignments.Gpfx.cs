/*
 * Holds the shared serializer, the State property and the setting's metadata for
 * PrinterAssignments. State is kept in the `_properties` dictionary, which the constructor creates
 * empty. Setting State to NotConfigured clears any assignments already loaded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

using Obrotro.GroupPolicy.GpfxObjects.Contracts;

// ReSharper disable once CheckNamespace
namespace Obrotro.GroupPolicy.GpfxObjects.Printing
{
    public sealed partial class PrinterAssignments
    {
        /// <summary>
        /// This one static serializer handles `Collection&lt;AssignmentData&gt;`, so XML it writes
        /// reads back as the same type.
        /// </summary>
        private static readonly DataContractSerializer XmlSerializer = new DataContractSerializer(typeof(Collection<AssignmentData>));

        /// <summary>
        /// Constructor of PrinterAssignments.
        /// </summary>
        public PrinterAssignments()
        {
            _properties = new Dictionary<string, object>();
        }

        /// <summary>
        /// Gets or sets the value of State
        /// </summary>
        [DataMember]
        public StateDefault State
        {
            get
            {
                // The constructor never seeds "State", so reading it before any set throws
                // `KeyNotFoundException`.
                return (StateDefault)_properties["State"];
            }
            set
            {
                _properties["State"] = value;
                // This runs after the value is stored, so the hook reads the new State through the
                // getter.
                OnAfterStateChanged();
            }
        }
               
        #region MEMBER AccessCode

        private void OnAfterStateChanged()
        {
            if (State == StateDefault.NotConfigured)
            {
                // The null check is needed because `_assignments` is only created lazily by the
                // Assignments getter.
                _assignments?.Clear();
            }
        }

        public void Validate()
        {
        }

        #endregion

        #region MSM

        /// <summary>
        /// Reads metadata defined on the properties of this class.
        /// Required by the PowerShell defaults in the metadata.
        /// </summary>
        public static Dictionary<string, string> ReadMetadata()
        {
            // Keys are looked up case-insensitively, so "Default" also finds "default".
            var rtn = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                {"ObrotroCategory", "ICA\\Printing" },
                {"default", "" },
                {"EditUI", "PrinterAssignments" },
                {"sv", "P=XD,7.24,*,B;" },
                {"NamePrefix", "PrintingPolicies" },
                {"Template.Parameter.phase", "$cpt:Phase.User" },
                {"Template.Parameter.path", "PrintingPolicies" },
                {"Template.Parameter.name", "PrinterAssignments" },
                {"Template.EditUI", "Obrotro.GroupPolicy.SettingUIs.EditorViews.SimpleMultiString" },
                {"Template.InternalName", "PrinterAssignments" }
            };

            return rtn;
        }

        #endregion
    }
}
