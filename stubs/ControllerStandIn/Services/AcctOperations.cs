// Stand-in for the controller services (not in the repo): the AD identity service's operations that mean
// more than storing and finding objects. The stand-in plays the Active Directory the service account
// reaches (computer accounts in memory) and the Azure AD tenant (security groups in memory).
using System.Text.Json;
using ControllerStandIn.Engine;
using Obrotro.ADIdentity.DataModel;
using Obrotro.ADIdentity.Sdk;
using Obrotro.Fma.Sdk.CommonCmdlets;
using AccountDetails = Obrotro.ADIdentity.Sdk.AccountDetails;
using AccountError = Obrotro.ADIdentity.Sdk.AccountError;
using ADIdentityRemoveAccountOption = Obrotro.ADIdentity.Sdk.ADIdentityRemoveAccountOption;
using ADIdentityState = Obrotro.ADIdentity.Sdk.ADIdentityState;
using AzureADSecurityGroup = Obrotro.ADIdentity.Sdk.AzureADSecurityGroup;
using FaultReport = Obrotro.ADIdentity.Sdk.FaultReport;
using Identity = Obrotro.ADIdentity.Sdk.Identity;
using IdentityInPool = Obrotro.ADIdentity.Sdk.IdentityInPool;
using IdentityPool = Obrotro.ADIdentity.Sdk.IdentityPool;
using ImportIdentityPoolParameters = Obrotro.ADIdentity.Sdk.ImportIdentityPoolParameters;
using NewAccountDetails = Obrotro.ADIdentity.Sdk.NewAccountDetails;
using ScopedObject = Obrotro.ADIdentity.Sdk.ScopedObject;
using ServiceAccount = Obrotro.ADIdentity.Sdk.ServiceAccount;
using ValidateAccountsParameters = Obrotro.ADIdentity.Sdk.ValidateAccountsParameters;

namespace ControllerStandIn.Services;

/// <summary>
/// Answers the AD identity service's calls by reading and changing rows of the engine's shared
/// store: identity pools, the accounts in them, service accounts, the directory's computers and the
/// tenant's security groups, with domain SIDs and group members kept in the store's settings. Most
/// methods first find the pool by name or uid and return IdentityPoolObjectNotFound when it is
/// missing, then check for duplicates, locks or use before adding, removing or changing rows. They
/// return a status record, and never throw, for an expected failure. Validation methods report
/// problems per account, while the add, remove and repair methods stop at the first bad account.
/// </summary>
public sealed class AcctOperations
{
    private readonly ServiceEngine engine;

    public AcctOperations(ServiceEngine engine) => this.engine = engine;

    /// <summary>A computer account in the stand-in's Active Directory.</summary>
    public sealed class DirectoryComputer
    {
        public string Name { get; set; }
        public string Domain { get; set; }
        public string Sid { get; set; }
        public Guid Guid { get; set; }
        public bool Disabled { get; set; }
        public List<string> UserCertificates { get; } = new();
    }

    /// <summary>The identity pools' scoped objects: one row per scope of each pool and service account.</summary>
    public static IEnumerable<object> ScopedObjects(Store store) =>
        store.All<IdentityPool>().SelectMany(p => (p.Scopes ?? Array.Empty<ScopeReference>()).Select(s => new ScopedObject { ScopeId = s.ScopeId, ScopeName = s.ScopeName, ObjectType = ScopedObjectType.IdentityPool, ObjectId = p.IdentityPoolUid.ToString(), ObjectName = p.IdentityPoolName }))
        .Concat(store.All<ServiceAccount>().SelectMany(a => (a.Scopes ?? Array.Empty<ScopeReference>()).Select(s => new ScopedObject { ScopeId = s.ScopeId, ScopeName = s.ScopeName, ObjectType = ScopedObjectType.ServiceAccount, ObjectId = a.ServiceAccountUid.ToString(), ObjectName = a.DisplayName, Description = a.Description })));

    /// <summary>A pool's account counts come from the accounts it holds.</summary>
    public static void Counts(Store store, IdentityPool pool)
    {
        var accounts = store.All<IdentityInPool>().Where(a => a.IdentityPoolUid == pool.IdentityPoolUid).ToList();
        pool.AvailableAccounts = accounts.Count(a => a.State == ADIdentityState.Available);
        pool.InUseAccounts = accounts.Count(a => a.State == ADIdentityState.InUse);
        pool.TaintedAccounts = accounts.Count(a => a.State == ADIdentityState.Tainted);
        pool.ErrorAccounts = accounts.Count(a => a.State == ADIdentityState.Error);
    }

