namespace Obrotro.CloudServices.Identity.Api
{
    using System.Collections.Generic;

    /// <summary>
    /// Provides a list of results in the Expando object that can be returned in the entity search query.
    /// </summary>
    public static class EntityProperties
    {
        /// <summary>
        /// All custom ad attributes are prefixed with this string.
        /// </summary>
        public const string CustomPropertyDelimiter = "@";

        /// <summary>
        /// Expando object keys are prefixed with the a string indicating its purpose.
        /// </summary>
        public const string ExpandoDelimiter = "+";

        /// <summary>
        /// Expando prefix that identifies the v1 user properties.
        /// </summary>
        public const string ExpoUserV1 = "+userv1";

        /// <summary>
        /// Expando prefix that identifies extended user properties.
        /// </summary>
        public const string ExpoUserEx = "+userex";

        /// <summary>
        /// Extended expando prefix that identifies all phone related properties.
        /// </summary>
        public const string ExpoPhones = "+phones";

        /// <summary>
        /// Extended expando prefix that identifies all name related properties.
        /// </summary>
        public const string ExpoNames = "+names";

        /// <summary>
        /// Extended expando prefix that identifies all location related properties,
        /// </summary>
        public const string ExpoLocation = "+location";

        /// <summary>
        /// Extended expando prefix that identifies all group related properties.
        /// </summary>
        public const string ExpoGroup = "+group";

        /// <summary>
        /// Expando prefix that identifies the base properties for any Ad object type.
        /// </summary>
        public const string ExpoBase = "+base";

        /// <summary>
        /// Expando prefix that identifies the v1 computer object type.
        /// </summary>
        public const string ExpoComputerV1 = "+computerv1";

        // ------- EntityResult ------- //

        /// <summary>
        /// Gets the string value that indicates the calculated unique identifier for the object.
        /// </summary>
        public const string SecurityId = "SecurityId";

        /// <summary>
        /// Gets the string value for the guid assigned to the object.
        /// </summary>
        public const string Guid = "Guid";

        /// <summary>
        /// Gets the string value for the distinguished name of the object.
        /// </summary>
        public const string DistinguishedName = "DistinguishedName";

        /// <summary>
        /// Gets the string value for the common name of the object. 
        /// </summary>
        public const string Name = "Name";

        /// <summary>
        /// Gets the string value for the canonical DNS path name of the object
        /// </summary>
        public const string CanonicalName = "CanonicalName";

        /// <summary>
        /// Gets the string value for the domain name of the object.
        /// </summary>
        public const string DomainName = "DomainName";

        /// <summary>
        /// Gets the string value for the name of the forest associated with the object if any, otherwise this field is empty.
        /// </summary>
        public const string ForestName = "ForestName";

        /// <summary>
        /// Gets the string value for the account name of the user object.
        /// </summary>
        public const string AccountName = "AccountName";

        /// <summary>
        /// Gets the string value for the UserPrincipalName of the user object.
        /// </summary>
        public const string UserPrincipalName = "UserPrincipalName";

        /// <summary>
        /// Gets the string value for the firstName of the user object.
        /// </summary>
        public const string FirstName = "FirstName";

        /// <summary>
        /// Gets the string value for the lastName of the user object.
        /// </summary>
        public const string LastName = "LastName";

        /// <summary>
        /// Gets the string value for the displayName of the user object.
        /// </summary>
        public const string DisplayName = "DisplayName";

        /// <summary>
        /// Gets the string value for the service principal names of the computer object.
        /// </summary>
        public const string ServicePrincipalNames = "ServicePrincipalNames";

        /// <summary>
        /// Gets the string value for the DNS host name of the computer object.
        /// </summary>
        public const string DnsHostName = "DnsHostName";

        /// <summary>
        /// Gets the string value for the list of all groups SID that the user belongs to.
        /// </summary>
        public const string UserGroupList = "UserGroupList";

        /// <summary>
        /// Gets the string value for the list of all groups SID that the computer belongs to.
        /// </summary>
        public const string ComputerGroupList = "ComputerGroupList";

        /// <summary>
        /// Gets the string value for the list of all nested groups SID that the user belongs to.
        /// </summary>
        public const string UserNestedGroupList = "UserNestedGroupList";

        /// <summary>
        /// Gets the string value for the list of all groups Upn that the user belongs to.
        /// </summary>
        public const string UserGroupsS4ULogon = "UserGroupsS4ULogon";

        /// <summary>
        /// Gets the string value for the GroupScope of the group object.
        /// </summary>
        public const string GroupScope = "GroupScope";

        /// <summary>
        /// Gets the string value for the GroupCategory of the group object..
        /// </summary>
        public const string GroupCategory = "GroupCategory";

        /// <summary>
        /// Gets the string value for the users' primary group ID.
        /// </summary>
        public const string PrimaryGroupToken = "PrimaryGroupToken";

