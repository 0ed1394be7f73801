/*
 * Declares data-contract types for scopes, roles, permissions, permission groups, administrators,
 * their rights and role configurations. Most of them are mapped by attributes onto DAS tables and
 * column expressions. Each class-level getter attribute gives a FROM clause with an alias, and
 * each property's field attribute names a column or subquery written against that alias, so the
 * two must stay in step. Collection properties come from child tables through correlated
 * CollectionSql, and Administrator.Rights is built from an XML subquery and turned into Right
 * objects. Scope, Role, Permission and PermissionGroup offer DeepCopy, which clones the object and
 * gives the copy its own collections.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Obrotro.DelegatedAdmin.Logic;
using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;

namespace Obrotro.DelegatedAdmin.DataModel
{
    /// <summary>
    /// Scope maps to DAS.Scopes under alias S. Every field expression below and the metadata
    /// correlation MD.Id = S.Id depend on that alias, so renaming it means changing all of them.
    /// </summary>
    [SdkObject(Name = "Scope", NewOperationWanted = true, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = true, RenameOperationWanted = true, RemoveOperationWanted = true, ForceSwitchForVerbs = new[] { "Remove" })]
    [SdkDalGetter( SqlFromClause = @"DAS.Scopes S")]
    [DataContract]
    public class Scope : IMetadataModel
    {
        // Id is a Guid read from S.Id. With EmitDefaultValue=false, an unset Guid.Empty is left
        // out of the serialized contract rather than written.
        [SdkUniqueId]
        [SdkDalGetterField( SqlName = @"S.Id", SqlType = @"uniqueidentifier" )]
        [DataMember(EmitDefaultValue=false)]
        public Guid Id { get; set; }

        // Name must be 1 to 64 characters and contain none of the listed characters, so a name
        // such as Sales.EU is rejected for its '.'. In the C# string, the two escapes stand for
        // one backslash and one double quote.
        [SdkName]
        [SdkRequiredForNew]
        [SdkValidateWhiteSpace]
        [SdkSettable(ValidateNotNullOrEmpty = true, ValidateCharacters = true, InvalidCharacters = "\\/;:#.*?=<>|[]()\"'", 
                        ValidateLength = true, MinRange = 1, MaxRange = 64)]
        [SdkDalGetterField( SqlName = @"S.Name", SqlType = "DAS.ObjectName")]
        [DataMember(EmitDefaultValue=false)]
        public String Name { get; set; }

        // Description may be empty or absent, since MinRange is 0 and there is no null check, but
        // it may not exceed 256 characters. Unlike Name, it has no character restriction.
        [SdkSettable(ValidateNotNullOrEmpty = false, ValidateCharacters = false, ValidateLength = true, MinRange = 0, MaxRange = 256)]
        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"S.Description", SqlType = "DAS.Description" )]
        [DataMember(EmitDefaultValue=false)]
        public String Description { get; set; }

        // BuiltIn has no SdkSettable, so it is not among the settable fields. A false value is
        // omitted when serialized because of EmitDefaultValue=false.
        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"S.BuiltIn", SqlType = @"DAS.Bool")]
        [DataMember(EmitDefaultValue=false)]
        public Boolean BuiltIn { get; set; }

        // MetadataMap is filled from DAS.ScopesMetadata rows whose Id equals the scope's Id, with
        // MD.Name as key and MD.Value as value. It is filterable under the element name Metadata.
        [SdkGetFilterable(ElementGetter = "Metadata")]
        [SdkDalGetterField(
            DictionaryKey = @"MD.Name",
            DictionaryValue = @"MD.Value",
            CollectionSql = @"DAS.ScopesMetadata MD where MD.Id = S.Id")]
        [DataMember(EmitDefaultValue = false)]
        public Dictionary<String, String> MetadataMap { get; set; }

        // TenantId is optional on create and carries the TenantSpecificScope key. It has no
        // SdkSettable, so it is not among the settable fields.
        [SdkOptionalForNew]
        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = "S.TenantId", SqlType = "DAS.TenantId", ConditionalUpon = "TenantSpecificScope")]
        [DataMember(EmitDefaultValue = false)]
        public String TenantId { get; set; }

        // TenantName shares the TenantSpecificScope key with TenantId. When set, it must be
        // non-empty and 1 to 128 characters long.
        [SdkOptionalForNew]
        [SdkGetFilterable]
        [SdkSettable(ValidateNotNullOrEmpty = true, ValidateLength = true, MinRange = 1, MaxRange = 128)]
        [SdkDalGetterField(SqlName = "S.TenantName", SqlType = "DAS.TenantName", ConditionalUpon = "TenantSpecificScope")]
        [DataMember(EmitDefaultValue = false)]
        public String TenantName { get; set; }

        ///// <summary>
        ///// Makes a deep copy of the object.
        ///// </summary>
        ///// <returns>The deep copy of the object.</returns>
        public Scope DeepCopy()
        {
            // MemberwiseClone copies every property by value or by reference. The strings end up
            // shared, which is harmless because strings are immutable, but the dictionary would be
            // shared too without the next step.
            var copy = (Scope)MemberwiseClone();
            // The copy gets its own dictionary, so edits to either map don't show in the other.
            // The new map uses the default ordinal comparer, whatever comparer the source map
            // used.
            copy.MetadataMap = MetadataMap == null ? null : new Dictionary<String, String>(MetadataMap);

            return copy;
        }

    } //  DelegatedAdmin_Scopes

    /// <summary>
    /// Role maps to DAS.Roles as R and requests New, Get, Set, Rename and Remove operations. Its
    /// permission lists are correlated to R.Id through DAS.RolePermissions.
    /// </summary>
    [SdkObject(Name = "Role", NewOperationWanted = true, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = true, RenameOperationWanted = true, RemoveOperationWanted = true, ForceSwitchForVerbs = new[] { "Remove" })]
    [SdkDalGetter(SqlFromClause = @"DAS.Roles as R")]
    [DataContract]
    public class Role : IMetadataModel
    {
        [SdkUniqueId]
        [SdkDalGetterField( SqlName = @"R.Id", SqlType = "uniqueidentifier" )]
        [DataMember(EmitDefaultValue=false)]
        public Guid Id { get; set; }

        [SdkName]
        [SdkRequiredForNew]
        [SdkValidateWhiteSpace]
        [SdkSettable(ValidateNotNullOrEmpty = true, ValidateCharacters = true, InvalidCharacters = "\\/;:#.*?=<>|[]()\"'",
                        ValidateLength = true, MinRange = 1, MaxRange = 64)]
        [SdkDalGetterField( SqlName = @"R.Name", SqlType = "DAS.ObjectName")]
        [DataMember(EmitDefaultValue=false)]
        public String Name { get; set; }

        [SdkSettable(ValidateNotNullOrEmpty = false, ValidateCharacters = false, ValidateLength = true, MinRange = 0, MaxRange = 256)]
        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"R.Description", SqlType = "DAS.Description" )]
        [DataMember(EmitDefaultValue=false)]
        public String Description { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"R.BuiltIn", SqlType = @"DAS.Bool")]
        [DataMember(EmitDefaultValue=false)]
        public Boolean BuiltIn { get; set; }

        // IsFull is read from R.IsFull but has no DataMember, so DataContractSerializer leaves it
        // out and a deserialized Role always has it false.
        [SdkDalGetterField( SqlName = @"R.IsFull", SqlType = @"DAS.Bool")]
        public bool IsFull { get; set; }

        // Permissions lists the P.Id values of the permissions linked through RolePermissions. The
        // join uses the permission's Uid rather than its Id, yet each entry is the string Id that
        // Permission exposes as its unique id.
        [SdkGetFilterable(ElementGetter = "Permission")]
        [SdkDalGetterField(
            SqlName = @"P.Id",
            SqlType = @"DAS.ObjectName",
            CollectionSql = @"DAS.RolePermissions RP inner join DAS.Permissions P on RP.PermissionUid = P.Uid where RP.RoleId = R.Id")] 
        [DataMember(EmitDefaultValue=false)]
        public String[] Permissions { get; set; }

        // ExclusiveAccessPermissions holds only the linked rows with RPEA.ExclusiveAccess = 1. It
        // uses its own aliases, RPEA and PEA, distinct from the RP and P aliases of the
        // Permissions subquery.
        [SdkGetFilterable(ElementGetter = "ExclusivePermission")]
        [SdkDalGetterField(
            SqlName = @"PEA.Id",
            SqlType = @"DAS.ObjectName",
            CollectionSql = @"DAS.RolePermissions RPEA inner join DAS.Permissions PEA on RPEA.PermissionUid = PEA.Uid where RPEA.RoleId = R.Id and RPEA.ExclusiveAccess = 1",
            ConditionalUpon = "ExclusiveAccessPermissions")]
        [DataMember(EmitDefaultValue=false)]
        public String[] ExclusiveAccessPermissions { get; set; }

        [SdkGetFilterable(ElementGetter = "Metadata")]
        [SdkDalGetterField(
            DictionaryKey = @"MD.Name",
            DictionaryValue = @"MD.Value",
            CollectionSql = @"DAS.RolesMetadata MD where MD.Id = R.Id")]
        [DataMember(EmitDefaultValue=false)]
        public Dictionary<String, String> MetadataMap { get; set; }

        // IsHidden shares the HiddenPermissionsAndRoles key with Permission.IsHidden, but unlike
        // that property it has no SdkGetFilterable.
        [SdkDalGetterField(SqlName = @"R.IsHidden", SqlType = @"DAS.Bool", ConditionalUpon = "HiddenPermissionsAndRoles")]
        [DataMember(EmitDefaultValue = false)]
        public Boolean IsHidden { get; set; }

        // CanLaunchManage and CanLaunchMonitor are settable flags sharing the SetManageAndMonitor
        // key. They carry no validation arguments, and false values are omitted when serialized.
        [SdkSettable]
        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"R.CanLaunchManage", SqlType = @"DAS.Bool", ConditionalUpon = "SetManageAndMonitor")]
        [DataMember(EmitDefaultValue = false)]
        public Boolean CanLaunchManage { get; set; }

        [SdkSettable]
        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"R.CanLaunchMonitor", SqlType = @"DAS.Bool", ConditionalUpon = "SetManageAndMonitor")]
        [DataMember(EmitDefaultValue = false)]
        public Boolean CanLaunchMonitor { get; set; }

        ///// <summary>
        ///// Makes a deep copy of the object.
        ///// </summary>
        ///// <returns>The deep copy of the object.</returns>
        public Role DeepCopy()
        {
            var copy = (Role)MemberwiseClone();
            // Unlike ExclusiveAccessPermissions below, Permissions is cloned without a null check,
            // so DeepCopy throws if Permissions is null. The same holds for Operations in
            // Permission. A null MetadataMap stays null in every DeepCopy.
            copy.Permissions = (string[])Permissions.Clone();
            // A null ExclusiveAccessPermissions becomes an empty array in the copy instead of
            // staying null. The copy then serializes an empty list where the source serialized
            // nothing, because an empty array is not a default value.
            copy.ExclusiveAccessPermissions = ExclusiveAccessPermissions == null
                ? Array.Empty<String>() : (string[])ExclusiveAccessPermissions.Clone();
            copy.MetadataMap = MetadataMap == null ? null : new Dictionary<String, String>(MetadataMap);

            return copy;
        }

    } //  DelegatedAdmin_Roles

    /// <summary>
    /// Permission requests only the Get operation. Its FROM clause inner-joins DAS.PermissionGroups
    /// so GroupName comes from the same row, which means a permission whose GroupId matches no
    /// group is not returned.
    /// </summary>
    [SdkObject(Name = "Permission", NewOperationWanted = false, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false, RemoveOperationWanted = false)]
    [SdkDalGetter(SqlFromClause = @"DAS.Permissions P inner join DAS.PermissionGroups PG on P.GroupId = PG.Id")]
    [DataContract]
    public class Permission
    {
        /// <summary>
        /// Id is a string from P.Id, not a Guid as with Scope and Role. P.Uid is never exposed as a
        /// property and serves only as a join key, here for Operations and MetadataMap and in
        /// Role's permission subqueries.
        /// </summary>
        [SdkUniqueId]
        [SdkDalGetterField( SqlName = @"P.Id", SqlType = "DAS.ObjectName" )]
        [DataMember(EmitDefaultValue=false)]
        public String Id { get; set; }

        [SdkName]
        [SdkDalGetterField( SqlName = @"P.Name", SqlType = @"DAS.PermissionName")]
        [DataMember(EmitDefaultValue=false)]
        public String Name { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"P.Description", SqlType = "DAS.Description" )]
        [DataMember(EmitDefaultValue=false)]
        public String Description { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"P.GroupId", SqlType = "DAS.ObjectName" )]
        [DataMember(EmitDefaultValue=false)]
        public String GroupId { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"PG.Name", SqlType = "DAS.ObjectName" )]
        [DataMember(EmitDefaultValue=false)]
        public String GroupName { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"P.ReadOnly", SqlType = @"DAS.Bool")]
        [DataMember(EmitDefaultValue=false)]
        public Boolean ReadOnly { get; set; }

        /// <summary>
        /// Operations holds O.Name for each DAS.Operations row linked to this permission through
        /// PermissionOperations by the permission's Uid.
        /// </summary>
        [SdkGetFilterable(ElementGetter = "Operation")]
        [SdkDalGetterField(
            SqlName = @"O.Name",
            SqlType = @"DAS.OperationName",
            CollectionSql = @"DAS.PermissionOperations PO inner join DAS.Operations O on O.Id = PO.OperationId where PO.PermissionUid = P.Uid")]
        [DataMember(EmitDefaultValue=false)]
        public String[] Operations { get; set; }

        /// <summary>
        /// Permission metadata correlates on Uid (MD.Uid = P.Uid). Scope, Role and PermissionGroup
        /// metadata correlate on Id, and Administrator metadata correlates on Sid.
        /// </summary>
        [SdkGetFilterable(ElementGetter = "Metadata")]
        [SdkDalGetterField(
            DictionaryKey = @"MD.Name",
            DictionaryValue = @"MD.Value",
            CollectionSql = @"DAS.PermissionMetadata MD where MD.Uid = P.Uid")]
        [DataMember(EmitDefaultValue=false)]
        public Dictionary<String, String> MetadataMap { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"P.IsHidden", SqlType = @"DAS.Bool", ConditionalUpon = "HiddenPermissionsAndRoles")]
        [DataMember(EmitDefaultValue=false)]
        public Boolean IsHidden { get; set; }

        ///// <summary>
        ///// Makes a deep copy of the object.
        ///// </summary>
        ///// <returns>The deep copy of the object.</returns>
        public Permission DeepCopy()
        {
            var copy = (Permission)MemberwiseClone();
            // Operations is cloned so that edits to the copy's array don't reach the source's
            // array.
            copy.Operations = (string[])Operations.Clone();
            copy.MetadataMap = MetadataMap == null ? null : new Dictionary<String, String>(MetadataMap);

            return copy;
        }

    } //  DelegatedAdmin_Permissions

    //  No create/delete/rename SDK objects for permission groups.
    [SdkObject(Name = "PermissionGroup", NewOperationWanted = false, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false, RemoveOperationWanted = false)]
    [SdkDalGetter( SqlFromClause = @"DAS.PermissionGroups PG")]
    [DataContract]
    public class PermissionGroup
    {
        /// <summary>
        /// PermissionGroup is read through Get only. Its Id uses DAS.ObjectName, the same type as
        /// Permission.GroupId, which is joined to PG.Id.
        /// </summary>
        [SdkUniqueId]
        [SdkDalGetterField( SqlName = @"PG.Id", SqlType = "DAS.ObjectName" )]
        [DataMember(EmitDefaultValue=false)]
        public String Id { get; set; }

        [SdkName]
        [SdkDalGetterField( SqlName = @"PG.Name", SqlType = "DAS.ObjectName" )]
        [DataMember(EmitDefaultValue=false)]
        public String Name { get; set; }


        [SdkGetFilterable(ElementGetter="Metadata")]
        [SdkDalGetterField(
            DictionaryKey = @"MD.Name",
            DictionaryValue = @"MD.Value",
            CollectionSql = @"DAS.PermissionGroupMetadata MD where MD.Id = PG.Id")]
        [DataMember(EmitDefaultValue=false)]
        public Dictionary<String, String> MetadataMap { get; set; }

        ///// <summary>
        ///// Makes a deep copy of the object.
        ///// </summary>
        ///// <returns>The deep copy of the object.</returns>
        public PermissionGroup DeepCopy()
        {
            // Only MetadataMap needs replacing here, since every other property is a string.
            var copy = (PermissionGroup)MemberwiseClone();
            copy.MetadataMap = MetadataMap == null ? null : new Dictionary<String, String>(MetadataMap);

            return copy;
        }

    } //  DelegatedAdmin_PermissionGroups

    /// <summary>
    /// Administrator has no Rename and no DeepCopy, and although it carries a MetadataMap it does
    /// not implement IMetadataModel. It can be created either by Sid or by Name, the two parameter
    /// sets named on those properties.
    /// </summary>
    [SdkObject(Name="Administrator", NewOperationWanted=true, GetOperationWanted=true, GroupOperationWanted=false, SetOperationWanted=true, RenameOperationWanted = false, RemoveOperationWanted = true, CustomSdkObjectReferenceMethod = true )]
    [SdkDalGetter( SqlFromClause = @"DAS.Administrators as A" )]
    [KnownType(typeof(UserIdentityType))] /* used by the DataContract ReadObject deserializer in reading the Administrator info */
    [DataContract]
    public class Administrator
    {
        /// <summary>
        /// Sid is the unique id and is required only when creating through the BySid parameter set.
        /// </summary>
        [SdkUniqueId]  
        [SdkRequiredForNew(ParameterSet="BySid")]
        [SdkDalGetterField( SqlName = @"A.Sid", SqlType = "DAS.Sid" )]
        [DataMember(EmitDefaultValue=false)]
        public string Sid { get; set; }

        
        /// <summary>
        /// UserIdentity reads the same A.Sid column as Sid, typed as DAS.UserIdentity instead. It
        /// is filterable but neither required nor settable.
        /// </summary>
        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"A.Sid", SqlType = "DAS.UserIdentity", ConditionalUpon = "Obrotro Cloud Identity Support" )]
        [DataMember(EmitDefaultValue=false)]
        public string UserIdentity { get; set; }

        /// <summary>
        /// Name is required only for the ByName parameter set and, like BuiltIn, carries the
        /// BuiltInAdmin key.
        /// </summary>
        [SdkName]
        [SdkRequiredForNew(ParameterSet="ByName")]
        [SdkDalGetterField( SqlName = @"A.Name", SqlType = "DAS.UserIdentity", ConditionalUpon="BuiltInAdmin" )]
        [DataMember(EmitDefaultValue = false)]
        public String Name { get; set; }

        /// <summary>
        /// Enabled is the only Administrator property marked SdkSettable. A false value is omitted
        /// on serialization.
        /// </summary>
        [SdkSettable]
        [SdkGetFilterable]
        [SdkDalGetterField( SqlName = @"A.Enabled", SqlType = @"DAS.Bool")]
        [DataMember(EmitDefaultValue=false)]
        public Boolean Enabled { get; set; }

        /// <summary>
        /// IsCloudGroup is nullable, so with EmitDefaultValue=false only null is omitted and an
        /// explicit false is still written.
        /// </summary>
        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"A.IsCloudGroup", SqlType = @"DAS.Bool", ConditionalUpon = "AdminSyncSiteService")]
        [DataMember(EmitDefaultValue = false)]
        public bool? IsCloudGroup { get; set; }

        //'I' is the s-unit (individual element) name - it doesn't matter for elements which are not in a list.
        [SdkDalGetterField( SqlName = @"(select  R.Id as [I/@RoleId],  R.Name as [I/@RoleName],  C.Id as [I/@ScopeId], C.Name as [I/@ScopeName] from DAS.Rights RT inner join DAS.Roles R on R.Id = RT.RoleId left outer join DAS.Scopes C on C.Id = RT.ScopeId where RT.AdminId = A.Id order by [I/@RoleId], [I/@ScopeId] for xml path(''),root('Root'))",
                            SqlType = "xml",
                            CustomConverter="Rights" )]
        [DataMember(EmitDefaultValue=false)]
        public DataModel.Right[] Rights { get; set; }

        /// <summary>
        /// IsHidden may be supplied on create but is neither filterable nor settable, and it
        /// carries the HiddenAdminsKey key.
        /// </summary>
        [SdkOptionalForNew]
        [SdkDalGetterField( SqlName = @"A.IsHidden", SqlType = @"DAS.Bool", ConditionalUpon = "HiddenAdminsKey" )]
        [DataMember(EmitDefaultValue=false)]
        public Boolean IsHidden { get; set; }

        [SdkGetFilterable(ElementGetter = "Metadata")]
        [SdkDalGetterField(
            DictionaryKey = @"MD.Name",
            DictionaryValue = @"MD.Value",
            CollectionSql = @"DAS.AdministratorsMetadata MD where MD.Sid = A.Sid")]
        [DataMember(EmitDefaultValue=false)]
        public Dictionary<String, String> MetadataMap { get; set; }

        /// <summary>
        /// UserIdentityType is read from an int column and marked SdkIncludeForNew. With
        /// EmitDefaultValue=false, its default value is omitted on serialization.
        /// </summary>
        [SdkGetFilterable]
        [SdkIncludeForNew]
        [SdkDalGetterField( SqlName = @"A.UserIdentityType", SqlType = "int", ConditionalUpon = "Obrotro Cloud Identity Support" )]
        [DataMember(EmitDefaultValue=false)]
        public UserIdentityType UserIdentityType { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"A.BuiltIn", SqlType = @"DAS.Bool", ConditionalUpon = "BuiltInAdmin")]
        [DataMember(EmitDefaultValue = false)]
        public Boolean BuiltIn { get; set; }

    } //  adminSdkObject

    [DataContract]
    public class Right
    {
        [DataMember(EmitDefaultValue = false)]
        public String RoleName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid RoleId { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public String ScopeName { get; set; }

        [DataMember(EmitDefaultValue = false)]
        public Guid ScopeId { get; set; }
    }

    /// <summary>
    /// RoleConfiguration requests only the Get operation, reading from DAS.RoleConfigurations as
    /// RC, with Priority, Locale and Version filterable.
    /// </summary>
    [SdkObject(Name = "RoleConfiguration", NewOperationWanted = false, GetOperationWanted = true, GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false, RemoveOperationWanted = false )]
    [SdkDalGetter(SqlFromClause = @"DAS.RoleConfigurations as RC")]
    [DataContract]
    public class RoleConfiguration
    {
        [SdkUniqueId]
        [SdkDalGetterField(SqlName = @"RC.Id", SqlType = @"uniqueidentifier")]
        [DataMember(EmitDefaultValue = false)]
        public Guid Id { get; set; }

        [SdkName]
        [SdkDalGetterField(SqlName = @"RC.Name", SqlType = "DAS.ObjectName")]
        [DataMember(EmitDefaultValue = false)]
        public String Name { get; set; }

        /// <summary>
        /// A Priority of 0 is omitted on serialization because of EmitDefaultValue=false, and a
        /// reader gets 0 back as the default.
        /// </summary>
        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"RC.Priority", SqlType = "int")]
        [DataMember(EmitDefaultValue = false)]
        public Int32 Priority { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"RC.Locale", SqlType = @"DAS.LocaleName")]
        [DataMember(EmitDefaultValue = false)]
        public String Locale { get; set; }

        [SdkGetFilterable]
        [SdkDalGetterField(SqlName = @"RC.Version", SqlType = "DAS.WindowsVersion")]
        [DataMember(EmitDefaultValue = false)]
        public String Version { get; set; }

        /// <summary>
        /// Data has neither a field mapping nor a DataMember, so the getter attributes don't fill
        /// it from RC and DataContractSerializer doesn't serialize it.
        /// </summary>
        public String Data { get; set; }

    } //  RoleConfigurations
}
