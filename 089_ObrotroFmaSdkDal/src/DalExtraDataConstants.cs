namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Constants that are used as keys for specific entries in the ExtraData dictionary
    /// embedded in certain exception classes (e.g. DalDatabaseBaseException). The keys
    /// here take the form of composite keys.
    /// 
    /// The individual key portions are to be concatenated in this order:
    ///
    /// [&lt;EntityType&gt;.][&lt;BuiltInEntity&gt;.]&lt;[&lt;[EntityQualifier}.]&gt;][Name]&gt;
    /// 
    /// Where [EntityQualifier] is general text to describe the entity instance
    /// (e.g. Microsoft.Sql.Server)
    /// </summary>
    public static class DalExtraDataConstants
    {

        /// <summary>
        /// Prefixes below end with a dot so a key is built by plain concatenation, e.g. Server +
        /// "Version" gives "Server.Version". Keys built from these are compile-time constants, so
        /// changing a prefix renames every key built from it, and any reader matching on the old
        /// name stops finding its entry.
        /// </summary>
        private const string Server = "Server.";
        private const string Database = "Database.";
        /// <summary>
        /// This prefix and ListenerServer carry a {0} placeholder that concatenation leaves in
        /// place, so DatabaseServerNameKey is the literal "Database.Server.{0}.Name". A caller must
        /// run string.Format with a server or listener qualifier to get a concrete key, e.g.
        /// "Database.Server.sql01.Name"; used unformatted, entries for every server share one key.
        /// </summary>
        private const string DatabaseServer = "Database.Server.{0}.";
        /// <summary>
        /// Formatted the same way as DatabaseServer, e.g. ListenerPortKey becomes
        /// "Database.Listener.{0}.Port" before formatting. Because the segment after "Database." is
        /// "Listener" rather than "Server", listener keys never collide with per-server keys.
        /// </summary>
        private const string ListenerServer = "Database.Listener.{0}.";

        //
        // 'Generic' keys
        //

        /// <summary>
        /// SQL Error number is an integer that is intended as programatically viewable
        /// data that supplements the SqlInnerException.
        /// </summary>
        public const string SqlErrorNumberKey = "SqlErrorNumber";

        /// <summary>
        /// SQL error text equivalent of SqlErrorNumberKey that supplements
        /// the SqlInnerException.
        /// </summary>
        public const string SqlErrorTextKey = "SqlErrorText";

        //
        // Server keys
        //

		/// <summary>
		/// DB server version / build number.
		/// </summary>
		public const string ServerVersionKey = Server + "Version";

        /// <summary>
        /// IsClustered, which is a Boolean flag that indicates whether the SQL instance is clustered.
        /// </summary>
        public const string ServerIsClusteredKey = Server + "IsClustered";

		//
		// Database keys
		//

		/// <summary>
		/// Database collation.
		/// </summary>
		public const string DatabaseCollationKey = Database + "Collation";

        /// <summary>
        /// Database Status
        /// </summary>
        public const string DatabaseStatusKey = Database + "Status";

        /// <summary>
        /// Database Recovery Model
        /// </summary>
        public const string DatabaseRecoveryModelKey = Database + "RecoveryModel";

        /// <summary>
        /// Database LastBackup Date
        /// </summary>
        public const string DatabaseLastBackupDateKey = Database + "LastBackupDate";

        /// <summary>
        /// Database Is ReadCommitted Snapshot Enabled/Disabled.
        /// </summary>
        public const string DatabaseIsReadCommittedSnapshotOnKey = Database + "IsReadCommittedSnapshotOn";

        /// <summary>
        /// Database Containment Type
        /// </summary>
        public const string DatabaseContainmentTypeKey = Database + "ContainmentType";

        /// <summary>
        /// Specific database server name.
        /// </summary>
        public const string DatabaseServerNameKey = DatabaseServer + "Name";

        /// <summary>
        /// result of Connecting to a read-only database server to determine its connectivity status. 
        /// Possible values(Success, Failed or Unknown)
        /// </summary>
        public const string DatabaseServerConnectionResultKey = DatabaseServer + "ConnectionResult";

        /// <summary>
        /// Azure SQL database availability group name
        /// </summary>
        public const string DatabaseAvailabilityGroupNameKey = Database + "AvailabilityGroupName";

        /// <summary>
        /// Specific database server role - Complete list look at: https://msdn.microsoft.com/en-us/library/ms175265.aspx
        /// </summary>
        public const string DatabaseServerRoleKey = DatabaseServer + "Role";
        /// <summary>
        /// Specific database server Listener key name.
        /// </summary>
        public const string ListenerNameKey = ListenerServer + "Name";
        /// <summary>
        /// Specific database server Listener key Port.
        /// </summary>
        public const string ListenerPortKey = ListenerServer + "Port";
        /// <summary>
        /// Specific database server Listener key state
        /// </summary>
        public const string ListenerStateKey = ListenerServer + "State";
        /// <summary>
        /// Specific database server Listener key ClusterIPConfiguration
        /// </summary>
        public const string ListenerClusterIPConfigurationKey = ListenerServer + "ClusterIPConfiguration";
        /// <summary>
        /// IsMirroringEnabled, which is a Boolean flag that indicates whether this feature is enabled.
        /// </summary>
        public const string MirroringEnabledKey = "Database.IsMirroringEnabled";

        /// <summary>
        /// When DB mirroring is enabled, indicates primary or mirroring is NOT synchronized
        /// </summary>
        public const string MirroringStatusKey = "Database.MirroringStatus"; 

        /// <summary>
        /// Primary or mirroring server's FQDN
        /// </summary>
        public const string MirroringServerFqdnKey = DatabaseServer + "Fqdn";

	}
}