        /// <summary>
        /// Gets the string value that indicates whether the account is disabled or not.
        /// </summary>
        public const string IsEnabled = "IsAccountEnabled";

        /// <summary>
        /// Gets the string value that indicates whether the account is locked or not.
        /// </summary>
        public const string IsAccountLocked = "IsAccountLocked";

        /// <summary>
        /// Determines if the account is a group or not.
        /// </summary>
        public const string IsGroup = "IsGroup";

        /// <summary>
        /// Determines if security is enabled on a group.
        /// </summary>
        public const string IsSecurityGroup = "IsSecurityGroup";

        /// <summary>
        /// Gets the string value for days left before password change is requested.
        /// </summary>
        public const string DaysUntilPasswordExpiry = "DaysUntilPasswordExpiry";

        /// <summary>
        /// Gets the string value that indicates whether the password never expires or not.
        /// </summary>
        public const string PasswordNeverExpires = "PasswordNeverExpires";

        /// <summary>
        /// Gets the string value to indicate the email address of the user.
        /// </summary>
        public const string Email = "Email";

        /// <summary>
        /// Gets the string value of the street address of the user.
        /// </summary>
        public const string StreetAddress = "StreetAddress";

        /// <summary>
        /// Gets the city value of the user.
        /// </summary>
        public const string City = "City";

        /// <summary>
        /// Gets the string value of the state of the user.
        /// </summary>
        public const string State = "State";

        /// <summary>
        /// Gets the string value of the country of the user.
        /// </summary>
        public const string Country = "Country";

        /// <summary>
        /// Gets the string value of the work phone number of the user.
        /// </summary>
        public const string WorkPhone = "WorkPhone";

        /// <summary>
        /// Gets the string value of the home phone number of the user.
        /// </summary>
        public const string HomePhone = "HomePhone";

        /// <summary>
        /// Gets the string value of the mobile phone number of the user.
        /// </summary>
        public const string MobilePhone = "MobilePhone";

        /// <summary>
        /// Gets the string value of the bad password count.
        /// </summary>
        public const string BadPasswordCount = "BadPwdCount";

        /// <summary>
        /// Gets the string value for the user common name.
        /// </summary>
        public const string CommonName = "CommonName";

        /// <summary>
        /// Gets the string value for the user company.
        /// </summary>
        public const string Company = "Company";

        /// <summary>
        /// Gets the string value for the user department.
        /// </summary>
        public const string Department = "Department";

        /// <summary>
        /// Gets the string value for the user description.
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        /// Gets the string value for the user employee Id.
        /// </summary>
        public const string EmployeeId = "EmployeeID";

        /// <summary>
        /// Gets the string value for the user fax number.
        /// </summary>
        public const string FaxNumber = "FaxNumber";

        /// <summary>
        /// Gets the string value for the user initials.
        /// </summary>
        public const string Initials = "Initials";

        /// <summary>
        /// Gets the string value for the user Ip Phone.
        /// </summary>
        public const string IpPhone = "IpPhone";

        /// <summary>
        /// Gets the string value for the user manager.
        /// </summary>
        public const string Manager = "Manager";

        /// <summary>
        /// Gets the string value for the members of a group.
        /// </summary>
        public const string Members = "Members";

        /// <summary>
        /// Gets the string array list for the users' user group SID.
        /// </summary>
        public const string MemberOf = "MemberOf";

        /// <summary>
        /// Gets the string value for the user home address.
        /// </summary>
        public const string HomeAddress = "HomePostalAddress";

        /// <summary>
        /// Gets the string value for the user other mobile phone.
        /// </summary>
        public const string OtherMobilePhone = "OtherMobile";

        /// <summary>
        /// Gets the string value for the user pager.
        /// </summary>
        public const string Pager = "Pager";

        /// <summary>
        /// Gets the string value for the user physical delivery office.
        /// </summary>
        public const string PhysicalDeliveryOfficeName = "PhysicalDeliveryOfficeName";

        /// <summary>
        /// Gets the string value for the user primary group ID.
        /// </summary>
        public const string PrimaryGroupId = "PrimaryGroupID";

        /// <summary>
        /// Gets the string value for the user postal or zip code.
        /// </summary>
        public const string PostalCode = "PostalCode";

        /// <summary>
        /// Gets the string value for the user P.O. Box.
        /// </summary>
        public const string PostOfficeBox = "PostOfficeBox";

        /// <summary>
        /// Gets the string value for the user job title.
        /// </summary>
        public const string JobTitle = "title";

        /// <summary>
        /// Gets the string value for the user organization.
        /// </summary>
        public const string OrganizationName = "Organization";

        /// <summary>
        /// Gets the string value for the user preferred language.
        /// </summary>
        public const string PreferredLanguage = "PreferredLanguage";

        /// <summary>
        /// Gets the string value for the user account control flags.
        /// </summary>
        public const string UserAccountControl = "UserAccountControl";

