/*
 * Defines PowerShell cmdlets that read and change administrators, permissions, permission groups,
 * roles, role configurations, scopes and sites through a WCF proxy. The Get cmdlets extend
 * PropertyFilteringGetCmdletBase and only declare optional properties tagged
 * FilterParameterAttribute. The Set, New, Rename and Remove cmdlets each override RegisterWcfProxy
 * to store one operation of base.Proxy in ProxyCall. The Set, Rename and Remove cmdlets choose
 * their target through three parameter sets: a piped object, an Id, or a Name. The Set and Remove
 * cmdlets pass the Id and Name arrays to their base class through IdPropertyInternal and
 * NamePropertyInternal. The Rename cmdlets reuse the same proxy operation as the matching Set
 * cmdlet, and Remove for roles and scopes wraps its call in a lambda so it can add the Force
 * switch.
 */
namespace Obrotro.DelegatedAdmin.Sdk.Commands
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.Management.Automation;
    using System.ServiceModel;
    using Obrotro.Fma.Sdk;
    using Obrotro.Fma.Sdk.CommonCmdlets;
    using Obrotro.Fma.Sdk.Filtering;

    /// <summary>
    /// <para type="synopsis">
    /// Removes one or more administrators.
    ///
    /// </para>
    /// </summary>
    [System.Management.Automation.CmdletAttribute(VerbsCommon.Remove, "AdminAdministrator", DefaultParameterSetName = "ByInputObject")]
    public class RemoveAdminAdministratorCommand : RemoveCmdletBase
    {
        /// <summary>
        /// Binds whole Administrator objects piped in. Because ByInputObject is the
        /// DefaultParameterSetName, PowerShell falls back to this set when the bound arguments
        /// match more than one set.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ByInputObject", Mandatory = true, Position = 1, ValueFromPipeline = true)]
        public Administrator[] InputObject { get; set; }

        /// <summary>
        /// Administrators are identified by string SIDs, whereas roles and scopes use Guid ids.
        /// This parameter has no Position, so it must be named or taken from a Sid property on
        /// piped objects.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ById", Mandatory = true, ValueFromPipelineByPropertyName = true)]
        public string[] Sid { get; set; }

        /// <summary>
        /// Typed as Array so the base class gets identifiers whatever their element type: strings
        /// here, Guids in the role and scope cmdlets. The value stays null when another parameter
        /// set is in use.
        /// </summary>
        protected override Array IdPropertyInternal => Sid;
        /// <summary>
        /// Shares Position 1 with InputObject, so a bare positional argument is bound by its type:
        /// an Administrator goes to InputObject and a string goes here.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string[] Name { get; set; }

        /// <summary>
        /// Gives the base class the names from the ByName set. The value is null when the caller
        /// bound InputObject or Sid instead.
        /// </summary>
        protected override string[] NamePropertyInternal => Name;

        /// <summary>
        /// The method group is assigned directly because RemoveAdminAdministrator already fits
        /// ProxyCall's delegate type. The role and scope removals need a lambda instead, to add
        /// Force.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            this.ProxyCall = base.Proxy.RemoveAdminAdministrator;
        }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Gets permissions.
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(Permission))]
    [System.Management.Automation.CmdletAttribute("Get", "AdminPermission", DefaultParameterSetName = "Filter")]
    public class GetAdminPermissionCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Permissions and permission groups use string ids, while roles, role configurations and
        /// scopes use Guid ids.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Id { get; set; }

        /// <summary>
        /// Position 1 together with ValueFromPipeline lets bare strings filter by name. For
        /// example, "Foo" | Get-AdminPermission binds "Foo" to this property.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        /// <summary>
        /// This and the properties that follow are optional filters that can only be passed by
        /// name. None of them binds from the pipeline.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Description { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string GroupId { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string GroupName { get; set; }

        /// <summary>
        /// A plain bool can't be null, so leaving it out and passing $false both leave false here.
        /// Only the set of bound parameters can tell the two apart.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool IsHidden { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Metadata { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Operation { get; set; }

        /// <summary>
        /// Same as IsHidden: the default false can't be told from an explicit $false by this value
        /// alone.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool ReadOnly { get; set; }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Gets permission groups.
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(PermissionGroup))]
    [System.Management.Automation.CmdletAttribute("Get", "AdminPermissionGroup", DefaultParameterSetName = "Filter")]
    public class GetAdminPermissionGroupCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// The string id and the Position 1 pipeline Name follow the same binding scheme as
        /// Get-AdminPermission.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Id { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Metadata { get; set; }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Gets roles.
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(Role))]
    [System.Management.Automation.CmdletAttribute("Get", "AdminRole", DefaultParameterSetName = "Filter")]
    public class GetAdminRoleCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Being a Guid, an Id that isn't supplied stays Guid.Empty rather than null.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Piped strings bind here. Objects with a Name property bind by property name.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        /// <summary>
        /// Like the other bool filters, an omitted value and $false both leave false.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool BuiltIn { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool CanLaunchManage { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool CanLaunchMonitor { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// Takes a single string and not an array, so at most one permission value can be given per
        /// call.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string ExclusivePermission { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Metadata { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Permission { get; set; }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Sets property values for existing roles.
    /// </para>
    /// </summary>
    [OutputType(typeof(Role))]
    [System.Management.Automation.CmdletAttribute(VerbsCommon.Set, "AdminRole", DefaultParameterSetName = "ByInputObject")]
    public class SetAdminRoleCommand : SetCmdletBase<Role>
    {
        /// <summary>
        /// Takes an array so that one pipeline record can carry several roles. Position 1 is shared
        /// with Id and Name, and PowerShell picks the set by the argument's type.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true, Position=1, ValueFromPipeline=true)]
        public Role[] InputObject { get; set; }

        /// <summary>
        /// Guid ids. A string that parses as a Guid is converted during binding, and any other
        /// string fails to bind here.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ById", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public System.Guid[] Id { get; set; }

        /// <summary>
        /// Exposes Id as an untyped Array. It is null unless the ById set is active.
        /// </summary>
        protected override System.Array IdPropertyInternal => Id;
        /// <summary>
        /// The ByName alternative selects roles by name instead of by object or id.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string[] Name { get; set; }

        /// <summary>
        /// Null unless the ByName set is active.
        /// </summary>
        protected override string[] NamePropertyInternal => Name;
        /// <summary>
        /// An omitted value and an explicit $false both leave false in this plain bool.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool CanLaunchManage { get; set; }

        /// <summary>
        /// Has the same bool limit as CanLaunchManage.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool CanLaunchMonitor { get; set; }

        /// <summary>
        /// ValidateLength(0, 256) accepts an empty string, so a description can be set to empty. A
        /// 257-character value is rejected during binding, before any proxy call.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [ValidateLength(0, 256)]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// Registers the proxy call method to call on a WCF proxy.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Set-AdminRole and Rename-AdminRole both store this same proxy operation.
            this.ProxyCall = base.Proxy.SetAdminRole;
        }

    }

    /// <summary>
    /// <para type="synopsis">
    /// Creates a new role.
    /// </para>
    /// </summary>
    [OutputType(typeof(Role))]
    [System.Management.Automation.CmdletAttribute(VerbsCommon.New, "AdminRole", DefaultParameterSetName = "ByInputObject")]
    public class NewAdminRoleCommand : NewCmdletBase<Role>
    {
        /// <summary>
        /// Binds by property name, so a piped object with a CanLaunchManage property can supply
        /// this value.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public bool CanLaunchManage { get; set; }

        /// <summary>
        /// Binds from the pipeline by property name, like CanLaunchManage.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public bool CanLaunchMonitor { get; set; }

        /// <summary>
        /// Allows 0 to 256 characters, as in Set-AdminRole, so a description accepted here can also
        /// be set there.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [ValidateLength(0, 256)]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Description { get; set; }

        /// <summary>
        /// Mandatory, with ValueFromPipeline set to false: a bare piped string is not taken as the
        /// name, only a Name property on a piped object. ValidateNotNullOrEmpty and
        /// ValidateLength(1, 64) reject null, empty and 65-character names during binding.
        /// ValidateCharactersAttribute is also given the character list written here.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [Obrotro.Fma.Sdk.CommonCmdlets.ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [System.Management.Automation.ValidateNotNullOrEmptyAttribute]
        [ValidateLength(1, 64)]
        [System.Management.Automation.ParameterAttribute(Mandatory = true, Position = 1, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        /// <summary>
        /// Registers the proxy call method to call on a WCF proxy.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Assigned as a method group, since NewAdminRole fits ProxyCall's delegate type
            // directly.
            this.ProxyCall = base.Proxy.NewAdminRole;
        }

    }

    /// <summary>
    /// <para type="synopsis">
    /// Renames an existing role.
    /// </para>
    /// </summary>
    [OutputType(typeof(Role))]
    [System.Management.Automation.CmdletAttribute("Rename", "AdminRole", DefaultParameterSetName = "ByInputObject")]
    public class RenameAdminRoleCommand : RenameCmdletBase<Role>
    {
        /// <summary>
        /// Takes a single Role, not an array as Set and Remove do, so each call renames one object.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true, Position=1, ValueFromPipeline=true)]
        public Role InputObject { get; set; }

        /// <summary>
        /// A single Guid. Unlike the Set and Remove cmdlets, this class does not override
        /// IdPropertyInternal.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ById", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Identifies by its current name the role to rename. NewName carries the name to give it.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string Name { get; set; }

        /// <summary>
        /// One ParameterAttribute per set, each at Position 2, makes NewName mandatory in all three
        /// sets. So Rename-AdminRole Old New binds Old at Position 1 and New here. The validation
        /// matches New-AdminRole's Name, so a rename can't produce a name that creation would
        /// reject.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [Obrotro.Fma.Sdk.CommonCmdlets.ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [System.Management.Automation.ValidateNotNullOrEmptyAttribute]
        [ValidateLength(1, 64)]
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true, Position=2)]
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ById", Mandatory=true, Position=2)]
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=2)]
        public string NewName { get; set; }

        /// <summary>
        /// Registers the proxy call method to call on a WCF proxy.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Uses the same SetAdminRole operation as Set-AdminRole, and no separate rename
            // operation is bound.
            this.ProxyCall = base.Proxy.SetAdminRole;
        }

    }

    /// <summary>
    /// <para type="synopsis">
    /// Removes one or more roles.
    ///
    /// </para>
    /// </summary>
    [System.Management.Automation.CmdletAttribute("Remove", "AdminRole", DefaultParameterSetName = "ByInputObject")]
    public class RemoveAdminRoleCommand : RemoveCmdletBase
    {
        /// <summary>
        /// An array, so one record can remove several roles.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ByInputObject", Mandatory = true, Position = 1, ValueFromPipeline = true)]
        public Role[] InputObject { get; set; }

        /// <summary>
        /// Guid ids for the ById set, at Position 1, unlike Sid in Remove-AdminAdministrator.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ById", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public System.Guid[] Id { get; set; }

        /// <summary>
        /// Null unless the ById set is active.
        /// </summary>
        protected override Array IdPropertyInternal => Id;
        /// <summary>
        /// Name-based selection, at Position 1 like the other two sets.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string[] Name { get; set; }

        /// <summary>
        /// Null unless the ByName set is active.
        /// </summary>
        protected override string[] NamePropertyInternal => Name;
        /// <summary>
        /// Not tied to any parameter set, so it can be combined with InputObject, Id or Name.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public SwitchParameter Force { get; set; }

        /// <summary>
        /// RemoveAdminRole takes an extra Force argument, so ProxyCall is given a lambda in place
        /// of a plain method group.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // The lambda captures this, so Force is read each time ProxyCall runs, not when it is
            // registered. refs and loggingId are passed through unchanged.
            this.ProxyCall = (refs, loggingId) => base.Proxy.RemoveAdminRole(refs, this.Force, loggingId);
        }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Gets role configurations.
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(RoleConfiguration))]
    [System.Management.Automation.CmdletAttribute("Get", "AdminRoleConfiguration", DefaultParameterSetName = "Filter")]
    public class GetAdminRoleConfigurationCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Guid id. It stays Guid.Empty when not supplied.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Piped strings bind to Name, as in the other Get cmdlets.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Locale { get; set; }

        /// <summary>
        /// An int with default 0: an omitted Priority and -Priority 0 leave the same value.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public int Priority { get; set; }

        /// <summary>
        /// A plain string, so any version text is accepted here.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Version { get; set; }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Gets scopes.
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(Scope))]
    [System.Management.Automation.CmdletAttribute("Get", "AdminScope", DefaultParameterSetName = "Filter")]
    public class GetAdminScopeCommand : PropertyFilteringGetCmdletBase
    {
        /// <summary>
        /// Guid id, like roles.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public System.Guid Id { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, Position = 1, ValueFromPipeline = true, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        /// <summary>
        /// Like the other bool filters, an omitted value and $false both leave false.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public bool BuiltIn { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Description { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Metadata { get; set; }

        /// <summary>
        /// String filters on tenant. Scopes are the only objects here with tenant properties.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string TenantId { get; set; }

        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string TenantName { get; set; }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Sets properties for the specified scope(s).
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(Scope))]
    [System.Management.Automation.CmdletAttribute("Set", "AdminScope", DefaultParameterSetName = "ByInputObject")]
    public class SetAdminScopeCommand : SetCmdletBase<Scope>
    {
        /// <summary>
        /// Accepts arrays of Scope objects from the pipeline, like Set-AdminRole.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true, Position=1, ValueFromPipeline=true)]
        public Scope[] InputObject { get; set; }

        /// <summary>
        /// Guid ids at Position 1, sharing that position with InputObject and Name.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ById", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public System.Guid[] Id { get; set; }

        /// <summary>
        /// Null unless the ById set is active.
        /// </summary>
        protected override System.Array IdPropertyInternal => Id;
        /// <summary>
        /// Name-based selection.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string[] Name { get; set; }

        /// <summary>
        /// Null unless the ByName set is active.
        /// </summary>
        protected override string[] NamePropertyInternal => Name;
        /// <summary>
        /// Empty is allowed (0 to 256 characters), so a description can be cleared.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [ValidateLength(0, 256)]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string Description { get; set; }

        /// <summary>
        /// Optional, but when given it must be 1 to 128 characters and not empty, so this parameter
        /// can't set the tenant name to an empty string.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ValidateNotNullOrEmptyAttribute]
        [ValidateLength(1, 128)]
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public string TenantName { get; set; }

        /// <summary>
        /// Registers the proxy call method to call on a WCF proxy.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Rename-AdminScope shares this operation.
            this.ProxyCall = base.Proxy.SetAdminScope;
        }

    }

    /// <summary>
    /// <para type="synopsis">
    /// Creates a new scope.
    /// </para>
    /// </summary>
    [OutputType(typeof(Scope))]
    [System.Management.Automation.CmdletAttribute(VerbsCommon.New, "AdminScope", DefaultParameterSetName = "ByInputObject")]
    public class NewAdminScopeCommand : NewCmdletBase<Scope>
    {
        /// <summary>
        /// 0 to 256 characters, the same limit as Set-AdminScope.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [ValidateLength(0, 256)]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipelineByPropertyName = true)]
        public string Description { get; set; }

        /// <summary>
        /// Same rules as New-AdminRole's Name: mandatory, 1 to 64 characters, not null or empty,
        /// and bound only by property name from piped objects.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [Obrotro.Fma.Sdk.CommonCmdlets.ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [System.Management.Automation.ValidateNotNullOrEmptyAttribute]
        [ValidateLength(1, 64)]
        [System.Management.Automation.ParameterAttribute(Mandatory = true, Position = 1, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        public string Name { get; set; }

        /// <summary>
        /// No validation attributes, so any string, including an empty one, is passed on.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        public string TenantId { get; set; }

        /// <summary>
        /// Optional, but if given it must be 1 to 128 characters, matching Set-AdminScope.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [System.Management.Automation.ValidateNotNullOrEmptyAttribute]
        [ValidateLength(1, 128)]
        [System.Management.Automation.ParameterAttribute(Mandatory = false, ValueFromPipeline = false, ValueFromPipelineByPropertyName = true)]
        public string TenantName { get; set; }

        /// <summary>
        /// Registers the proxy call method to call on a WCF proxy.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Assigned as a plain method group, since NewAdminScope fits ProxyCall's delegate
            // type.
            this.ProxyCall = base.Proxy.NewAdminScope;
        }

    }

    /// <summary>
    /// <para type="synopsis">
    /// Renames an existing scope.
    /// </para>
    /// </summary>
    [OutputType(typeof(Scope))]
    [System.Management.Automation.CmdletAttribute("Rename", "AdminScope", DefaultParameterSetName = "ByInputObject")]
    public class RenameAdminScopeCommand : RenameCmdletBase<Scope>
    {
        /// <summary>
        /// A single Scope, so each call renames one object.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true, Position=1, ValueFromPipeline=true)]
        public Scope InputObject { get; set; }

        /// <summary>
        /// A single Guid for the ById set.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ById", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public System.Guid Id { get; set; }

        /// <summary>
        /// The current name of the scope to rename.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string Name { get; set; }

        /// <summary>
        /// Mandatory at Position 2 in every set, with the same validation as New-AdminScope's Name.
        /// </summary>
        [Obrotro.Fma.Sdk.Filtering.FilterParameterAttribute]
        [Obrotro.Fma.Sdk.CommonCmdlets.ValidateCharactersAttribute("\\/;:#.*?=<>|[]()\"'")]
        [System.Management.Automation.ValidateNotNullOrEmptyAttribute]
        [ValidateLength(1, 64)]
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByInputObject", Mandatory=true, Position=2)]
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ById", Mandatory=true, Position=2)]
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=2)]
        public string NewName { get; set; }

        /// <summary>
        /// Registers the proxy call method to call on a WCF proxy.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Renaming goes through SetAdminScope, the same operation Set-AdminScope uses.
            this.ProxyCall = base.Proxy.SetAdminScope;
        }

    }

    /// <summary>
    /// <para type="synopsis">
    /// Removes one or more scopes.
    ///
    /// </para>
    /// </summary>
    [System.Management.Automation.CmdletAttribute("Remove", "AdminScope", DefaultParameterSetName = "ByInputObject")]
    public class RemoveAdminScopeCommand : RemoveCmdletBase
    {
        /// <summary>
        /// Accepts arrays of Scope objects, so several can be removed per record.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ByInputObject", Mandatory = true, Position = 1, ValueFromPipeline = true)]
        public Scope[] InputObject { get; set; }

        /// <summary>
        /// Guid ids at Position 1.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName = "ById", Mandatory = true, Position = 1, ValueFromPipelineByPropertyName = true)]
        public System.Guid[] Id { get; set; }

        /// <summary>
        /// Null unless the ById set is active.
        /// </summary>
        protected override Array IdPropertyInternal => Id;
        /// <summary>
        /// Name-based selection.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(ParameterSetName="ByName", Mandatory=true, Position=1, ValueFromPipelineByPropertyName=true)]
        public string[] Name { get; set; }

        /// <summary>
        /// Null unless the ByName set is active.
        /// </summary>
        protected override string[] NamePropertyInternal => Name;
        /// <summary>
        /// Usable with any of the three sets.
        /// </summary>
        [System.Management.Automation.ParameterAttribute(Mandatory = false)]
        public SwitchParameter Force { get; set; }

        /// <summary>
        /// Wraps the call in a lambda because RemoveAdminScope needs the extra Force argument.
        /// </summary>
        protected override void RegisterWcfProxy()
        {
            // Reads Force from the captured instance when the call runs, and forwards refs and
            // loggingId unchanged.
            this.ProxyCall = (refs, loggingId) => base.Proxy.RemoveAdminScope(refs, this.Force, loggingId);
        }
    }

    /// <summary>
    /// <para type="synopsis">
    /// Gets sites.
    ///
    /// </para>
    /// </summary>
    [OutputType(typeof(Site))]
    [System.Management.Automation.CmdletAttribute("Get", "AdminSite", DefaultParameterSetName = "Filter")]
    public class GetAdminSiteCommand : PropertyFilteringGetCmdletBase
    {
    }
}
