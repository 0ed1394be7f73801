/*
 * Site record for the SDK whose SdkObject attribute sets only the get operation to true. Its
 * SdkDalGetter attributes read both properties from DAS.Revision, aliased as R.
 */
namespace Obrotro.DelegatedAdmin.DataModel
{
    using System;
    using System.Runtime.Serialization;
    using Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration;
    using Obrotro.Fma.Sdk.SDKTools.SdkDal.AutoGeneration;

    [SdkObject(Name = "Site", NewOperationWanted = false, GetOperationWanted=true, GroupOperationWanted = false, SetOperationWanted = false, RenameOperationWanted = false, RemoveOperationWanted= false)]
    [SdkDalGetter(SqlFromClause="DAS.Revision as R")]
    [DataContract]
    public class Site
    {
        // member variables

        [SdkDalGetterField(SqlName="R.AdminSyncTime", SqlType="DAS.AdminSyncTime")]
        [DataMember(EmitDefaultValue = false)]
        public DateTime? LastAdminSyncTime {get;set;}
        
        /// <summary>
        /// This int cannot be null, so with EmitDefaultValue false a revision of 0 is left out of
        /// the output and reads back as 0.
        /// </summary>
        [SdkDalGetterField(SqlName="R.ConfigRevision", SqlType="int")]
        [DataMember(EmitDefaultValue = false)]
        public int ConfigRevision {get;set;}
    }
}
