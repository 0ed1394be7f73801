/*
 * Carries a directory user's attributes as plain settable properties, next to members such as
 * DistinguishedName, Guid, DomainName and PossibleLookupFailure that come from BaseIdentityObject.
 * PropertiesFetched records which attributes a lookup actually filled. ToString checks it so that
 * only those attributes are printed, which keeps unfetched fields that still hold defaults out of
 * logs. Setting a property does not check it against the flags, so whoever fills the object must
 * keep PropertiesFetched in step with the values.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    public class User : BaseIdentityObject
    {
        #region properties
        /// <summary>
        /// SamName and SamAccountName are separate properties with separate flags, and ToString
        /// prints each one under its own flag.
        /// </summary>
        public string SamName { set; get; }
        public string SamAccountName { set; get; }
        public string CommonName { set; get; }
        public string PrincipalName { set; get; }
        public string Sid { set; get; }
        public IList<string> GroupSids { set; get; }
        public IList<string> GroupOidClaims { set; get; }
        public IList<string> DenyOnlySids { set; get; }
        public bool? PasswordCanExpire { set; get; }
        public long? DaysUntilPasswordExpiry { set; get; }
        public bool IsBuiltIn { set; get; }
        public bool IsGroup { set; get; }
        public string Name { set; get; }
        public string StreetAddress { set; get; }
        public string City { set; get; }
        public string State { set; get; }
        public string Country { set; get; }
        public string Mail { set; get; }
        public string TelephoneNumber { set; get; }
        public string HomePhone { set; get; }
        public string Mobile { set; get; }
        public bool IsDisabled { set; get; }
        public bool IsLocked { set; get; }
        /// <summary>
        /// Bitmask of UserProperties naming the attributes that were filled; ToString tests each
        /// flag here before it prints the matching field.
        /// </summary>
        public UserProperties PropertiesFetched { set; get; }
        public DirectoryContext DirectoryContext { set; get; }
        public IdentityClaims IdentityClaims { set; get; }
        public bool? IsSecurityGroup { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string PreferredLanguage { get; set; }
        
        public string OfficeLocation { get; set; }

        /// <summary>
        /// User's job title.
        /// </summary>
        public string JobTitle { get; set; }

        /// <summary>
        /// Specifies additional custom User properties.
        /// </summary>
        public IDictionary<string, object> PropertiesEx { get; set; }
        #endregion

        #region ToString
        /// <summary>
        /// Appends a comma-terminated name=value pair for each fetched attribute, trims the last
        /// comma, then adds the mask and PossibleLookupFailure. For example, with SamName and Sid
        /// fetched the output is
        /// User[SamName=...,Sid=...,PropertiesFetched=(...),PossibleLookupFailure=False].
        /// Properties that have no test here, such as FirstName, DisplayName, JobTitle or
        /// PropertiesEx, never appear.
        /// </summary>
        public override string ToString()
        {
            var propertyValues = new StringBuilder();
            // The test X == (PropertiesFetched & X) holds only when every bit of X is set, so a
            // flag with several bits prints only when all of them were fetched.
            if ((UserProperties.SamName == (this.PropertiesFetched & UserProperties.SamName)))
                propertyValues.Append("SamName=" + SamName + ",");
            if ((UserProperties.SamAccountName == (this.PropertiesFetched & UserProperties.SamAccountName)))
                propertyValues.Append("SamAccountName=" + SamAccountName + ",");
            if ((UserProperties.CanonicalName == (this.PropertiesFetched & UserProperties.CanonicalName)))
                propertyValues.Append("CanonicalName=" + CanonicalName + ",");
            if ((UserProperties.CommonName == (this.PropertiesFetched & UserProperties.CommonName)))
                propertyValues.Append("CommonName=" + CommonName + ",");
            // The DN goes in parentheses because its own commas would otherwise run into the field
            // separators.
            if ((UserProperties.DistinguishedName == (this.PropertiesFetched & UserProperties.DistinguishedName)))
                propertyValues.Append("DistinguishedName=(" + DistinguishedName + "),");
            if ((UserProperties.PrincipalName == (this.PropertiesFetched & UserProperties.PrincipalName)))
                propertyValues.Append("PrincipalName=" + PrincipalName + ",");
            if ((UserProperties.Sid == (this.PropertiesFetched & UserProperties.Sid)))
                propertyValues.Append("Sid=" + Sid + ",");
            if ((UserProperties.Guid == (this.PropertiesFetched & UserProperties.Guid)))
                 propertyValues.Append("Guid=" + Guid.ToString() + ",");
            if ((UserProperties.DomainName == (this.PropertiesFetched & UserProperties.DomainName)))
                propertyValues.Append("DomainName=" + DomainName + ",");
            if ((UserProperties.ForestName == (this.PropertiesFetched & UserProperties.ForestName)))
                propertyValues.Append("ForestName=" + ForestName + ",");
            // A null list prints as empty. The joined SIDs are separated by commas just as the
            // fields are, so the output cannot be split back into fields on commas.
            if ((UserProperties.GroupSids == (this.PropertiesFetched & UserProperties.GroupSids)))
            {
                string GroupSidsString = GroupSids != null ? string.Join(",", GroupSids.ToArray()) : string.Empty;
                propertyValues.Append("GroupSids=" + GroupSidsString + ",");
            }
            if ((UserProperties.DenyOnlySids == (this.PropertiesFetched & UserProperties.DenyOnlySids)))
            {
                string DenyOnlySidsString = DenyOnlySids != null ? string.Join(",", DenyOnlySids.ToArray()) : string.Empty;
                propertyValues.Append("DenyOnlySids=" + DenyOnlySidsString + ",");
            }
            // One flag prints both expiry fields. Nullable ToString turns a missing value into an
            // empty string, which gives PasswordCanExpire=, in the output.
            if ((UserProperties.PasswordExpiry == (this.PropertiesFetched & UserProperties.PasswordExpiry)))
            {
                propertyValues.Append("PasswordCanExpire=" + PasswordCanExpire.ToString() + ",");
                propertyValues.Append("DaysUntilPasswordExpiry=" + DaysUntilPasswordExpiry.ToString() + ",");
            }
            if ((UserProperties.IsBuiltIn == (this.PropertiesFetched & UserProperties.IsBuiltIn)))
                propertyValues.Append("IsBuiltIn=" + IsBuiltIn.ToString() + ",");
            if ((UserProperties.IsGroup == (this.PropertiesFetched & UserProperties.IsGroup)))
                propertyValues.Append("IsGroup=" + IsGroup.ToString() + ",");
            if ((UserProperties.Name == (this.PropertiesFetched & UserProperties.Name)))
                propertyValues.Append("Name=" + Name + ",");
            if ((UserProperties.StreetAddress == (this.PropertiesFetched & UserProperties.StreetAddress)))
                propertyValues.Append("StreetAddress=" + StreetAddress + ",");
            if ((UserProperties.City == (this.PropertiesFetched & UserProperties.City)))
                propertyValues.Append("City=" + City + ",");
            if ((UserProperties.State == (this.PropertiesFetched & UserProperties.State)))
                propertyValues.Append("State=" + State + ",");
            if ((UserProperties.Country == (this.PropertiesFetched & UserProperties.Country)))
                propertyValues.Append("Country=" + Country + ",");
            if ((UserProperties.Mail == (this.PropertiesFetched & UserProperties.Mail)))
                propertyValues.Append("Mail=" + Mail + ",");
            if ((UserProperties.TelephoneNumber == (this.PropertiesFetched & UserProperties.TelephoneNumber)))
                propertyValues.Append("TelephoneNumber=" + TelephoneNumber + ",");
            if ((UserProperties.HomePhone == (this.PropertiesFetched & UserProperties.HomePhone)))
                propertyValues.Append("HomePhone=" + HomePhone + ",");
            if ((UserProperties.Mobile == (this.PropertiesFetched & UserProperties.Mobile)))
                propertyValues.Append("Mobile=" + Mobile + ",");
            // The Disabled and Locked flags print under the keys IsDisabled and IsLocked, so here
            // the flag names and the output keys differ.
            if ((UserProperties.Disabled == (this.PropertiesFetched & UserProperties.Disabled)))
                propertyValues.Append("IsDisabled=" + IsDisabled.ToString() + ",");
            if ((UserProperties.Locked == (this.PropertiesFetched & UserProperties.Locked)))
                propertyValues.Append("IsLocked=" + IsLocked.ToString() + ",");
            if ((UserProperties.DirectoryServer == (this.PropertiesFetched & UserProperties.DirectoryServer)))
                propertyValues.Append("DirectoryServer=" + DirectoryServer + ",");
            // Only the pair list is trimmed, so with no flags set the output starts with a comma:
            // User[,PropertiesFetched=(...),...]. PossibleLookupFailure is printed every time,
            // whatever the mask holds.
            return ($"User[{propertyValues.ToString().TrimEnd(',')},PropertiesFetched=({this.PropertiesFetched}),PossibleLookupFailure={this.PossibleLookupFailure}]");
        }
        #endregion
    }
}