        /// <summary>
        /// Gets the string value for the Computers' certificates.
        /// </summary>
        public const string UserCertificate = "UserCertificate";

        /// <summary>
        /// The expando collection that controls which custom AD properties will be returned in a query for a specific entity.
        /// </summary>
        public static readonly IDictionary<string, List<string>> ExpandoProperties = new Dictionary<string, List<string>>(System.StringComparer.InvariantCultureIgnoreCase)
        {
            { "+base", new List<string>() {
                EntityProperties.SecurityId,
                EntityProperties.IsGroup,
                EntityProperties.DomainName,
                EntityProperties.ForestName,
                EntityProperties.Guid,
                EntityProperties.Name,
                EntityProperties.CanonicalName}
            },
            { "+userv1", new List<string>() {
                EntityProperties.AccountName,
                EntityProperties.UserPrincipalName,
                EntityProperties.FirstName,
                EntityProperties.LastName,
                EntityProperties.DisplayName,
                EntityProperties.GroupScope,
                EntityProperties.IsEnabled,
                EntityProperties.IsAccountLocked,
                EntityProperties.IsSecurityGroup,
                EntityProperties.UserGroupList,
                EntityProperties.DaysUntilPasswordExpiry,
                EntityProperties.PasswordNeverExpires,
                EntityProperties.DistinguishedName,
                EntityProperties.Email,
                EntityProperties.StreetAddress,
                EntityProperties.City,
                EntityProperties.State,
                EntityProperties.Country,
                EntityProperties.WorkPhone,
                EntityProperties.HomePhone,
                EntityProperties.MobilePhone}
            },
            { "+userex", new List<string>() {
                EntityProperties.AccountName,
                EntityProperties.UserPrincipalName,
                EntityProperties.CommonName,
                EntityProperties.FirstName,
                EntityProperties.LastName,
                EntityProperties.DisplayName,
                EntityProperties.GroupScope,
                EntityProperties.GroupCategory,
                EntityProperties.IsEnabled,
                EntityProperties.IsAccountLocked,
                EntityProperties.IsSecurityGroup,
                EntityProperties.DaysUntilPasswordExpiry,
                EntityProperties.PasswordNeverExpires,
                EntityProperties.DistinguishedName,
                EntityProperties.Email,
                EntityProperties.StreetAddress,
                EntityProperties.City,
                EntityProperties.State,
                EntityProperties.Country,
                EntityProperties.WorkPhone,
                EntityProperties.HomePhone,
                EntityProperties.MobilePhone,
                EntityProperties.BadPasswordCount,
                EntityProperties.Company,
                EntityProperties.Department,
                EntityProperties.Description,
                EntityProperties.EmployeeId,
                EntityProperties.FaxNumber,
                EntityProperties.Initials,
                EntityProperties.IpPhone,
                EntityProperties.Manager,
                EntityProperties.MemberOf,
                EntityProperties.HomeAddress,
                EntityProperties.OtherMobilePhone,
                EntityProperties.Pager,
                EntityProperties.PhysicalDeliveryOfficeName,
                EntityProperties.PrimaryGroupId,
                EntityProperties.PostalCode,
                EntityProperties.PostOfficeBox,
                EntityProperties.JobTitle,
                EntityProperties.OrganizationName,
                EntityProperties.PreferredLanguage,
                EntityProperties.UserAccountControl}
            },
            { "+phones", new List<string>() {
                EntityProperties.WorkPhone,
                EntityProperties.FaxNumber,
                EntityProperties.HomePhone,
                EntityProperties.MobilePhone,
                EntityProperties.OtherMobilePhone,
                EntityProperties.Pager,
                EntityProperties.IpPhone}
            },
            { "+names", new List<string>() {
                EntityProperties.AccountName,
                EntityProperties.UserPrincipalName,
                EntityProperties.FirstName,
                EntityProperties.LastName,
                EntityProperties.DisplayName,
                EntityProperties.Name,
                EntityProperties.DistinguishedName,
                EntityProperties.CanonicalName}
            },
            { "+location", new List<string>() {
                EntityProperties.HomeAddress,
                EntityProperties.StreetAddress,
                EntityProperties.PostOfficeBox,
                EntityProperties.City,
                EntityProperties.State,
                EntityProperties.PostalCode,
                EntityProperties.Country}
            },
            { "+group", new List<string>() {
                EntityProperties.GroupScope,
                EntityProperties.GroupCategory}
            },
            { "+computerv1", new List<string>() {
                EntityProperties.AccountName,
                EntityProperties.DnsHostName,
                EntityProperties.ServicePrincipalNames,
                EntityProperties.IsEnabled,
                EntityProperties.IsAccountLocked,
                EntityProperties.ComputerGroupList,
                EntityProperties.UserCertificate,
                EntityProperties.DistinguishedName}

            }
        };
    }
}
