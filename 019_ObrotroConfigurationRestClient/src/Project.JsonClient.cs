namespace Obrotro.Configuration.Rest.Client {
	using System = global::System;

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum ServiceStatusInfoServiceStatus {
		
		[System.Runtime.Serialization.EnumMember(Value = @"Stopped")]
		Stopped = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBUnconfigured")]
		DBUnconfigured = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBRejectedConnection")]
		DBRejectedConnection = 2,
		
		[System.Runtime.Serialization.EnumMember(Value = @"InvalidDBConfigured")]
		InvalidDBConfigured = 3,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBNotFound")]
		DBNotFound = 4,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBMissingOptionalFeature")]
		DBMissingOptionalFeature = 5,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBMissingMandatoryFeature")]
		DBMissingMandatoryFeature = 6,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBNewerVersionThanService")]
		DBNewerVersionThanService = 7,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBOlderVersionThanService")]
		DBOlderVersionThanService = 8,
		
		[System.Runtime.Serialization.EnumMember(Value = @"DBVersionChangeInProgress")]
		DBVersionChangeInProgress = 9,
		
		[System.Runtime.Serialization.EnumMember(Value = @"OK")]
		OK = 10,
		
		[System.Runtime.Serialization.EnumMember(Value = @"PendingFailure")]
		PendingFailure = 11,
		
		[System.Runtime.Serialization.EnumMember(Value = @"Failed")]
		Failed = 12,
		
		[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
		Unknown = 13,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ServiceNotInSiteDB")]
		ServiceNotInSiteDB = 14,
		
		[System.Runtime.Serialization.EnumMember(Value = @"InvalidDBConnectionString")]
		InvalidDBConnectionString = 15,
		
		[System.Runtime.Serialization.EnumMember(Value = @"PendingServiceDiscovery")]
		PendingServiceDiscovery = 16,
		
		[System.Runtime.Serialization.EnumMember(Value = @"PendingServiceRegistration")]
		PendingServiceRegistration = 17,
		
		[System.Runtime.Serialization.EnumMember(Value = @"PendingConfiguration")]
		PendingConfiguration = 18,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type10 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type11 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type12 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type13 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type14 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type15 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type16 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type17 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type18 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type19 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type2 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByUuid")]
		ByUuid = 2,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type3 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByUuid")]
		ByUuid = 2,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type4 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type5 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByUuid")]
		ByUuid = 2,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type6 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByUuid")]
		ByUuid = 2,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type7 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByUuid")]
		ByUuid = 2,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type8 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Type9 {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum UpdateEdgeServerByIdType {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByUuid")]
		ByUuid = 2,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum UpdateSitePrimaryZoneIdType {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum UpdateZoneByIdType {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum ZoneType {
		
		[System.Runtime.Serialization.EnumMember(Value = @"ById")]
		ById = 0,
		
		[System.Runtime.Serialization.EnumMember(Value = @"ByName")]
		ByName = 1,
		
	}
	
}
