using System;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Dal.Probe
{
    /// <summary>
    /// Object that represents current info of a database by probing it.
    /// </summary>
    public class SchemaInfo : ISchemaInfo
    {
        /// <summary>
        /// Static locker object used to synchronize access to the feature GUIDs
        /// </summary>
        static private readonly object featuresLock = new object();

        /// <summary>
        /// Set of features GUIDs shared by all SchemaInfo instances
        /// </summary>
        static private HashSet<Guid> features = new HashSet<Guid>();

        /// <summary>
        /// Features information common to all SchemaInfo instances
        /// <para>Thread Safety
        /// <para>This static property is thread-safe; each access (read or write) locks feature GUIDs by using global <see cref="featuresLock"/></para></para>
        /// </summary>
        static public HashSet<Guid> Features { get { lock (featuresLock) return features; } set { lock (featuresLock) features = value; } }

        /// <summary>
        /// DB version
        /// </summary>
        public Version Version { get; private set; }

        /// <summary>
        /// Indicates whether the DB is empty
        /// </summary>
        public bool IsVirgin { get; private set; }

        /// <summary>
        /// Indicates whether an upgrade process is currently running
        /// </summary>
        public bool IsPartiallyUpgraded { get; private set; }


        /// <summary>
        /// GUIDs of the features the database supports
        /// </summary>
        public HashSet<Guid> SchemaFeatureGuids { get; private set; }

        /// <summary>
        /// Internal constructor for SchemaInfo
        /// </summary>
        /// <param name="version">version of the database schema</param>
        /// <param name="isVirgin">indicates whether the DB is empty</param>
        /// <param name="isPartiallyUpgraded">upgrade process running</param>
        /// <param name="schemaFeatureGuids">GUIDs of the features the database supports</param>
        /// <param name="updateStaticFeatures">indicates whether to update the shared feature information</param>
        internal SchemaInfo(Version version, bool isVirgin, bool isPartiallyUpgraded, HashSet<Guid> schemaFeatureGuids, bool updateStaticFeatures)
        {
            // When updateStaticFeatures is true, this same HashSet instance also becomes the
            // shared Features set, so later changes to one are seen through the other.
            Version = version;
            IsVirgin = isVirgin;
            IsPartiallyUpgraded = isPartiallyUpgraded;
            SchemaFeatureGuids = schemaFeatureGuids;

            // The shared set is replaced, not merged, so features from an earlier probe are
            // dropped.
            if ( updateStaticFeatures )
                Features = SchemaFeatureGuids;
        }
    }
}
