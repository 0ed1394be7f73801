/*
 * Create-user result that adds the Server the user was created on and the new Password to the
 * ApiGetUsersResult fields. Its Sample copies ApiGetUsersResult.Sample field by field, then adds
 * fixed Server and Password values.
 */
using System;

namespace Obrotro.CloudServices.Identity.Api
{
    /// <summary>
    /// Data model used with Create User API service (ver 2.0)
    /// </summary>
    public class ApiCreateUserResult : ApiGetUsersResult
    {
        /// <summary>
        /// Server name on which User was created
        /// </summary>
        public string Server { get; set; }
        /// <summary>
        /// The password for the newly created user.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Sample Data model
        /// </summary>
        public static new ApiCreateUserResult Sample
        {
            // Each read calls ApiGetUsersResult.Sample again and builds a new result from it.
            get
            {
                // This is the source of every copied field, but only the properties listed in the
                // initializer below are carried over. A property later added to ApiGetUsersResult
                // stays at its default in this sample until it is added there too.
                var user = ApiGetUsersResult.Sample;
                // UserGroupList is assigned by reference, so this result and the source sample
                // share one list object. Password is a fixed sample value and is not generated
                // here.
                var result = new ApiCreateUserResult
                {
                    Server = "excom-dc1.example.com",
                    AccountName = user.AccountName,
                    CanonicalName = user.CanonicalName,
                    City = user.City,
                    Country = user.Country,
                    DaysUntilPasswordExpiry = user.DaysUntilPasswordExpiry,
                    FirstName = user.FirstName,
                    LastName = user.LastName,
                    DisplayName = user.DisplayName,
                    DistinguishedName = user.DistinguishedName,
                    DomainName = user.DomainName,
                    Email = user.Email,
                    ForestName = user.ForestName,
                    GroupScope = user.GroupScope,
                    Guid = user.Guid,
                    HomePhone = user.HomePhone,
                    IsAccountLocked = user.IsAccountLocked,
                    IsEnabled = user.IsEnabled,
                    IsGroup = user.IsGroup,
                    IsSecurityGroup = user.IsSecurityGroup,
                    GroupCategory = user.GroupCategory,
                    MobilePhone = user.MobilePhone,
                    Name = user.Name,
                    Password = "5CF98E66C70E43A4D07808EB72AD7D",
                    PasswordNeverExpires = user.PasswordNeverExpires,
                    SecurityId = user.SecurityId,
                    State = user.State,
                    StreetAddress = user.StreetAddress,
                    UserGroupList = user.UserGroupList,
                    UserPrincipalName = user.UserPrincipalName,
                    WorkPhone = user.WorkPhone
                };
                return result;
            }
        }
    }
}
