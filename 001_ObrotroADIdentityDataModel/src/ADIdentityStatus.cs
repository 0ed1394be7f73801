namespace Obrotro.ADIdentity.DataModel
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Name of status codes AdIdentity services may return.
    /// </summary>
    [DataContractAttribute(Name = "AdIdentityStatus", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.AdIdentity.DataModel")]
    public enum ADIdentityStatus
    {
        /// <summary>
        /// Success (0).
        /// </summary>
        [EnumMember]
        Success,

        /// <summary>
        /// Do not use. Begin values from legacy GPO actionmid Persistant.h file.
        /// </summary>
        [EnumMember]
        DoNotUse = 47,

        /// <summary>
        /// Unknown account SID.
        /// </summary>
        [EnumMember]
        UnknownAccountSid,

        /// <summary>
        /// Identity/Active Directory not found in identity pool/Active Directory.
        /// </summary>
        [EnumMember]
        IdentityPoolObjectNotFound,

        /// <summary>
        /// More than one identity/Active Directory object could be located with the given parameters in the identity pool/Active Directory.
        /// </summary>
        [EnumMember]
        IdentityPoolDuplicateObjectExists,

        /// <summary>
        /// Identity/Active Directory not found locally in identity pool/Active Directory or in trusted domains.
        /// </summary>
        [EnumMember]
        IdentityObjectNotFound,

        /// <summary>
        /// Domain controller could not locate an account for the this identity.
        /// </summary>
        [EnumMember]
        IdentityNotLocatedInDomain,

        /// <summary>
        /// Object in identity pool/Active Directory already locked.
        /// </summary>
        [EnumMember]
        IdentityPoolAlreadyLocked,

        /// <summary>
        /// Object in identity pool/Active Directory already unlocked.
        /// </summary>
        [EnumMember]
        IdentityPoolAlreadyUnlocked,

        /// <summary>
        /// Unknown naming scheme type.
        /// </summary>
        [EnumMember]
        UnknownNamingSchemeType,

        /// <summary>
        /// Improper naming scheme.
        /// </summary>
        [EnumMember]
        ImproperNamingScheme,

        /// <summary>
        /// Computer name is too long.
        /// </summary>
        [EnumMember]
        ComputerNameIsTooLong,

        /// <summary>
        /// Could not bind to the domain controller in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToConnectToDomainController,

        /// <summary>
        /// Could not create or open the organization unit in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToGetOrganizationUnitInAD,

        /// <summary>
        /// Could not get the default computer container in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToGetDefaultComputerContainerInAD,

        /// <summary>
        /// Could not create the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToCreateComputerAccountInAD,

        /// <summary>
        /// Could not open the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToAccessComputerAccountInAD,

        /// <summary>
        /// Could not set sAMAccountName property on computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSetSamAccountNameInAD,

        /// <summary>
        /// Could not set userAccountControl property on computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSetUserAccountControlInAD,

        /// <summary>
        /// Could not save changes to the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSaveChangeInAD,

        /// <summary>
        /// Could not set the password on the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSetPasswordInAD,

        /// <summary>
        /// Could not change the computer password in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToChangePasswordInAD,

        /// <summary>
        /// Could not add other trustees to the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToAddTrusteeInAD,

        /// <summary>
        /// Could not enable the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToEnableAccountInAD,

        /// <summary>
        /// The computer name is already in use by another account in Active Directory.
        /// </summary>
        [EnumMember]
        ComputerNameAlreadyInUseInAD,

        /// <summary>
        /// Could not get the distinguished name of the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToGetDistinguishedNameInAD,

        /// <summary>
        /// Could not get the security descriptor of the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToGetSecurityDescriptorInAD,

        /// <summary>
        /// Could not set the security descriptor of the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSetSecurityDescriptorInAD,

        /// <summary>
        /// Could not set the DNS host name of the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSetDnsHostNameInAD,

        /// <summary>
        /// Could not set the display name of the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToSetDisplayNameInAD,

        /// <summary>
        /// Could not bind to domain controller.
        /// </summary>
        [EnumMember]
        FailedToBindToDomainController,

        /// <summary>
        /// Could not retrieve the service principle name in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToGetServicePrincipalNameInAD,

        /// <summary>
        /// Could not write (apppend or remove) the service principle name value in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToWriteServicePrincipalNameInAD,

        /// <summary>
        /// Did not perform a successful search in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToExecuteSearchInAD,

        /// <summary>
        /// Could not move computer account to different organizational unit in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToMoveAccountToOrganizationalUnitInAD,

        /// <summary>
        /// Could not delete the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToDeleteAccountInAD,

        /// <summary>
        /// Could not disable the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        FailedToDisableAccountInAD,

        /// <summary>
        /// Invalid parameters for AD operation.
        /// </summary>
        [EnumMember]
        InvalidParametersForADOperation,

        /// <summary>
        /// Encountered and unexpected error on AD operation.
        /// </summary>
        [EnumMember]
        UnexpectedErrorInAD,

        /// <summary>
        /// Unable to obtain SID from AD object.
        /// </summary>
        [EnumMember]
        FailedToGetSidFromAD,

        /// <summary>
        /// Failed to copy domain controller name.
        /// </summary>
        [EnumMember]
        FailedToCopyDomainControllerNameFromAD,

        /// <summary>
        /// Domain controller name is too long to copy.
        /// </summary>
        [EnumMember]
        DomainControllerNameIsTooLongToCopy,

        /// <summary>
        /// Naming scheme does not contain enough characters.
        /// </summary>
        [EnumMember]
        NamingSchemeNotEnoughCharacters,

        /// <summary>
        /// Naming scheme contains too many characters.
        /// </summary>
        [EnumMember]
        NamingSchemeTooManyCharacters,

        /// <summary>
        /// Naming scheme contains illegal characters.
        /// </summary>
        [EnumMember]
        NamingSchemeIllegalCharacter,

        /// <summary>
        /// Naming scheme contains an illegal computer name.
        /// </summary>
        [EnumMember]
        NamingSchemeIllegalComputerName,

        /// <summary>
        /// Naming scheme may not start with a period.
        /// </summary>
        [EnumMember]
        NamingSchemeMayNotStartWithPeriod,

        /// <summary>
        /// Naming scheme may not be all numbers.
        /// </summary>
        [EnumMember]
        NamingSchemeMayNotBeAllNumbers,

        /// <summary>
        /// The Unicode replacement set is missing.
        /// </summary>
        [EnumMember]
        NamingSchemeUnicodeCharactersNotEnabled,

        /// <summary>
        /// Naming scheme is missing all numeric character specifications.
        /// </summary>
        [EnumMember]
        NamingSchemeMissingNumericSpecifications,

        /// <summary>
        /// Naming scheme has more than one set of hashes.
        /// </summary>
        [EnumMember]
        NamingSchemeHasMoreThanOneSetOfHashes,

        /// <summary>
        /// Naming scheme already exists with the same start count.
        /// </summary>
        [EnumMember]
        NamingSchemeAlreadyExistsWithSameStartCount,

        /// <summary>
        /// Unable to convert domain name.
        /// </summary>
        [EnumMember]
        UnableToConvertDomainName,
        
        /// <summary>
        /// Unable to obtain account properties.
        /// </summary>
        [EnumMember]
        UnableToAccessAccountProperties,

        /// <summary>
        /// Unable to delete naming scheme due to associated accounts.
        /// </summary>
        [EnumMember]
        UnableToRemoveDueToAssociatedAccounts,

        /// <summary>
        /// Identity is already unlocked.
        /// </summary>
        [EnumMember]
        IdentityAlreadyUnlocked,

        /// <summary>
        /// Identity is not a member of the specified identity pool.
        /// </summary>
        [EnumMember]
        IdentityNotInIdentityPool,

        /// <summary>
        /// Identity is locked.
        /// </summary>
        [EnumMember]
        IdentityObjectLocked,

        /// <summary>
        /// Identity is in use (lockCount > 0) in Active Directory.
        /// </summary>
        [EnumMember]
        IdentityObjectInUse,

        /// <summary>
        /// Naming scheme was not specified for computer account prefix.
        /// </summary>
        [EnumMember]
        NamingSchemeNotSpecifiedForIdentityPool,

        /// <summary>
        /// Invalid parameter combination used to specify identity pool.
        /// </summary>
        [EnumMember]
        InvalidIdentityPoolParameterCombination,

        /// <summary>
        /// An identity pool identifier was not specified .
        /// </summary>
        [EnumMember]
        IdentityPoolIdNotSpecified,

        /// <summary>
        /// Failed to remove the identity.
        /// </summary>
        [EnumMember]
        RemoveIdentityFailed,

        /// <summary>
        /// More than one identity/object could be located with the given parameters.
        /// </summary>
        [EnumMember]
        IdentityDuplicateObjectExists,

        /// <summary>
        /// Identity pool organizational unit name is invalid.
        /// </summary>
        [EnumMember]
        IdentityPoolOUInvalid,

        /// <summary>
        /// Identity pool organizational unit is not part of the trusted domain.
        /// </summary>
        [EnumMember]
        IdentityPoolOUOfWrongDomain,

        /// <summary>
        /// Unable to initialize internal domain controller info structure based on the native Domain Controller info struct.
        /// </summary>
        [EnumMember]
        FailedToCreateDomainControllerInfo,

        /// <summary>
        /// AD service is in an invalid DB state.
        /// </summary>
        [EnumMember]
        ADServiceStatusInvalidDB,

        /// <summary>
        /// AD service encountered an unexpected database error.
        /// </summary>
        [EnumMember]
        ADServiceDatabaseError,
        
        /// <summary>
        /// AD service has not yet been configured with a database connection.
        /// </summary>
        [EnumMember]
        ADServiceDatabaseNotConfigured,

        /// <summary>
        /// Tenant Id is required.
        /// </summary>
        [EnumMember]
        TenantIdRequired,

        /// <summary>
        /// Tenant Id cannot be specified.
        /// </summary>
        [EnumMember]
        TenantIdSpecified,

        /// <summary>
        /// Zone Uid cannot be resolved.
        /// </summary>
        [EnumMember]
        ZoneUidNotFound,

        /// <summary>
        /// Workgroup machine cannot be specified.
        /// </summary>
        [EnumMember]
        WorkgroupMachineSpecified,

        /// <summary>
        /// Failed to create a trust entry service record.
        /// </summary>
        [EnumMember]
        FailedToCreateTrustServiceEntry,

        /// <summary>
        /// Import data is invalid.
        /// </summary>
        [EnumMember]
        InvalidImportData,

        /// <summary>
        /// Failed to generate the device key pair.
        /// </summary>
        [EnumMember]
        FailedToGenerateDeviceKeyPair,

        /// <summary>
        /// Returned success (202 accepted) but did not return the new group, we treat this as failure.
        /// </summary>
        [EnumMember]
        NewAzureADSecurityGroupWithoutFailureButNoGroupResultReturned,

        /// <summary>
        /// Failed to create Azure ADSecurityGroup with Unknown Exception.
        /// </summary>
        [EnumMember]
        FailedToCreateAzureADSecurityGroup,

        /// <summary>
        /// Failed to update azure ADSecurityGroup with Unknown Exception.
        /// </summary>
        [EnumMember]
        FailedToUpdateAzureADSecurityGroup,

        /// <summary>
        /// Failed to delete ADSecurityGroup.
        /// </summary>
        [EnumMember]
        FailedToDeleteAzureADSecurityGroup,

        /// <summary>
        /// AccessToken for request identity pool is required.
        /// </summary>
        [EnumMember]
        AzureADAccessTokenMustBeSpecified,

        /// <summary>
        /// Application AD security group is not supported for non-AzureAd/HybridAzureAD identity pool.
        /// </summary>
        [EnumMember]
        AzureADSecurityGroupNotSupportCurrentIdentityType,

        /// <summary>
        /// At least one ApplicationADSecurityGroupUid is required.
        /// </summary>
        [EnumMember]
        AzureADSecurityGroupMustBeSpecified,

        /// <summary>
        /// At most five Membership rules are supported for an AD group.
        /// </summary>
        [EnumMember]
        AzureADSecurityGroupMembershipRulesMoreThanFiveExpressions,

        /// <summary>
        /// The length of an Azure AD Security group membership rule exceeds the maximum length limit supported.
        /// </summary>
        [EnumMember]
        AzureADSecurityGroupMembershipRuleExceedsMaximumLength,

        /// <summary>
        /// At least one membership rule is required for a ADGroup that supports membership management.
        /// </summary>
        [EnumMember]
        AzureADSecurityGroupMembershipNeedsMatchRules,

        /// <summary>
        /// Failed to prepare the membership rule to be assigned to a new application ad security group.
        /// </summary>
        [EnumMember]
        AzureADSecurityGroupMembershipRulesPrepareFailed,

        /// <summary>
        /// Only AzureADJoined and HybridAzureAD Joined type allow Intune device enrollment.
        /// </summary>
        [EnumMember]
        IntuneEnrollRequiresAzureADJoinedOrHybridAzureADJoined,

        /// <summary>
        /// Invalid parameter for organizational unit requires FQDN for domain.
        /// </summary>
        [EnumMember]
        OUParameterRequiresDomain,

        /// <summary>
        /// Both NamingSchemeType and NamingScheme must be used together.
        /// </summary>
        [EnumMember]
        NamingSchemeAndNamingSchemeTypeMustBeUsedTogether,

        /// <summary>
        /// Domain should not be specified for AzureAD or Workgroup.
        /// </summary>
        [EnumMember]
        DomainNotRequiredForAzureADAndWorkgroup,

        /// <summary>
        /// Workgroup machine required.
        /// </summary>
        [EnumMember]
        CurrentIdentityTypeRequiresWorkgroupMachine,

        /// <summary>
        /// NamingScheme and domain information must be specified for ActiveDirectory or HybridAzureAD.
        /// </summary>
        [EnumMember]
        NamingSchemeAndDomainMustBeUsedTogetherForActiveDirectoryOrHybridAzureAD,

        /// <summary>
        /// The accesstoken of current request doesn't match the Azure tenant Id specified in the argument.
        /// </summary>
        [EnumMember]
        AzureADTenantIdMismatchAzureADAccessToken,

        /// <summary>
        /// The azure ad tenant id specified in the identity pool content doesn't match the current Azure tenantid.
        /// </summary>
        [EnumMember]
        AzureADTenantIdInIdentityContentMismatchAzureADAccessToken,

        /// <summary>
        /// Azure ad tenantId must be specified in the request.
        /// </summary>
        [EnumMember]
        AzureADTenantIdMustBeSpecified,

        /// <summary>
        /// Specified access token is not an valid Azure access token.
        /// </summary>
        [EnumMember]
        AzureADAccessTokenInvalid,

        /// <summary>
        /// Azure ad denied the access to the resource.
        /// </summary>
        [EnumMember]
        AzureADAccessTokenPermissionDenied,

        /// <summary>
        /// Failed to get Azure security group.
        /// </summary>
        [EnumMember]
        FailedToGetAzureADSecurityGroup,

        /// <summary>
        /// Failed to get Azure security group member.
        /// </summary>
        [EnumMember]
        FailedToGetAzureADSecurityGroupMember,

        /// <summary>
        /// Failed to attach the azure security group member.
        /// </summary>
        [EnumMember]
        FailedToAddAzureADSecurityGroupMember,

        /// <summary>
        /// A new azure security group you implied to attach is having same name with one existing group. 
        /// We don't allow to distribute same name group to the same device to avoid any confusion.
        /// </summary>
        [EnumMember]
        SameNamedAzureADSecurityGroupBeingAttached,

        /// <summary>
        /// Failed to update the azure security group.
        /// </summary>
        [EnumMember]
        FailedToSetAzureADSecurityGroup,

        /// <summary>
        /// Graph object is not found.
        /// </summary>
        [EnumMember]
        GraphObjectNotFound,

        /// <summary>
        /// Graph operation failed due to the object exists already (e.g SecurityGroup name).
        /// </summary>
        [EnumMember]
        DuplicatedGraphObject,

        /// <summary>
        /// Bad graph use, for example one object is still referenced before removing.
        /// </summary>
        [EnumMember]
        BadGraphRequest,

        /// <summary>
        /// This license is not supported.
        /// </summary>
        [EnumMember]
        LicenseNotSupported,

        /// <summary>
        /// Azure Graph api call failure.
        /// </summary>
        [EnumMember]
        AzureGraphApiFailure,

        /// <summary>
        /// User specified azureADTenantId for non AzureAD identitypool or non add member data.
        /// </summary>
        [EnumMember]
        AzureADTenantIdNotSupportByCurrentIdentityType,

        /// <summary>
        /// User specified azureADtenantId value different with the one exisiting in identity pool.
        /// </summary>
        [EnumMember]
        CanNotChangeAzureADTenantId,

        /// <summary>
        /// Invalid OU the machine can't joined.
        /// </summary>
        [EnumMember]
        OUNotReachable,

        /// <summary>
        /// Unknown Identity Type.
        /// </summary>
        [EnumMember]
        UnknownIdentityType,

        /// <summary>
        /// Unknown Device management Type.
        /// </summary>
        [EnumMember]
        UnknownDeviceManagementType,

        /// <summary>
        /// Unable to create new identity pool with ad service.
        /// </summary>
        [EnumMember]
        FailedToCreateNewADIdentityPool,

        /// <summary>
        /// The account does not have permission to write the userCertificate attribute of the computer account in Active Directory.
        /// </summary>
        [EnumMember]
        UnauthorizedToWriteUserCertificateInAD,

        /// <summary>
        /// Failed to create a new service account.
        /// </summary>
        [EnumMember]
        FailedToCreateNewServiceAccount,

        /// <summary>
        /// Failed to update service account.
        /// </summary>
        [EnumMember]
        FailedToUpdateServiceAccount,

        /// <summary>
        /// IdentityPool has different identity provider type with the scoped service account.
        /// </summary>
        [EnumMember]
        IdentityProviderTypeDoesNotMatch,
        
        /// <summary>
        /// More than one service account in scope could be located with the given IdentityProviderType.
        /// </summary>
        [EnumMember]
        ServiceAccountIdentityProviderDuplicateObjectExists,

        /// <summary>
        /// More than one service account in scope could be located with the given parameters.
        /// </summary>
        [EnumMember]
        ServiceAccountDuplicateObjectExists,

        /// <summary>
        /// Service account not found.
        /// </summary>
        [EnumMember]
        ServiceAccountObjectNotFound,

        /// <summary>
        /// Identity provider type is not supported yet.
        /// </summary>
        [EnumMember]
        UnsupportedIdentityProviderType,

        /// <summary>
        /// The service account capabilities are invalid.
        /// </summary>
        [EnumMember]
        InvalidServiceAccountCapabilities,

        /// <summary>
        /// Invalid service account id.
        /// </summary>
        [EnumMember]
        InvalidServiceAccountId,

        /// <summary>
        /// Could not set service account reference with input data.
        /// </summary>
        [EnumMember]
        FailedToSetServiceAccountReference,

        /// <summary>
        /// Could not set service account capability effective scope with input data.
        /// </summary>
        [EnumMember]
        FailedToSetServiceAccountCapabilityEffectiveScope,

        /// <summary>
        /// Service account does not contain the specified capability.
        /// </summary>
        [EnumMember]
        ServiceAccountCapabilityNotFound,

        /// <summary>
        /// Service account is referenced by identity pools and cannot be deleted.
        /// </summary>
        [EnumMember]
        ServiceAccountReferencedByIdentityPool,

        /// <summary>
        /// Unable to generate X.509 certificate for machine account.
        /// </summary>
        [EnumMember]
        FailedToGenerateUserCertificate,

        /// <summary>
        /// Invalid parameters specified for repair identity operation.
        /// </summary>
        [EnumMember]
        InvalidParametersForIdentityRepair,

        /// <summary>
        /// Failed to set account property in AD.
        /// </summary>
        [EnumMember]
        FailedToSetAccountPropertyInAD,
        
        /// <summary>
        /// Unauthorized to perform search in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToExecuteSearchInAD,
        
        /// <summary>
        /// Unauthorized to create account in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToCreateAccountInAD,

        /// <summary>
        /// Unauthorized to enable account in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToEnableAccountInAD,

        /// <summary>
        /// Unauthorized to set password in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToSetPasswordInAD,

        /// <summary>
        /// Unauthorized to change password in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToChangePasswordInAD,

        /// <summary>
        /// Unauthorized to disable account in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToDisableAccountInAD,

        /// <summary>
        /// Unauthorized to modify account properties in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToModifyAccountPropertyInAD,

        /// <summary>
        /// Unauthorized to delete account in AD.
        /// </summary>
        [EnumMember]
        UnauthorizedToDeleteAccountInAD,

        /// <summary>
        /// Identity pool can only have one service account for one identity provider type.
        /// </summary>
        [EnumMember]
        IdentityPoolCanHaveOnlyOneServiceAccountForOneIdentityProviderType,
    }
}
