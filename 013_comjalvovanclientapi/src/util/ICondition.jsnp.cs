/*
 * Predicate for filtering and finding records; evaluate tests one object and returns a boolean.
 */
namespace com.jalvovan.client.api.util 
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ICondition
	{
		bool evaluate(object @object);
	}
}
