/*
 * Holds the full object behind a property-subset PSObject so it stays reachable.
 */
namespace Obrotro.Fma.Sdk.Filtering
{
	public class SubsetOfProperties
	{
		private readonly object underlyingObject;

		public SubsetOfProperties(object value)
		{
			underlyingObject = value;
		}

		public object UnderlyingObject()
		{
			return underlyingObject;
		}
	}
}
