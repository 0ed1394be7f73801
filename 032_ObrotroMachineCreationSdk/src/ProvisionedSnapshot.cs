using System;
using System.Linq;
using System.Management.Automation;
using System.Runtime.Serialization;
using Obrotro.Fma.Sdk.CommonCmdlets;

namespace Obrotro.MachineCreation.Sdk
{
    [System.Diagnostics.DebuggerStepThrough]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ProvisionedSnapshot", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.MachineCreation.Definitions")]
    public class ProvisionedSnapshot : ITimeConvertible
    {
        private string ADAccountSidField;
        private string AssignedImageField;
        private System.DateTime CreationUTCDateTimeField;
        private bool DeletionProtectionField;
        private string HypervisorIdField;
        private System.Nullable<int> ProvVMConfigurationVersionField;
        private string ProvisioningSchemeNameField;
        private System.Guid ProvisioningSchemeUidField;
        private int ProvisioningSchemeVersionField;
        private string SnapshotNameField;
        private int SnapshotStatusField;
        private System.Guid SnapshotUidField;
        private int SnapshotVersionField;
        private bool UserVisibleField;
        private string VMIdField;
        private string VMNameField;

        [DataMember]public string ADAccountSid {
            get {
                return this.ADAccountSidField;
            }
            set {
                this.ADAccountSidField = value;
            }
        }
        [DataMember]public string AssignedImage {
            get {
                return this.AssignedImageField;
            }
            set {
                this.AssignedImageField = value;
            }
        }
        [DataMember]public System.DateTime CreationUTCDateTime {
            get {
                return this.CreationUTCDateTimeField;
            }
            set {
                this.CreationUTCDateTimeField = value;
            }
        }
        public System.DateTime CreationDateTime { get; set; }
        [DataMember]public bool DeletionProtection {
            get {
                return this.DeletionProtectionField;
            }
            set {
                this.DeletionProtectionField = value;
            }
        }
        [DataMember]public string HypervisorId {
            get {
                return this.HypervisorIdField;
            }
            set {
                this.HypervisorIdField = value;
            }
        }
        [DataMember]public System.Nullable<int> ProvVMConfigurationVersion {
            get {
                return this.ProvVMConfigurationVersionField;
            }
            set {
                this.ProvVMConfigurationVersionField = value;
            }
        }
        [DataMember]public string ProvisioningSchemeName {
            get {
                return this.ProvisioningSchemeNameField;
            }
            set {
                this.ProvisioningSchemeNameField = value;
            }
        }
        [DataMember]public System.Guid ProvisioningSchemeUid {
            get {
                return this.ProvisioningSchemeUidField;
            }
            set {
                this.ProvisioningSchemeUidField = value;
            }
        }
        [DataMember]public int ProvisioningSchemeVersion {
            get {
                return this.ProvisioningSchemeVersionField;
            }
            set {
                this.ProvisioningSchemeVersionField = value;
            }
        }
        [DataMember]public string SnapshotName {get{return this.SnapshotNameField;}set{this.SnapshotNameField = value;}}
        [DataMember]public int SnapshotStatus {
            get {
                return this.SnapshotStatusField;
            }
            set {
                this.SnapshotStatusField = value;
            }
        }
        [DataMember]public System.Guid SnapshotUid {get{return this.SnapshotUidField;}set{this.SnapshotUidField = value;}}
        [DataMember]public int SnapshotVersion {
            get {
                return this.SnapshotVersionField;
            }
            set {
                this.SnapshotVersionField = value;
            }
        }
        [DataMember]public bool UserVisible {get{return this.UserVisibleField;}set{this.UserVisibleField = value;}}
        [DataMember]public string VMId {get{return this.VMIdField;}set{this.VMIdField = value;}}
        [DataMember]public string VMName {get{return this.VMNameField;}set{this.VMNameField = value;}}
        public bool ToLocalTime() { this.CreationDateTime = this.CreationUTCDateTime.ToLocalTime();return true; }
    }

    /// <summary>
    /// This attribute allows the ability to perform transformation from ProvisionedSnapshot -> Name.
    /// 
    /// It can also retrieve the same functionality to objects of IEnumerable type that contains ProvisionedSnapshots.
    /// 
    /// This can be done before binding so that during binding it will be of string or string array depending on the incoming parameter.
    /// </summary>
    [CLSCompliant(false)]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ProvisionedSnapshotArrayToNameArrayAttribute : ArgumentTransformationAttribute
    {
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            var psObject = inputData as PSObject;
            var baseObject = psObject == null ? inputData : psObject.BaseObject;
            var provSnap = baseObject as ProvisionedSnapshot;
            if (provSnap != null)
            {
                return provSnap.SnapshotName;
            }
            else
            {
                var ienum = baseObject as System.Collections.IEnumerable;
                if (ienum == null || baseObject is string)
                    return baseObject.ToString();
                else
                {
                    return ienum.OfType<object>().Select(x => Transform(engineIntrinsics, x)).ToArray();
                }
            }
        }
    }

    /// <summary>
    /// This attribute allows the ability to perform transformation from ProvisionedSnapshot -> Uid.
    /// 
    /// It can also retrieve the same functionality to objects of IEnumerable type that contains ProvisionedSnapshots.
    /// 
    /// This can be done before binding so that during binding it will be of Guid or Guid array depending on the incoming parameter.
    /// </summary>
    [CLSCompliant(false)]
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public sealed class ProvisionedSnapshotArrayToUidArrayAttribute : ArgumentTransformationAttribute
    {
        public override object Transform(EngineIntrinsics engineIntrinsics, object inputData)
        {
            var psObject = inputData as PSObject;
            var baseObject = psObject == null ? inputData : psObject.BaseObject;
            var provSnap = baseObject as ProvisionedSnapshot;
            if (provSnap != null)
            {
                return provSnap.SnapshotUid;
            }
            else
            {
                var ienum = baseObject as System.Collections.IEnumerable;
                if (ienum == null || baseObject is string)
                    return baseObject.ToString();
                else
                {
                    return ienum.OfType<object>().Select(x => Transform(engineIntrinsics, x)).ToArray();
                }
            }
        }
    }
}
