using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using UID = System.Guid;

namespace Obrotro.Configuration.Sdk
{
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Configuration.DataModel", Name = "ConfigurationStatus")]
    public enum ConfigurationStatus
    {
        [EnumMember]
        Success,

        [EnumMember]
        ObjectToUpdateDoesNotExist,

        [EnumMember]
        ServiceGroupWithSameUidExistsForDifferentServiceGroupNameOrSameUidExistsForDifferentServiceGroupNameOrServiceType,

        [EnumMember]
        ServiceAlreadyRegistered,

        [EnumMember]
        ServiceGroupOfSameTypeAlreadyExists,

        [EnumMember]
        ServiceInstanceObjectNotFound,

        [EnumMember]
        ServiceGroupObjectNotFound,

        [EnumMember]
        FeatureTableNotSet,

        [EnumMember]
        InvalidProductCode,

        [EnumMember]
        InvalidProductVersion,

        [EnumMember]
        InvalidProductEdition,

        [EnumMember]
        InvalidLicensingModel,

        [EnumMember]
        InvalidSignature,

        [EnumMember]
        InvalidFeatureTable,

        [EnumMember]
        InvalidXml,

        [EnumMember]
        InvalidControllerProductVersion,

        [EnumMember]
        SingleFileRequired,

        [EnumMember]
        InvalidPath,

        [EnumMember]
        InvalidRegistrationArguments,

        [EnumMember]
        ZoneNotFound,

        [EnumMember]
        ZoneInUse,

        [EnumMember]
        ServiceNotFound,

        [EnumMember]
        FeatureNotEnabled,

        [EnumMember]
        PrimaryZoneCannotBeEmpty,

        [EnumMember]
        ZoneUidAlreadyInUse,

        [EnumMember]
        CannotAddEdgeServerToZone,

        [EnumMember]
        CannotAddControllerToZone,

        [EnumMember]
        ZonesAndConnectorsAreManagedByTheCloud,

        [EnumMember]
        TimeoutRequestingConnectorSyncLease,

        [EnumMember]
        ValidFeatureTableFragment
    }
}
