namespace Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration
{
    using System;
    using System.Globalization;

    /// <summary>
    /// Indicates that the the type corresponding to this SqlDb table
    /// WILL have its data created, read, updated and deleted atomically
    /// 
    /// This covers all the necessary operations to modify the data provided.
    /// </summary>
    public abstract class DbPropertyAttribute : Attribute
    {
        /// <summary>
        /// -1 is the default and marks a property that has no previous version. Real version
        /// numbers are expected to be zero or greater.
        /// </summary>
        private int previousVersion = -1;

        /// <summary>
        /// if it has previous version
        /// </summary>
        public int PreviousVersion
        {
            get
            {
                // This returns -1 when the property was never assigned in the attribute usage.
                return this.previousVersion;
            }
            set
            {
                // No range check is done, so any int is kept, including other negative values.
                this.previousVersion = value;
            }
        }

        /// <summary>
        /// The SqlName of the field we're dealing with.
        /// Otherwise the name is the same as the property name
        /// Example: [SdkDalField(SqlName = "Value")] for DnsUri.In
        ///          <=> SELECT * FROM X WHERE Value = @In
        ///              instead of Value = @Value
        /// </summary>
        public string SqlName { get; set; }

        /// <summary>
        /// This is a SQL type name carried as text for the generator; it is null when not given.
        /// </summary>
        public string SqlType { get; set; }

        /// <summary>
        /// This must be the name of a System.Data.DbType member without the "DbType." prefix,
        /// because IfAttribute inserts it right after "DbType.". For example, "Int32" produces
        /// "[Sql(DBType = DbType.Int32)]".
        /// </summary>
        public string DbType { get; set; }

        /// <summary>
        /// This is the name of a converter passed through as text; it is null when not given.
        /// </summary>
        public string CustomConverter { get; set; }

        /// <summary>
        /// The extra join clause required to filter by this field
        /// </summary>
        public string SqlExtraJoinForFilter { get; set; }

        /// <summary>
        /// The additional "WHERE" clause required to filter by this field
        /// </summary>
        public string SqlWhereClause { get; set; }

        /// <summary>
        /// The name of the predicate which should cause this property to exist against  a db
        /// </summary>
        public string ConditionalUpon { get; set; }

        /// <summary>
        /// The order of the property in SQL query
        /// </summary>
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Class name of sqdal property
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// The if condition if any
        /// </summary>
        public string IfAttribute
        {
            get
            {
                // When DbType is null or empty, the result is an empty string rather than null, so
                // callers can concatenate it directly.
                string attribute = string.Empty;
                if (!string.IsNullOrEmpty(this.DbType))
                {
                    // The invariant culture keeps the generated attribute text the same on every
                    // machine, whatever the locale.
                    attribute = string.Format(CultureInfo.InvariantCulture, "[Sql(DBType = DbType.{0})]", this.DbType);
                }

                return attribute;
            }
        }

        /// <summary>
        /// The SQLNAme column text for Sql select clause
        /// </summary>
        public string SqlSelectText
        {
            get
            {
                // This is null when SqlName was not set, and callers then fall back to the
                // property name.
                string sqlName = this.SqlName;
                if (!string.IsNullOrEmpty(this.SqlExtraJoinForFilter))
                {
                    // A field that needs an extra join exists only for filtering, so the select
                    // list gets a literal null in its column position. This keeps the column count
                    // and order the same without referencing the joined table.
                    sqlName = "null";
                }

                return sqlName;
            }
        }
    }
}
