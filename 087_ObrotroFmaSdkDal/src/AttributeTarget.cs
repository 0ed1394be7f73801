/*
 * Targets for GenAttributeAttribute; All is returned when none set.
 */
namespace Obrotro.Fma.Sdk.Dal
{
	public enum AttributeTarget
	{
		All,
		Wrapper,
		TransactionBody
	}
}
