/*
 * Declares a once-per-method attribute whose settable properties bundle the call kind, transaction
 * options, method type, tracing and reader options; the parameterless constructor picks
 * Call.SqlInt.
 */
using System;

namespace Obrotro.Fma.Sdk.Dal
{
	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
	public sealed class DalAttribute : Attribute
	{
		public bool Internal { get; set; }

		public DalAttribute()
		{
			Call = Call.SqlInt;
		}

		public DalAttribute(Call call)
		{
			Call = call;
		}

		/// <summary>
		/// Flags value that stays None (zero) unless assigned.
		/// </summary>
		public CdsTxOptions TxOptions { get; set; }
		public Call Call { get; set; }
		public bool IsSdkGet { get; set; }

		public MethodType MethodType { get; set; }

		#region Method and Parameter Tracing

		public MethodTracing Tracing { get; set; }

		#endregion

		#region Attempting to Remove Template Attributes

		public bool SingleRow { get; set; }

		public bool MultipleResults { get; set; }

		/// <summary>
		/// Epilog, TransactionBodyOnly and PassTxToReader read their nullable settings through
		/// Value, which throws InvalidOperationException until the matching setter has run; check
		/// the Setting property first.
		/// </summary>
		public bool Epilog
		{
			get { return EpilogSetting.Value; }
			set { EpilogSetting = value; }
		}

		public bool? EpilogSetting { get; private set; }

		public bool TransactionBodyOnly
		{
			get { return TransactionBodyOnlySetting.Value; }
			set { TransactionBodyOnlySetting = value; }
		}

		public bool? TransactionBodyOnlySetting { get; private set; }

		public bool PassTxToReader
		{
			get { return PassTxToReaderSetting.Value; }
			set { PassTxToReaderSetting = value; }
		}

		public bool? PassTxToReaderSetting { get; private set; }

		public string CustomReader { get; set; }

		#endregion
	}
}
