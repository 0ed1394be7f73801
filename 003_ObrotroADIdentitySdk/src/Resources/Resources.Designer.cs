namespace Obrotro.ADIdentity.Sdk.Resources {
    using System;
    
    
    /// <summary>
    ///   Strongly-typed Resource class.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.Equals(null, resourceMan)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Obrotro.ADIdentity.Sdk.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to update the AD FMA service database..
        /// </summary>
        internal static string ADServiceDatabaseError {
            get {
                return ResourceManager.GetString("ADServiceDatabaseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to AD FMA service database not configured &apos;{0}&apos;. Check ServiceDatabaseId in AdminConfiguration.json..
        /// </summary>
        internal static string ADServiceDatabaseNotConfigured {
            get {
                return ResourceManager.GetString("ADServiceDatabaseNotConfigured", resourceCulture);
            }
        }
        
        internal static string ADServiceStatusInvalidDB {
            get {
                return ResourceManager.GetString("ADServiceStatusInvalidDB", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Computer Name is already in Use in AD attributes!.
        /// </summary>
        internal static string ComputerNameAlreadyInUseInAD {
            get {
                return ResourceManager.GetString("ComputerNameAlreadyInUseInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Computer name &apos;{0}&apos; exceeds the 15-character limit of NetBIOS computer names. Computer names must be 15 or fewer characters. Please change the computer name..
        /// </summary>
        internal static string ComputerNameIsTooLong {
            get {
                return ResourceManager.GetString("ComputerNameIsTooLong", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to It is unable to copy the domain controller name &apos;{0}&apos; for site &apos;{1}&apos; in forest &apos;{2}&apos;. Domain controller names can contain up to 255 characters..
        /// </summary>
        internal static string DomainControllerNameIsTooLongToCopy {
            get {
                return ResourceManager.GetString("DomainControllerNameIsTooLongToCopy", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DoNotUse.
        /// </summary>
        internal static string DoNotUse {
            get {
                return ResourceManager.GetString("DoNotUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to access the computer account in AD: {0}.
        /// </summary>
        internal static string FailedToAccessComputerAccountInAD {
            get {
                return ResourceManager.GetString("FailedToAccessComputerAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add existing identity: {0}.
        /// </summary>
        internal static string FailedToAddExistingIdentity {
            get {
                return ResourceManager.GetString("FailedToAddExistingIdentity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to add trustee in AD: {0}.
        /// </summary>
        internal static string FailedToAddTrusteeInAD {
            get {
                return ResourceManager.GetString("FailedToAddTrusteeInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to bind to domain controller: {0}.
        /// </summary>
        internal static string FailedToBindToDomainController {
            get {
                return ResourceManager.GetString("FailedToBindToDomainController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to change password in AD: {0}.
        /// </summary>
        internal static string FailedToChangePasswordInAD {
            get {
                return ResourceManager.GetString("FailedToChangePasswordInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to connect to domain controller: {0}.
        /// </summary>
        internal static string FailedToConnectToDomainController {
            get {
                return ResourceManager.GetString("FailedToConnectToDomainController", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to copy domain controller name from AD: {0}, {1}.
        /// </summary>
        internal static string FailedToCopyDomainControllerNameFromAD {
            get {
                return ResourceManager.GetString("FailedToCopyDomainControllerNameFromAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create computer account in AD: {0}.
        /// </summary>
        internal static string FailedToCreateComputerAccountInAD {
            get {
                return ResourceManager.GetString("FailedToCreateComputerAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create domain controller info  {0}.
        /// </summary>
        internal static string FailedToCreateDomainControllerInfo {
            get {
                return ResourceManager.GetString("FailedToCreateDomainControllerInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create new identity: {0}.
        /// </summary>
        internal static string FailedToCreateNewIdentity {
            get {
                return ResourceManager.GetString("FailedToCreateNewIdentity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create new service account: {0}.
        /// </summary>
        internal static string FailedToCreateNewServiceAccount {
            get {
                return ResourceManager.GetString("FailedToCreateNewServiceAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to create trusted service entry.
        /// </summary>
        internal static string FailedToCreateTrustServiceEntry {
            get {
                return ResourceManager.GetString("FailedToCreateTrustServiceEntry", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to delete account in AD: {0}.
        /// </summary>
        internal static string FailedToDeleteAccountInAD {
            get {
                return ResourceManager.GetString("FailedToDeleteAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to disable account in AD: {0}.
        /// </summary>
        internal static string FailedToDisableAccountInAD {
            get {
                return ResourceManager.GetString("FailedToDisableAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to enable account in AD: {0}.
        /// </summary>
        internal static string FailedToEnableAccountInAD {
            get {
                return ResourceManager.GetString("FailedToEnableAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to execute search in AD: {0}.
        /// </summary>
        internal static string FailedToExecuteSearchInAD {
            get {
                return ResourceManager.GetString("FailedToExecuteSearchInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get all identities: {0}.
        /// </summary>
        internal static string FailedToGetAllIdentities {
            get {
                return ResourceManager.GetString("FailedToGetAllIdentities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get all identity pools: {0}.
        /// </summary>
        internal static string FailedToGetAllIdentityPools {
            get {
                return ResourceManager.GetString("FailedToGetAllIdentityPools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get default computer container in AD: {0}.
        /// </summary>
        internal static string FailedToGetDefaultComputerContainerInAD {
            get {
                return ResourceManager.GetString("FailedToGetDefaultComputerContainerInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get distinguished name in AD: {0}.
        /// </summary>
        internal static string FailedToGetDistinguishedNameInAD {
            get {
                return ResourceManager.GetString("FailedToGetDistinguishedNameInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get organization unit in AD: {0}.
        /// </summary>
        internal static string FailedToGetOrganizationUnitInAD {
            get {
                return ResourceManager.GetString("FailedToGetOrganizationUnitInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get security descriptor from AD: {0}.
        /// </summary>
        internal static string FailedToGetSecurityDescriptorInAD {
            get {
                return ResourceManager.GetString("FailedToGetSecurityDescriptorInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get service principal name in AD: {0}.
        /// </summary>
        internal static string FailedToGetServicePrincipalNameInAD {
            get {
                return ResourceManager.GetString("FailedToGetServicePrincipalNameInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get SID from AD: {0}.
        /// </summary>
        internal static string FailedToGetSidFromAD {
            get {
                return ResourceManager.GetString("FailedToGetSidFromAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to move account to organizational unit in AD: {0}.
        /// </summary>
        internal static string FailedToMoveAccountToOrganizationalUnitInAD {
            get {
                return ResourceManager.GetString("FailedToMoveAccountToOrganizationalUnitInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to remove identity: {0}.
        /// </summary>
        internal static string FailedToRemoveIdentity {
            get {
                return ResourceManager.GetString("FailedToRemoveIdentity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to save change in AD: {0}.
        /// </summary>
        internal static string FailedToSaveChangeInAD {
            get {
                return ResourceManager.GetString("FailedToSaveChangeInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set displayName in AD: {0}.
        /// </summary>
        internal static string FailedToSetDisplayNameInAD {
            get {
                return ResourceManager.GetString("FailedToSetDisplayNameInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set dNSHostName in AD: {0}.
        /// </summary>
        internal static string FailedToSetDnsHostNameInAD {
            get {
                return ResourceManager.GetString("FailedToSetDnsHostNameInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set password in AD: {0}.
        /// </summary>
        internal static string FailedToSetPasswordInAD {
            get {
                return ResourceManager.GetString("FailedToSetPasswordInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set sAMAccountName in AD: {0}.
        /// </summary>
        internal static string FailedToSetSamAccountNameInAD {
            get {
                return ResourceManager.GetString("FailedToSetSamAccountNameInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set security descriptor in AD: {0}.
        /// </summary>
        internal static string FailedToSetSecurityDescriptorInAD {
            get {
                return ResourceManager.GetString("FailedToSetSecurityDescriptorInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set the effective scope for a service account capability.
        /// </summary>
        internal static string FailedToSetServiceAccountCapabilityEffectiveScope {
            get {
                return ResourceManager.GetString("FailedToSetServiceAccountCapabilityEffectiveScope", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set the reference for a service account.
        /// </summary>
        internal static string FailedToSetServiceAccountReference {
            get {
                return ResourceManager.GetString("FailedToSetServiceAccountReference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to set userAccountControl in AD: {0}.
        /// </summary>
        internal static string FailedToSetUserAccountControlInAD {
            get {
                return ResourceManager.GetString("FailedToSetUserAccountControlInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to update a service account.
        /// </summary>
        internal static string FailedToUpdateServiceAccount {
            get {
                return ResourceManager.GetString("FailedToUpdateServiceAccount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to write service principal name in AD: {0}.
        /// </summary>
        internal static string FailedToWriteServicePrincipalNameInAD {
            get {
                return ResourceManager.GetString("FailedToWriteServicePrincipalNameInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identity is already unlocked.
        /// </summary>
        internal static string IdentityAlreadyUnlocked {
            get {
                return ResourceManager.GetString("IdentityAlreadyUnlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific identity reference matches more than one identity.
        /// </summary>
        internal static string IdentityDuplicateObjectExists {
            get {
                return ResourceManager.GetString("IdentityDuplicateObjectExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific identity is not in the identity pool.
        /// </summary>
        internal static string IdentityNotInIdentityPool {
            get {
                return ResourceManager.GetString("IdentityNotInIdentityPool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified identity is not located in a governed domain.
        /// </summary>
        internal static string IdentityNotLocatedInDomain {
            get {
                return ResourceManager.GetString("IdentityNotLocatedInDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified identity is being used.
        /// </summary>
        internal static string IdentityObjectInUse {
            get {
                return ResourceManager.GetString("IdentityObjectInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identity is locked - UnlockIdentity should be used to unlock it.
        /// </summary>
        internal static string IdentityObjectLocked {
            get {
                return ResourceManager.GetString("IdentityObjectLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific identity is not found.
        /// </summary>
        internal static string IdentityObjectNotFound {
            get {
                return ResourceManager.GetString("IdentityObjectNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identity pool is already locked.
        /// </summary>
        internal static string IdentityPoolAlreadyLocked {
            get {
                return ResourceManager.GetString("IdentityPoolAlreadyLocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specified identity pool is already unlocked.
        /// </summary>
        internal static string IdentityPoolAlreadyUnlocked {
            get {
                return ResourceManager.GetString("IdentityPoolAlreadyUnlocked", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A identity pool can only have one service account for one identity provider type.
        /// </summary>
        internal static string IdentityPoolCanHaveOnlyOneServiceAccountForOneIdentityProviderType {
            get {
                return ResourceManager.GetString("IdentityPoolCanHaveOnlyOneServiceAccountForOneIdentityProviderType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific identity pool reference matches more than one identity pool.
        /// </summary>
        internal static string IdentityPoolDuplicateObjectExists {
            get {
                return ResourceManager.GetString("IdentityPoolDuplicateObjectExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The UID of the identity pool from which to copy must be specified.
        /// </summary>
        internal static string IdentityPoolIdNotSpecified {
            get {
                return ResourceManager.GetString("IdentityPoolIdNotSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific identity pool is not found.
        /// </summary>
        internal static string IdentityPoolObjectNotFound {
            get {
                return ResourceManager.GetString("IdentityPoolObjectNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The organization unit of the identity pool is not valid (i.e. does not exist).
        /// </summary>
        internal static string IdentityPoolOUInvalid {
            get {
                return ResourceManager.GetString("IdentityPoolOUInvalid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The organization unit is not reachable from the service account.
        /// </summary>
        internal static string IdentityPoolOUOfWrongDomain {
            get {
                return ResourceManager.GetString("IdentityPoolOUOfWrongDomain", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identity provider type of the identity pool and identity does not match.
        /// </summary>
        internal static string IdentityProviderTypeDoesNotMatch {
            get {
                return ResourceManager.GetString("IdentityProviderTypeDoesNotMatch", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme is improper, the prefix of the naming scheme exceeds 15 characters.
        /// The total string should not exceed 15 characters, because the [computer$] can be contained in the domain server..
        /// </summary>
        internal static string ImproperNamingScheme {
            get {
                return ResourceManager.GetString("ImproperNamingScheme", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The combination of parameters for performing the specific operation on the identity pool is invalid.
        /// </summary>
        internal static string InvalidIdentityPoolParameterCombination {
            get {
                return ResourceManager.GetString("InvalidIdentityPoolParameterCombination", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid data is being imported.
        /// </summary>
        internal static string InvalidImportData {
            get {
                return ResourceManager.GetString("InvalidImportData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid parameters passed to Active Directory operation.
        /// </summary>
        internal static string InvalidParametersForADOperation {
            get {
                return ResourceManager.GetString("InvalidParametersForADOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service account capability should contain one or more of the following values: &quot;Identity&quot;, &quot;TrustedAuthenticator&quot;, &quot;ExtensionHost&quot; and &quot;Certificate&quot;.
        /// </summary>
        internal static string InvalidServiceAccountCapabilities {
            get {
                return ResourceManager.GetString("InvalidServiceAccountCapabilities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The identifier [{0}] passed to the service account is invalid..
        /// </summary>
        internal static string InvalidServiceAccountId {
            get {
                return ResourceManager.GetString("InvalidServiceAccountId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A naming scheme already exists with the same start count.
        /// </summary>
        internal static string NamingSchemeAlreadyExistsWithSameStartCount {
            get {
                return ResourceManager.GetString("NamingSchemeAlreadyExistsWithSameStartCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme contains more than one set of hashes that define where to put the counter.
        /// </summary>
        internal static string NamingSchemeHasMoreThanOneSetOfHashes {
            get {
                return ResourceManager.GetString("NamingSchemeHasMoreThanOneSetOfHashes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme contains characters in [ @#$%^&amp;*()=+\|/&gt;&lt;:;&quot;,[]{}?`~ ]. E.g. *%*, *@*, #@#.
        /// </summary>
        internal static string NamingSchemeIllegalCharacter {
            get {
                return ResourceManager.GetString("NamingSchemeIllegalCharacter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The prefix of the naming scheme is not compliant to the windows computer name standard.
        /// </summary>
        internal static string NamingSchemeIllegalComputerName {
            get {
                return ResourceManager.GetString("NamingSchemeIllegalComputerName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme start cannot contain all numbers, e.g. 1234, 34, 12345.
        /// </summary>
        internal static string NamingSchemeMayNotBeAllNumbers {
            get {
                return ResourceManager.GetString("NamingSchemeMayNotBeAllNumbers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme may not start with a period .
        /// </summary>
        internal static string NamingSchemeMayNotStartWithPeriod {
            get {
                return ResourceManager.GetString("NamingSchemeMayNotStartWithPeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme does not contain enough characters (#&apos;s) to accommodate the number of identities.
        /// </summary>
        internal static string NamingSchemeMissingNumericSpecifications {
            get {
                return ResourceManager.GetString("NamingSchemeMissingNumericSpecifications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme does not contain enough (#&apos;s).
        /// </summary>
        internal static string NamingSchemeNotEnoughCharacters {
            get {
                return ResourceManager.GetString("NamingSchemeNotEnoughCharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme has not been specified for the identity pool.
        /// </summary>
        internal static string NamingSchemeNotSpecifiedForIdentityPool {
            get {
                return ResourceManager.GetString("NamingSchemeNotSpecifiedForIdentityPool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme contains too many characters (#&apos;s)..
        /// </summary>
        internal static string NamingSchemeTooManyCharacters {
            get {
                return ResourceManager.GetString("NamingSchemeTooManyCharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The naming scheme cannot contain a rarely used unicode character. The character should not be used to create an identity..
        /// </summary>
        internal static string NamingSchemeUnicodeCharactersNotEnabled {
            get {
                return ResourceManager.GetString("NamingSchemeUnicodeCharactersNotEnabled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Organization unit is not reachable from the service account.
        /// </summary>
        internal static string OUNotReachable {
            get {
                return ResourceManager.GetString("OUNotReachable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to remove an identity.
        /// </summary>
        internal static string RemoveIdentityFailed {
            get {
                return ResourceManager.GetString("RemoveIdentityFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service account capability identified by [{0}] was not found..
        /// </summary>
        internal static string ServiceAccountCapabilityNotFound {
            get {
                return ResourceManager.GetString("ServiceAccountCapabilityNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific service account reference matches more than one service account.
        /// </summary>
        internal static string ServiceAccountDuplicateObjectExists {
            get {
                return ResourceManager.GetString("ServiceAccountDuplicateObjectExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific service account reference matches more than one service account per identity provider type.
        /// </summary>
        internal static string ServiceAccountIdentityProviderDuplicateObjectExists {
            get {
                return ResourceManager.GetString("ServiceAccountIdentityProviderDuplicateObjectExists", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The specific service account is not found.
        /// </summary>
        internal static string ServiceAccountObjectNotFound {
            get {
                return ResourceManager.GetString("ServiceAccountObjectNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The service account is referenced by an identity pool.
        /// </summary>
        internal static string ServiceAccountReferencedByIdentityPool {
            get {
                return ResourceManager.GetString("ServiceAccountReferencedByIdentityPool", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success.
        /// </summary>
        internal static string Success {
            get {
                return ResourceManager.GetString("Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tenant ID must be specified for this operation.
        /// </summary>
        internal static string TenantIdRequired {
            get {
                return ResourceManager.GetString("TenantIdRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tenant ID cannot be specified for this operation.
        /// </summary>
        internal static string TenantIdSpecified {
            get {
                return ResourceManager.GetString("TenantIdSpecified", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to access account properties.
        /// </summary>
        internal static string UnableToAccessAccountProperties {
            get {
                return ResourceManager.GetString("UnableToAccessAccountProperties", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to convert domain name {0}.
        /// </summary>
        internal static string UnableToConvertDomainName {
            get {
                return ResourceManager.GetString("UnableToConvertDomainName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Account cannot be removed because it has associated accounts.
        /// </summary>
        internal static string UnableToRemoveDueToAssociatedAccounts {
            get {
                return ResourceManager.GetString("UnableToRemoveDueToAssociatedAccounts", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to change password in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToChangePasswordInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToChangePasswordInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to add account in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToCreateAccountInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToCreateAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to delete account in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToDeleteAccountInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToDeleteAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to disable account in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToDisableAccountInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToDisableAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to enable account in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToEnableAccountInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToEnableAccountInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to execute search in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToExecuteSearchInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToExecuteSearchInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to modify account in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToModifyAccountPropertyInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToModifyAccountPropertyInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to set password in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToSetPasswordInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToSetPasswordInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unauthorized to write user certificate in AD: {0}.
        /// </summary>
        internal static string UnauthorizedToWriteUserCertificateInAD {
            get {
                return ResourceManager.GetString("UnauthorizedToWriteUserCertificateInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error occurred in AD: {0}.
        /// </summary>
        internal static string UnexpectedErrorInAD {
            get {
                return ResourceManager.GetString("UnexpectedErrorInAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to determine the account from the SID.
        /// </summary>
        internal static string UnknownAccountSid {
            get {
                return ResourceManager.GetString("UnknownAccountSid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown error occurred in AD: {0}.
        /// </summary>
        internal static string UnknownError {
            get {
                return ResourceManager.GetString("UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The type of the naming scheme specified is unknown.
        /// </summary>
        internal static string UnknownNamingSchemeType {
            get {
                return ResourceManager.GetString("UnknownNamingSchemeType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unsupported identity provider type.
        /// </summary>
        internal static string UnsupportedIdentityProviderType {
            get {
                return ResourceManager.GetString("UnsupportedIdentityProviderType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cannot apply organizational unit to domain joined machines that are not in a domain.
        /// </summary>
        internal static string WorkgroupMachineSpecified {
            get {
                return ResourceManager.GetString("WorkgroupMachineSpecified", resourceCulture);
            }
        }
        
        internal static string ZoneUidNotFound {
            get {
                return ResourceManager.GetString("ZoneUidNotFound", resourceCulture);
            }
        }
    }
}
