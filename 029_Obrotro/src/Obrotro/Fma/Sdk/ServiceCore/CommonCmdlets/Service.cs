/*
 * Describes one service host as a serializable data contract. It holds the host's identifiers, the
 * machine and DNS names, OS and service versions, its state and activity times, the active site
 * services and a string map of metadata. None of the auto-properties has a default, so the array
 * and the dictionary stay null unless they are assigned.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
	[Serializable()]
	[DataContract(Namespace="http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]	
	public class Service
	{
		[DataMember]
		public int Uid
		{
			get; 
			set;
		}

		[DataMember]
		public Guid ServiceHostId
		{
			get;
			set;
		}

	    [DataMember]
		public string DNSName
		{
			get; 
			set;
		}

		[DataMember]
		public string MachineName
		{
			get; 
			set;
		}

		/// <summary>
		/// ServiceState gives Off the value 0, so a newly constructed Service reads as Off, not
		/// Failed.
		/// </summary>
		[DataMember]
		public ServiceState CurrentState
		{
			get; 
			set;
		}

		[DataMember]
		public DateTime LastStartTime
		{
			get; 
			set;
		}

		[DataMember]
		public DateTime LastActivityTime
		{
			get; 
			set;
		}

		[DataMember]
		public string OSType
		{
			get;
			set;
		}

		[DataMember]
		public string OSVersion
		{
			get;
			set;
		}

		[DataMember]
		public string ServiceVersion
		{
			get;
			set;
		}

		[DataMember]
		public string DatabaseUserName
		{
			get;
			set;
		}

        [DataMember]
        public string SID
        {
            get;
            set;
        }

		[DataMember]
		public string[] ActiveSiteServices
		{
			get;
			set;
		}

		[DataMember]
		public Dictionary<string, string> MetadataMap
		{
			get;
			set;
		}
	}
}
