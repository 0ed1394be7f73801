namespace Obrotro.ADIdentity.Logic.Utilities.ComputerAccount
{
    using System;
    using System.DirectoryServices;
    using System.Linq;
    using System.Net;
    using System.Security;
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Principal;
    using Obrotro.ADIdentity.DataModel;
    using FaultReport = Obrotro.ADIdentity.Sdk.FaultReport;

    /// <summary>
    /// Computer-account operations done from this machine straight against Active Directory, with the
    /// caller's rights or with the AD user given (the cmdlets' path without -UseServiceAccount). Windows only:
    /// elsewhere System.DirectoryServices throws PlatformNotSupportedException, which comes back as the
    /// operation's failure status with the exception attached.
    /// </summary>
    public static class Abstraction
    {
        private const int AccountDisable = 0x2;
        private const int PasswordNotRequired = 0x20;
        private const int WorkstationTrustAccount = 0x1000;

        /// <summary>Creates the computer account <paramref name="computerName"/> in <paramref name="ou"/> (else the domain's Computers container) and sets its password.</summary>
        public static NewAccountDetails CreateAccount(string computerName, SecureString password, string ou, string domain, Action<string> log, string adUserName, SecureString adPassword)
        {
            var stage = ADIdentityStatus.FailedToBindToDomainController;
            try
            {
                var containerPath = string.IsNullOrEmpty(ou) ? "CN=Computers," + DomainDistinguishedName(domain) : ou;
                using var container = Bind($"LDAP://{domain}/{containerPath}", adUserName, adPassword);
                log?.Invoke($"Creating computer account {computerName} in {containerPath}");
                if (Find(container, computerName) != null)
                {
                    return new NewAccountDetails(ADIdentityStatus.ComputerNameAlreadyInUseInAD, null);
                }

                stage = ADIdentityStatus.FailedToCreateComputerAccountInAD;
                using var entry = container.Children.Add("CN=" + computerName, "computer");
                entry.Properties["sAMAccountName"].Value = computerName + "$";
                entry.Properties["userAccountControl"].Value = WorkstationTrustAccount | PasswordNotRequired;
                entry.CommitChanges();
                stage = ADIdentityStatus.FailedToSetPasswordInAD;
                entry.Invoke("SetPassword", Plain(password));
                stage = ADIdentityStatus.FailedToGetSidFromAD;
                entry.RefreshCache(new[] { "objectSid", "msDS-PrincipalName" });
                var sid = new SecurityIdentifier((byte[])entry.Properties["objectSid"].Value, 0).Value;
                var netBiosDomain = ((string)entry.Properties["msDS-PrincipalName"].Value)?.Split('\\')[0];
                return new NewAccountDetails(ADIdentityStatus.Success, sid, entry.Guid, computerName, netBiosDomain, entry.Options.GetCurrentServerName());
            }
            catch (Exception e)
            {
                log?.Invoke($"Creating computer account {computerName} failed at {stage}: {e.Message}");
                return new NewAccountDetails(e is UnauthorizedAccessException ? ADIdentityStatus.UnauthorizedToCreateAccountInAD : stage, e);
            }
        }

        /// <summary>Changes the account's password from <paramref name="originalPassword"/>, or sets it when that is null.</summary>
        public static FaultReport ModifyAccount(string accountName, SecureString originalPassword, SecureString newPassword, string domain, string domainControllerHint, string adUserName, SecureString adPassword, Action<string> log)
        {
            return OnAccount(accountName, domain, domainControllerHint, adUserName, adPassword, log, originalPassword == null ? ADIdentityStatus.FailedToSetPasswordInAD : ADIdentityStatus.FailedToChangePasswordInAD, entry =>
            {
                if (originalPassword == null)
                {
                    entry.Invoke("SetPassword", Plain(newPassword));
                }
                else
                {
                    entry.Invoke("ChangePassword", Plain(originalPassword), Plain(newPassword));
                }
            });
        }

        public static FaultReport DeleteAccount(string accountName, string domain, string domainControllerHint, Action<string> log, string adUserName, SecureString adPassword)
        {
            return OnAccount(accountName, domain, domainControllerHint, adUserName, adPassword, log, ADIdentityStatus.FailedToDeleteAccountInAD, entry => entry.DeleteTree());
        }

        public static FaultReport DisableAccount(string accountName, string domain, string domainControllerHint, Action<string> log, string adUserName, SecureString adPassword)
        {
            return OnAccount(accountName, domain, domainControllerHint, adUserName, adPassword, log, ADIdentityStatus.FailedToDisableAccountInAD, entry =>
            {
                entry.Properties["userAccountControl"].Value = (int)entry.Properties["userAccountControl"].Value | AccountDisable;
                entry.CommitChanges();
            });
        }

        /// <summary>Adds <paramref name="value"/> to the account's <paramref name="propertyName"/> (userCertificate values are base64 DER).</summary>
        public static FaultReport ModifyAccountProperty(string accountName, string domain, string domainControllerHint, string propertyName, string value, Action<string> log, string adUserName, SecureString adPassword)
        {
            return OnAccount(accountName, domain, domainControllerHint, adUserName, adPassword, log, ADIdentityStatus.FailedToSetAccountPropertyInAD, entry =>
            {
                entry.Properties[propertyName].Add(propertyName == "userCertificate" ? Convert.FromBase64String(value) : value);
                entry.CommitChanges();
            });
        }

        /// <summary>Removes the account's user certificates whose subject is <paramref name="certificateSubject"/>.</summary>
        public static FaultReport RemoveUserCertificate(string accountName, string domain, string domainControllerHint, string certificateSubject, Action<string> log, string adUserName, SecureString adPassword)
        {
            return OnAccount(accountName, domain, domainControllerHint, adUserName, adPassword, log, ADIdentityStatus.FailedToSetAccountPropertyInAD, entry =>
            {
                var certificates = entry.Properties["userCertificate"];
                foreach (var raw in certificates.Cast<byte[]>().ToList())
                {
                    if (X509CertificateLoader.LoadCertificate(raw).Subject == certificateSubject)
                    {
                        certificates.Remove(raw);
                    }
                }

                entry.CommitChanges();
            });
        }

        private static FaultReport OnAccount(string accountName, string domain, string domainControllerHint, string adUserName, SecureString adPassword, Action<string> log, ADIdentityStatus failure, Action<DirectoryEntry> change)
        {
            var report = new FaultReport { Status = ADIdentityStatus.FailedToBindToDomainController };
            try
            {
                using var root = Bind($"LDAP://{(string.IsNullOrEmpty(domainControllerHint) ? domain : domainControllerHint)}/{DomainDistinguishedName(domain)}", adUserName, adPassword);
                using var entry = Find(root, accountName);
                if (entry == null)
                {
                    report.Status = ADIdentityStatus.IdentityNotLocatedInDomain;
                    return report;
                }

                report.Status = failure;
                log?.Invoke($"Changing computer account {accountName} in {domain}");
                change(entry);
                report.Status = ADIdentityStatus.Success;
            }
            catch (Exception e)
            {
                log?.Invoke($"Changing computer account {accountName} failed at {report.Status}: {e.Message}");
                report.Fault = e;
            }

            return report;
        }

        private static DirectoryEntry Bind(string path, string adUserName, SecureString adPassword) =>
            string.IsNullOrEmpty(adUserName) ? new DirectoryEntry(path) : new DirectoryEntry(path, adUserName, Plain(adPassword));

        private static DirectoryEntry Find(DirectoryEntry root, string accountName)
        {
            using var searcher = new DirectorySearcher(root, $"(&(objectCategory=computer)(sAMAccountName={accountName.TrimEnd('$')}$))");
            return searcher.FindOne()?.GetDirectoryEntry();
        }

        /// <summary>"dev.example.com" gives "DC=dev,DC=example,DC=com".</summary>
        private static string DomainDistinguishedName(string domain) =>
            string.Join(",", (domain ?? string.Empty).Split('.', StringSplitOptions.RemoveEmptyEntries).Select(part => "DC=" + part));

        private static string Plain(SecureString secret) => secret == null ? null : new NetworkCredential(string.Empty, secret).Password;
    }
}
