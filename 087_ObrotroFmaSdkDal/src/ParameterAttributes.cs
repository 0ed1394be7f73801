/*
 * Declares attributes, each allowed once per parameter, that carry per-parameter settings: tracing
 * tokens, SQL name, type and size, table-valued parameter type, value checks, reader passing,
 * translation and conditions. The short tracing forms (TraceInOut, TraceIn, TraceOut) derive from
 * the long ones and only forward the token, so a lookup for the base attribute type also finds
 * them. Apart from SqlAttribute's DBType and Size, every property is fixed by the constructor.
 */
using System;
using System.Data;

namespace Obrotro.Fma.Sdk.Dal
{
	#region Method and Parameter Tracing
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public class TraceEntryExitAttribute : Attribute
	{
		/// <summary>
		/// Token stays null with this constructor.
		/// </summary>
		public TraceEntryExitAttribute() { }

		public TraceEntryExitAttribute(string token)
		{
			Token = token;
		}

		public string Token { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class TraceInOutAttribute : TraceEntryExitAttribute
	{
		public TraceInOutAttribute() { }

		public TraceInOutAttribute(string token)
			: base(token)
		{ }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public class TraceEntryAttribute : Attribute
	{
		public TraceEntryAttribute() { }

		public TraceEntryAttribute(string token)
		{
			Token = token;
		}

		public string Token { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class TraceInAttribute : TraceEntryAttribute
	{
		public TraceInAttribute() { }

		public TraceInAttribute(string token)
			: base(token)
		{ }
	}
	#endregion

	#region Method and Parameter Tracing
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public class TraceExitAttribute : Attribute
	{
		public TraceExitAttribute() { }

		public TraceExitAttribute(string token)
		{
			Token = token;
		}

		public string Token { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class TraceOutAttribute : TraceExitAttribute
	{
		public TraceOutAttribute() { }

		public TraceOutAttribute(string token)
			: base(token)
		{ }
	}
	#endregion

	/// <summary>
	/// Holds a table-valued parameter's type name and an optional name.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class SqlTvpAttribute : Attribute
	{
		public SqlTvpAttribute(string name, string typeName)
		{
			Name = name;
			TypeName = typeName;
		}

		/// <summary>
		/// Name stays null here; only the type name is given.
		/// </summary>
		public SqlTvpAttribute(string typeName)
		{
			TypeName = typeName;
		}

		public string Name { get; }
		public string TypeName { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class SqlAttribute : Attribute
	{
		/// <summary>
		/// Minus one marks the size as unset; the setter accepts only 1 or more, so -1 can come
		/// only from this initializer.
		/// </summary>
		private int size = -1;

		public SqlAttribute(string name)
		{
			Name = name;
		}

		public SqlAttribute(string name, DbType dbType)
		{
			Name = name;
			DBTypeSetting = dbType;
		}

		public SqlAttribute(DbType dbType)
		{
			DBTypeSetting = dbType;
		}

		/// <summary>
		/// Leaves Name null and the DbType unset.
		/// </summary>
		public SqlAttribute()
		{ }

		public string Name { get; }

		/// <summary>
		/// The getter throws InvalidOperationException when no DbType was given to a constructor or
		/// setter; read DBTypeSetting to test for that first.
		/// </summary>
		public DbType DBType
		{
			get { return DBTypeSetting.Value; }
			set { DBTypeSetting = value; }
		}

		public DbType? DBTypeSetting { get; private set; }

		public int Size
		{
			get { return size; }
			// Rejects zero and negative values with ArgumentException, so Size = 0 throws while
			// Size = 1 is stored.
			set
			{
				if (value < 1)
					throw new ArgumentException("Size must be > 0");

				size = value;
			}
		}
	}

	/// <summary>
	/// Marker with no data; its presence on the parameter is the whole signal.
	/// </summary>
	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class NotNullAttribute : Attribute
	{
		public NotNullAttribute() { }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class NEZeroAttribute : Attribute
	{
		public NEZeroAttribute() { }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class GTZeroAttribute : Attribute
	{
		public GTZeroAttribute() { }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class PassToReaderAttribute : Attribute
	{
		public PassToReaderAttribute() { }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class TranslateAttribute : Attribute
	{
		/// <summary>
		/// The function name is stored as given, with no check.
		/// </summary>
		public TranslateAttribute(string functionName)
		{
			FunctionName = functionName;
		}

		public string FunctionName { get; }
	}

	[AttributeUsage(AttributeTargets.Parameter, AllowMultiple = false)]
	public sealed class ConditionalUponAttribute : Attribute
	{
		public ConditionalUponAttribute(string conditionName)
		{
			ConditionName = conditionName;
		}

		public string ConditionName { get; }
	}
}