    private static ReturnRecord Status(ADIdentityStatus status) => ReturnRecord.CreateRecord(status);

    private IdentityPool Pool(string name, Guid uid) => (IdentityPool)engine.Find(engine.Kind("IdentityPool"), new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) { ["IdentityPoolName"] = name, ["IdentityPoolUid"] = uid });

    private List<IdentityInPool> Accounts => engine.Store.Rows(typeof(IdentityInPool)).Cast<IdentityInPool>().ToList();

    private List<object> Directory => engine.Store.Rows(typeof(DirectoryComputer));

    /// <summary>A computer by name in a domain given by its DNS or NetBIOS name.</summary>
    private DirectoryComputer Computer(string name, string domain) =>
        Directory.Cast<DirectoryComputer>().FirstOrDefault(c => string.Equals(c.Name, name?.Split('\\').Last().TrimEnd('$'), StringComparison.OrdinalIgnoreCase) && (domain == null || string.Equals(c.Domain, domain, StringComparison.OrdinalIgnoreCase) || string.Equals(c.Domain.Split('.')[0], domain, StringComparison.OrdinalIgnoreCase)));

    private ServiceAccount ServiceAccountOf(Guid uid) => engine.Store.All<ServiceAccount>().FirstOrDefault(a => a.ServiceAccountUid == uid);

    public ReturnRecord SetStartCount(string identityPoolName, Guid identityPoolUid, int newStartCount, Guid? loggingId)
    {
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        pool.StartCount = newStartCount;
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>A pool holding accounts cannot go.</summary>
    public ReturnRecord RemoveIdentityPool(string identityPoolName, Guid identityPoolUid, string azureADAccessToken, Guid? loggingId)
    {
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        if (Accounts.Any(a => a.IdentityPoolUid == pool.IdentityPoolUid))
        {
            return Status(ADIdentityStatus.UnableToRemoveDueToAssociatedAccounts);
        }

        engine.Store.Rows(typeof(IdentityPool)).Remove(pool);
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ExportIdentityPool(out string identityPoolData, string identityPoolName, Guid identityPoolUid)
    {
        identityPoolData = null;
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        identityPoolData = JsonSerializer.Serialize(new ExportIdentityPool
        {
            IdentityPoolName = pool.IdentityPoolName, NamingScheme = pool.NamingScheme, NamingSchemeType = (Obrotro.ADIdentity.DataModel.ADIdentityNamingScheme)(int)pool.NamingSchemeType,
            StartCount = pool.StartCount, OU = pool.OU, Domain = pool.Domain, Lock = pool.Lock, TenantId = pool.TenantId, ResourceLocationId = pool.ResourceLocationId,
            ZoneUid = pool.ZoneUid, WorkgroupMachine = pool.WorkgroupMachine, IdentityType = pool.IdentityType, IdentityContent = pool.IdentityContent, DeviceManagementType = pool.DeviceManagementType,
            Accounts = Accounts.Where(a => a.IdentityPoolUid == pool.IdentityPoolUid).Select(a => new ExportADAccount
            {
                AccountSid = a.ADAccountSid, AccountGuid = a.ADAccountGuid, Domain = a.Domain, State = (Obrotro.ADIdentity.DataModel.ADIdentityState)(int)a.State, AccountName = a.ADAccountName, DomainControllerName = a.DomainControllerHint,
            }).ToArray(),
        });
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ImportIdentityPool(string identityPoolData, Guid? loggingId) =>
        ImportIdentityPoolParameterized(out _, new ImportIdentityPoolParameters { ImportData = identityPoolData, LoggingId = loggingId });

    /// <summary>Imports an exported pool (and its accounts) under its name, which must be free.</summary>
    public ReturnRecord ImportIdentityPoolParameterized(out IdentityPool identityPoolObject, ImportIdentityPoolParameters poolParameters)
    {
        identityPoolObject = null;
        ExportIdentityPool data;
        try
        {
            data = JsonSerializer.Deserialize<ExportIdentityPool>(poolParameters.ImportData ?? string.Empty);
        }
        catch (JsonException)
        {
            return Status(ADIdentityStatus.InvalidImportData);
        }

        if (data?.IdentityPoolName == null)
        {
            return Status(ADIdentityStatus.InvalidImportData);
        }

        if (Pool(data.IdentityPoolName, Guid.Empty) != null)
        {
            return Status(ADIdentityStatus.IdentityPoolDuplicateObjectExists);
        }

        var pool = new IdentityPool
        {
            IdentityPoolUid = Guid.NewGuid(), IdentityPoolName = data.IdentityPoolName, NamingScheme = data.NamingScheme, NamingSchemeType = (Obrotro.ADIdentity.Sdk.ADIdentityNamingScheme)(int)data.NamingSchemeType,
            StartCount = data.StartCount, OU = data.OU, Domain = data.Domain, TenantId = data.TenantId, ResourceLocationId = data.ResourceLocationId, ZoneUid = poolParameters.ZoneUid ?? data.ZoneUid,
            WorkgroupMachine = data.WorkgroupMachine, IdentityType = data.IdentityType, IdentityContent = data.IdentityContent, DeviceManagementType = data.DeviceManagementType,
            Scopes = (ScopeReference[])Shape.Convert(poolParameters.Scope ?? Array.Empty<string>(), typeof(ScopeReference[]), engine.Store),
        };
        engine.Store.Rows(typeof(IdentityPool)).Add(pool);
        foreach (var account in data.Accounts ?? Array.Empty<ExportADAccount>())
        {
            engine.Store.Rows(typeof(IdentityInPool)).Add(new IdentityInPool
            {
                ADAccountSid = account.AccountSid, ADAccountGuid = account.AccountGuid, ADAccountName = account.AccountName, Domain = account.Domain, DomainControllerHint = account.DomainControllerName,
                State = (ADIdentityState)(int)account.State, IdentityPoolName = pool.IdentityPoolName, IdentityPoolUid = pool.IdentityPoolUid,
            });
        }

        identityPoolObject = (IdentityPool)engine.Completed(pool);
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>The pool's service account for the identity provider.</summary>
    public Tuple<ReturnRecord, ServiceAccount> SdkFilterServiceAccountByIdentityProviderType(string[] serviceAccountUids, IdentityProviderType identityProviderType)
    {
        var found = (serviceAccountUids ?? Array.Empty<string>()).Select(u => Guid.TryParse(u, out var g) ? ServiceAccountOf(g) : null)
            .FirstOrDefault(a => a != null && string.Equals(a.IdentityProviderType, identityProviderType.ToString(), StringComparison.OrdinalIgnoreCase));
        return Tuple.Create(Status(found == null ? ADIdentityStatus.ServiceAccountObjectNotFound : ADIdentityStatus.Success), found);
    }

    /// <summary>Stores an identity for an account made in the directory; with no account data it only checks that the pool is there.</summary>
    public ReturnRecord CreateIdentity(out Identity singleIdentityObject, IdentityPool identityPool, char[] password, string objectSid, Guid objectId, string accountName, string domainName, string domainControllerName, Guid? loggingId)
    {
        singleIdentityObject = null;
        var pool = Pool(identityPool?.IdentityPoolName, identityPool?.IdentityPoolUid ?? Guid.Empty);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        if (objectSid == null)
        {
            return Status(ADIdentityStatus.Success);
        }

        if (Accounts.Any(a => a.ADAccountSid == objectSid))
        {
            return Status(ADIdentityStatus.IdentityDuplicateObjectExists);
        }

        var identity = new IdentityInPool
        {
            ADAccountSid = objectSid, ADAccountGuid = objectId, ADAccountName = $"{domainName}\\{accountName.TrimEnd('$')}$", Domain = domainName, DomainControllerHint = domainControllerName,
            State = ADIdentityState.Available, TenantId = pool.TenantId, IdentityPoolName = pool.IdentityPoolName, IdentityPoolUid = pool.IdentityPoolUid, IdentityType = pool.IdentityType,
        };
        engine.Store.Rows(typeof(IdentityInPool)).Add(identity);
        singleIdentityObject = identity;
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord CreateNonAdIdentity(out Identity singleIdentityObject, IdentityPool identityPool, string computerName, Guid? loggingId)
    {
        singleIdentityObject = null;
        var pool = Pool(identityPool?.IdentityPoolName, identityPool?.IdentityPoolUid ?? Guid.Empty);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        if (Accounts.Any(a => a.IdentityPoolUid == pool.IdentityPoolUid && string.Equals(a.ADAccountName, computerName, StringComparison.OrdinalIgnoreCase)))
        {
            return Status(ADIdentityStatus.ComputerNameAlreadyInUseInAD);
        }

        // A workgroup machine has its own machine SID rather than one from a domain.
        var identity = new IdentityInPool { ADAccountName = computerName, ADAccountSid = DomainSid(computerName), ADAccountGuid = Guid.NewGuid(), WorkgroupMachine = true, State = ADIdentityState.Available, IdentityPoolName = pool.IdentityPoolName, IdentityPoolUid = pool.IdentityPoolUid };
        engine.Store.Rows(typeof(IdentityInPool)).Add(identity);
        singleIdentityObject = identity;
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>The service account makes the computer account in the directory (names are NetBIOS names: 15 characters at most).</summary>
    public FaultReport CreateComputerAccountByServiceAccount(out NewAccountDetails accountDetails, string computerName, char[] passwordChar, string organizationUnit, string domain, Guid? tenantId, Guid? resourceLocationId, Guid? loggingId, Guid serviceAccountUid)
    {
        accountDetails = new NewAccountDetails { AccountName = computerName };
        ADIdentityStatus status;
        if (ServiceAccountOf(serviceAccountUid) == null)
        {
            status = ADIdentityStatus.ServiceAccountObjectNotFound;
        }
        else if (string.IsNullOrEmpty(computerName) || string.IsNullOrEmpty(domain))
        {
            status = ADIdentityStatus.InvalidParametersForADOperation;
        }
        else if (computerName.Length > 15)
        {
            status = ADIdentityStatus.ComputerNameIsTooLong;
        }
        else if (Computer(computerName, domain) != null)
        {
            status = ADIdentityStatus.ComputerNameAlreadyInUseInAD;
        }
        else
        {
            var computer = new DirectoryComputer { Name = computerName, Domain = domain, Guid = Guid.NewGuid(), Sid = $"{DomainSid(domain)}-{1100 + Directory.Count}" };
            Directory.Add(computer);
            accountDetails.Sid = computer.Sid;
            accountDetails.AccountGuid = computer.Guid;
            accountDetails.NetBiosDomainName = domain.Split('.')[0].ToUpperInvariant();
            accountDetails.DomainController = engine.Store.BaseAddress?.Host;
            status = ADIdentityStatus.Success;
        }

        accountDetails.Status = status;
        return new FaultReport { Status = status, Fault = status == ADIdentityStatus.InvalidParametersForADOperation ? new ArgumentException("Computer name and domain are needed.") : null };
    }

    /// <summary>Each domain gets a domain SID on first use; its computers' SIDs are relative to it.</summary>
    private string DomainSid(string domain)
    {
        var settings = engine.Store.SettingsOf("ActiveDirectory");
        if (!settings.TryGetValue(domain, out var sid))
        {
            var bytes = Guid.NewGuid().ToByteArray();
            settings[domain] = sid = $"S-1-5-21-{BitConverter.ToUInt32(bytes, 0)}-{BitConverter.ToUInt32(bytes, 4)}-{BitConverter.ToUInt32(bytes, 8)}";
        }

        return (string)sid;
    }

    public FaultReport DeleteComputerAccountByServiceAccount(string computerName, string domain, string domainControllerHintName, Guid? tenantId, Guid? loggingId, Guid serviceAccountUid)
    {
        var computer = Computer(computerName, domain);
        if (computer == null)
        {
            return new FaultReport { Status = ADIdentityStatus.IdentityNotLocatedInDomain };
        }

        Directory.Remove(computer);
        return new FaultReport { Status = ADIdentityStatus.Success };
    }

    public FaultReport DisableComputerAccountByServiceAccount(string computerName, string domain, string domainControllerHintName, Guid? tenantId, Guid? loggingId, Guid serviceAccountUid)
    {
        var computer = Computer(computerName, domain);
        if (computer == null)
        {
            return new FaultReport { Status = ADIdentityStatus.IdentityNotLocatedInDomain };
        }

        computer.Disabled = true;
        return new FaultReport { Status = ADIdentityStatus.Success };
    }

    public FaultReport ModifyAccountByServiceAccount(AccountDetails accountDetails, char[] oldPasswordChar, char[] newPasswordChar, Guid? tenantId, Guid? loggingId, Guid serviceAccountUid) =>
        new() { Status = Computer(accountDetails?.ADAccountName, accountDetails?.Domain) == null ? ADIdentityStatus.IdentityNotLocatedInDomain : ADIdentityStatus.Success };

    public ReturnRecord TestComputerAccountExist(Identity identity, Guid? tenantId, Guid? loggingId) =>
        Status(Directory.Cast<DirectoryComputer>().Any(c => c.Guid == identity.ADAccountGuid) ? ADIdentityStatus.Success : ADIdentityStatus.IdentityNotLocatedInDomain);

    public ReturnRecord SetServiceAccountHealthStatusBySdk(Guid serviceAccountUid, string[] errorReasons)
    {
        var account = ServiceAccountOf(serviceAccountUid);
        if (account == null)
        {
            return Status(ADIdentityStatus.ServiceAccountObjectNotFound);
        }

        account.IsHealthy = errorReasons == null || errorReasons.Length == 0;
        account.FailureReason = account.IsHealthy ? null : string.Join(", ", errorReasons);
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord SetServiceAccountCapabilityEffectiveScope(Guid serviceAccountUid, string capability, string effectiveScope, Guid? loggingId)
    {
        var reference = ServiceAccountOf(serviceAccountUid)?.Capabilities?.FirstOrDefault(c => string.Equals(c.Name, capability, StringComparison.OrdinalIgnoreCase));
        if (reference == null)
        {
            return Status(ServiceAccountOf(serviceAccountUid) == null ? ADIdentityStatus.ServiceAccountObjectNotFound : ADIdentityStatus.ServiceAccountCapabilityNotFound);
        }

        reference.EffectiveScope = effectiveScope;
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>A service account still named by a pool cannot go.</summary>
    public ReturnRecord RemoveServiceAccount(Guid serviceAccountUid, Guid? loggingId)
    {
        var account = ServiceAccountOf(serviceAccountUid);
        if (account == null)
        {
            return Status(ADIdentityStatus.ServiceAccountObjectNotFound);
        }

        if (engine.Store.All<IdentityPool>().Any(p => p.ServiceAccountUid?.Contains(serviceAccountUid.ToString(), StringComparer.OrdinalIgnoreCase) == true))
        {
            return Status(ADIdentityStatus.ServiceAccountReferencedByIdentityPool);
        }

        engine.Store.Rows(typeof(ServiceAccount)).Remove(account);
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>Accounts to add must be in the directory and in no pool.</summary>
    public ReturnRecord ValidateAccountsForAddList(out AccountDetails[] validatedAccounts, string identityPoolName, Guid identityPoolUid, string[] accounts, Guid? loggingId)
    {
        validatedAccounts = null;
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        validatedAccounts = (accounts ?? Array.Empty<string>()).Select(name =>
        {
            var computer = Computer(name, null);
            var details = new AccountDetails { ADAccountName = computer == null ? name : $"{computer.Domain.Split('.')[0].ToUpperInvariant()}\\{computer.Name}$", ADAccountSid = computer?.Sid, ADAccountGuid = computer?.Guid ?? Guid.Empty, Domain = computer?.Domain, State = ADIdentityState.Available };
            var error = computer == null ? ADIdentityStatus.IdentityNotLocatedInDomain : Accounts.Any(a => a.ADAccountSid == computer.Sid) ? ADIdentityStatus.IdentityDuplicateObjectExists : (ADIdentityStatus?)null;
            details.AccountError = error == null ? null : new AccountError { ADAccountName = name, ADAccountSid = computer?.Sid, ErrorReason = error.Value };
            return details;
        }).ToArray();
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ValidateAccountsForAdd(out Dictionary<string, AccountDetails> validatedAccountsList, string identityPoolName, Guid identityPoolUid, string[] accounts, Guid? loggingId)
    {
        var result = ValidateAccountsForAddList(out var list, identityPoolName, identityPoolUid, accounts, loggingId);
        validatedAccountsList = list?.ToDictionary(a => a.ADAccountSid ?? a.ADAccountName);
        return result;
    }

    public ReturnRecord AddIdentities(out Identity[] identities, Guid identityPoolUid, string identityPoolName, char[] password, Dictionary<string, Identity> sidToIdentityMap, Dictionary<string, ADIdentityState> sidToSidStateList, Guid? loggingId)
    {
        identities = null;
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        var added = new List<Identity>();
        foreach (var (sid, identity) in sidToIdentityMap ?? new())
        {
            if (Accounts.Any(a => a.ADAccountSid == sid))
            {
                return Status(ADIdentityStatus.IdentityDuplicateObjectExists);
            }

            var row = new IdentityInPool { ADAccountName = identity.ADAccountName, ADAccountSid = sid, ADAccountGuid = identity.ADAccountGuid, Domain = identity.Domain, DomainControllerHint = identity.DomainControllerHint, TenantId = pool.TenantId, IdentityPoolName = pool.IdentityPoolName, IdentityPoolUid = pool.IdentityPoolUid, State = sidToSidStateList?.GetValueOrDefault(sid) ?? identity.State };
            engine.Store.Rows(typeof(IdentityInPool)).Add(row);
            added.Add(row);
        }

        identities = added.ToArray();
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord AddIdentity(out Identity singleIdentityObject, Guid identityPoolUid, string identityPoolName, char[] password, Identity identity, Guid? loggingId)
    {
        var result = AddIdentities(out var added, identityPoolUid, identityPoolName, password, new Dictionary<string, Identity> { [identity.ADAccountSid] = identity }, new Dictionary<string, ADIdentityState> { [identity.ADAccountSid] = identity.State }, loggingId);
        singleIdentityObject = added?.FirstOrDefault();
        return result;
    }

    /// <summary>Accounts to remove must be in the pool and, unless forced, neither locked nor in use.</summary>
    public ReturnRecord ValidateAccountsForRemovalList(out AccountDetails[] validatedAccountsList, bool removalBySid, string identityPoolName, Guid identityPoolUid, string[] accounts, bool force, ADIdentityRemoveAccountOption removalOption, Guid? loggingId)
    {
        validatedAccountsList = null;
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        validatedAccountsList = Validate(accounts, removalBySid, a => a.IdentityPoolUid == pool.IdentityPoolUid, force);
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ValidateAccountsForRemoval(out Dictionary<string, AccountDetails> validatedAccountsList, bool removalBySid, string identityPoolName, Guid identityPoolUid, string[] accounts, bool force, ADIdentityRemoveAccountOption removalOption, Guid? loggingId)
    {
        var result = ValidateAccountsForRemovalList(out var list, removalBySid, identityPoolName, identityPoolUid, accounts, force, removalOption, loggingId);
        validatedAccountsList = list?.ToDictionary(a => a.ADAccountSid ?? a.ADAccountName);
        return result;
    }

    private AccountDetails[] Validate(IEnumerable<string> accounts, bool bySid, Func<IdentityInPool, bool> inScope, bool force) =>
        (accounts ?? Array.Empty<string>()).Select(name =>
        {
            var account = Accounts.Where(inScope).FirstOrDefault(a => bySid ? a.ADAccountSid == name : string.Equals(a.ADAccountName?.Split('\\').Last().TrimEnd('$'), name.Split('\\').Last().TrimEnd('$'), StringComparison.OrdinalIgnoreCase));
            var error = account == null ? ADIdentityStatus.IdentityNotInIdentityPool : !force && account.Lock ? ADIdentityStatus.IdentityObjectLocked : !force && account.State == ADIdentityState.InUse ? ADIdentityStatus.IdentityObjectInUse : (ADIdentityStatus?)null;
            return new AccountDetails(account ?? new Identity { ADAccountName = name, ADAccountSid = bySid ? name : null }, error == null ? null : new AccountError { ADAccountName = account?.ADAccountName ?? name, ADAccountSid = account?.ADAccountSid, ErrorReason = error.Value });
        }).ToArray();

    public ReturnRecord RemoveIdentities(string identityPoolName, Guid identityPoolUid, Dictionary<string, Identity> sidToIdentityMap, Dictionary<string, ADIdentityState> sidToSidStateList, ADIdentityRemoveAccountOption removalOption, Guid? loggingId)
    {
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        foreach (var sid in sidToIdentityMap?.Keys ?? Enumerable.Empty<string>())
        {
            var account = Accounts.FirstOrDefault(a => a.ADAccountSid == sid && a.IdentityPoolUid == pool.IdentityPoolUid);
            if (account == null)
            {
                return Status(ADIdentityStatus.IdentityNotInIdentityPool);
            }

            engine.Store.Rows(typeof(IdentityInPool)).Remove(account);
        }

        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ValidateAccountsForRepairListParameterized(out AccountDetails[] validatedAccountsList, ValidateAccountsParameters parameters)
    {
        validatedAccountsList = Validate(parameters.Accounts, parameters.RepairBySid, _ => true, true);
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ValidateAccountsForRepairList(out AccountDetails[] validatedAccountsList, bool repairBySid, string[] accounts, bool forceRepair, Guid? loggingId)
    {
        validatedAccountsList = Validate(accounts, repairBySid, _ => true, true);
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>Repaired identities take the states given and are in the directory again.</summary>
    public ReturnRecord RepairIdentities(Dictionary<string, Identity> sidToIdentityMap, Dictionary<string, ADIdentityState> sidToSidStateList, char[] password, Guid? loggingId)
    {
        foreach (var (sid, state) in sidToSidStateList ?? new())
        {
            var account = Accounts.FirstOrDefault(a => a.ADAccountSid == sid);
            if (account == null)
            {
                return Status(ADIdentityStatus.IdentityObjectNotFound);
            }

            account.State = state;
        }

        return Status(ADIdentityStatus.Success);
    }

    /// <summary>Re-reads the pool's accounts from the directory: an account no longer there is in error, a disabled one is tainted.</summary>
    public ReturnRecord UpdateADAccount(string identityPoolName, Guid identityPoolUid, bool allAccounts, Guid? loggingId)
    {
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        foreach (var account in Accounts.Where(a => a.IdentityPoolUid == pool.IdentityPoolUid && !a.WorkgroupMachine))
        {
            var computer = Directory.Cast<DirectoryComputer>().FirstOrDefault(c => c.Sid == account.ADAccountSid);
            account.State = computer == null ? ADIdentityState.Error : computer.Disabled ? ADIdentityState.Tainted : account.State == ADIdentityState.Error ? ADIdentityState.Available : account.State;
            account.AccountDisabled = computer?.Disabled ?? false;
        }

        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord UnlockADAccount(string accountName, string accountSid, Guid? loggingId)
    {
        var account = Accounts.FirstOrDefault(a => accountSid != null ? a.ADAccountSid == accountSid : string.Equals(a.ADAccountName, accountName, StringComparison.OrdinalIgnoreCase));
        if (account == null)
        {
            return Status(ADIdentityStatus.IdentityObjectNotFound);
        }

        if (!account.Lock)
        {
            return Status(ADIdentityStatus.IdentityAlreadyUnlocked);
        }

        account.Lock = false;
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord ValidateAccountsForUserCertSetList(out AccountDetails[] validatedAccountsList, string identityPoolName, Guid identityPoolUid, bool setBySid, string[] accounts, bool force, bool allAccount, Guid? loggingId)
    {
        validatedAccountsList = null;
        var pool = Pool(identityPoolName, identityPoolUid);
        if (pool == null)
        {
            return Status(ADIdentityStatus.IdentityPoolObjectNotFound);
        }

        var names = allAccount ? Accounts.Where(a => a.IdentityPoolUid == pool.IdentityPoolUid).Select(a => setBySid ? a.ADAccountSid : a.ADAccountName) : accounts;
        validatedAccountsList = Validate(names, setBySid, a => a.IdentityPoolUid == pool.IdentityPoolUid, force);
        return Status(ADIdentityStatus.Success);
    }

    /// <summary>A self-signed certificate per account (subject CN=account guid), returned as base64 DER.</summary>
    public ReturnRecord GenerateADAccountUserCert(out Dictionary<AccountDetails, string> processedAccountsWithCertData, string identityPoolName, Guid identityPoolUid, AccountDetails[] accounts, Guid? loggingId)
    {
        processedAccountsWithCertData = (accounts ?? Array.Empty<AccountDetails>()).ToDictionary(a => a, Certificate);
        return Status(ADIdentityStatus.Success);
    }

    private static string Certificate(Identity account)
    {
        using var key = System.Security.Cryptography.RSA.Create(2048);
        var request = new System.Security.Cryptography.X509Certificates.CertificateRequest($"CN={account.ADAccountGuid}", key, System.Security.Cryptography.HashAlgorithmName.SHA256, System.Security.Cryptography.RSASignaturePadding.Pkcs1);
        using var certificate = request.CreateSelfSigned(DateTimeOffset.UtcNow, DateTimeOffset.UtcNow.AddYears(1));
        return Convert.ToBase64String(certificate.RawData);
    }

    /// <summary>The service account writes each account's user certificate into the directory.</summary>
    public ReturnRecord SetADAccountUserCertByServiceAccount(out AccountDetails[] accountsAfterSettingUserCert, out Exception exception, Guid identityPoolUid, string identityPoolName, Guid? tenantId, AccountDetails[] accountsToSetUserCert, Guid serviceAccountUid, Guid? loggingId)
    {
        exception = null;
        accountsAfterSettingUserCert = (accountsToSetUserCert ?? Array.Empty<AccountDetails>()).Select(a =>
        {
            var computer = Directory.Cast<DirectoryComputer>().FirstOrDefault(c => c.Sid == a.ADAccountSid);
            if (computer == null)
            {
                a.AccountError = new AccountError { ADAccountName = a.ADAccountName, ADAccountSid = a.ADAccountSid, ErrorReason = ADIdentityStatus.IdentityNotLocatedInDomain };
            }
            else
            {
                computer.UserCertificates.Add(Certificate(a));
            }

            return a;
        }).ToArray();
        return Status(ServiceAccountOf(serviceAccountUid) == null ? ADIdentityStatus.ServiceAccountObjectNotFound : ADIdentityStatus.Success);
    }

    /// <summary>Records that the accounts now carry a user certificate.</summary>
    public ReturnRecord SetADAccountUserCert(out AccountDetails[] processedAccounts, Guid identityPoolUid, string identityPoolName, string ADUserName, string adminPasswordKey, AccountDetails[] accounts, Guid? loggingId)
    {
        processedAccounts = (accounts ?? Array.Empty<AccountDetails>()).Where(a => Accounts.Any(s => s.ADAccountSid == a.ADAccountSid)).ToArray();
        return Status(Pool(identityPoolName, identityPoolUid) == null ? ADIdentityStatus.IdentityPoolObjectNotFound : ADIdentityStatus.Success);
    }

    public FaultReport RemoveUserCertificateByServiceAccount(AccountDetails accountDetails, string userCertData, Guid? loggingId)
    {
        var computer = Directory.Cast<DirectoryComputer>().FirstOrDefault(c => c.Sid == accountDetails?.ADAccountSid);
        if (computer == null)
        {
            return new FaultReport { Status = ADIdentityStatus.IdentityNotLocatedInDomain };
        }

        computer.UserCertificates.Remove(userCertData);
        return new FaultReport { Status = ADIdentityStatus.Success };
    }

    private List<AzureADSecurityGroup> Groups => engine.Store.Rows(typeof(AzureADSecurityGroup)).Cast<AzureADSecurityGroup>().ToList();

    private Dictionary<string, object> Members => engine.Store.SettingsOf("AzureAD");

    /// <summary>A pool made or set with an Azure AD security group name gets that (assigned) group in the tenant.</summary>
    public static void AttachGroup(ServiceEngine engine, IDictionary<string, object> values, object row)
    {
        if (values.TryGetValue("AzureADSecurityGroupName", out var name) && name is string text && text.Length > 0
            && !engine.Store.All<AzureADSecurityGroup>().Any(g => string.Equals(g.Name, text, StringComparison.OrdinalIgnoreCase)))
        {
            engine.Store.Rows(typeof(AzureADSecurityGroup)).Add(new AzureADSecurityGroup { Name = text, ObjectId = Guid.NewGuid().ToString(), SecurityEnabled = true, Type = "Assigned" });
        }
    }

    public ReturnRecord GetAzureADSecurityGroup(out AzureADSecurityGroup[] azureADSecurityGroupList, string accessToken, string groupId, string name, string searchString, bool? assignedOnly, bool? dynamicOnly, int? maxReturnCount)
    {
        azureADSecurityGroupList = null;
        if (string.IsNullOrEmpty(accessToken))
        {
            return Status(ADIdentityStatus.AzureADAccessTokenMustBeSpecified);
        }

        var groups = Groups.Where(g => (groupId == null || g.ObjectId == groupId) && (name == null || string.Equals(g.Name, name, StringComparison.OrdinalIgnoreCase))
            && (searchString == null || g.Name.StartsWith(searchString, StringComparison.OrdinalIgnoreCase))
            && (assignedOnly != true || g.Type == "Assigned") && (dynamicOnly != true || g.Type == "Dynamic"));
        azureADSecurityGroupList = groups.Take(maxReturnCount is > 0 ? maxReturnCount.Value : int.MaxValue).ToArray();
        return Status(groupId != null && azureADSecurityGroupList.Length == 0 ? ADIdentityStatus.GraphObjectNotFound : ADIdentityStatus.Success);
    }

    public ReturnRecord AddAzureADSecurityGroupMember(string accessToken, string groupId, string refGroupId)
    {
        if (string.IsNullOrEmpty(accessToken))
        {
            return Status(ADIdentityStatus.AzureADAccessTokenMustBeSpecified);
        }

        if (!Groups.Any(g => g.ObjectId == groupId) || !Groups.Any(g => g.ObjectId == refGroupId))
        {
            return Status(ADIdentityStatus.GraphObjectNotFound);
        }

        var members = (List<string>)(Members.TryGetValue(groupId, out var m) ? m : Members[groupId] = new List<string>());
        if (members.Contains(refGroupId))
        {
            return Status(ADIdentityStatus.DuplicatedGraphObject);
        }

        members.Add(refGroupId);
        return Status(ADIdentityStatus.Success);
    }

    public ReturnRecord GetAzureADSecurityGroupMember(out AzureADSecurityGroup[] azureADSecurityGroupList, string accessToken, string groupId, int? maxReturnCount)
    {
        azureADSecurityGroupList = null;
        if (string.IsNullOrEmpty(accessToken))
        {
            return Status(ADIdentityStatus.AzureADAccessTokenMustBeSpecified);
        }

        if (!Groups.Any(g => g.ObjectId == groupId))
        {
            return Status(ADIdentityStatus.GraphObjectNotFound);
        }

        var members = Members.TryGetValue(groupId, out var m) ? (List<string>)m : new List<string>();
        azureADSecurityGroupList = Groups.Where(g => members.Contains(g.ObjectId)).Take(maxReturnCount is > 0 ? maxReturnCount.Value : int.MaxValue).ToArray();
        return Status(ADIdentityStatus.Success);
    }
}
