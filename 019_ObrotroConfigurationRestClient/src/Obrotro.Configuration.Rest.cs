#pragma warning disable  // Disable all warnings

namespace Obrotro.Configuration.Rest.Client
{
	using System = global::System;

	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum Response
	{
	
		[System.Runtime.Serialization.EnumMember(Value = @"Unknown")]
		Unknown = 0,
	
		[System.Runtime.Serialization.EnumMember(Value = @"NotSupported")]
		NotSupported = 1,
	
		[System.Runtime.Serialization.EnumMember(Value = @"NotFound")]
		NotFound = 2,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Running")]
		Running = 3,
		
		[System.Runtime.Serialization.EnumMember(Value = @"Completed")]
		Completed = 4,
		
	}
	
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum ParameterExpressionNodeType
	{
		[System.Runtime.Serialization.EnumMember(Value = @"Add")]
		Add = 0,
	
		[System.Runtime.Serialization.EnumMember(Value = @"AddChecked")]
		AddChecked = 1,
	
		[System.Runtime.Serialization.EnumMember(Value = @"And")]
		And = 2,
	
		[System.Runtime.Serialization.EnumMember(Value = @"AndAlso")]
		AndAlso = 3,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ArrayLength")]
		ArrayLength = 4,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ArrayIndex")]
		ArrayIndex = 5,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Call")]
		Call = 6,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Coalesce")]
		Coalesce = 7,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Conditional")]
		Conditional = 8,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Constant")]
		Constant = 9,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Convert")]
		Convert = 10,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ConvertChecked")]
		ConvertChecked = 11,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Divide")]
		Divide = 12,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Equal")]
		Equal = 13,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ExclusiveOr")]
		ExclusiveOr = 14,
	
		[System.Runtime.Serialization.EnumMember(Value = @"GreaterThan")]
		GreaterThan = 15,
	
		[System.Runtime.Serialization.EnumMember(Value = @"GreaterThanOrEqual")]
		GreaterThanOrEqual = 16,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Invoke")]
		Invoke = 17,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Lambda")]
		Lambda = 18,
	
		[System.Runtime.Serialization.EnumMember(Value = @"LeftShift")]
		LeftShift = 19,
	
		[System.Runtime.Serialization.EnumMember(Value = @"LessThan")]
		LessThan = 20,
	
		[System.Runtime.Serialization.EnumMember(Value = @"LessThanOrEqual")]
		LessThanOrEqual = 21,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ListInit")]
		ListInit = 22,
	
		[System.Runtime.Serialization.EnumMember(Value = @"MemberAccess")]
		MemberAccess = 23,
	
		[System.Runtime.Serialization.EnumMember(Value = @"MemberInit")]
		MemberInit = 24,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Modulo")]
		Modulo = 25,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Multiply")]
		Multiply = 26,
	
		[System.Runtime.Serialization.EnumMember(Value = @"MultiplyChecked")]
		MultiplyChecked = 27,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Negate")]
		Negate = 28,
	
		[System.Runtime.Serialization.EnumMember(Value = @"UnaryPlus")]
		UnaryPlus = 29,
	
		[System.Runtime.Serialization.EnumMember(Value = @"NegateChecked")]
		NegateChecked = 30,
	
		[System.Runtime.Serialization.EnumMember(Value = @"New")]
		New = 31,
	
		[System.Runtime.Serialization.EnumMember(Value = @"NewArrayInit")]
		NewArrayInit = 32,
	
		[System.Runtime.Serialization.EnumMember(Value = @"NewArrayBounds")]
		NewArrayBounds = 33,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Not")]
		Not = 34,
	
		[System.Runtime.Serialization.EnumMember(Value = @"NotEqual")]
		NotEqual = 35,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Or")]
		Or = 36,
	
		[System.Runtime.Serialization.EnumMember(Value = @"OrElse")]
		OrElse = 37,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Parameter")]
		Parameter = 38,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Power")]
		Power = 39,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Quote")]
		Quote = 40,
	
		[System.Runtime.Serialization.EnumMember(Value = @"RightShift")]
		RightShift = 41,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Subtract")]
		Subtract = 42,
	
		[System.Runtime.Serialization.EnumMember(Value = @"SubtractChecked")]
		SubtractChecked = 43,
	
		[System.Runtime.Serialization.EnumMember(Value = @"TypeAs")]
		TypeAs = 44,
	
		[System.Runtime.Serialization.EnumMember(Value = @"TypeIs")]
		TypeIs = 45,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Assign")]
		Assign = 46,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Block")]
		Block = 47,
	
		[System.Runtime.Serialization.EnumMember(Value = @"DebugInfo")]
		DebugInfo = 48,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Decrement")]
		Decrement = 49,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Dynamic")]
		Dynamic = 50,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Default")]
		Default = 51,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Extension")]
		Extension = 52,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Goto")]
		Goto = 53,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Increment")]
		Increment = 54,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Index")]
		Index = 55,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Label")]
		Label = 56,
	
		[System.Runtime.Serialization.EnumMember(Value = @"RuntimeVariables")]
		RuntimeVariables = 57,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Loop")]
		Loop = 58,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Switch")]
		Switch = 59,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Throw")]
		Throw = 60,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Try")]
		Try = 61,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Unbox")]
		Unbox = 62,
	
		[System.Runtime.Serialization.EnumMember(Value = @"AddAssign")]
		AddAssign = 63,
	
		[System.Runtime.Serialization.EnumMember(Value = @"AndAssign")]
		AndAssign = 64,
	
		[System.Runtime.Serialization.EnumMember(Value = @"DivideAssign")]
		DivideAssign = 65,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ExclusiveOrAssign")]
		ExclusiveOrAssign = 66,
	
		[System.Runtime.Serialization.EnumMember(Value = @"LeftShiftAssign")]
		LeftShiftAssign = 67,
	
		[System.Runtime.Serialization.EnumMember(Value = @"ModuloAssign")]
		ModuloAssign = 68,
	
		[System.Runtime.Serialization.EnumMember(Value = @"MultiplyAssign")]
		MultiplyAssign = 69,
	
		[System.Runtime.Serialization.EnumMember(Value = @"OrAssign")]
		OrAssign = 70,
	
		[System.Runtime.Serialization.EnumMember(Value = @"PowerAssign")]
		PowerAssign = 71,
	
		[System.Runtime.Serialization.EnumMember(Value = @"RightShiftAssign")]
		RightShiftAssign = 72,
	
		[System.Runtime.Serialization.EnumMember(Value = @"SubtractAssign")]
		SubtractAssign = 73,
	
		[System.Runtime.Serialization.EnumMember(Value = @"AddAssignChecked")]
		AddAssignChecked = 74,
	
		[System.Runtime.Serialization.EnumMember(Value = @"MultiplyAssignChecked")]
		MultiplyAssignChecked = 75,
	
		[System.Runtime.Serialization.EnumMember(Value = @"SubtractAssignChecked")]
		SubtractAssignChecked = 76,
	
		[System.Runtime.Serialization.EnumMember(Value = @"PreIncrementAssign")]
		PreIncrementAssign = 77,
	
		[System.Runtime.Serialization.EnumMember(Value = @"PreDecrementAssign")]
		PreDecrementAssign = 78,
	
		[System.Runtime.Serialization.EnumMember(Value = @"PostIncrementAssign")]
		PostIncrementAssign = 79,
	
		[System.Runtime.Serialization.EnumMember(Value = @"PostDecrementAssign")]
		PostDecrementAssign = 80,
	
		[System.Runtime.Serialization.EnumMember(Value = @"TypeEqual")]
		TypeEqual = 81,
	
		[System.Runtime.Serialization.EnumMember(Value = @"OnesComplement")]
		OnesComplement = 82,
	
		[System.Runtime.Serialization.EnumMember(Value = @"IsTrue")]
		IsTrue = 83,
	
		[System.Runtime.Serialization.EnumMember(Value = @"IsFalse")]
		IsFalse = 84,
		
	}
	
	[System.CodeDom.Compiler.GeneratedCode("NJsonSchema", "1.0.0.0")]
	public enum ServiceCurrentState
	{
	
		[System.Runtime.Serialization.EnumMember(Value = @"Failed")]
		Failed = 0,
	
		[System.Runtime.Serialization.EnumMember(Value = @"Off")]
		Off = 1,
	
		[System.Runtime.Serialization.EnumMember(Value = @"On")]
		On = 2,
		
		[System.Runtime.Serialization.EnumMember(Value = @"Active")]
		Active = 3,
		
	}
}

#pragma warning restore  // Enable all warnings
