/*
 * Declares one add operation that takes a mutable record.
 */
namespace com.jalvovan.client.api.recordlist
{
	[com.ms.vjsharp.cor.JavaInterface]
    public interface AddToList
	{
		void  add(com.jalvovan.client.api.recordlist.IMutableRecord record);
	}
}
