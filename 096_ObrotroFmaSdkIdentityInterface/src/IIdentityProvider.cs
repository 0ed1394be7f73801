using System;
using System.Collections.Generic;
using System.Net;
using System.Security;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// This is the interface for the identity/topography service framework
    /// </summary>
    public interface IIdentityProvider : IDisposable,
                                         IIdentitySettingsObserver
    {
        /// <summary>
        /// Get Site for the given host
        /// </summary>
        /// <param name="forestName">Name of the forest containing the host</param>
        /// <param name="host">FQDN or NetBios-style name of the host</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'SiteProperties' with all the properties that need to be retrieved on the site object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Site GetSite(string         forestName, 
                     string         host, 
                     SiteProperties propertiesToRetrieve, 
                     string         adminUserName  = null, 
                     SecureString   adminPassword  = null, 
                     string         loggingId      = null);

        /// <summary>
        /// Get Site for the given host
        /// </summary>
        /// <param name="forestName">Name of the forest containing the host</param>
        /// <param name="domainName">Name of the domain containing the host</param>
        /// <param name="host">FQDN or NetBios-style name of the host</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'SiteProperties' with all the properties that need to be retrieved on the site object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Site GetSite(string forestName, 
                     string domainName, 
                     string       host,
                     SiteProperties propertiesToRetrieve, 
                     string       adminUserName  = null,
                     SecureString adminPassword  = null, 
                     string       loggingId      = null);
        /// <summary>
        /// Get all Sites with at least one of their subnets having a specific IP address
        /// </summary>
        /// <param name="forestName">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="hostOrIP">Host IP address or FQDN or NetBios-style name of the host</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'SiteProperties' with all the properties that need to be retrieved on the site object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Site> GetSites(string         forestName, 
                                   string         hostOrIP, 
                                   SearchOptions  searchOptions, 
                                   SiteProperties propertiesToRetrieve, 
                                   string         adminUserName  = null, 
                                   SecureString   adminPassword  = null, 
                                   string         loggingId      = null);

        /// <summary>
        /// Get all Sites with at least one of their subnets having a specific IP address
        /// </summary>
        /// <param name="forestName">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domainName">Domain name</param>
        /// <param name="hostOrIP">Host IP address or FQDN or NetBios-style name of the host</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'SiteProperties' with all the properties that need to be retrieved on the site object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Site> GetSites(string forestName,
                                   string domainName,
                                   string         hostOrIP,
                                   SearchOptions  searchOptions,
                                   SiteProperties propertiesToRetrieve,
                                   string         adminUserName  = null,
                                   SecureString   adminPassword  = null,
                                   string         loggingId      = null);

        /// <summary>
        /// Get Forest by name
        /// </summary>
        /// <param name="forestName">Forest name</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ForestProperties' with all the properties that need to be retrieved on the forest object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Forest GetForest(string           forestName, 
                         ForestProperties propertiesToRetrieve, 
                         string           adminUserName  = null, 
                         SecureString     adminPassword  = null, 
                         string           loggingId      = null);

        /// <summary>
        /// Get all trusted Forests that belong to the forest from which the operation is performed
        /// </summary>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ForestProperties' with all the properties that need to be retrieved for each Forest object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Forest> GetForests(SearchOptions    searchOptions, 
                                       ForestProperties propertiesToRetrieve, 
                                       string           adminUserName  = null, 
                                       SecureString     adminPassword  = null, 
                                       string           loggingId      = null);

        /// <summary>
        /// Get Domain
        /// </summary>
        /// <param name="forestName">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domainName">Domain name</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'DomainProperties' with all the properties that need to be retrieved for each Domain object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Domain GetDomain(string           forestName,
                         string           domainName,
                         DomainProperties propertiesToRetrieve, 
                         string           adminUserName  = null, 
                         SecureString     adminPassword  = null, 
                         string           loggingId      = null);

        /// <summary>
        /// Get Domain
        /// </summary>
        /// <param name="domainName">Domain name</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'DomainProperties' with all the properties that need to be retrieved for each Domain object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Domain GetDomain(string           domainName,
                         DomainProperties propertiesToRetrieve, 
                         string           adminUserName  = null, 
                         SecureString     adminPassword  = null, 
                         string           loggingId      = null);

        /// <summary>
        /// Get all child Domains for a given Domain
        /// </summary>
        /// <param name="forestName">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="parentDomainName">Parent domain name</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'DomainProperties' with all the properties that need to be retrieved for each Domain object</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Domain> GetDomains(string           forestName,
                                       string           parentDomainName,
                                       DomainProperties propertiesToRetrieve,
                                       SearchOptions    searchOptions, 
                                       string           adminUserName  = null, 
                                       SecureString     adminPassword  = null, 
                                       string           loggingId      = null);

        /// <summary>
        /// Get all child Domains for a given Domain
        /// </summary>
        /// <param name="parentDomainName">Parent domain name</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'DomainProperties' with all the properties that need to be retrieved for each Domain object</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Domain> GetDomains(string parentDomainName,
                                       DomainProperties propertiesToRetrieve,
                                       SearchOptions searchOptions,
                                       string adminUserName = null,
                                       SecureString adminPassword = null,
                                       string loggingId = null);

        /// <summary>
        /// Get all trusted Domains for the domain the host belongs to
        /// </summary>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'DomainProperties' with all the properties that need to be retrieved for each Domain object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Domain> GetDomains(SearchOptions    searchOptions, 
                                       DomainProperties propertiesToRetrieve, 
                                       string           adminUserName  = null, 
                                       SecureString     adminPassword  = null, 
                                       string           loggingId      = null);

        /// <summary>
        /// Get child Containers    for a given Domain
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain the group belongs to</param>
        /// <param name="parentContainerGuid">Guid of the parent container under which to look, use Guid.Empty to search entire hierarchy of the domain</param>
        /// <param name="namePattern">Pattern to search for, can use wild card (*) characters</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ContainerProperties' with all the properties that need to be retrieved for each container object</param>
        /// <param name="type">Bit-or'ed value of 'ContainerType' to limit properties of containers being retrieved</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Container> GetContainers(string             forest,
                                             string             domain,
                                             Guid               parentContainerGuid,
                                             string             namePattern, 
                                             ContainerProperties propertiesToRetrieve, 
                                             ContainerType       type, 
                                             SearchOptions      searchOptions,
                                             string              adminUserName         = null,
                                             SecureString        adminPassword         = null, 
                                             string              directoryServerHint   = null,
                                             string              loggingId             = null);

        /// <summary>
        /// Get child Containers    for a given Domain
        /// </summary>
        /// <param name="domain">Name of the domain the group belongs to</param>
        /// <param name="parentContainerGuid">Guid of the parent container under which to look, use Guid.Empty to search entire hierarchy of the domain</param>
        /// <param name="namePattern">Pattern to search for, can use wild card (*) characters</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ContainerProperties' with all the properties that need to be retrieved for each container object</param>
        /// <param name="type">Bit-or'ed value of 'ContainerType' to limit properties of containers being retrieved</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Container> GetContainers(string             domain,
                                             Guid               parentContainerGuid,
                                             string             namePattern,
                                             ContainerProperties propertiesToRetrieve, 
                                             ContainerType      type, 
                                             SearchOptions      searchOptions, 
                                             string             adminUserName         = null,
                                             SecureString       adminPassword         = null, 
                                             string             directoryServerHint   = null,
                                             string             loggingId             = null);

        /// <summary>
        /// Get Container
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain</param>
        /// <param name="identity">Container name or DistinguishedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ContainerProperties' with all the properties that need to be retrieved on the container object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Container GetContainer(string             forest,
                               string             domain,
                               string             identity,
                               ContainerProperties propertiesToRetrieve, 
                               string              adminUserName         = null, 
                               SecureString        adminPassword         = null, 
                               string              directoryServerHint   = null,
                               string              loggingId             = null);

        /// <summary>
        /// Get Container
        /// </summary>
        /// <param name="domain">Name of the domain</param>
        /// <param name="identity">Container name or DistinguishedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ContainerProperties' with all the properties that need to be retrieved on the container object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Container GetContainer(string             domain,
                               string             identity,
                               ContainerProperties propertiesToRetrieve, 
                               string              adminUserName          = null,
                               SecureString        adminPassword          = null, 
                               string              directoryServerHint    = null,
                               string              loggingId              = null);

        /// <summary>
        /// Get Machine for the given IP address
        /// </summary>
        /// <param name="ipAddress">IPAddress of the machine</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved on the machine object</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine GetMachine(IPAddress       ipAddress, 
                           MachineProperties propertiesToRetrieve, 
                           string            loggingId      = null);

        /// <summary>
        /// Get Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain</param>
        /// <param name="identity">Identity of the machine. Currently can be FQDN. May also support DistinguishedName or SamName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved on the machine object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine GetMachine(string             forest,
                           string             domain,
                           string             identity, 
                           MachineProperties  propertiesToRetrieve, 
                           string             adminUserName         = null, 
                           SecureString       adminPassword         = null, 
                           string             directoryServerHint   = null,
                           string             loggingId             = null);

        /// <summary>
        /// Get Machine
        /// </summary>
        /// <param name="domain">Name of the domain</param>
        /// <param name="identity">Identity of the machine. Currently can be FQDN. May also support DistinguishedName or SamName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved on the machine object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine GetMachine(string           domain,
                           string           identity, 
                           MachineProperties  propertiesToRetrieve, 
                           string           adminUserName         = null, 
                           SecureString     adminPassword         = null, 
                           string           directoryServerHint   = null,
                           string           loggingId             = null);

        /// <summary>
        /// Get Machine
        /// </summary>
        /// <param name="identity">Identity of the machine. Currently can be FQDN. May also support DistinguishedName or SamName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved on the machine object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        /// <param name="resourceLocation">Resource location ARN. This is required for all [..]/identity/machines calls from on-premise LCAC, where the machine might be outside of the resource location.</param>
        Machine GetMachine(string identity,MachineProperties  propertiesToRetrieve, string  adminUserName = null, SecureString adminPassword = null, string  directoryServerHint   = null, string loggingId = null,string resourceLocation = null);

        /// <summary>
        /// Get machines
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain the machines belong to</param>
        /// <param name="identities">Identities of the machines to retrieve. This should match the host names. currently it suppports FQDN, SamName and DistingushiedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved for each machine object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Machine> GetMachines(string                  forest,
                                       string                    domain, 
                                       IEnumerable<string>       identities,
                                       MachineProperties         propertiesToRetrieve,
                                       string                    adminUserName         = null,
                                       SecureString              adminPassword         = null,
                                       string                    directoryServerHint   = null,
                                       string                    loggingId             = null);

        /// <summary>
        /// Get machines
        /// </summary>
        /// <param name="domain">Name of the domain the machines belong to</param>
        /// <param name="identities">Identities of the machines to retrieve. Currently it suppports FQDN, SamName and DistingushiedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved for each machine object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Machine> GetMachines(string                  domain, 
                                       IEnumerable<string>       identities,
                                       MachineProperties         propertiesToRetrieve,
                                       string                    adminUserName         = null, 
                                       SecureString              adminPassword         = null, 
                                       string                    directoryServerHint   = null,
                                       string                    loggingId             = null);

        /// <summary>
        /// Get machines
        /// </summary>
        /// <param name="identities">Identities of the machines to retrieve. Currently it suppports FQDN, SamName and DistingushiedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved for each machine object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Machine> GetMachines(IEnumerable<string>       identities,
                                       MachineProperties         propertiesToRetrieve,
                                       string                    adminUserName         = null,
                                       SecureString              adminPassword         = null,
                                       string                    directoryServerHint   = null,
                                       string                    loggingId             = null);

        /// <summary>
        /// Get machines
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain the container belongs to</param>
        /// <param name="parentContainerGuid">Guid of the parent container under which to look, use Guid.Empty to search entire hierarchy of the domain</param>
        /// <param name="match">Match all machines whose either AD name or UPN match this parameter. this is not a wildcard</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved for each machine object</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Machine> GetMachines(string                   forest,
                                       string                    domain, 
                                       Guid                      parentContainerGuid,
                                       string                    match,
                                       MachineProperties         propertiesToRetrieve,
                                       SearchOptions             searchOptions,
                                       string                    adminUserName         = null, 
                                       SecureString              adminPassword         = null, 
                                       string                    directoryServerHint   = null,
                                       string                    loggingId             = null);

        /// <summary>
        /// Get machines
        /// </summary>
        /// <param name="domain">Name of the domain the container belongs to</param>
        /// <param name="parentContainerGuid">Guid of the parent container under which to look, use Guid.Empty to search entire hierarchy of the domain</param>
        /// <param name="match">Match all machines whose either AD name or UPN match this parameter. this is not a wildcard</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'MachineProperties' with all the properties that need to be retrieved for each machine object</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Machine> GetMachines(string                   domain,
                                       Guid                      parentContainerGuid,
                                       string                    match,
                                       MachineProperties         propertiesToRetrieve,
                                       SearchOptions             searchOptions,
                                       string                    adminUserName         = null,
                                       SecureString              adminPassword         = null,
                                       string                    directoryServerHint   = null,
                                       string                    loggingId             = null);

        /// <summary>
        /// Create a new Machine
        /// </summary>
        /// <param name="domain">Name of the domain under which this machine should be created </param>
        /// <param name="parent">DistinguishedName of the container under which this machine should be created, use DistinguishedName.EMPTY for default location</param>
        /// <param name="machineName">Name of the new machine</param>
        /// <param name="password">Password for the new machine</param>
        /// <param name="directoryServerHint">output parameter; directory connection info</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine CreateMachine(string       domain,
                              string       parent, 
                              string       machineName, 
                              SecureString password,
                              out string   directoryServerHint,
                              string       adminUserName  = null,
                              SecureString adminPassword  = null, 
                              string       loggingId      = null);

        /// <summary>
        /// Create a new Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain under which this machine should be created </param>
        /// <param name="parent">DistinguishedName of the container under which this machine should be created, use DistinguishedName.EMPTY for default location</param>
        /// <param name="machineName">Name of the new machine</param>
        /// <param name="password">Password for the new machine</param>
        /// <param name="directoryServerHint">output parameter; directory connection info</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine CreateMachine(string forest,
                              string domain,
                              string parent,
                              string machineName,
                              SecureString     password,
                              out string directoryServerHint,
                              string           adminUserName  = null,
                              SecureString     adminPassword  = null,
                              string           loggingId      = null);

        /// <summary>
        /// Create a new Machine
        /// </summary>
        /// <param name="domain">Name of the domain under which this machine should be created </param>
        /// <param name="parent">DistinguishedName of the container under which this machine should be created, use DistinguishedName.EMPTY for default location</param>
        /// <param name="machineName">Name of the new machine</param>
        /// <param name="password">Password for the new machine</param>
        /// <param name="resourceLocationId">Resource location ARN. This is required for all identity operations from on-premise LCAC, where the machine might be outside of the resource location.</param>
        /// <param name="directoryServerHint">output parameter; directory connection info</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine CreateMachine(string domain,
                              string parent, 
                              string machineName, 
                              SecureString password,
                              Guid? resourceLocationId,
                              out string directoryServerHint,
                              string adminUserName = null,
                              SecureString adminPassword = null, 
                              string loggingId = null);

        /// <summary>
        /// Create a new Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain under which this machine should be created </param>
        /// <param name="parent">DistinguishedName of the container under which this machine should be created, use DistinguishedName.EMPTY for default location</param>
        /// <param name="machineName">Name of the new machine</param>
        /// <param name="password">Password for the new machine</param>
        /// <param name="resourceLocationId">Resource location ARN. This is required for all identity operations from on-premise LCAC, where the machine might be outside of the resource location.</param>
        /// <param name="directoryServerHint">output parameter; directory connection info</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Machine CreateMachine(string forest,
                          string domain,
                          string parent,
                          string machineName,
                          SecureString password,
                          Guid? resourceLocationId,
                          out string directoryServerHint,
                          string adminUserName = null,
                          SecureString adminPassword = null,
                          string loggingId = null);

        /// <summary>
        /// Remove a Machine
        /// </summary>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine to remove</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void RemoveMachine(string       domain,
                           string       machineName, 
                           string       adminUserName  = null,
                           SecureString adminPassword  = null, 
                           string       directoryServerHint   = null,
                           string       loggingId             = null);

        /// <summary>
        /// Remove a Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine to remove</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void RemoveMachine(string forest,
                           string domain,
                           string machineName,
                           string       adminUserName         = null,
                           SecureString adminPassword         = null,
                           string       directoryServerHint   = null,
                           string       loggingId             = null);

        /// <summary>
        /// Set a Machine password
        /// </summary>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine</param>
        /// <param name="oldPassword">Old password for the machine</param>
        /// <param name="newPassword">New password for the machine</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void SetMachinePassword(string       domain,
                                string       machineName, 
                                SecureString oldPassword,
                                SecureString newPassword,
                                string       adminUserName         = null,
                                SecureString adminPassword         = null,
                                string       directoryServerHint   = null,
                                string       loggingId             = null);

        /// <summary>
        /// Set a Machine password
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine</param>
        /// <param name="oldPassword">Old password for the machine</param>
        /// <param name="newPassword">New password for the machine</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void SetMachinePassword(string forest,
                                string domain,
                                string       machineName,
                                SecureString oldPassword,
                                SecureString newPassword,
                                string       adminUserName         = null,
                                SecureString adminPassword         = null,
                                string       directoryServerHint   = null,
                                string       loggingId             = null);

        /// <summary>
        /// Unblock a Machine
        /// </summary>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine</param>
        /// <param name="userCertificate">User certificate for the machine</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="adminPasswordKey">Fingerprint representing AD password, used alternative to adminPassword</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void SetMachineUserCertificate(string        domain,
                                        string        machineName,
                                        string        userCertificate,
                                        string        adminUserName,
                                        SecureString  adminPassword,
                                        string        adminPasswordKey = null,
                                        string        directoryServerHint = null,
                                        string        loggingId = null);

        /// <summary>
        /// Unblock a Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine</param>
        /// <param name="userCertificate">User certificate for the machine</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="adminPasswordKey">Fingerprint representing AD password, used alternative to adminPassword</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void SetMachineUserCertificate(string forest,
                                        string domain,
                                        string        machineName,
                                        string        userCertificate,
                                        string        adminUserName,
                                        SecureString  adminPassword,
                                        string        adminPasswordKey = null,
                                        string        directoryServerHint = null,
                                        string        loggingId = null);

        /// <summary>
        /// Disable a Machine
        /// </summary>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine to Disable</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void DisableMachine(string       domain,
                            string       machineName, 
                            string       adminUserName  = null,
                            SecureString adminPassword  = null, 
                            string       directoryServerHint   = null,
                            string       loggingId             = null);

        /// <summary>
        /// Disable a Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine to Disable</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void DisableMachine(string forest, 
                            string domain,
                            string       machineName,
                            string       adminUserName         = null,
                            SecureString adminPassword         = null,
                            string       directoryServerHint   = null,
                            string       loggingId             = null);

        /// <summary>
        /// Enable a Machine
        /// </summary>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine to Enable</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void EnableMachine(string       domain,
                           string       machineName, 
                           string       adminUserName  = null,
                           SecureString adminPassword  = null, 
                           string       directoryServerHint   = null,
                           string       loggingId             = null);

        /// <summary>
        /// Enable a Machine
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN host names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain for the machine</param>
        /// <param name="machineName">Name of the machine to Enable</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void EnableMachine(string forest,
                           string domain,
                           string       machineName,
                           string       adminUserName          = null,
                           SecureString adminPassword          = null,
                           string       directoryServerHint    = null,
                           string       loggingId              = null);

        /// <summary>
        /// Get all Directories in the forest where the FMA service is running
        /// </summary>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<DirectoryContext> GetDirectories(string loggingId = null);

        /// <summary>
        /// Validate and User and return user information
        /// </summary>
        /// <param name="domain">The domain where the user belongs to.</param>
        /// <param name="userName">The username which need to be validated.</param>
        /// <param name="password">The password for user name.</param>
        /// <param name="logonType">An enum determines the logon type for validation.</param>
        /// <param name="propertiesToRetrieve">An enum determines the user properties which will be retrieved.</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        User ValidateUser(string domain, 
                          string userName,
                          SecureString password,
                          LogonType logonType,
                          UserProperties propertiesToRetrieve,
                          string directoryServerHint = null,
                          string loggingId = null);

        /// <summary>
        /// Validate and User and return user information
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">The domain where the user belongs to.</param>
        /// <param name="userName">The username which need to be validated.</param>
        /// <param name="password">The password for user name.</param>
        /// <param name="logonType">An enum determines the logon type for validation.</param>
        /// <param name="propertiesToRetrieve">An enum determines the user properties which will be retrieved.</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        User ValidateUser(string forest,
                          string domain,
                          string userName,
                          SecureString password,
                          LogonType logonType,
                          UserProperties propertiesToRetrieve,
                          string directoryServerHint = null,
                          string loggingId = null);

        /// <summary>
        /// Change user password
        /// </summary>
        /// <param name="domain">Name of the domain the user belongs to</param>
        /// <param name="userName">Username</param>
        /// <param name="oldPassword">Old password</param>
        /// <param name="newPassword">New password</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void SetUserPassword(string forest,
                             string       domain,
                             string       userName,
                             SecureString oldPassword,
                             SecureString newPassword,
                             string       adminUserName       = null,
                             SecureString adminPassword       = null,
                             string       directoryServerHint = null,
                             string       loggingId           = null);

        /// <summary>
        /// Change user password
        /// </summary>
        /// <param name="domain">Name of the domain the user belongs to</param>
        /// <param name="userName">Username</param>
        /// <param name="oldPassword">Old password</param>
        /// <param name="newPassword">New password</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        void SetUserPassword(string       domain,
                             string       userName,
                             SecureString oldPassword,
                             SecureString newPassword,
                             string       adminUserName       = null,
                             SecureString adminPassword       = null,
                             string       directoryServerHint = null,
                             string       loggingId           = null);

        /// <summary>
        /// Get User
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain</param>
        /// <param name="identity">Identity of the user. Currently can be only PrincipalName. May also support DistinguishedName or SamName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved on the user object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        User GetUser(string          forest,
                     string          domain,
                     string          identity,
                     UserProperties  propertiesToRetrieve, 
                     string          adminUserName         = null,
                     SecureString    adminPassword         = null, 
                     string          directoryServerHint   = null,
                     string          loggingId             = null);

        /// <summary>
        /// Get User
        /// </summary>
        /// <param name="domain">Name of the domain</param>
        /// <param name="identity">Identity of the user. Currently can be only PrincipalName. May also support DistinguishedName or SamName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved on the user object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        User GetUser(string         domain,
                     string         identity, 
                     UserProperties propertiesToRetrieve, 
                     string         adminUserName         = null,
                     SecureString   adminPassword         = null, 
                     string         directoryServerHint   = null,
                     string         loggingId             = null);

        /// <summary>
        /// Get User
        /// </summary>
        /// <param name="identity">Identity of the user</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved on the user object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        /// <param name="requestTimeOutMs">GC service timeout</param>
        User GetUser(string identity, UserProperties propertiesToRetrieve, string adminUserName = null, SecureString adminPassword = null, string directoryServerHint = null, string loggingId = null, int? requestTimeOutMs = default(int?));

        /// <summary>
        /// Get a User
        /// </summary>
        /// <param name="identity">Username of the user in any of the 3 supported formats</param>
        /// <param name="directoryContext">DNS domain name of the domain where the user is located</param>
        /// <param name="attributes">Collection of attributes that need to be returned</param>
        /// <param name="includeGroupInfo">Indicator of whether to include group membership in the resulting object</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>

        User GetUser(string identity, DirectoryContext directoryContext, List<string> attributes = null, bool includeGroupInfo = false, string loggingId = null);

        /// <summary>
        /// Get a User
        /// </summary>
        /// <param name="identity">Username of the user in any of the 3 supported formats</param>
        /// <param name="directoryContext">DNS domain name of the domain where the user to be located</param>
        /// <param name="tenantContext">Context identifying the tenant whose directory to locate a user</param>
        /// <param name="attributes">Collection of attributes that need to be returned</param>
        /// <param name="includeGroupInfo">Indicator of whether to include group membership in the resulting object</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        User GetUserInTenantDirectory(string identity, DirectoryContext directoryContext, TenantContext tenantContext, List<string> attributes = null, bool includeGroupInfo = false, string loggingId = null);

        /// <summary>
        /// Batch-Get collection of users
        /// </summary>
        /// <param name="identities">Collection of usernames in any of the 3 supported formats</param>
        /// <param name="directoryContext">DNS domain name of the domain where the users are located</param>
        /// <param name="attributes">Collection of attributes that need to be returned</param>
        /// <param name="includeGroupInfo">Indicator of whether to include group membership in the resulting object</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(IEnumerable<string>    identities,
                                   DirectoryContext      directoryContext,
                                   List<string> attributes = null,
                                   bool includeGroupInfo = false,
                                   string                loggingId             = null);

        /// <summary>
        /// Find Users
        /// </summary>
        /// <param name="match">Match all users whose displayName, givenName or surName match this parameter</param>
        /// <param name="directoryContext">DNS domain name of the domain</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="attributes">Collection of attributes that need to be returned</param>
        /// <param name="includeGroupInfo">Indicator of whether to include group membership in the resulting object</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(string                match,
                                   DirectoryContext      directoryContext,
                                   SearchOptions         searchOptions,
                                   List<string> attributes = null,
                                   bool includeGroupInfo = false,
                                   string                loggingId             = null);

        /// <summary>
        /// Get users
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain the users belong to</param>
        /// <param name="identities">Identities of the users to retrieve. This should match the userName. currently it suppports principal name, SamName (domain\userName) and DistingushiedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved for each user object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(string                forest,
							       string                domain,
							       IEnumerable<string>   identities, 
							       UserProperties        propertiesToRetrieve, 
							       string                adminUserName         = null, 
							       SecureString          adminPassword         = null, 
							       string                directoryServerHint   = null,
							       string                loggingId             = null);

        /// <summary>
        /// Get users
        /// </summary>
        /// <param name="domain">Name of the domain the users belong to</param>
        /// <param name="identities">Identities of the users to retrieve. Currently it suppports principal name, SamName (domain\userName) and DistingushiedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved for each user object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(string                  domain, 
                                     IEnumerable<string>   identities,
                                     UserProperties        propertiesToRetrieve,
                                     string                adminUserName         = null,  
                                     SecureString          adminPassword         = null, 
                                     string                directoryServerHint   = null,
                                     string                loggingId             = null);

        /// <summary>
        /// Get Users
        /// </summary>
        /// <param name="identities">Identities of the users to retrieve. Currently it suppports principal name, SamName (domain\userName) and DistingushiedName</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved for each user object</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(IEnumerable<string>   identities,
								   UserProperties        propertiesToRetrieve,
								   string                adminUserName         = null,
								   SecureString          adminPassword         = null,
								   string                directoryServerHint   = null,
								   string                loggingId             = null);

        /// <summary>
        /// Find Users
        /// </summary>
        /// <param name="forest">Forest name, in order to lookup domains information and resolve FQDN https locators to domain names, FQDN host names should always be used</param>
        /// <param name="domain">Name of the domain the container belongs to</param>
        /// <param name="parentContainerGuid">Guid of the parent container under which to look, use Guid.Empty to search entire hierarchy of the domain</param>
        /// <param name="match">Match all users whose displayName, givenName or surName match this parameter</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved for each user object</param>
        /// <param name="type">Enum UserType</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(string           forest,
							       string           domain, 
							       Guid             parentContainerGuid, 
							       string           match, 
							       UserProperties   propertiesToRetrieve, 
                                   UserType         type,
                                   SearchOptions    searchOptions,
							       string           adminUserName         = null, 
							       SecureString     adminPassword         = null, 
							       string           directoryServerHint   = null,
							       string           loggingId             = null);

        /// <summary>
        /// Find Users
        /// </summary>
        /// <param name="domain">Name of the domain the container belongs to</param>
        /// <param name="parentContainerGuid">Guid of the parent container under which to look, use Guid.Empty to search entire hierarchy of the domain</param>
        /// <param name="match">Match all users whose displayName, givenName or surName match this parameter</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'UserProperties' with all the properties that need to be retrieved for each user object</param>
        /// <param name="type">Enum UserType</param>
        /// <param name="searchOptions">Bit-or'ed value of 'SearchOptions' with all the options to be used to retrieve identity objects</param>
        /// <param name="adminUserName">Username of the domain admin</param>
        /// <param name="adminPassword">Password of the domain admin</param>
        /// <param name="directoryServerHint">Hint of the directory server to use for the operation</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<User> GetUsers(string             domain,
                                   Guid               parentContainerGuid,
                                   string             match,
                                   UserProperties     propertiesToRetrieve,
                                   UserType           type,
                                   SearchOptions      searchOptions,
                                   string             adminUserName         = null,
                                   SecureString       adminPassword         = null,
                                   string             directoryServerHint   = null,
                                   string             loggingId             = null);

        /// <summary>
        /// Get Self Controller for the service
        /// </summary>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ControllerProperties' with all the properties that need to be retrieved</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Controller GetController(ControllerProperties propertiesToRetrieve,
                                 string loggingId = null);

        /// <summary>
        /// Get Controller
        /// </summary>
        /// <param name="sid">Controller's SID</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ControllerProperties' with all the properties that need to be retrieved</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        Controller GetController(System.Security.Principal.SecurityIdentifier sid,
                                 ControllerProperties propertiesToRetrieve,
                                 string loggingId = null);

        /// <summary>
        /// Batch-Get Controllers objects
        /// </summary>
        /// <param name="identities">Collection of Controller identities (as SIDs)</param>
        /// <param name="propertiesToRetrieve">Bit-or'ed value of 'ControllerProperties' with all the properties that need to be retrieved</param>
        /// <param name="loggingId">TransactionId will be used for logging and can be used to aid in debugging</param>
        IEnumerable<Controller> GetControllers(IEnumerable<System.Security.Principal.SecurityIdentifier> identities,
                                               ControllerProperties            propertiesToRetrieve,
                                               string                          loggingId             = null);


        /// <summary>
        /// Total idle time of the identity provider in milliseconds
        /// </summary>
        TimeSpan IdleTimeSpan { get; }

        /// <summary>
        /// Number of failed user password changes
        /// </summary>
        long FailedUserPasswordChanges { get; }

        /// <summary>
        /// Number of successful user password changes
        /// </summary>
        long SuccessfulUserPasswordChanges { get; }

        /// <summary>
        /// Number of failed user lookups
        /// </summary>
        long FailedUserLookups { get; }

        /// <summary>
        /// Number of successful user lookups
        /// </summary>
        long SuccessfulUserLookups { get; }

        /// <summary>
        /// Number of failed user validations
        /// </summary>
        long FailedUserValidations { get; }

        /// <summary>
        /// Number of successful user validations
        /// </summary>
        long SuccessfulUserValidations { get; }

        /// <summary>
        /// Number of failed machine password changes
        /// </summary>
        long FailedMachinePasswordChanges { get; }

        /// <summary>
        /// Number of successful machine password changes
        /// </summary>
        long SuccessfulMachinePasswordChanges { get; }

        /// <summary>
        /// Number of failed machine lookups
        /// </summary>
        long FailedMachineLookups { get; }

        /// <summary>
        /// Number of successful machine lookups
        /// </summary>
        long SuccessfulMachineLookups { get; }

        /// <summary>
        /// Number of failed machine creations
        /// </summary>
        long FailedMachineCreations { get; }

        /// <summary>
        /// Number of successful machine creations
        /// </summary>
        long SuccessfulMachineCreations { get; }

        /// <summary>
        /// Number of failed machine removals
        /// </summary>
        long FailedMachineRemovals { get; }

        /// <summary>
        /// Number of successful machine removals
        /// </summary>
        long SuccessfulMachineRemovals { get; }

        /// <summary>
        /// Number of failed container lookups
        /// </summary>
        long FailedContainerLookups { get; }

        /// <summary>
        /// Number of successful container lookups
        /// </summary>
        long SuccessfulContainerLookups { get; }

        /// <summary>
        /// Number of failed domain lookups
        /// </summary>
        long FailedDomainLookups { get; }

        /// <summary>
        /// Number of successful domain lookups
        /// </summary>
        long SuccessfulDomainLookups { get; }

        /// <summary>
        /// Number of failed forest lookups
        /// </summary>
        long FailedForestLookups { get; }

        /// <summary>
        /// Number of successful forest lookups
        /// </summary>
        long SuccessfulForestLookups { get; }

        /// <summary>
        /// Get the customer keys
        /// </summary>
        CWCCustomerKeys GetCustomerKeys();

        /// <summary>
        /// Get details of a service
        /// </summary>
        /// <param name="serviceName">Name of the service</param>
        /// <param name="requestJson">Request in JSON form</param>
        /// <param name="transactionId">TransactionId will be used for logging and can be used to aid in debugging</param>
        string GetServiceDetails(string serviceName, string requestJson, string transactionId);

        /// <summary>
        /// Store a password and return its id
        /// </summary>
        /// <param name="password">Password to store</param>
        /// <param name="isSingleUse">Whether the stored password can be used only once</param>
        /// <param name="lifeTime">Lifetime of the stored password</param>
        /// <param name="transactionId">TransactionId will be used for logging and can be used to aid in debugging</param>
        string StorePassword(SecureString password, bool isSingleUse, int lifeTime, string transactionId);

        /// <summary>
        /// Remove a stored password
        /// </summary>
        /// <param name="id">Id of the stored password</param>
        /// <param name="transactionId">TransactionId will be used for logging and can be used to aid in debugging</param>
        bool RemovePassword(string id, string transactionId);
    }
}
