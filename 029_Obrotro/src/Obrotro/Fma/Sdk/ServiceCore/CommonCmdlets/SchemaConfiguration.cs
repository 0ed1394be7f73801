/*
 * Holds one database schema setup as a data contract: names, a script type string, rights, a SID
 * string and two flags, all as settable auto-properties. Every value starts null or false until a
 * caller or the serializer sets it.
 */
using System;
using System.Runtime.Serialization;
namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
	[Serializable()]
	[DataContract(Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
	public class SchemaConfiguration : IExtensibleDataObject
	{		
		[DataMember]
		public string DatabaseName
		{
			get;
			set;
		}
		
		[DataMember]
		public string ServiceGroupName
		{
			get;
			set;
		}

		[DataMember]
		public string ScriptType
		{
			get;
			set;
		}

		[DataMember]
		public bool LocalDatabase
		{
			get;
			set;
		}

		[DataMember]
		public string Sid
		{
			get;
			set;
		}

		[DataMember]
		public string DataStore
		{
			get;
			set;
		}

		[DataMember]
		public string DatabaseRights
		{
			get;
			set;
		}

		[DataMember]
		public bool AzureDatabase
		{
			get;
			set;
		}

		/// <summary>
		/// This property has no DataMember attribute. The data contract serializer fills it with
		/// members this class does not define, so those members survive a read-then-write round
		/// trip.
		/// </summary>
		public virtual ExtensionDataObject ExtensionData
		{
			get;
			set;
		}
	}
}
