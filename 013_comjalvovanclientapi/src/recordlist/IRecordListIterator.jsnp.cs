/*
 * Extends java.util.Iterator with cloning, boolean find and findNext searches by ICondition, and
 * an isSynchronized query.
 */
namespace com.jalvovan.client.api.recordlist 
{
	using java.util;
	using com.jalvovan.client.api.util;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/Iterator;")]
	public interface IRecordListIterator : java.util.Iterator
	{
		com.jalvovan.client.api.recordlist.IRecordListIterator cloneIterator();
		bool find(com.jalvovan.client.api.util.ICondition condition);
		bool findNext();
		bool isSynchronized();
	}
}
