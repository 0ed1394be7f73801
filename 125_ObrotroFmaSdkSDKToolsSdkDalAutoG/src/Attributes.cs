namespace Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Indicates that the the current work space includes
    /// SdkDal artifacts which needs to be analysed and code_generated
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class SdkDalAttribute : Attribute
    {
        /// <summary>
        /// The Namespace of the Generated class for SdkLogic
        /// </summary>
        public string SdkLogicNamespace { get; set; }

        /// <summary>
        /// The Name of the generated abstract class in the SdkLogic Dll
        /// </summary>
        public string SdkLogicClassName { get; set; }

        /// <summary>
        /// Starts as "public", so SdkLogicClassVisibility reads "public" until a caller sets it,
        /// and a reader never sees null unless null is assigned.
        /// </summary>
        private string sdkLogicClassVisibility = "public";

        /// <summary>
        /// The visibility of the Class
        /// </summary>
        public string SdkLogicClassVisibility
        {
            // This returns the stored text as it is; nothing here checks that it is a valid C#
            // access modifier.
            get { return this.sdkLogicClassVisibility; }
            // Any string is accepted, including null or empty, and it replaces the "public"
            // default.
            set { this.sdkLogicClassVisibility = value; }
        }

        /// <summary>
        /// The name of the accessor for the DalInterface in the SdkLogic Object
        /// </summary>
        public string SdkLogicDalAccessor { get; set; }

        /// <summary>
        /// The Namespace of the Dal Interface
        /// </summary>
        public string DalNamespace { get; set; }

        /// <summary>
        /// The Name of the internal Interface in the Dal Dll
        /// </summary>
        public string DalInternalInterfaceName { get; set; }

        /// <summary>
        /// The Name of the external Interface in the Dal Dll
        /// </summary>
        public string DalExternalInterfaceName { get; set; }

        /// <summary>
        /// The Name of the own class to be generated in the Dal Dll
        /// </summary>
        public string SdkDalClassName { get; set; }

        /// <summary>
        /// The Name of the base class in the Dal Dll
        /// </summary>
        public string SdkDalBaseClassName { get; set; }

        /// <summary>
        /// The using statements to be added to the Dal Dll
        /// </summary>
        public string UsingNamespaces { get; set; }

        /// <summary>
        /// The Name of the Schema of the Stored Procedures in the SQL DB
        /// </summary>
        public string SqlSchemaName { get; set; }

        /// <summary>
        /// transaction strategies
        /// </summary>
        public bool TransactionBodyOnly { get; set; }

        /// <summary>
        /// Enable Generation of the DA Helpers
        /// </summary>
        public bool GenerateDAHelpers { get; set; }
    }
    
    /// <summary>
    /// Indicates that the the type corresponding to this SqlDb table
    /// can be read through the SDKDal implementation.
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SdkDalGetterPreviousVersionsAttribute : Attribute
    {
        /// <summary>
        /// Used to name the set of methods which are conditionally generated.
        /// The DAL contains multiple procedures and all of them need to be conditionally generated.
        /// This attribute allows us to use a single condition which will be repeated in all the proc attributes.
        /// </summary>
        public string[] ConditionalUpon { get; set; }
    }
    
    /// <summary>
    /// Indicates that the the type corresponding to this SqlDb table
    /// can be read through the SDKDal implementation.
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SdkDalGetterAttribute : Attribute
    {
        /// <summary>
        /// The clause after the FROM, typically joining with other tables
        /// Example: the "join X on Y" part of a SELECT * FROM A join X on Y
        /// </summary>
        public string SqlFromClause { get; set; }

        /// <summary>
        /// The previous versions of the above-mentioned clause to be handled by the associated procs
        /// </summary>
        public string[] PreviousSqlFromClauses { get; set; }

        /// <summary>
        /// The extra criteria added after the WHERE clause
        /// Example: the "X is not NULL" part of a SELECT * FROM A WHERE X is not NULL
        /// </summary>
        public string SqlWhereClauseExtra { get; set; }

        /// <summary>
        /// The previous versions of the above-mentioned clause to be handled by the associated procs
        /// </summary>
        public string[] PreviousSqlWhereClauseExtras { get; set; }

        /// <summary>
        /// This is created once per attribute instance and is never replaced, so the property can
        /// be read without a null check even when no filter joins were declared.
        /// </summary>
        private readonly Dictionary<string, string> filterExtraJoinsByFilterName =
            new Dictionary<string, string>();

        /// <summary>
        /// The extra join clause (cf. SqlFromClause), keyed by filter (cf. DbProperty.SqlName)
        /// </summary>
        public Dictionary<string, string> FilterExtraJoinsByFilterName
        {
            // There is only a getter. Callers add or remove entries on this same dictionary, and
            // because keys must be unique, adding a second join for the same filter name throws.
            get { return this.filterExtraJoinsByFilterName; }
        }
    }

    /// <summary>
    /// Indicates that the the type corresponding to this SqlDb table
    /// can be read through the SDKDal implementation seeing as per a specificed 
    /// domain-specific scope.
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkDalGetterScopeAttribute : Attribute
    {
        /// <summary>
        /// The type of the data object used to determine which tables and scope clauses are used
        /// </summary>
        public Type ScopeObjectType { get; set; }

        /// <summary>
        /// An alternative to ScopeObjectType. Multiple data object types can be specified.
        /// If both this attribute and ScopeObjectType are specified, there will be the union of input types for both attributes
        /// Example: CatalogInfo, ApplicationGroupInfo
        /// </summary>
        public Type[] ScopeObjectTypeArray { get; set; }

        /// <summary>
        /// Mandatory: the clause allowing querying by scope.
        /// If multiple scope types are specified, all of them need to have the same scope clause signature
        /// Example: SecretInfo.ScopeClauseOfTpl allows to select secrets related to one tenant via a LEFT JOIN request.
        /// </summary>
        public string ScopeClause { get; set; }

        /// <summary>
        /// previous version of ScopeClause
        /// </summary>
        public string[] PreviousScopeClauses { get; set; }

        /// <summary>
        /// Mandatory: the scope clause allowing to filter the set of valid Uids
        /// </summary>
        public string ScopeSetOfValidUids { get; set; }

        /// <summary>
        /// Previous versions of ScopeSetOfValidUids
        /// </summary>
        public string[] PreviousScopeSetOfValidUids { get; set; }
    }

    /// <summary>
    /// Indicates that the the type corresponding to this SqlDb table
    /// can be appropriately getted through the GetAll... operations.
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public sealed class SdkDalGetterFieldAttribute : DbPropertyAttribute
    {
        /// <summary>
        /// The clause allowing to get the value of a collection property.
        /// The collection is allowed via ; characters
        /// Example: SELECT MIN(RankedPrivateKey FROM Table WHERE SecretUid = @Uid) as RankedPrivateKeys
        /// </summary>
        public string CollectionSql { get; set; }

        /// <summary>
        /// Order by clause for CollectionSql
        /// </summary>
        public string CollectionSqlOrder { get; set; }

        /// <summary>
        /// Key string for dictionary CollectionSql
        /// </summary>
        public string DictionaryKey { get; set; }

        /// <summary>
        /// Value string for dictionary CollectionSql
        /// </summary>
        public string DictionaryValue { get; set; }

        /// <summary>
        /// The alias of a column which allows the 'Contains' extension to work.
        /// DO NOT USE THIS TO REFER TO ANYTHING WHICH CAN BE GIVEN A DIRECT NAME.
        ///     contains does not work directly on aliases.
        ///     Using a direct name means you have no alias and the Contains will still work
        /// </summary>
        public string ContainsAlias { get; set; }
    }

    /// <summary>
    /// Attribute to mark default value
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class SdkDalDefaultAttribute : Attribute
    {
        /// <summary>
        /// The default value in the SQL Store
        /// </summary>
        public string Value { get; set; }
    }


    /// <summary>
    /// Indicates that a piece of data we're interested in may be present 
    /// when we get a list of objects of this type using a getAll operation.
    /// 
    /// This is a tougher case than the nice, simple values where we may 
    /// be able to populate the whole data with a getAll operation.
    /// 
    /// This scenario would occur if, for example, we want teh set of keys 
    /// we're not interested in the actual secrets, but if we wish to query
    /// the list of "valid keys for a secret - we may not get back the full set 
    /// of secrets because we're only interested in soem of the query results. 
    /// 
    /// That being the case, we should mark the field as a Pseudo getter - which means
    /// that there's more data about the item than the query may give us - but the 
    /// data we got back is consistent in its own right.
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class SdkDalPseudoGetterFieldAttribute : DbPropertyAttribute
    {
        /// <summary>
        /// The relationship identifier by which we can query for 
        /// For example, this may be "RankedPrivateKeys" because once we have the value of 
        /// the public key by which we are interested in the private key, we can get its ranking.
        /// </summary>
        public string RelationshipName { get; set; }
    }

    /// <summary>
    /// Indicates that the the type corresponding to this SqlDb table
    /// can be operated on atomically
    /// </summary>
    /// 
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class SdkDalOperationsAttribute : Attribute
    {
        /// <summary>
        /// The table name to be used for the procs if differenct from the class name
        /// </summary>
        public string SqlTableName { get; set; }

        /// <summary>
        /// The column name of the Name in the SQL table if different from the default name.
        /// </summary>
        public string SqlNameColumn { get; set; }

        /// <summary>
        /// Generate operation for the sdkLogic getter for the uid from the name 
        /// </summary>
        public bool GetUidsByNameOperationWanted { get; set; }

        /// <summary>
        /// Generate sql proc for uid from name 
        /// </summary>
        public bool GetUidsByNameSqlProcWanted { get; set; }

        /// <summary>
        /// When set, an operation is requested for creating a new entity of the marked type; it
        /// stays false unless named in the attribute usage.
        /// </summary>
        public bool NewOperationWanted { get; set; }

        /// <summary>
        /// When set, an operation is requested for updating an existing entity of the marked type;
        /// it stays false unless named in the attribute usage.
        /// </summary>
        public bool SetOperationWanted { get; set; }

        /// <summary>
        /// The x part of the AddXEntryTo... convention 
        /// Example: Users for AddUserEntryToActiveDirectoryConfiguration
        ///     or AddCredentialRequirements for AddCredentialRequirementsEntryToSecretType
        /// </summary>
        public string AddOperationsWantedFor { get; set; }

        /// <summary>
        /// This is a counterpart to AddOperationsWantedFor. It holds the X part of the matching
        /// remove operations and stays null when not given.
        /// </summary>
        public string RemoveOperationsWantedFor { get; set; }

        /// <summary>
        /// This holds the X part for which add and remove stored procedures are requested. It is
        /// kept apart from the operation names, so a procedure can be asked for without the
        /// operation, and the other way round.
        /// </summary>
        public string AddRemoveSqlProcsWantedFor { get; set; }

        /// <summary>
        /// When set, an upsert stored procedure is requested for the table; it stays false unless
        /// named in the attribute usage.
        /// </summary>
        public bool UpsertSqlProcWanted { get; set; }

        /// <summary>
        /// When set, a delete operation is requested. DeleteSqlProcWanted governs the stored
        /// procedure separately.
        /// </summary>
        public bool DeleteOperationWanted { get; set; }

        /// <summary>
        /// Should we generate code for a delete procedure
        /// </summary>
        public bool DeleteSqlProcWanted { get; set; }

        /// <summary>
        /// Should a test be generated for checking the non-availability of entities with the same name
        /// </summary>
        public SdkDalGenerates TestNameAvailableWanted { get; set; }
    }

    /// <summary>
    /// Class meant to add the DAP Builder functionality to preexisting Attribute in the core repo
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1027:MarkEnumsWithFlags", Justification = "Would break attributes")]
    [Flags]
    public enum SdkDalGenerates
    {
        /// <summary>
        /// Zero means nothing is emitted. It is also the default for an enum property that the
        /// attribute usage leaves unset, so TestNameAvailableWanted defaults to None.
        /// </summary>
        None = 0,
        /// <summary>
        /// Each target takes its own bit, so targets can be combined with the | operator. For
        /// example, SdkLogic | SqlProc is 1 + 8 = 9.
        /// </summary>
        SdkLogic = 1,
        /// <summary>
        /// Bit value 2. It must stay a power of two so that it does not overlap the other targets.
        /// </summary>
        Dal = 2,
        /// <summary>
        /// Bit value 4. It is separate from Dal, so the two can be requested independently.
        /// </summary>
        SdkDal = 4,
        /// <summary>
        /// Bit value 8. It is the highest single target; any new target would need 16.
        /// </summary>
        SqlProc = 8,
        /// <summary>
        /// This is the union of every target, 1 + 2 + 4 + 8 = 15. Any target added later has to be
        /// included here too, or All will no longer cover everything.
        /// </summary>
        All = SdkLogic | Dal | SdkDal | SqlProc
    }
}
