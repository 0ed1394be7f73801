/*
 * Declares the status codes of the hosting unit service as a data contract enum. Each member is
 * exchanged by its name. No member sets a value, so each takes its position as its integer:
 * Success is 0 and the rest count up in declaration order. The member names are therefore the wire
 * form, while the integers exist only inside this program.
 */
namespace Obrotro.Host.Sdk
{
    /// <summary>
    /// Status codes of the hosting unit service that the snap-in checks for. The member names are
    /// also the keys of their messages in Resources (looked up through Constants.StatusCodes).
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name = "HostStatus", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Host.DataModel")]
    public enum HostStatus
    {
        /// <summary>
        /// EnumMember with no Value serializes a member under its own name. Renaming any member
        /// here therefore changes what the contract sends and accepts, and it also changes the
        /// Resources key that the name is looked up by.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Success,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CannotCreateSecurityGroupHere,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CustomHypervisorConnectionInvalidParameterSet,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostingUnitObjectNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HostingUnitOnlySupportsOneGpuType,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionAddressDuplicateObjectExists,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionAddressObjectToDeleteDoesNotExist,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionDuplicateNameExists,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionDuplicateObjectExists,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionForHostingUnitIsVirtual,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionMetadataDuplicateObjectExists,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionMetadataObjectToDeleteDoesNotExist,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionNotXenServer,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        HypervisorConnectionObjectNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputConnectionsPathInvalid,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputHostingUnitsPathInvalid,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputHypervisorItemPathInvalid,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputNameInvalid,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InputPathInvalid,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidHypervisorItemPath,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidParameterCredentialSet,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidParameterSet,
        /// <summary>
        /// InvalidPath and InputPathInvalid are separate members, with separate names on the wire
        /// and separate Resources keys. Code that checks for one does not catch the other.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidPath,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MandatoryParameterSetMissing,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObjectCannotBeRemoved,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ObjectsNotFound,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OperationProcessing,
        /// <summary>
        /// A member added after this one takes the next integer. A member inserted earlier shifts
        /// the integers of every member that follows it, but not their serialized names.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TemporaryStorageNotSupported
    }
}
