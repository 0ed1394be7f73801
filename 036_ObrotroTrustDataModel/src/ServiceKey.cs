/*
 * Describes a service key record for the SDK generator and data layer. The class attributes ask
 * for a get operation only, reading rows from TrustSchema.ServiceKeys (aliased Z), and each mapped
 * property names its column and SQL type. Uid is the unique id, and several fields are filterable
 * on get. Instances also serialize as data contracts, and RegisteredServiceModel builds an API
 * model from the service name and instance id.
 */
namespace Obrotro.Trust.DataModel
{
    using System;
    using System.Runtime.Serialization;
    using Obrotro.CloudServices.Trust.Api.Models;
    using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
    using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;

    [Serializable]
    [SdkObject(Name = "ServiceKey", NewOperationWanted = false, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false, RemoveOperationWanted = false)]
    [SdkDalGetter(SqlFromClause = "TrustSchema.ServiceKeys Z")]
    [DataContract]
    public class ServiceKey
    {
        #region Constructor

        public ServiceKey()
        {
        }

        #endregion

        #region DataMembers

        [SdkUniqueId]
        [SdkDalGetterField(SqlName = "Z.Uid", SqlType = "TrustSchema.Uid32")]
        [DataMember(EmitDefaultValue = false)]
        public int Uid { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "Z.ServiceName", SqlType = "TrustSchema.ServiceName")]
        [DataMember(EmitDefaultValue = false)]
        public string ServiceName { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "Z.InstanceId", SqlType = "TrustSchema.InstanceId")]
        [DataMember(EmitDefaultValue = false)]
        public string InstanceId { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "Z.InstanceName", SqlType = "TrustSchema.InstanceName")]
        [DataMember(EmitDefaultValue = false)]
        public string InstanceName { get; set; }

        /// <summary>
        /// This is a plain DataMember, so a false value is still written when serialized, unlike
        /// the string fields around it.
        /// </summary>
        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "Z.IsTrustService", SqlType = "TrustSchema.Bool")]
        [DataMember]
        public bool IsTrustService { get; set; }

        [SdkDalGetterField(SqlName = "Z.CurrentPublicKey", SqlType = "TrustSchema.PublicKey")]
        [DataMember(EmitDefaultValue = false)]
        public string CurrentPublicKey { get; set; }

        /// <summary>
        /// EmitDefaultValue is true here, so a null previous key is written out, while a null
        /// CurrentPublicKey is omitted.
        /// </summary>
        [SdkDalGetterField(SqlName = "Z.PreviousPublicKey", SqlType = "TrustSchema.PublicKey")]
        [DataMember(EmitDefaultValue = true)]
        public string PreviousPublicKey { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "Z.RotationNeeded", SqlType = "TrustSchema.Bool")]
        [DataMember(EmitDefaultValue = true)]
        public bool RotationNeeded { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "Z.LastUpdated", SqlType = "datetime")]
        [DataMember(EmitDefaultValue = true)]
        public DateTime LastUpdated { get; set; }

        /// <summary>
        /// It is serialized but has no SdkDalGetterField, so the getter query does not fill it.
        /// </summary>
        [DataMember(EmitDefaultValue = true)]
        public bool Disabled { get; set; }

        /// <summary>
        /// A new model is built on each read with a fixed customer value, so changes to the
        /// returned model do not alter this object.
        /// </summary>
        public RegisteredServiceModel RegisteredServiceModel
        {
            get
            {
                return new RegisteredServiceModel() { Customer = "ObrotroOnPremises", Service = ServiceName, Instance = InstanceId };
            }
        }
        #endregion

        public override string ToString()
        {
            // For example, ServiceName "svc" with InstanceId "i1" gives "svc/i1", and a null or
            // empty InstanceId gives just "svc".
            return string.IsNullOrEmpty(InstanceId) ? ServiceName : ServiceName + "/" + InstanceId;
        }

    }
}
