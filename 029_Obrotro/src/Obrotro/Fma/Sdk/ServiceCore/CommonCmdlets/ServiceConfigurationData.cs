/*
 * Carries one named string value as a data contract. Neither Name nor Value is checked, and both
 * start as null.
 */
using System;
using System.Runtime.Serialization;


namespace Obrotro.Fma.Sdk.ServiceCore.CommonCmdlets
{
	[Serializable()]
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Fma.Sdk.ServiceCore")]
	public class ServiceConfigurationData
	{

		[DataMember]
		public string Name
		{
			get;
			set;
		}

		[DataMember]
		public string Value
		{
			get;
			set;
		}
	}
}
