/*
 * Declares the computer-naming service together with the two format enums its methods take, each
 * mirroring a native Windows name-format enum.
 */
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk
{
    using SdcActiveDirectory = System.DirectoryServices.ActiveDirectory;

    #region ActiveDirectory

    /// <summary>
    /// C# representation of values in enum COMPUTER_NAME_FORMAT.
    /// See also http://msdn.microsoft.com/en-us/library/ms724301
    /// </summary>
    public enum ComputerNameFormat : int
    {
        /// <summary>
        /// Values are implicit and count from 0 to 7 in declaration order, so reordering members
        /// changes the integer that each name stands for.
        /// </summary>
        NetBios,
        DnsHostName,
        DnsDomain,
        DnsFullyQualified,
        PhysicalNetBios,
        PhysicalDnsHostName,
        PhysicalDnsDomain,
        PhysicalDnsFullyQualified
    }

    /// <summary>
    /// C# representation of values in enum EXTENDED_NAME_FORMAT.
    /// </summary>
    public enum ExtendedNameFormat : int
    {
        /// <summary>
        /// Values are set explicitly and are not contiguous; keep each number unchanged when adding
        /// members.
        /// </summary>
        NameUnknown = 0,
        NameFullyQualifiedDn = 1,
        NameSamCompatible = 2,
        NameDisplay = 3,
        NameUniqueId = 6,
        NameCanonical = 7,
        NameUserPrincipal = 8,
        NameCanonicalEx = 9,
        NameServicePrincipal = 10,
        NameDnsDomain = 12
    }

    /// <summary>
    /// Gives the computer's logical name, distinguished name and directory domain, plus names in a
    /// form chosen by the format argument.
    /// </summary>
    public interface IComputerName
    {
        string LogicalComputerName { get; }
        string ComputerDistinguishedName { get; }
        string ActiveDirectoryDomain { get; }

        KeyValuePair<string, string> EvaluateMachineNetBiosDomain();
        string ComputerNameByFormat(ComputerNameFormat format);
        string GetComputerObjectName(ExtendedNameFormat format);
    }
    #endregion
}
