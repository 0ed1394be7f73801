using System;
using System.Collections.Generic;
using System.Security.Principal;
using Obrotro.DelegatedAdmin.DataModel;

namespace Obrotro.Sdk.Proxy.Cmdlets
{
    /// <para type="description">N/A</para>
	public class Administrator
	{
		/// <para type="description">N/A</para>
		public Boolean Enabled { get; set; }
        
		/// <para type="description">N/A</para>
		public Dictionary<String,String> MetadataMap { get; set; }
        
		/// <para type="description">N/A</para>
		public String Name { get; set; }
        
		/// <para type="description">N/A</para>
		public Right[] Rights { get; set; }
        
		/// <para type="description">N/A</para>
		public SecurityIdentifier Sid { get; set; }
	}
}
