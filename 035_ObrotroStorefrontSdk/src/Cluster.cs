using System;
using System.Runtime.Serialization;

namespace Obrotro.Storefront.Sdk
{
	[System.Diagnostics.DebuggerStepThrough]
	[System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "Cluster", Namespace = "http://schemas.datacontract.org/2004/07/Obrotro.Storefront.DataModel")]
	public class Cluster
	{
		private string[] DesktopApplianceUrlsField;
		private System.Nullable<System.Guid> IdField;
		private System.Nullable<System.Guid> PendingTaskIdField;
		private string[] ServersField;
		private string[] StoreUrlsField;
		private System.Uri UrlField;
		private string[] WebReceiverUrlsField;
		
		[DataMember()]
		public string[] DesktopApplianceUrls
		{
			get
			{
				return this.DesktopApplianceUrlsField;
			}
			set 
			{
				this.DesktopApplianceUrlsField = value;
			}
		}
		
		[DataMember()]
		public Nullable<System.Guid> Id
		{
			get
			{
				return this.IdField;
			}
			set 
			{
				this.IdField = value;
			}
		}
		
		[DataMember()]
		public Nullable<System.Guid> PendingTaskId
		{
			get
			{
				return this.PendingTaskIdField;
			}
			set 
			{
				this.PendingTaskIdField = value;
			}
		}
		
		[DataMember()]
		public string[] Servers
		{
			get
			{
				return this.ServersField;
			}
			set 
			{
				this.ServersField = value;
			}
		}
		
		[DataMember()]
		public string[] StoreUrls
		{
			get
			{
				return this.StoreUrlsField;
			}
			set 
			{
				this.StoreUrlsField = value;
			}
		}
		
		[DataMember()]
		public System.Uri Url
		{
			get
			{
				return this.UrlField;
			}
			set 
			{
				this.UrlField = value;
			}
		}
		
		[DataMember()]
		public string[] WebReceiverUrls
		{
			get
			{
				return this.WebReceiverUrlsField;
			}
			set 
			{
				this.WebReceiverUrlsField = value;
			}
		}
	}
}
