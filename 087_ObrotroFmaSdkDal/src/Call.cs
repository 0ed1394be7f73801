/*
 * Call kinds for DalAttribute; default SqlInt, ExceptionWrapper equals zero.
 */
namespace Obrotro.Fma.Sdk.Dal
{
	public enum Call
	{
		ExceptionWrapper = 0,
		TransactionWrapper,
		SqlVoid,
		SqlBoolean,
		SqlInt,
		SqlQuery,
		SqlQueryRetValue,
		Command,
		ListCommand,
		ScalarCommand,
		NonQuery
	}
}
